/*
 * Builds the access-pass authentication request: a header with command number 03, followed by the
 * access pass as a fixed-width, zero-padded UTF-8 field.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 アクセスパス認証要求(送信)通信データを表現するクラスです。
    /// <para>データ部：アクセスパス(20)</para>
    /// </summary>
    public class CC03AuthAccessPassRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 アクセスパス認証要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC03AuthAccessPassRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "03";
            // DataSize both fills the header's size field and sizes the buffer allocated in
            // ToBinary, so it must equal the width of the field written there.
            this.DataSize = CaracalIFConstants.AccessPassLength;
        }

        /// <summary>
        /// 認証に使用するアクセスパスを設定、取得します。
        /// </summary>
        public string AccessPass { get; set; }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToBinary()
        {
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            int offset = this.SetHeader(buf);
            // A null AccessPass is sent as all zero bytes, and longer text is truncated. Because
            // the property name contains AccessPass, the base ToString masks it.
            this.SetString(this.AccessPass, buf, offset, CaracalIFConstants.AccessPassLength);
            return buf;
        }
    }
}
