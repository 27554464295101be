namespace LansaNo.Briterel.MiroviaCommon.Controller.Daemon
{
    /// <summary>
    /// 制御スレッドに依頼する処理を表します。
    /// </summary>
    public enum CaracalRequestCode
    {
        /// <summary>
        /// なし
        /// </summary>
        None,
        /// <summary>
        /// 未取得の名刺画像の取得
        /// </summary>
        GetNameCardImage,
        /// <summary>
        /// 本体に保存された名刺画像の取得
        /// </summary>
        GetTemporaryImage,
    }
}
