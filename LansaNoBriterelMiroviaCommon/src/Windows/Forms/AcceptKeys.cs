namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// テキストボックスで入力を受け付ける文字を表します。
    /// </summary>
    public enum AcceptKeys
    {
        /// <summary>
        /// すべての文字
        /// </summary>
        All,
        /// <summary>
        /// 半角文字のみ
        /// </summary>
        HalfWidth,
        /// <summary>
        /// 半角の数字と英字のみ
        /// </summary>
        NumberAndAlphabet,
    }
}
