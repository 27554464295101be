namespace LansaNo.Briterel.MiroviaCommon.Dao
{
    /// <summary>
    /// データベースのエラーコードです。値は SQLiteErrorCode と同じです。
    /// </summary>
    public enum DbErrorCode
    {
        /// <summary>
        /// データベース以外のエラー
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// SQL エラー、またはデータベースがない
        /// </summary>
        Error = 1,
        /// <summary>
        /// アクセス権がない
        /// </summary>
        Perm = 3,
        /// <summary>
        /// データベースファイルがロックされている
        /// </summary>
        Busy = 5,
        /// <summary>
        /// テーブルがロックされている
        /// </summary>
        Locked = 6,
        /// <summary>
        /// データベースファイルを開けない
        /// </summary>
        CantOpen = 14,
    }
}
