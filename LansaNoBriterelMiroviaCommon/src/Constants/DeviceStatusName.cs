/*
 * Turns a device connection status into its Japanese label for connected or not connected; any
 * other status gives an empty string.
 */
namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    public static class DeviceStatusName
    {
        public static string ToString(DeviceStatus deviceStatus)
        {
            switch (deviceStatus)
            {
                case DeviceStatus.Connected:
                    return "接続中";
                case DeviceStatus.Disconnected:
                    return "未接続";
                default:
                    return string.Empty;
            }
        }
    }
}
