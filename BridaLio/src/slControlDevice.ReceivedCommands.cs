/*
 * Applies each reply received from a device to this object's cached state. ProcessReceivedCommand
 * first hands the command to the base class, stops on invalid commands, resets the activity
 * stopwatch, and then picks one branch by the command's runtime type. Each branch copies the
 * reply's fields into properties or passes them to InternalSet helpers. The static and volatile
 * combined replies fill many properties at once and then forward their config parameters to
 * ProcessReceivedConfigParams. Some branches keep state across replies: firmware info pages are
 * appended until the reported total is reached, and the DALI power-usage and diagnostics
 * dictionaries are created on first use and then updated in place.
 */
using Logging;
using BridaLio.DeviceConfiguration;
using BridaLio.DeviceManagement;
using BridaLio.FirmwareUpdate;
using BridaLio.OperationMode;
using BridaLio.TeltaDor;
using BridaLio.TeltaDor.Commands;
using BridaLio.APLightSwitch;
using BridaLio.Sensors;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace BridaLio
{
	public partial class slControlDevice : slControlNetDeviceBase, System.ComponentModel.INotifyPropertyChanged, DeviceManagement.IDeviceRefreshQuotaRequestHandler
	{
		/// <summary>
		/// Branches are tested in order with type checks, so a reply whose type derives from an
		/// earlier tested type takes that earlier branch. A valid reply that matches no branch
		/// still resets the activity stopwatch but changes nothing else.
		/// </summary>
		protected override void ProcessReceivedCommand(Command cmd)
		{
			// The base class sees every command, invalid ones included, because it is called
			// before the validity check.
			base.ProcessReceivedCommand(cmd);

			if (cmd.IsInvalid) return;

			// Any valid reply counts as activity, whatever its type.
			ResetActivityStopwatch();

			if (cmd is GetDeviceStatusResponse) {
				DeviceStatus = (DeviceStates) ((GetDeviceStatusResponse) cmd).DeviceStatus;
			}
			else if (cmd is GetStaticCombiResponse) {
				var staticCombi = (GetStaticCombiResponse) cmd;
				HWDeviceType = staticCombi.HWType;
				BootloaderVersion = staticCombi.BLVersion;
				FirmwareVersion = staticCombi.SWVersion;
				HardwareVersion = staticCombi.HWVersion;
				// The MAC bytes are copied into a new array and reversed, so the reply's own array
				// is left untouched; received 01-02-03-04-05-06 becomes the address
				// 06-05-04-03-02-01.
				var macAddr = new byte[staticCombi.Mac.Length];
				Array.Copy(staticCombi.Mac, macAddr, staticCombi.Mac.Length);
				Array.Reverse(macAddr);
				MacAddress = new PhysicalAddress(macAddr);
				PCBSerialNumber = staticCombi.SerialNumber;
				InitialReplyTTL = staticCombi.InitReplyTTL;

				// When the reply has no startup counter, the earlier value is kept.
				if (staticCombi.StartupEnergyCounter != null) {
					StartupTotalEnergyUsageRaw = (uint) staticCombi.StartupEnergyCounter;
				}

				// A missing periphery field keeps the previous AvailableExtPeriphery, and the
				// check further down uses that previous value.
				if(staticCombi.AvailableExtPeriphery != null)
					AvailableExtPeriphery = (AvailableExtPeriphery) staticCombi.AvailableExtPeriphery;

				// Single-channel devices get a one-entry collection at address 0, index 0.
				// Multi-channel devices take their functions from the EvgTypeFunctions list of
				// GetConfigParamsResponse instead.
				if (staticCombi.DaliFunctionalities != null && !Capabilities.SupportsMultipleChannels)
				{
					InternalSetEvgTypeFunctions(new EvgTypeFunctionCollection(new[]
					{
						new EvgTypeFunction
						{
							Address = (EvgAddress)0,
							Index = 0,
							Functionalities = (Dali2Functionalities)staticCombi.DaliFunctionalities,
							Type = (Dali2EvgTypes)staticCombi.EvgTypeId
						}
					}));
				}

				// A missing Flags field sets null, which leaves the password state unknown rather
				// than false.
				if (staticCombi.Flags != null) {
					HasWirelessPasswordSet = ((GetStaticCombiResponse.StaticCombiFlags)staticCombi.Flags)
						.HasFlag(GetStaticCombiResponse.StaticCombiFlags.WirelessPasswordSet);
					}
					else
					{
						HasWirelessPasswordSet = null;
					}

					// A new instance is made only when the peripheral's type changes, so an
					// existing instance keeps its state across repeated static replies. Its
					// callback masks the property flags to ExternalDeviceAll before passing them
					// to SetOrClearDataLoadStateFlags.
					if ((AvailableExtPeriphery & AvailableExtPeriphery.ExternalDevice) == AvailableExtPeriphery.ExternalDevice)
					{
						if (staticCombi.ExternalDeviceHwType is { } hwType)
						{
							// When ExternalDevice is null, the left side is null, which differs
							// from the reported type, so an instance is created.
							if (ExternalDevice?.SensorType != staticCombi.ExternalDeviceHwType)
							{
								ExternalDevice = ExternalDevice.CreateTypeInstance(hwType, this,
											(p, v) => SetOrClearDataLoadStateFlags(
												p & DeviceProperties.ExternalDeviceAll, v));
							}
						} 
						else if (Sensors.RalabMotionSensor.IsLegacyRalabVersion(this))
						{
							// With no hardware type in the reply, a legacy Ralab device still gets
							// a Ralab instance, and it is recreated only when the current one is
							// missing or of another type.
							if (ExternalDevice is null || ExternalDevice.SensorType != ExternalDeviceType.Ralab)
							{
								ExternalDevice = ExternalDevice.CreateTypeInstance(ExternalDeviceType.Ralab, this, (p, v) => SetOrClearDataLoadStateFlags(p & DeviceProperties.ExternalDeviceAll, v));
							}
						}
					}
					else
					{
						// The external device is dropped whenever the periphery flags do not
						// include ExternalDevice.
						ExternalDevice = null;
					}

					// Config parameters are processed last, after identity, version and peripheral
					// state have been updated from the same reply.
					ProcessReceivedConfigParams(staticCombi.ConfigParams);
				}
				else if (cmd is GetVolatileCombiResponse volatileCombi)
				{
					// For a GetVolatileCombi2Response only the config parameters below are
					// processed. None of these measurement fields are copied.
					if (cmd is not GetVolatileCombi2Response)
					{
						DeviceStatus = (DeviceStates) volatileCombi.DeviceStatus;
						TotalOperationTime = volatileCombi.TotalOperationTime;
						OperationTime = volatileCombi.OperationTime;
						LedTime = volatileCombi.LedOperationTime;
						// The raw energy value is scaled by 0.001; for example, 2500 becomes 2.5.
						LedEnergyUsage = volatileCombi.EnergyUsage * 0.001f;
						MotionDetectionCount = volatileCombi.MotionDetectionCount;
						LedWeightedOperationTime = volatileCombi.LedWeightedOperationTime;
						TotalEnergyUsageRaw = volatileCombi.AbsEnergyUsage;

						// For RC switches only the lowest bit of the brightness is kept, so 0x65
						// becomes 1. Other devices use the raw byte. This test uses whatever
						// HWDeviceType is set at the time the reply is handled.
						var brightness = HWDeviceType.IsRcSwitch()
							? (byte) (volatileCombi.LedBrightness & 0x01)
							: volatileCombi.LedBrightness;
						InternalSetLedBrightness(new [] { brightness });

						InternalSetDateTime(volatileCombi.DateTime);
						PCBTemperature = volatileCombi.PCBTemperature;
						// NaN marks that no external temperature sensor is present.
						if (volatileCombi.HasExtTempearatureSensor)
						{
							ExtTemperature = volatileCombi.ExtTemperature;
						}
						else
						{
							ExtTemperature = float.NaN;
						}

						RawEnvironmentBrightness = volatileCombi.EnvironmentBrightness;
						RawLocalEnvironmentBrightness = volatileCombi.RawEnvironmentBrightness;
						LocalMotionActivity = volatileCombi.LocalMotionActivity;
						NeighborMotionActivity = volatileCombi.NeighborMotionActivity;
						// PowerUpTime is split into whole seconds and a millisecond remainder; for
						// example, 90061 gives 90 seconds and 61 milliseconds, which TimeSpan
						// normalizes to 1 minute 30.061 seconds.
						UpTime = new TimeSpan(0, 0, 0, (int)(volatileCombi.PowerUpTime / 1000), (int)(volatileCombi.PowerUpTime % 1000));
						RawLocalMotionActivity = volatileCombi.RawLocalMotionActivity;
						ExtSwitchStatus = volatileCombi.ExtSwitchStatus;
						ExtDIOStatus = volatileCombi.ExtDIOStatus;
						ManualOverrideSwitchStatus = volatileCombi.LedBroadcastStatus;
						MotionVolumeControlValue = volatileCombi.MotionVolumeControlValue;

						// An absent value leaves AnalogInputVoltage unchanged. 0xFFFF sets it to
						// null, and any other value is divided by 1000, so 3300 becomes 3.3.
						if (volatileCombi.AnalogInputVoltage.HasValue)
						{
							AnalogInputVoltage = volatileCombi.AnalogInputVoltage != 0xFFFF ? (float)volatileCombi.AnalogInputVoltage / 1000f : null;
						}
					}

					// Both the volatile reply and its Combi2 variant reach this call.
					ProcessReceivedConfigParams(volatileCombi.ConfigParams);
				}
				else if (cmd is GetLedBrightnessResponse ledBrightnessResp)
				{
					// This reply carries a whole brightness array rather than the single value
					// built from the volatile reply.
					InternalSetLedBrightness(ledBrightnessResp.Brightnesses);
				}
				else if (cmd is GetVersionResponse ver)
				{
					FirmwareVersion = ver.SWVersion;
					HardwareVersion = ver.HWVersion;
					// SubVersion and FirmwareId are only overwritten when the reply carries them,
					// so older replies without them keep the known values.
					if (ver.SubVersion is not null)
						FirmwareSubVersion = ver.SubVersion;

					if (ver.FirmwareId is not null)
					{
						FirmwareId = ver.FirmwareId;
					}
				}
				else if (cmd is GetBootLoaderVersionResponse)
				{
					BootloaderVersion = ((GetBootLoaderVersionResponse) cmd).BootloaderVersion;
				}
				else if (cmd is GetHWTypeResponse)
				{
					HWDeviceType = ((GetHWTypeResponse) cmd).HWType;
				}
				else if (cmd is GetMacAddressResponse)
				{
					// Same copy-and-reverse of the MAC bytes as in the static reply.
					var macAddr = new byte[((GetMacAddressResponse) cmd).Mac.Length];
					Array.Copy(((GetMacAddressResponse) cmd).Mac, macAddr, ((GetMacAddressResponse) cmd).Mac.Length);
					Array.Reverse(macAddr);
					MacAddress = new PhysicalAddress(macAddr);
				}
				else if (cmd is GetPCBTempResponse)
				{
					PCBTemperature = ((GetPCBTempResponse) cmd).PCBTemperature;
				}
				else if (cmd is GetExtTempResponse)
				{
					// NaN marks that no external temperature sensor is present, as in the volatile
					// reply.
					if(((GetExtTempResponse)cmd).HasExtTempertureSensor)
						ExtTemperature = ((GetExtTempResponse) cmd).ExtTemperature;
					else
						ExtTemperature = float.NaN;
				}
				else if (cmd is GetEnvBrightnessResponse)
				{
					RawEnvironmentBrightness = ((GetEnvBrightnessResponse) cmd).EnvironmentBrightness;
				}
				else if (cmd is GetRawLocalEnvBrightnessResponse)
				{
					RawLocalEnvironmentBrightness = ((GetRawLocalEnvBrightnessResponse) cmd).EnvironmentBrightness;
				}
				else if (cmd is GetEnvBrightnessAbsResponse)
				{
					LocalEnvironmentBrightness = ((GetEnvBrightnessAbsResponse) cmd).EnvironmentBrightnessLux;
				}
				else if (cmd is GetMotionDetectorStateResponse)
				{
					LocalMotionActivity = ((GetMotionDetectorStateResponse) cmd).LocalMotionActivity;
					NeighborMotionActivity = ((GetMotionDetectorStateResponse) cmd).NeighborMotionActivity;
				}
				else if (cmd is GetNeighborDevicesResponse)
				{
					InternalSetNeighborDevices(((GetNeighborDevicesResponse) cmd).NeighborDevices);
				}
				else if (cmd is GetDeviceNameResponse)
				{
					InternalSetName(((GetDeviceNameResponse) cmd).DeviceName);
				}
				else if (cmd is GetDeviceTypeNameResponse)
				{
					InternalSetDeviceTypeName(((GetDeviceTypeNameResponse) cmd).DeviceTypeName);
				}
				else if (cmd is GetDateTimeResponse)
				{
					InternalSetDateTime(((GetDateTimeResponse) cmd).DateTime);
				}
				else if (cmd is GetTimeZoneResponse)
				{
					InternalSetTimeZone(((GetTimeZoneResponse) cmd).TimeZoneInfo);
				}
				else if (cmd is GetTimeHardwareConfigResponse)
				{
					IsBackupBatteryAssembled = ((GetTimeHardwareConfigResponse) cmd).IsBackupBatteryAssembled;
				}
				else if (cmd is GetGPSPositionResponse)
				{
					GPS.SetPositionInternal(
						((GetGPSPositionResponse) cmd).Lattitude, ((GetGPSPositionResponse) cmd).Longitude);
				}
				else if (cmd is GetGPSDateTimeResponse)
				{
					GPS.DateTimeUTC = ((GetGPSDateTimeResponse) cmd).DateTime;
					GPS.HasLock = ((GetGPSDateTimeResponse) cmd).HasLock;
				}
				else if (cmd is LedOperationModeCommand commandAsLedOperationModeCommand)
				{
					// The existing operation mode is reused so that settings this command does not
					// carry are kept. A new object is made only the first time, and it is then
					// passed to the setter.
					var om = LedOperationMode ?? new();
					om.SetParamsFromCommand(commandAsLedOperationModeCommand);
					InternalSetLedOperationMode(om);
				}
				else if (cmd is ExtSwitchCommand extSwitchCommand)
				{
					// The existing object is reused and merged here too, so fields this command
					// does not carry survive.
					var om = ExtSwitchOperationMode ?? new ExtSwitchOperationMode();
					om.SetParamsFromCommand(extSwitchCommand);
					InternalSetExtSwitchOperationMode(om);
				}
				else if (cmd is GetLedTimeResponse ledTimeResponse)
				{
					LedTime = ledTimeResponse.Time;
					// The weighted time is optional in this reply, and the earlier value stays
					// when it is absent.
					if (ledTimeResponse.WeightedOperationTime.HasValue)
					{
						LedWeightedOperationTime = ledTimeResponse.WeightedOperationTime.Value;
					}
				}
				else if (cmd is GetLedEnergyUsageResponse ledEnergyUsageResponse)
				{
					LedEnergyUsage = ledEnergyUsageResponse.LedEnergyUsage*0.001f;
				}
				else if (cmd is GetPowerProfileResponse profileResponse)
				{
					// RC switches store a MinimalizedPowerProfile, and every other device stores a
					// full PowerProfile. Each reply builds a new object instead of merging into
					// the old one.
					if (profileResponse.IsRCSwitch)
					{
						var prof = new MinimalizedPowerProfile();
						prof.SetParamsFromCommand(profileResponse);
						InternalSetMinimalizedPowerProfile(prof);
					}
					else
					{
						var prof = new PowerProfile();
						prof.SetParamsFromCommand(profileResponse);
						InternalSetPowerProfile(prof);
					}
				}
				else if (cmd is GetCounterValuesResponse counterValuesResp)
				{
					// Energy is scaled by 0.001 as in the volatile reply. The weighted time and
					// absolute energy are only overwritten when present.
					LedTime = counterValuesResp.LedOperationTime;
					LedEnergyUsage = counterValuesResp.EnergyUsage * 0.001f;
					MotionDetectionCount = counterValuesResp.MotionDetectionCount;
					OperationTime = counterValuesResp.OperationTime;
					TotalOperationTime = counterValuesResp.TotalOperationTime;
					if (counterValuesResp.LedWeightedOperationTime.HasValue)
					{
						LedWeightedOperationTime = counterValuesResp.LedWeightedOperationTime.Value;
					}
					if (counterValuesResp.AbsEnergyUsage.HasValue)
					{
						TotalEnergyUsageRaw = counterValuesResp.AbsEnergyUsage.Value;
					}
				}
				else if (cmd is GetPCBSerialNumberResponse)
				{
					PCBSerialNumber = ((GetPCBSerialNumberResponse) cmd).SerialNumber;
				}
				else if (cmd is GetInRangeDevicesResponse)
				{
					DevicesInRange = ((GetInRangeDevicesResponse) cmd).InRangeDevices;
				}
				else if (cmd is GetInitReplyTTLResponse)
				{
					// The TTL is narrowed to a byte, matching the byte taken from the static
					// reply.
					InitialReplyTTL = (byte) ((GetInitReplyTTLResponse) cmd).InitReplyTTL;
				}
				else if (cmd is GetRoutingSettingsResponse)
				{
					RoutingSettings = ((GetRoutingSettingsResponse) cmd).Settings;
				}
				else if (cmd is GetWirelessChannelResponse)
				{
					// Cast to the nullable enum so that a missing channel becomes null.
					WirelessChannel = (WirelessChannels?) ((GetWirelessChannelResponse) cmd).Channel;
				}
				else if (cmd is GetRfOutputPowerResponse)
				{
					InternalSetWirelessOutputPower(((GetRfOutputPowerResponse) cmd).OutputPower);
				}
				else if (cmd is GetOutputConfigResponse)
				{
					InternalSetOutputConfig(new DeviceOutputConfiguration((GetOutputConfigResponse) cmd));
				}
				else if (cmd is GetManualOverrideSwitchGroupsResponse)
				{
					ManualOverrideSwitchGroups = ((GetManualOverrideSwitchGroupsResponse) cmd).Groups;
					// b is reused for both optional flags, and "is true or false" means non-null,
					// so a null flag leaves its property unchanged.
					bool? b;
					if ((b = ((GetManualOverrideSwitchGroupsResponse) cmd).IgnoreLightSwitchIfOpModeNotActiveForDimmInterface)
						is true or false)
					{
						IgnoreLightSwitchIfOpModeNotActiveForDimmInterface = (bool) b;
					}
					if ((b = ((GetManualOverrideSwitchGroupsResponse) cmd).IgnoreLightSwitchIfOpModeNotActiveForExtSwitch)
						is true or false)
					{
						IgnoreLightSwitchIfOpModeNotActiveForExtSwitch = (bool) b;
					}
				}
				else if (cmd is GetLuminousFluxCompensationResponse)
				{
					InternalSetLFCProfile(new LuminousFluxCompensationProfile(((GetLuminousFluxCompensationResponse) cmd).Properties));
				}
				else if (cmd is GetSensorConfigResponse)
				{
					InternalSetSensorConfig(((GetSensorConfigResponse) cmd).SensorConfig);
				}
				else if (cmd is GetConfigHashesResponse)
				{
					// The hashes are handed to configHashes as a whole reply, not copied field by
					// field.
					configHashes.SetReceivedHashes((GetConfigHashesResponse) cmd);
				}
				else if (cmd is GetMaxLedTemperatureResponse)
				{
					InternalSetMaxLedTemperature(((GetMaxLedTemperatureResponse) cmd).MaxLedTemperature);
				}
				else if (cmd is GetDeviceUpTimeResponse)
				{
					var uptime = ((GetDeviceUpTimeResponse) cmd).UpTime;
					// Milliseconds are split into seconds and a remainder, as for PowerUpTime in
					// the volatile reply.
					UpTime = new TimeSpan(0, 0, 0, (int) (uptime / 1000), (int) (uptime % 1000));
				}
				else if (cmd is GetRawMotionDetectorStateResponse)
				{
					RawLocalMotionActivity = ((GetRawMotionDetectorStateResponse) cmd).LocalMotionActivity;
				}
				else if (cmd is GetDeviceAddressResponse)
				{
					RFAddress = ((GetDeviceAddressResponse) cmd).Address;
				}
				else if (cmd is GetAvailableExtPeripheryResponse)
				{
					AvailableExtPeriphery = ((GetAvailableExtPeripheryResponse) cmd).AvailableExtPeriphery;
				}
				else if (cmd is GetExtPeripheryHwFailureResponse)
				{
					ExtPeripheryHwStatus = ((GetExtPeripheryHwFailureResponse) cmd).ExtPeripheryHwStatus;
				}
				else if (cmd is GetDaliFunctionalityResponse commandAsGetDaliFunctionalityResponse)
				{
					// Builds the same single-entry shape as the static reply, but without the
					// multi-channel check.
					InternalSetEvgTypeFunctions(new EvgTypeFunctionCollection(new[]
					{
						new EvgTypeFunction
						{
							Address = (EvgAddress)0,
							Index = 0,
							Functionalities = commandAsGetDaliFunctionalityResponse.DaliFunctionalities,
							Type = commandAsGetDaliFunctionalityResponse.EvgTypeId
						}
					}));
				}
				else if (cmd is GetDaliEvgNameResponse)
				{
					Dali2EvgName = ((GetDaliEvgNameResponse) cmd).EvgName;
				}
				else if (cmd is GetDaliMeasurementsResponse)
				{
					Dali2Measurements = new Dali2Measurements((GetDaliMeasurementsResponse) cmd);
				}
				else if (cmd is GetDali2EvgRawResponse rawResp)
				{
					// This reply has no EVG address. The value goes to the Broadcast entry if
					// there is one, otherwise to the first key the dictionary enumerates,
					// otherwise to a new Broadcast entry. A bank that holds only address 5 is
					// therefore updated at 5. The change is made in place, so the notification is
					// raised by hand.
					if (rawResp.PowerUsageAt100PercentInWh != null)
					{
						PowerUsageMemoryBank ??= new Dictionary<EvgAddress, ushort>();
						if (PowerUsageMemoryBank.Any())
						{
							if (PowerUsageMemoryBank.Any(pair => (byte)pair.Key == (byte)EvgAddress.Broadcast))
							{
								PowerUsageMemoryBank[EvgAddress.Broadcast] = rawResp.PowerUsageAt100PercentInWh.Value;
							}
							else
							{
								var firstKey = PowerUsageMemoryBank.First().Key;
								PowerUsageMemoryBank[firstKey] = rawResp.PowerUsageAt100PercentInWh.Value;
							}

						}
						else
						{
							PowerUsageMemoryBank.Add(EvgAddress.Broadcast, rawResp.PowerUsageAt100PercentInWh.Value);
						}
						NotifyPropertyChanged(nameof(PowerUsageMemoryBank));
					}

					// Diagnostics are taken only when the operating time is present. An existing
					// entry is updated in place, using the same key choice as the power-usage
					// bank, while a first entry stores a clone so the dictionary holds its own
					// object.
					if (rawResp.Dali2Diagnostics is { OperatingTimeInSeconds: not null })
					{
						Dali2Diagnostics ??= new Dictionary<EvgAddress, Dali2Diagnostics>();
						if (Dali2Diagnostics.Any())
						{
							if (Dali2Diagnostics.Any(pair => (byte) pair.Key == (byte) EvgAddress.Broadcast))
							{
								Dali2Diagnostics[EvgAddress.Broadcast].Update(rawResp.Dali2Diagnostics);
							}
							else
							{
								var firstKey = Dali2Diagnostics.First().Key;
								Dali2Diagnostics[firstKey].Update(rawResp.Dali2Diagnostics);
							}
						}
						else
						{
							Dali2Diagnostics.Add(EvgAddress.Broadcast, rawResp.Dali2Diagnostics.Clone());
						}
						NotifyPropertyChanged(nameof(Dali2Diagnostics));
					}
				}
				else if (cmd is ReadExternalDeviceCommandResponse)
				{
					// The reply is ignored when no external device has been created.
					ExternalDevice?.ProcessReceivedCommand((ReadExternalDeviceCommandResponse) cmd);
				}
				else if (cmd is GetAPLightSwitchModeResponse)
				{
					InternalSetAPLightSwitchMode(((GetAPLightSwitchModeResponse) cmd).Mode);
				}
				else if (cmd is GetAPConstantBrightnessConfigResponse)
				{
					var x = new APLightSwitch.APConstantBrightnessConfig(((GetAPConstantBrightnessConfigResponse) cmd).TargetBrightnessLux, ((GetAPConstantBrightnessConfigResponse) cmd).ControlParam);
					InternalSetAPConstantBrightnessConfig(x);
				}
				else if (cmd is ReadLightSwitchStatusResponse)
				{
					InternalSetLightSwitchStatus(LightSwitchStatus.CreateFromCommand((ReadLightSwitchStatusResponse) cmd));
				}
				else if (cmd is ReadPersistentLightSwitchConfigurationResponse)
				{
					InternalSetPersistentLightSwitch(((ReadPersistentLightSwitchConfigurationResponse) cmd).LsConfig);
				}
				else if (cmd is ReadLightSwitchBoxConfigurationResponse)
				{
					InternalSetLightSwitchBoxConfiguration(LightSwitchBoxConfiguration.CreateFromCommand((ReadLightSwitchBoxConfigurationResponse) cmd));
				}
				else if (cmd is GetExtDIOInitConfigResponse)
				{
					var x = new ExtDIOInitConfiguration(
						((GetExtDIOInitConfigResponse) cmd).Directions,
						((GetExtDIOInitConfigResponse) cmd).AutoConfigOutputType,
						((GetExtDIOInitConfigResponse) cmd).InitOutStatus,
						((GetExtDIOInitConfigResponse) cmd).Functions
					);
					InternalSetExtDIOInitConfig(x);
				}
				else if (cmd is GetEnvironmentalSensorStatusResponse)
				{
					// A status for the same sensor type is merged in place and announced by hand.
					// A new or different sensor type replaces the property with a clone.
					if (EnvironmentalSensorStatus?.SensorType == ((GetEnvironmentalSensorStatusResponse) cmd).Status.SensorType)
					{
					EnvironmentalSensorStatus.Update(((GetEnvironmentalSensorStatusResponse)cmd).Status);
					NotifyPropertyChanged(nameof(EnvironmentalSensorStatus));
				}
				else
				{
					EnvironmentalSensorStatus = ((GetEnvironmentalSensorStatusResponse)cmd).Status.Clone();
				}
				}
				else if (cmd is GetAnalogInputVoltageResponse)
				{
					AnalogInputVoltage = ((GetAnalogInputVoltageResponse) cmd).AnalogInputVoltage;
				}
				else if (cmd is GetAccelerationDataResponse accelDataRsp)
				{
					// The reply needs at least three acceleration values, and each one is
					// converted separately into a tilt angle.
					TiltAngles = new[]
					{
						GetAngleFromAccelerationData(accelDataRsp.AccelerationData[0]),
						GetAngleFromAccelerationData(accelDataRsp.AccelerationData[1]),
						GetAngleFromAccelerationData(accelDataRsp.AccelerationData[2]),
					};
				}
				else if (cmd is CellularCommand)
				{
					// The existing cellular object is reused and merged, so fields this command
					// does not carry are kept.
					var om = Gen2Cellular ?? new Gen2Cellular(this);
					om.SetParamsFromCommand((CellularCommand) cmd);
					InternalSetCellularConfig(om);
				}
				else if (cmd is GetDali2EvgMemoryBankResponse gev)
				{
					// This reply carries an address, so each value is written at exactly that key,
					// and the indexer adds or overwrites it. Unlike the raw reply, the diagnostics
					// object from the reply is stored directly.
					if (gev.PowerUsage != null)
					{
						PowerUsageMemoryBank ??= new Dictionary<EvgAddress, ushort>();
						PowerUsageMemoryBank[gev.Address] = gev.PowerUsage.Value;
						NotifyPropertyChanged(nameof(PowerUsageMemoryBank));
					}
					if (gev.Diagnostics is not null)
					{
						Dali2Diagnostics ??= new Dictionary<EvgAddress, Dali2Diagnostics>();
						Dali2Diagnostics[gev.Address] = gev.Diagnostics;
						NotifyPropertyChanged(nameof(Dali2Diagnostics));
					}
				}
				else if (cmd is GetConfigParamsResponse gcpResp)
				{
					// Any operation-mode related field present merges the whole reply into the
					// existing LedOperationMode, so fields that are absent keep their previous
					// values.
					if (gcpResp.OperationMode is not null ||
						gcpResp.ProfileMode is not null ||
						gcpResp.OpModeAmbient is not null ||
						gcpResp.OpModeGlobalOnOff is not null ||
						gcpResp.OpModeProfileMode is not null ||
						gcpResp.AstroClockOffsets is not null ||
						gcpResp.AstroClockFallback is not null ||
						gcpResp.MotionSensorConfiguration is not null ||
						gcpResp.FourChannelMotionSensorConfiguration is not null ||
						gcpResp.FourChannelOperationMode is not null ||
						gcpResp.FourChannelProfileMode is not null ||
						gcpResp.FourChannelDimmProfile is not null ||
						gcpResp.OpModeVolumeProfile is not null ||
						gcpResp.ChannelDescription is not null ||
						gcpResp.CustomColors is not null ||
						gcpResp.ChannelColors is not null ||
						gcpResp.CalendarConfig is not null)
					{
						var om = LedOperationMode ?? new();
						om.SetParamsFromCommand(gcpResp);
						InternalSetLedOperationMode(om);
					}
					if (gcpResp.ExternalInputConfiguration is not null)
					{
						InternalSetExternalInputConfig(gcpResp.ExternalInputConfiguration);
					}
					// An empty function list is ignored and does not clear the known functions.
					if (gcpResp.EvgTypeFunctions is not null && gcpResp.EvgTypeFunctions.Any())
					{
						InternalSetEvgTypeFunctions(new EvgTypeFunctionCollection(gcpResp.EvgTypeFunctions));
					}
					if (gcpResp.SensorSensitivity is not null)
					{
						InternalSetSensorSensitivity(new DeviceConfiguration.SensorSensitivityConfig(gcpResp.SensorSensitivity.Mode, gcpResp.SensorSensitivity.Sensitivity));
					}
					if (gcpResp.DimmInterfaceConfig is not null)
					{
						InternalSetDimmInterfaceConfig(gcpResp.DimmInterfaceConfig);
					}
				}
				else if (cmd is GetFirmwareInfoResponse gfiResp)
				{
					// Pages are appended to the list. While fewer entries are held than Total, the
					// next page is requested at the current count, up to 8 entries. With a Total
					// of 20, a first page of 8 requests offset 8, a second page brings 16 and
					// requests offset 16, and 20 stops the paging.
					if (FirmwareInfos is null)
					{
						FirmwareInfos = gfiResp.Infos.ToArray();
					}
					else
					{
						FirmwareInfos = FirmwareInfos.Concat(gfiResp.Infos).ToArray();
					}
					if (FirmwareInfos.Length < gfiResp.Total)
					{
						SendCommand(new GetFirmwareInfoRequest()
						{
							Offset = (byte)FirmwareInfos.Length,
							Count = 8,
						});
					}
				}
				else if (cmd is ReadI2CCommandResponse readI2CCommandResponse)
				{
					// The meter is replaced only when CreateFromCommand returns an instance, so a
					// null result keeps the previous SwitchOneMeter.
					if (SwitchOneMeter.CreateFromCommand(readI2CCommandResponse) is { } sensor)
					{
						SwitchOneMeter = sensor;
					}
				}
		}
	}
}
