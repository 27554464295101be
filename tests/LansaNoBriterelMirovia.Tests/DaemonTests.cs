using System;
using System.Diagnostics;
using System.IO;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Util;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    /// <summary>本体の代役と、bin/ から起動した常駐プログラムです。</summary>
    internal sealed class RunningDaemon : IDisposable
    {
        private readonly Process tray;
        private readonly DeviceStandIn device;
        private readonly Process daemon;
        private readonly string[] serialNumbers;

        /// <summary>spec の本体を固定アドレスでデータベースに登録し、常駐プログラムがつなぐのを待ちます。</summary>
        public RunningDaemon(params string[] specs)
        {
            TestSupport.RequireLoopbackOnly();
            // 常駐プログラムのアイコンを置くタスクトレイです。
            this.tray = TestSupport.Start("trayer", "--edge top");
            this.device = new DeviceStandIn(8449, specs);
            this.serialNumbers = Array.ConvertAll(specs, s => s.Split(':')[0]);
            SystemDatabaseModel.Instance.Initialize();
            foreach (string spec in specs)
            {
                string[] parts = spec.Split(':');
                SystemDatabaseModel.Instance.InsertDeviceManagementData(new DeviceManagementData
                {
                    DeviceId = 3, SerialNumber = parts[0], DeviceName = parts[0], Password = parts.Length > 2 ? parts[2] : "",
                    FirmwareVersion = "1.0.0.0", StaticIp = "127.0.0.1", StaticPortNumber = int.Parse(parts[1]),
                });
            }
            this.daemon = TestSupport.Start("mono", Path.Combine(TestSupport.Root, "bin", "DNFConnector_daemon.exe"));
            // 前の試験の常駐プログラムとの接続が残っている最初の呼び出しは失敗し、次の呼び出しでつなぎ直します。
            bool connected = TestSupport.WaitFor(() => Array.TrueForAll(this.serialNumbers, s =>
            {
                try
                {
                    DeviceManagementData data = BriterelIpcClient.GetDeviceData(s);
                    return data != null && data.Authenticated;
                }
                catch (BriterelException)
                {
                    return false;
                }
            }), 60);
            if (!connected)
            {
                this.Dispose();
            }
            Assert.True(connected, "常駐プログラムが本体に接続しません");
        }

        public void Dispose()
        {
            BriterelIpcClient.TerminateDaemonProgram();
            bool exited = this.daemon.WaitForExit(20000);
            if (!exited)
            {
                this.daemon.Kill();
            }
            foreach (string serialNumber in this.serialNumbers)
            {
                SystemDatabaseModel.Instance.DeleteDeviceData(new DeviceManagementData { SerialNumber = serialNumber });
            }
            SystemDatabaseModel.Instance.Terminate();
            this.device.Dispose();
            this.tray.Kill();
            this.tray.WaitForExit();
            // 終了の指示を受けた常駐プログラムは、自分で終了コード 0 で終わります。
            Assert.True(exited && this.daemon.ExitCode == 0, "常駐プログラムが終了コード 0 で終わりません");
        }
    }

    public class DaemonTests
    {
        [Fact]
        public void MainWindowReachesTheDeviceThroughTheDaemon()
        {
            using (new RunningDaemon("DNXIPC0001:9201"))
            {
                DeviceManagementData listed = BriterelIpcClient.ListDevices().Find(d => d.SerialNumber == "DNXIPC0001");
                Assert.True(listed.Connected);
                Assert.Equal("127.0.0.1", listed.IpAddress);
                Assert.Equal("DNX100 0001", listed.DeviceName);

                Assert.Equal(0, BriterelIpcClient.GetStatus("DNXIPC0001").Result);
                Assert.Equal(0, BriterelIpcClient.ChangeSystemTime("DNXIPC0001", new DateTime(2030, 1, 2, 3, 4, 5)).Result);
                Assert.StartsWith("2030/01/02 03:04", BriterelIpcClient.GetStatus("DNXIPC0001").DateTime);

                Assert.Null(BriterelIpcClient.GetStatus("DNXUNKNOWN"));
            }
        }

        [Fact]
        public void SecondDaemonEndsAtOnceWhileOneServes()
        {
            using (new RunningDaemon("DNXIPC0002:9202"))
            {
                string processId = File.ReadAllText(ApplicationInformation.DaemonProcessIdFilePath);
                Process second = TestSupport.Start("mono", Path.Combine(TestSupport.Root, "bin", "DNFConnector_daemon.exe"));
                Assert.True(second.WaitForExit(20000), "2つ目の常駐プログラムが終わりません");
                Assert.Equal(0, second.ExitCode);
                Assert.Equal(processId, File.ReadAllText(ApplicationInformation.DaemonProcessIdFilePath));
                Assert.Equal(0, BriterelIpcClient.GetStatus("DNXIPC0002").Result);
            }
        }
    }
}
