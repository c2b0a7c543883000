/*
 * Holds one time step: a start and end time kept in OLE Automation (OA) date space, a
 * motion-detection flag, two 8-bit masks of selected states, a state count and an optional
 * calendar id. Each setter raises PropertyChanged only when the value really changes. The
 * StartTime and EndTime setters fold any date onto a one-day window around noon and push the other
 * bound along when the two cross. The explicit indexers read and write the two masks one bit at a
 * time.
 */
using BridaLio.OperationMode;
using System;
using System.ComponentModel;

namespace evraZo.WinForms.LedOperationMode.GenericGraph
{
	public class GraphGenericStep : INotifyPropertyChanged, IStatesProvider, IMotionStatesProvider
	{
		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				// OA dates count days from day 0, with the fraction as time of day, so 0.5 is noon
				// of day 0 and 1.5 is noon of day 1. Subtracting whole days moves the value into
				// that window; for example 2.25 gives floor(1.75)=1 and becomes 1.25.
				double oaValue = value.ToOADate();
				if(oaValue< 0.5 || oaValue > 1.500001)
				{
					oaValue -= Math.Floor(oaValue - 0.5); // set time value in OA space to < 0.5 ; 1.50001>
				}

				// A start at noon of day 1, within the tolerance, counts as noon of day 0, so the
				// start window is open at 1.5.
				if(oaValue >= (1.499999) && oaValue <= (1.500001))
				{
					oaValue = 0.5;
				}

				value = DateTime.FromOADate(oaValue);

				// When the step would run exactly noon to noon, the start moves one minute later,
				// so 0.5 becomes 12:01 of day 0.
				if(endTime == DateTime.FromOADate(1.5))
				{
					if(oaValue == 0.5)	// alow all minus two minutes
					{
						value = value.AddMinutes(1);
					}
				}

