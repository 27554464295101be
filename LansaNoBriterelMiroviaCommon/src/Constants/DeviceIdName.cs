/*
 * Turns a device ID into the model code or name shown to users; an unknown ID gives an empty
 * string.
 */
namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    public static class DeviceIdName
    {
        public static string ToString(DeviceIds deviceId)
        {
            switch (deviceId)
            {
                case DeviceIds.Catseye:
                    return "DNH10";
                case DeviceIds.Catseye2:
                    return "DNH11";
                case DeviceIds.Caracal:
                    return "DNX100";
                case DeviceIds.Coyote:
                    return "MQ10";
                case DeviceIds.Catseye3:
                    return "DNH20";
                case DeviceIds.Ocelot:
                    return "モバイルストック";
                // An ID without a case, including any added to DeviceIds later, falls through here
                // and gives an empty string.
                default:
                    return string.Empty;
            }
        }
    }
}
