/*
 * Device kinds with explicit numbers, which DeviceManagementDao stores as plain integers in the
 * device_id column.
 */
namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    /// <summary>
    /// デバイスの種類を表します。
    /// </summary>
    public enum DeviceIds
    {
        Catseye = 1,
        Catseye2 = 2,
        /// <summary>
        /// DNX100
        /// </summary>
        Caracal = 3,
        Coyote = 4,
        Catseye3 = 5,
        Ocelot = 6,
    }
}
