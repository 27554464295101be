/*
 * Checks the Caracal telegram classes at the byte level. Requests are serialised with ToBinary and
 * compared with exact layouts. Responses are built by hand with Frame, Int and Time and parsed
 * with BaseCaracalTelegram.FromBinary. Every frame is a four-character ASCII command such as
 * "CC14", a four-byte length of the data part, then the data part. Multi-byte numbers are expected
 * in little-endian order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    public class TelegramTests
    {
        [Fact]
        public void RequestsWriteTheHeaderAndTheirFields()
        {
            // 28 bytes = 8 header bytes + 20 data bytes; the pass fills the first 8 data bytes and
            // the other 12 must be zero.
            byte[] auth = new CC03AuthAccessPassRequestTelegram { AccessPass = "pass1234" }.ToBinary();
            Assert.Equal("CC03", Encoding.ASCII.GetString(auth, 0, 4));
            Assert.Equal(new byte[] { 20, 0, 0, 0 }, auth.Skip(4).Take(4));
            Assert.Equal(28, auth.Length);
            Assert.Equal("pass1234", Encoding.UTF8.GetString(auth, 8, 8));
            Assert.All(auth.Skip(16), b => Assert.Equal(0, b));

            byte[] image = new CC17GetNameCardImageRequestTelegram { GetMethod = 1, Index = 258 }.ToBinary();
            // GetMethod and Index are two bytes each, so the length is 4, and Index 258 = 0x0102
            // is written low byte first as 2, 1.
            Assert.Equal(new byte[] { (byte)'C', (byte)'C', (byte)'1', (byte)'7', 4, 0, 0, 0, 1, 0, 2, 1 }, image);

            byte[] network = new CC11ChangeNetworkSettingsRequestTelegram
            {
                Item = (int)CC11ChangeNetworkSettingsRequestTelegram.ItemCode.UpdateSettings,
                Enabled = (int)CC11ChangeNetworkSettingsRequestTelegram.EnabledStatus.Enabled,
                TcpPortNumber = 8449,
                Ipv4 = "192.168.0.100",
                SubnetMask = "255.255.255.0",
                Gateway = "192.168.0.1",
            }.ToBinary();
            Assert.Equal(28, network.Length);
            // After the 8 header bytes the expected data is item 0x1F as four bytes, Enabled as
            // two bytes (1, 0), port 8449 = 0x2101 as 0x01, 0x21, then each address as four bytes
            // in dotted order.
            Assert.Equal(new byte[] { 0x1F, 0, 0, 0, 1, 0, 0x01, 0x21, 192, 168, 0, 100, 255, 255, 255, 0, 192, 168, 0, 1 }, network.Skip(8));

            byte[] firmware = new CC28SendFirmwareFileRequestTelegram { FileData = new byte[] { 9, 8, 7 } }.ToBinary();
            // The length 7 counts the four-byte file size (3) plus the three file bytes.
            Assert.Equal(new byte[] { 7, 0, 0, 0, 3, 0, 0, 0, 9, 8, 7 }, firmware.Skip(4));

            byte[] search = new CC99SearchRequestTelegram().ToBinary();
            Assert.Equal("CC99", Encoding.ASCII.GetString(search, 0, 4));
            Assert.Equal("REQUEST\0", Encoding.ASCII.GetString(search, 8, 8));
        }

        [Fact]
        public void StatusFlagsComeFromTheirMasks()
        {
            var body = new List<byte>();
            // Data part in order: response code, info flags, error flags, jam flags, image count,
            // ROM free space, then the time.
            body.AddRange(Int(0));
            body.AddRange(Int(CaracalIFConstants.StatusInfoRunMode | CaracalIFConstants.StatusInfoTransferImage));
            body.AddRange(Int(CaracalIFConstants.StatusErrorAgc | CaracalIFConstants.StatusErrorFullRomCapacity));
            body.AddRange(Int(CaracalIFConstants.StatusJamRemaining));
            body.AddRange(Int(3));
            body.AddRange(Int(123456));
            body.AddRange(Time(2024, 2, 29, 23, 5, 9));
            // Each flag property must test only its own mask, so the set flags are mixed in with
            // ones that must read false.
            var status = (CC14GetStatusResponseTelegram)BaseCaracalTelegram.FromBinary(Frame("14", body));

            Assert.True(status.IsRunning);
            Assert.True(status.HasTransferImage);
            Assert.False(status.HasSaveImage);
            Assert.False(status.HasErrorDetail);
            Assert.True(status.ErrorAgc);
            Assert.True(status.ErrorFullRomCapacity);
            Assert.False(status.ErrorOpenedCover);
            Assert.False(status.ErrorFullStrageNameCard);
            Assert.False(status.ErrorNothingSavedStrage);
            Assert.True(status.JamRemaining);
            Assert.False(status.JamMissFeed);
            Assert.False(status.JamSizeError);
            Assert.Equal(3, status.ImageCount);
            Assert.Equal(123456, status.RomFreeSpace);
            // The time fields are printed as "yyyy/MM/dd HH:mm:ss" with zero padding, so 5 and 9
            // become "05" and "09".
            Assert.Equal("2024/02/29 23:05:09", status.DateTime);
        }

        [Fact]
        public void ErrorLogListsEachEntryWithItsTimeAndStatus()
        {
            var body = new List<byte>();
            body.AddRange(Int(0));
            // An entry count of 2 is followed by that many entries, each a time, an error status
            // and a detail status.
            body.AddRange(Int(2));
            body.AddRange(Time(2023, 1, 2, 3, 4, 5));
            body.AddRange(Int(CaracalIFConstants.StatusErrorOpenedCover));
            body.AddRange(Int(0));
            body.AddRange(Time(2023, 6, 7, 8, 9, 10));
            body.AddRange(Int(CaracalIFConstants.StatusErrorJam));
            // In the second entry the status is the general jam flag and the detail is the jam
            // size error, and the expected StatusName is that of the detail.
            body.AddRange(Int(CaracalIFConstants.StatusJamSizeError));
            byte[] frame = Frame("16", body);
            var log = (CC16GetErrorLogResponseTelegram)BaseCaracalTelegram.FromBinary(frame);

            Assert.Equal(0, log.ResponseCode);
            // BinaryData must be the same array that was parsed, not a copy.
            Assert.Same(frame, log.BinaryData);
            Assert.Equal(2, log.errorList.Count);
            Assert.Equal(new DateTime(2023, 1, 2, 3, 4, 5), log.errorList[0].ErrorTime);
            Assert.Equal(CaracalStatus.ErrorOpenedCover, log.errorList[0].Status);
            Assert.Equal(CaracalStatusName.ToString(CaracalStatus.JamSizeError), log.errorList[1].StatusName);
        }

        [Fact]
        public void NameCardImageCarriesFrontAndBackData()
        {
            var body = new List<byte>();
            body.AddRange(Int(0));
            body.AddRange(Time(2025, 12, 1, 9, 30, 0));
            // The front length 3 and the back length 2 split the five trailing bytes into 1, 2, 3
            // and 4, 5.
            body.AddRange(Int(3));
            body.AddRange(Int(2));
            body.AddRange(new byte[] { 1, 2, 3, 4, 5 });
            var image = (CC18GetNameCardImageResponseTelegram)BaseCaracalTelegram.FromBinary(Frame("18", body));

            // In this telegram the time is formatted as "yyyyMMdd_HHmmss", unlike the status
            // telegram.
            Assert.Equal("20251201_093000", image.DateTime);
            Assert.Equal(new byte[] { 1, 2, 3 }, image.FrontImageData);
            Assert.Equal(new byte[] { 4, 5 }, image.BackImageData);
        }

        [Fact]
        public void FromBinaryChoosesTheClassByCommandNumber()
        {
            Assert.IsType<CC31DisconnectResponseTelegram>(BaseCaracalTelegram.FromBinary(Frame("31", Int(0))));
            Assert.IsType<CC04AuthAccessPassResponseTelegram>(BaseCaracalTelegram.FromBinary(Frame("04", Int(103))));
            Assert.Equal(103, ((CC04AuthAccessPassResponseTelegram)BaseCaracalTelegram.FromBinary(Frame("04", Int(103)))).AuthResult);

            // The serial number takes a 20-byte field: 13 ASCII characters padded with 7 zero
            // bytes.
            var body = new List<byte>(Encoding.ASCII.GetBytes("DNX0000000001").Concat(new byte[7]));
            // Then four address bytes, the port 0x2101 = 8449 low byte first, and two zero bytes.
            body.AddRange(new byte[] { 127, 0, 0, 1, 0x01, 0x21, 0, 0 });
            var found = Assert.IsType<CC00SearchResponseTelegram>(BaseCaracalTelegram.FromBinary(Frame("00", body)));
            Assert.Equal("DNX0000000001", found.SerialNumber);
            Assert.Equal("127.0.0.1", found.IpAddress);
            Assert.Equal(8449, found.TcpPortNumber);
            // 1文字の欄も読みます。
            body[1] = 0;
            Assert.Equal("D", ((CC00SearchResponseTelegram)BaseCaracalTelegram.FromBinary(Frame("00", body))).SerialNumber);

            byte[] other = Frame("02", Int(0));
            // Changing the first byte gives "XC02", which no class is chosen for, so FromBinary
            // returns the base class. Its CommandId is the first two characters of the frame.
            other[0] = (byte)'X';
            var unknown = BaseCaracalTelegram.FromBinary(other);
            Assert.Equal(typeof(BaseCaracalTelegram), unknown.GetType());
            Assert.Equal("XC", unknown.CommandId);
        }

        /// <summary>ヘッダーとデータ部から電文を組み立てます。</summary>
        internal static byte[] Frame(string commandNumber, IEnumerable<byte> body)
        {
            // The length field counts only the data part, never the 8 header bytes.
            byte[] data = body.ToArray();
            return Encoding.ASCII.GetBytes("CC" + commandNumber).Concat(Int(data.Length)).Concat(data).ToArray();
        }

        /// <summary>
        /// BitConverter uses the machine's byte order, and the expected arrays assume
        /// little-endian.
        /// </summary>
        internal static byte[] Int(int value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// Writes seven 16-bit values, year through second plus a final zero, so 14 bytes in all.
        /// </summary>
        internal static byte[] Time(int year, int month, int day, int hour, int minute, int second)
        {
            return new[] { year, month, day, hour, minute, second, 0 }.SelectMany(v => BitConverter.GetBytes((short)v)).ToArray();
        }
    }
}
