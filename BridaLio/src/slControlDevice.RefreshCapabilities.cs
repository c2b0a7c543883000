/*
 * Works out which features a device supports from its hardware class, hardware type and firmware
 * version, and provides helpers that use those results. RefreshCapabilities resets the shared
 * Capabilities object and fills it in one of three branches: USB stick or access point,
 * first-generation light point, or second-generation light point. It then marks it initialized,
 * rebuilds the supportedProperties mask and raises a change notification. Other methods read
 * Capabilities as a gate: the status log reader throws when the log is unsupported and chooses
 * between paged and single requests from it. The online check uses an interlocked counter so that
 * only one check per device waits in the refresh queue at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;
using BridaLio.TeltaDor.Commands;
using System.Diagnostics.CodeAnalysis;
using BridaLio.TeltaDor;
using Logging;
using BridaLio.DeviceManagement;

namespace BridaLio
{
    /// <summary>
    /// Represents a slControl device that can be controlled through a network interface.
    /// </summary>
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        #region Public Device Status and Command/Control/Config Functions

        /// <summary>
        /// Rebuilds Capabilities from FirmwareVersion, HWDeviceClass, HWDeviceType and
        /// AvailableExtPeriphery, so call it again after any of these change. A device class that
        /// matches none of the three branches still gets IsInitialized set, with only the values
        /// Reset left.
        /// </summary>
        void RefreshCapabilities()
        {
            // Reset runs first so that no value from an earlier device type or firmware survives,
            // including when the method returns early below.
            Capabilities.Reset();

            Version firmwareVersion = this.FirmwareVersion;
            // With no firmware version yet, the method stops after the reset: IsInitialized is not
            // set here, RefreshSupportedProperties is not called and no change notification is
            // raised.
            if (firmwareVersion == null) return;

            // USB sticks and access points share one table of firmware thresholds. Several
            // features below also require HWDeviceClass to be AccessPoint, so a USB stick with the
            // same firmware gets fewer of them.
            if (HWDeviceClass == HWDeviceClasses.USB_Stick || HWDeviceClass == HWDeviceClasses.AccessPoint)
            {
                // Each flag is true when the firmware is at or above the given version. For
                // example, firmware 0.130 passes every check up to 0.129 and fails the checks from
                // 0.132 on.
                bool supportsInRangeDevices = firmwareVersion >= new Version(0, 115);
                bool supportsPasswordConfig1 = firmwareVersion >= new Version(0, 118);
                bool supportsPasswordConfig3 = firmwareVersion >= new Version(0, 120);
                bool supports8Channels = firmwareVersion >= new Version(0, 123);
                bool supportsFlexibleRFChannel = firmwareVersion >= new Version(0, 128);
                bool supportsGatewayLightSwitchEnable = firmwareVersion >= new Version(0, 129);
                bool supportsManualOverrideSwitch = firmwareVersion >= new Version(0, 132);
                bool supportsExtPeriphInfo = firmwareVersion >= new Version(0, 133);
                bool supportsAPDeviceUpTime = firmwareVersion >= new Version(0, 134);
                bool supportsSerialCrc = firmwareVersion >= new Version(0, 139);
                bool supportsWirelessOutputPower = firmwareVersion >= new Version(0, 144);
                bool supportsExtSwitchPorts = firmwareVersion >= new Version(0, 145);
                bool supportsSerialCrc32 = firmwareVersion >= new Version(0, 146);
                bool supportsBrightnessSensorLocalEnv = firmwareVersion >= new Version(0, 149);
                bool supportsUsingSwitchInsteadButton = firmwareVersion >= new Version(0, 153);
                bool supportsSmartVariables = firmwareVersion >= new Version(0, 154);
                bool supportsHwRTC = firmwareVersion >= new Version(0, 176);
                // The MP access point is treated as always having GPS. The MSX access point types
                // count as having GPS only when the GPS flag is set in AvailableExtPeriphery.
                bool isGatewayDeviceAccessPointMp = HWDeviceType == HWDeviceTypes.iLightAccessPointMP;
                bool isDeviceAccessPointMsx = HWDeviceType == HWDeviceTypes.iLightAccessPointMSX || HWDeviceType == HWDeviceTypes.iLightAccessPointMSX_Asia;
                Capabilities.MaxNameLength = 32;
                Capabilities.HasGPSModule = isGatewayDeviceAccessPointMp ||
                    (isDeviceAccessPointMsx && AvailableExtPeriphery.HasFlag(BridaLio.AvailableExtPeriphery.UBloxGPSModule));
                // A manual GPS position can be set only on devices judged to have a GPS module, so
                // this must be assigned after HasGPSModule.
                Capabilities.CanSetManualGPSPosition = Capabilities.HasGPSModule;
                Capabilities.SupportsInRangeDevices = supportsInRangeDevices;
                Capabilities.SupportsInRangeDevicesEx = supportsFlexibleRFChannel;
                Capabilities.SupportsPCBSerialNumber = supportsPasswordConfig1;
                Capabilities.SupportsRoutingSettings = supportsPasswordConfig1;
                // Traced: firmware 0.130 supports both the basic and extended lists, giving 250;
                // firmware 0.120 gives 32; firmware 0.110 gives 0. The nested conditional reads
                // the two Supports flags set just above, so those lines must come first.
                Capabilities.MaxDevInRangeCount = (byte)(Capabilities.SupportsInRangeDevices ? (Capabilities.SupportsInRangeDevicesEx ? 250 : 32) : 0);
                // The page size is capped at 17 entries and drops to 0 when in-range devices are
                // unsupported, because the cap is the smaller of 17 and the count.
                Capabilities.MaxInRangeDevicesPageSize = (byte)Math.Min((byte)17, Capabilities.MaxDevInRangeCount);
                // Same shape as the in-range count, but the basic limit is 100 instead of 32.
                Capabilities.MaxRoutingItemCount = Capabilities.SupportsInRangeDevices ? (Capabilities.SupportsInRangeDevicesEx ? 250 : 100) : 0;
                Capabilities.SupportedWirelessChannels = supports8Channels ? (byte)8 : (byte)4;
                // Picks 120 for firmware from 0.123, 60 for 0.120 up to 0.122, and 0 below 0.120.
                Capabilities.PasswordSetWaitTime = supports8Channels ? 120 : (supportsPasswordConfig3 ? 60 : 0);
                Capabilities.SupportsManualOverrideSwitch = supportsManualOverrideSwitch && HWDeviceClass == HWDeviceClasses.AccessPoint;
                Capabilities.SupportsExtPeripheryInfo = HWDeviceClass == HWDeviceClasses.AccessPoint && supportsExtPeriphInfo;
                Capabilities.SupportsSerialCRC = supportsSerialCrc;
                Capabilities.SupportsSerialCRC32 = supportsSerialCrc32;
                Capabilities.SupportsGatewayLightSwitchEnable = supportsGatewayLightSwitchEnable && HWDeviceClass == HWDeviceClasses.AccessPoint;
                Capabilities.SupportsUsingSwitchInsteadButton = supportsUsingSwitchInsteadButton && HWDeviceClass == HWDeviceClasses.AccessPoint;
                Capabilities.SupportsSensorConfig = supportsGatewayLightSwitchEnable && HWDeviceClass == HWDeviceClasses.AccessPoint;
                Capabilities.SupportsAPLightSwitchConfig = supportsExtPeriphInfo && HWDeviceClass == HWDeviceClasses.AccessPoint;
                Capabilities.SupportsLightSwitchBoxConfiguration = supportsExtSwitchPorts && hwDeviceClass == HWDeviceClasses.AccessPoint;
                Capabilities.SupportsLightSwitchStatus = supportsExtSwitchPorts;
                Capabilities.SupportsWirelessOutputPower = supportsWirelessOutputPower;
                Capabilities.SupportsDisablingLocalEnvBrightnessSensorFilter = supportsBrightnessSensorLocalEnv;
                Capabilities.SupportsSettingSimulatedEnvironmentBrightness = supportsBrightnessSensorLocalEnv;
                Capabilities.SupportsDifferentLightSwitchOnModes = supportsSmartVariables;
                Capabilities.SupportsDeviceUpTime = supportsFlexibleRFChannel && HWDeviceClass == HWDeviceClasses.AccessPoint;
                Capabilities.SupportsTimeHardwareConfig = supportsHwRTC && HWDeviceClass == HWDeviceClasses.AccessPoint;
                // Access points and USB sticks never report the status message log, so
                // RefreshDeviceStatusLog throws for them.
                Capabilities.SupportsStatusMessageLog = false;
                Capabilities.SupportsStatusMessageLogPaging = false;
                Capabilities.SupportsRawLocalEnvSensor = supportsGatewayLightSwitchEnable;
                Capabilities.SupportsDeviceUpTime = supportsAPDeviceUpTime;
            }
            else if (HWDeviceClass == HWDeviceClasses.LightPoint)
            {
                // First-generation light points use their own threshold table. Most flags are
                // named only after the version they test and are shared by several capabilities
                // below.
                bool supportsNeighborDevices = firmwareVersion >= new Version(0, 112);
                bool supportsV_0_113 = firmwareVersion >= new Version(0, 113);
                bool supportsExtendedDimModes = firmwareVersion >= new Version(0, 114);
                bool supportsV_0_115 = firmwareVersion >= new Version(0, 115);
                bool supportsAdjustableInitTtl = firmwareVersion >= new Version(0, 117);
                bool supportsV_0_119 = firmwareVersion >= new Version(0, 119);
                bool supportsV_0_122 = firmwareVersion >= new Version(0, 122);
                bool supportsV_0_124 = firmwareVersion >= new Version(0, 124);
                bool supportsV_0_125 = firmwareVersion >= new Version(0, 125);
                bool supportsManualOverrideSwitch = firmwareVersion >= new Version(0, 130);
                bool supportsV_0_132 = firmwareVersion >= new Version(0, 132);
                bool supports8Channels = firmwareVersion >= new Version(0, 134);
                bool supportsV_0_135 = firmwareVersion >= new Version(0, 135);
                bool supportsCombiCallV1 = firmwareVersion >= new Version(0, 136);
                bool supportsV_0_138 = firmwareVersion >= new Version(0, 138);
                bool supportsV_0_139 = firmwareVersion >= new Version(0, 139);
                bool supportsV_0_140 = firmwareVersion >= new Version(0, 140);
                bool supportsV_0_141 = firmwareVersion >= new Version(0, 141);
                bool supportsV_0_142 = firmwareVersion >= new Version(0, 142);
                bool supportsDali2 = firmwareVersion >= new Version(0, 143);
                bool supportsV_0_146 = firmwareVersion >= new Version(0, 146);
                bool supportsV_0_147 = firmwareVersion >= new Version(0, 147);
                bool supportsRalabLocalMck = firmwareVersion >= new Version(0, 152);
                bool supportsV_0_154 = firmwareVersion >= new Version(0, 154);
                bool supportsV_0_155 = firmwareVersion >= new Version(0, 155);
                bool supportsV_0_158 = firmwareVersion >= new Version(0, 158);
                bool supportsV_0_164 = firmwareVersion >= new Version(0, 164);
                bool supportsV_0_165 = firmwareVersion >= new Version(0, 165);
                bool supportsV_0_166 = firmwareVersion >= new Version(0, 166);
                bool supportsV_0_170 = firmwareVersion >= new Version(0, 170);
                bool supportsV_0_171 = firmwareVersion >= new Version(0, 171);
                bool supportsGalvitorLocalMck = firmwareVersion >= new Version(0, 173);
                bool supportsV_0_175 = firmwareVersion >= new Version(0, 175);
                bool supportsV_0_176 = firmwareVersion >= new Version(0, 176);
                bool supportsV_0_178 = firmwareVersion >= new Version(0, 178);
                bool supportsV_0_184 = firmwareVersion >= new Version(0, 184);
                bool supportsV_0_186 = firmwareVersion >= new Version(0, 186);
                bool supportsV_0_189 = firmwareVersion >= new Version(0, 189);
                bool supportsAselLocalMck = firmwareVersion >= new Version(0, 190);
                bool supportsV_0_193 = firmwareVersion >= new Version(0, 193);
                bool supportsV_0_195 = firmwareVersion >= new Version(0, 195);
                bool supportsV_0_202 = firmwareVersion >= new Version(0, 202);
                // Groups the hardware types that the capability rules treat alike: core boards,
                // MSX boards, and hub variants 102 and 103.
                bool isCoreDevice = HWDeviceType == HWDeviceTypes.SLC_Core ||
                                    HWDeviceType == HWDeviceTypes.SLC_Core100_Asia ||
                                    HWDeviceType == HWDeviceTypes.SLC_Core102 ||
                                    HWDeviceType == HWDeviceTypes.SLC_Core102_Asia ||
                                    HWDeviceType == HWDeviceTypes.SLC_Core103 ||
                                    HWDeviceType == HWDeviceTypes.SLC_Core103_Asia;
                bool isMsxDevice = HWDeviceType == HWDeviceTypes.iLight_MSX ||
                                   HWDeviceType == HWDeviceTypes.SLC_MSX_Asia ||
                                   HWDeviceType == HWDeviceTypes.iLight_MSX_GPS ||
                                   HWDeviceType == HWDeviceTypes.SLC_MSX_GPS_Asia;
                bool isHub102Or103 = HWDeviceType == HWDeviceTypes.SLC_Hub102 ||
                                     HWDeviceType == HWDeviceTypes.SLC_Hub102_Asia ||
                                     HWDeviceType == HWDeviceTypes.SLC_Hub103 ||
                                     HWDeviceType == HWDeviceTypes.SLC_Hub103_Asia;
                Capabilities.MaxNameLength = 32;
                Capabilities.SupportsLedOpExtendedDimModes = supportsExtendedDimModes;
                Capabilities.SupportsLedOpLightSwitchMode = supportsV_0_189;
                // Only MSX and core boards have the second light switch input pin, whatever their
                // firmware.
                Capabilities.HasSecondLightSwitchInputPin = isMsxDevice || isCoreDevice;
                // Supported from 0.166 on, except for firmware from 0.175 up to 0.181. Traced:
                // 0.170 gives true, 0.178 gives false, and 0.182 gives true again.
                Capabilities.SupportsLedOpMotionVolumeControl = supportsV_0_166 && !(supportsV_0_175 && firmwareVersion <= new Version(0, 181));
                Capabilities.SupportsPowerProfile = supportsExtendedDimModes;
                Capabilities.SupportsEnergyUsage = supportsExtendedDimModes;
                // These hardware types count as having GPS whatever their periphery. Core boards
                // and hub 102/103 count only when the GPS flag is set in AvailableExtPeriphery.
                Capabilities.HasGPSModule = HWDeviceType == HWDeviceTypes.SLG ||
                                            HWDeviceType == HWDeviceTypes.iLight_MA ||
                                            HWDeviceType == HWDeviceTypes.iLight_MP ||
                                            HWDeviceType == HWDeviceTypes.iLight_MDA ||
                                            HWDeviceType == HWDeviceTypes.iLight_MSX_GPS ||
                                            HWDeviceType == HWDeviceTypes.SLC_MSX_GPS_Asia ||
                                            (AvailableExtPeriphery.HasFlag(BridaLio.AvailableExtPeriphery.UBloxGPSModule) &&
                                                    (isCoreDevice || isHub102Or103));
                Capabilities.Supports24HourMode = supportsExtendedDimModes;
                Capabilities.SupportsBrightnessTunnelMode = supportsV_0_195;
                Capabilities.CanSetManualGPSPosition = supportsV_0_113;
                // Firmware from 0.186 allows 16 neighbors, from 0.115 allows 15, and anything
                // older allows 8.
                Capabilities.MaxNeighborDeviceCount = supportsV_0_186 ? 16 : (supportsV_0_115 ? 15 : 8);
                Capabilities.SupportsExtendedCounters = supportsV_0_115;
                Capabilities.SupportsExtTemperature = supportsV_0_115;
                // Firmware from 0.124 allows 12 extended dim modes, from 0.114 allows 6, and older
                // firmware allows none.
                Capabilities.MaxExtDimModeCount = supportsV_0_124 ? 12 : (supportsExtendedDimModes ? 6 : 0);
                Capabilities.SupportsPCBSerialNumber = supportsV_0_122;
                Capabilities.SupportsAdjustableInitTTL = supportsAdjustableInitTtl;
                Capabilities.SupportsRoutingSettings = supportsAdjustableInitTtl;
                Capabilities.SupportsOutputConfig = supportsV_0_124;
                Capabilities.SupportsManualOverrideSwitch = supportsManualOverrideSwitch;
                Capabilities.SupportsIgnoringOfLightSwitch = supportsV_0_195;
                Capabilities.SupportsStatusMessageLog = supportsV_0_124;
                Capabilities.SupportsMaxLedTemperature = supportsV_0_125;
                Capabilities.SupportsStatusMessageLogPaging = supports8Channels;
                Capabilities.SupportsRawMotionDetectorState = supportsV_0_119;
                Capabilities.SupportsRawLocalEnvSensor = supportsManualOverrideSwitch;
                Capabilities.SupportsSensorConfig = supportsManualOverrideSwitch;
                Capabilities.SupportsLumFluxCompensation = supportsV_0_132;
                Capabilities.SupportsWeightedLedOperationTime = supportsV_0_132;
                Capabilities.SupportsExtSwitch = supportsV_0_135 && (isMsxDevice || isCoreDevice);
                Capabilities.SupportsCombiCalls = supportsCombiCallV1;
                Capabilities.SupportsConfigHashes = supportsCombiCallV1;
                Capabilities.SupportsAbsPowerUsageCounter = supportsCombiCallV1;
                Capabilities.SupportsChangeRFAddressEx = supportsV_0_139;
                Capabilities.SupportsPowerProfileEVGPowerMode = supportsV_0_140;
                Capabilities.SupportsDeviceTypeName = supportsV_0_140;
                Capabilities.SupportsMaxLedBrightnessLumen = supportsV_0_147;
                Capabilities.SupportsDisablingEVGPowerMeasurement = supportsV_0_147;
                // Request version 2 needs firmware 0.147 or newer, version 1 needs 0.140 to 0.146,
                // and older firmware gets 0.
                Capabilities.SupportedPowerProfileRequestVersion = (byte)
                    (supportsV_0_140 ? (supportsV_0_147 ? 2 : 1) : 0);
                Capabilities.SupportsWirelessOutputPower = supportsV_0_164;
                Capabilities.SupportsCompressedFWUpload = supportsV_0_142;
                Capabilities.SupportsInRangeDevices = supportsNeighborDevices;
                Capabilities.SupportsInRangeDevicesEx = supportsV_0_138;
                // Unlike access points, the older in-range list on light points holds 16 entries,
                // not 32. Firmware from 0.138 raises it to 250, and firmware below 0.112 gets 0.
                Capabilities.MaxDevInRangeCount = (byte)(Capabilities.SupportsInRangeDevices ? (supportsV_0_138 ? 250 : 16) : 0);
                Capabilities.MaxRoutingItemCount = Capabilities.SupportsInRangeDevices ? (supportsV_0_138 ? 250 : 100) : 0;
                Capabilities.MaxInRangeDevicesPageSize = (byte)Math.Min((byte)17, Capabilities.MaxDevInRangeCount);
                Capabilities.SupportedWirelessChannels = supports8Channels ? (byte)8 : (byte)4;
                // Output types depend on both hardware type and firmware, so
                // GetSupportedOutputTypes receives both.
                Capabilities.SupportedOutputTypes = GetSupportedOutputTypes(HWDeviceType, firmwareVersion);
                Capabilities.SupportsExtPeripheryInfo = supportsDali2;
                Capabilities.SupportsDali2 = supportsDali2;
                Capabilities.SupportsDisablingLocalMotionSensor = supportsV_0_158;
                Capabilities.SupportsEnablingMotionSensorDebouncing = supportsV_0_170;
                Capabilities.SupportsUsingSteadyModeMotionSensor = supportsV_0_178;
                Capabilities.SupportsLedOpMotionDimSteps = supportsV_0_154;
                // Every first-generation light point gets the motion detection command, regardless
                // of firmware.
                Capabilities.SupportsMotionDetectionCommand = true;
                // Lists the types that get no analog input voltage: hubs 100 to 103, USB sticks
                // and unknown hardware. Hubs 102/103 are included through isHub102Or103.
                bool isOldHubWithoutAIN = HWDeviceType == HWDeviceTypes.SLC_Hub100 ||
                                          HWDeviceType == HWDeviceTypes.SLC_Hub100_Asia ||
                                          HWDeviceType == HWDeviceTypes.SLC_Hub101 ||
                                          HWDeviceType == HWDeviceTypes.SLC_Hub101_Asia ||
                                          isHub102Or103 ||
                                          HWDeviceType == HWDeviceTypes.USB_Stick ||
                                          HWDeviceType == HWDeviceTypes.USB_Stick_Asia ||
                                          HWDeviceType == HWDeviceTypes.Unknown;
                Capabilities.SupportsAnalogInputVoltage = supportsV_0_141 && !isOldHubWithoutAIN;
                // The tilt sensor is only offered on hubs 102/103 running 0.184 or newer.
                Capabilities.SupportsTiltSensor = supportsV_0_184 && isHub102Or103;
                Capabilities.SupportsExtDIO = supportsV_0_155 && isCoreDevice;
                Capabilities.SupportsLightSwitchStatus = supportsV_0_165;
                Capabilities.SupportsPersistantLightSwitch = supportsV_0_202;
                Capabilities.SupportsBackupBattery = supportsV_0_176;
                Capabilities.SupportsTimeHardwareConfig = supportsV_0_176;
                Capabilities.SupportsUsingSwitchInsteadButton = supportsV_0_189;
                Capabilities.SupportsExtSwitchTimeAndBrightnessMode = supportsV_0_202;
                Capabilities.SupportsExtSwitchDimmInterfaceMode = supportsV_0_189;
                Capabilities.SupportsProfileModeRequest = supportsV_0_166;
                Capabilities.SupportsEnvironmentalSensor = supportsV_0_166;
                Capabilities.SupportsDisablingLocalEnvBrightnessSensor = supportsV_0_146;
                Capabilities.SupportsDisablingLocalEnvBrightnessSensorFilter = supportsV_0_171;
                Capabilities.SupportsLocalEnvBrightnessSensorSyncTimeout = supportsV_0_193;
                Capabilities.SupportsExtRalabMotionSensor = supportsRalabLocalMck;
                Capabilities.SupportsExtGalvitorMotionSensor = supportsGalvitorLocalMck;
                Capabilities.SupportsExtQuazharMotionSensor = supportsV_0_175;
                Capabilities.SupportsExtAselightMotionSensor = supportsAselLocalMck;
                Capabilities.SupportsDeviceUpTime = supports8Channels;
                Capabilities.SupportsStaticVolatileConfigParams = supportsV_0_184;
                Capabilities.SupportsCRCCommands = supportsV_0_189;
                // First-generation light points always report exactly one channel.
                Capabilities.SupportedChannelCount = 1;
            }
            else if (HWDeviceClass == HWDeviceClasses.LightPointGen2)
            {
                // This always holds for a non-null version, so every capability tied to it is on
                // for all second-generation firmware.
                bool supportsV_0_0 = firmwareVersion >= new Version(0, 0);
                // Accepts firmware with major version 1 or higher from 1.7 upward, or major
                // version 0 from 0.7 upward. The 0.int.MaxValue upper bound limits the second
                // clause to major 0. Traced: 0.10 is accepted by the second clause; 1.5 fails both
                // clauses, since it is below 1.7 and above every 0.x; 2.0 passes the first clause.
                // The lines below apply the same pattern with other minor numbers.
                bool supportsV_0_7 = firmwareVersion >= new Version(1, 7) || (firmwareVersion >= new Version(0, 7) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_14 = firmwareVersion >= new Version(1, 14) || (firmwareVersion >= new Version(0, 14) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_26 = firmwareVersion >= new Version(1, 26) || (firmwareVersion >= new Version(0, 26) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_33 = firmwareVersion >= new Version(1, 33) || (firmwareVersion >= new Version(0, 33) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_35 = firmwareVersion >= new Version(1, 35) || (firmwareVersion >= new Version(0, 35) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_38 = firmwareVersion >= new Version(1, 38) || (firmwareVersion >= new Version(0, 38) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_44 = firmwareVersion >= new Version(1, 44) || (firmwareVersion >= new Version(0, 44) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_45 = firmwareVersion >= new Version(1, 45) || (firmwareVersion >= new Version(0, 45) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_53 = firmwareVersion >= new Version(1, 53) || (firmwareVersion >= new Version(0, 53) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_55 = firmwareVersion >= new Version(1, 55) || (firmwareVersion >= new Version(0, 55) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_58 = firmwareVersion >= new Version(1, 58) || (firmwareVersion >= new Version(0, 58) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_60 = firmwareVersion >= new Version(1, 60) || (firmwareVersion >= new Version(0, 60) && firmwareVersion <= new Version(0, int.MaxValue));
                bool supportsV_0_66 = firmwareVersion >= new Version(1, 66) || (firmwareVersion >= new Version(0, 66) && firmwareVersion <= new Version(0, int.MaxValue));
                // Output devices are every known type that is not an RC switch. Unknown hardware
                // is neither an RC switch nor an output device here, so it gets no output-only
                // features.
                bool isRcSwitch = HWDeviceType.IsRcSwitch();
                bool isOutputDevice = !isRcSwitch && HWDeviceType != HWDeviceTypes.Unknown;

                // Second-generation devices accept names of up to 63 characters, compared with 32
                // for the older branches.
                Capabilities.MaxNameLength = 63;
                Capabilities.SupportsLedOpExtendedDimModes = supportsV_0_0;
                Capabilities.SupportsLedOpMotionVolumeControl = supportsV_0_0 && isOutputDevice;
                Capabilities.SupportsPowerProfile = supportsV_0_0;
                Capabilities.SupportsEnergyUsage = supportsV_0_0;
                // GPS is reported only when the GPS periphery flag is set and the raw hardware
                // type is a cellular second-generation variant. The cellular check uses
                // RawHWDeviceType rather than HWDeviceType.
                Capabilities.HasGPSModule = AvailableExtPeriphery.HasFlag(BridaLio.AvailableExtPeriphery.UBloxGPSModule) && RawHWDeviceType.IsGen2WithCellular();
                Capabilities.Supports24HourMode = supportsV_0_0;
                Capabilities.SupportsExternalInputsGen2 = supportsV_0_14 && isRcSwitch;
                Capabilities.SupportsAstroClockMode = supportsV_0_7;
                Capabilities.SupportsBrightnessTunnelMode = supportsV_0_0;
                Capabilities.CanSetManualGPSPosition = supportsV_0_0;
                Capabilities.MaxNeighborDeviceCount = 16;
                Capabilities.SupportsExtendedCounters = supportsV_0_0;
                Capabilities.SupportsExtTemperature = supportsV_0_0;
                // Firmware from 0.33 (or 1.33) doubles the extended dim modes from 12 to 24 and
                // also enables multiple channels.
                Capabilities.MaxExtDimModeCount = supportsV_0_33 ? 24 : 12;
                Capabilities.SupportsMultipleChannels = supportsV_0_33;
                Capabilities.SupportsPCBSerialNumber = supportsV_0_0;
                Capabilities.SupportsAdjustableInitTTL = supportsV_0_0;
                Capabilities.SupportsRoutingSettings = supportsV_0_0;
                Capabilities.SupportsOutputConfig = supportsV_0_0 && isOutputDevice;
                Capabilities.SupportsManualOverrideSwitch = supportsV_0_0;
                Capabilities.SupportsIgnoringOfLightSwitch = supportsV_0_0;
                Capabilities.SupportsStatusMessageLog = supportsV_0_0;
                Capabilities.SupportsMaxLedTemperature = supportsV_0_0;
                Capabilities.SupportsRawMotionDetectorState = supportsV_0_0;
                Capabilities.SupportsStatusMessageLogPaging = supportsV_0_0;
                Capabilities.SupportsRawLocalEnvSensor = supportsV_0_0;
                Capabilities.SupportsSensorConfig = supportsV_0_0;
                Capabilities.SupportsLumFluxCompensation = supportsV_0_0 && isOutputDevice;
                Capabilities.SupportsWeightedLedOperationTime = supportsV_0_0;
                Capabilities.SupportsCombiCalls = supportsV_0_0;
                Capabilities.SupportsConfigHashes = supportsV_0_0;
                Capabilities.SupportsAbsPowerUsageCounter = supportsV_0_0;
                Capabilities.SupportsChangeRFAddressEx = supportsV_0_0;
                Capabilities.SupportsPowerProfileEVGPowerMode = supportsV_0_0;
                Capabilities.SupportsDeviceTypeName = supportsV_0_0;
                Capabilities.SupportsMaxLedBrightnessLumen = supportsV_0_0;
                Capabilities.SupportsDisablingEVGPowerMeasurement = supportsV_0_0;
                Capabilities.SupportedPowerProfileRequestVersion = (byte)2;
                Capabilities.SupportsWirelessOutputPower = supportsV_0_0;
                Capabilities.SupportsCompressedFWUpload = supportsV_0_0;
                Capabilities.SupportsInRangeDevices = supportsV_0_0;
                Capabilities.SupportsInRangeDevicesEx = supportsV_0_0;
                // Both limits are always 250 here because SupportsInRangeDevices was just set from
                // a flag that is always true for a known version. The page size then becomes 17.
                Capabilities.MaxDevInRangeCount = (byte)(Capabilities.SupportsInRangeDevices ? 250 : 0);
                Capabilities.MaxRoutingItemCount = Capabilities.SupportsInRangeDevices ? 250 : 0;
                Capabilities.MaxInRangeDevicesPageSize = (byte)Math.Min((byte)17, Capabilities.MaxDevInRangeCount);
                Capabilities.SupportedWirelessChannels = (byte)8;
                Capabilities.SupportedOutputTypes = GetSupportedOutputTypes(HWDeviceType, firmwareVersion);
                Capabilities.SupportsExtPeripheryInfo = supportsV_0_0;
                Capabilities.SupportsDali2 = supportsV_0_0;
                Capabilities.SupportsDisablingLocalMotionSensor = supportsV_0_0;
                Capabilities.SupportsEnablingMotionSensorDebouncing = supportsV_0_0;
                Capabilities.SupportsUsingSteadyModeMotionSensor = supportsV_0_0;
                Capabilities.SupportsLedOpMotionDimSteps = supportsV_0_0;
                Capabilities.SupportsMotionDetectionCommand = supportsV_0_0;
                // On this generation, analog input voltage is tied to RC switches. The
                // first-generation branch instead excludes certain hub types.
                Capabilities.SupportsAnalogInputVoltage = supportsV_0_0 && isRcSwitch;
                Capabilities.SupportsTiltSensor = supportsV_0_0 && isOutputDevice && HWDeviceType != HWDeviceTypes.SLC_Analog;
                Capabilities.SupportsLightSwitchStatus = supportsV_0_0;
                Capabilities.SupportsPersistantLightSwitch = supportsV_0_26;
                Capabilities.SupportsBackupBattery = supportsV_0_0;
                Capabilities.SupportsTimeHardwareConfig = supportsV_0_0;
                Capabilities.SupportsDeviceUpTime = supportsV_0_0;
                Capabilities.SupportsProfileModeRequest = supportsV_0_0;
                Capabilities.SupportsEnvironmentalSensor = supportsV_0_0;
                Capabilities.SupportsDisablingLocalEnvBrightnessSensor = supportsV_0_0;
                Capabilities.SupportsDisablingLocalEnvBrightnessSensorFilter = supportsV_0_0;
                Capabilities.SupportsLocalEnvBrightnessSensorSyncTimeout = supportsV_0_0;
                Capabilities.SupportsExtRalabMotionSensor = supportsV_0_0;
                Capabilities.SupportsExtGalvitorMotionSensor = supportsV_0_0;
                Capabilities.SupportsExtQuazharMotionSensor = supportsV_0_0;
                Capabilities.SupportsExtAselightMotionSensor = supportsV_0_0;
                Capabilities.SupportsCellularModem = supportsV_0_0 && RawHWDeviceType.IsGen2WithCellular();

                // Sets how many switches an RC switch model has: 3 for RC203C, 2 for RC200C, 1 for
                // Switch One and 0 for every other type. The channel count below reads this value,
                // so this switch must run first.
                switch (HWDeviceType) // MaxSwitchesCount
                {
                    case HWDeviceTypes.SLC_RC203C:
                        Capabilities.MaxSwitchesCount = 3; break;
                    case HWDeviceTypes.SLC_RC200C:
                        Capabilities.MaxSwitchesCount = 2; break;
                    case HWDeviceTypes.SLC_Switch_One:
                        Capabilities.MaxSwitchesCount = 1; break;
                    default:
                        Capabilities.MaxSwitchesCount = 0; break;
                }

                Capabilities.SupportsStaticVolatileConfigParams = supportsV_0_0;
                Capabilities.SupportsLedOpModeConfigParams = supportsV_0_33;
                Capabilities.SupportsCRCCommands = supportsV_0_35;

                // One channel is used before firmware 0.44/1.44, on non-second-generation types
                // and on the analog model. From that firmware on, RC switches get one channel per
                // switch (for example, 3 on an RC203C) and other second-generation types get 4.
                if (!supportsV_0_44 || !HWDeviceType.IsGen2() || HWDeviceType == HWDeviceTypes.SLC_Analog)
                    Capabilities.SupportedChannelCount = 1;
                else if (isRcSwitch)
                    Capabilities.SupportedChannelCount = Capabilities.MaxSwitchesCount;
                else
                    Capabilities.SupportedChannelCount = 4;

                Capabilities.SupportsSmartWireOpModes = supportsV_0_44 && isRcSwitch;
                // Reads SupportsAstroClockMode, which was set earlier from the 0.7 threshold, so
                // both thresholds must be met.
                Capabilities.SupportsAstroClockFallbackOffsetTimeWindow = supportsV_0_45 && Capabilities.SupportsAstroClockMode;
                Capabilities.SupportsInactiveOpMode = supportsV_0_33;
                Capabilities.SupportsExtSwitchTimeAndBrightnessMode = supportsV_0_38;
                Capabilities.Supports4cAmbientLightExtended = supportsV_0_38;
                Capabilities.SupportsStandardisedSensorSensitivity = supportsV_0_53;
                // The custom color limits are written only from firmware 0.55/1.55. Older firmware
                // keeps whatever values Reset left at the start of the method.
                if (supportsV_0_55)
                {
                    Capabilities.MaxCustomRGBWAFColorCount = 14;
                    Capabilities.MaxCustomCWColorCount = 8;
                }
                Capabilities.SupportsCalendar = supportsV_0_58;
                Capabilities.SupportsStoredFirmwareFiles = supportsV_0_60;
                Capabilities.SupportsAdditionalVersionInfo = supportsV_0_60;
                Capabilities.SupportsSwitchOneMeter = HWDeviceType == HWDeviceTypes.SLC_Switch_One;
                // DALI commissioning needs firmware 0.66/1.66, a second-generation type and a
                // device that is not an RC switch.
                Capabilities.SupportsDaliComissioning = supportsV_0_66 && HWDeviceType.IsGen2() && !isRcSwitch;
            }
            // Set after every branch so that readers only see IsInitialized once the capability
            // values for this firmware are in place.
            Capabilities.IsInitialized = true;
            // This runs after IsInitialized because the refresh items compute their masks from the
            // Capabilities just built.
            RefreshSupportedProperties();

            // Inform watchers of changes
            NotifyPropertyChanged("Capabilities");
        }

        /// <summary>
        /// Rebuilds the supportedProperties mask from scratch by combining, with a bitwise OR, the
        /// properties each entry in PropertyRefreshCalls reports as usable on this device. If
        /// PropertyRefreshCalls is empty, the mask stays None.
        /// </summary>
        private void RefreshSupportedProperties()
        {
            // Cleared first so that properties supported under an earlier capability set do not
            // remain in the mask.
            supportedProperties = DeviceProperties.None;

            foreach (PropertyRefreshCallItem item in PropertyRefreshCalls)
            {
                supportedProperties |= item.GetSupportedProperties(this);
            }
        }

        /// <summary>
        /// Sends the current LedBrightnesses to the device until the last successfully sent values
        /// match them, making at most 10 attempts. Does nothing once the device is disposed.
        /// </summary>
        private void UpdateLedBrightnesses()
        {
            if (disposed) return;

            // A snapshot taken before the loop. It is compared with the last transmitted values to
            // decide whether anything needs sending, so equal arrays mean no command is sent at
            // all.
            byte[] updatedBrightnesses = LedBrightnesses;

            // Ensure that the lastTransmitted brightnesses are consistent with the most recent ones, or attempt to update them 10 times:
            for (int i = 0; !updatedBrightnesses.SequenceEqual(lastTransmittedBrightnesses) && i < 10; i++)
            {
                SetLedBrightnessRequest request = new SetLedBrightnessRequest()
                {
                    Brightnesses = updatedBrightnesses
                };
                // The number 2 is passed to SendCommand with each request. A null reply leaves
                // lastTransmittedBrightnesses unchanged, so the loop tries again with the latest
                // values.
                if (SendCommand(request, 2) != null)
                {
                    // A copy is stored, so later changes to the sent array do not alter the record
                    // of what was transmitted.
                    lastTransmittedBrightnesses = updatedBrightnesses.ToArray();
                }

                // Reading again picks up brightness changes made while the command was in flight.
                // If the values changed, the loop sends them on the next pass, still within the
                // 10-attempt limit.
                updatedBrightnesses = LedBrightnesses;
            }
        }

        #region Basic Device Properties

        /// <summary>
        /// Loads the full static combi property set through RefreshDevicePropertiesInternal and
        /// returns its success flag. force is passed through unchanged.
        /// </summary>
        protected bool RefreshDeviceStaticData(bool force)
        {
            return RefreshDevicePropertiesInternal(DeviceProperties.StaticCombiFull, force, false);
        }



        /// <summary>
        /// Downloads the device status message log and replaces DeviceStatusMessageLog only when
        /// every request succeeds. Returns false on a failed or wrong-typed reply, leaving the
        /// previous log in place and discarding any pages already read.
        /// </summary>
        private bool RefreshDeviceStatusLog()
        {
            // Access points and USB sticks always fail this check, because their capability branch
            // turns the log off.
            if (!Capabilities.SupportsStatusMessageLog)
                throw new DeviceFWPropertyNotSupportedException(this, "StatusLogs");

            List<DeviceStatusMessageLogItem> newLogItems = new List<DeviceStatusMessageLogItem>();
            bool continuePaging = true;
            ushort page = 0;
            // Caps the download at 10 pages. With paging, a device that fills every page still
            // stops after page 9, giving at most 10 requests.
            while (continuePaging && page < 10)
            {
                Command response;
                // Devices with paging get a numbered page. Devices without it get a request with
                // no page number and are read only once.
                if (Capabilities.SupportsStatusMessageLogPaging)
                {
                    response = SendCommand(new GetDeviceStatusMessageLogRequest()
                    {
                        Page = page
                    });
                }
                else
                {
                    response = SendCommand(new GetDeviceStatusMessageLogRequest()
                    {
                        Page = null
                    });
                }

                if (IsReplyNullOrFailure(response))
                {
                    return false;
                }

                // A successful reply that is not a status log response is logged as critical and
                // treated as a failure.
                if (!(response is GetDeviceStatusMessageLogResponse))
                {
                    Log.Critical("Got wrong reply message type to GetDeviceStatusMessageLogRequest: {0}", response.Name);
                    return false;
                }

                GetDeviceStatusMessageLogResponse responseCast = (GetDeviceStatusMessageLogResponse)response;

                newLogItems.AddRange(responseCast.LogItems);

                // A page with fewer than 10 entries is taken as the last one. Traced: pages of 10,
                // 10 and 4 entries give three requests and 24 items. A page of exactly 10 entries
                // followed by an empty page costs one extra request.
                if (Capabilities.SupportsStatusMessageLogPaging)
                    continuePaging = responseCast.LogItems.Length >= 10;
                else
                    continuePaging = false; // No more pages available

                page++;
            }

            // page equals the number of requests made, because it is incremented once per
            // successful loop pass.
            Log.Debug("Device Status Log: Loaded {0} pages", page);

            DeviceStatusMessageLog = newLogItems.ToArray();
            return true;
        }


        #endregion

        #region Handling of periodic device property updates

        /// <summary>
        /// Initiates a status refresh by means of the online check.
        /// </summary>
        /// <remarks>
        /// This starts an online check, and afterwards invokes properties updates if the
        /// device is online
        /// </remarks>
        public void CheckOnlineStatusAsync()
        {
            // Uses AboveNormal priority, which is above Normal, so a successful check also queues
            // a property refresh.
            CheckOnlineStatusAsync(DeviceRefreshScheduler.TaskPriority.AboveNormal);
        }

        /// <summary>
        /// Queues one online check for this device on RefreshManager at the given priority. If a
        /// check is already waiting or running, the call does nothing. Only priorities above Normal
        /// follow a successful check with a refresh of AutoLoadDeviceProperties.
        /// </summary>
        public void CheckOnlineStatusAsync(DeviceRefreshScheduler.TaskPriority taskPriority)
        {
            // The counter acts as a gate: only the caller that raises it from 0 to 1 queues a
            // task. Any later caller sees 2 or more, undoes its increment at the else branch and
            // returns, so at most one check is queued at a time.
            if (Interlocked.Increment(ref asyncOnlineRequestPending) <= 1)
            {
                RefreshManager.EnqueueTask(() =>
                {
                    Stopwatch sw = Stopwatch.StartNew();
                    // The two zero arguments are passed to CheckOnlineStatus unchanged. The
                    // stopwatch measures only this check, not the property refresh queued
                    // afterwards.
                    if (CheckOnlineStatus(0, 0))
                    {
                        sw.Stop();

                        // A successful check that takes longer than 100 ms is logged as a warning
                        // with the device address in eight hex digits.
                        if (sw.ElapsedMilliseconds > 100)
                            Log.Warning("RefreshOnlineStatus took {0}ms Addr={1}", sw.ElapsedMilliseconds, Address.ToString("X8"));

                        if (taskPriority > DeviceRefreshScheduler.TaskPriority.Normal)
                            RefreshDevicePropertiesAsync(AutoLoadDeviceProperties, taskPriority, false);
                    }
                    else
                    {
                        sw.Stop();
                        Log.Warning("RefreshOnlineStatus failed: {0}ms Addr={1}", sw.ElapsedMilliseconds, Address.ToString("X8"));
                    }

                    // Releasing the counter at the end of the task allows the next
                    // CheckOnlineStatusAsync call to queue a new check.
                    Interlocked.Decrement(ref asyncOnlineRequestPending);
                    return;
                }, taskPriority, this);
            }
            else Interlocked.Decrement(ref asyncOnlineRequestPending);
        }


        #endregion

        #endregion
    }
}
