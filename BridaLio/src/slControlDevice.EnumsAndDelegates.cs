/*
 * Declares the nested enums and delegate signatures of the device class: firmware update outcomes,
 * the upload compression choice, update run states, property refresh results, and handler shapes
 * for communication errors and finished firmware updates.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;
using System.Security.Policy;
using BridaLio.OperationMode;
using System.Diagnostics.CodeAnalysis;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using System.Management;
using BridaLio.Colors;
using System.Diagnostics.Eventing.Reader;
using System.ComponentModel.Design;
using BridaLio.DeviceManagement;
using BridaLio.FirmwareUpdate;

namespace BridaLio
{
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        
        #region Nested Types
        /// <summary>
        /// No values are assigned, so Successful is 0 and an unset FirmwareUpdateResult field reads
        /// as Successful.
        /// </summary>
        public enum FirmwareUpdateResult
        {
            Successful,
            UserAborted,
            ErrorNoAnswer,
            ErrorFailureReply,
            ErrorInitFailed,
            ErrorInvalidCRC,
            ErrorWrongVersionReply,
            ErrorNoAnswerAfterFlashing,
            ErrorIncompatible,
            Exception
        }

        /// <summary>
        /// Auto is 0, so it is the default preference for any field left unassigned.
        /// </summary>
        public enum FirmwareUploadCompressionPreference
        {
            Auto,
            Uncompressed,
            Compressed
        }

        /// <summary>
        /// Private, so only code inside this class can see these states; None is 0 and is the
        /// default.
        /// </summary>
        private enum FirmwareUpdateStates
        {
            None,
            Running,
            Paused,
            Aborting
        }

        /// <summary>
        /// Successful is 0, so default(CallRefreshPropertyResult) counts as success.
        /// </summary>
        private enum CallRefreshPropertyResult
        {
            Successful,
            NoReply,
            FailureResponse,
            Invalid
        }
        #endregion Nested Types


        #region Public Events
        /// <summary>
        /// Handlers receive the typed device as sender rather than object.
        /// </summary>
        public delegate void CommunicationExceptionDelegate(slControlDevice sender, CommunicationErrorReason reason, string message);
        /// <summary>
        /// Uses FirmwareUpdateResult as the reason, with a free-text message alongside.
        /// </summary>
        public delegate void FirmwareUpdateFinishedDelegate(slControlDevice sender, FirmwareUpdateResult reason, string message);
        #endregion Public Events
    }
}
