/*
 * Builds the command-99 telegram, whose data part is the fixed string
 * CaracalIFConstants.SearchRequestIdentify written into a field of SearchRequestIdentifyLength
 * bytes. The constructor fixes the size, so ToBinary needs nothing set before it is called.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 探索要求(送信)通信データを表現するクラスです。UDP で送信します。
    /// <para>データ部：一致識別文字列 "REQUEST"(8)</para>
    /// </summary>
    public class CC99SearchRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 探索要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC99SearchRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "99";
            // The data part is exactly the identifier field, so ToBinary allocates header length
            // plus this length.
            this.DataSize = CaracalIFConstants.SearchRequestIdentifyLength;
        }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToBinary()
        {
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            int offset = this.SetHeader(buf);
            // The identifier is written at the offset SetHeader returns, directly after the
            // header.
            this.SetString(CaracalIFConstants.SearchRequestIdentify, buf, offset, CaracalIFConstants.SearchRequestIdentifyLength);
            return buf;
        }
    }
}
