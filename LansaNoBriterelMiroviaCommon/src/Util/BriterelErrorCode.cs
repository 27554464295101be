namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// アプリケーションのエラーコードです。
    /// </summary>
    public enum BriterelErrorCode
    {
        /// <summary>
        /// データベースエラー
        /// </summary>
        DatabaseError,
        /// <summary>
        /// システムデータベースエラー
        /// </summary>
        SystemDatabaseError,
        /// <summary>
        /// 常駐プログラムとの通信失敗
        /// </summary>
        IpcRequestFailed,
        /// <summary>
        /// デバイスとの通信エラー
        /// </summary>
        CommunicationError,
        /// <summary>
        /// HTTP リクエストのタイムアウト
        /// </summary>
        HttpRequestTimeout,
    }
}
