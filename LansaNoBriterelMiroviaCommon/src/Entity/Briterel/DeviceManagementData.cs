using System;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Briterel
{
    /// <summary>
    /// 機器管理情報を表すクラスです。常駐プログラムとの通信で値渡しされます。
    /// </summary>
    [Serializable]
    public class DeviceManagementData
    {
        /// <summary>
        /// デバイスの種類を取得、設定します。
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// シリアル番号を取得、設定します。
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// デバイス名を取得、設定します。
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// アクセスパスを取得、設定します。
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// ファームウェアのバージョンを取得、設定します。
        /// </summary>
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// 固定 IP アドレスを取得、設定します。
        /// </summary>
        public string StaticIp { get; set; }

        /// <summary>
        /// 固定 TCP ポート番号を取得、設定します。
        /// </summary>
        public int StaticPortNumber { get; set; }

        /// <summary>
        /// 接続中の IP アドレスを取得、設定します。
        /// </summary>
        public string IpAddress { get; set; }

        /// <summary>
        /// 未取得の画像データがあるかを取得、設定します。
        /// </summary>
        public bool HasImportData { get; set; }

        /// <summary>
        /// アクセスパスの認証が済んでいるかを取得、設定します。
        /// </summary>
        public bool Authenticated { get; set; }

        /// <summary>
        /// 接続中かを取得、設定します。
        /// </summary>
        public bool Connected { get; set; }

        /// <summary>
        /// 機器管理情報に登録済みかを取得、設定します。
        /// </summary>
        public bool Registerd { get; set; }
    }
}
