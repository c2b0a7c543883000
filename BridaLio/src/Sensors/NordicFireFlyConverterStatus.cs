using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.Xml.Serialization;

namespace BridaLio.Sensors;

/// <summary>
   /// Represents the current status of the connected Nordic Firefly
   /// </summary>
   public class NordicFireFlyConverterStatus
   {
      /// <summary>
      /// Bit 0x04 is not defined; ALL (0x7B) is the union of the defined bits.
      /// </summary>
      internal enum EVENT_MASKS : byte
      {
         ISLIGHTON = 0x01,
         ISITNIGHT = 0x02,
         ISBATTERYFULL = 0x08,
         ISPVCOVERED = 0x10,
         ISBATTERYLOW = 0x20,
         ISBATTERYDEPLETED = 0x40,
         ALL = 0x7B
      }
      internal enum OFFSET : byte
      {
         /// <summary>
         /// All multi-byte fields are big-endian; 0xFF or 0xFFFF marks a value as not available.
         /// </summary>
         UNPLANNEDACCUMULATEDOFFTIME = 0, // multiply by 10
         LIGHTPLANFULFILMENT = 1, //255 = Not available
         EVENTFLAGS = 2, // see above ENUM bitmask
         LEDPANELVOLTAGE = 3, // divide by 1000, 65535=Not available
         LEDPANELCURRENT = 5, // divide by 1000, 65535=Not available
         PVPANEL1VOLTAGE = 7, // divide by 1000, 65535=Not available
         PREVIOUSNIGHTTIME = 9, // direct, 65535= Not available
         PREVIOUSLIGHTTIME = 11, // direct, 65535= Not available
         PVPANEL2VOLTAGE = 13 // divide by 1000, 65535=Not available
      }

      /// <summary>
      /// Raw received data bytes
      /// </summary>
      private byte[] rawData;

      /// <summary>
      /// Accumulated light-off time in minutes which was unplanned
      /// </summary> 
      public Nullable<ushort> UnplannedAccumulatedOffTime
      {
         get
         {
            // 0xFF means not available. Otherwise the byte counts tens, so at most 254 * 10 = 2540
            // and the result fits in a ushort.
            if (rawData[(int)OFFSET.UNPLANNEDACCUMULATEDOFFTIME] != 0xFF)
               return (ushort)(rawData[(int)OFFSET.UNPLANNEDACCUMULATEDOFFTIME] * 10);
            return null;
         }
      }

      /// <summary>
      ///Percentage of daily on time fulfillment
      /// </summary> 
      public Nullable<byte> LightPlanFulfilment
      {
         get
         {
            if (rawData[(int)OFFSET.LIGHTPLANFULFILMENT] != 0xFF)
               return rawData[(int)OFFSET.LIGHTPLANFULFILMENT];
            return null;
         }
      }

      /// <summary>
      /// Raw event flags
      /// </summary>
      [XmlIgnore]
      public byte EventFlags => (byte)(rawData[(int)OFFSET.EVENTFLAGS] & 0x7B);

      /// <summary>
      /// True, if light should be ON
      /// False, if light should be OFF
      /// </summary>
      public bool IsLightOn => (EventFlags & (byte)EVENT_MASKS.ISLIGHTON) > 0;

      /// <summary>
      /// True, if it is night
      /// False if it is day
      /// </summary>
      public bool IsItNight => (EventFlags & (byte)EVENT_MASKS.ISITNIGHT) > 0;

      /// <summary>
      /// True, if battery is full
      /// </summary>
      public bool IsBatteryFull => (EventFlags & (byte)EVENT_MASKS.ISBATTERYFULL) > 0;

      /// <summary>
      /// True, if pv panel is currently covered (no day / night detection)
      /// </summary>
      public bool IsPvCovered => (EventFlags & (byte)EVENT_MASKS.ISPVCOVERED) > 0;

      /// <summary>
      /// True, if battery voltage is low
      /// </summary>
      public bool IsBatteryLow => (EventFlags & (byte)EVENT_MASKS.ISBATTERYLOW) > 0;

      /// <summary>
      /// True, if battery was depleted
      /// </summary>
      public bool IsBatteryDepleted => (EventFlags & (byte)EVENT_MASKS.ISBATTERYDEPLETED) > 0;

      
      /// <summary>
      /// Led panel voltage in V, null if not available
      /// </summary>
      public Nullable<float> LedPanelVoltage
      {
         get
         {
            // Millivolts to volts: 12345 gives 12.345 V, while 65535 gives null.
            if (BitConverterBE.ToUInt16(rawData, (int)OFFSET.LEDPANELVOLTAGE) != 0xFFFF)
               return (float)BitConverterBE.ToUInt16(rawData, (int)OFFSET.LEDPANELVOLTAGE)/1000f;
            return null;
         }
      }
      /// <summary>
      /// Led panel current in A, null if not available
      /// </summary>
      public Nullable<float> LedPanelCurrent
      {
         get
         {
            // Milliamps to amps: 1500 gives 1.5 A.
            if (BitConverterBE.ToUInt16(rawData, (int)OFFSET.LEDPANELCURRENT) != 0xFFFF)
               return (float)BitConverterBE.ToUInt16(rawData, (int)OFFSET.LEDPANELCURRENT)/1000f;
            return null;
         }
      }

      /// <summary>
      /// Pv panel 1 voltage in V, null if not available
      /// </summary>
      public Nullable<float> PvPanel1Voltage
      {
         get
         {
            if (BitConverterBE.ToUInt16(rawData, (int)OFFSET.PVPANEL1VOLTAGE) != 0xFFFF)
               return (float)BitConverterBE.ToUInt16(rawData, (int)OFFSET.PVPANEL1VOLTAGE)/1000f;
            return null;
         }
      }

      /// <summary>
      /// Pv panel 2 voltage in V, null if not available
      /// </summary>
      public Nullable<float> PvPanel2Voltage
      {
         get
         {
            if (BitConverterBE.ToUInt16(rawData, (int)OFFSET.PVPANEL2VOLTAGE) != 0xFFFF)
               return (float)BitConverterBE.ToUInt16(rawData, (int)OFFSET.PVPANEL2VOLTAGE) / 1000f;
            return null;
         }
      }

      /// <summary>
      /// Raw battery night seconds, 65535= Not available
      /// </summary>
      public Nullable<ushort> PreviousNightTime
      {
         get
         {
            // Returned unscaled; 65535 gives null.
            if (BitConverterBE.ToUInt16(rawData, (int)OFFSET.PREVIOUSNIGHTTIME) != 0xFFFF)
               return BitConverterBE.ToUInt16(rawData, (int)OFFSET.PREVIOUSNIGHTTIME);
            return null;
         }
      }
      /// <summary>
      /// Raw battery light seconds, 65535= Not available
      /// </summary>
      public Nullable<ushort> PreviousLightTime
      {
         get
         {
            if (BitConverterBE.ToUInt16(rawData, (int)OFFSET.PREVIOUSLIGHTTIME) != 0xFFFF)
               return BitConverterBE.ToUInt16(rawData, (int)OFFSET.PREVIOUSLIGHTTIME);
            return null;
         }
      }

      /// <summary>
      /// Create a converter status from the firefly command
      /// </summary>
      /// <param name="rawData"></param>
      internal NordicFireFlyConverterStatus(byte [] rawData)
      {
         this.rawData = rawData;
      }

      /// <summary>
      /// Create a new converter instance from a received read firefly converter status command
      /// </summary>
      /// <param name="cmd"></param>
      internal static NordicFireFlyConverterStatus CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
      {
         if (cmd.StartRegister == (byte)NordicFireFlyConverter.CMD.CONVERTER_STATUS && cmd.Reply.Length >= (byte)NordicFireFlyConverter.LENGTH.CONVERTER_STATUS)
            return new NordicFireFlyConverterStatus(cmd.Reply);
         return null;
      }

      
   }
