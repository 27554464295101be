namespace LansaNo.Briterel.MiroviaCommon.Constants
{
    /// <summary>
    /// バージョンチェックの起動方法を表します。
    /// </summary>
    public enum VersionCheckMode
    {
        /// <summary>
        /// 起動時の自動チェック
        /// </summary>
        Auto,
        /// <summary>
        /// メニューからのチェック
        /// </summary>
        Manual,
    }
}
