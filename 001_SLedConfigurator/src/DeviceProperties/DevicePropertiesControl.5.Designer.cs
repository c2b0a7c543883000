namespace SLedConfigurator.DeviceProperties
{
    partial class DevicePropertiesControl : System.Windows.Forms.UserControl
    {
    }
}
