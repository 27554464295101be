namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    /// <summary>
    /// 処理結果を表します。
    /// </summary>
    public enum ProcessResult
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 失敗
        /// </summary>
        Fail,
        /// <summary>
        /// キャンセル
        /// </summary>
        Cancel,
    }
}
