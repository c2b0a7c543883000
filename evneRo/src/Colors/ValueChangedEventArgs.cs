/*
 * Event data that carries a single byte Value.
 */
using System;


namespace evneRo.Colors
{
	public class ValueChangedEventArgs : EventArgs
	{
		public byte Value
		{
			get;
			set;
		}

		public ValueChangedEventArgs()
		{

		}

		public ValueChangedEventArgs(byte value)
		{
			Value = value;
		}
	}
}
