/*
 * Refreshes the cellular section of the device properties control from the device's Gen2Cellular
 * status each time the cellular status binding source reports a new current item. The handler
 * turns the modem state, network mode, memory state and modem error code into localized label text
 * from Strings, and falls back to the raw value when a value has no matching case. It then shows
 * or collapses the error row depending on whether the error code is non-zero, and shows the
 * debug-only rows for one licence owner type alone. Finally it resizes the surrounding panel to
 * the table. Nothing is updated while the device, its cellular part or its status is missing.
 */
using quaroTec;
using evraZo;
using evneRo;
using SLedConfigurator.Licence;
using BridaLio;
using static BridaLio.Gen2Cellular;
using System;
using System.Windows.Forms;

namespace SLedConfigurator.DeviceProperties
{
	public partial class DevicePropertiesControl : UserControl
	{
		#region DevPropCellular

		/// <summary>
		/// Runs on each CurrentChanged of the cellular status binding source. It rereads everything
		/// from Device and ignores the event arguments, so the labels show
		/// Device.Gen2Cellular.Status as it is when the event fires.
		/// </summary>
		private void cellularStatusBindingSource_CurrentChanged(object sender, EventArgs e)
		{
			// The null-conditional chain skips the whole update when Device, its Gen2Cellular part
			// or that part's Status is null. No label, visibility or row height is touched in that
			// case, so the control keeps whatever the previous status wrote.
			if (Device?.Gen2Cellular?.Status != null)
			{
				// The raw modem state is cast to ModemStates so each named state gets its
				// localized text. The cast cannot fail, because a C# enum cast accepts values that
				// have no named member, and those values land in the default branch.
				switch ((ModemStates)Device.Gen2Cellular.Status.ModemState)
				{
					case ModemStates.StartInit:
						lblModemStateValue.Text = Strings.CellularState_StartInit;
						break;
					case ModemStates.InitHardware:
						lblModemStateValue.Text = Strings.CellularState_InitHardware;
						break;
					case ModemStates.InitModem:
						lblModemStateValue.Text = Strings.CellularState_InitModem;
						break;
                    case ModemStates.EnableGnss:
                        lblModemStateValue.Text = Strings.CellularState_EnableGnss;
                        break;
                    case ModemStates.InitCellularNetwork:
                        lblModemStateValue.Text = Strings.CellularState_InitCellularNetwork;
						break;
					case ModemStates.UploadCertificates:
						lblModemStateValue.Text = Strings.CellularState_UploadCertificates;
						break;
					case ModemStates.MqttConfig:
						lblModemStateValue.Text = Strings.CellularState_MqttConfig;
						break;
					case ModemStates.MqttConnect:
						lblModemStateValue.Text = Strings.CellularState_MqttConnect;
						break;
					case ModemStates.MqttSubscribe:
						lblModemStateValue.Text = Strings.CellularState_MqttSubscribe;
						break;
					case ModemStates.MqttPublishMessage:
						lblModemStateValue.Text = Strings.CellularState_MqttPublishMessage;
						break;
					case ModemStates.PeriodicUpdate:
						lblModemStateValue.Text = Strings.CellularState_PeriodicUpdate;
						break;
					case ModemStates.Idle:
						lblModemStateValue.Text = Strings.CellularState_Idle;
						break;
					case ModemStates.AtCommand:
						lblModemStateValue.Text = Strings.CellularState_AtCommand;
						break;
					case ModemStates.ManualMode:
						lblModemStateValue.Text = Strings.CellularState_ManualMode;
						break;
					case ModemStates.StartPowerDown:
						lblModemStateValue.Text = Strings.CellularState_StartPowerDown;
						break;
					case ModemStates.PowerOff:
						lblModemStateValue.Text = Strings.CellularState_PowerOff;
						break;
					case ModemStates.RtcTimeSync:
						lblModemStateValue.Text = Strings.CellularState_RtcTimeSync;
						break;
                    case ModemStates.ReceivingWait:
                        lblModemStateValue.Text = Strings.CellularState_ReceivingWait;
                        break;
                    case ModemStates.GnssQueryPos:
                        lblModemStateValue.Text = Strings.CellularState_GnssQueryPos;
                        break;
                    case ModemStates.GnssDisable:
                        lblModemStateValue.Text = Strings.CellularState_GnssDisable;
                        break;
                    case ModemStates.CheckRegistrationCellularNetwork:
                        lblModemStateValue.Text = Strings.CellularState_CheckRegistrationCellularNetwork;
                        break;
                    case ModemStates.RegisterCellularNetwork:
                        lblModemStateValue.Text = Strings.CellularState_RegisterCellularNetwork;
                        break;
                    case ModemStates.LastState:
                        lblModemStateValue.Text = Strings.CellularState_LastState;
                        break;
                    default:
                        // An unlisted state shows the raw value's own ToString text, so the label
                        // still changes to something readable instead of staying stale or blank.
                        lblModemStateValue.Text = Device.Gen2Cellular.Status.ModemState.ToString();
						break;
				}

				// Network mode gets the same treatment in its own label: five named modes map to
				// localized strings, and any other value falls through to its raw text.
				switch ((NetworkModes)Device.Gen2Cellular.Status.NetworkMode)
				{
					case NetworkModes.NotRegistered:
						lblModemNetworkModeValue.Text = Strings.CellularState_NotRegistered;
						break;
					case NetworkModes.NoService:
						lblModemNetworkModeValue.Text = Strings.CellularState_NoService;
						break;
					case NetworkModes.GSM:
						lblModemNetworkModeValue.Text = Strings.CellularState_GSM;
						break;
					case NetworkModes.eMTC:
						lblModemNetworkModeValue.Text = Strings.CellularState_eMTC;
						break;
					case NetworkModes.NBIoT:
						lblModemNetworkModeValue.Text = Strings.CellularState_NBIoT;
						break;
					default:
						lblModemNetworkModeValue.Text = Device.Gen2Cellular.Status.NetworkMode.ToString();
						break;
				}

                // The memory state is decoded with the same ModemStates enum and the same Strings
                // entries as the modem state, so both labels use one vocabulary. It goes to
                // lblModemMemoryStateValue, which is visible only for the licence owner type
                // checked further down.
                switch ((ModemStates)Device.Gen2Cellular.Status.MemoryState)
				{
					case ModemStates.StartInit:
						lblModemMemoryStateValue.Text = Strings.CellularState_StartInit;
						break;
					case ModemStates.InitHardware:
						lblModemMemoryStateValue.Text = Strings.CellularState_InitHardware;
						break;
					case ModemStates.InitModem:
						lblModemMemoryStateValue.Text = Strings.CellularState_InitModem;
						break;
                    case ModemStates.EnableGnss:
                        lblModemMemoryStateValue.Text = Strings.CellularState_EnableGnss;
                        break;
                    case ModemStates.InitCellularNetwork:
                        lblModemMemoryStateValue.Text = Strings.CellularState_InitCellularNetwork;
                        break;
					case ModemStates.UploadCertificates:
						lblModemMemoryStateValue.Text = Strings.CellularState_UploadCertificates;
						break;
					case ModemStates.MqttConfig:
						lblModemMemoryStateValue.Text = Strings.CellularState_MqttConfig;
						break;
					case ModemStates.MqttConnect:
						lblModemMemoryStateValue.Text = Strings.CellularState_MqttConnect;
						break;
					case ModemStates.MqttSubscribe:
						lblModemMemoryStateValue.Text = Strings.CellularState_MqttSubscribe;
						break;
					case ModemStates.MqttPublishMessage:
						lblModemMemoryStateValue.Text = Strings.CellularState_MqttPublishMessage;
						break;
					case ModemStates.PeriodicUpdate:
						lblModemMemoryStateValue.Text = Strings.CellularState_PeriodicUpdate;
						break;
					case ModemStates.Idle:
						lblModemMemoryStateValue.Text = Strings.CellularState_Idle;
						break;
					case ModemStates.AtCommand:
						lblModemMemoryStateValue.Text = Strings.CellularState_AtCommand;
						break;
					case ModemStates.ManualMode:
						lblModemMemoryStateValue.Text = Strings.CellularState_ManualMode;
						break;
					case ModemStates.StartPowerDown:
						lblModemMemoryStateValue.Text = Strings.CellularState_StartPowerDown;
						break;
					case ModemStates.PowerOff:
						lblModemMemoryStateValue.Text = Strings.CellularState_PowerOff;
						break;
					case ModemStates.RtcTimeSync:
						lblModemMemoryStateValue.Text = Strings.CellularState_RtcTimeSync;
						break;
                    case ModemStates.ReceivingWait:
                        lblModemMemoryStateValue.Text = Strings.CellularState_ReceivingWait;
                        break;
                    case ModemStates.GnssQueryPos:
                        lblModemMemoryStateValue.Text = Strings.CellularState_GnssQueryPos;
                        break;
                    case ModemStates.GnssDisable:
                        lblModemMemoryStateValue.Text = Strings.CellularState_GnssDisable;
                        break;
                    case ModemStates.CheckRegistrationCellularNetwork:
                        lblModemMemoryStateValue.Text = Strings.CellularState_CheckRegistrationCellularNetwork;
                        break;
                    case ModemStates.RegisterCellularNetwork:
                        lblModemMemoryStateValue.Text = Strings.CellularState_RegisterCellularNetwork;
                        break;
                    case ModemStates.LastState:
                        lblModemMemoryStateValue.Text = Strings.CellularState_LastState;
                        break;
                    default:
                        // Same raw-value fallback as for the modem state.
                        lblModemMemoryStateValue.Text = Device.Gen2Cellular.Status.MemoryState.ToString();
						break;
				}

				// The error label is built from two parts. errorText always holds the numeric
				// code, and moreErrorText holds an optional description that stays empty when no
				// case matches.
				string errorText;
				string moreErrorText = string.Empty;

				// The code is read as a ushort, so errorText is its plain decimal text; for
				// example, a value of 10 gives "10".
				ushort num = Device.Gen2Cellular.Status.ModemErrorCode;

				errorText = num.ToString();

				// Several ErrorCodes members share one message, such as OperationNotAllowed1 and
				// OperationNotAllowed2, or the three MemoryFailure members. Different raw codes
				// can therefore get the same description, and the number in front still tells them
				// apart.
				switch ((ErrorCodes)Device.Gen2Cellular.Status.ModemErrorCode)
				{
					// NoError adds no description, so only the number is shown.
					case ErrorCodes.NoError:
						break;
					case ErrorCodes.MemoryFull1:
						moreErrorText = Strings.CellularState_MemoryStorageFull;
						break;
					case ErrorCodes.PhoneAdaptorLinkRes:
						moreErrorText = Strings.CellularState_PhoneAdaptorLinkRes;
						break;
					case ErrorCodes.OperationNotAllowed1:
					case ErrorCodes.OperationNotAllowed2:
						moreErrorText = Strings.CellularState_OperationNotAllowed;
						break;
					case ErrorCodes.OperationNotSupported1:
					case ErrorCodes.OperationNotSupported2:
						moreErrorText = Strings.CellularState_OperationNotSupported;
						break;
					case ErrorCodes.PhSimPinRequired:
						moreErrorText = Strings.CellularState_PhSimPinRequired;
						break;
					case ErrorCodes.PhFSimPinRequired:
						moreErrorText = Strings.CellularState_PhFSimPinRequired;
						break;
					case ErrorCodes.PhFSimPukRequired:
						moreErrorText = Strings.CellularState_PhFSimPukRequired;
						break;
					case ErrorCodes.PhUSimPinRequired:
						moreErrorText = Strings.CellularState_PhUSimPinRequired;
						break;
					case ErrorCodes.USimPinRequired1:
					case ErrorCodes.USimPinRequired2:
						moreErrorText = Strings.CellularState_USimPinRequired;
						break;
					case ErrorCodes.USimPin2Required1:
					case ErrorCodes.USimPin2Required2:
						moreErrorText = Strings.CellularState_USimPin2Required;
						break;
					case ErrorCodes.USimPukRequired1:
					case ErrorCodes.USimPukRequired2:
						moreErrorText = Strings.CellularState_USimPukRequired;
						break;
					case ErrorCodes.USimPuk2Required1:
					case ErrorCodes.USimPuk2Required2:
						moreErrorText = Strings.CellularState_USimPuk2Required;
						break;
					case ErrorCodes.ServiceProviderPersonalizationPinRequired:
						moreErrorText = Strings.CellularState_ServiceProviderPersonalizationPinRequired;
						break;
					case ErrorCodes.ServiceProviderPersonalizationPukRequired:
						moreErrorText = Strings.CellularState_ServiceProviderPersonalizationPukRequired;
						break;
					case ErrorCodes.CorporatePersonalizationPinRequired:
						moreErrorText = Strings.CellularState_CorporatePersonalizationPinRequired;
						break;
					case ErrorCodes.CorporatePersonalizationPukRequired:
						moreErrorText = Strings.CellularState_CorporatePersonalizationPukRequired;
						break;
					case ErrorCodes.USimNotInserted1:
					case ErrorCodes.USimNotInserted2:
						moreErrorText = Strings.CellularState_USimNotInserted;
						break;
					case ErrorCodes.USimFailure1:
					case ErrorCodes.USimFailure2:
						moreErrorText = Strings.CellularState_USimFailure;
						break;
					case ErrorCodes.USimBusy1:
					case ErrorCodes.USimBusy2:
						moreErrorText = Strings.CellularState_USimBusy;
						break;
					case ErrorCodes.USimWrong1:
					case ErrorCodes.USimWrong2:
						moreErrorText = Strings.CellularState_USimWrong;
						break;
					case ErrorCodes.IncorrectPassword:
						moreErrorText = Strings.CellularState_IncorrectPassword;
						break;
					case ErrorCodes.NotFound:
						moreErrorText = Strings.CellularState_NotFound;
						break;
					case ErrorCodes.TextStringTooLong:
						moreErrorText = Strings.CellularState_TextStringTooLong;
						break;
					case ErrorCodes.DialStringTooLong:
						moreErrorText = Strings.CellularState_DialStringTooLong;
						break;
					case ErrorCodes.InvalidIndex:
						moreErrorText = Strings.CellularState_InvalidIndex;
						break;
					case ErrorCodes.InvalidCharactersInTextString:
						moreErrorText = Strings.CellularState_InvalidCharactersInTextString;
						break;
					case ErrorCodes.InvalidCharactersInDialString:
						moreErrorText = Strings.CellularState_InvalidCharactersInDialString;
						break;
					case ErrorCodes.InvalidPduMode:
						moreErrorText = Strings.CellularState_InvalidPduMode;
						break;
					case ErrorCodes.InvalidTextMode:
						moreErrorText = Strings.CellularState_InvalidTextMode;
						break;
					case ErrorCodes.SmscAddressUnknown:
						moreErrorText = Strings.CellularState_SmscAddressUnknown;
						break;
					case ErrorCodes.SmsMeReserved:
						moreErrorText = Strings.CellularState_SmsMeReserved;
						break;
					case ErrorCodes.NetworkTimeout1:
					case ErrorCodes.NetworkTimeout2:
						moreErrorText = Strings.CellularState_NetworkTimeout;
						break;
					case ErrorCodes.NoNetwork1:
					case ErrorCodes.NoNetwork2:
						moreErrorText = Strings.CellularState_NoNetwork;
						break;
					case ErrorCodes.NetworkNotAllowedEmergencyCallsOnly:
						moreErrorText = Strings.CellularState_NetworkNotAllowedEmergencyCallsOnly;
						break;
					case ErrorCodes.NetworkPersonalizationPinRequired:
						moreErrorText = Strings.CellularState_NetworkPersonalizationPinRequired;
						break;
					case ErrorCodes.NetworkPersonalizationPukRequired:
						moreErrorText = Strings.CellularState_NetworkPersonalizationPukRequired;
						break;
					case ErrorCodes.NetworkSubsetPersonalizationPinRequired:
						moreErrorText = Strings.CellularState_NetworkSubsetPersonalizationPinRequired;
						break;
					case ErrorCodes.NetworkSubsetPersonalizationPukRequired:
						moreErrorText = Strings.CellularState_NetworkSubsetPersonalizationPukRequired;
						break;
					case ErrorCodes.MemoryFull3:
					case ErrorCodes.MemoryFull2:
						moreErrorText = Strings.CellularState_MemoryStorageFull;
						break;
					case ErrorCodes.MemoryFailure1:
					case ErrorCodes.MemoryFailure2:
					case ErrorCodes.MemoryFailure3:
						moreErrorText = Strings.CellularState_MemoryStorageFailure;
						break;
					case ErrorCodes.InvalidMemoryIndex:
						moreErrorText = Strings.CellularState_InvalidMemoryIndex;
						break;
					case ErrorCodes.USimNotReady:
						moreErrorText = Strings.CellularState_USimNotReady;
						break;
					case ErrorCodes.InvalidRequestPassword:
						moreErrorText = Strings.CellularState_InvalidRequestPassword;
						break;
					case ErrorCodes.InvalidServiceMode:
						moreErrorText = Strings.CellularState_InvalidServiceMode;
						break;
					// Unknown is a named member with its own text. It is distinct from the default
					// branch, which handles codes not listed here at all.
					case ErrorCodes.Unknown:
						moreErrorText = Strings.CellularState_Unknown;
						break;
					case ErrorCodes.GprsIsSuspended:
						moreErrorText = Strings.CellularState_GprsIsSuspended;
						break;
					case ErrorCodes.MessageLengthExceeded:
						moreErrorText = Strings.CellularState_MessageLengthExceeded;
						break;
					case ErrorCodes.MoreMessageToSendStateError:
						moreErrorText = Strings.CellularState_MoreMessageToSendStateError;
						break;
					case ErrorCodes.MoSmsIsNotAllow:
						moreErrorText = Strings.CellularState_MoSmsIsNotAllowed;
						break;
					case ErrorCodes.ServiceOptionNotSupportedByNetwork:
						moreErrorText = Strings.CellularState_MemoryStorageFull;
						break;
					case ErrorCodes.ServiceOptionSubscriptionProblem:
						moreErrorText = Strings.CellularState_MemoryStorageFailure;
						break;
					// Any code not listed leaves the description empty, so the label shows the
					// number alone.
					default:
						break;
				}

				// With a description the label reads "<code>: <description>", and without one it
				// reads just "<code>". The comparison with string.Empty works because
				// moreErrorText starts as string.Empty and only a matching case replaces it.
				lblModemErrorCodeValue.Text = moreErrorText != string.Empty ? errorText + ": " + moreErrorText : errorText;

				// Visibility depends only on the raw code being non-zero, not on whether a
				// description was found. An unlisted non-zero code still shows its number, and a
				// zero code hides the row.
				bool showErrorField = Device.Gen2Cellular.Status.ModemErrorCode != 0;

				// The chained assignment gives the caption and the value label the same flag, so
				// they always appear or hide together.
				lblModemErrorCode.Visible = lblModemErrorCodeValue.Visible = showErrorField;
				// Hiding the labels does not change the row style, so the row holding the caption
				// is also set to height 0 when hidden and 20 when shown. GetRow finds the row from
				// the label itself, so this keeps working if rows are reordered in the designer.
				tableLayoutCellular.RowStyles[tableLayoutCellular.GetRow(lblModemErrorCode)].Height = showErrorField ? 20 : 0;

				// The debug rows are shown only when the current licence's owner type equals the
				// one compared here, and every other owner type hides them.
				var visisbleDebug = LicenceController.Instance.Licence.LicenceOwnerType == iLightConfiguratorLicense.LicenceOwnerTypes.FenvozoInternal;

				// The separator, the memory-state labels and the sub-state labels all share that
				// one flag.
				splitLine18.Visible =
					lblMemoryState.Visible = lblModemMemoryStateValue.Visible =
					lblModemSubState.Visible = lblModemSubStateValue.Visible = visisbleDebug;
				// The separator's row and the memory-state row collapse to 0 when hidden, and take
				// 10 and 20 when shown, matching the error row's treatment above.
				tableLayoutCellular.RowStyles[tableLayoutCellular.GetRow(splitLine18)].Height = visisbleDebug ? 10f : 0;
				tableLayoutCellular.RowStyles[tableLayoutCellular.GetRow(lblMemoryState)].Height = visisbleDebug ? 20f : 0;

				// The panel height is set to the table's height plus a fixed 76, so collapsing or
				// restoring rows also shrinks or grows the surrounding panel. This line stays
				// after the row-height changes so that it reads the table height at the end of the
				// update.
				panCellular.Height = tableLayoutCellular.Height + 76;
			}
		}

		#endregion
	}
}
