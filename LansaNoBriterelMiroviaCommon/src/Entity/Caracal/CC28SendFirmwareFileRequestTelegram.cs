/*
 * Builds the command-28 telegram that carries a firmware file: a file-size field followed by the
 * raw file bytes. Setting FileData keeps DataSize in step, and ToBinary sizes its buffer from
 * DataSize, so the file must be assigned before converting.
 */
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 ファームウェアファイル送信要求(送信)通信データを表現するクラスです。
    /// <para>データ部：ファイルサイズ(4) ファイルデータ</para>
    /// </summary>
    public class CC28SendFirmwareFileRequestTelegram : BaseCaracalTelegram
    {
        /// <summary>
        /// ファイルデータです。
        /// </summary>
        private byte[] fileData = new byte[0];

        /// <summary>
        /// カラカル製品 ファームウェアファイル送信要求(送信)通信データクラスのインスタンスを初期化します。
        /// </summary>
        public CC28SendFirmwareFileRequestTelegram() : base()
        {
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = "28";
            // Until a file is assigned, the data part is just the size field, which matches the
            // empty array held in fileData.
            this.DataSize = CaracalIFConstants.FileSizeLength;
        }

        /// <summary>
        /// ファイルデータを設定、取得します。データサイズも合わせて設定します。
        /// </summary>
        public byte[] FileData
        {
            get { return this.fileData; }
            set
            {
                this.fileData = value;
                // Example: a 1000-byte file gives DataSize = FileSizeLength + 1000, and the size
                // field will hold 1000.
                this.DataSize = CaracalIFConstants.FileSizeLength + value.Length;
            }
        }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToBinary()
        {
            // The buffer is header plus data part, and SetHeader returns the offset where the data
            // part begins.
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            int offset = this.SetHeader(buf);
            this.SetInt32(this.fileData.Length, buf, offset, CaracalIFConstants.FileSizeLength);
            offset += CaracalIFConstants.FileSizeLength;
            this.fileData.CopyTo(buf, offset);
            return buf;
        }
    }
}
