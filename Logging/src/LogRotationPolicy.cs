using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Linq;

namespace Logging
{
	/// <summary>
	/// Defines types of log file rotation policies.
	/// </summary>
	public sealed class LogRotationPolicy
	{
		/// <summary>
		/// Represents the type of log file rotation policy to use.
		/// </summary>
		public enum Styles
		{
			/// <summary>
			/// No rotation at all. All logging is appended to a single file.
			/// </summary>
			None = 0,
			/// <summary>
			/// Use hourly rotation at a given time.
			/// </summary>
			Hourly = 1,
			/// <summary>
			/// Use daily rotation at a given time.
			/// </summary>
			Daily = 2,
			/// <summary>
			/// Use weekly rotation at a given time.
			/// </summary>
			Weekly = 3,
			/// <summary>
			/// Use monthly rotation at a given time.
			/// </summary>
			Monthly = 4,
			/// <summary>
			/// Use size based rotation when the file exceeds a given size.
			/// </summary>
			Size = 5,
		}

		/// <summary>
		/// Gets the rotation policy to use.
		/// </summary>
		public Styles Style { get; private set; }

		/// <summary>
		/// Gets the maximum size that the log file may reach before it is rotated.
		/// </summary>
		public uint MaxFileSize { get; private set; }

		/// <summary>
		/// Gets the minute of the day at which to do rotation based policies.
		/// </summary>
		public byte RotationMinute { get; private set; }

		/// <summary>
		/// Gets the hour of the day at which to do rotation based policies.
		/// </summary>
		public byte RotationHour { get; private set; }

		/// <summary>
		/// Gets the week day on which to do weekly rotations.
		/// </summary>
		public DayOfWeek RotationDayOfWeek { get; private set; }

		/// <summary>
		/// Gets the day of the month on which to do monthly rotations.
		/// Valid values are 1 - 31.
		/// </summary>
		public byte RotationDayOfMonth { get; private set; }

		/// <summary>
		/// Initializes a new empty instance of the LogRotationPolicy class.
		/// </summary>
		public LogRotationPolicy()
		{
			Style = Styles.None;
		}

		/// <summary>
		/// Initializes a new instance of the LogRotationPolicy class.
		/// </summary>
		/// <param name="value">
		/// The rotation policy string to parse.
		/// This can be in one of the following forms:
		///	“Style [Values]” where Style is one of N|NONE|H|HOURLY|D|DAILY|W|WEEKLY|M|MONTHLY|S|SIZE
		///	
		///		“None”
		///		“Hourly [Min]”
		///		“Daily [Hour:Min]”
		///		“Weekly [Day Hour:Min]”
		///		“Monthly [Day Hour:Min]”
		///		“Size [File Size + Optional Unit]”
		///		
		///		where:
		///			“Day” is the English week day or its three letter abbreviation for weekly rotation
		///			“Day” is Number for monthly rotation
		///			“Hour” is Number
		///			“Min” is Number
		///			“File Size” is Number
		///			
		///			“Optional Unit” is one of:
		///				“b, bytes”
		///				“k, kb, kib, kibi”
		///				“m, mb, mib, mibi”
		///				“g, gb, gib, gibi”
		///
		///	Examples:
		///		"Daily 6:00" - Daily at 6:00
		///		"Weekly Sun 5:00" - Weekly on Sunday at 5:00
		///		"Monthly 5" - Monthly on the 5th at 0:00
		///		"Hourly 15" - Hourly at 15 minutes past the hour
		///		"Size 5 MB" - When the file exceeds 5 MiB
		/// </param>
		public LogRotationPolicy(string value)
		{
			ReadFromString(value);
		}

		/// <summary>
		/// Initializes a new instance of the LogRotationPolicy class as a file size rotation policy.
		/// </summary>
		/// <param name="maxFileSize">The Maximum size to allow the log file to reach.</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified maximum file size is invalid.</exception>
		public LogRotationPolicy(uint maxFileSize)
		{
			if (maxFileSize < 1)
			{
				throw new ArgumentOutOfRangeException("maxFileSize");
			}

			Style = Styles.Size;
			MaxFileSize = maxFileSize;
		}

