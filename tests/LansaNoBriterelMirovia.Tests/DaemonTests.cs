using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Controller.Daemon;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Daemon;
using LansaNo.Briterel.MiroviaCommon.Forms.Device;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    /// <summary>本体の代役と、bin/ から起動した常駐プログラムです。</summary>
    internal sealed class RunningDaemon : IDisposable
    {
        /// <summary>
        /// Both processes are ended in Dispose: the daemon is first asked to exit, while the tray
        /// host is simply killed.
        /// </summary>
        private readonly Process tray;
        private readonly Process daemon;
        /// <summary>
        /// Serial numbers taken from the specs. Dispose deletes the database rows for each of them.
        /// </summary>
        private readonly string[] serialNumbers;

        /// <summary>spec の本体を固定アドレスでデータベースに登録し、常駐プログラムがつなぐのを待ちます。</summary>
        public RunningDaemon(params string[] specs)
            : this(true, specs)
        {
        }

        /// <summary>register が false の場合は、本体を登録せず、常駐プログラムが IPC に答えるのだけを待ちます。</summary>
        public RunningDaemon(bool register, params string[] specs)
        {
            TestSupport.RequireLoopbackOnly();
            // 常駐プログラムのアイコンを置くタスクトレイです。
            this.tray = TestSupport.Start("trayer", "--edge top");
            this.Device = new DeviceStandIn(8449, specs);
            // The serial is the text before the first colon, so "DNXIPC0001:9201" yields
            // "DNXIPC0001".
            this.serialNumbers = Array.ConvertAll(specs, s => s.Split(':')[0]);
            // The database stays open from here until Dispose calls Terminate.
            SystemDatabaseModel.Instance.Initialize();
            if (register)
            {
                Register(specs);
            }
            // Started only after any registration above, so those rows already exist when the
            // daemon starts.
            this.daemon = TestSupport.Start("mono", Path.Combine(TestSupport.Root, "bin", "DNFConnector_daemon.exe"));
            // With register false the list is empty and TrueForAll over it is true. The wait then
            // needs only a working IPC call and IsDaemonRunning.
            string[] registered = register ? this.serialNumbers : new string[0];
            // 前の試験の常駐プログラムとの接続が残っている最初の呼び出しは失敗し、次の呼び出しでつなぎ直します。
            bool connected = TestSupport.WaitFor(() =>
            {
                try
                {
                    BriterelIpcClient.ListDevices();
                    return ApplicationInformation.IsDaemonRunning && Array.TrueForAll(registered, s =>
                    {
                        DeviceManagementData data = BriterelIpcClient.GetDeviceData(s);
                        return data != null && data.Authenticated;
                    });
                }
                catch (BriterelException)
                {
                    // Only BriterelException counts as not ready yet and lets the wait try again.
                    // Any other exception is not caught here.
                    return false;
                }
            }, 60);
            // A constructor that throws never hands an object to using. Dispose is therefore
            // called here, so the processes stop and the rows are deleted before the assertion
            // fails.
            if (!connected)
            {
                this.Dispose();
            }
            Assert.True(connected, "常駐プログラムが本体に接続しません");
        }

        public DeviceStandIn Device { get; }

        /// <summary>spec の本体を、アクセスパスを記憶して固定アドレスで登録します。登録済みの本体はそのままにします。</summary>
        public static void Register(params string[] specs)
        {
            // Rows that already exist are skipped, which lets a test pre-register a serial with
            // another pass and keep it: "DNXTRAY0001:9602:" stores an empty pass even when a
            // fixture later registers "...:abcd". A spec with only two parts also stores an empty
            // pass, and a non-numeric port makes int.Parse throw.
            foreach (string spec in specs)
            {
                string[] parts = spec.Split(':');
                if (SystemDatabaseModel.Instance.GetDeviceManagement(parts[0]) == null)
                {
                    SystemDatabaseModel.Instance.InsertDeviceManagementData(new DeviceManagementData
                    {
                        DeviceId = 3, SerialNumber = parts[0], DeviceName = parts[0], Password = parts.Length > 2 ? parts[2] : "",
                        FirmwareVersion = "1.0.0.0", StaticIp = "127.0.0.1", StaticPortNumber = int.Parse(parts[1]),
                    });
                }
            }
        }

        public void Dispose()
        {
            // Asks the daemon through IPC to exit, then allows it 20000 ms before killing it.
            BriterelIpcClient.TerminateDaemonProgram();
            bool exited = this.daemon.WaitForExit(20000);
            if (!exited)
            {
                // A killed daemon leaves exited false, so the final assertion fails, but only
                // after all cleanup has run.
                this.daemon.Kill();
            }
            foreach (string serialNumber in this.serialNumbers)
            {
                // Rows are matched by serial number only, so rows a test pre-registered for these
                // serials are removed as well.
                SystemDatabaseModel.Instance.DeleteDeviceData(new DeviceManagementData { SerialNumber = serialNumber });
            }
            // Terminate comes after the deletions, which need the open database.
            SystemDatabaseModel.Instance.Terminate();
            this.Device.Dispose();
            this.tray.Kill();
            // The tray host gets no exit request. It is killed, then awaited so it is gone before
            // the assertion.
            this.tray.WaitForExit();
            // 終了の指示を受けた常駐プログラムは、自分で終了コード 0 で終わります。
            Assert.True(exited && this.daemon.ExitCode == 0, "常駐プログラムが終了コード 0 で終わりません");
        }
    }

    /// <summary>
    /// 本体の代役と、この試験のプロセスの中で常駐プログラムの起動（Program.Main）と同じ部品で動かす常駐プログラムです。
    /// 常駐プログラムの画面（タスクトレイのメニュー、状態の画面）を、この試験のスレッドで操作します。
    /// </summary>
    internal sealed class DaemonInThisProcess : IDisposable
    {
        /// <summary>
        /// Created and shown in the constructor and closed first in Dispose. The tray test reads
        /// its private caracalStatus field through DummyForm.Instance.
        /// </summary>
        private readonly DummyForm form;
        private readonly string[] serialNumbers;

        /// <summary>spec の本体を登録し（登録済みならそのまま）、常駐プログラムが状態を取得するのを待ちます。</summary>
        public DaemonInThisProcess(params string[] specs)
        {
            TestSupport.RequireLoopbackOnly();
            this.Device = new DeviceStandIn(8449, specs);
            this.serialNumbers = Array.ConvertAll(specs, s => s.Split(':')[0]);
            SystemDatabaseModel.Instance.Initialize();
            // Uses the shared Register, so a row a test wrote earlier with another pass is kept.
            RunningDaemon.Register(specs);
            DaemonMessagePopup.Initialize();
            this.form = new DummyForm();
            this.form.Show();
            // 常駐プログラムと同じく、実行中であることを知らせて、メイン画面の側から IPC で呼べるようにします。
            File.WriteAllText(ApplicationInformation.DaemonProcessIdFilePath, Process.GetCurrentProcess().Id.ToString());
            // Ready once every serial has a controller from DeviceManager whose CaracalStatus has
            // left Unknown. Controller returns null until then, hence the null check before
            // reading the status.
            bool polled = TestSupport.WaitFor(() => Array.TrueForAll(this.serialNumbers,
                s => this.Controller(s) != null && this.Controller(s).CaracalStatus != CaracalStatus.Unknown), 30);
            // Same cleanup-before-assert pattern as RunningDaemon, since using never receives a
            // half-built object.
            if (!polled)
            {
                this.Dispose();
            }
            Assert.True(polled, "常駐プログラムが本体の状態を取得しません");
        }

        public DeviceStandIn Device { get; }

        public CaracalController Controller(string serialNumber)
        {
            // Null while DeviceManager has no controller for the serial.
            return DeviceManager.Instance.GetCaracalController(serialNumber);
        }

        /// <summary>本体のタスクトレイのメニューの処理を実行します。</summary>
        public object ClickMenu(string serialNumber, string handler)
        {
            // Finds a non-public instance handler by name and calls it with a null sender and
            // EventArgs.Empty, as a menu click would. A misspelled name gives a null MethodInfo
            // and a NullReferenceException. Exceptions thrown by the handler arrive wrapped in
            // TargetInvocationException.
            return typeof(CaracalController).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(this.Controller(serialNumber), new object[] { null, EventArgs.Empty });
        }

        public void Dispose()
        {
            this.form.Close();
            DeviceManager.Instance.Terminate();
            // Removes the running notice written in the constructor. Unlike RunningDaemon, nothing
            // here asserts on how shutdown went.
            File.Delete(ApplicationInformation.DaemonProcessIdFilePath);
            foreach (string serialNumber in this.serialNumbers)
            {
                SystemDatabaseModel.Instance.DeleteDeviceData(new DeviceManagementData { SerialNumber = serialNumber });
            }
            SystemDatabaseModel.Instance.Terminate();
            this.Device.Dispose();
        }
    }

    public class DaemonTests
    {
        [Fact]
        public void MainWindowReachesTheDeviceThroughTheDaemon()
        {
            using (new RunningDaemon("DNXIPC0001:9201"))
            {
                // Find returns null for a serial missing from the list, which then fails at the
                // next line.
                DeviceManagementData listed = BriterelIpcClient.ListDevices().Find(d => d.SerialNumber == "DNXIPC0001");
                Assert.True(listed.Connected);
                Assert.Equal("127.0.0.1", listed.IpAddress);
                // Register stored the serial as DeviceName, so this expected name shows that the
                // listed name does not come from the stored row.
                Assert.Equal("DNX100 0001", listed.DeviceName);

                // Result 0 is the success code these tests expect.
                Assert.Equal(0, BriterelIpcClient.GetStatus("DNXIPC0001").Result);
                Assert.Equal(0, BriterelIpcClient.ChangeSystemTime("DNXIPC0001", new DateTime(2030, 1, 2, 3, 4, 5)).Result);
                // Only the prefix up to the minute is compared, since seconds pass between the
                // change and the read.
                Assert.StartsWith("2030/01/02 03:04", BriterelIpcClient.GetStatus("DNXIPC0001").DateTime);

                // An unknown serial gives null rather than an exception.
                Assert.Null(BriterelIpcClient.GetStatus("DNXUNKNOWN"));
            }
        }

        [Fact]
        public void SecondDaemonEndsAtOnceWhileOneServes()
        {
            using (new RunningDaemon("DNXIPC0002:9202"))
            {
                // Read before the second start, so the check below proves the file still names the
                // first daemon.
                string processId = File.ReadAllText(ApplicationInformation.DaemonProcessIdFilePath);
                Process second = TestSupport.Start("mono", Path.Combine(TestSupport.Root, "bin", "DNFConnector_daemon.exe"));
                // The second instance must end on its own within 20000 ms with code 0, while the
                // first keeps serving.
                Assert.True(second.WaitForExit(20000), "2つ目の常駐プログラムが終わりません");
                Assert.Equal(0, second.ExitCode);
                Assert.Equal(processId, File.ReadAllText(ApplicationInformation.DaemonProcessIdFilePath));
                Assert.Equal(0, BriterelIpcClient.GetStatus("DNXIPC0002").Result);
            }
        }

        /// <summary>表示中の「DNX100の状態」の画面の文言です。表示していなければ null です。</summary>
        private static string[] StatusWindowTexts()
        {
            // Only a visible CaracalStatusMonitor counts. Its label texts are collected through
            // Ui.Find.
            Form monitor = Application.OpenForms.OfType<CaracalStatusMonitor>().FirstOrDefault(f => f.Visible);
            return monitor == null ? null : Ui.Find<Label>(monitor).Select(l => l.Text).ToArray();
        }

        [Fact]
        public void StatusPollingShowsADeviceErrorUntilItClears()
        {
            using (var daemon = new DaemonInThisProcess("DNXSTAT0001:9601"))
            {
                daemon.Device.SetErrors("DNXSTAT0001 cover");
                Assert.True(TestSupport.WaitFor(() => StatusWindowTexts() != null, 30), "状態の画面が開きません");
                Assert.Equal(CaracalStatus.ErrorOpenedCover, daemon.Controller("DNXSTAT0001").CaracalStatus);
                Assert.Contains("名刺送りローラーカバーが開いています", StatusWindowTexts());

                daemon.Device.SetErrors("DNXSTAT0001");
                Assert.True(TestSupport.WaitFor(() => StatusWindowTexts() == null, 30), "状態の画面が閉じません");
                Assert.Equal(CaracalStatus.Normal, daemon.Controller("DNXSTAT0001").CaracalStatus);

                // 同じ本体への別の接続の切断は、つながっている接続を外しません。
                CaracalDeviceMonitor.Instance.OnDisconnected(new CaracalTcpIF("DNXSTAT0001", "127.0.0.1", 9601));
                // The link passed to OnDisconnected is a new, never-connected CaracalTcpIF for the
                // same serial and port, not the monitor's own link.
                Assert.True(CaracalDeviceMonitor.Instance.IsConnected("DNXSTAT0001"));
                Assert.NotNull(daemon.Controller("DNXSTAT0001"));
            }
        }

        [Fact]
        public void TrayAccessPassInputKeepsTheStoredPassWhenCancelledAndAuthenticatesWithTheNewOne()
        {
            // 記憶したアクセスパスが本体と合わない本体です。
            SystemDatabaseModel.Instance.Initialize();
            RunningDaemon.Register("DNXTRAY0001:9602:");
            // Closed again because the fixture opens the database itself.
            SystemDatabaseModel.Instance.Terminate();
            using (var daemon = new DaemonInThisProcess("DNXTRAY0001:9602:abcd", "DNXTRAY0003:9605"))
            {
                Assert.Equal(CaracalStatus.Denied, daemon.Controller("DNXTRAY0001").CaracalStatus);

                // パスワードが一致しない本体があれば、ほかの本体の異常よりもそれをタスクトレイに示します。
                Func<object> trayStatus = () => typeof(DummyForm).GetField("caracalStatus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(DummyForm.Instance);
                daemon.Device.SetErrors("DNXTRAY0003 cover");
                Assert.True(TestSupport.WaitFor(() => daemon.Controller("DNXTRAY0003").CaracalStatus == CaracalStatus.ErrorOpenedCover && StatusWindowTexts() != null, 30), "状態の画面が開きません");
                // trayStatus reads the tray form's private caracalStatus field through reflection.
                // The wait's result is ignored: it only gives the tray time to move off Denied.
                TestSupport.WaitFor(() => !CaracalStatus.Denied.Equals(trayStatus()), 2);
                // After that time the tray must still show Denied, even though another device now
                // has a cover error.
                Assert.Equal(CaracalStatus.Denied, trayStatus());
                daemon.Device.SetErrors("DNXTRAY0003");
                Assert.True(TestSupport.WaitFor(() => StatusWindowTexts() == null, 30), "状態の画面が閉じません");

                // Invokes the menu handler and answers the access pass popup with Cancel.
                Ui.Script(() => daemon.ClickMenu("DNXTRAY0001", "inputAccessPassToolStripMenuItem_Click"),
                    (f => f is CaracalInputAccessPassPopup, f => Ui.Click(f, "キャンセル")));
                // Cancelling leaves the stored pass empty and the device still Denied.
                Assert.Equal("", SystemDatabaseModel.Instance.GetDeviceManagement("DNXTRAY0001").Password);
                Assert.Equal(CaracalStatus.Denied, daemon.Controller("DNXTRAY0001").CaracalStatus);

                Ui.Script(() => daemon.ClickMenu("DNXTRAY0001", "inputAccessPassToolStripMenuItem_Click"),
                    (f => f is CaracalInputAccessPassPopup, f =>
                    {
                        // The pass is set through the private field, then confirmed with the
                        // button whose text holds a full-width space.
                        Ui.Field<STextBox>(f, "accessPassTextBox").Text = "abcd";
                        Ui.Click(f, "O　K");
                    }));
                Assert.Equal("abcd", SystemDatabaseModel.Instance.GetDeviceManagement("DNXTRAY0001").Password);
                // The pass is stored at once, but authentication follows later, hence the wait.
                Assert.True(TestSupport.WaitFor(() => daemon.Controller("DNXTRAY0001").Authenticated, 30), "新しいアクセスパスで認証しません");
            }
        }

        [Fact]
        public void DataReceiveRefusesAWrongAccessPassThenCopiesTheCardsToTheImageFolderWithoutTheDocumentProgram()
        {
            // 記憶したアクセスパスが本体と合わない本体です。
            SystemDatabaseModel.Instance.Initialize();
            RunningDaemon.Register("DNXRECV0001:9604:");
            // 共通設定の画像一時保存先です。
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The folder name is random and the folder is not created here. The wait further down
            // checks that it appears.
            CommonSettings.ImageSaveDirPath = folder;
            SystemDatabaseModel.Instance.Terminate();
            // 文書整理ソフト（試験の出力フォルダの写し）を取り除いて、インストールされていない場合にします。
            string program = MiroviaUtility.LaunchPath;
            // The finally block moves the program back, even when the fixture fails.
            File.Move(program, program + ".removed");
            try
            {
                // Two card files joined by a comma form the spec's fourth field.
                string cards = TestSupport.CreateCardImage("receive-card1") + "," + TestSupport.CreateCardImage("receive-card2");
                using (new DaemonInThisProcess("DNXRECV0001:9604:abcd:" + cards))
                {
                    // メイン画面のデータ受信：認証していない本体はアクセスパスを尋ね、違うものは断ります。
                    var controller = new CaracalDeviceController(null);
                    // Answers, in order: the wrong pass "wxyz", the untitled message that follows
                    // it, and then "abcd". The call still returns Success.
                    Assert.Equal(ProcessResult.Success, Ui.Script(() => controller.AuthPassword(BriterelIpcClient.GetDeviceData("DNXRECV0001"), false),
                        (f => f is CaracalInputAccessPassPopup, f =>
                        {
                            Ui.Field<STextBox>(f, "accessPassTextBox").Text = "wxyz";
                            Ui.Click(f, "O　K");
                        }),
                        (f => f.Text == "", f => Ui.Click(f, "O　K")),
                        (f => f is CaracalInputAccessPassPopup, f =>
                        {
                            Ui.Field<STextBox>(f, "accessPassTextBox").Text = "abcd";
                            Ui.Click(f, "O　K");
                        })));
                    // 受信の後でメイン画面は一覧を読み直し、次のデータ受信で常駐プログラムが画像を取得します。
                    BriterelIpcClient.ListDevices();
                    // Device data is fetched after ListDevices so that Authenticated reflects the
                    // pass just entered.
                    DeviceManagementData device = BriterelIpcClient.GetDeviceData("DNXRECV0001");
                    Assert.True(device.Authenticated);
                    Assert.Equal(ProcessResult.Success, controller.GetScannedImage(device));

                    // The wait runs inside Ui.Script, so the notice that mentions the image save
                    // folder can be answered while the files arrive.
                    Ui.Script(() => TestSupport.WaitFor(() => Directory.Exists(folder) && Directory.GetFiles(folder, "DNXRECV0001_*.jpg").Length == 4, 30),
                        (f => Ui.Find<Label>(f).Any(l => l.Text.Contains("画像一時保存先")), f => Ui.Click(f, "O　K")));
                    // 2枚の名刺の表と裏です。
                    Assert.Equal(4, Directory.GetFiles(folder, "DNXRECV0001_*.jpg").Length);
                }
            }
            finally
            {
                // Restores the program and writes an empty ImageSaveDirPath back.
                File.Move(program + ".removed", program);
                SystemDatabaseModel.Instance.Initialize();
                SystemDatabaseModel.Instance.SetCommonSettingsValue("ImageSaveDirPath", "");
                SystemDatabaseModel.Instance.Terminate();
            }
        }

        [Fact]
        public void TrayImportAsksFirstThenHandsTheCardsToTheDocumentProgram()
        {
            // 試験の設定ファイルの MiroviaLaunchPath は、出力フォルダに写した stubs/document-program を指します。
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // The assertions below look for the handed-over cards in this random folder.
            Environment.SetEnvironmentVariable("DOCUMENT_PROGRAM_FOLDER", folder);
            // 読めない画像の名刺が先に取り出されます。
            string broken = Path.Combine(Path.GetTempPath(), "tray-broken.jpg");
            File.WriteAllText(broken, "not an image");
            string cards = broken + "," + TestSupport.CreateCardImage("tray-card1") + "," + TestSupport.CreateCardImage("tray-card2");
            // Two colons leave the pass empty, matching the stored row, and the fourth field lists
            // the broken file first.
            using (var daemon = new DaemonInThisProcess("DNXTRAY0002:9603::" + cards))
            {
                Assert.Equal(CaracalStatus.HasData, daemon.Controller("DNXTRAY0002").CaracalStatus);

                // Answering no must leave the target folder uncreated.
                Ui.Script(() => daemon.ClickMenu("DNXTRAY0002", "getDataToolStripMenuItem_Click"),
                    (f => Ui.Find<Button>(f).Any(b => b.Text == "いいえ"), f => Ui.Click(f, "いいえ")));
                Assert.False(Directory.Exists(folder));

                // 保存できなかった名刺で取り込みを止めて知らせ、残りの名刺は本体に残します。
                Ui.Script(() => daemon.ClickMenu("DNXTRAY0002", "getDataToolStripMenuItem_Click"),
                    (f => Ui.Find<Button>(f).Any(b => b.Text == "はい"), f => Ui.Click(f, "はい")),
                    (f => Ui.Find<Label>(f).Any(l => l.Text.Contains("E0101")), f => Ui.Click(f, "O　K")));
                // After the E0101 notice the folder is still absent and the device keeps HasData.
                Assert.False(Directory.Exists(folder));
                Assert.Equal(CaracalStatus.HasData, daemon.Controller("DNXTRAY0002").CaracalStatus);

                // The third attempt goes through with the two readable cards.
                Ui.Script(() => daemon.ClickMenu("DNXTRAY0002", "getDataToolStripMenuItem_Click"),
                    (f => Ui.Find<Button>(f).Any(b => b.Text == "はい"), f => Ui.Click(f, "はい")));
                // 2枚の名刺の表と裏です。
                Assert.Equal(4, Directory.GetFiles(folder, "DNXTRAY0002_*.jpg").Length);
                // Nothing for this serial is left in the receive folder once the cards have been
                // handed over.
                Assert.Empty(Directory.GetFiles(FileNameConstants.ReceiveImageFolderPath, "DNXTRAY0002_*"));
                // With all cards taken, the device returns to Normal.
                Assert.Equal(CaracalStatus.Normal, daemon.Controller("DNXTRAY0002").CaracalStatus);
            }
        }
    }
}
