/*
 * Parses the connect response. The body opens with a response code; only on success does it go on
 * to read the serial number, the four-part firmware version, the device name and two image
 * positions.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 接続応答(受信)通信データを表現するクラスです。
    /// <para>データ部：レスポンスコード(4) シリアル番号(20) ファームウェアバージョン(4：1バイトずつ 主.副.ビルド.リビジョン)
    /// カラカルネーム(48) 前端面画像位置mm(2) 背面画像位置mm(2)</para>
    /// <para>結果が0以外の場合、データ部は結果だけです。</para>
    /// </summary>
    [Serializable]
    public class CC02ConnectResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 接続応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC02ConnectResponseTelegram(byte[] bin)
            : base(bin)
        {
            int offset = CaracalIFConstants.HeaderLength;
            this.ResponseCode = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
            offset += CaracalIFConstants.ResponseCodeLength;
            // Returning early avoids reading past the end of a short error reply. In that case
            // SerialNumber, FwVersion and DeviceName stay null and both positions stay 0.
            if (this.ResponseCode != CaracalIFConstants.ResponseCodeSuccess)
            {
                return;
            }
            this.SerialNumber = this.GetString(bin, offset, CaracalIFConstants.SerialNumberLength);
            offset += CaracalIFConstants.SerialNumberLength;
            // Each byte is one version part, taken in order, so 01 02 00 05 gives version 1.2.0.5.
            this.FwVersion = new Version(bin[offset], bin[offset + 1], bin[offset + 2], bin[offset + 3]);
            offset += CaracalIFConstants.FwVersionLength;
            this.DeviceName = this.GetString(bin, offset, CaracalIFConstants.DeviceNameLength);
            offset += CaracalIFConstants.DeviceNameLength;
            // Both positions are 2-byte little-endian values read back to back, so 2C 01 gives
            // 300.
            this.FrontImagePosition = this.GetInt32(bin, offset, 2);
            offset += 2;
            this.BackImagePosition = this.GetInt32(bin, offset, 2);
        }

        /// <summary>
        /// 応答結果を取得します。
        /// </summary>
        public int ResponseCode { get; private set; }

        /// <summary>
        /// シリアル番号を取得します。
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// ファームウェアバージョンを取得します。
        /// </summary>
        public Version FwVersion { get; private set; }

        /// <summary>
        /// カラカルネームを取得します。
        /// </summary>
        public string DeviceName { get; private set; }

        /// <summary>
        /// 本体トレイの前端面画像位置(mm)を取得します。
        /// </summary>
        public int FrontImagePosition { get; private set; }

        /// <summary>
        /// 本体トレイの背面画像位置(mm)を取得します。
        /// </summary>
        public int BackImagePosition { get; private set; }
    }
}
