/*
 * Describes the command telegram numbered "26" under CaracalIFConstants.CaracalCommandId. It has
 * no data part and uses the inherited binary conversion, because it does not override ToBinary.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 ファームウェア更新開始要求(送信)通信データを表現するクラスです。
    /// <para>データ部：なし</para>
    /// </summary>
    public class CC26StartFirmwareUpdateRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 ファームウェア更新開始要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC26StartFirmwareUpdateRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "26";
            // With a data size of zero, the sent telegram is the header alone.
            this.DataSize = 0;
        }
    }
}
