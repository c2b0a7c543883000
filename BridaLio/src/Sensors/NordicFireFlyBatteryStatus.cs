using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;

namespace BridaLio.Sensors;

/// <summary>
   /// Nordic firefly battery status
   /// </summary>
   public class NordicFireFlyBatteryStatus
   {

      /// <summary>
      /// Byte offsets inside the battery block; multi-byte values are big-endian.
      /// </summary>
      internal enum OFFSET : byte
      {
         HARDWARETYPE = 0, // direct
         HARDWAREVERSION = 1, // two bytes offset 0 is second version part
         VOLTAGE = 3, // two bytes and divide by 10, 65535=Not available
         CHARGINGPERCENTAGE = 5, // direct value, 255=Not available -> MAY NOT BE IDENTICAL TO THE UI CHARGING PERCENTAGE SINCE IT MAY BE RECALCUATED
         CHARGINGWH = 6, // two bytes, direct, 65535=Not available
         HEALTHPERCENTAGE = 8 // direct, 255=Not available
      }

      /// <summary>
      /// Raw received data bytes
      /// </summary>
      private byte[] rawData;

      /// <summary>
      /// Hardware type
      /// </summary> 
      public byte HardwareType => rawData[(int)OFFSET.HARDWARETYPE];

      /// <summary>
      /// Hardware version
      /// </summary> 
      public Version HardwareVersion => new Version(rawData[(int)OFFSET.HARDWAREVERSION+1], rawData[(int)OFFSET.HARDWAREVERSION]);

      /// <summary>
      /// Battery voltage in V
      /// </summary> 
      public Nullable<float> Voltage
      {
         get
         {
            // Value is in tenths of a volt: 124 gives 12.4 V, while 65535 gives null.
            if (BitConverterBE.ToUInt16(rawData, (int)OFFSET.VOLTAGE) != 0xFFFF)
               return (float)BitConverterBE.ToUInt16(rawData, (int)OFFSET.VOLTAGE) / 10f;
            return null;
         }
      }

      /// <summary>
      /// Charging percentage
      /// </summary>
      public Nullable<byte> ChargingPercentage
      {
         get
         {
            // 255 means not available. The value may differ from the percentage shown in the UI.
            if (rawData[(int)OFFSET.CHARGINGPERCENTAGE] != 0xFF)
               return rawData[(int)OFFSET.CHARGINGPERCENTAGE];
            return null;
         }
      }

      /// <summary>
      /// Charging WH
      /// </summary>
      public Nullable<ushort> ChargingWh
      {
         get
         {
            if (BitConverterBE.ToUInt16(rawData, (int)OFFSET.CHARGINGWH) != 0xFFFF)
               return BitConverterBE.ToUInt16(rawData, (int)OFFSET.CHARGINGWH);
            return null;
         }
      }

      /// <summary>
      /// Battery health percentage
      /// </summary>
      public Nullable<byte> HealthPercentage
      {
         get
         {
            if (rawData[(int)OFFSET.HEALTHPERCENTAGE] != 0xFF)
               return rawData[(int)OFFSET.HEALTHPERCENTAGE];
            return null;
         }
      }

      /// <summary>
      /// Create a battery status from the firefly command
      /// </summary>
      /// <param name="rawData"></param>
      internal NordicFireFlyBatteryStatus(byte[] rawData)
      {
         this.rawData = rawData;
      }

      /// <summary>
      /// Create a new converter instance from a received read firefly battery status command
      /// </summary>
      /// <param name="cmd"></param>
      internal static NordicFireFlyBatteryStatus CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
      {
         if (cmd.StartRegister == (byte)NordicFireFlyConverter.CMD.BATTERY_STATUS && cmd.Reply.Length >= (byte)NordicFireFlyConverter.LENGTH.BATTERY_STATUS)
            return new NordicFireFlyBatteryStatus(cmd.Reply);
         return null;
      }

      
   }
