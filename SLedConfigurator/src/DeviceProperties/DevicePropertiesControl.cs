/*
 * Declares the shared lookup tables and per-instance fields of a device property panel built from
 * XPPanel sections for device information, sensors, energy, operation, GPS, I/O extension,
 * cellular and many individual sensor kinds. Static members, shared by every instance, map the two
 * ballast periphery fault statuses to display texts and list which environmental sensor types
 * count as power meters, as Sensirion sensors, or as types that show an operation mode. Each
 * instance holds the current device, a service-mode flag, readonly layout groups and label arrays
 * for the ballast area, and one field per label, button, picture box, binding source and tooltip.
 * Apart from device and serviceMode, none of these fields has an initializer.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BridaLio;
using UIComponents;
using DotSpatial.Positioning;
using evraZo;
using SLedConfigurator.Map;
using System.Data.OleDb;
using BridaLio.Sensors;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms.DataVisualization.Charting;
using MediaSlider;
using evneRo;

namespace SLedConfigurator.DeviceProperties
{
  public partial class DevicePropertiesControl : UserControl
  {
    /// <summary>
    /// Status texts for ballast hardware faults, keyed by periphery status. Only two statuses have
    /// entries, so a lookup must use TryGetValue or ContainsKey; the indexer throws
    /// KeyNotFoundException for any other status. Being static readonly, the dictionary is filled
    /// once, the first time the type is used. The texts are read only then, and they keep the
    /// language that was active at that moment.
    /// </summary>
    public static readonly Dictionary<ExtPeripheryHwStatus, string> PeripheryHardwareFailureStatusTexts = new Dictionary<ExtPeripheryHwStatus, string>() {
      { ExtPeripheryHwStatus.DaliPsuFailure,          Strings.DaliPsuFailure},
      { ExtPeripheryHwStatus.EvgCommunicationFailure, Strings.EvgCommunicationFailure},
    };

    /// <summary>
    /// Has no initializer, so it starts at the default of XPPanelState: null for a class, or the
    /// zero member for an enum. It keeps that value until something stores a state in it, and any
    /// code that restores from it has to handle that starting value.
    /// </summary>
    private UIComponents.XPPanelState prevEnergyEnabledCollapsedState;

      /// <summary>
      /// Sensor types read as power meters. The array is static and shared by every instance of
      /// this control. Readonly fixes only the reference, so writing into an element would change
      /// the list for all panels.
      /// </summary>
      static readonly EnvironmentalSensorType[] s_powerMeterSensorTypes = new EnvironmentalSensorType[] { 
        EnvironmentalSensorType.LandisPowerMeter,
        EnvironmentalSensorType.IskraPowerMeter
      };

      /// <summary>
      /// Sensor types treated as Sensirion sensors. Both entries also appear in
      /// s_showOpModeSensorTypes, so a new Sensirion type has to be added to both arrays if it
      /// should behave like these two.
      /// </summary>
      static readonly EnvironmentalSensorType[] s_sensirionSensorTypes = new EnvironmentalSensorType[] {
        EnvironmentalSensorType.SensirionAirQualitySensor,
        EnvironmentalSensorType.SensirionSEN55Sensor
      };

      /// <summary>
      /// Sensor types for which an operation mode is shown. The list is independent of the other
      /// type arrays, so membership here must be kept in step by hand. Order carries no meaning for
      /// membership tests.
      /// </summary>
      static readonly EnvironmentalSensorType[] s_showOpModeSensorTypes = new EnvironmentalSensorType[] {
        EnvironmentalSensorType.SensirionAirQualitySensor,
        EnvironmentalSensorType.SensirionSEN55Sensor,
        EnvironmentalSensorType.DaliMotionSensor,
        EnvironmentalSensorType.NoiseLevelSensor,
      };

      /// <summary>
      /// Null until a device is assigned. Every member reading it must cope with null before then.
      /// </summary>
      private slControlDevice device = null;

    /// <summary>
    /// Starts false for every new instance. Nothing in these declarations sets it, so its value
    /// depends on later assignment.
    /// </summary>
    bool serviceMode = false;

    /// <summary>
    /// These groups are readonly, so they can be assigned only in a constructor or initializer.
    /// They cannot be swapped later when another device is shown. Their contents, however, can
    /// still change.
    /// </summary>
    private readonly TableLayoutGroup grpEvgPowerUsage;
    /// <summary>
    /// The four numbered groups exist beside the evgFuncGroups array. If the array is filled with
    /// these same instances, both names refer to one object, so a change made through grpEvgFuncC2
    /// is also seen through evgFuncGroups[1]. If the array has four elements, an index of 4 or more
    /// throws IndexOutOfRangeException.
    /// </summary>
    private readonly TableLayoutGroup grpEvgFuncC1;
    private readonly TableLayoutGroup grpEvgFuncC2;
    private readonly TableLayoutGroup grpEvgFuncC3;
    private readonly TableLayoutGroup grpEvgFuncC4;
    /// <summary>
    /// The readonly arrays below fix only the array reference. Elements can still be replaced, and
    /// their lengths are set wherever they are created.
    /// </summary>
    private readonly TableLayoutGroup[] evgFuncGroups;
    private readonly TableLayoutGroup grpEvgTitle;
    /// <summary>
    /// evgFuncLabels and evgTypeLabels line up only if both are built in the same order, for
    /// example lblEvgFuncsC1 and lblEVGTypeNameC1 both at index 0. A loop over one array that also
    /// indexes the other must stay within the shorter length, or it throws
    /// IndexOutOfRangeException.
    /// </summary>
    private readonly Label[] evgFuncLabels;
    private readonly Label[] evgTypeLabels;

    /// <summary>
    /// Each XPPanel section pairs by name with a DoubleBufferedTableLayoutPanel declared further
    /// down, for example panDeviceInformation with tlpDeviceInfo, panSensors with tlpSensors and
    /// panGPS with tlpGPS. The names only suggest the pairing; the actual parent of each table is
    /// fixed wherever the controls are created and added.
    /// </summary>
    private UIComponents.XPPanel panDeviceInformation;
    private UIComponents.XPPanel panSensors;
    private UIComponents.XPPanel panEnergy;
    private UIComponents.XPPanel panDeviceOperation;
    private UIComponents.ImageSet imageSet2;
    /// <summary>
    /// Every binding source field in this class is an iLightUIHelper.SyncBindingSource rather than
    /// the framework BindingSource, so binding behaviour across all sections depends on that one
    /// type.
    /// </summary>
    private iLightUIHelper.SyncBindingSource gpsModuleBindingSource;
    /// <summary>
    /// The component container used by the Forms designer pattern. Components added to it are
    /// disposed along with it, so non-control components such as tooltips and binding sources
    /// should be registered there to be released.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private UIComponents.ImageSet imageSet1;
    /// <summary>
    /// WinForms controls may only be touched on the thread that created them. An update coming from
    /// a worker thread has to go through Invoke or BeginInvoke; otherwise cross-thread access
    /// raises InvalidOperationException when run under the debugger.
    /// </summary>
    private System.Windows.Forms.Label label19;
    /// <summary>
    /// deviceBindingSource and the device field are separate references. Assigning a new device to
    /// the field does not by itself change what this source is bound to, so the two have to be
    /// updated together.
    /// </summary>
    private iLightUIHelper.SyncBindingSource deviceBindingSource;
    private System.Windows.Forms.Label label21;
    /// <summary>
    /// Operation time uses pairs whose caption carries a Name suffix and whose value label has the
    /// same name without it: total, total LED and weighted LED. Renaming one half of a pair without
    /// the other breaks that correspondence.
    /// </summary>
    private System.Windows.Forms.Label lblTotalOperationTimeName;
    private System.Windows.Forms.Label lblTotalOperationTime;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.PictureBox pictureBox5;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.PictureBox pictureBox4;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    /// <summary>
    /// PictureBox does not dispose its previous Image when a new one is assigned. Any picture box
    /// here that gets new images repeatedly leaves disposal of the old image to the code that
    /// created it, unless the image comes from a shared ImageSet.
    /// </summary>
    private System.Windows.Forms.PictureBox picNeighborMotionActivity;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.PictureBox picLocalMotionActivity;
    private System.Windows.Forms.Label label28;
    /// <summary>
    /// Button fields use two naming styles: btn-prefixed names and bare names such as
    /// RefreshSensors, RefreshLightSwitch, RefreshAdnexoSensorStatus and refreshCellular. A search
    /// for buttons or their handlers has to cover both styles.
    /// </summary>
    private evneRo.FlatButton RefreshSensors;
    private evneRo.FlatButton btnResetEnergyUsageCounter;
    private evneRo.FlatButton btnEditPowerProfile;
    private System.Windows.Forms.Label lblCurrentUsedPower;
    private System.Windows.Forms.Label lblCumulatedUsedEnergy;
    private evneRo.FlatButton btnRefreshEnergy;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label6;
    private evneRo.FlatButton btnEditNeighbors;
    private evneRo.FlatButton btnModifyOperationMode;
    private evneRo.FlatButton btnModifyDateTime;
    private System.Windows.Forms.Label lblDeviceType;
    /// <summary>
    /// TextBox.Text can be empty or contain only whitespace, and the control caps its length only
    /// through MaxLength, which defaults to 32767 characters. Any shorter limit or character rule
    /// for a device name therefore comes from the code reading the box, not from the control.
    /// </summary>
    private System.Windows.Forms.TextBox txbDeviceName;
    private evneRo.FlatButton btnDeviceName;
    private evneRo.FlatButton btnNameCancel;
    private evneRo.FlatButton btnNameOk;
    /// <summary>
    /// The state picture, the no-connection panel and its refresh button are three separate
    /// controls. The picture's image and the panel's Visible property are independent settings, so
    /// each has to be set when the connection state changes.
    /// </summary>
    private System.Windows.Forms.PictureBox picOnlineState;
    private evneRo.FlatButton btnFlash;
    private System.Windows.Forms.PictureBox pbTitle;
    private System.Windows.Forms.Panel panNoConnectionInfo;
    private evneRo.FlatButton btnRefreshOnlineStatus;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.Label lblOperationTime;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.Label label26;
    private evneRo.FlatButton btnResetMotionDetectionCounter;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.Label lblSavedEnergy;
    private System.Windows.Forms.Label label31;
    /// <summary>
    /// A DataVisualization Chart keeps its data as points inside each Series. Adding points to an
    /// existing series keeps the earlier ones, so a refresh that does not clear or replace them
    /// makes the plot grow with every call.
    /// </summary>
    private System.Windows.Forms.DataVisualization.Charting.Chart chartSavedEnergy;
    private System.Windows.Forms.Label lblSavedEnergyPercent;
    private evneRo.FlatButton btnOldFirmware;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.Label label33;
    private System.Windows.Forms.PictureBox picRefreshing;
    private evneRo.XPPanelGroupTouch xpPanelGroup1;
    private System.Windows.Forms.Label label34;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.Label lblTotalLedOperationTimeName;
    private System.Windows.Forms.Label lblTotalLedOperationTime;
    private System.Windows.Forms.Label lblWeightedLEDOperationTimeName;
    private System.Windows.Forms.Label lblWeightedLEDOperationTime;
    /// <summary>
    /// The error display is its own Panel with a picture, a title and a message label. A Label with
    /// AutoSize on grows along a single line unless MaximumSize limits its width, so the length of
    /// the text put into lblDeviceErrorMessage decides how wide it draws.
    /// </summary>
    private System.Windows.Forms.Panel panDeviceError;
    private System.Windows.Forms.Label lblDeviceErrorMessage;
    private System.Windows.Forms.Label lblDeviceErrorMessageTitle;
    private System.Windows.Forms.PictureBox picDeviceError;
    private System.Windows.Forms.Label lblEnvBrightnessSensorMode;
    private System.Windows.Forms.Label label18;
    /// <summary>
    /// This shared tooltip serves controls that have no dedicated ToolTip. Each ToolTip instance
    /// keeps one text per control, and calling SetToolTip with null or an empty string removes that
    /// control's tip from this instance.
    /// </summary>
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.Label lblEVGPowerUsage;
    private System.Windows.Forms.Label lblEVGTypeNameC1;
    private System.Windows.Forms.PictureBox picEVG;
    private System.Windows.Forms.Label lblCurrentPowerUsage;
    private System.Windows.Forms.Label lblEVGSecVoltageCurrent;
    private System.Windows.Forms.Label lblSecondaryPowerUsage;
    /// <summary>
    /// Field order in a class does not decide creation or layout order. Only the order of
    /// statements in the constructor or the initialization code does, so btnRadarSensorConfig being
    /// declared before panRadarMotionDetector says nothing about which is created first.
    /// </summary>
    private evneRo.FlatButton btnRadarSensorConfig;
    private UIComponents.XPPanel panRadarMotionDetector;
    private System.Windows.Forms.Label label53;
    private System.Windows.Forms.Label label54;
    private System.Windows.Forms.PictureBox pictureBox9;
    private System.Windows.Forms.Label label55;
    private System.Windows.Forms.Label label56;
    private System.Windows.Forms.Label label49;
    private System.Windows.Forms.Label label50;
    private System.Windows.Forms.PictureBox pictureBox8;
    private System.Windows.Forms.Label label51;
    private System.Windows.Forms.Label label52;
    private System.Windows.Forms.Label label45;
    private System.Windows.Forms.Label label46;
    private System.Windows.Forms.PictureBox pictureBox7;
    private System.Windows.Forms.Label label47;
    private System.Windows.Forms.Label label48;
    private System.Windows.Forms.Label label44;
    private System.Windows.Forms.Label label43;
    private System.Windows.Forms.PictureBox pictureBox6;
    private System.Windows.Forms.Label label37;
    private System.Windows.Forms.Label label41;
    private UIComponents.ImageSet imageSet3;
    private System.Windows.Forms.Label label57;
    private System.Windows.Forms.Label label58;
    private System.Windows.Forms.PictureBox pictureBox10;
    private System.Windows.Forms.Label label59;
    private System.Windows.Forms.Label label60;
    private System.Windows.Forms.Label label61;
    private System.Windows.Forms.Label label62;
    private System.Windows.Forms.PictureBox pictureBox11;
    private System.Windows.Forms.Label label63;
    private System.Windows.Forms.Label label64;
    private evneRo.FlatButton btnRadarResetCounters;
    private evneRo.FlatButton btnRadarRefresh;
    private System.Windows.Forms.PictureBox picRadarLastEventClass;
    private System.Windows.Forms.Label label65;
    private System.Windows.Forms.PictureBox picRadarLastEventDir;
    /// <summary>
    /// The radar section uses three distinct binding sources: sensor, counters and last event.
    /// Pointing one of them at new data leaves the other two bound to their previous objects, so
    /// each must be rebound on its own.
    /// </summary>
    private iLightUIHelper.SyncBindingSource radarSensorBindingSource;
    private iLightUIHelper.SyncBindingSource ralabSensorCountersBindingSource;
    private iLightUIHelper.SyncBindingSource ralabSensorLastEventBindingSource;
    private System.Windows.Forms.Label lblRadarLastEventClass;
    private System.Windows.Forms.Label label68;
    private System.Windows.Forms.Label label70;
    private evneRo.SplitLine splitLine1;
    private evneRo.SplitLine splitLine3;
    private evneRo.SplitLine splitLine2;
    private System.Windows.Forms.Label label72;
    private System.Windows.Forms.Label label71;
    private System.Windows.Forms.Label label66;
    private evneRo.FlatButton btnRadarFWUpdate;
    private UIComponents.XPPanel panIOExtension;
    private evneRo.FlatButton btnRefreshIOExt;
    /// <summary>
    /// The digital I/O rows are four sets of a name label, a status label, a message label and a
    /// picture box, suffixed DIO0 to DIO3. Declaration order here is mixed, with DIO3 first in some
    /// sets and DIO0 first in others. Any array built from these fields has to be ordered by
    /// suffix, not by the order below.
    /// </summary>
    private System.Windows.Forms.Label lblDIOStatusDIO3;
    private System.Windows.Forms.Label lblDIONameDIO3;
    private System.Windows.Forms.Label lblDIOStatusDIO2;
    private System.Windows.Forms.Label lblDIONameDIO2;
    private System.Windows.Forms.Label lblDIOStatusDIO1;
    private System.Windows.Forms.Label lblDIONameDIO1;
    private System.Windows.Forms.Label lblDIOStatusDIO0;
    private System.Windows.Forms.Label lblDIONameDIO0;
    private System.Windows.Forms.PictureBox picDIOStatusDIO0;
    private System.Windows.Forms.Label lblDIOStatusMsgDIO3;
    private System.Windows.Forms.Label lblDIOStatusMsgDIO2;
    private System.Windows.Forms.Label lblDIOStatusMsgDIO1;
    private System.Windows.Forms.Label lblDIOStatusMsgDIO0;
    private System.Windows.Forms.PictureBox picDIOStatusDIO3;
    private System.Windows.Forms.PictureBox picDIOStatusDIO2;
    private System.Windows.Forms.PictureBox picDIOStatusDIO1;
    private System.Windows.Forms.Label label69;
    private System.Windows.Forms.PictureBox pictureBox12;
    private System.Windows.Forms.Label label73;
    private System.Windows.Forms.Label label74;
    private System.Windows.Forms.Label lblMotionVolumeControlStreetID;
    private System.Windows.Forms.Label lblMotionVolumeControlMaster;
    private System.Windows.Forms.Label label75;
    private UIComponents.XPPanel panGPS;
    private System.Windows.Forms.Label lblGPSTimeCaption;
    private System.Windows.Forms.Label label25;
    private evneRo.FlatButton btnSetPositionCurrentGPS;
    /// <summary>
    /// Position editing lives in its own Panel with accept and cancel buttons. Showing the editor
    /// and hiding the normal coordinate display are separate Visible settings that have to be
    /// switched in step.
    /// </summary>
    private System.Windows.Forms.Panel panEditPosition;
    private evneRo.FlatButton btnPositionCancel;
    private evneRo.FlatButton btnPositionAccept;
    /// <summary>
    /// NumericUpDown.Value is a decimal, and setting it outside the box's Minimum and Maximum
    /// throws ArgumentOutOfRangeException. Longitude spans -180 to 180 and latitude -90 to 90. A
    /// position such as latitude -45.25, longitude 12.5 is accepted only if the bounds cover those
    /// ranges, and DecimalPlaces must be at least 2 to show those fractions.
    /// </summary>
    private System.Windows.Forms.NumericUpDown nudPositionLongitude;
    private System.Windows.Forms.NumericUpDown nudPositionLatitude;
    private evneRo.FlatButton btnGPSPositionCoords;
    private evneRo.FlatButton btnRefreshGPS;
    private System.Windows.Forms.Label lblGPSTime;
    private evneRo.FlatButton btnSetManualGPSPosition;
    private SLedConfigurator.Map.MapControl map;
    private System.Windows.Forms.PictureBox picGPSStatus;
    private evneRo.FlatButton btnRefreshDeviceOperation;
    /// <summary>
    /// A TableLayoutPanel re-runs its layout on every change to a child's size or visibility. When
    /// many labels in one of these tables change at once, wrapping the updates in SuspendLayout and
    /// ResumeLayout reduces that to a single pass.
    /// </summary>
    private evneRo.DoubleBufferedTableLayoutPanel tlpDeviceOperation;
    private evneRo.DoubleBufferedTableLayoutPanel panEVG2;
    private evneRo.DoubleBufferedTableLayoutPanel tlpEnergy;
    private evneRo.DoubleBufferedTableLayoutPanel tlpSensors;
    private evneRo.DoubleBufferedTableLayoutPanel tlpRadar;
    private System.Windows.Forms.Panel panel1;
    private evneRo.DoubleBufferedTableLayoutPanel tlpDeviceInfo;
    private evneRo.DoubleBufferedTableLayoutPanel tlpExtDIO;
    private evneRo.DoubleBufferedTableLayoutPanel tlpGPS;
    private System.Windows.Forms.Panel panel2;
    /// <summary>
    /// Fine dust readings come as a _Text caption plus a _Value label for mass concentration PM1.0,
    /// 2.5, 4.0 and 10, number concentration PM0.5 to PM10, and typical particle size. These
    /// declarations are scattered, so adding a size class means adding both halves of its pair.
    /// </summary>
    private System.Windows.Forms.Label lblNumberConcentrationPM2_5_Text;
    private System.Windows.Forms.Label lblNumberConcentrationPM0_5_Value;
    private System.Windows.Forms.Label lblNumberConcentrationPM4_0_Text;
    private System.Windows.Forms.Label lblNumberConcentrationPM1_0_Text;
    private System.Windows.Forms.Label lblTypicalParticleSize_Text;
    private System.Windows.Forms.Label lblMassConcentrationPM1_0_Text;
    private System.Windows.Forms.Label lblMassConcentrationPM2_5_Text;
    private System.Windows.Forms.Label lblNumberConcentrationPM0_5_Text;
    private System.Windows.Forms.Label lblMassConcentrationPM4_0_Text;
    private System.Windows.Forms.Label lblTypicalParticleSize_Value;
    private System.Windows.Forms.Label lblMassConcentrationPM1_0_Value;
    private System.Windows.Forms.Label lblMassConcentrationPM10_Text;
    private iLightUIHelper.SyncBindingSource environmentalSensorStatusBindingSource;
    private System.Windows.Forms.Label lblNumberConcentrationPM10_Text;
    private UIComponents.XPPanel panThebenWeatherStation;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel2;
    private evneRo.FlatButton btnRefreshThebenWeatherStationSensor;
    private System.Windows.Forms.Label lblAmbientBrightnessWest;
    private System.Windows.Forms.Label label78;
    private System.Windows.Forms.Label lblAmbientBrightnessSouth;
    private System.Windows.Forms.Label lblThebenTemperature;
    private System.Windows.Forms.Label lblThebenWind;
    private System.Windows.Forms.Label lblThebenRain;
    private System.Windows.Forms.Label lblAmbientBrightnessEast;
    private System.Windows.Forms.Label label97;
    private System.Windows.Forms.Label label98;
    private System.Windows.Forms.Label label79;
    private System.Windows.Forms.Label label96;
    /// <summary>
    /// There are three brightness zones, inner, middle and outer, each with a measured and a
    /// calculated label: six value labels in all. The Meas and Calc suffixes decide which value
    /// goes where.
    /// </summary>
    private UIComponents.XPPanel panThebenTheRonda;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel3;
    private evneRo.FlatButton btnRefreshThebenTheRondaSensor;
    private System.Windows.Forms.Label lblOuterBrightnessCalc;
    private System.Windows.Forms.Label label101;
    private System.Windows.Forms.Label lblMiddleBrightnessCalc;
    private System.Windows.Forms.Label lblInnerBrightnessMeas;
    private System.Windows.Forms.Label lblMiddleBrightnessMeas;
    private System.Windows.Forms.Label lblOuterBrightnessMeas;
    private System.Windows.Forms.Label lblInnerBrightnessCalc;
    private System.Windows.Forms.Label label107;
    private System.Windows.Forms.Label label108;
    private System.Windows.Forms.Label label109;
    private System.Windows.Forms.Label label110;
    private System.Windows.Forms.Label label111;
    /// <summary>
    /// ckbItsRainy is an evneRo.FlatCheckBox, not a WinForms CheckBox. Its checked-state property
    /// and change event are whatever that type defines.
    /// </summary>
    private evneRo.FlatCheckBox ckbItsRainy;
    private System.Windows.Forms.Label lblMassConcentrationPM2_5_Value;
    private System.Windows.Forms.Label lblMassConcentrationPM4_0_Value;
    private System.Windows.Forms.Label lblMassConcentrationPM10_Value;
    private System.Windows.Forms.Label lblNumberConcentrationPM1_0_Value;
    private System.Windows.Forms.Label lblNumberConcentrationPM2_5_Value;
    private System.Windows.Forms.Label lblNumberConcentrationPM4_0_Value;
    private System.Windows.Forms.Label lblNumberConcentrationPM10_Value;
    /// <summary>
    /// A second ToolTip instance separate from toolTip, so its texts and timing settings do not
    /// affect the other tips on this panel.
    /// </summary>
    private System.Windows.Forms.ToolTip ToolTipFineDust;
    /// <summary>
    /// In this section the labels carry the Co2 prefix even for temperature, humidity, NOx and VOC
    /// readings. The prefix therefore names the section, not the quantity each label shows.
    /// </summary>
    private UIComponents.XPPanel panSensirionSensor;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel4;
    private evneRo.FlatButton btnRefreshCarbonDioxidSensor;
    private System.Windows.Forms.Label lblCo2Concentration_Text;
    private System.Windows.Forms.Label lblCo2SensorTemperature_Text;
    private System.Windows.Forms.Label lblCo2SensorHumidity_Text;
    private System.Windows.Forms.Label lblCo2SensorTemperature_Value;
    private System.Windows.Forms.Label lblCo2SensorHumidity_Value;
    private System.Windows.Forms.Label lblCo2Concentration_Value;
    private UIComponents.XPPanel panGalvitorMotionSensor;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel5;
    private evneRo.FlatButton btnGalvitorConfig;
    private System.Windows.Forms.Label label76;
    private System.Windows.Forms.Label label77;
    private System.Windows.Forms.Label label80;
    private System.Windows.Forms.Label label81;
    private System.Windows.Forms.Label label82;
    private System.Windows.Forms.Label label83;
    private iLightUIHelper.SyncBindingSource galvitorSensorBindingSource;
    private evneRo.SplitLine splitLine5;
    private evneRo.SplitLine splitLine6;
    private UIComponents.XPPanel panQuazharMotionSensor;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel7;
    private System.Windows.Forms.Label label86;
    private System.Windows.Forms.Label label87;
    private evneRo.FlatButton btnQuazharConfig;
    private System.Windows.Forms.Label lblQuazharHardwareType;
    /// <summary>
    /// QuazharUniqueSerialNumber is a Label even though it lacks the lbl prefix. Together with
    /// lblQuazharHardwareType it forms the value labels of this section.
    /// </summary>
    private System.Windows.Forms.Label QuazharUniqueSerialNumber;
    private evneRo.SplitLine splitLine4;
    private iLightUIHelper.SyncBindingSource quazharSensorBindingSource;
    private System.Windows.Forms.Label label92;
    private System.Windows.Forms.Label label93;
    private System.Windows.Forms.Label label94;
    private System.Windows.Forms.Label label95;
    private UIComponents.XPPanel panUnknownRadarDetector;
    private System.Windows.Forms.Label lblUnknownMotionSensor;
    private evneRo.SplitLine splitLine7;
    private System.Windows.Forms.PictureBox pictureBox13;
    private System.Windows.Forms.Label lblBattery;
    private MediaSlider.MediaSlider msAnalogVoltage;
    private System.Windows.Forms.Label lblDeviceNameIfItsABattery;
    private System.Windows.Forms.Label lblAnalogInputVoltage;
    private System.Windows.Forms.Label label89;
    /// <summary>
    /// Besides tlpSensors, the sensor area has left and right tables. A WinForms control has
    /// exactly one parent at a time, so adding a sensor panel to one column's Controls collection
    /// removes it from the other.
    /// </summary>
    private evneRo.DoubleBufferedTableLayoutPanel tlpSensorsRight;
    private evneRo.DoubleBufferedTableLayoutPanel tlpSensorsLeft;
    private UIComponents.XPPanel panTiltSensors;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel6;
    private evneRo.FlatButton btnRefreshTiltSensors;
    /// <summary>
    /// The X, Y and Z tilt angles are three independent labels shown beside pbHubWithAngles.
    /// Updating only some of them leaves the others showing earlier readings.
    /// </summary>
    private System.Windows.Forms.Label lblXAxisTiltAngle;
    private System.Windows.Forms.Label label100;
    private System.Windows.Forms.PictureBox pictureBox14;
    private System.Windows.Forms.Label label88;
    private System.Windows.Forms.Label label91;
    private System.Windows.Forms.Label lblYAxisTiltAngle;
    private System.Windows.Forms.Label lblZAxisTiltAngle;
    private System.Windows.Forms.PictureBox pbHubWithAngles;
    private UIComponents.XPPanel panDaliSensor;
    private System.Windows.Forms.Label lblDaliSensor;
    private evneRo.FlatButton btnQuazharRadarFWUpdate;
    /// <summary>
    /// Light switch status has a current column and numbered columns 1 and 2. Each column has mode,
    /// brightness, deactivation and timeout values; only columns 1 and 2 have an input value label.
    /// lblLightSwitchStatus1Image and lblLightSwitchStatus2Image are PictureBox fields despite
    /// their lbl prefix.
    /// </summary>
    private UIComponents.XPPanel panLightSwitchStatus;
    private evneRo.DoubleBufferedTableLayoutPanel tlpLightSwitchStatus;
    private System.Windows.Forms.Label lblLightSwitchStatusThisDeviceText;
    private System.Windows.Forms.Label lblLightSwitchStatusCurrentModeText;
    private System.Windows.Forms.Label lblLightSwitchStatusBrightnessText;
    private System.Windows.Forms.Label lblLightSwitchStatusDeactivationText;
    private System.Windows.Forms.Label lblLightSwitchStatusTimeoutText;
    private System.Windows.Forms.Label lblLightSwitchStatus1Text;
    private System.Windows.Forms.Label lblLightSwitchStatus2Text;
    private System.Windows.Forms.Label lblLightSwitchStatusInputText;
    private System.Windows.Forms.Label lblLightSwitchStatusCurrentModeValue;
    private System.Windows.Forms.Label lblLightSwitchStatusBrightnessValue;
    private System.Windows.Forms.Label lblLightSwitchStatusDeactivationValue;
    private System.Windows.Forms.Label lblLightSwitchStatusTimeoutValue;
    private System.Windows.Forms.Label lblLightSwitchStatusMode1Value;
    private System.Windows.Forms.Label lblLightSwitchStatusBrightness1Value;
    private System.Windows.Forms.Label lblLightSwitchStatusDeactivation1Value;
    private System.Windows.Forms.Label lblLightSwitchStatusTimeout1Value;
    private System.Windows.Forms.Label lblLightSwitchStatusInput1Value;
    private System.Windows.Forms.Label lblLightSwitchStatusMode2Value;
    private System.Windows.Forms.Label lblLightSwitchStatusBrightness2Value;
    private System.Windows.Forms.Label lblLightSwitchStatusDeactivation2Value;
    private System.Windows.Forms.Label lblLightSwitchStatusTimeout2Value;
    private System.Windows.Forms.Label lblLightSwitchStatusInput2Value;
    private evneRo.FlatButton RefreshLightSwitch;
    private System.Windows.Forms.Label lblRadarLastEventEnergyText;
    private System.Windows.Forms.Label lblRadarLastEventEnergyValue;
    private System.Windows.Forms.Label lblRadarLastEventLengthText;
    private System.Windows.Forms.Label lblRadarLastEventLengthValue;
    /// <summary>
    /// The ASE light section splits its data between aselightSensorBindingSource and
    /// aselightSensorVolatileBindingSource. These are distinct objects, so rebinding one does not
    /// refresh the labels bound to the other.
    /// </summary>
    private UIComponents.XPPanel panASELightSensor;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel8;
    private evneRo.FlatButton btnASELightConfig;
    private evneRo.FlatButton btnASELightUpdate;
    private System.Windows.Forms.Label label90;
    private System.Windows.Forms.Label label99;
    private System.Windows.Forms.Label label102;
    private System.Windows.Forms.Label label103;
    private System.Windows.Forms.Label label112;
    private System.Windows.Forms.Label label105;
    private System.Windows.Forms.Label label104;
    private System.Windows.Forms.Label label106;
    private iLightUIHelper.SyncBindingSource aselightSensorBindingSource;
    private evneRo.SplitLine splitLine9;
    private System.Windows.Forms.Label label113;
    private System.Windows.Forms.Label lblAselightErrorCode;
    private iLightUIHelper.SyncBindingSource aselightSensorVolatileBindingSource;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel9;
    private System.Windows.Forms.PictureBox pbAseLightStatus;
    private evneRo.FlatButton btnGalvitorFWUpdate;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel10;
    private System.Windows.Forms.PictureBox lblLightSwitchStatus1Image;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel11;
    private System.Windows.Forms.PictureBox lblLightSwitchStatus2Image;
    private UIComponents.XPPanel panRgbwLight;
    private evneRo.FlatButton btnRgbwLightConfigurationDialog;
    private iLightUIHelper.SyncBindingSource rgbwLightBindingSource;
    private UIComponents.XPPanel panNordicFireFlyConv;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel12;
    private System.Windows.Forms.Label label116;
    private System.Windows.Forms.Label label117;
    private System.Windows.Forms.Label label118;
    private System.Windows.Forms.Label label115;
    private System.Windows.Forms.Label label120;
    private System.Windows.Forms.Label label121;
    private System.Windows.Forms.Label label122;
    private System.Windows.Forms.Label label123;
    /// <summary>
    /// The Nordic section binds through three separate sources: sensor, converter status and
    /// battery status. A label bound to one of them only changes when that particular source gets
    /// new data.
    /// </summary>
    private iLightUIHelper.SyncBindingSource nordicSensorBindingSource;
    private iLightUIHelper.SyncBindingSource nordicSensorConverterStatusBindingSource;
    private iLightUIHelper.SyncBindingSource nordicSensorBatteryStatusBindingSource;
    private System.Windows.Forms.Label label124;
    private System.Windows.Forms.Label label114;
    private System.Windows.Forms.Label label119;
    private evneRo.SplitLine splitLine10;
    private System.Windows.Forms.Label label125;
    private System.Windows.Forms.Label label126;
    private System.Windows.Forms.Label label127;
    private System.Windows.Forms.Label label134;
    private System.Windows.Forms.Label label130;
    private System.Windows.Forms.Label label133;
    private System.Windows.Forms.Label label132;
    private System.Windows.Forms.Label label131;
    private System.Windows.Forms.Label label129;
    private System.Windows.Forms.Label label128;
    private evneRo.SplitLine splitLine11;
    private System.Windows.Forms.Label label135;
    private evneRo.SplitLine splitLine12;
    private System.Windows.Forms.Label label136;
    private System.Windows.Forms.Label label137;
    private System.Windows.Forms.Label label138;
    private System.Windows.Forms.Label label139;
    private System.Windows.Forms.Label label140;
    private evneRo.SplitLine splitLine13;
    private System.Windows.Forms.Label label141;
    private System.Windows.Forms.Label label142;
    private System.Windows.Forms.Label label143;
    private System.Windows.Forms.Label label144;
    private System.Windows.Forms.Label label145;
    private System.Windows.Forms.Label label146;
    private System.Windows.Forms.Label label147;
    private System.Windows.Forms.Label label148;
    private System.Windows.Forms.Label label149;
    private System.Windows.Forms.Label label150;
    private System.Windows.Forms.Label label151;
    private System.Windows.Forms.Label label152;
    private System.Windows.Forms.Label label153;
    private System.Windows.Forms.PictureBox pbNordicEvents;
    /// <summary>
    /// A separate ToolTip for pbNordicEvents. Its settings stay independent of the shared toolTip.
    /// </summary>
    private System.Windows.Forms.ToolTip toolTipNordicEvents;
    private evneRo.FlatButton btnRefreshNordicFireflyConverter;
    private UIComponents.XPPanel panHolykellWaterLevelSensor;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel13;
    private evneRo.FlatButton btnRefreshHolykellWaterLevelSensor;
    private System.Windows.Forms.Label label165;
    private System.Windows.Forms.Label label155;
    private System.Windows.Forms.Label label154;
    private System.Windows.Forms.Label label156;
    private evneRo.SplitLine splitLine8;
    private evneRo.SplitLine splitLine14;
    private evneRo.FlatButton btnAmbientBrightnessSensorConfig;
    /// <summary>
    /// The cellular section has seven caption and value label pairs: modem state, sub state, memory
    /// state, network mode, network RSSI, error code and provider. It is fed by two binding
    /// sources, cellularBindingSource and cellularStatusBindingSource.
    /// </summary>
    private UIComponents.XPPanel panCellular;
    private evneRo.DoubleBufferedTableLayoutPanel tableLayoutCellular;
    private evneRo.SplitLine splitLine15;
    private evneRo.FlatButton btnCellularConfig;
    private System.Windows.Forms.Label lblModemState;
    private System.Windows.Forms.Label lblModemSubState;
    private System.Windows.Forms.Label lblMemoryState;
    private System.Windows.Forms.Label lblModemNetworkMode;
    private System.Windows.Forms.Label lblModemNetworkRssi;
    private System.Windows.Forms.Label lblModemErrorCode;
    private System.Windows.Forms.Label lblModemProvider;
    private System.Windows.Forms.Label lblModemStateValue;
    private System.Windows.Forms.Label lblModemSubStateValue;
    private System.Windows.Forms.Label lblModemMemoryStateValue;
    private System.Windows.Forms.Label lblModemNetworkModeValue;
    private System.Windows.Forms.Label lblModemNetworkRssiValue;
    private System.Windows.Forms.Label lblModemErrorCodeValue;
    private System.Windows.Forms.Label lblModemProviderValue;
    private iLightUIHelper.SyncBindingSource cellularBindingSource;
    private iLightUIHelper.SyncBindingSource cellularStatusBindingSource;
    private evneRo.FlatButton refreshCellular;
    /// <summary>
    /// The Photinus section pairs each caption with a Value label for battery voltage and energy,
    /// charging voltage and current, panel voltage and current, and the overdischarged and fully
    /// charged flags.
    /// </summary>
    private UIComponents.XPPanel panPhotinus;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel14;
    private evneRo.FlatButton btnRefreshPhotinusPilg;
    private iLightUIHelper.SyncBindingSource photinusPilgBindingSource;
    private iLightUIHelper.SyncBindingSource photinusPilgStatusBindingSource;
    private System.Windows.Forms.Label lblBatteryVoltageValue;
    private System.Windows.Forms.Label lblBatteryEnergyValue;
    private System.Windows.Forms.Label lblChargingVoltageValue;
    private System.Windows.Forms.Label lblChargingCurrentValue;
    private System.Windows.Forms.Label lblOverdischargedValue;
    private System.Windows.Forms.Label lblFullyChargedValue;
    private System.Windows.Forms.Label lblPanelVoltageValue;
    private System.Windows.Forms.Label lblPanelCurrentValue;
    private System.Windows.Forms.Label lblBatteryVoltage;
    private System.Windows.Forms.Label lblBatteryEnergy;
    private System.Windows.Forms.Label lblChargingCurrent;
    private System.Windows.Forms.Label lblChargingVoltage;
    private System.Windows.Forms.Label lblPanelVoltage;
    private System.Windows.Forms.Label lblPanelCurrent;
    private System.Windows.Forms.Label lblOverdischarged;
    private System.Windows.Forms.Label lblFullyCharged;
    /// <summary>
    /// The battery history shows one, two and three days ago, with a highest and a lowest value
    /// label for each day: six value labels in all. The trailing digit in each name ties a value to
    /// its day, for example lblLowestBatteryVoltageValue2 to two days ago.
    /// </summary>
    private System.Windows.Forms.Label lblOneDayAgo;
    private System.Windows.Forms.Label lblHighestBatteryVoltage1;
    private System.Windows.Forms.Label lblLowestBatteryVoltage1;
    private System.Windows.Forms.Label lblTwoDaysAgo;
    private System.Windows.Forms.Label lblThreeDaysAgo;
    private System.Windows.Forms.Label lblHighestBatteryVoltage2;
    private System.Windows.Forms.Label lblLowestBatteryVoltage2;
    private System.Windows.Forms.Label lblLowestBatteryVoltage3;
    private System.Windows.Forms.Label lblHighestBatteryVoltage3;
    private System.Windows.Forms.Label lblHighestBatteryVoltageValue1;
    private System.Windows.Forms.Label lblLowestBatteryVoltageValue1;
    private System.Windows.Forms.Label lblHighestBatteryVoltageValue2;
    private System.Windows.Forms.Label lblLowestBatteryVoltageValue2;
    private System.Windows.Forms.Label lblHighestBatteryVoltageValue3;
    private System.Windows.Forms.Label lblLowestBatteryVoltageValue3;
    private evneRo.SplitLine splitLine16;
    private evneRo.FlatButton btnPhotinusPilgConfig;
    private System.Windows.Forms.Label lblPhotinusFWVersion;
    private System.Windows.Forms.Label lblPhotinusFWVersionValue;
    private System.Windows.Forms.Label lblPhotinusError;
    private System.Windows.Forms.Label lblPhotinusErrorValue;
    private evneRo.SplitLine splitLine17;
    private evneRo.SplitLine splitLine18;
    private UIComponents.XPPanel panAdnexoSensor;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel15;
    private evneRo.FlatButton RefreshAdnexoSensorStatus;
    private System.Windows.Forms.Label label160;
    private System.Windows.Forms.Label label161;
    private System.Windows.Forms.Label label162;
    private System.Windows.Forms.Label label157;
    private System.Windows.Forms.Label label158;
    private System.Windows.Forms.Label label159;
    private iLightUIHelper.SyncBindingSource AdnexoSensorBindingSource;
    private System.Windows.Forms.Label lblLong;
    private System.Windows.Forms.Label lblLat;
    private System.Windows.Forms.Label label163;
    private System.Windows.Forms.Label lblEnvBrightnessSensor;
    private UIComponents.XPPanel panGen2ExtInputs;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel16;
    private evneRo.FlatButton btnExternalInputs;
    private evneRo.FlatButton btnExtInputsRefresh;
    private evneRo.SplitLine splitLine19;
    private System.Windows.Forms.Label label164;
    private System.Windows.Forms.Label label166;
    private System.Windows.Forms.Label label167;
    private System.Windows.Forms.Label lblExternalInputsValue1;
    private System.Windows.Forms.Label lblExternalInputsValue2;
    private System.Windows.Forms.Label lblExternalInputsValue3;
    /// <summary>
    /// The power meter section has three inputs, each with voltage, minimum voltage, maximum
    /// voltage, current, power and energy labels: eighteen value labels in all. The In1 to In3 part
    /// of each name selects the input.
    /// </summary>
    private UIComponents.XPPanel panPowerMeter;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel17;
    private evneRo.FlatButton btnRefreshPowerMeter;
    private System.Windows.Forms.Label label168;
    private System.Windows.Forms.Label label169;
    private System.Windows.Forms.Label label170;
    private evneRo.SplitLine splitLine20;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel18;
    private System.Windows.Forms.Label label171;
    private System.Windows.Forms.Label label172;
    private System.Windows.Forms.Label label173;
    private System.Windows.Forms.Label label174;
    private System.Windows.Forms.Label label175;
    private System.Windows.Forms.Label label176;
    private System.Windows.Forms.Label label177;
    private System.Windows.Forms.Label label178;
    private System.Windows.Forms.Label label179;
    private System.Windows.Forms.Label lblPowerMeterIn1Voltage;
    private System.Windows.Forms.Label lblPowerMeterIn1VoltageMin;
    private System.Windows.Forms.Label lblPowerMeterIn1VoltageMax;
    private System.Windows.Forms.Label lblPowerMeterIn2Voltage;
    private System.Windows.Forms.Label lblPowerMeterIn2VoltageMin;
    private System.Windows.Forms.Label lblPowerMeterIn2VoltageMax;
    private System.Windows.Forms.Label lblPowerMeterIn3Voltage;
    private System.Windows.Forms.Label lblPowerMeterIn3VoltageMin;
    private System.Windows.Forms.Label lblPowerMeterIn3VoltageMax;
    private System.Windows.Forms.Label lblPowerMeterIn1Current;
    private System.Windows.Forms.Label lblPowerMeterIn2Current;
    private System.Windows.Forms.Label lblPowerMeterIn3Current;
    private System.Windows.Forms.Label lblPowerMeterIn1Power;
    private System.Windows.Forms.Label lblPowerMeterIn2Power;
    private System.Windows.Forms.Label lblPowerMeterIn3Power;
    private System.Windows.Forms.Label lblPowerMeterIn1Energy;
    private System.Windows.Forms.Label lblPowerMeterIn2Energy;
    private System.Windows.Forms.Label lblPowerMeterIn3Energy;
    private System.Windows.Forms.Label label198;
    private System.Windows.Forms.PictureBox pbPowerMeterAlarmCodeInfo;
    /// <summary>
    /// A separate ToolTip for pbPowerMeterAlarmCodeInfo, kept apart from the other tooltips so its
    /// settings can differ.
    /// </summary>
    private System.Windows.Forms.ToolTip toolTipPowerMeterAlarmCode;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel20;
    private System.Windows.Forms.Label lblGalvitorHWID_Text;
    private System.Windows.Forms.Label lblGalvitorHWID_Value;
    private System.Windows.Forms.Label lblLightSwitchStatusIsScheduledText;
    private System.Windows.Forms.Label label180;
    private System.Windows.Forms.Label lblLightSwitchStatusIsScheduledValue;
    private System.Windows.Forms.Label lblCo2SensorNox_Text;
    private System.Windows.Forms.Label lblCo2SensorVoc_Text;
    private System.Windows.Forms.Label lblCo2SensorNox_Value;
    private System.Windows.Forms.Label lblCo2SensorVoc_Value;
    /// <summary>
    /// Only the PM10 and PM2.5 mass concentrations have their own picture boxes. The other fine
    /// dust values have labels alone.
    /// </summary>
    private System.Windows.Forms.PictureBox pb_MassConcPM10;
    private System.Windows.Forms.PictureBox pb_MassConcPM2_5;
    private evneRo.DoubleBufferedTableLayoutPanel tableDaliSensor;
    private evneRo.FlatButton btnConfigureDaliMotionSensor;
    private evneRo.SplitLine splitLineDaliMotionSensor;
    private System.Windows.Forms.Label label42;
    /// <summary>
    /// Noise level is shown as three title and value pairs, current, minimum and maximum, next to a
    /// refresh button and a configuration button.
    /// </summary>
    private UIComponents.XPPanel panNoiseLevelSensor;
    private evneRo.DoubleBufferedTableLayoutPanel tableNoiseLevel;
    private evneRo.FlatButton btnNoiseLevelSensorConfiguration;
    private System.Windows.Forms.Label lblMinNoiseLevel;
    private System.Windows.Forms.Label lblMinNoiseLevelTitle;
    private System.Windows.Forms.Label lblCurrentNoiseLevelTitle;
    private System.Windows.Forms.Label lblCurrentNoiseLevel;
    private evneRo.SplitLine splitLineNoiseLevel;
    private System.Windows.Forms.Label lblMaxNoiseLevelTitle;
    private System.Windows.Forms.Label lblMaxNoiseLevel;
    private evneRo.FlatButton btnRefreshNoiseLevelSensor;
    private evneRo.DoubleBufferedTableLayoutPanel dbtlpManualOverride;
    private evneRo.FlatButton btnManualOverrideSwitchGroups;
    private System.Windows.Forms.PictureBox picBoxSwitchIsOn;
    private System.Windows.Forms.Label lblLightSwitchHint;
    /// <summary>
    /// The ballast labels come in four numbered sets, C1 to C4, each with a title, functions and
    /// type name, under the shared headers lblEvgs, lblEvgType and lblEvgFunctionality.
    /// lblEvgFuncsC1 to C4 and lblEVGTypeNameC1 to C4 match by name the evgFuncLabels and
    /// evgTypeLabels arrays.
    /// </summary>
    private System.Windows.Forms.Label lblEvgTitleC1;
    private System.Windows.Forms.Label lblEvgFuncsC1;
    private System.Windows.Forms.Label lblEvgTitleC2;
    private System.Windows.Forms.Label lblEvgTitleC3;
    private System.Windows.Forms.Label lblEvgTitleC4;
    private System.Windows.Forms.Label lblEvgFuncsC2;
    private System.Windows.Forms.Label lblEvgFuncsC3;
    private System.Windows.Forms.Label lblEvgFuncsC4;
    private System.Windows.Forms.Label lblEvgs;
    private System.Windows.Forms.Label lblEvgType;
    private System.Windows.Forms.Label lblEvgFunctionality;
    private System.Windows.Forms.Label lblEVGTypeNameC2;
    private System.Windows.Forms.Label lblEVGTypeNameC3;
    private System.Windows.Forms.Label lblEVGTypeNameC4;
    private evneRo.DoubleBufferedTableLayoutPanel tblEvgPowerUsage;
    private evneRo.OperationModePreview.OperationModePreview opModePreview;
    private UIComponents.XPPanel panStoredFirmware;
    private SLedConfigurator.SavedFirmware.StoredFirmware storedFirmware;
    /// <summary>
    /// The SwitchOne meter shows ten title and value pairs: voltage, current, frequency, real,
    /// reactive and apparent power, power factor, active energy import and export, and reactive
    /// energy.
    /// </summary>
    private UIComponents.XPPanel panSwitchOneMeter;
    private evneRo.DoubleBufferedTableLayoutPanel doubleBufferedTableLayoutPanel1;
    private evneRo.FlatButton btnRefreshSwitchOneMeter;
    private System.Windows.Forms.Label lblSOVoltage;
    private System.Windows.Forms.Label lblSOVoltageTitle;
    private System.Windows.Forms.Label lblSOApparentPower;
    private System.Windows.Forms.Label lblSOCurrentTitle;
    private System.Windows.Forms.Label lblSOFrequencyTitle;
    private System.Windows.Forms.Label lblSORealPowerTitle;
    private System.Windows.Forms.Label lblSOReactivePowerTitle;
    private System.Windows.Forms.Label lblSOApparentPowerTitle;
    private System.Windows.Forms.Label lblSOPowerFactorTitle;
    private System.Windows.Forms.Label lblSOActiveEnergyImportTitle;
    private System.Windows.Forms.Label lblSOActiveEnergyExportTitle;
    private System.Windows.Forms.Label lblSOReactiveEnergyTitle;
    private System.Windows.Forms.Label lblSOCurrent;
    private System.Windows.Forms.Label lblSOFrequency;
    private System.Windows.Forms.Label lblSORealPower;
    private System.Windows.Forms.Label lblSOReactivePower;
    /// <summary>
    /// Power factor is real power divided by apparent power, so 90 W real against 100 VA apparent
    /// gives 0.9. Its magnitude never exceeds 1, so a value outside -1 to 1 in this label does not
    /// come from consistent readings.
    /// </summary>
    private System.Windows.Forms.Label lblSOPowerFactor;
    private System.Windows.Forms.Label lblSOActiveEnergyImport;
    private System.Windows.Forms.Label lblSOActiveEnergyExport;
    private System.Windows.Forms.Label lblSOReactiveEnergy;
  }
}
