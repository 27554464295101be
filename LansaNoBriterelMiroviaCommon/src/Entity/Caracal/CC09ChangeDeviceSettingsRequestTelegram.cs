/*
 * Builds the request that either reads or changes one of the device's body settings. The caller
 * sets Item to an ItemCode value cast to int, plus whichever of DeviceName, DataCount and
 * FeedCounter the change needs. ToBinary then writes, after the header, the item code, the
 * fixed-width name slot, the data count and the feed counter, in that order. Every field is always
 * sent at its full width whatever Item says, so the request size never varies.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 本体設定変更要求(送信)通信データを表現するクラスです。
    /// 設定変更種類が GetSettings の場合は現在の設定を取得します。
    /// <para>データ部：設定変更種類(4) カラカルネーム(48) 履歴件数(2) 送り回数(2)</para>
    /// </summary>
    public class CC09ChangeDeviceSettingsRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// 設定変更種類を表します。
        /// </summary>
        public enum ItemCode
        {
            /// <summary>
            /// 現在の設定を取得
            /// </summary>
            GetSettings = CaracalIFConstants.CurrentSetting,
            /// <summary>
            /// デバイス名変更
            /// </summary>
            UpdateDeviceName = CaracalIFConstants.ChangeCaracalName,
            /// <summary>
            /// 履歴件数変更
            /// </summary>
            UpdateDataCount = CaracalIFConstants.ChangeDataSaveCount,
            /// <summary>
            /// 送り回数変更
            /// </summary>
            UpdateFeedCounter = CaracalIFConstants.ChangeFeedCounter,
        }

        /// <summary>
        /// カラカル製品 本体設定変更要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC09ChangeDeviceSettingsRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "09";
            // This is the sum of the four field widths. The same size is used for every item kind,
            // including GetSettings.
            this.DataSize = CaracalIFConstants.ChangeItemLength + CaracalIFConstants.DeviceNameLength
                + CaracalIFConstants.DataSaveCountLength + CaracalIFConstants.FeedCounterLength;
        }

        /// <summary>
        /// 設定変更種類を設定、取得します。
        /// </summary>
        public int Item { get; set; }

        /// <summary>
        /// カラカルネームを設定、取得します。
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 履歴件数を設定、取得します。
        /// </summary>
        public int DataCount { get; set; }

        /// <summary>
        /// 送り回数を設定、取得します。
        /// </summary>
        public int FeedCounter { get; set; }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToBinary()
        {
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            int offset = this.SetHeader(buf);
            // Item is a plain int, so an ItemCode value must be cast when assigned, and any int is
            // written as it stands.
            this.SetInt32(this.Item, buf, offset, CaracalIFConstants.ChangeItemLength);
            offset += CaracalIFConstants.ChangeItemLength;
            // The name occupies a fixed DeviceNameLength slot, so the offsets of the following
            // fields never depend on the name's actual length.
            this.SetString(this.DeviceName, buf, offset, CaracalIFConstants.DeviceNameLength);
            offset += CaracalIFConstants.DeviceNameLength;
            this.SetInt32(this.DataCount, buf, offset, CaracalIFConstants.DataSaveCountLength);
            offset += CaracalIFConstants.DataSaveCountLength;
            this.SetInt32(this.FeedCounter, buf, offset, CaracalIFConstants.FeedCounterLength);
            return buf;
        }
    }
}
