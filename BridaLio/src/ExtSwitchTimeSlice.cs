using System;
using System.Xml.Serialization;
using System.ComponentModel;
#if NETSTANDARD2_0_OR_GREATER || NET6_0_OR_GREATER
using DateTimeOnly = System.DateTime;
#endif

namespace BridaLio
{
	/// <summary>
	/// "Время включения" - расширенный вариант
	/// (временной слот включения на определённое время).
	/// </summary>
	public struct ExtSwitchTimeSlice
	{
		/// <summary>
		/// Время включения.
		/// </summary>
		[XmlIgnore]
		private TimeSpan onTime;
		/// <summary>
		/// Время выключения.
		/// </summary>
		[XmlIgnore]
		private TimeSpan offTime;

		/// <summary>
		/// Время включения.
		/// </summary>
		[XmlIgnore]
		public TimeSpan OnTime
		{
			get { return onTime; }
			set
			{
				if (value.TotalMinutes < 0)
				{
					value = TimeSpan.Zero;
				}
				else if (value > new TimeSpan(23, 59, 0))
				{
					value = new TimeSpan(23, 59, 0);
				}
				onTime = value;
			}
		}

		/// <summary>
		/// Время включения (для сериализации).
		/// </summary>
		[XmlElement(ElementName = "OnTime")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string SerializationOnTime
		{
			get { return OnTime.ToString("hh\\:mm"); }
			set { OnTime = TimeSpan.Parse(value); }
		}

		/// <summary>
		/// Время выключения.
		/// </summary>
		[XmlIgnore]
		public TimeSpan OffTime
		{
			get { return offTime; }
			set
			{
				if (value.TotalMinutes < 0)
				{
					value = TimeSpan.Zero;
				}
				else if (value > new TimeSpan(23, 59, 0))
				{
					value = new TimeSpan(23, 59, 0);
				}
				offTime = value;
			}
		}

		/// <summary>
		/// Время выключения (для сериализации).
		/// </summary>
		[XmlElement(ElementName = "OffTime")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string SerializationOffTime
		{
			get { return OffTime.ToString("hh\\:mm"); }
			set { OffTime = TimeSpan.Parse(value); }
		}

		/// <summary>
		/// Дни, в которые будет работать временной слот.
		/// </summary>
		public WeekDays Days { get; set; }

		/// <summary>
		/// Флаг, отключающий детектор движения.
		/// </summary>
		public bool DisableMotionDetection { get; set; }

		/// <summary>
		/// Состояние выхода.
		/// </summary>
		public bool OutputState { get; set; }


		/// <summary>
		/// "Время включения" - конструктор для расширенного варианта.
		/// </summary>
		/// <param name="onTime">
		/// Время включения.
		/// </param>
		/// <param name="offTime">
		/// Время выключения.
		/// </param>
		/// <param name="days">
		/// Дни, в которые будет работать временной слот.
		/// </param>
		/// <param name="disableMotionDetection">
		/// Флаг, отключающий детектор движения.
		/// </param>
		/// <param name="outputState">
		/// Состояние выхода.
		/// </param>
		public ExtSwitchTimeSlice(TimeSpan onTime, TimeSpan offTime, WeekDays days, bool disableMotionDetection, bool outputState)
			: this()
		{
			this.onTime = onTime;
			this.offTime = offTime;
			this.Days = days;
			this.DisableMotionDetection = disableMotionDetection;
			this.OutputState = outputState;
		}
		/// <summary>
		/// "Время включения" - конструктор для расширенного варианта.
		/// </summary>
		/// <param name="raw">
		/// Расширенный временной слот.
		/// </param>
		/// <param name="outputState">
		/// Состояние выхода.
		/// </param>
		public ExtSwitchTimeSlice(TeltaDor.Commands.ExtSwitchTimeSliceRaw raw, bool outputState)
			: this()
		{
			this.onTime = raw.OnTime;
			this.offTime = raw.OffTime;
			this.DisableMotionDetection = raw.DisableMotionDetection;
			this.Days = raw.Days;
			this.OutputState = outputState;
		}
		/// <summary>
		/// "Время включения" - конструктор для расширенного варианта.
		/// </summary>
		/// <param name="raw">
		/// Расширенный временной слот.
		/// </param>
		public ExtSwitchTimeSlice(TeltaDor.Commands.ExtSwitchTimeSliceRaw raw)
			: this(raw, true)
		{
		}


		/// <summary>
		/// Создание копии текущего объекта класса.
		/// </summary>
		/// <returns>
		/// Копия текущего объекта класса.
		/// </returns>
		public ExtSwitchTimeSlice Clone()
		{
			return new ExtSwitchTimeSlice
			{
				onTime = onTime,
				offTime = offTime,
				Days = Days,
				DisableMotionDetection = DisableMotionDetection,
				OutputState = OutputState
			};
		}

		/// <summary>
		/// Получение расширенного временного слота из текущего объекта класса.
		/// </summary>
		/// <returns>
		/// Расширенный временной слот.
		/// </returns>
		public TeltaDor.Commands.ExtSwitchTimeSliceRaw ToRawTimeSlice()
		{
			return new TeltaDor.Commands.ExtSwitchTimeSliceRaw
			{
				OnTime = onTime,
				OffTime = offTime,
				DisableMotionDetection = DisableMotionDetection,
				Days = Days
			};
		}
	}
}