				if(startTime != value)
				{
					startTime = value;
					// Going through the EndTime property rather than the field means the pushed
					// end is also folded and notified.
					if(this.startTime > this.endTime)
					{
						this.EndTime = this.startTime;
					}

					this.NotifyPropertyChanged("StartTime");
				}
			}
		}

		public DateTime EndTime
		{
			get
			{
				return endTime;
			}
			set
			{
				// This mirrors the start: values are folded near 0.5 to 1.5, and noon of day 0
				// becomes noon of day 1, so an end may sit at the second noon but not the first.
				double oaValue = value.ToOADate();
				if(oaValue < 0.499999 || oaValue > 1.5)
				{
					oaValue -= Math.Floor(oaValue - 0.5); // set time value in OA space to < 0.49999 ; 1.5> 
				}

				if(oaValue >= (0.499999) && oaValue <= (0.500001))
				{
					oaValue = 1.5;
				}

				value = DateTime.FromOADate(oaValue);

				// With the start at exact noon of day 0, an end at noon of day 1 is pulled back to
				// 11:59.
				if(startTime == DateTime.FromOADate(0.5))
				{
					if(oaValue == 1.5)	// alow all minus two minutes
					{
						value = value.AddMinutes(-1);
					}
				}

				if(endTime != value)
				{
					endTime = value;
					// When the two cross, the start is pulled back to the end through the
					// StartTime setter.
					if(this.startTime > this.endTime)
					{
						this.StartTime = this.endTime;
					}

					this.NotifyPropertyChanged("EndTime");
				}
			}
		}

		public bool DisableMotionDetection
		{
			get
			{
				return disableMotionDetection;
			}
			set
			{
				if(value != disableMotionDetection)
				{
					disableMotionDetection = value;

					this.NotifyPropertyChanged("DisableMotionDetection");
				}
			}
		}

		public byte States
		{
			get
			{
				return states;
			}

			set
			{
				if(value != this.states)
				{
					this.states = value;
					this.NotifyPropertyChanged("States");
				}
			}
		}

		public byte MotionStates
		{
			get
			{
				return motionStates;
			}

			set
			{
				if(value != this.motionStates)
				{
					this.motionStates = value;
					this.NotifyPropertyChanged("MotionStates");
				}
			}
		}

		public int MaxNumberOfStates
		{
			get
			{
				return maxNumberOfStates;
			}
			set
			{
				if(value != maxNumberOfStates)
				{
					maxNumberOfStates = value;
					this.NotifyPropertyChanged("MaxNumberOfStates");
				}
			}
		}

		/// <summary>
		/// Maps a bit index onto States: index 3 gives mask 0x08, so setting it on 0x01 yields 0x09
		/// and clearing it returns 0x01. The setter ignores indexes of 8 or more. In the getter,
		/// index 8 shifts to 256, which the byte cast truncates to 0, so the read is false.
		/// </summary>
		bool IStatesProvider.this[byte index]
		{
			get
			{
				byte step = (byte)(1 << index);
				return (this.States & step) > 0;
			}
			set
			{
				if(index < 8)
				{
					byte step = (byte)(1 << index);
					if(value)
					{
						this.States |= step;
					}
					else
					{
						this.States &= (byte)~step;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same bit mapping as the States indexer, applied to MotionStates.
		/// </summary>
		bool IMotionStatesProvider.this[byte index]
		{
			get
			{
				byte step = (byte)(1 << index);
				return (this.MotionStates & step) > 0;
			}
			set
			{
				if(index < 8)
				{
					byte step = (byte)(1 << index);
					if(value)
					{
						this.MotionStates |= step;
					}
					else
					{
						this.MotionStates &= (byte)~step;
					}
				}
			}
		}


		private bool disableMotionDetection = false;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The default times, in OA days, already lie inside the windows the setters keep.
		/// </summary>
		private DateTime startTime = DateTime.FromOADate(0.8);
		private DateTime endTime = DateTime.FromOADate(1.2);
		/// <summary>
		/// Both masks start with only bit 0 set.
		/// </summary>
		private byte states = 0x01;
		private byte motionStates = 0x01;
		private int maxNumberOfStates = 8;

		public GraphGenericStep()
		{
		}

		/// <summary>
		/// StartTime is assigned before EndTime, and both go through their setters, so each loaded
		/// value is folded and checked against the other bound. A loaded start later than the
		/// default end first pushes the end up; the loaded end then overwrites it.
		/// </summary>
		public GraphGenericStep(BridaLio.TeltaDor.Commands.LedOpModeDimItem item, int maxNumberOfStates)
		{
			this.StartTime = item.TurnOnTime.ToOpModeDateTime();
			this.EndTime = item.TurnOffTime.ToOpModeDateTime();
			this.DisableMotionDetection = item.DisableMotionDetection;

			this.States = item.LedBrightness;
			this.MotionStates = item.MotionLedBrightness;

			this.IsBaseMotionStates = !item.MotionLedBrightnessEnabled;

			this.MaxNumberOfStates = maxNumberOfStates;

			this.CalendarId = item.CalendarId;
		}

		private bool isBaseMotionStates;
		public bool IsBaseMotionStates
		{
			get
			{
				return isBaseMotionStates;
			}
			set
			{
				if(value != isBaseMotionStates)
				{
					isBaseMotionStates = value;
					this.NotifyPropertyChanged("IsBaseMotionStates");
				}
			}
		}


		private byte? calendarId;
		public byte? CalendarId
		{
			get
			{
				return calendarId;
			}
			set
			{
				if(value != calendarId)
				{
					calendarId = value;
					this.NotifyPropertyChanged("CalendarId");
				}
			}
		}


		/// <summary>
		/// Raises PropertyChanged only when there is a subscriber; GraphGenericStepList listens to
		/// it to relay item edits.
		/// </summary>
		public void NotifyPropertyChanged(string propertyName)
		{
			if(PropertyChanged != null)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
