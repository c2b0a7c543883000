using BridaLio.TeltaDor.Commands;
using System;
using System.ComponentModel;
using System.IO.Ports;

namespace BridaLio.Sensors
{
    /// <summary>
    /// Configuration class for ASE LightMotion Sensors
    /// </summary>
    public class ASELightMotionSensorConfig:INotifyPropertyChanged
    {
        internal const int CMD = 32;
        /// <summary>
        /// Must match the number of OFFSETS entries and the array size in the public constructor.
        /// </summary>
        internal const int LENGTH = 3;

        // Events
        /// <summary>
        /// Notify about property change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Direct Access to the underlying data structure
        /// </summary>
        private byte[] rawData;

        /// <summary>
        /// Layout of the data array
        /// </summary>
        internal enum OFFSETS : byte
        {
            /// <summary>
            /// Number of Sensors that should be installed
            /// </summary>
            NUMBERS = 0,
            /// <summary>
            /// Sensitivity Left
            /// </summary>
            SENSITIVITYLEFT = 1,
            /// <summary>
            /// Sensitivity Right
            /// </summary>
            SENSITIVITYRIGHT = 2,
        }

        /// <summary>
        /// Number of Sensors that should be installed
        /// </summary>
        public byte NumberOfSensors
        {
            get => rawData[(int)OFFSETS.NUMBERS];
            // PropertyChanged is raised on every set, even when the value is unchanged.
            set { rawData[(int)OFFSETS.NUMBERS] = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NumberOfSensors))); }
        }
        /// <summary>
        /// Sensitivity Main
        /// </summary>
        public byte SensitivityMainSensor
        {
            // This is an alias for the left sensor. Setting it raises PropertyChanged for
            // SensitivityLeftSensor first, then for SensitivityMainSensor.
            get => SensitivityLeftSensor;
            set { SensitivityLeftSensor = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SensitivityMainSensor))); }
        }

        /// <summary>
        /// Sensitivity Left Sensor
        /// </summary>
        public byte SensitivityLeftSensor
        {
            get => rawData[(int)OFFSETS.SENSITIVITYLEFT];
            set { rawData[(int)OFFSETS.SENSITIVITYLEFT] = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SensitivityLeftSensor))); }
        }
        /// <summary>
        /// Sensitivity Right Sensor
        /// </summary>
        public byte SensitivityRightSensor
        {
            get => rawData[(int)OFFSETS.SENSITIVITYRIGHT];
            set { rawData[(int)OFFSETS.SENSITIVITYRIGHT] = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SensitivityRightSensor))); }
        }

        internal ASELightMotionSensorConfig(byte[] rawData)
        {
            // The array is kept without copying, so the properties read and write the caller's
            // array. It needs at least LENGTH bytes, or the property accessors throw.
            this.rawData = rawData;

        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ASELightMotionSensorConfig()
        {
            // Create Array
            rawData = new byte[3];

        }

        internal WriteExternalDeviceCommandRequest GetUpdateCommand()
        {
            var updateCmd = new WriteExternalDeviceCommandRequest();
            updateCmd.StartRegister = ASELightMotionSensorConfig.CMD;
            updateCmd.Data = this.rawData;
            return updateCmd;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public ASELightMotionSensorConfig Clone()
        {
            // The bytes are copied here because the internal constructor does not copy them;
            // without this the clone and the original would share one array.
            var cloneData = new byte[this.rawData.Length];
            Buffer.BlockCopy(this.rawData, 0, cloneData, 0, cloneData.Length);

            return new ASELightMotionSensorConfig(cloneData);
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        internal static ASELightMotionSensorConfig CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // Only a reply read from register CMD with exactly LENGTH bytes is accepted; any other
            // reply returns null, so callers must check for null.
            if(cmd.StartRegister == ASELightMotionSensorConfig.CMD && cmd.Reply.Length == ASELightMotionSensorConfig.LENGTH)
            {
                return new ASELightMotionSensorConfig(cmd.Reply);
            }
            return null;

        }
    }
}
