/*
 * Models the firefly converter as an external device. It supplies read requests for a 12-byte
 * static block at register 0x00 and, as volatile data, a 15-byte converter status at 0x10 and a
 * 9-byte battery status at 0x30. Each reply is routed back by its start register. Static replies
 * fill the inherited identity properties directly, while status replies are wrapped in
 * NordicFireFlyConverterStatus or NordicFireFlyBatteryStatus and published through
 * SyncRefValueSlim holders with a change notification. No configuration is read or written.
 */
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using Logging;

namespace BridaLio.Sensors;

/// <summary>
   /// Nordic firefly converter device
   /// </summary>
   public class NordicFireFlyConverter : ExternalDevice
   {
      internal enum CMD : byte
      {
         STATIC = 0x00,
         CONVERTER_STATUS = 0x10,
         BATTERY_STATUS = 0x30,
         BOOTLOADER = 0xFE
      }

      /// <summary>
      /// Register counts requested for each block; the status classes also use them as minimum
      /// reply lengths before they wrap a reply.
      /// </summary>
      internal enum LENGTH : byte
      {
         STATIC = 12,
         CONVERTER_STATUS = 15,
         BATTERY_STATUS = 9
      }

      /// <summary>
      /// Byte positions in the static reply. Each version takes two bytes with the higher byte as
      /// major, and the battery firmware version at bytes 10 and 11 is why the block needs 12
      /// bytes.
      /// </summary>
      internal enum STATIC_OFFSET : byte
      {
         HARDWARETYPE = 0,
         HARDWAREVERSION = 2,
         FIRMWAREVERSION = 4,
         SERIALNUMBER = 6,
         BATTERYFIRMWAREVERSION = 10

      }
      protected BridaLio.Utils.SyncRefValueSlim<NordicFireFlyConverterStatus> converterStatus;
      protected BridaLio.Utils.SyncRefValueSlim<NordicFireFlyBatteryStatus> batteryStatus;

      /// <summary>
      /// Last known converter status
      /// </summary>
      public NordicFireFlyConverterStatus ConverterStatus
      {
         get => converterStatus.Value;
         // Stores the new status before raising the notification, so listeners that read the
         // property see the new value.
         private set
         {
            converterStatus.SetValue(value);
            NotifyPropertyChanged(nameof(ConverterStatus));
         }
      }

      public NordicFireFlyBatteryStatus BatteryStatus
      {
         get => batteryStatus.Value;
         private set
         {
            batteryStatus.SetValue(value);
            NotifyPropertyChanged(nameof(BatteryStatus));
         }
      }

      public Version BatteryFirmwareVersion { get; set; }

      public override bool HasConfig => false;

      internal NordicFireFlyConverter(slControlDevice owner) : base(ExternalDeviceType.NordicFireFlyConverter, owner)
      {
      }

      private bool ReadStaticData(ReadExternalDeviceCommandResponse cmd)
      {
         // A reply shorter than 12 bytes is logged and rejected without touching any property, so
         // StaticDataLoaded keeps its previous value.
         if ( cmd.Reply != null && cmd.Reply.Length >= (byte)LENGTH.STATIC )
         {
            // Multi-byte numbers are big-endian here. For example, reply bytes 2 and 3 of 0x05 and
            // 0x01 give HardwareVersion 1.5, and bytes 6 to 9 of 00 00 01 00 give SerialNumber
            // "256".
            HardwareType = BitConverterBE.ToUInt16(cmd.Reply, (int)STATIC_OFFSET.HARDWARETYPE);
            HardwareVersion = new Version(cmd.Reply[((int)STATIC_OFFSET.HARDWAREVERSION)+1], cmd.Reply[((int)STATIC_OFFSET.HARDWAREVERSION)]);
            FirmwareVersion = new Version(cmd.Reply[((int)STATIC_OFFSET.FIRMWAREVERSION)+1], cmd.Reply[((int)STATIC_OFFSET.FIRMWAREVERSION)]);
            SerialNumber = BitConverterBE.ToUInt32(cmd.Reply, ((int)STATIC_OFFSET.SERIALNUMBER)).ToString();
            BatteryFirmwareVersion = new Version(cmd.Reply[((int)STATIC_OFFSET.BATTERYFIRMWAREVERSION) + 1], cmd.Reply[((int)STATIC_OFFSET.BATTERYFIRMWAREVERSION)]);
            StaticDataLoaded = true;
            NotifyPropertyChanged(nameof(FirmwareVersion));
            NotifyPropertyChanged(nameof(HardwareVersion));
            NotifyPropertyChanged(nameof(HardwareType));
            NotifyPropertyChanged(nameof(SerialNumber));
            NotifyPropertyChanged(nameof(BatteryFirmwareVersion));
            return true;
         }
         Logging.Log.Error("Invalid NORDIC FIREFLY version response received: Too few data bytes");
         return false;
      }

      
      internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
      {
         return new ReadExternalDeviceCommandRequest[] { GetStaticDataReadCommand() };
      }

      internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
      {
         return null;
      }

      internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
      {
         // Both status blocks are polled as volatile data, and each reply arrives separately in
         // ProcessReceivedCommand.
         return new ReadExternalDeviceCommandRequest[] { GetConverterStatusReadCommand(), GetBatteryStatusReadCommand() };
      }

      /// <summary>
      /// Dispatches on the start register. A status reply that is too short yields no object, so
      /// the property keeps its previous value and false is returned, as for any unknown register.
      /// </summary>
      internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
      {
         if (cmd.StartRegister == (byte)CMD.STATIC)
            return ReadStaticData(cmd);
         if (cmd.StartRegister == (byte)CMD.CONVERTER_STATUS)
         {
            var zConvStatus = NordicFireFlyConverterStatus.CreateFromCommand(cmd);
            if (zConvStatus != null)
            {
               ConverterStatus = zConvStatus;
               return true;
            }
         }
         if (cmd.StartRegister == (byte)CMD.BATTERY_STATUS)
         {
            var zBatStatus = NordicFireFlyBatteryStatus.CreateFromCommand(cmd);
            if ( zBatStatus != null )
            {
               BatteryStatus = zBatStatus;
               return true;
            }
         }
         return false;
      }

      internal static ReadExternalDeviceCommandRequest GetStaticDataReadCommand()
      {
         return new ReadExternalDeviceCommandRequest() { StartRegister = (byte)CMD.STATIC, RegisterCount = (byte)LENGTH.STATIC };
      }
      internal static ReadExternalDeviceCommandRequest GetConverterStatusReadCommand()
      {
         return new ReadExternalDeviceCommandRequest() { StartRegister = (byte)CMD.CONVERTER_STATUS, RegisterCount = (byte)LENGTH.CONVERTER_STATUS };
      }

      internal static ReadExternalDeviceCommandRequest GetBatteryStatusReadCommand()
      {
         return new ReadExternalDeviceCommandRequest() { StartRegister = (byte)CMD.BATTERY_STATUS, RegisterCount = (byte)LENGTH.BATTERY_STATUS };
      }

      
   }
