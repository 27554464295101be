/*
 * Disconnect reply with a single response code after the header. The empty constructor builds one
 * with its data size set to the code length; the byte constructor reads the code out of a received
 * message.
 */
using System;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 切断応答(受信)通信データを表現するクラスです。
    /// </summary>
    [Serializable]
    public class CC31DisconnectResponseTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// 応答結果を表します。
        /// </summary>
        private int responseCode;

        /// <summary>
        /// カラカル製品 切断応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC31DisconnectResponseTelegram()
            : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "31";
            this.DataSize = CaracalIFConstants.ResponseCodeLength;
        }

        /// <summary>
        /// カラカル製品 切断応答(受信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public CC31DisconnectResponseTelegram(byte[] bin)
            : base(bin)
        {
            // The response code starts right after the fixed-length header and spans
            // ResponseCodeLength bytes, read by GetInt32.
            int offset = CaracalIFConstants.HeaderLength;
            this.ResponseCode = this.GetInt32(bin, offset, CaracalIFConstants.ResponseCodeLength);
            offset += CaracalIFConstants.ResponseCodeLength;
        }

        /// <summary>
        /// 応答結果を設定、取得します。
        /// </summary>
        public int ResponseCode
        {
            get { return this.responseCode; }
            set { this.responseCode = value; }
        }
    }
}
