/*
 * Drives a Quazhar motion sensor attached as an external device. Identity data comes from an
 * 11-byte info read at register 0x00 and configuration from an 8-byte read at 0x0B.
 * ProcessReceivedCommand routes replies by start register, and a 19-byte info reply carries both,
 * so one read can load identity and configuration together. Writing Config sends the settings to
 * the device first and stores them only once the device acknowledges, while RestoreDefaultConfig
 * writes a reset request to register 0x13 and then polls the configuration again. The loaded state
 * of the configuration is reported to the owner through ownerLoadStateSetCallback.
 */
using Logging;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace BridaLio.Sensors;

public class QuazharMotionSensor : ExternalDevice
   {
      internal enum CMD : byte
      {
         GET_INFO = 0x00,
         GET_SET_CONFIG_DATA = 0x0B,
         RESET_CONFIG_DATA = 0x13
      }

      internal enum LENGTH : int
      {
         STATIC_DATA = 11,
         CONFIG_DATA = 8
      }

      internal enum OFFSETS : byte
      {
         SOFTWAREVERSION = 0,
         SERIALNUMMER = 2,
         HARDWARETYPE = 3,
         HARDWAREVERSION = 5,
         UNIQUESERIALNUMBER = 7,
         CONFIGURATION = 11
      }

      private BridaLio.Utils.SyncRefValueSlim<QuazharMotionSensorConfig> config;

      /// <summary>
      /// Unique serial number of the device
      /// </summary>
      public string UniqueSerialNumber { get; internal set; }

      /// <summary>
      /// The current configuration of the quazhar motion sensor
      /// </summary>
      public QuazharMotionSensorConfig Config
      {
         get => (QuazharMotionSensorConfig)config;
         // Marks the owner's configuration as not loaded before sending; only ReadConfigData sets
         // it back to loaded, not this setter. If the reply is missing, failed or has a false
         // Status, DeviceNotRespondingException is thrown and the stored Config is unchanged.
         set
         {
            CheckDisposed();
            //Lock data loaded state during update
            ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, false);
            //Send config to device
            var replyCmd = Owner.SendCommand(value.GetUpdateCommand()) as WriteExternalDeviceCommandResponse;
            if (slControlNetDeviceBase.IsReplyNullOrFailure(replyCmd) || !replyCmd.Status)
               throw new DeviceNotRespondingException(Owner);
            config.SetValue(value);
            NotifyPropertyChanged(nameof(Config));
         }
      }

      public override bool HasConfig => true;

      /// <summary>
      /// Any type other than QuazharERS is recorded as QuazharIRS.
      /// </summary>
      internal QuazharMotionSensor(ExternalDeviceType type, slControlDevice owner) :
         base(type == ExternalDeviceType.QuazharERS ? ExternalDeviceType.QuazharERS : ExternalDeviceType.QuazharIRS, owner)
      {
      }

      private void ReadStaticData(ReadExternalDeviceCommandResponse cmd)
      {
         if (cmd.Reply != null && cmd.Reply.Length >= (int)LENGTH.STATIC_DATA)
         {
            // Multi-byte numbers are little-endian here, and each version pairs a minor byte with
            // the following major byte. For example, bytes 7 to 10 of 01 00 00 00 give
            // UniqueSerialNumber "1", while SerialNumber is just the single byte at offset 2 in
            // decimal.
            FirmwareVersion = new Version(cmd.Reply[(int)OFFSETS.SOFTWAREVERSION + 1], cmd.Reply[(int)OFFSETS.SOFTWAREVERSION]);
            HardwareVersion = new Version(cmd.Reply[(int)OFFSETS.HARDWAREVERSION+1], cmd.Reply[(int)OFFSETS.HARDWAREVERSION]);
            HardwareType = BitConverterLE.ToUInt16(cmd.Reply, (int)OFFSETS.HARDWARETYPE);
            SerialNumber = cmd.Reply[(int)OFFSETS.SERIALNUMMER].ToString();
            UniqueSerialNumber = BitConverterLE.ToUInt32(cmd.Reply, (int)OFFSETS.UNIQUESERIALNUMBER).ToString();
            NotifyPropertyChanged(nameof(FirmwareVersion));
            NotifyPropertyChanged(nameof(HardwareVersion));
            NotifyPropertyChanged(nameof(HardwareType));
            NotifyPropertyChanged(nameof(SerialNumber));
            NotifyPropertyChanged(nameof(UniqueSerialNumber));
            StaticDataLoaded = true;
         }
         else
            Log.Error("Invalid Quazhar motion sensor version response received: Too few data bytes");
      }

      private void ReadConfigData(ReadExternalDeviceCommandResponse cmd)
      {
         // Needs at least 8 bytes and a non-null result from
         // QuazharMotionSensorConfig.CreateFromCommand, which receives the whole response.
         // Otherwise nothing changes and nothing is logged.
         if (cmd.Reply != null && cmd.Reply.Length >= (int)LENGTH.CONFIG_DATA)
         {
            var zConfig = QuazharMotionSensorConfig.CreateFromCommand(cmd);
            if (zConfig != null)
            {
               // Reports the configuration as loaded to the owner, the counterpart of the Config
               // setter marking it as not loaded.
               ownerLoadStateSetCallback?.Invoke(DeviceProperties.ExternalDeviceConfig, true);
               config.SetValue(zConfig);
               NotifyPropertyChanged(nameof(Config));
            }
         }
      }

      /// <summary>
      /// Throws DeviceNotRespondingException if the reset write is not acknowledged. After a 150 ms
      /// pause it asks for the configuration up to five times, 50 ms apart, and stops at the first
      /// reply that is a read response. If none arrives, it still returns normally after about 400
      /// ms of sleeping.
      /// </summary>
      public void RestoreDefaultConfig()
      {
         var replyCmd = Owner.SendCommand(GetRestoreDefaultConfigCommand()) as WriteExternalDeviceCommandResponse;
         if (slControlNetDeviceBase.IsReplyNullOrFailure(replyCmd) || !replyCmd.Status)
            throw new DeviceNotRespondingException(Owner);
         Thread.Sleep(150);
         //Try reading the config 5 times
         for (var i = 1; i <= 5; i++)
         {
            if (Owner.SendCommand(GetConfigReadCommand()) is ReadExternalDeviceCommandResponse)
               break;
            Thread.Sleep(50);
         }
      }

      internal static ReadExternalDeviceCommandRequest GetFullInfoReadCommand()
      {
         // 19 registers cover the 11 info bytes plus the 8 configuration bytes, so
         // ProcessReceivedCommand loads Config from this reply as well.
         return new ReadExternalDeviceCommandRequest() { StartRegister = (byte)CMD.GET_INFO, RegisterCount = 19 };
      }

      internal static ReadExternalDeviceCommandRequest GetStaticInfoReadCommand()
      {
         // Reads only the 11 identity bytes, matching LENGTH.STATIC_DATA.
         return new ReadExternalDeviceCommandRequest() { StartRegister = (byte)CMD.GET_INFO, RegisterCount = 11 };
      }

      internal static ReadExternalDeviceCommandRequest GetConfigReadCommand()
      {
         return new ReadExternalDeviceCommandRequest() { StartRegister = (byte)CMD.GET_SET_CONFIG_DATA, RegisterCount = (int)LENGTH.CONFIG_DATA };
      }

      internal static WriteExternalDeviceCommandRequest GetRestoreDefaultConfigCommand()
      {
         var zRet = new WriteExternalDeviceCommandRequest();
         {
            zRet.StartRegister = (byte)CMD.RESET_CONFIG_DATA;
            zRet.Data = [0x01]; //Device will disconnect when this command will be processed
         };
         return zRet;
      }

      internal override ReadExternalDeviceCommandRequest[] GetStaticReadCommands()
      {
         return new ReadExternalDeviceCommandRequest[] { GetStaticInfoReadCommand() };
      }

      internal override ReadExternalDeviceCommandRequest[] GetConfigReadCommands()
      {
         return new ReadExternalDeviceCommandRequest[] { GetConfigReadCommand() };
      }

      internal override ReadExternalDeviceCommandRequest[] GetVolatileReadCommands()
      {
         // The sensor has no polled runtime data.
         return null;
      }

      internal override bool ProcessReceivedCommand(ReadExternalDeviceCommandResponse cmd)
      {
         // True reflects the length checks only, even if ReadConfigData then rejects the
         // configuration. An info reply of 11 to 18 bytes loads identity only, and one of 19 or
         // more bytes loads identity and configuration.
         bool zResult = false;
         if (cmd.StartRegister == (byte)CMD.GET_INFO)
         {
            if (cmd.Reply != null && cmd.Reply.Length >= (int)LENGTH.STATIC_DATA)
            {
               ReadStaticData(cmd);
               zResult = true;
            }
            if (cmd.Reply != null && cmd.Reply.Length >= 19) // Length = 11 (STATIC_DATA) + LENGTH.CONFIG_DATA
            {
               ReadConfigData(cmd);
               zResult = true;
            }
         }
         else if (cmd.StartRegister == (byte)CMD.GET_SET_CONFIG_DATA)
         {
            if (cmd.Reply != null && cmd.Reply.Length >= (int)LENGTH.CONFIG_DATA)
            {
               ReadConfigData(cmd);
               zResult = true;
            }
         }
         return zResult;
      }
   }
