/*
 * Adds device operations to the partial slControlDevice class: each builds a request, sends it
 * through SendCommand and judges the reply. RF address change and the DALI calls report success as
 * a bool. Firmware deletion returns the reply's count, or -1 when there is no usable reply, and
 * then refreshes firmware info. A received global config hash is compared with the stored one to
 * mark it valid or invalid. Dispose stops the online timer, drops the GPS handler and disposes any
 * external device, and refresh quota is grouped by hop count.
 */
using Microsoft.Win32;
using BridaLio.DeviceManagement;
using BridaLio.TeltaDor.Commands;
using BridaLio.Utils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Xml.Serialization;
using static BridaLio.slControlDevice;

namespace BridaLio
{
    /// <summary>
    /// Implementacija naprave prek ControlNeta
    /// </summary>
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        internal bool ChangeRFAddressEx(uint newAddress, bool updateInstance = true)
        {
            // Returns false without sending anything while the minimum static data is not loaded,
            // so the capability check below is only reached once it is.
            if (!StaticDataMinLoaded)
            {
                return false;
            }

            if (!Capabilities.SupportsChangeRFAddressEx) { throw new DeviceNotSupportedException(this, "Device RF address change not supported!"); }

            SetDeviceAddressExRequest cmd = new SetDeviceAddressExRequest();
            cmd.RfAddress = newAddress;
            // The MAC bytes are reversed, so the request carries them last byte first; for example
            // 01-02-03-04-05-06 is sent as 06-05-04-03-02-01.
            byte[] val = MacAddress.GetAddressBytes();
            Array.Reverse(val);
            cmd.MacAddress = val;
            if (IsReplyNullOrFailure(SendCommand(cmd)))
            {
                return false;
            }
            // The local address changes and Address is notified only after a successful reply;
            // with updateInstance false the instance keeps its old address even though the device
            // was changed.
            if (updateInstance)
            {
                ChangeAddress(newAddress);
                NotifyPropertyChanged("Address");
            }
            return true;
        }

        internal void InternalReceivedGlobalConfigHash(uint hash)
        {
            // The first hash only creates the holder, without calling SetValid or SetInvalid. A
            // later different hash replaces the stored one and marks it invalid, while a repeat of
            // the same hash marks it valid.
            if (GlobalConfigHash == null)
            {
                GlobalConfigHash = new DevicePropertyHash(ConfigHashType.UserConfig) { ReceivedHash = hash };
            }
            else if (GlobalConfigHash.ReceivedHash != hash)
            {
                GlobalConfigHash.ReceivedHash = hash;
                GlobalConfigHash.SetInvalid();
            }
            else
            {
                GlobalConfigHash.SetValid();
            }
        }

        /// <summary>Delete all custom external firmware.</summary>
        public int DeleteAllExternalFirmware()
        {
            DeleteExternalFirmwareResponse resp = SendCommand(new DeleteExternalFirmwareRequest()
            {
                DeleteAll = true
            }) as DeleteExternalFirmwareResponse;
            // Firmware info is refreshed even when the reply is missing; a reply of another type
            // becomes null through the cast and yields -1.
            RefreshDeviceProperties(DeviceProperties.FirmwareInfo, true);
            return resp?.Count ?? (-1);
        }

        /// <summary>Delete specific external firmware.</summary>
        public int DeleteExternalFirmware(byte firmwareId)
        {
            DeleteExternalFirmwareResponse resp = SendCommand(new DeleteExternalFirmwareRequest()
            {
                FirmwareId = firmwareId
            }) as DeleteExternalFirmwareResponse;
            RefreshDeviceProperties(DeviceProperties.FirmwareInfo, true);
            return resp?.Count ?? (-1); ;
        }

        /// <summary>Enable, disable or retrigger DALI address comissioning for this device.</summary>
        public bool DaliComissioning(DaliComissioiningMode mode)
        {
            return !IsReplyNullOrFailure(SendCommand(new DaliComissioningRequest() { Mode = mode }) as DaliComissioningResponse);
        }

        /// <summary>Get the DALI comissioning status.</summary>
        public (bool active, DaliComissioiningMode mode, byte comissionedDeviceCount) GetDaliComissionigStatus()
        {
            var resp = SendCommand(new DaliComissioningStatusRequest()) as DaliComissioningStatusResponse;
            // A missing or mistyped reply leaves resp null and is reported as an inactive status.
            if (resp == null)
                return (false, default(DaliComissioiningMode), 0);
            return (resp.ComissioningActive, resp.Mode, resp.ComissionedDeviceCount);
        }

        /// <summary>
        /// Change gear addresses on the bus.
        /// </summary>
        /// <returns>False if there is an error.</returns>
        public bool ChangeDaliAddresses(Dictionary<EvgTypeFunction, EvgAddress> changes)
        {
            // The command is sent with a two-second timeout and a further argument of 3; a reply
            // of another type becomes null through the cast before the failure check.
            return !IsReplyNullOrFailure(SendCommand(DaliAddressSwaper.CreateCommand(changes), TimeSpan.FromSeconds(2), 3) as DaliCommandEvgResponse);
        }

        ///<summary>Dispose all resources of this device.</summary>
        public override void Dispose()
        {
            // Base disposal runs on every call, before the disposed flag is checked; the steps
            // after it run only on the first call.
            base.Dispose();
            if (disposed)
                return;
            disposed = true;

            onlineTimer.Stop();
            GPS.PropertyChanged -= GPS_PropertyChanged;
            
            ExternalDevice?.Dispose();
        }

        public override string ToString()
        {
            return Name;
        }


        public DeviceRefreshScheduler.TaskQuotaGroups GetTaskQuotaGroup(DeviceRefreshScheduler sender)
        {
            // Local devices get no quota group. Hop counts 0 and 1 get their own groups, and any
            // other count, such as 5, falls into Hop2.
            if (IsLocalDevice)
                return DeviceRefreshScheduler.TaskQuotaGroups.None;

            switch (this.HopCount)
            {
                case 0: return DeviceRefreshScheduler.TaskQuotaGroups.Hop0;
                case 1: return DeviceRefreshScheduler.TaskQuotaGroups.Hop1;
                default: return DeviceRefreshScheduler.TaskQuotaGroups.Hop2;
            }
        }
    }
}
