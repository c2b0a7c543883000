/*
 * Abstract base for sensors built on ExternalDevice: subclasses supply the configuration object,
 * identification ID and string, bootloader state, version and RestoreDefaultConfig. Identity,
 * bootloader and version properties have protected setters, so only subclasses can change them,
 * and the constructor only passes type and owner on to ExternalDevice.
 */
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.Sensors.Galvitor
{
	/// <summary>
	/// Base class for Galvitor Sensors One and Pure.
	/// </summary>
	public abstract class GalvitorMotionSensor : ExternalDevice
	{
		public abstract GalvitorMotionSensorConfig Config
		{
			get;
			set;
		}
		
		public abstract ushort IdentificationID
		{
			get;
			protected set;
		}
		
		public abstract string IdentificationString
		{
			get;
			protected set;
		}
		
		public abstract bool IsInBootloaderMode
		{
			get;
			protected set;
		}
		
		public abstract GalvitorVersion GalvitorVersion {
			get;
			protected set;
		}
		
		public abstract bool SupportsBootloader {
			get;
		}
		
		public abstract void RestoreDefaultConfig();
		
		protected GalvitorMotionSensor(ExternalDeviceType sensorType, slControlDevice owner) : base(sensorType, owner)
		{
		}
	}
}
