/*
 * Builds the status request, which is only a header. DataSize is zero and no ToBinary override is
 * declared, so the bytes come from the base class's ToBinary.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 ステータス取得要求(送信)通信データを表現するクラスです。
    /// <para>データ部：なし</para>
    /// </summary>
    public class CC13GetStatusRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 ステータス取得要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC13GetStatusRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "13";
            this.DataSize = 0;
        }
    }
}
