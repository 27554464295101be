/*
 * Builds the name-card image request, writing GetMethod and Index after the header as two
 * fixed-width integers. Per the class summary, method 0 asks for the next read image and method 1
 * for a saved one, with Index counting saved images from 1.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 名刺画像取得要求(送信)通信データを表現するクラスです。
    /// <para>データ部：取得方法(2：0 次の読み取り画像、1 保存済み画像) インデックス(2：保存済み画像の番号、1から)</para>
    /// </summary>
    public class CC17GetNameCardImageRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 名刺画像取得要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC17GetNameCardImageRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "17";
            // Both fields are always sent, so Index goes out even with method 0.
            this.DataSize = CaracalIFConstants.GetMethodLength + CaracalIFConstants.IndexLength;
        }

        /// <summary>
        /// 取得方法を設定、取得します。
        /// </summary>
        public int GetMethod { get; set; }

        /// <summary>
        /// インデックスを設定、取得します。
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToBinary()
        {
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            int offset = this.SetHeader(buf);
            this.SetInt32(this.GetMethod, buf, offset, CaracalIFConstants.GetMethodLength);
            offset += CaracalIFConstants.GetMethodLength;
            // Index is the last field, so no offset advance follows.
            this.SetInt32(this.Index, buf, offset, CaracalIFConstants.IndexLength);
            return buf;
        }
    }
}
