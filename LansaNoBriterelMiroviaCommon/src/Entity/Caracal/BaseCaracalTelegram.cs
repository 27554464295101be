/*
 * Base type for the device's binary telegrams: a header of command ID, command number and a
 * little-endian data size, followed by DataSize bytes of body. Request subclasses set the header
 * fields in their constructor and override ToBinary; they call SetHeader first and write their
 * body at the offset it returns. Response subclasses call the byte-array constructor, which parses
 * the header, then parse their own body starting at HeaderLength. FromBinary reads the header to
 * choose the response class by command number. The protected helpers convert fixed-width UTF-8
 * strings, little-endian integers, IPv4 addresses and timestamps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Entity.Caracal
{
    /// <summary>
    /// カラカル製品 基底通信データを表現するクラスです。
    /// </summary>
    [Serializable]
    public class BaseCaracalTelegram
    {
        /// <summary>
        /// コマンドIDを表します。
        /// </summary>
        private string commandId;

        /// <summary>
        /// コマンド番号を表します。
        /// </summary>
        private string commandNumber;

        /// <summary>
        /// データサイズを表します。
        /// </summary>
        private int dataSize;

        /// <summary>
        /// コマンドIDを取得、設定します。
        /// </summary>
        public string CommandId
        {
            get { return commandId; }
            set { commandId = value; } }

        /// <summary>
        /// コマンド番号を取得、設定します。
        /// </summary>
        public string CommandNumber
        {
            get { return commandNumber; }
            set { commandNumber = value; }
        }

        /// <summary>
        /// データサイズを取得、設定します。
        /// </summary>
        public virtual int DataSize
        {
            get { return dataSize; }
            set { dataSize = value; }
        }

        /// <summary>
        /// 通信データをバイナリデータ形式に変換します。
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public virtual byte[] ToBinary()
        {
            // The base version writes only the header and leaves a zero-filled body of DataSize
            // bytes, since new arrays start as zeros.
            byte[] buf = new byte[CaracalIFConstants.HeaderLength + this.DataSize];
            this.SetHeader(buf);
            return buf;
        }

        /// <summary>
        /// カラカル製品 基底通信データクラスのインスタンスを初期化します。
        /// </summary>
        public BaseCaracalTelegram()
        {
            // These are the defaults for outgoing telegrams; subclass constructors then set
            // CommandNumber and DataSize.
            this.CommandId = CaracalIFConstants.CaracalCommandId;
            this.CommandNumber = null;
            this.DataSize = 0;
        }

        /// <summary>
        /// カラカル製品 基底通信データクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        public BaseCaracalTelegram(byte[] bin)
        {
            // Reads the header fields in the same order and widths that SetHeader writes them. bin
            // must hold at least the header, or the indexing throws.
            int offset = 0;
            this.CommandId = this.GetString(bin, offset, CaracalIFConstants.CommandIdLength);
            offset += CaracalIFConstants.CommandIdLength;
            this.CommandNumber = this.GetString(bin, offset, CaracalIFConstants.CommandNumberLength);
            offset += CaracalIFConstants.CommandNumberLength;
            this.DataSize = this.GetInt32(bin, offset, CaracalIFConstants.DataSizeLength);
            offset += CaracalIFConstants.DataSizeLength;
        }

        /// <summary>
        /// 文字列からバイナリデータへ指定した形式で変換します。
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="buf">バイナリデータ</param>
        /// <param name="offset">オフセット</param>
        /// <param name="length">文字数</param>
        protected void SetString(string str, byte[] buf, int offset, int length)
        {
            // Writes exactly length bytes of UTF-8. Longer text is truncated to its first length
            // bytes, and shorter text is padded with 0x00; null is written as all zeros. For
            // example, "AB" with length 4 gives 41 42 00 00.
            byte[] temp = System.Text.Encoding.UTF8.GetBytes(str ?? "");
            for (int i = 0; i < length; i++)
            {
                if (i < temp.Length)
                {
                    buf[i + offset] = temp[i];
                }
                else
                {
                    buf[i + offset] = 0x00;
                }
            }
        }

        /// <summary>
        /// 32bit整数からバイナリデータへ指定した形式で変換します。
        /// </summary>
        /// <param name="value">整数</param>
        /// <param name="buf">バイナリデータ</param>
        /// <param name="offset">オフセット</param>
        /// <param name="length">文字数</param>
        protected void SetInt32(int value, byte[] buf, int offset, int length)
        {
            int count;
            for (count = 0; count < length; count++)
            {
                // Writes the least significant byte first: 300 with length 2 becomes 2C 01,
                // because 300 = 1 * 256 + 44. Bytes beyond length are dropped.
                buf[count + offset] = (byte)(value & 0xff);
                value /= 256;
            }
        }

        /// <summary>
        /// IPアドレスからバイナリデータへ指定した形式で変換します。
        /// </summary>
        /// <param name="value">IPアドレス文字列 例：192.168.0.100</param>
        /// <param name="buf">バイナリデータ</param>
        /// <param name="offset">オフセット</param>
        protected void SetIpAddress(string value, byte[] buf, int offset)
        {
            // RemoveEmptyEntries drops empty parts, so the input must yield exactly four non-empty
            // parts or ArgumentException is thrown.
            string[] strByte = value.Split(new char[] { '.' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (strByte.Length != 4)
            {
                throw new ArgumentException("IPアドレス形式不正：ipAddress=" + value);
            }

            // 4バイト
            for (int i = 0; i < 4; i++)
            {
                // int.Parse throws FormatException on a non-numeric part. The cast keeps only the
                // low 8 bits of the parsed value.
                int b = int.Parse(strByte[i]);
                buf[offset + i] = (byte)b;
            }
        }

        /// <summary>
        /// バイナリデータから文字列へ指定した形式で変換します。
        /// </summary>
        /// <param name="buf">バイナリデータ</param>
        /// <param name="offset">オフセット</param>
        /// <param name="length">文字数</param>
        /// <returns>文字列</returns>
        protected string GetString(byte[] buf, int offset, int length)
        {
            // Stops at the first 0x00 or after length bytes, whichever comes first, which undoes
            // the padding written by SetString. All-zero input gives an empty string, never null.
            var temp = new List<byte>();
            for (int i = 0; i < length; i++)
            {
                if (buf[offset + i] == '\0')
                {
                    break;
                }

                temp.Add(buf[offset + i]);
            }

            if (temp.Count > 0)
            {
                return System.Text.Encoding.UTF8.GetString(temp.ToArray());
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// バイナリデータから32bit整数へ変換します。
        /// </summary>
        /// <param name="buf">バイナリデータ</param>
        /// <param name="offset">オフセット</param>
        /// <param name="length">文字数</param>
        /// <returns>32bit整数</returns>
        protected int GetInt32(byte[] buf, int offset, int length)
        {
            int ret = 0;
            // Walks from the last byte back to the first, so the first byte is least significant.
            // For example, 2C 01 gives 0x01 * 256 + 0x2C = 300.
            for (int i = offset + length - 1; i >= offset; i--)
            {
                ret = (ret * 256) + buf[i];
            }

            return ret;
        }

        /// <summary>
        /// バイナリデータ（4バイト）からIPアドレス文字列へ変換します。
        /// </summary>
        /// <param name="buf">バイナリデータ</param>
        /// <param name="offset">オフセット</param>
        /// <returns>IPアドレス文字列 例：192.168.0.100</returns>
        protected string GetIpAddress(byte[] buf, int offset)
        {
            // Reads the four bytes in order as dotted decimal, the reverse of SetIpAddress: C0 A8
            // 00 64 gives 192.168.0.100.
            return string.Format("{0}.{1}.{2}.{3}", buf[offset], buf[offset + 1], buf[offset + 2], buf[offset + 3]);
        }

        /// <summary>
        /// システム日時（年、月、日、時、分、秒、ミリ秒）のバイト数です。
        /// </summary>
        public const int SystemTimeLength = CaracalIFConstants.SystemTimeYearLength + CaracalIFConstants.SystemTimeMonthLength
            + CaracalIFConstants.SystemTimeDayLength + CaracalIFConstants.SystemTimeHourLength
            + CaracalIFConstants.SystemTimeMinuteLength + CaracalIFConstants.SystemTimeSecondLength
            + CaracalIFConstants.SystemTimeMilliSecondLength;

        /// <summary>
        /// バイナリデータ（年、月、日、時、分、秒、ミリ秒 各2バイト）から日時へ変換します。
        /// </summary>
        /// <param name="buf">バイナリデータ</param>
        /// <param name="offset">オフセット</param>
        /// <returns>日時</returns>
        protected DateTime GetDateTime(byte[] buf, int offset)
        {
            // Reads seven 2-byte little-endian fields (year, month, day, hour, minute, second,
            // millisecond), so 14 bytes from offset. Out-of-range values such as month 0 make the
            // DateTime constructor throw ArgumentOutOfRangeException.
            return new DateTime(this.GetInt32(buf, offset, 2), this.GetInt32(buf, offset + 2, 2), this.GetInt32(buf, offset + 4, 2),
                this.GetInt32(buf, offset + 6, 2), this.GetInt32(buf, offset + 8, 2), this.GetInt32(buf, offset + 10, 2), this.GetInt32(buf, offset + 12, 2));
        }

        /// <summary>
        /// バイナリデータからカラカル製品 基底通信データクラスへ変換します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        /// <returns>カラカル製品 基底通信データクラス</returns>
        public static BaseCaracalTelegram FromBinary(byte[] bin)
        {
            // This object is built only to read CommandId and CommandNumber; the chosen subclass
            // then parses bin again from the start.
            var caracalTelegram = new BaseCaracalTelegram(bin);
            // A foreign command ID or an unlisted command number returns this plain header object,
            // so callers have to check the runtime type.
            if (caracalTelegram.CommandId != CaracalIFConstants.CaracalCommandId)
            {
                return caracalTelegram;
            }

            switch (caracalTelegram.CommandNumber)
            {
                case "02":
                    return new CC02ConnectResponseTelegram(bin);
                case "04":
                    return new CC04AuthAccessPassResponseTelegram(bin);
                case "06":
                    return new CC06ChangeAccessPassResponseTelegram(bin);
                case "08":
                    return new CC08ChangeSystemTimeResponseTelegram(bin);
                case "10":
                    return new CC10ChangeDeviceSettingsResponseTelegram(bin);
                case "12":
                    return new CC12ChangeNetworkSettingsResponseTelegram(bin);
                case "14":
                    return new CC14GetStatusResponseTelegram(bin);
                case "16":
                    return new CC16GetErrorLogResponseTelegram(bin);
                case "18":
                    return new CC18GetNameCardImageResponseTelegram(bin);
                case "25":
                    return new CC25InitializeDeviceResponseTelegram(bin);
                case "27":
                    return new CC27StartFirmwareUpdateResponseTelegram(bin);
                case "29":
                    return new CC29SendFirmwareFileResponseTelegram(bin);
                case "00":
                    return new CC00SearchResponseTelegram(bin);
                case "31":
                    return new CC31DisconnectResponseTelegram(bin);
                default:
                    return caracalTelegram;
            }
        }

        /// <summary>
        /// クラスをそのものを表した情報を文字列で取得します。
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            var strbld = new StringBuilder();
            strbld.AppendLine(this.GetType().Name);
            var properties = this.GetType().GetProperties();
            foreach (var property in properties)
            {
                // Lists every public property through reflection, including those added by
                // subclasses. Properties whose names contain ACCESSPATH or ACCESSPASS in any
                // letter case are printed as *****, so their values never appear in the text.
                var val = property.GetValue(this, null);
                var name = property.Name;
                if (name.ToUpper().IndexOf("ACCESSPATH") >= 0 || name.ToUpper().IndexOf("ACCESSPASS") >= 0)
                {
                    strbld.AppendLine("\t" + name + "\t*****");
                }
                else
                {
                    strbld.AppendLine("\t" + name + "\t" + (val == null ? "null" : val));
                }
            }
            return strbld.ToString();
        }

        /// <summary>
        /// ヘッダを設定します。
        /// </summary>
        /// <param name="bin">バイナリデータ</param>
        /// <returns>オフセット</returns>
        protected int SetHeader(byte[] bin)
        {
            int offset = 0;
            // Writes the three header fields at consecutive offsets. The returned offset is where
            // the subclass's body begins.
            this.SetString(this.CommandId, bin, offset, CaracalIFConstants.CommandIdLength);
            offset += CaracalIFConstants.CommandIdLength;
            this.SetString(this.CommandNumber, bin, offset, CaracalIFConstants.CommandNumberLength);
            offset += CaracalIFConstants.CommandNumberLength;
            this.SetInt32(this.DataSize, bin, offset, CaracalIFConstants.DataSizeLength);
            offset += CaracalIFConstants.DataSizeLength;
            return offset;
        }
    }
}