		/// <summary>
		/// Initializes a new instance of the LogRotationPolicy class as an hourly rotation policy.
		/// </summary>
		/// <param name="minute">The minute at which to rotate the log file.</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified rotation minute is invalid.</exception>
		public LogRotationPolicy(byte minute)
		{
			if (minute > 59)
			{
				throw new ArgumentOutOfRangeException("minute");
			}

			Style = Styles.Hourly;
			RotationMinute = minute;
		}

		/// <summary>
		/// Initializes a new instance of the LogRotationPolicy class as a daily rotation policy.
		/// </summary>
		/// <param name="hour">The hour at which to rotate the log file.</param>
		/// <param name="minute">The minute at which to rotate the log file.</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified rotation hour or minute is invalid.</exception>
		public LogRotationPolicy(byte hour, byte minute)
		{
			if (hour > 23)
			{
				throw new ArgumentOutOfRangeException("hour");
			}

			if (minute > 59)
			{
				throw new ArgumentOutOfRangeException("minute");
			}

			Style = Styles.Daily;

			RotationHour = hour;
			RotationMinute = minute;
		}

		/// <summary>
		/// Initializes a new instance of the LogRotationPolicy class as a weekly rotation policy.
		/// </summary>
		/// <param name="dayOfWeek">The day of the week on which to rotate the log file.</param>
		/// <param name="hour">The hour at which to rotate the log file.</param>
		/// <param name="minute">The minute at which to rotate the log file.</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified rotation hour or minute is invalid.</exception>
		public LogRotationPolicy(DayOfWeek dayOfWeek, byte hour, byte minute)
		{
			if (hour > 23)
			{
				throw new ArgumentOutOfRangeException("hour");
			}

			if (minute > 59)
			{
				throw new ArgumentOutOfRangeException("minute");
			}

			Style = Styles.Weekly;

			RotationDayOfWeek = dayOfWeek;
			RotationHour = hour;
			RotationMinute = minute;
		}

		/// <summary>
		/// Initializes a new instance of the LogRotationPolicy class as a monthly rotation policy.
		/// </summary>
		/// <param name="dayOfMonth">The day of the month on which to rotate the log file.</param>
		/// <param name="hour">The hour at which to rotate the log file.</param>
		/// <param name="minute">The minute at which to rotate the log file.</param>
		/// <exception cref="ArgumentOutOfRangeException">The specified rotation day of month, hour or minute is invalid.</exception>
		public LogRotationPolicy(byte dayOfMonth, byte hour, byte minute)
		{
			if (hour > 23)
			{
				throw new ArgumentOutOfRangeException("hour");
			}

			if (minute > 59)
			{
				throw new ArgumentOutOfRangeException("minute");
			}

			if (dayOfMonth < 1 || dayOfMonth > 31)
			{
				throw new ArgumentOutOfRangeException("dayOfMonth");
			}

			Style = Styles.Monthly;

			RotationDayOfMonth = dayOfMonth;
			RotationHour = hour;
			RotationMinute = minute;
		}

