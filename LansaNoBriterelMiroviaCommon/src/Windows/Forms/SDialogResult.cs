namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// メッセージボックスの戻り値を表します。
    /// </summary>
    public enum SDialogResult
    {
        /// <summary>
        /// 選択なし（閉じるボタンで中断）
        /// </summary>
        None,
        /// <summary>
        /// 1つ目のボタン
        /// </summary>
        OK,
        /// <summary>
        /// 2つ目のボタン
        /// </summary>
        Cancel,
        /// <summary>
        /// 3つ目のボタン
        /// </summary>
        Alternate,
    }
}
