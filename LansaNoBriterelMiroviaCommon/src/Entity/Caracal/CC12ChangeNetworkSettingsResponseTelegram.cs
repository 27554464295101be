/*
 * Parses the reply to a network-settings request, which returns the settings as they stand after
 * any change. After reading the result code it stops on anything but success. Otherwise it reads
 * the enabled state, TCP port and three addresses in the same order and widths the request uses.
 * After a failed reply, Exchange and TcpPortNumber stay zero and the address strings stay null.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 ネットワーク設定変更応答(受信)通信データを表現するクラスです。変更後の設定を返します。
    /// <para>データ部：結果(4) 設定有効状態(2：0 無効、1 直接入力、3 自動取得) TCPポート番号(2) IPアドレス(4)
    /// サブネットマスク(4) デフォルトゲートウェイ(4)</para>
    /// <para>結果が0以外の場合、データ部は結果だけです。</para>
    /// </summary>
    [Serializable]
    public class CC12ChangeNetworkSettingsResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 ネットワーク設定変更応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC12ChangeNetworkSettingsResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            this.Result = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
            offset += CaracalIFConstants.ResponseCodeLength;
            if (this.Result != CaracalIFConstants.ResponseCodeSuccess)
            {
                return;
            }
            // Exchange holds the enabled-state code: per the class summary, 0 is disabled, 1 is
            // direct input and 3 is automatic.
            this.Exchange = this.GetInt32(bin, offset, CaracalIFConstants.NetworkSettingEnabledLength);
            offset += CaracalIFConstants.NetworkSettingEnabledLength;
            this.TcpPortNumber = this.GetInt32(bin, offset, CaracalIFConstants.TcpPortNumberLength);
            offset += CaracalIFConstants.TcpPortNumberLength;
            // GetIpAddress turns each fixed-width address field into a string. The mask and
            // gateway use the same reader at the next two slots.
            this.Ipv4 = this.GetIpAddress(bin, offset);
            offset += CaracalIFConstants.IpAddressLength;
            this.SubnetMask = this.GetIpAddress(bin, offset);
            offset += CaracalIFConstants.SubnetMaskLength;
            this.Gateway = this.GetIpAddress(bin, offset);
        }

        /// <summary>
        /// 結果を取得します。
        /// </summary>
        public int Result { get; private set; }

        /// <summary>
        /// 設定有効状態を取得します。
        /// </summary>
        public int Exchange { get; private set; }

        /// <summary>
        /// TCPポート番号を取得します。
        /// </summary>
        public int TcpPortNumber { get; private set; }

        /// <summary>
        /// IPアドレスを取得します。
        /// </summary>
        public string Ipv4 { get; private set; }

        /// <summary>
        /// 表示用のIPアドレスを取得します。
        /// </summary>
        public string FormattedIpAddress
        {
            // Returns Ipv4 unchanged, so it is null when the result was not success.
            get { return this.Ipv4; }
        }

        /// <summary>
        /// サブネットマスクを取得します。
        /// </summary>
        public string SubnetMask { get; private set; }

        /// <summary>
        /// デフォルトゲートウェイを取得します。
        /// </summary>
        public string Gateway { get; private set; }
    }
}
