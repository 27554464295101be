/*
 * Holds the fixed layout and code values for messages exchanged with a Caracal device: the width
 * of each field in a request or response, flag bits for settings, status, error and jam reports,
 * numeric response codes, and the limits for port numbers and the device clock. The widths are
 * counts of positions in a fixed-width message. Code that reads or writes a message steps through
 * its buffer by adding these widths in field order. Several groups reuse the same numeric values,
 * so a value only has meaning together with the field it was read from or written to.
 */
using System;

namespace LansaNo.Briterel.MiroviaCommon.Constants.Caracal
{
    /// <summary>
    /// The header widths add up exactly: CommandIdLength 2 plus CommandNumberLength 2 plus
    /// DataSizeLength 4 gives HeaderLength 8, so changing any of the three means changing
    /// HeaderLength too. The network setting, status info, status error and jam codes are single
    /// bits, so several can be joined and tested with bitwise operators; for example, IP address
    /// 0x0002 joined with subnet mask 0x0004 gives 0x0006. DefaultTcpPortNumber 8449 lies between
    /// MinTcpPortNumber 1024 and MaxTcpPortNumber 49151. MinSystemTime and MaxSystemTime are static
    /// readonly because a DateTime cannot be a const.
    /// </summary>
    public static class CaracalIFConstants
    {
        /// <summary>
        /// ヘッダー部文字列長
        /// </summary>
        public const int HeaderLength = 8;
        /// <summary>
        /// コマンドID
        /// </summary>
        public const string CaracalCommandId = "CC";
        /// <summary>
        /// コマンドID文字列長
        /// </summary>
        public const int CommandIdLength = 2;
        /// <summary>
        /// コマンド番号文字列長
        /// </summary>
        public const int CommandNumberLength = 2;
        /// <summary>
        /// 全データサイズ文字列長
        /// </summary>
        public const int DataSizeLength = 4;
        /// <summary>
        /// 一致識別文字列「REQUEST」
        /// </summary>
        public const string SearchRequestIdentify = "REQUEST";
        /// <summary>
        /// 一致識別文字列文字列長
        /// </summary>
        public const int SearchRequestIdentifyLength = 8;
        /// <summary>
        /// レスポンスコード文字列長
        /// </summary>
        public const int ResponseCodeLength = 4;
        /// <summary>
        /// 自身のシリアル番号文字列長
        /// </summary>
        public const int SerialNumberLength = 20;
        /// <summary>
        /// 自身のIPアドレス文字列長
        /// </summary>
        public const int IpAddressLength = 4;
        /// <summary>
        /// TCPポート番号文字列長
        /// </summary>
        public const int TcpPortNumberLength = 2;
        /// <summary>
        /// リザーブ文字列長
        /// </summary>
        public const int ReserveLength = 2;
        /// <summary>
        /// アクセスパス設定状況文字列長
        /// </summary>
        public const int StatusSettingAccessPassLength = 4;
        /// <summary>
        /// ファイルサイズ文字列長
        /// </summary>
        public const int FileSizeLength = 4;
        /// <summary>
        /// アクセスパス文字列長
        /// </summary>
        public const int AccessPassLength = 20;
        /// <summary>
        /// アクセスパス認証結果文字列長
        /// </summary>
        public const int AuthAccessPassResultLength = 4;
        /// <summary>
        /// ファーム書き込みバージョン文字列長
        /// </summary>
        public const int FwVersionLength = 4;
        /// <summary>
        /// カラカルネーム文字列長
        /// </summary>
        public const int DeviceNameLength = 48;
        /// <summary>
        /// アクセパス変更結果文字列長
        /// </summary>
        public const int ChangeAccessPassResultLength = 4;
        /// <summary>
        /// システム日時(年)文字列長
        /// </summary>
        public const int SystemTimeYearLength = 2;
        /// <summary>
        /// システム日時(月)文字列長
        /// </summary>
        public const int SystemTimeMonthLength = 2;
        /// <summary>
        /// システム日時(日)文字列長
        /// </summary>
        public const int SystemTimeDayLength = 2;
        /// <summary>
        /// システム日時(時)文字列長
        /// </summary>
        public const int SystemTimeHourLength = 2;
        /// <summary>
        /// システム日時(分)文字列長
        /// </summary>
        public const int SystemTimeMinuteLength = 2;
        /// <summary>
        /// システム日時(秒)文字列長
        /// </summary>
        public const int SystemTimeSecondLength = 2;
        /// <summary>
        /// システム日時(ミリ秒)文字列長
        /// </summary>
        public const int SystemTimeMilliSecondLength = 2;
        /// <summary>
        /// システム日時変更結果文字列長
        /// </summary>
        public const int ChangeSystemTimeResultLength = 4;
        /// <summary>
        /// 設定変更種類文字列長
        /// </summary>
        public const int ChangeItemLength = 4;
        /// <summary>
        /// 履歴件数文字列長
        /// </summary>
        public const int DataSaveCountLength = 2;
        /// <summary>
        /// 送り回数文識別列長
        /// </summary>
        public const int FeedCounterLength = 2;
        /// <summary>
        /// 本体設定変更結果文字列長
        /// </summary>
        public const int DeviceSettingsResultLength = 4;
        /// <summary>
        /// 設定有効状態文字列長
        /// </summary>
        public const int NetworkSettingEnabledLength = 2;
        /// <summary>
        /// サブネットマスク文字列長
        /// </summary>
        public const int SubnetMaskLength = 4;
        /// <summary>
        /// デフォルトゲートウェイ文字列長
        /// </summary>
        public const int GatewayLength = 4;
        /// <summary>
        /// 取得コマンド結果文字列長
        /// </summary>
        public const int GetStatusResultLength = 4;
        /// <summary>
        /// ステータス情報文字列長
        /// </summary>
        public const int StatusInfoLength = 4;
        /// <summary>
        /// エラー詳細文字列長
        /// </summary>
        public const int ErrorDetailLength = 4;
        /// <summary>
        /// 紙詰まり詳細文字列長
        /// </summary>
        public const int JamDetailLength = 4;
        /// <summary>
        /// エラーログ件数文字列長
        /// </summary>
        public const int ErrorLogCountLength = 4;
        /// <summary>
        /// トータル送り回数文字列長
        /// </summary>
        public const int TotalFeedCountLength = 4;
        /// <summary>
        /// 転送履歴件数文字列長
        /// </summary>
        public const int TransferImageCountLength = 4;
        /// <summary>
        /// 保存履歴文字列長
        /// </summary>
        public const int SaveImageCountLength = 4;
        /// <summary>
        /// 本体の空き容量文字列長
        /// </summary>
        public const int RomFreeSpaceLength = 4;
        /// <summary>
        /// 保存ボックスのセンサー情報文字列長
        /// </summary>
        public const int SensorInformationLength = 1;
        /// <summary>
        /// 表面画像データサイズ文字列長
        /// </summary>
        public const int FrontImageDataSizeLength = 4;
        /// <summary>
        /// 裏面画像データサイズ文字列長
        /// </summary>
        public const int BackImageDataSizeLength = 4;
        /// <summary>
        /// スキャン結果文字列長
        /// </summary>
        public const int ScannedResultLength = 4;
        /// <summary>
        /// スキャン枚数文字列長
        /// </summary>
        public const int ScannedCountLength = 4;

