/*
 * A device status log entry: the time of an event plus a ushort status code. Each code except
 * FailureCodes carries a Description with readable English text. The named codes run from 0 to 33
 * without gaps, and two further names reuse values that are already taken.
 */
using System;
using System.ComponentModel;

namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// This is a value type, so copies of an entry are independent; changing a copy's fields leaves
    /// the original unchanged.
    /// </summary>
    public struct DeviceStatusMessageLogItem
    {
        /// <summary>
        /// The enum is backed by ushort, so any value up to 65535 can be cast to it; a value above
        /// 33 is a legal cast that matches no named member.
        /// </summary>
        public enum DeviceStatusCodes : ushort
        {
            /// <summary>
            /// Unknown and None both equal 0, so Enum.ToString and Enum.GetName on a zero code may
            /// return either name; compare codes by value, not by name.
            /// </summary>
            [Description("Unknown")]
            Unknown                             = 0,
        
        
            [Description("None")]
            None                                = 0,
            [Description("Time Sync by PC")]
            TimeSyncByPC                        = 1,
            [Description("Time Sync by other Device")]
            TimeSyncByOtherDevice               = 2,
            [Description("Time Sync by GPS")]
            TimeSyncByGPS                       = 3,
            [Description("RTC Hardware Failure")]
            RTCHardwareFailure                  = 4,
            [Description("GPS Hardware Failure")]
            GPSHardwareFailure                  = 5,
            [Description("Temperature Sensor Hardware Failure")]
            TempSensorHardwareFailure           = 6,
            [Description("Message Loopback Failure")]
            MsgLoopbackFailure                  = 7,
            [Description("PCB Temperature Too High")]
            PCBTempTooHigh                      = 8,
            [Description("External (LED) Temperature Too High")]
            ExtTempTooHigh                      = 9,
            [Description("Firmware Update")]
            FirmwareUpdate                      = 10,
            [Description("Led Operation Time Modify")]
            LedOperationTimeModify              = 11,
            [Description("Environment Brightness Sync")]
            EnvBrightnessSync                   = 12,
            [Description("Led Energy Counter Modified")]
            LedEnergyCounterModify              = 13,
            [Description("Operation Time Reset")]
            OperationTimeReset                  = 14,
            [Description("Motion Detection Counter Reset")]
            MotionDetectionCounterReset         = 15,
            [Description("Soft Reset")]
            SoftReset                           = 16,
            [Description("Motion Sensor Hardware Failure")]
            MotionSensorHWFailure               = 17,
            [Description("External Digital LED Temperature Sensor Failure")]
            ExtLEDTempSensorHWFailure           = 18,
            [Description("Dali EVG Lamp Failure")]
            DaliEVGLampFailure                  = 19,
            [Description("Ext Digital Brightness Sensor Failure")]
            ExtDigitalBrightnessSensorFailure   = 20,
            [Description("Daylight Saving Time Change")]
            DaylightSavingTimeChange            = 21,
            [Description("Packet validation failure")]
            PacketValidationFailure             = 22,
            [Description("Authentication failure")]
            AuthenticationFailure               = 23,
            [Description("Restart DALI handler")]
            RestartDaliHandler                  = 24,
            [Description("Soft restart due to an unknown failure")]
            SoftRestartDueToUnknownFailure      = 25,
            [Description("Auto restart")]
            AutoRestart                         = 26,
            [Description("Firmware update external sensor")]
            FirmwareUpdateExtSensor             = 27,
            [Description("Firmware Update External Sensor Error")]
            FirmwareUpdateExtSensorError        = 28,
            [Description("DALI Power Invalid Value")]
            DaliPowerInvalidValue               = 29,
            [Description("RF TX Source Address Failure")]
            RfTxSourceAddressFailure            = 30,   
            [Description("Configuration Settings Write")]
            ConfigurationSettingsWrite          = 31,
            [Description("Light Switch Broadcast")]
            LightSwitchBroadcast                = 32,
            [Description("Light Switch Addressed")]
            LightSwitchAddressed                = 33,
            /// <summary>
            /// FailureCodes has the same value as ConfigurationSettingsWrite (31), so a test
            /// against FailureCodes also matches a configuration-write entry. It has no Description
            /// of its own.
            /// </summary>
            FailureCodes                        = 31
        
        }
        
        /// <summary>
        /// As a DateTime field of a struct, it holds DateTime.MinValue in a new or default item.
        /// </summary>
        public DateTime EventTime;
        /// <summary>
        /// It defaults to 0, which reads as both None and Unknown.
        /// </summary>
        public DeviceStatusCodes StatusCode;
    }

}