		/// <summary>
		/// Gets the next DateTime at which rotation according to this policy should take place.
		/// </summary>
		/// <returns>
		/// The next DateTime at which rotate is required,
		/// DateTime.MaxValue if no rotation, or DateTime.MinValue if the rotation style doesn't rely on date/time based rotation.
		/// </returns>
		public DateTime GetNextSchedule(DateTime baseDateTime)
		{
			// MinValue is the result for Size, and for any Style value with no case below.
			DateTime scheduleTime = DateTime.MinValue;
			switch (Style)
			{
				case Styles.None:
					{
						scheduleTime = DateTime.MaxValue;
						break;
					}

				case Styles.Hourly:
					{
						scheduleTime = new DateTime(
							baseDateTime.Year,
							baseDateTime.Month,
							baseDateTime.Day,
							baseDateTime.Hour,
							RotationMinute,
							0,
							baseDateTime.Kind);

						// A minute equal to or before the base minute has already passed this
						// hour. For example, base 10:20 with minute 15 gives 10:15, which moves to
						// 11:15. An exact match also moves ahead, so the result is always later
						// than the base.
						if (scheduleTime <= baseDateTime)
						{
							scheduleTime = scheduleTime.AddHours(1);
						}

						break;
					}

				case Styles.Daily:
					{
						// Date keeps the Kind of baseDateTime, so the schedule stays in the same
						// local or UTC frame as the base.
						scheduleTime = baseDateTime.Date.Add(new TimeSpan(RotationHour, RotationMinute, 0));
						if (scheduleTime <= baseDateTime)
						{
							scheduleTime = scheduleTime.AddDays(1);
						}

						break;
					}

				case Styles.Weekly:
					{
						int nowDayOfWeek = (int)baseDateTime.DayOfWeek;
						int scheduleDayOfWeek = (int)RotationDayOfWeek;

						// An earlier weekday moves to next week. The same weekday stays today while
						// the rotation time is still ahead; once it has passed, or matches the base
						// exactly, it moves a full week ahead. For example, Sunday 03:00 with a
						// Sunday 05:00 policy gives the same Sunday at 05:00.
						if (scheduleDayOfWeek < nowDayOfWeek)
						{
							scheduleDayOfWeek += 7;
						}

						// The day offset is between 0 and 6 here. For example, base Wednesday
						// (3) with rotation Monday (1) gives 1 + 7 - 3 = 5 days ahead.
						scheduleTime = baseDateTime.Date.AddDays(
							scheduleDayOfWeek - nowDayOfWeek)
							+ new TimeSpan(RotationHour, RotationMinute, 0);
						if (scheduleTime <= baseDateTime)
						{
							scheduleTime = scheduleTime.AddDays(7);
						}

						break;
					}

				case Styles.Monthly:
					{
						int maxDays = DateTime.DaysInMonth(baseDateTime.Year, baseDateTime.Month);
						// A day past the end of the month is clamped to the last day. For example,
						// day 31 in a 30-day month gives the 30th, and day 31 in February gives
						// the 28th or 29th.
						int scheduleDay = (RotationDayOfMonth > maxDays) ? maxDays : RotationDayOfMonth;

						scheduleTime = new DateTime(
							baseDateTime.Year,
							baseDateTime.Month,
							scheduleDay,
							RotationHour,
							RotationMinute,
							0,
							baseDateTime.Kind);

						// Ensure that the new start time is ahead of the "base"
						if (scheduleTime <= baseDateTime)
						{
							// AddMonths keeps the day when it can and otherwise clamps it. Because
							// the day was clamped before the step, it may be smaller than wanted
							// in the new month. For example, day 31 clamped to Feb 28 becomes Mar
							// 28, and is then pushed forward to Mar 31.
							scheduleTime = scheduleTime.AddMonths(1);
							maxDays = DateTime.DaysInMonth(scheduleTime.Year, scheduleTime.Month);
							scheduleDay = Math.Min(maxDays, RotationDayOfMonth);
							if (scheduleTime.Day < scheduleDay)
							{
								scheduleTime = scheduleTime.AddDays(scheduleDay - scheduleTime.Day);
							}
						}

						break;
					}
			}

			return scheduleTime;
		}

