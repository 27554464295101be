namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    /// <summary>
    /// デバイスの接続状態を表します。
    /// </summary>
    public enum DeviceStatus
    {
        /// <summary>
        /// 接続中
        /// </summary>
        Connected,
        /// <summary>
        /// 未接続
        /// </summary>
        Disconnected,
    }
}
