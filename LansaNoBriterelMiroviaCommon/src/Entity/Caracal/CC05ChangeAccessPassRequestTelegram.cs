/*
 * Builds the request that changes the device's access pass: a header with command number 05,
 * followed by the new pass as a fixed-width, zero-padded UTF-8 field.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 アクセスパス変更要求(送信)通信データを表現するクラスです。
    /// <para>データ部：新アクセスパス(20)</para>
    /// </summary>
    public class CC05ChangeAccessPassRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 アクセスパス変更要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC05ChangeAccessPassRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "05";
            // DataSize sets both the header's size field and the buffer length in ToBinary, so it
            // must match the width of the pass field.
            this.DataSize = CaracalIFConstants.AccessPassLength;
        }

        /// <summary>
        /// 新しいアクセスパスを設定、取得します。
        /// </summary>
        public string NewAccessPass { get; set; }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToBinary()
        {
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            int offset = this.SetHeader(buf);
            // Null is sent as all zero bytes, and text longer than the field is truncated. The
            // property name contains AccessPass, so the base ToString masks it.
            this.SetString(this.NewAccessPass, buf, offset, CaracalIFConstants.AccessPassLength);
            return buf;
        }
    }
}
