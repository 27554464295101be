/*
 * Provides the shared request and reply logic for talking to a device controller over a link that
 * derived classes supply through Connect, Disconnect, Connected, Send and Receive. Each public
 * request method locks the instance and throws if there is no connection. It then builds one
 * request telegram and passes it to SendRequest with the command number the reply must carry, plus
 * timeout and retry settings from AppSettings. SendRequest sends the bytes, polls Receive until a
 * matching telegram arrives or time runs out, retries, and calls Disconnect when every attempt
 * fails or throws. A null from any request method therefore means no matching reply arrived in
 * time or the link dropped while waiting.
 */
using System;
using System.Net.Sockets;
using System.IO;
using LansaNo.Briterel.MiroviaCommon.Util;
using Microsoft.VisualBasic;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Model.Daemon
{
    /// <summary>
    /// The protected fields hold the link's identity, and the forceInitialize flag is the only
    /// state this class changes itself, and only inside ForceInitialize.
    /// </summary>
    public abstract class BaseCaracalIF
    {
        #region フィールド

        /// <summary>
        /// 強制初期化モードフラグ
        /// </summary>
        protected bool forceInitialize = false;

        /// <summary>
        /// シリアル番号フィールド
        /// </summary>
        protected string serialNumber = string.Empty;

        /// <summary>
        /// IPアドレスフィールド
        /// </summary>
        protected string ipAddress;

        /// <summary>
        /// TCP接続用ポート番号フィールド
        /// </summary>
        protected int tcpPort;

        #endregion フィールド

        #region プロパティ

        /// <summary>
        /// シリアル番号プロパティ
        /// </summary>
        public string SerialNumber
        {
            // These three properties are read-only here; serialNumber, ipAddress and tcpPort are
            // never assigned in this class, so derived classes set them, and until then they read
            // as an empty string, null and 0.
            get
            {
                return this.serialNumber;
            }
        }

        /// <summary>
        /// IPアドレスプロパティ
        /// </summary>
        public string IpAddress
        {
            get
            {
                return this.ipAddress;
            }
        }

        /// <summary>
        /// TCP接続用ポート番号プロパティ
        /// </summary>
        public int TcpPort
        {
            get
            {
                return this.tcpPort;
            }
        }

        /// <summary>
        /// ロガー名を取得します。
        /// </summary>
        public abstract string LoggerName
        {
            // Every log call in this class looks up its logger by this name, so each derived class
            // decides where request and reply traffic, bad telegrams and timeouts are written.
            get;
        }

        /// <summary>
        /// 本体名を取得または設定します。
        /// </summary>
        public string DeviceName
        {
            // No method in this class fills DeviceName, FwVersion or the two image positions; the
            // settings replies are handed back to callers, who decide what to store here.
            get;
            set;
        }

        /// <summary>
        /// 本体のファームウェアバージョンを取得または設定します。
        /// 本体から読み込むのはVersionオブジェクトじゃなく、バージョン文字列なので、
        /// プログラム内でVersionオブジェクトに変換して保持する際に必要。
        /// </summary>
        public Version FwVersion
        {
            get;
            set;
        }

        /// <summary>
        /// 本体トレイの前端面画像位置を取得または設定します。(mm)
        /// </summary>
        public int FrontImagePosition
        {
            get;
            set;
        }

        /// <summary>
        /// 本体トレイの背面画像位置を取得または設定します。(mm)
        /// </summary>
        public int BackImagePosition
        {
            get;
            set;
        }

        /// <summary>
        /// USB接続か否かを取得します。
        /// </summary>
        public abstract bool IsUsb
        {
            // Not read anywhere in this class; it reports which kind of link a derived class
            // implements.
            get;
        }

        /// <summary>
        /// 接続状態かどうかを取得します。
        /// </summary>
        public abstract bool Connected
        {
            // Checked before every request, before each send attempt, and after each 10 ms poll in
            // SendRequest; if it turns false while waiting, SendRequest returns null at once
            // without calling Disconnect.
            get;
        }

        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 本体コントーラと接続します。
        /// </summary>
        /// <returns></returns>
        public abstract CC02ConnectResponseTelegram Connect();

        /// <summary>
        /// 本体コントーラとの接続を切断します。
        /// </summary>
        public abstract void Disconnect();

        /// <summary>
        /// アクセスパス認証要求電文を送信します。
        /// </summary>
        /// <param name="accessPass">認証に使用するアクセスパス</param>
        /// <returns>応答電文。未受信かつタイムアウトした場合はnull。</returns>
        public virtual CC04AuthAccessPassResponseTelegram AuthAccessPass(string accessPass)
        {
            // Locking the instance serializes this request with every other request method;
            // replies are matched only by command number, so this stops two callers from
            // interleaving telegrams and taking each other's replies.
            lock (this)
            {
                // A missing connection throws InvalidOperationException instead of returning null,
                // so callers can tell "never connected" apart from "no reply in time".
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC03AuthAccessPassRequestTelegram requestTelegram = new CC03AuthAccessPassRequestTelegram();
                requestTelegram.AccessPass = accessPass;

                //送信
                CC04AuthAccessPassResponseTelegram responseTelegram = (CC04AuthAccessPassResponseTelegram)this.SendRequest(requestTelegram, "04", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    // Before returning null, SendRequest has either seen the link drop or called
                    // Disconnect itself, so the caller must reconnect before sending another
                    // request.
                    CaracalLogger.GetLogger(this.LoggerName).Error("アクセスパス認証要求タイムアウト。");
                    return null;
                }

                // A reply can arrive and still carry the unconnected error code; the link is then
                // closed here, but the telegram is still returned so the caller can read
                // AuthResult.
                if (responseTelegram.AuthResult == CaracalIFConstants.ResponseCodeUnconnectedError)
                {
                    this.Disconnect();
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// アクセスパス変更要求電文を送信します。
        /// </summary>
        /// <param name="newAccessPass">新アクセスパス</param>
        /// <returns>応答電文。未受信かつタイムアウトした場合はnull。</returns>
        public virtual CC06ChangeAccessPassResponseTelegram ChangeAccessPass(string newAccessPass)
        {
            // Unlike AuthAccessPass, a received reply is returned without its content being
            // checked, so no result code in it causes a disconnect here.
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC05ChangeAccessPassRequestTelegram requestTelegram = new CC05ChangeAccessPassRequestTelegram();
                requestTelegram.NewAccessPass = newAccessPass;

                //送信 本体から応答が来るまで待つ
                CC06ChangeAccessPassResponseTelegram responseTelegram = (CC06ChangeAccessPassResponseTelegram)this.SendRequest(requestTelegram, "06", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("アクセスパス変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 時刻設定変更要求を送信します。
        /// </summary>
        /// <param name="newDateTime">新しい時刻</param>
        /// <returns></returns>
        public virtual CC08ChangeSystemTimeResponseTelegram ChangeSystemTime(DateTime newDateTime)
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC07ChangeSystemTimeRequestTelegram requestTelegram = new CC07ChangeSystemTimeRequestTelegram();
                // Only the fields down to seconds are copied; milliseconds and DateTime.Kind are
                // dropped and no time-zone conversion is done. For example, a value of
                // 10:15:30.900 is sent as hour 10, minute 15, second 30.
                requestTelegram.Year = newDateTime.Year;
                requestTelegram.Month = newDateTime.Month;
                requestTelegram.Day = newDateTime.Day;
                requestTelegram.Hour = newDateTime.Hour;
                requestTelegram.Minute = newDateTime.Minute;
                requestTelegram.Second = newDateTime.Second;

                //送信 本体から応答が来るまで待つ
                CC08ChangeSystemTimeResponseTelegram responseTelegram = (CC08ChangeSystemTimeResponseTelegram)this.SendRequest(requestTelegram, "08", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("時刻設定変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 現在の本体の設定情報を取得する要求を送信します。
        /// </summary>
        /// <returns></returns>
        public virtual CC10ChangeDeviceSettingsResponseTelegram GetDeviceSettings()
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC09ChangeDeviceSettingsRequestTelegram requestTelegram = new CC09ChangeDeviceSettingsRequestTelegram();
                // GetDeviceSettings, ChangeDeviceName, ChangeDataSaveCount and ChangeFeedCounter
                // all send this same request type and wait for reply 10; Item alone picks the
                // operation, and each method fills only the one field that operation uses.
                requestTelegram.Item = (int)CC09ChangeDeviceSettingsRequestTelegram.ItemCode.GetSettings;

                //送信 本体から応答が来るまで待つ
                CC10ChangeDeviceSettingsResponseTelegram responseTelegram = (CC10ChangeDeviceSettingsResponseTelegram)this.SendRequest(requestTelegram, "10", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("本体設定変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 本体の機器名の変更要求を送信します。
        /// </summary>
        /// <param name="deviceName">新しい機器名</param>
        /// <returns></returns>
        public virtual CC10ChangeDeviceSettingsResponseTelegram ChangeDeviceName(string deviceName)
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC09ChangeDeviceSettingsRequestTelegram requestTelegram = new CC09ChangeDeviceSettingsRequestTelegram();
                requestTelegram.Item = (int)CC09ChangeDeviceSettingsRequestTelegram.ItemCode.UpdateDeviceName;
                // The name is passed on unchecked; any length or character limit is left to the
                // telegram encoding or the device.
                requestTelegram.DeviceName = deviceName;

                //送信 本体から応答が来るまで待つ
                CC10ChangeDeviceSettingsResponseTelegram responseTelegram = (CC10ChangeDeviceSettingsResponseTelegram)this.SendRequest(requestTelegram, "10", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("本体設定変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 本体の読込/印刷応答データ件数の変更要求を送信します。
        /// </summary>
        /// <param name="dataSaveCount">件数</param>
        /// <returns></returns>
        public virtual CC10ChangeDeviceSettingsResponseTelegram ChangeDataSaveCount(int dataSaveCount)
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC09ChangeDeviceSettingsRequestTelegram requestTelegram = new CC09ChangeDeviceSettingsRequestTelegram();
                requestTelegram.Item = (int)CC09ChangeDeviceSettingsRequestTelegram.ItemCode.UpdateDataCount;
                // No range check is made, so zero, negative or very large counts go to the device
                // as given.
                requestTelegram.DataCount = dataSaveCount;

                //送信 本体から応答が来るまで待つ
                CC10ChangeDeviceSettingsResponseTelegram responseTelegram = (CC10ChangeDeviceSettingsResponseTelegram)this.SendRequest(requestTelegram, "10", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("本体設定変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 本体の送り量積算値の変更要求を送信します。
        /// </summary>
        /// <param name="feedCounter">送り量積算値</param>
        /// <returns></returns>
        public virtual CC10ChangeDeviceSettingsResponseTelegram ChangeFeedCounter(int feedCounter)
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC09ChangeDeviceSettingsRequestTelegram requestTelegram = new CC09ChangeDeviceSettingsRequestTelegram();
                requestTelegram.Item = (int)CC09ChangeDeviceSettingsRequestTelegram.ItemCode.UpdateFeedCounter;
                // As with the data count, the feed total is forwarded without validation.
                requestTelegram.FeedCounter = feedCounter;

                //送信 本体から応答が来るまで待つ
                CC10ChangeDeviceSettingsResponseTelegram responseTelegram = (CC10ChangeDeviceSettingsResponseTelegram)this.SendRequest(requestTelegram, "10", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("本体設定変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 現在のネットワーク設定情報を取得する要求を送信します。
        /// </summary>
        /// <returns></returns>
        public virtual CC12ChangeNetworkSettingsResponseTelegram GetNetworkSettings()
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC11ChangeNetworkSettingsRequestTelegram requestTelegram = new CC11ChangeNetworkSettingsRequestTelegram();
                requestTelegram.Item = (int)CC11ChangeNetworkSettingsRequestTelegram.ItemCode.GetSettings;
                requestTelegram.Enabled = 0;
                requestTelegram.TcpPortNumber = 0;
                requestTelegram.Ipv4 = "0.0.0.0";
                requestTelegram.SubnetMask = "0.0.0.0";
                requestTelegram.Gateway = "0.0.0.0";

                //送信 本体から応答が来るまで待つ
                CC12ChangeNetworkSettingsResponseTelegram responseTelegram = (CC12ChangeNetworkSettingsResponseTelegram)this.SendRequest(requestTelegram, "12", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("ネットワーク設定変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// ネットワーク設定を有効にする要求を送信します。
        /// </summary>
        /// <param name="tcpPortNumber">TCP/IP通信用ポート番号。1024から49151まで。</param>
        /// <param name="address">IPアドレス 0.0.0.0は不可。</param>
        /// <param name="subnetMask">サブネットマスク 0.0.0.0は不可。</param>
        /// <param name="defaultGateway">デフォルトゲートウェイ(0.0.0.0可能)</param>
        /// <returns></returns>
        public virtual CC12ChangeNetworkSettingsResponseTelegram EnableNetworkSettings(int tcpPortNumber, string address, string subnetMask, string defaultGateway)
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC11ChangeNetworkSettingsRequestTelegram requestTelegram = new CC11ChangeNetworkSettingsRequestTelegram();
                requestTelegram.Item = (int)CC11ChangeNetworkSettingsRequestTelegram.ItemCode.UpdateSettings;
                requestTelegram.Enabled = address != "0.0.0.0" ? (int)CC11ChangeNetworkSettingsRequestTelegram.EnabledStatus.Enabled : (int)CC11ChangeNetworkSettingsRequestTelegram.EnabledStatus.DisabledByAddr;
                requestTelegram.TcpPortNumber = tcpPortNumber;
                requestTelegram.Ipv4 = address;
                requestTelegram.SubnetMask = subnetMask;
                requestTelegram.Gateway = defaultGateway;

                //送信 本体から応答が来るまで待つ
                CC12ChangeNetworkSettingsResponseTelegram responseTelegram = (CC12ChangeNetworkSettingsResponseTelegram)this.SendRequest(requestTelegram, "12", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("ネットワーク設定変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// ネットワーク設定を無効にする要求を送信します。
        /// </summary>
        /// <returns></returns>
        public virtual CC12ChangeNetworkSettingsResponseTelegram DisableNetworkSettings()
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC11ChangeNetworkSettingsRequestTelegram requestTelegram = new CC11ChangeNetworkSettingsRequestTelegram();
                // Only Item and Enabled are set; the port and address fields keep whatever values
                // the telegram's constructor gives them.
                requestTelegram.Item = (int)CC11ChangeNetworkSettingsRequestTelegram.ItemCode.DisabledByCmd;
                requestTelegram.Enabled = (int)CC11ChangeNetworkSettingsRequestTelegram.EnabledStatus.DisabledByCmd;

                //送信 本体から応答が来るまで待つ
                CC12ChangeNetworkSettingsResponseTelegram responseTelegram = (CC12ChangeNetworkSettingsResponseTelegram)this.SendRequest(requestTelegram, "12", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("ネットワーク設定変更要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 本体に格納されているデータ件数などの取得要求を行います。
        /// </summary>
        /// <returns></returns>
        public virtual CC14GetStatusResponseTelegram GetStatus()
        {
            // The request has no parameters, so the expected reply number 14 is all that ties the
            // answer to it.
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC13GetStatusRequestTelegram requestTelegram = new CC13GetStatusRequestTelegram();

                //送信 本体から応答が来るまで待つ
                CC14GetStatusResponseTelegram responseTelegram = (CC14GetStatusResponseTelegram)this.SendRequest(requestTelegram, "14", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("ステータス取得要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 本体に格納されているエラーログの取得要求を送信します。
        /// </summary>
        /// <returns></returns>
        public virtual CC16GetErrorLogResponseTelegram GetErrorLog()
        {
            // Like GetStatus, this request has no parameters, and only the expected reply number
            // 16 matches the answer to it.
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC15GetErrorLogRequestTelegram requestTelegram = new CC15GetErrorLogRequestTelegram();

                //送信 本体から応答が来るまで待つ
                CC16GetErrorLogResponseTelegram responseTelegram = (CC16GetErrorLogResponseTelegram)this.SendRequest(requestTelegram, "16", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("エラーログ取得要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 本体に格納されている名刺画像ファイルの取得要求を送信します。
        /// </summary>
        /// <param name="getMethod">取得方法 0:新規取得 1:再送出力取得</param>
        /// <param name="index">取得対象応答データ件数の取得位置 0:先頭 0以外:指定位置件目</param>
        /// <returns></returns>
        public virtual CC18GetNameCardImageResponseTelegram GetNameCardImage(int getMethod, int index)
        {
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC17GetNameCardImageRequestTelegram requestTelegram = new CC17GetNameCardImageRequestTelegram();
                // Both values go to the device unchecked, so the meanings in the parameter notes
                // hold only as far as the caller keeps to them.
                requestTelegram.GetMethod = getMethod;
                requestTelegram.Index = index;

                //送信 本体から応答が来るまで待つ
                CC18GetNameCardImageResponseTelegram responseTelegram = (CC18GetNameCardImageResponseTelegram)this.SendRequest(requestTelegram, "18", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("名刺画像取得要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }


        /// <summary>
        /// 本体の初期化要求を送信します。
        /// </summary>
        /// <returns></returns>
        public virtual CC25InitializeDeviceResponseTelegram InitializeDevice()
        {
            // Needs an open connection and throws without one; ForceInitialize below is the
            // variant that drops and reopens the link first.
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC24InitializeDeviceRequestTelegram requestTelegram = new CC24InitializeDeviceRequestTelegram();

                //送信 本体から応答が来るまで待つ
                CC25InitializeDeviceResponseTelegram responseTelegram = (CC25InitializeDeviceResponseTelegram)this.SendRequest(requestTelegram, "25", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("本体初期化要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// 強制的に本体を初期化を行います。
        /// 印刷データ・表示データ・待避画像データがすべて消去され、送り量積算値がクリアら、
        /// 機器名・時刻設定・アクセスパスが初期値に戻ります。
        /// </summary>
        /// <returns></returns>
        public CC25InitializeDeviceResponseTelegram ForceInitialize()
        {
            // The instance monitor is re-entrant, so InitializeDevice can lock this same instance
            // again while this lock is held without deadlocking.
            lock (this)
            {
                //強制初期化モードで切断を行います
                this.forceInitialize = true;
                // The flag is true only while this one Disconnect call runs, so an overriding
                // Disconnect can read it; the finally clears it even if Disconnect throws, and
                // later disconnects run in normal mode.
                try
                {
                    this.Disconnect();
                }
                finally
                {
                    this.forceInitialize = false;
                }

                //本体と接続
                CC02ConnectResponseTelegram connectResponse = this.Connect();
                // If Connect returns null, the sequence stops: Disconnect is called and null is
                // returned, the same result callers get from a timed-out request.
                if (connectResponse == null)
                {
                    this.Disconnect();
                    return null;
                }

                //本体初期化要求
                CC25InitializeDeviceResponseTelegram initResponse = this.InitializeDevice();
                // If Connect replied but Connected is still false, InitializeDevice throws
                // InvalidOperationException. A null here means the initialize reply never came.
                // Both null paths of this method end with a Disconnect call.
                if (initResponse == null)
                {
                    this.Disconnect();
                    return null;
                }

                return initResponse;
            }
        }

        /// <summary>
        /// ファームウェア取得開始要求を送信します。
        /// </summary>
        /// <returns></returns>
        public virtual CC27StartFirmwareUpdateResponseTelegram StartFirmwareUpdate()
        {
            // Uses the normal per-attempt timeout but the firmware retry count, so the number of
            // attempts can differ from that of the other requests.
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC26StartFirmwareUpdateRequestTelegram requestTelegram = new CC26StartFirmwareUpdateRequestTelegram();

                //送信 本体から応答が来るまで待つ
                CC27StartFirmwareUpdateResponseTelegram responseTelegram = (CC27StartFirmwareUpdateResponseTelegram)this.SendRequest(requestTelegram, "27", AppSettings.CaracalRequestTimeoutSecond, AppSettings.CaracalFirmwareRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("ファームウェア更新開始要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }

        /// <summary>
        /// ファームウェアファイル送信要求を送信します。
        /// </summary>
        /// <returns></returns>
        public virtual CC29SendFirmwareFileResponseTelegram SendFirmwareFile(string fileName)
        {
            // Both the timeout and the retry count come from the firmware settings, so the wait
            // for this transfer is set apart from ordinary requests.
            lock (this)
            {
                if (this.Connected == false)
                {
                    throw new InvalidOperationException("接続していない");
                }

                //送信電文を組み立てます
                CC28SendFirmwareFileRequestTelegram requestTelegram = new CC28SendFirmwareFileRequestTelegram();
                // The whole file is read into memory before anything is sent. A missing or
                // unreadable file throws here, outside SendRequest, so that exception does not
                // cause the disconnect that SendRequest does on its own failures.
                requestTelegram.FileData = File.ReadAllBytes(fileName);

                //送信 本体から応答が来るまで待つ
                CC29SendFirmwareFileResponseTelegram responseTelegram = (CC29SendFirmwareFileResponseTelegram)this.SendRequest(requestTelegram, "29", AppSettings.CaracalFirmwareRequestTimeoutSecond, AppSettings.CaracalFirmwareRequestRetryCount);
                //指定時間内に応答がなかったら
                if (responseTelegram == null)
                {
                    CaracalLogger.GetLogger(this.LoggerName).Error("ファームウェアファイル送信要求タイムアウト。");
                    return null;
                }

                return responseTelegram;
            }
        }


        /// <summary>
        /// 要求への応答を待つ処理を行います。
        /// </summary>
        /// <param name="requestTelegram"></param>
        /// <param name="responseCommandNumber"></param>
        /// <returns></returns>
        public virtual BaseCaracalTelegram SendRequest(BaseCaracalTelegram requestTelegram, string responseCommandNumber, int timeoutSecond, int retryCount)
        {
            // This method takes no lock itself; the request methods call it while holding the
            // instance lock, and a direct caller needs the same lock to stop a concurrent request
            // from taking its reply.
            try
            {
                //応答を待つ
                for (int i = 0; i <= retryCount; i++)
                {
                    // The loop makes retryCount + 1 attempts. With retryCount 2 and timeoutSecond
                    // 2 there are up to three sends, each followed by its own 2-second wait, so
                    // about 6 seconds pass before giving up. A negative retryCount skips the loop,
                    // and nothing is sent.
                    if (!this.Connected)
                        return null;

                    // Each attempt logs and re-sends the same request, so a retried request
                    // appears several times in the log.
                    CaracalLogger.GetLogger(this.LoggerName).Info("送信電文：\r\n" + requestTelegram.ToString());
                    this.Send(requestTelegram.ToBinary());

                    BaseCaracalTelegram responseTelegram = null;

                    // The wait window restarts for each attempt and is measured with DateTime.Now.
                    // The check runs only between polls, so a Receive that blocks can stretch an
                    // attempt past timeoutSecond. With timeoutSecond 0 the poll loop is skipped,
                    // and the attempt ends without reading anything.
                    DateTime startTime = DateTime.Now;
                    while ((DateTime.Now - startTime).TotalMilliseconds < timeoutSecond * 1000)
                    {
                        byte[] receivedBin = this.Receive();

                        // An empty array means nothing has arrived yet; the loop sleeps and polls
                        // again.
                        if (receivedBin.Length > 0)
                        {
                            // Each non-empty buffer is parsed as one telegram. One with the wrong
                            // identifier or command number is logged and thrown away, and waiting
                            // goes on within the same window instead of starting a new attempt.
                            BaseCaracalTelegram receivedTelegram = BaseCaracalTelegram.FromBinary(receivedBin);

                            CaracalLogger.GetLogger(this.LoggerName).Info("受信電文：\r\n" + receivedTelegram.ToString());

                            //コマンド識別子が不正
                            if (receivedTelegram.CommandId != CaracalIFConstants.CaracalCommandId)
                            {
                                CaracalLogger.GetLogger(this.LoggerName).Error("コマンド識別子不正(" + receivedTelegram.CommandId + ")");
                            }
                            //コマンド番号が求める内容ではない
                            else if (receivedTelegram.CommandNumber != responseCommandNumber)
                            {
                                CaracalLogger.GetLogger(this.LoggerName).Error("コマンド番号不正(" + receivedTelegram.CommandNumber + ")");
                            }
                            //受信完了
                            else
                            {
                                // The break leaves only the polling loop; the check after it
                                // returns the telegram.
                                responseTelegram = receivedTelegram;
                                break;
                            }
                        }

                        // The 10 ms sleep limits the polling rate, so a 5-second window makes at
                        // most about 500 Receive calls.
                        System.Threading.Thread.Sleep(10);

                        // If the link drops while waiting, the request ends with null at once,
                        // without the Disconnect call below.
                        if (!this.Connected)
                            return null;
                    }

                    //今回は応答あった場合
                    if (responseTelegram != null)
                    {
                        return responseTelegram;
                    }

                    //リトライしない場合 あるいはリトライ回数終了ならば応答がなくても抜ける
                    if (retryCount <= 0)
                    {
                        // Reached only when retryCount is 0, after the single attempt; for
                        // positive counts the for condition alone ends the loop.
                        break;
                    }
                }

                // After every attempt has timed out, the link is closed unless the expected reply
                // number is "31"; in that case the connection stays open and only null is
                // returned.
                if (responseCommandNumber != "31")
                {
                    this.Disconnect();
                }

                return null;
            }
            catch
            {
                // Any exception from Send, Receive, parsing or logging closes the link under the
                // same "31" rule and is then rethrown unchanged to the caller.
                if (responseCommandNumber != "31")
                {
                    this.Disconnect();
                }
                throw;
            }
        }

        /// <summary>
        /// ヘッダーフォーマット変更通知への応答を行います。
        /// </summary>
        /// <param name="responseTelegram"></param>
        public virtual void SendResponse(BaseCaracalTelegram responseTelegram)
        {
            // Sends a telegram without waiting for a reply and without taking the instance lock.
            // With no connection, the telegram is dropped silently instead of throwing as the
            // request methods do. Logging here is at Debug level, not Info as for requests.
            if (!this.Connected)
                return;

            CaracalLogger.GetLogger(this.LoggerName).Debug("送信電文：\r\n" + responseTelegram.ToString());

            this.Send(responseTelegram.ToBinary());
        }

        #endregion メソッド

        #region 抽象メソッド

        /// <summary>
        /// データの送信を行います。
        /// </summary>
        /// <param name="bin"></param>
        protected abstract void Send(byte[] bin);

        /// <summary>
        /// データを取得します。
        /// </summary>
        /// <returns></returns>
        protected abstract byte[] Receive();

        #endregion 抽象メソッド
    }
}
