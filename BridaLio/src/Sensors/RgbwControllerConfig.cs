/*
 * Holds a red, green, blue and white byte for an RGBW controller in a four-byte array. Each
 * property reads or writes one byte at a fixed offset and raises PropertyChanged only on a real
 * change. GetUpdateCommand writes the array to register 16, and CreateFromCommand builds an
 * instance from one of two reply shapes.
 */
using System;
using System.ComponentModel;

using BridaLio.TeltaDor.Commands;

namespace BridaLio.Sensors
{
    public class RgbwControllerConfig : INotifyPropertyChanged
    {

        internal enum OFFSETS : byte
        {
            RED     = 0,
            GREEN   = 1,
            BLUE    = 2,
            WHITE   = 3,
        }
        
        /// <summary>
        /// With the internal constructor this is the caller's own array, not a copy, so changes on
        /// either side are seen by both.
        /// </summary>
        private byte[] rawData;

        #region Events
        
        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion
        #region Properties
                
        public byte Red
        {
            get { return rawData[(byte)OFFSETS.RED]; }
            set
            {
                // Setting the same value again raises no event.
                if (rawData[(byte)OFFSETS.RED] != value)
                {
                    rawData[(byte)OFFSETS.RED] = value;               
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Red)));
                }
            }
        }

        public byte Green
        {
            get { return rawData[(byte)OFFSETS.GREEN]; }
            set
            {
                if (rawData[(byte)OFFSETS.GREEN] != value)
                {
                    rawData[(byte)OFFSETS.GREEN] = value;               
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Green)));
                }
            }
        }

        public byte Blue
        {
            get { return rawData[(byte)OFFSETS.BLUE]; }
            set
            {
                if (rawData[(byte)OFFSETS.BLUE] != value)
                {
                    rawData[(byte)OFFSETS.BLUE] = value;               
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Blue)));
                }
            }
        }

        public byte White
        {
            get { return rawData[(byte)OFFSETS.WHITE]; }
            set
            {
                if (rawData[(byte)OFFSETS.WHITE] != value)
                {
                    rawData[(byte)OFFSETS.WHITE] = value;               
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(White)));
                }
            }
        }
                

        #endregion
        #region Constructor

        internal RgbwControllerConfig(byte[] rawData)
        {
            this.rawData = rawData;
        }

        public RgbwControllerConfig()
        {
            // WHITE + 1 gives four bytes, all starting at zero.
            this.rawData = new byte[(byte)OFFSETS.WHITE + 1];
        }
        #endregion    
        #region Methods

        internal WriteExternalDeviceCommandRequest GetUpdateCommand()
        {
            return new WriteExternalDeviceCommandRequest
            {
                StartRegister = 16,
                Data = rawData
            };
        }

        public RgbwControllerConfig Clone()
        {
            // Copies every byte so the clone shares no storage with this instance.
            var buffer = new byte[rawData.Length];
            Buffer.BlockCopy(rawData, 0, buffer, 0, buffer.Length);
            return new RgbwControllerConfig(buffer);
        }

        internal static RgbwControllerConfig? CreateFromCommand(ReadExternalDeviceCommandResponse cmd)
        {
            // A 14-byte reply read from register 0 carries the colour bytes at offset
            // RgbwController.LENGTH.STATIC_DATA; only those four bytes are copied.
            if (cmd.StartRegister == 0 && cmd.Reply.Length == 14)
            {
                byte[] buffer = new byte[(byte)OFFSETS.WHITE + 1];
                Array.Copy(cmd.Reply, (int)RgbwController.LENGTH.STATIC_DATA, buffer, 0, (byte)OFFSETS.WHITE + 1);
                return new RgbwControllerConfig(buffer);
            }
            if (cmd.StartRegister == 16 && cmd.Reply.Length == 4)
            {                
                // A 4-byte reply from register 16 is used as the colour array directly, without
                // copying.
                return new RgbwControllerConfig(cmd.Reply);
            }

            // Any other start register or reply length gives null.
            return null;
        }

        #endregion
    }
}
