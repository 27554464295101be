namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// メッセージボックスの追加動作を表します。
    /// </summary>
    public enum SDialogCustomAction
    {
        /// <summary>
        /// 追加動作なし
        /// </summary>
        None,
        /// <summary>
        /// 「今後このメッセージを表示しない」を表示し、選んだ答えを記憶する
        /// </summary>
        NotDisplay,
        /// <summary>
        /// 閉じるボタンで閉じた場合に None を返す
        /// </summary>
        AbortByClose,
    }
}
