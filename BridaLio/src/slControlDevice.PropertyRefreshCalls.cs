/*
 * Sets the shared static defaults of slControlDevice and builds the table of property refresh
 * calls that PropertyRefreshCalls exposes. Each PropertyRefreshCallItem pairs a display label and
 * a DeviceProperties mask with an optional capability filter and fixed request types. Per-device
 * callbacks can also build request commands, decide whether the call applies, or map a reply back
 * to the properties it refreshed. Several properties appear in more than one item, split by
 * capability, so devices with and without features such as config-parameter LED modes or multiple
 * channels get different request sets. Device-side filters read values like AvailableExtPeriphery,
 * EvgTypeFunctions and ExternalDevice, which other items in the table list as refreshed
 * properties.
 */
using Microsoft.Win32;
using BridaLio.DeviceManagement;
using BridaLio.OperationMode;
using BridaLio.TeltaDor.Commands;
using static BridaLio.TeltaDor.Commands.ConfigParams;
using BridaLio.Sensors;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;
using System.Threading;
using System.Xml.Serialization;
using static BridaLio.slControlDevice;
using static BridaLio.slControlNetDeviceBase;

namespace BridaLio
{
    public partial class slControlDevice : slControlNetDeviceBase, INotifyPropertyChanged, IDeviceRefreshQuotaRequestHandler
    {
        /// <summary>
        /// As a static constructor this runs once, before the first use of slControlDevice, so
        /// every instance shares these settings and the single refresh table assigned at the end.
        /// </summary>
        static slControlDevice()
        {
            // The auto-load set is a DeviceProperties flag mask taken from the configurator
            // default, not a single property.
            autoLoadDeviceProperties = DeviceProperties.DefaultConfiguratorAutoLoad;
            // The online activity timeout starts at the class default constant.
            onlineActivityTimeout = DEFAULT_ONLINEACTIVITY_TIMEOUT;

            // Each dictionary is created with the ConfigHashType it belongs to, and its generic
            // argument names the configuration type it serves: LED operation mode, external switch
            // mode, power profile, DALI type functions and service config.
            HashDictLedOperationMode = new DevicePropertyHashDictionary<LedOperationMode>(ConfigHashType.LedOperationMode);
            HashDictExtSwitchOperationMode = new DevicePropertyHashDictionary<ExtSwitchOperationMode>(ConfigHashType.ExtSwitchMode);
            HashDictPowerProfile = new DevicePropertyHashDictionary<PowerProfile>(ConfigHashType.PowerProfile);
            HashDictEvgTypeFunctions = new DevicePropertyHashDictionary<EvgTypeFunctionCollection>(ConfigHashType.PeripheryDaliConfig);
            HashDictServiceConfig = new DevicePropertyHashDictionary<ServiceConfig>(ConfigHashType.ServiceConfig);
            // Only four hash types are listed as globally supported; ServiceConfig has a
            // dictionary above but is not among them.
            HashGlobalDictSupport = new ConfigHashType[] { ConfigHashType.LedOperationMode, ConfigHashType.ExtSwitchMode, ConfigHashType.PowerProfile, ConfigHashType.PeripheryDaliConfig };

            // The firmware update failure retry count starts at zero.
            FwUpdateFailureRetryCount = 0;
            // Up to 4 retries are allowed for asynchronous property refreshes.
            MaxAsyncPropertyRefreshRetryCount = 4;
            // byte.MaxValue is 255, the largest value the byte type holds, so this is the highest
            // count the setting can take.
            MaxSyncPropertyRefreshRequestFailCountBeforeAbort = byte.MaxValue;

            #region JobItems Definitions collection

            // Items use three constructor shapes: label and mask with request types only; the same
            // with a capFilter over Capabilities; and named capFilter and requestTypes arguments.
            // Every item built with an empty request type array supplies
            // GetRequestCommandCallback, GetRequestCommandsCallback or ExtRefreshCall instead.
            // Object initializers add device-level filters (CallSupportedFilter,
            // CallRequiredFilter), SupportedDeviceClasses, error flags and reply mappers. For
            // example, the GPS item is supported on an AccessPoint only with a GPS module, and Led
            // Brightness sets MultiChannel only for LightPointGen2 at firmware 1.33 or later with
            // the absolute power usage counter.
            PropertyRefreshCallItem[] propertyRefreshCalls = new PropertyRefreshCallItem[]
            {
                #region Before Activation

                new PropertyRefreshCallItem(
                    "Device HW Type",
                    DeviceProperties.HWType,
                    typeof(GetHWTypeRequest))
                {
                    // For a local device the callback returns a GetDeviceAddressRequest, and for
                    // any other device it returns null. Environment Brightness, Motion Activity,
                    // GPS and LightSwitch Status follow the same pattern: their callbacks yield an
                    // alternate request only when a capability is set and return null otherwise.
                    GetRequestCommandCallback = d => d.IsLocalDevice ? new GetDeviceAddressRequest() : null,                   
                    AbortOnError = true,
                },
                new PropertyRefreshCallItem(
                    "Version",
                    DeviceProperties.Version,
                    typeof(GetVersionRequest))
                {
                    AbortOnError = true,
                },
                new PropertyRefreshCallItem(
                    "MAC Address",
                    DeviceProperties.MacAddress,
                    typeof(GetMacAddressRequest))
                {
                    CallSupportedFilter = d => !d.IsActivated,
                    FallbackOnError = true,
                },
                new PropertyRefreshCallItem(
                    "Device Status",
                    DeviceProperties.DeviceStatus,
                    typeof(GetDeviceStatusRequest))
                {
                    CallSupportedFilter = d => !d.IsActivated,
                    AbortOnError = true,
                },

                #endregion

                #region Combinations

                new PropertyRefreshCallItem(
                    "Static properties",
                    DeviceProperties.StaticCombiFull,
                    capFilter: c => c.SupportsCombiCalls,
                    requestTypes: Array.Empty<Type>())
                {
                    FallbackOnError = true,
                    GetRequestCommandCallback = d => !d.Capabilities.SupportsCRCCommands ? new GetStaticCombiRequest() : (Command)new GetStaticCombiCRCRequest(),
                    GetCallRefreshedProperties = (d, cmd) =>
                    {
                        // A null command, or a reply of another type, fails the pattern match, so
                        // this call reports no refreshed property.
                        if (!(cmd is GetStaticCombiResponse response))
                            return DeviceProperties.None;

                        // The mapping starts from the fixed static-combi mask and adds optional
                        // parts only when the reply carried them. Example: a single-channel device
                        // whose reply has AvailableExtPeriphery but no EvgTypeId yields
                        // StaticCombi | AvailableExtPeriphery, plus whatever the config parameters
                        // add.
                        var r = DeviceProperties.StaticCombi;

                        // AvailableExtPeriphery is reported only when the reply holds a value. The
                        // Dali2 Functionalities and Environmental Sensor items later test this
                        // device value in their CallRequiredFilter.
                        if(response.AvailableExtPeriphery.HasValue)
                            r |= DeviceProperties.AvailableExtPeriphery;

                        // Multi-channel devices never get Dali2TypeFunctionalities from this
                        // reply, even when an EvgTypeId is present. The separate Dali2
                        // Functionalities item is likewise limited to single-channel devices by
                        // its capFilter.
                        if (!d.Capabilities.SupportsMultipleChannels)
                        {
                            if (response.EvgTypeId.HasValue)
                                r |= DeviceProperties.Dali2TypeFunctionalities;
                        }

                        // Properties backed by deserialized config parameters are merged in. When
                        // the reply has no ConfigParams, null is passed to the helper. The
                        // compound |= updates r and also yields the combined mask that is
                        // returned.
                        var fromParams = Helper.GetPropertiesFromParameters(response.ConfigParams?.DeserializedParameters);
                        return r |= fromParams;
                    }
                },

                new PropertyRefreshCallItem(
                    "Bootloader Version",
                    DeviceProperties.BootloaderVersion,
                    typeof(GetBootloaderVersionRequest)),

                new PropertyRefreshCallItem(
                    "MAC Address",
                    DeviceProperties.MacAddress,
                    capFilter: c => c.SupportsPCBSerialNumber,
                    requestTypes: new Type[] { typeof(GetMacAddressRequest) }),

                new PropertyRefreshCallItem(
                    "Serial Number",
                    DeviceProperties.SerialNumber,
                    capFilter: c => c.SupportsPCBSerialNumber,
                    requestTypes: new Type[] { typeof(GetPCBSerialNumberRequest) }),

                new PropertyRefreshCallItem(
                    "Av. ext. Periphery",
                    DeviceProperties.AvailableExtPeriphery,
                    c => c.SupportsExtPeripheryInfo,
                    new Type[] { typeof(GetAvailableExtPeripheryRequest) }),

                new PropertyRefreshCallItem(
                    "TTL",
                    DeviceProperties.TTL,
                    c => c.SupportsAdjustableInitTTL,
                    new Type[] { typeof(GetInitReplyTTLRequest) }),

                new PropertyRefreshCallItem(
                    "Dali2 Functionalities & Evg Type",
                    DeviceProperties.Dali2TypeFunctionalities,
                    c => c.SupportsDali2 && !c.SupportsMultipleChannels,
                    typeof(GetDaliFunctionalityRequest))
                {
                    CallRequiredFilter = d => d.AvailableExtPeriphery.HasFlag(BridaLio.AvailableExtPeriphery.Dali2Evg),
                },

                new PropertyRefreshCallItem(
                    "Volatile properties",
                    DeviceProperties.VolatileCombiFull,
                    c => c.SupportsCombiCalls,
                    Array.Empty<Type>())
                {
                    GetRequestCommandCallback = d => !d.Capabilities.SupportsCRCCommands ? new GetVolatileCombiRequest() : (Command)new GetVolatileCombiCRCRequest(),
                    GetCallRefreshedProperties = (d, cmd) =>
                    {
                        // This uses the same guard as the static reply: anything other than a
                        // GetVolatileCombiResponse refreshes nothing.
                        if (!(cmd is GetVolatileCombiResponse response))
                            return DeviceProperties.None;

                        // Example: a reply with AnalogInputVoltage set returns VolatileCombi |
                        // AnalogInputVoltage plus the config-parameter properties. Without that
                        // value, the AnalogInputVoltage flag is not reported here, and the
                        // standalone Analog Input Voltage item remains its other source.
                        var r = DeviceProperties.VolatileCombi;

                        if(response.AnalogInputVoltage.HasValue)
                            r |= DeviceProperties.AnalogInputVoltage;

                        // Parameter-derived flags are added as for the static reply. The item's
                        // supported-properties callback below likewise combines VolatileCombi with
                        // Helper.GetSupportedProperties for the device.
                        var fromParams = Helper.GetPropertiesFromParameters(response.ConfigParams?.DeserializedParameters);
                        return r |= fromParams;
                    },
                    GetSupportedPropertiesCallback = d => DeviceProperties.VolatileCombi | Helper.GetSupportedProperties(d)
                },

                new PropertyRefreshCallItem(
                    "Device Status",
                    DeviceProperties.DeviceStatus,
                    typeof(GetDeviceStatusRequest)),
                new PropertyRefreshCallItem(
                    "Device UpTime",
                    DeviceProperties.DeviceUpTime,
                    c => c.SupportsDeviceUpTime,
                    typeof(GetDeviceUpTimeRequest)),
                new PropertyRefreshCallItem(
                    "Led Brightness",
                    DeviceProperties.LedBrightness,
                    Array.Empty<Type>())
                {
                    SupportedDeviceClasses = { HWDeviceClasses.LightPoint, HWDeviceClasses.LightPointGen2 },
                    GetRequestCommandCallback = d => new GetLedBrightnessRequest { MultiChannel = d.HWDeviceClass == HWDeviceClasses.LightPointGen2 && d.FirmwareVersion >= new Version(1, 33) && d.Capabilities.SupportsAbsPowerUsageCounter },
                },
                new PropertyRefreshCallItem(
                    "Analog Input Voltage",
                    DeviceProperties.AnalogInputVoltage,
                    c => c.SupportsAnalogInputVoltage,
                    typeof(GetAnalogInputVoltageRequest)),
                new PropertyRefreshCallItem(
                    "Measurements",
                    DeviceProperties.Measurements,
                    Array.Empty<Type>())
                {
                    GetRequestCommandsCallback = d =>
                    {
                        // The command list depends on device class and capabilities. The item
                        // itself is limited to LightPoint and LightPointGen2 through
                        // SupportedDeviceClasses.
                        var result = new List<Command>();

                        // Only first-generation LightPoint devices read LED time, and they read
                        // energy usage only when SupportsEnergyUsage is set.
                        if (d.HWDeviceClass == HWDeviceClasses.LightPoint)
                        {
                            result.Add(new GetLedTimeRequest());

                            if (d.Capabilities.SupportsEnergyUsage)
                                result.Add(new GetLedEnergyUsageRequest());
                        }

                        // Extended counters are read for either class. Example: a LightPointGen2
                        // without SupportsExtendedCounters produces an empty array, while a
                        // LightPoint with energy usage and extended counters produces three
                        // commands.
                        if (d.Capabilities.SupportsExtendedCounters)
                            result.Add(new GetCounterValuesRequest());

                        // The array keeps the order in which the requests were added.
                        return result.ToArray();
                    },
                    SupportedDeviceClasses = { HWDeviceClasses.LightPoint, HWDeviceClasses.LightPointGen2 },
                },
                new PropertyRefreshCallItem(
                    "Date/Time",
                    DeviceProperties.DateTime,
                    typeof(GetDateTimeRequest))
                {
                    SupportedDeviceClasses =
                    {
                        HWDeviceClasses.LightPoint,
                        HWDeviceClasses.LightPointGen2,
                        HWDeviceClasses.AccessPoint,
                    },
                },
                new PropertyRefreshCallItem(
                    "Tilt Sensor States",
                    DeviceProperties.TiltSensor,
                    c => c.SupportsTiltSensor,
                    typeof(GetAccelerationDataRequest)),
                new PropertyRefreshCallItem(
                    "Ext. Periphery Status",
                    DeviceProperties.ExtPeripheryStatus,
                    c => c.SupportsExtPeripheryInfo,
                    typeof(GetExtPeripheryHwFailureRequest))
                {
                    CallRequiredFilter = d => d.deviceStatus.Value.HasFlag(DeviceStates.PeripheralHWFailure),
                },
                new PropertyRefreshCallItem(
                    "Environment Brightness",
                    DeviceProperties.EnvBrightness,
                    typeof(GetEnvBrightnessRequest))
                {
                    SupportedDeviceClasses =
                    {
                        HWDeviceClasses.LightPoint,
                        HWDeviceClasses.LightPointGen2,
                        HWDeviceClasses.AccessPoint,
                    },
                    GetRequestCommandCallback = d => d.Capabilities.SupportsRawLocalEnvSensor ? new GetRawLocalEnvBrightnessRequest() : null
                },
                new PropertyRefreshCallItem(
                    "Motion Activity",
                    DeviceProperties.MotionActicity,
                    typeof(GetMotionDetectorStateRequest))
                {
                    GetRequestCommandCallback = d => d.Capabilities.SupportsRawMotionDetectorState ? new GetRawMotionDetectorStateRequest() : null,
                    SupportedDeviceClasses =
                    {
                        HWDeviceClasses.LightPoint,
                        HWDeviceClasses.LightPointGen2,
                    },
                },
                new PropertyRefreshCallItem(
                    "PCB Temperature",
                    DeviceProperties.PCBTemp,
                     typeof(GetPCBTempRequest))
                {
                    SupportedDeviceClasses =
                    {
                        HWDeviceClasses.LightPoint,
                        HWDeviceClasses.LightPointGen2,
                        HWDeviceClasses.AccessPoint,
                    },
               },
                new PropertyRefreshCallItem(
                    "Ext Temperature",
                    DeviceProperties.ExtTemp,
                    c => c.SupportsExtTemperature,
                    typeof(GetExtTempRequest)),
                new PropertyRefreshCallItem(
                    "Device Log",
                    DeviceProperties.DeviceLog,
                    c => c.SupportsStatusMessageLog,
                    new Type[0])
                {
                    ExtRefreshCall = d => d.RefreshDeviceStatusLog(),
                },
                new PropertyRefreshCallItem(
                    "Config Hashes",
                    DeviceProperties.ConfigHashes,
                    c => c.SupportsConfigHashes,
                    typeof(GetConfigHashesRequest))
                {
                    CallRequiredFilter = d => d.GlobalConfigHash?.IsValid != true,
                },
                new PropertyRefreshCallItem(
                    "Device Name",
                    DeviceProperties.DeviceName,
                    typeof(GetDeviceNameRequest)),
                new PropertyRefreshCallItem(
                    "Timezone",
                    DeviceProperties.Timezone,
                    typeof(GetTimeZoneRequest))
                {
                    SupportedDeviceClasses =
                    {
                        HWDeviceClasses.LightPoint,
                        HWDeviceClasses.LightPointGen2,
                        HWDeviceClasses.AccessPoint,
                   },
                },
                new PropertyRefreshCallItem(
                    "GPS",
                    DeviceProperties.GPS,
                    typeof(GetGPSPositionRequest))
                {
                    GetRequestCommandCallback = d => d.Capabilities.HasGPSModule ? new GetGPSDateTimeRequest() : null,
                    SupportedDeviceClasses =
                    {
                        HWDeviceClasses.LightPoint,
                        HWDeviceClasses.LightPointGen2,
                        HWDeviceClasses.AccessPoint,
                    },
                    CallSupportedFilter = d => d.HWDeviceClass != HWDeviceClasses.AccessPoint || d.Capabilities.HasGPSModule
                },
                new PropertyRefreshCallItem(
                    "Manual Override Switch Groups",
                    DeviceProperties.ManualOverrideSwitchGroups,
                    c => c.SupportsManualOverrideSwitch,
                    typeof(GetManualOverrideSwitchGroupsRequest)),
                new PropertyRefreshCallItem(
                    "Led Operation Mode",
                    DeviceProperties.LedOperationMode,
                    c => !c.SupportsLedOpModeConfigParams,
                    new Type[0])
                {
                    SupportedDeviceClasses =
                    {
                        HWDeviceClasses.LightPoint,
                        HWDeviceClasses.LightPointGen2,
                    },
                    GetRequestCommandsCallback = d=>
                    {
                        // This item serves devices without config-parameter LED modes, and five
                        // requests are always built. The environment brightness request asks for
                        // its extended form only when the device supports the local sensor sync
                        // timeout.
                        var result=new List<Command>
                        {
                            new GetLedOperationModeRequest(),
                            new GetLedOpModeTimeRequest(),
                            new GetLedOpModeEnvBrightnessRequest {ExtendedRequest = d.Capabilities.SupportsLocalEnvBrightnessSensorSyncTimeout},
                            new GetLedOpModeDimTimeRequest(),
                            new GetLedOpModeMotionTimeRequest()
                        };

                        // With extended dim modes, exactly one sixth request is added; without
                        // them, the array holds the five base requests.
                        if (d.Capabilities.SupportsLedOpExtendedDimModes)
                        {
                            // The profile-mode request takes precedence. Only devices lacking it
                            // get the extended dim-time request, whose motion dim steps flag
                            // follows SupportsLedOpMotionDimSteps.
                            if (d.Capabilities.SupportsProfileModeRequest)
                                result.Add(new GetLedOpProfileModeRequest());
                            else
                                result.Add(new GetLedOpModeDimTimeExtRequest() { ExtMotionDimStepsEnabled = d.Capabilities.SupportsLedOpMotionDimSteps });
                        }

                        return result.ToArray();
                    }
                },
                new PropertyRefreshCallItem(
                    "Led Operation Mode Pre",
                    DeviceProperties.LedOperationModePreCheck | DeviceProperties.Dali2TypeFunctionalities,
                    c => c.SupportsLedOpModeConfigParams,
                    new Type[0])
                {
                    GetRequestCommandsCallback = d=>
                    {
                        // This builds config-parameter read requests for the pre-check, pairing
                        // each sub-command with a condition. Only the EvgTypeFunction condition
                        // can be false: it holds when EvgTypeFunctions is null, or when every
                        // entry has the broadcast or unaddressed address. LINQ All also returns
                        // true on an empty collection. The item's mask names
                        // Dali2TypeFunctionalities as well as LedOperationModePreCheck.
                        var preCheckParamQueries = ConfigParamsHelpers.GetReadRequests
                        (new Dictionary<SpecificConfigSubCommands, Func<bool>>
                        {
                            { SpecificConfigSubCommands.ElectricConsumptionChannel, ()=>true},
                            { SpecificConfigSubCommands.GroupConfig, ()=>true},
                            { SpecificConfigSubCommands.EnergyMeterPowerSumConfig, ()=>true},
                            { SpecificConfigSubCommands.EvgTypeFunction, ()=> d.EvgTypeFunctions==null||d.EvgTypeFunctions.All(evg=>evg.Address==(byte)EvgAddress.Broadcast||evg.Address==(byte)EvgAddress.Unadressed)}
                          }
                        );

                        // The helper's array is returned unchanged, with no requests added.
                        return preCheckParamQueries;
                    }
                },
                new PropertyRefreshCallItem(
                    "Led Operation Mode",
                    DeviceProperties.LedOperationMode,
                    c => c.SupportsLedOpModeConfigParams,
                    new Type[] {  })
                {
                    // This item pairs with the first Led Operation Mode item. Their capFilters
                    // test SupportsLedOpModeConfigParams with opposite results, so a device's
                    // capabilities match at most one of the two for this property.
                    FallbackOnError = true,
                    GetRequestCommandsCallback = d=>
                    {
                        var callQueries = new List<Command>();
                        // Twelve sub-commands are paired with conditions that are always true.
                        // These include EvgTypeFunction, which the pre-check item above reads only
                        // conditionally.
                        var queries = ConfigParamsHelpers.GetReadRequests
                        (new Dictionary<SpecificConfigSubCommands, Func<bool>>
                        {
                            { SpecificConfigSubCommands.LedOpModeManualSetting, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeDim1, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeDim2, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeDim3, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeManual, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeMotion, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeMotionExt, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeOff, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeOn, ()=>true},
                            { SpecificConfigSubCommands.EvgTypeFunction, ()=>true},
                            { SpecificConfigSubCommands.LedOperationMode, ()=>true},
                            { SpecificConfigSubCommands.LedOpModeTimeEnv, ()=>true},
                          }
                        );
                        // Copying into a new list adds nothing beyond the helper's result, so the
                        // returned array holds the same requests.
                        callQueries.AddRange(queries);
                        return callQueries.ToArray();
                    }
                },
                new PropertyRefreshCallItem(
                    "ExtSwitch Operation Mode",
                    DeviceProperties.ExtSwitchOperationMode,
                    c => c.SupportsExtSwitch,
                    typeof(GetExtSwitchModeRequest), typeof(GetExtSwitchTimeSlicesRequest)),
                new PropertyRefreshCallItem(
                    "Power Profile",
                    DeviceProperties.PowerProfile,
                    c => c.SupportsPowerProfile,
                    Array.Empty<Type>())
                {
                    GetRequestCommandCallback = d => new GetPowerProfileRequest
                    {
                        VersionRequest = d.Capabilities.SupportedPowerProfileRequestVersion,
                    },
                },
                new PropertyRefreshCallItem(
                    "Motion Neighbor Devices",
                    DeviceProperties.NeighborDevices,
                    typeof(GetNeighborDevicesRequest))
                {
                    SupportedDeviceClasses =
                   {
                        HWDeviceClasses.LightPoint,
                        HWDeviceClasses.LightPointGen2,
                   },

                },
                new PropertyRefreshCallItem(
                    "Max. LED Temperature",
                    DeviceProperties.MaxLedTemperature,
                    c => c.SupportsMaxLedTemperature,
                    typeof(GetMaxLedTemperatureRequest)),
                new PropertyRefreshCallItem(
                    "Sensor Config",
                    DeviceProperties.SensorConfig,
                    c => c.SupportsSensorConfig,
                    typeof(GetSensorConfigRequest)),
                new PropertyRefreshCallItem(
                    "LFC",
                    DeviceProperties.LFC,
                    c => c.SupportsLumFluxCompensation,
                    typeof(GetLuminousFluxCompensationRequest)),
                new PropertyRefreshCallItem(
                    "Routing Settings",
                    DeviceProperties.RoutingSettings,
                    c => c.SupportsRoutingSettings,
                    typeof(GetRoutingSettingsRequest)),
                new PropertyRefreshCallItem(
                    "Device Type Name",
                    DeviceProperties.DeviceTypeName,
                    c => c.SupportsDeviceTypeName,
                    typeof(GetDeviceTypeNameRequest)),
                new PropertyRefreshCallItem(
                    "Ext DIO Init Config",
                    DeviceProperties.ExtDIOInitConfig,
                    c => c.SupportsExtDIO,
                    typeof(GetExtDIOInitConfigRequest)),
                new PropertyRefreshCallItem(
                    "Wireless Output Power",
                    DeviceProperties.WirelessOutputPower,
                    c => c.SupportsWirelessOutputPower,
                    typeof(GetRfOutputPowerRequest)),
                new PropertyRefreshCallItem(
                    "Time HW Config",
                    DeviceProperties.TimeHwConfig,
                    c => c.SupportsTimeHardwareConfig,
                    typeof(GetTimeHardwareConfigRequest)),
                new PropertyRefreshCallItem(
                    "Output Config",
                    DeviceProperties.OutputConfig,
                    c => c.SupportsOutputConfig && !c.SupportsLedOpModeConfigParams,
                    typeof(GetOutputConfigRequest)),
                new PropertyRefreshCallItem(
                    "Output Config",
                    DeviceProperties.OutputConfig,
                    c => c.SupportsOutputConfig && c.SupportsLedOpModeConfigParams,
                    new Type[0])
                {
                    GetRequestCommandsCallback = d=>d.Capabilities.SupportsMultipleChannels?ConfigParamsHelpers.GetReadRequests(SpecificConfigSubCommands.DimmInterfaceConfig, SpecificConfigSubCommands._4C_DimmInterfaceConfigFromC2):ConfigParamsHelpers.GetReadRequests(SpecificConfigSubCommands.DimmInterfaceConfig),
                },

                new PropertyRefreshCallItem(
                    "Dali2 Evg Name",
                    DeviceProperties.Dali2EvgName,
                    c => c.SupportsDali2,
                    typeof(GetDaliEvgNameRequest))
                {
                    CallRequiredFilter = dev => dev.EvgTypeFunctions.Has(Dali2Functionalities.EvgName),
                },
                new PropertyRefreshCallItem(
                    "Dali2 Measurements",
                    DeviceProperties.Dali2Measurements,
                    c => c.SupportsDali2,
                    new Type[0])
                {
                    CallRequiredFilter = dev => dev.EvgTypeFunctions.Has(Dali2Functionalities.Measurements) || dev.Capabilities.SupportsSwitchOneMeter,
                    GetRequestCommandsCallback = dev =>
                    {
                        // The two checks mirror the item's CallRequiredFilter, and each condition
                        // that holds adds its own request. When the filter passes, the array
                        // therefore has one or two commands.
                        var result = new List<Command>();
                        if (dev.EvgTypeFunctions.Has(Dali2Functionalities.Measurements))
                            result.Add(new GetDaliMeasurementsRequest());
                        // SwitchOneMeter supplies its own read command rather than a fixed request
                        // type.
                        if (dev.Capabilities.SupportsSwitchOneMeter)
                            result.Add(SwitchOneMeter.GetReadRequestCommand());
                        return result.ToArray();
                    },
                },
                new PropertyRefreshCallItem(
                    "Dali2 Evg Diagnostics",
                    DeviceProperties.Dali2EvgDiagnostics,
                    c => c.SupportsDali2 && !c.SupportsMultipleChannels,
                    new Type[0])
                {
                    CallRequiredFilter = dev => dev.EvgTypeFunctions.Has(Dali2EvgTypes.DALI2_0),
                    GetRequestCommandCallback = dev => GetDali2EvgRawRequest.GetDiagnosticsRequest(),
                },
                new PropertyRefreshCallItem(
                    "Dali2 Max Power",
                    DeviceProperties.Dali2MaxPower,
                    c => c.SupportsDali2 && !c.SupportsMultipleChannels,
                    new Type[0])
                {
                    CallRequiredFilter = dev => dev.EvgTypeFunctions.Has(Dali2EvgTypes.DALI2_0),
                    GetRequestCommandCallback = dev => GetDali2EvgRawRequest.GetMaxPowerRequest(),
                },

                new PropertyRefreshCallItem(
                    "Dali2 Evg Diagnostics",
                    DeviceProperties.Dali2EvgDiagnostics,
                    c => c.SupportsMultipleChannels,
                    new Type[0])
                {
                    CallRequiredFilter = dev => dev.EvgTypeFunctions.MemoryBanks.Any(),
                    GetRequestCommandsCallback = dev => dev.EvgTypeFunctions.MemoryBanks.Select(evg => GetDali2EvgMemoryBankRequest.CreateDiagnosticsRequest(evg.Address)).ToArray(),
                },

                new PropertyRefreshCallItem(
                    "Dali2 Max Power",
                    DeviceProperties.Dali2MaxPower,
                    c => c.SupportsMultipleChannels,
                    new Type[0])
                {
                    CallRequiredFilter = dev => dev.EvgTypeFunctions.MemoryBanks.Any(),
                    GetRequestCommandsCallback = dev => dev.EvgTypeFunctions.MemoryBanks.Select(evg => GetDali2EvgMemoryBankRequest.CreateMaxPowerRequest(evg.Address)).ToArray(),
                },

                new PropertyRefreshCallItem(
                    "Environmental Sensor",
                    DeviceProperties.EnvironmentalSensor,
                    c=>c.SupportsEnvironmentalSensor,
                    typeof(GetEnvironmentalSensorStatusRequest))
                {
                    CallRequiredFilter = d => d.AvailableExtPeriphery.HasFlag(BridaLio.AvailableExtPeriphery.EnvironmentalSensor)
                },
                new PropertyRefreshCallItem(
                    "External Device Static",
                    DeviceProperties.ExternalDeviceStatic,
                    c=>c.SupportsExtRalabMotionSensor,
                    Array.Empty<Type>())
                {
                    CallRequiredFilter = d => d.ExternalDevice != null  && !(d.ExternalDevice is UnknownExternalDevice),
                    GetRequestCommandsCallback = d => d.ExternalDevice.GetStaticReadCommands(),
                    GetCallRefreshedProperties = (d, cmd) => cmd is ReadExternalDeviceCommandResponse response && response.Reply.Any() ? DeviceProperties.ExternalDeviceStatic : DeviceProperties.None
                },
                new PropertyRefreshCallItem(
                    "External Device Config",
                    DeviceProperties.ExternalDeviceConfig,
                    c=>c.SupportsExtRalabMotionSensor,
                    Array.Empty<Type>())
                {
                    CallRequiredFilter = d => d.ExternalDevice?.HasConfig ?? false,
                    GetRequestCommandsCallback = d => d.ExternalDevice.GetConfigReadCommands(),
                },
                new PropertyRefreshCallItem(
                    "External Device Volatile",
                    DeviceProperties.ExternalDeviceVolatile,
                    c=>c.SupportsExtRalabMotionSensor,
                    Array.Empty<Type>())
                {
                    CallRequiredFilter = d => d.ExternalDevice!=null,
                    GetRequestCommandsCallback = d => d.ExternalDevice.GetVolatileReadCommands(),
                },

                new PropertyRefreshCallItem(
                   "AP LightSwitch Mode",
                   DeviceProperties.APLightSwitchMode,
                   c => c.SupportsAPLightSwitchConfig,
                   typeof(GetAPLightSwitchModeRequest)),

                new PropertyRefreshCallItem(
                   "AP Constant Brightness",
                   DeviceProperties.APConstantBrightnessConfig,
                   c => c.SupportsAPLightSwitchConfig,
                   typeof(GetAPConstantBrightnessConfigRequest)),

                new PropertyRefreshCallItem(
                   "AP LightSwitchBox Config",
                   DeviceProperties.APLightSwitchBoxConfig,
                   c => c.SupportsLightSwitchBoxConfiguration,
                   typeof(ReadLightSwitchBoxConfigurationRequest)),

                new PropertyRefreshCallItem(
                   "LightSwitch Status",
                   DeviceProperties.LightSwitchStatus,
                   c => c.SupportsLightSwitchStatus,
                   typeof(ReadLightSwitchStatusRequest))
                {
                    GetRequestCommandCallback = d => d.Capabilities.SupportsPersistantLightSwitch ? new ReadPersistentLightSwitchConfigurationRequest() : null
                },
                new PropertyRefreshCallItem(
                    "Cellular Modem Status",
                    DeviceProperties.CellularStatus,
                    c => c.SupportsCellularModem,
                    typeof(GetNetworkInfoRequest)),
                new PropertyRefreshCallItem(
                    "Cellular Modem Config",
                    DeviceProperties.CellularConfig,
                    c => c.SupportsCellularModem,
                    Array.Empty<Type>())
                {
                    GetRequestCommandsCallback = d => new Command[]
                    {
                        new GetCustomerIdentityRequest(),
                        new GetServerSelectionRequest(),
                        new GetServerSettingsRequest{ServerId=0},
                        new GetServerSettingsRequest{ServerId=1},
                        new GetMqttSubscribeTopicsRequest(),
                        new GetMqttPublishTopicsRequest()
                    },
                },
                new PropertyRefreshCallItem(
                    "Firmware Info",
                    DeviceProperties.FirmwareInfo,
                    c => c.SupportsStoredFirmwareFiles,
                    Array.Empty<Type>())
                {
                    GetRequestCommandCallback = d =>
                    {
                        // Building the request clears any earlier FirmwareInfos as a side effect,
                        // before a reply is available.
                        d.FirmwareInfos = null;
                        // The request starts at offset 0 with a count of 8.
                        return new GetFirmwareInfoRequest { Offset = (byte)0, Count = 8 };
                    },
                },

                #endregion
            }; /* PropertyRefreshCalls Array definition */

            #endregion

            // The table is assigned only after the whole array, including every item's
            // initializers and callbacks, has been built.
            PropertyRefreshCalls = propertyRefreshCalls;
        }
    }
}
