namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    /// <summary>
    /// DNX100 の応答結果を表します。
    /// </summary>
    public enum CaracalResult
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success = 0,
    }
}
