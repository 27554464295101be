/*
 * Builds the request that reads or changes the device's network settings. Item is a bit mask
 * naming the fields the device should apply, Enabled picks direct, automatic or disabled
 * addressing, and the port and three address strings carry the new values. ToBinary writes item,
 * enabled state and port as fixed-width integers, then address, mask and gateway through
 * SetIpAddress. Each field has its own fixed slot, so offsets never shift. All fields are written
 * on every request, even when Item selects only some of them or none.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 ネットワーク設定変更要求(送信)通信データを表現するクラスです。
    /// 設定変更種類が GetSettings の場合は現在の設定を取得します。
    /// <para>データ部：設定変更種類(4：変更する項目のビット) 設定有効状態(2) TCPポート番号(2) IPアドレス(4)
    /// サブネットマスク(4) デフォルトゲートウェイ(4)</para>
    /// </summary>
    public class CC11ChangeNetworkSettingsRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// 設定変更種類を表します。
        /// </summary>
        public enum ItemCode
        {
            /// <summary>
            /// 現在の設定を取得
            /// </summary>
            GetSettings = 0,
            /// <summary>
            /// すべての項目を変更
            /// </summary>
            UpdateSettings = CaracalIFConstants.NetworkSettingEnabled | CaracalIFConstants.NetworkSettingIpAddress
                | CaracalIFConstants.NetworkSettingSubnetMask | CaracalIFConstants.NetworkSettingTcpPortNumber
                | CaracalIFConstants.NetworkSettingGateway,
            /// <summary>
            /// 設定有効状態のみ変更
            /// </summary>
            DisabledByCmd = CaracalIFConstants.NetworkSettingEnabled,
        }

        /// <summary>
        /// 設定有効状態を表します。
        /// </summary>
        public enum EnabledStatus
        {
            /// <summary>
            /// 有効（直接入力）
            /// </summary>
            Enabled = CaracalIFConstants.EnableNetwork,
            /// <summary>
            /// 直接入力のアドレスを使わない（自動取得）
            /// </summary>
            DisabledByAddr = CaracalIFConstants.EnableNetworkGettingAuto,
            /// <summary>
            /// 無効
            /// </summary>
            DisabledByCmd = CaracalIFConstants.DisableNetwork,
        }

        /// <summary>
        /// カラカル製品 ネットワーク設定変更要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC11ChangeNetworkSettingsRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "11";
            // This is the sum of all six field widths, so the size is the same for every kind of
            // change.
            this.DataSize = CaracalIFConstants.ChangeItemLength + CaracalIFConstants.NetworkSettingEnabledLength
                + CaracalIFConstants.TcpPortNumberLength + CaracalIFConstants.IpAddressLength
                + CaracalIFConstants.SubnetMaskLength + CaracalIFConstants.GatewayLength;
            this.Ipv4 = "0.0.0.0";
            this.SubnetMask = "0.0.0.0";
            this.Gateway = "0.0.0.0";
        }

        /// <summary>
        /// 設定変更種類を設定、取得します。
        /// </summary>
        public int Item { get; set; }

        /// <summary>
        /// 設定有効状態を設定、取得します。
        /// </summary>
        public int Enabled { get; set; }

        /// <summary>
        /// TCPポート番号を設定、取得します。
        /// </summary>
        public int TcpPortNumber { get; set; }

        /// <summary>
        /// IPアドレスを設定、取得します。
        /// </summary>
        public string Ipv4 { get; set; }

        /// <summary>
        /// サブネットマスクを設定、取得します。
        /// </summary>
        public string SubnetMask { get; set; }

        /// <summary>
        /// デフォルトゲートウェイを設定、取得します。
        /// </summary>
        public string Gateway { get; set; }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToBinary()
        {
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            int offset = this.SetHeader(buf);
            // Item and Enabled are plain ints, so values from ItemCode and EnabledStatus must be
            // cast. For example, DisabledByCmd as an item sets only the enabled-state bit, while
            // UpdateSettings ORs all five field bits together and GetSettings sets none.
            this.SetInt32(this.Item, buf, offset, CaracalIFConstants.ChangeItemLength);
            offset += CaracalIFConstants.ChangeItemLength;
            this.SetInt32(this.Enabled, buf, offset, CaracalIFConstants.NetworkSettingEnabledLength);
            offset += CaracalIFConstants.NetworkSettingEnabledLength;
            this.SetInt32(this.TcpPortNumber, buf, offset, CaracalIFConstants.TcpPortNumberLength);
            offset += CaracalIFConstants.TcpPortNumberLength;
            // Address, mask and gateway each go into a fixed slot written by SetIpAddress. The
            // offset advances by each field's own length constant.
            this.SetIpAddress(this.Ipv4, buf, offset);
            offset += CaracalIFConstants.IpAddressLength;
            this.SetIpAddress(this.SubnetMask, buf, offset);
            offset += CaracalIFConstants.SubnetMaskLength;
            this.SetIpAddress(this.Gateway, buf, offset);
            return buf;
        }
    }
}
