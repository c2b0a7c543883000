/*
 * Checks whether an online light-point device needs its RF address replaced, and applies the fix.
 * It looks up a replacement in RfAddressReplaceDB using the device's MAC string and current
 * address, then applies it through ChangeRFAddressEx. A device with no entry is remembered by MAC
 * in a shared set, so later calls return early for it. A device that was fixed, or whose change
 * failed, is not recorded and is checked again on the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaLio.RFAddressFix
{
    public static class RfAddressFixHelper
    {
        /// <summary>
        /// Shared across callers; every read and write of the set is done under a lock on the set
        /// itself.
        /// </summary>
        private static HashSet<System.Net.NetworkInformation.PhysicalAddress> CheckedDevices = new HashSet<System.Net.NetworkInformation.PhysicalAddress>();

        public static bool AlreadyChecked(slControlDevice device)
        {
            lock (CheckedDevices) return CheckedDevices.Contains(device.MacAddress);
        }

        public static bool IsProblematicDeviceAddress(uint address)
        {
            return RfAddressReplaceDB.IsProblematicDeviceAddress(address);
        }

        public static bool CheckAndUpdateDevice(slControlDevice device, out uint newAddr)
        {
            // newAddr stays 0 on every early exit. After a lookup hit it holds the replacement
            // address even if ChangeRFAddressEx then fails.
            newAddr = 0;

            if (device == null)
                return false;

            //overuj, ci ma smysel vobec rfAddress overovat
            if ((!device.StaticDataMinLoaded) ||
                (device.HWDeviceClass != HWDeviceClasses.LightPoint) ||
                (!device.IsOnline) ||
                (!device.Capabilities.SupportsChangeRFAddressEx))
                return false;

            if (AlreadyChecked(device))
                return false;
            
            if (RfAddressReplaceDB.FindItem(device.MacAddress.ToString(), device.Address, out newAddr))
            {
                Logging.Log.Information("Device affected! Trying to fix...");
                //uloz do db
                if (device.ChangeRFAddressEx(newAddr, updateInstance: true))
                {
                    return true;
                }
            }
            else
            {
                //nebolo v zozname pre opravu, pridaj do zoznamu znacky overenych
                lock (CheckedDevices) CheckedDevices.Add(device.MacAddress);
            }

            return false;
        }
    }
}
