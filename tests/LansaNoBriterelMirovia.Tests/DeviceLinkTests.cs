/*
 * Exercises the device TCP interface CaracalTcpIF and the broadcast search thread against the
 * caracal-device script that DeviceStandIn starts, whose spec strings set serial, TCP port, access
 * pass and queued card images. Each test keeps the script inside a using block, so the process is
 * killed when the block ends. The last test also depends on that: its request gets no answer once
 * the script is gone. The search test starts the shared search thread and the system database, and
 * stops both in finally.
 */
using System.IO;
using System.Linq;
using LansaNo.Briterel.MiroviaCommon.Controller.Daemon;
using LansaNo.Briterel.MiroviaCommon.Entity.Caracal;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Daemon;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    public class DeviceLinkTests
    {
        [Fact]
        public void LinkConnectsAuthenticatesReadsStatusFetchesImagesAndDisconnects()
        {
            string card1 = TestSupport.CreateCardImage("link-card1");
            string card2 = TestSupport.CreateCardImage("link-card2");
            using (new DeviceStandIn(0, "DNXLINK0001:9101:abcd:" + card1 + "," + card2))
            {
                // An empty serial is passed, yet after Connect the serial, name and firmware
                // version are filled from the connect response.
                var link = new CaracalTcpIF(string.Empty, "127.0.0.1", 9101);
                CC02ConnectResponseTelegram connect = link.Connect();
                Assert.Equal(0, connect.ResponseCode);
                Assert.Equal("DNXLINK0001", link.SerialNumber);
                Assert.Equal("DNX100 0001", link.DeviceName);
                Assert.Equal("1.0.0.0", link.FwVersion.ToString(4));

                // Until AuthAccessPass succeeds, GetStatus reports result 103; after
                // authentication it reports 0.
                Assert.Equal(103, link.GetStatus().Result);
                Assert.Equal(0, link.AuthAccessPass("abcd").AuthResult);
                CC14GetStatusResponseTelegram status = link.GetStatus();
                Assert.Equal(0, status.Result);
                Assert.True(status.HasTransferImage);

                byte[] expected = File.ReadAllBytes(card1);
                // Each GetNameCardImage(0, 0) takes the next queued image: the first call returns
                // card1 on both faces, the second returns card2. After that no transfer image is
                // left and the image count is 2.
                CC18GetNameCardImageResponseTelegram first = link.GetNameCardImage(0, 0);
                Assert.Equal(expected, first.FrontImageData);
                Assert.Equal(expected, first.BackImageData);
                Assert.Equal(File.ReadAllBytes(card2), link.GetNameCardImage(0, 0).FrontImageData);
                status = link.GetStatus();
                Assert.False(status.HasTransferImage);
                Assert.Equal(2, status.ImageCount);
                // With arguments (1, 1) the call still returns card1's bytes after the queue has
                // been drained.
                Assert.Equal(expected, link.GetNameCardImage(1, 1).FrontImageData);

                link.Disconnect();
                Assert.False(link.Connected);
            }
        }

        [Fact]
        public void WrongAccessPassIsRefusedAndTheLinkStaysOpen()
        {
            using (new DeviceStandIn(0, "DNXLINK0002:9102:abcd"))
            {
                var link = new CaracalTcpIF("DNXLINK0002", "127.0.0.1", 9102);
                link.Connect();

                // An empty pass and a pass one letter off are both refused, and neither closes the
                // link; status keeps the same 103 seen before authentication.
                Assert.NotEqual(0, link.AuthAccessPass("").AuthResult);
                Assert.NotEqual(0, link.AuthAccessPass("abce").AuthResult);
                Assert.True(link.Connected);
                Assert.Equal(103, link.GetStatus().Result);
                link.Disconnect();
            }
        }

        [Fact]
        public void RequestWithoutAnswerEndsInNullAndAClosedLink()
        {
            CaracalTcpIF link;
            using (new DeviceStandIn(0, "DNXLINK0003:9103"))
            {
                link = new CaracalTcpIF("DNXLINK0003", "127.0.0.1", 9103);
                link.Connect();
                Assert.True(link.Connected);
            }

            // The using block has already killed the script, so this request gets no answer.
            // AuthAccessPass returns null rather than throwing, and the link is marked
            // disconnected.
            Assert.Null(link.AuthAccessPass(""));
            Assert.False(link.Connected);
        }

        [Fact]
        public void BroadcastSearchFindsTheStandInDevices()
        {
            // Broadcasts leave the machine, so the test runs only when every network interface is
            // loopback.
            TestSupport.RequireLoopbackOnly();
            SystemDatabaseModel.Instance.Initialize();
            try
            {
                using (new DeviceStandIn(8449, "DNXSRCH0001:9104", "DNXSRCH0002:9105"))
                {
                    CaracalUdpSearchThread.Instance.Start();
                    // Each poll resends the search request and counts only serials starting with
                    // DNXSRCH, ignoring other devices. It gives up after 10 seconds.
                    Assert.True(TestSupport.WaitFor(() =>
                    {
                        CaracalUdpSearchThread.Instance.BroadcastSearchRequest();
                        // The count is taken under a lock on the result list, which the running
                        // search thread fills.
                        lock (CaracalUdpSearchThread.Instance.GetUdpBroadcastResult())
                        {
                            return CaracalUdpSearchThread.Instance.GetUdpBroadcastResult().Count(d => d.SerialNumber.StartsWith("DNXSRCH")) == 2;
                        }
                    }, 10));
                    var found = CaracalUdpSearchThread.Instance.GetUdpBroadcastResult().First(d => d.SerialNumber == "DNXSRCH0002");
                    // The found device carries the loopback address it answered from and port 9105
                    // from its spec.
                    Assert.Equal("127.0.0.1", found.StaticIp);
                    Assert.Equal(9105, found.StaticPortNumber);
                }
            }
            finally
            {
                CaracalUdpSearchThread.Instance.Stop();
                SystemDatabaseModel.Instance.Terminate();
            }
        }
    }
}
