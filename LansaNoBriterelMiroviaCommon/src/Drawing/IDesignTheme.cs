namespace LansaNo.Briterel.MiroviaCommon.Drawing
{
    /// <summary>
    /// デザインテーマを持つコントロールを表します。
    /// </summary>
    public interface IDesignTheme
    {
        /// <summary>
        /// デザインテーマを取得、設定します。
        /// </summary>
        DesignTheme DesignTheme { get; set; }
    }
}
