/*
 * Parses the reply to a body-settings request, which returns the settings after the change. The
 * result code is always read. Only when it equals the success constant does the constructor go on
 * to read the device name and data count; otherwise they stay null and zero.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 本体設定変更応答(受信)通信データを表現するクラスです。変更後の設定を返します。
    /// <para>データ部：本体設定変更結果(4) カラカルネーム(48) 履歴件数(2)</para>
    /// <para>結果が0以外の場合、データ部は結果だけです。</para>
    /// </summary>
    [Serializable]
    public class CC10ChangeDeviceSettingsResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 本体設定変更応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC10ChangeDeviceSettingsResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            // The width of this result field comes from DeviceSettingsResultLength, not from the
            // ResponseCodeLength that the other replies use.
            this.Result = this.GetInt32(bin, offset, CaracalIFConstants.DeviceSettingsResultLength);
            offset += CaracalIFConstants.DeviceSettingsResultLength;
            if (this.Result != CaracalIFConstants.ResponseCodeSuccess)
            {
                // On failure the reply holds only the result, so nothing past it is read.
                return;
            }
            this.DeviceName = this.GetString(bin, offset, CaracalIFConstants.DeviceNameLength);
            offset += CaracalIFConstants.DeviceNameLength;
            this.DataCount = this.GetInt32(bin, offset, CaracalIFConstants.DataSaveCountLength);
        }

        /// <summary>
        /// 本体設定変更結果を取得します。
        /// </summary>
        public int Result { get; private set; }

        /// <summary>
        /// カラカルネームを取得します。
        /// </summary>
        public string DeviceName { get; private set; }

        /// <summary>
        /// 履歴件数を取得します。
        /// </summary>
        public int DataCount { get; private set; }
    }
}
