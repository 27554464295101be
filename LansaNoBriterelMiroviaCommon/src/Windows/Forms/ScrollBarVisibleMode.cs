namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// スクロールバーの表示方法を表します。
    /// </summary>
    public enum ScrollBarVisibleMode
    {
        /// <summary>
        /// スクロールが必要な場合のみ表示する
        /// </summary>
        Auto,
        /// <summary>
        /// 常に表示する
        /// </summary>
        Always,
    }
}