		/// <summary>
		/// Sets Style first, then fills only the fields that style uses. Fields a style does not
		/// use keep their default values, which keeps GetHashCode consistent between instances. A
		/// null value throws on Split before any check is made.
		/// </summary>
		private void ReadFromString(string value)
		{
			// The only required values here are "Style" and "Values"
			string[] values = value.Split(new char[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (values.Length == 0)
			{
				throw new ArgumentException("LogRotationPolicy: No Style specified!");
			}

			string policyValues = values.Length > 1 ? values[1] : null;

			// Style names are matched without regard to case, through their invariant upper-case
			// form.
			switch (values[0].ToUpperInvariant())
			{
				case "N":
				case "NONE":
					{
						Style = Styles.None;
						break;
					}

				case "H":
				case "HOURLY":
					{
						Style = Styles.Hourly;
						break;
					}

				case "D":
				case "DAILY":
					{
						Style = Styles.Daily;
						break;
					}

				case "W":
				case "WEEKLY":
					{
						Style = Styles.Weekly;
						break;
					}

				case "M":
				case "MONTHLY":
					{
						Style = Styles.Monthly;
						break;
					}

				case "S":
				case "SIZE":
					{
						Style = Styles.Size;
						break;
					}

				default:
					{
						throw new FormatException(string.Format("LogRotationPolicy: Unknown Style \"{0}\"!", values[0]));
					}
			}

			switch (Style)
			{
				case Styles.Hourly:
					{
						if (policyValues == null)
						{
							RotationMinute = 0;
							break;
						}

						Match m = Regex.Match(
									policyValues,
									@"^(\*?\:)?(?<min>([0-5]?\d))$",
									RegexOptions.CultureInvariant | RegexOptions.Singleline
									);

						if (m.Success)
						{
							RotationMinute = byte.Parse(m.Groups["min"].Value);
						}
						else
						{
							throw new FormatException("LogRotationPolicy: Invalid Hourly parameters: " + policyValues);
						}
						break;
					}

				case Styles.Daily:
					{
						if (policyValues == null)
						{
							RotationMinute = 0;
							RotationHour = 0;
							break;
						}

						Match m = Regex.Match(
									policyValues,
									@"^(?<hour>(\d|[01]\d|2[0-3])|\*?)(\:(?<min>([0-5]?\d)|\*?))?$",
									RegexOptions.CultureInvariant | RegexOptions.Singleline
									);

						if (m.Success)
						{
							string min = m.Groups["min"].Success ? m.Groups["min"].Value : string.Empty;
							string hour = m.Groups["hour"].Success ? m.Groups["hour"].Value : string.Empty;

							// A group that did not match is treated as an empty string, so only
							// digits that the regex has already checked for range ever reach
							// byte.Parse.
							RotationHour = (hour == "*" || hour == "") ? (byte)0 : byte.Parse(hour);
							RotationMinute = (min == "*" || min == "") ? (byte)0 : byte.Parse(min);
						}
						else
						{
							throw new FormatException("LogRotationPolicy: Invalid Daily parameters: " + policyValues);
						}
						break;
					}

				case Styles.Weekly:
					{
						if (policyValues == null)
						{
							RotationMinute = 0;
							RotationHour = 0;
							RotationDayOfWeek = DayOfWeek.Sunday;
							break;
						}

						// The text is lower-cased first, so day names match without regard to
						// case, including the "Sunday" form that ToString writes.
						Match m = Regex.Match(
									policyValues.ToLowerInvariant(),
									@"^(?<dow>sun(day)?|mon(day)?|tue(sday)?|wed(nesday)?|thu(rsday)?|fri(day)?|sat(urday)?|\*)?(\s*(?<hour>(\d|[01]\d|2[0-3])|\*?)(\:(?<min>([0-5]?\d)|\*?))?)?$"
									, RegexOptions.CultureInvariant | RegexOptions.Singleline
									);
						if (m.Success)
						{
							string min = m.Groups["min"].Success ? m.Groups["min"].Value : string.Empty;
							string hour = m.Groups["hour"].Success ? m.Groups["hour"].Value : string.Empty;
							string dow = m.Groups["dow"].Success ? m.Groups["dow"].Value : string.Empty;
							switch (dow)
							{
								// "*" selects Sunday, the same as the default used when no
								// parameters are given.
								case "*":
								case "sun":
								case "sunday":
									RotationDayOfWeek = DayOfWeek.Sunday;
									break;

								case "mon":
								case "monday":
									RotationDayOfWeek = DayOfWeek.Monday;
									break;

								case "tue":
								case "tuesday":
									RotationDayOfWeek = DayOfWeek.Tuesday;
									break;

								case "wed":
								case "wednesday":
									RotationDayOfWeek = DayOfWeek.Wednesday;
									break;

								case "thu":
								case "thursday":
									RotationDayOfWeek = DayOfWeek.Thursday;
									break;

								case "fri":
								case "friday":
									RotationDayOfWeek = DayOfWeek.Friday;
									break;

								case "sat":
								case "saturday":
									RotationDayOfWeek = DayOfWeek.Saturday;
									break;

								default:
									break;
							}

							RotationHour = (hour == "*" || hour == "") ? (byte)0 : byte.Parse(hour);
							RotationMinute = (min == "*" || min == "") ? (byte)0 : byte.Parse(min);
						}
						else
						{
							throw new FormatException("LogRotationPolicy: Invalid Weekly parameters: " + policyValues);
						}
						break;
					}

				case Styles.Monthly:
					{
						if (policyValues == null)
						{
							RotationMinute = 0;
							RotationHour = 0;
							RotationDayOfMonth = 1;
							break;
						}

						Match m = Regex.Match(
									policyValues,
									@"^(?<day>(0?[1-9]|[12]\d|3[01])|\*?)(\s+(?<hour>(\d|[01]\d|2[0-3])|\*?)(\:(?<min>([0-5]?\d)|\*?))?)?$",
									RegexOptions.CultureInvariant | RegexOptions.Singleline
									);

						if (m.Success)
						{
							string min = m.Groups["min"].Success ? m.Groups["min"].Value : string.Empty;
							string hour = m.Groups["hour"].Success ? m.Groups["hour"].Value : string.Empty;
							string day = m.Groups["day"].Success ? m.Groups["day"].Value : string.Empty;

							RotationDayOfMonth = (day == "*" || day == "") ? (byte)1 : byte.Parse(day);
							RotationHour = (hour == "*" || hour == "") ? (byte)0 : byte.Parse(hour);
							RotationMinute = (min == "*" || min == "") ? (byte)0 : byte.Parse(min);
						}
						else
						{
							throw new FormatException("LogRotationPolicy: Invalid Monthly parameters: " + policyValues);
						}

						break;
					}

				case Styles.Size:
					{
						if (null == policyValues)
						{
							throw new FormatException("LogRotationPolicy: Missing max log file size parameter.");
						}

						Match m = Regex.Match(
									policyValues.ToLowerInvariant(),
									@"^(?<value>\d*\.?\d+)\s*(?<unit>b|bytes|kib|kb|k|kibi|mib|mb|mibi|m|gib|gb|gibi|g)?$",
									RegexOptions.CultureInvariant | RegexOptions.Singleline
									);

						if (m.Success)
						{
							// Invariant culture makes the '.' decimal separator work on every
							// machine locale.
							double dblVal = double.Parse(m.Groups["value"].Value, CultureInfo.InvariantCulture);
							string unit = m.Groups["unit"].Success ? m.Groups["unit"].Value : string.Empty;

							switch (unit)
							{
								case "":
								case "b":
								case "bytes":
									{
										// The cast to uint drops any fraction. For example, "1.5
										// k" gives 1536 and "0.4" gives 0.
										MaxFileSize = (uint)dblVal;
										break;
									}

								case "kb":
								case "kib":
								case "kibi":
								case "k":
									{
										MaxFileSize = (uint)(dblVal * 1024);
										break;
									}

								case "mb":
								case "mib":
								case "mibi":
								case "m":
									{
										MaxFileSize = (uint)(dblVal * 1024 * 1024);
										break;
									}

								case "gb":
								case "gib":
								case "gibi":
								case "g":
									{
										// "4 g" is 4294967296, which does not fit in a uint.
										// Values of "4 g" and above fall outside the uint range.
										MaxFileSize = (uint)(dblVal * 1024 * 1024 * 1024);
										break;
									}

								default:
									{
										break;
									}
							}
						}
						else
						{
							throw new FormatException("LogRotationPolicy: Invalid Size parameters: " + policyValues);
						}
						break;
					}
			}
		}

		/// <summary>
		/// Returns a string representation of the rotation policy.
		/// </summary>
		/// <returns>The policy described in a string.</returns>
		public override string ToString()
		{
			switch (Style)
			{
				case Styles.None:
					{
						return "None";
					}

				case Styles.Hourly:
					{
						// "*:" is written before the minute so that the hourly parser's optional
						// prefix accepts this text again.
						return string.Format("Hourly *:{0:D2}", RotationMinute);
					}

				case Styles.Daily:
					{
						return string.Format("Daily {0:D2}:{1:D2}", RotationHour, RotationMinute);
					}

				case Styles.Weekly:
					{
						return string.Format("Weekly {0} {1:D2}:{2:D2}", Enum.GetName(typeof(DayOfWeek), RotationDayOfWeek), RotationHour, RotationMinute);
					}

				case Styles.Monthly:
					{
						return string.Format("Monthly {0} {1:D2}:{2:D2}", RotationDayOfMonth, RotationHour, RotationMinute);
					}

				case Styles.Size:
					{
						string policyValue;

						// The size is shown in the largest unit it reaches, with one decimal
						// place. For example, 1536 prints as "1.5 KiB" and 5242880 prints as "5
						// MiB".
						if (MaxFileSize < 1024)
						{
							policyValue = string.Format("{0} B", MaxFileSize);
						}
						else if (MaxFileSize < (1024 * 1024))
						{
							policyValue = string.Format("{0:0.#} KiB", MaxFileSize / 1024.0);
						}
						else if (MaxFileSize < (1024 * 1024 * 1024))
						{
							policyValue = string.Format("{0:0.#} MiB", MaxFileSize / (1024.0 * 1024.0));
						}
						else
						{
							policyValue = string.Format("{0:0.#} GiB", MaxFileSize / (1024.0 * 1024.0 * 1024.0));
						}

						return string.Format("Size {0}", policyValue);
					}

				default:
					{
						throw new InvalidOperationException("LogRotationPolicy: Unknown Style " + ((int)Style).ToString());
					}
			}
		}

		/// <summary>
		/// Determines if the LogRotationPolicy is equivalent to some object.
		/// </summary>
		/// <param name="obj">The object to compare to.</param>
		/// <returns>
		/// True if obj is a LogRotationPolicy with the same hash code, False otherwise.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Equality relies on the hash alone, so two policies count as equal exactly when their
			// packed hash values match.
			return (obj is LogRotationPolicy) && GetHashCode() == obj.GetHashCode();
		}

		/// <summary>
		/// Returns a hash suitable for use in hashing algorithms and data structures.
		/// </summary>
		/// <returns>
		/// An immediate hash code based on the settings of the class. If two instances are equal then their hash codes will also be.
		/// </returns>
		public override int GetHashCode()
		{
			switch (Style)
			{
				case Styles.None:
					{
						return 0;
					}

				case Styles.Hourly:
					{
						// The layout is: style in bits 28 and up, day in bits 16-23, hour in bits
						// 8-15, and minute in bits 0-7. For example, Daily 06:30 gives 0x2000061E.
						return ((int)Styles.Hourly << 28) | RotationMinute;
					}

				case Styles.Daily:
					{
						return ((int)Styles.Daily << 28) | RotationMinute | (RotationHour << 8);
					}

				case Styles.Weekly:
					{
						return ((int)Styles.Weekly << 28) | RotationMinute | (RotationHour << 8) | ((int)RotationDayOfWeek << 16);
					}

				case Styles.Monthly:
					{
						return ((int)Styles.Monthly << 28) | RotationMinute | (RotationHour << 8) | (RotationDayOfMonth << 16);
					}

				case Styles.Size:
					{
						// Shifting right by 4 drops the low four bits of the size, so sizes that
						// differ only in those bits give the same hash.
						return ((int)Styles.Size << 28) | ((int)MaxFileSize >> 4);
					}

				default:
					{
						return -1;
					}
			}
		}

		/// <summary>
		/// Parses the string into a new LogRotationPolicy instance.
		/// </summary>
		/// <param name="value">The string to parse.</param>
		/// <returns>The created LogRotationPolicy instance.</returns>
		/// <exception cref="ArgumentException">The specified string was malformed.</exception>
		public static LogRotationPolicy Parse(string value)
		{
			return new LogRotationPolicy(value);
		}

		/// <summary>
		/// Parses the string into a new LogRotationPolicy instance.
		/// </summary>
		/// <param name="value">The string to parse.</param>
		/// <param name="result">Output: The created LogRotationPolicy instance.</param>
		/// <returns>True if the policy was successfully parsed and created, False otherwise.</returns>
		public static bool TryParse(string value, out LogRotationPolicy result)
		{
			try
			{
				result = new LogRotationPolicy(value);
				return true;
			}
			catch (Exception)
			{
				// Any exception from parsing, including the one for a null value, results in false
				// with a null result.
				result = null;
				return false;
			}
		}
	}
}
