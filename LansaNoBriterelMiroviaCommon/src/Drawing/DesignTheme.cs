namespace LansaNo.Briterel.MiroviaCommon.Drawing
{
    /// <summary>
    /// 画面のデザインテーマを表します。
    /// </summary>
    public enum DesignTheme
    {
        /// <summary>
        /// 黒を基調としたテーマ
        /// </summary>
        Black,
    }
}
