/*
 * Holds the shared test helpers: finding the repository root, starting helper processes with
 * redirected streams, polling a condition while pumping messages, and probing TCP ports.
 * DeviceStandIn runs the caracal-device script with python3 and returns only once every device's
 * TCP port accepts connections; disposing it kills the process. The assembly attribute turns off
 * parallel test runs, so fixed ports and the shared Instance objects are never used by two tests
 * at once.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LansaNo.Briterel.Mirovia.Tests
{
    /// <summary>リポジトリの場所と、試験で起動するプログラムです。</summary>
    internal static class TestSupport
    {
        /// <summary>リポジトリのルートフォルダです。</summary>
        public static readonly string Root = FindRoot();

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "LansaNoBriterelMirovia.sln")))
            {
                // The trailing separator is trimmed first, because GetDirectoryName of a path
                // ending in a separator returns that same folder.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        /// <summary>ループバックだけのネットワーク名前空間で動いていることを確かめます。</summary>
        public static void RequireLoopbackOnly()
        {
            // Uses All rather than Any: a single non-loopback interface fails the check.
            Assert.True(NetworkInterface.GetAllNetworkInterfaces().All(n => n.NetworkInterfaceType == NetworkInterfaceType.Loopback),
                "この試験はパケットを送るため、stubs/loopback の中で実行してください。");
        }

        /// <summary>プログラムを起動します。</summary>
        public static Process Start(string fileName, string arguments)
        {
            // Stdin is redirected so SetErrors can write to the script. Stderr is redirected and
            // drained by an empty handler, so a full pipe never blocks the child.
            var info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true };
            Process process = Process.Start(info);
            process.ErrorDataReceived += (sender, e) => { };
            process.BeginErrorReadLine();
            return process;
        }

        /// <summary>条件が満たされるまで、この試験のスレッドの画面のメッセージを処理しながら待ちます。</summary>
        public static bool WaitFor(Func<bool> condition, int seconds)
        {
            // The condition is checked before each sleep, so one that is already true returns at
            // once. DoEvents lets timers such as Ui's tick on this thread while waiting.
            DateTime limit = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > limit)
                {
                    return false;
                }
                Thread.Sleep(200);
                System.Windows.Forms.Application.DoEvents();
            }
            return true;
        }

        /// <summary>127.0.0.1 の TCP ポートが接続を受け付けるかを返します。</summary>
        public static bool CanConnect(int port)
        {
            try
            {
                // A completed connect is all that is needed, and the client is closed straight
                // away.
                using (var client = new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>試験用の名刺画像を作ります。</summary>
        public static string CreateCardImage(string name)
        {
            // A blank 200x120 JPEG is written under a fixed name in the temp folder, so calling
            // again with the same name overwrites it.
            string path = Path.Combine(Path.GetTempPath(), name + ".jpg");
            using (var bitmap = new System.Drawing.Bitmap(200, 120))
            {
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return path;
        }
    }

    /// <summary>stubs/caracal-device で本体を演じます。</summary>
    internal sealed class DeviceStandIn : IDisposable
    {
        private readonly Process process;

        /// <summary>spec は SERIAL:PORT[:ACCESSPASS[:IMAGE,...]] です。</summary>
        public DeviceStandIn(int udpPort, params string[] specs)
        {
            // Each spec becomes one --device argument. For example, udpPort 0 and spec
            // DNXLINK0002:9102:abcd give --udp-port 0 --device DNXLINK0002:9102:abcd.
            string arguments = Path.Combine(TestSupport.Root, "stubs", "caracal-device") + " --udp-port " + udpPort
                + string.Concat(specs.Select(s => " --device " + s));
            this.process = TestSupport.Start("python3", arguments);
            foreach (string spec in specs)
            {
                // The port is the second colon-separated field, and each one is polled for up to
                // 10 seconds.
                int port = int.Parse(spec.Split(':')[1]);
                Assert.True(TestSupport.WaitFor(() => TestSupport.CanConnect(port), 10), "本体の代役が起動しません");
            }
        }

        /// <summary>本体の異常を設定します。line は「SERIAL [ERROR ...]」です（SERIAL だけで解除します）。</summary>
        public void SetErrors(string line)
        {
            // Flush pushes the line through the redirected stdin at once.
            this.process.StandardInput.WriteLine(line);
            this.process.StandardInput.Flush();
        }

        public void Dispose()
        {
            // The process is killed only if still running. WaitForExit then makes sure it is gone
            // before the next test starts a script on the same ports.
            if (!this.process.HasExited)
            {
                this.process.Kill();
            }
            this.process.WaitForExit();
        }
    }
}
