namespace LansaNo.Briterel.MiroviaCommon.Entity.Briterel
{
    /// <summary>
    /// 製品ごとのバージョンチェックの結果を表すクラスです。
    /// </summary>
    public class VersionCheckData
    {
        /// <summary>
        /// 製品型番を取得、設定します。
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// 製品名を取得、設定します。
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 現在のバージョンを取得、設定します。
        /// </summary>
        public string CurrentVersion { get; set; }

        /// <summary>
        /// 対象の機器（プログラムの場合は null）を取得、設定します。
        /// </summary>
        public DeviceManagementData DeviceData { get; set; }

        /// <summary>
        /// 実行結果（"100" が成功）を取得、設定します。
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// サーバーのバージョンコードを取得、設定します。
        /// </summary>
        public string VersionCode { get; set; }

        /// <summary>
        /// 最新のバージョンを取得、設定します。
        /// </summary>
        public string VersionName { get; set; }

        /// <summary>
        /// 更新ファイルの URL を取得、設定します。
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 更新日を取得、設定します。
        /// </summary>
        public string UpdateTime { get; set; }

        /// <summary>
        /// レスポンスコードを取得、設定します。
        /// </summary>
        public string ResponseCode { get; set; }
    }
}