        /// <summary>
        /// Two positions for the get method field. As with every width here, a parser moves its
        /// offset by this amount after reading the field, so a wrong value shifts every field that
        /// follows it.
        /// </summary>
        public const int GetMethodLength = 2;

        /// <summary>
        /// Two positions for an index field in the same fixed layout.
        /// </summary>
        public const int IndexLength = 2;

        /// <summary>
        /// Eight positions for sensor info. SensorInformationLength above is a separate
        /// one-position width, so the two names are not interchangeable. The codes that follow come
        /// in two kinds. The change item values 0 to 3 and the network state values 0, 1 and 3 are
        /// whole values to compare with ==, because 3 equals 1 OR 2 and a bit test would misread
        /// it. The later status and jam groups are bit flags. The value 0 appears in several groups
        /// with different meanings.
        /// </summary>
        public const int SensorInfoLength = 8;
        
        /// <summary>
        /// 通常設定内容
        /// </summary>
        public const int CurrentSetting = 0x0000;

        /// <summary>
        /// デバイス名変更
        /// </summary>
        public const int ChangeCaracalName = 0x0001;

        /// <summary>
        /// 読み取り件数変更
        /// </summary>
        public const int ChangeDataSaveCount = 0x0002;

        /// <summary>
        /// 送り回数変更
        /// </summary>
        public const int ChangeFeedCounter = 0x0003;

        /// <summary>
        /// ネットーワーク状態無効
        /// </summary>
        public const int DisableNetwork = 0x0000;

        /// <summary>
        /// ネットーワーク状態有効（直接入力）
        /// </summary>
        public const int EnableNetwork = 0x0001;

        /// <summary>
        /// ネットーワーク状態有効(DHCP)
        /// </summary>
        public const int EnableNetworkGettingAuto = 0x0003;

        /// <summary>
        /// ネットーワーク状態
        /// </summary>
        public const int NetworkSettingEnabled = 0x0001;

        /// <summary>
        /// IPアドレス
        /// </summary>
        public const int NetworkSettingIpAddress = 0x0002;

        /// <summary>
        /// サブネッドマスク
        /// </summary>
        public const int NetworkSettingSubnetMask = 0x0004;

        /// <summary>
        /// TCPポート番号
        /// </summary>
        public const int NetworkSettingTcpPortNumber = 0x0008;

        /// <summary>
        /// GATEWAY
        /// </summary>
        public const int NetworkSettingGateway = 0x0010;

