/*
 * Builds the outgoing disconnect request: command id, command number "30" and a data size of zero,
 * so the request is only the header.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 切断要求(送信)通信データを表現するクラスです。
    /// </summary>
    public class CC30DisconnectRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// カラカル製品 切断要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC30DisconnectRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "30";
            this.DataSize = 0;
        }
    }
}