        /// <summary>
        /// 動作モード情報
        /// </summary>
        public const int StatusInfoRunMode = 0x0001;

        /// <summary>
        /// エラー情報
        /// </summary>
        public const int StatusInfoError = 0x0002;

        /// <summary>
        /// 紙詰まり詳細
        /// </summary>
        public const int StatusInfoErrorLog = 0x0004;

        /// <summary>
        /// 転送履歴(画像転送エラー)情報
        /// </summary>
        public const int StatusInfoTransferImage = 0x0010;

        /// <summary>
        /// 保存履歴件数情報
        /// </summary>
        public const int StatusInfoSaveImage = 0x0020;

        /// <summary>
        /// トータル送り回数情報
        /// </summary>
        public const int StatusInfoNameCard = 0x0040;

        /// <summary>
        /// カバーオープン
        /// </summary>
        public const int StatusErrorOpenedCover = 0x0001;

        /// <summary>
        /// 紙詰まり
        /// </summary>
        public const int StatusErrorJam = 0x0002;

        /// <summary>
        /// 汚れ等によりセンサー反応が弱すぎ
        /// </summary>
        public const int StatusErrorAgc = 0x0004;

        /// <summary>
        /// 保存ボックスがいっぱい
        /// </summary>
        public const int StatusErrorFullStrageNameCard = 0x0008;

        /// <summary>
        /// 保存ボックスが検知できない
        /// </summary>
        public const int StatusErrorNohingSavedStrage = 0x0010;

        /// <summary>
        /// 本体エラー
        /// </summary>
        public const int StatusErrorFullRomCapacity = 0x0020;

        /// <summary>
        /// 給紙失敗
        /// </summary>
        public const int StatusJamMissFeed = 0x0001;

        /// <summary>
        /// 紙詰まり
        /// </summary>
        public const int StatusJamSizeError = 0x0002;

        /// <summary>
        /// 本体内残留紙詰まり
        /// </summary>
        public const int StatusJamRemaining = 0x0004;

        /// <summary>
        /// 成功
        /// </summary>
        public const int ResponseCodeSuccess = 0;

        /// <summary>
        /// USBクライアント命令処理中
        /// </summary>
        public const int ResponseCodeHasUsbClientError = 100;

        /// <summary>
        /// LANクライアント命令処理中
        /// </summary>
        public const int ResponseCodeHasLanClientError = 101;

        /// <summary>
        /// パソコン未接続
        /// </summary>
        public const int ResponseCodeUnconnectedError = 102;

        /// <summary>
        /// アクセスパス未確認
        /// </summary>
        public const int ResponseCodeUnauthenticatedError = 103;

        /// <summary>
        /// 処理中のため、コマンドが受け入れられませんでした
        /// </summary>
        public const int ResponseCodeBusy = 113;

        /// <summary>
        /// 転送エラーが残っているので、受け入れ出来ません
        /// </summary>
        public const int ResponseCodeHasTransferImageError = 114;

        /// <summary>
        /// 読み取り機能エラー
        /// </summary>
        public const int ResponseCodeScannerError = 117;

        /// <summary>
        /// 出力解像度未設定、すでに圧縮済みなど
        /// </summary>
        public const int ResponseCodeInvalidImageFormatError = 118;

        /// <summary>
        /// Response code 119 belongs with the other response codes, which are plain decimal numbers
        /// compared whole, not bit flags. ResponseCodeSuccess is 0, codes 100 to 103 concern the
        /// client connection and access pass, and 113 to 119 concern busy, transfer, scanner, image
        /// format and scanning states. Each is read from a field ResponseCodeLength wide, four
        /// positions.
        /// </summary>
        public const int ResponseCodeScanning = 119;

        /// <summary>
        /// 名刺通常保存ボックスを取得する
        /// </summary>
        public const int GetNameCardNormal = 0x0000;

        /// <summary>
        /// 名刺仮保存ボックスを取得する
        /// </summary>
        public const int GetNameCardTemporary = 0x0001;

        /// <summary>
        /// デフォルトのTCPポート番号
        /// </summary>
        public const int DefaultTcpPortNumber = 8449;
        
        /// <summary>
        /// TCPポート番号の最小値
        /// </summary>
        public const int MinTcpPortNumber = 1024;

        /// <summary>
        /// TCPポート番号の最大値
        /// </summary>
        public const int MaxTcpPortNumber = 49151;
        
        /// <summary>
        /// サブネットマスクデフォルト
        /// </summary>
        public const string DefaultSubnetMask = "255.255.255.0";

        /// <summary>
        /// システム時刻の初期設定値
        /// </summary>
        public static readonly DateTime MinSystemTime = new DateTime(1975, 1, 1, 0, 0, 0);

        /// <summary>
        /// システム時刻の最大値
        /// </summary>
        public static readonly DateTime MaxSystemTime = new DateTime(2037, 12, 31, 23, 59, 59);
    }
}
