using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Device;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Daemon;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    public class DeviceDialogTests
    {
        private static bool Is<F>(Form form) where F : Form
        {
            // A plain type test, written as a generic helper so predicates read as
            // Is<CaracalPropertyPopup>(f).
            return form is F;
        }

        [Fact]
        public void PropertySheetShowsTheDevicesInformation()
        {
            using (new RunningDaemon("DNXPROP0001:9401"))
            {
                DeviceManagementData device = BriterelIpcClient.GetDeviceData("DNXPROP0001");
                string[] labels = null;
                using (var popup = new CaracalPropertyPopup(device))
                {
                    // The predicate waits until a label ends in " MB", so the labels are captured
                    // after the device details have filled in. The sheet is then cancelled.
                    Ui.Script(() => popup.ShowDialog(), (f => Is<CaracalPropertyPopup>(f) && Ui.Find<Label>(f).Any(l => l.Text.EndsWith(" MB")), f =>
                    {
                        labels = Ui.Find<Label>(f).Select(l => l.Text).ToArray();
                        Ui.Click(f, "キャンセル");
                    }));
                }
                Assert.Contains("DNXPROP0001", labels);
                Assert.Contains("1.0.0.0", labels);
                Assert.Contains("64.0 MB", labels);
                // Only today's date part is compared, since the time of day moves on.
                Assert.Contains(labels, l => l.StartsWith(DateTime.Now.ToString("yyyy/MM/dd")));
            }
        }

        [Fact]
        public void ClockChangeReachesTheDevice()
        {
            using (new RunningDaemon("DNXPROP0002:9402"))
            {
                DeviceManagementData device = BriterelIpcClient.GetDeviceData("DNXPROP0002");
                var controller = new CaracalDeviceController(null);
                // The controller gets no owner form here, as in most tests in this file.
                Assert.Equal(ProcessResult.Success, controller.EditTimeSettings(device, new DateTime(2031, 5, 6, 7, 8, 9)));
                // Up to 20 seconds of drift between setting and reading the clock is allowed.
                Assert.InRange(controller.GetTimeSettings(device), new DateTime(2031, 5, 6, 7, 8, 9), new DateTime(2031, 5, 6, 7, 8, 29));
            }
        }

        [Fact]
        public void AccessPassChangeRefusesAShortOneAndAWrongCurrentOne()
        {
            using (new RunningDaemon("DNXPROP0003:9403:abcd"))
            {
                DeviceManagementData device = BriterelIpcClient.GetDeviceData("DNXPROP0003");
                ProcessResult result = Ui.Script(() => new CaracalDeviceController(null).EditPassword(device),
                    (f => Is<CaracalChangeAccessPassPopup>(f), f =>
                    {
                        Ui.Field<STextBox>(f, "inputPasswordTextBox").Text = "ef";
                        Ui.Field<STextBox>(f, "confirmPasswordTextBox").Text = "ef";
                        // A two-character pass must leave okButton disabled.
                        Assert.False(Ui.Field<SButton>(f, "okButton").Enabled);
                        Ui.Field<STextBox>(f, "inputPasswordTextBox").Text = "efgh";
                        Ui.Field<STextBox>(f, "confirmPasswordTextBox").Text = "efgh";
                        Ui.Click(f, "O　K");
                    }),
                    (f => Is<CaracalInputAccessPassPopup>(f), f =>
                    {
                        // The current pass is asked next. The wrong one brings an untitled message
                        // and then a second prompt.
                        Ui.Field<STextBox>(f, "accessPassTextBox").Text = "wxyz";
                        Ui.Click(f, "O　K");
                    }),
                    (f => f.Text == "", f => Ui.Click(f, "O　K")),
                    (f => Is<CaracalInputAccessPassPopup>(f), f =>
                    {
                        Ui.Field<STextBox>(f, "accessPassTextBox").Text = "abcd";
                        Ui.Click(f, "O　K");
                    }));

                Assert.Equal(ProcessResult.Success, result);
                // The new pass is stored, and the device now accepts only it, with AuthResult 0
                // meaning accepted.
                Assert.Equal("efgh", SystemDatabaseModel.Instance.GetDeviceManagement("DNXPROP0003").Password);
                Assert.NotEqual(0, BriterelIpcClient.AuthAccessPass("DNXPROP0003", "abcd").AuthResult);
                Assert.Equal(0, BriterelIpcClient.AuthAccessPass("DNXPROP0003", "efgh").AuthResult);
            }
        }

        [Fact]
        public void NetworkChangeReachesTheDeviceAndTheDatabase()
        {
            using (var daemon = new RunningDaemon("DNXPROP0004:9404"))
            {
                DeviceManagementData device = BriterelIpcClient.GetDeviceData("DNXPROP0004");
                ProcessResult result = Ui.Script(() => new CaracalDeviceController(null).EditNetworkSettings(device),
                    (f => Is<CaracalNetworkSettingsPopup>(f) && Ui.Field<STextBox>(f, "ip4TextBox").Text == "1", f =>
                    {
                        // The predicate waited for ip4TextBox to show "1", the last part of the
                        // stored loopback address. Clearing the box must disable okButton.
                        Ui.Field<STextBox>(f, "ip4TextBox").Text = "";
                        Assert.False(Ui.Field<SButton>(f, "okButton").Enabled);
                        Ui.Field<STextBox>(f, "ip4TextBox").Text = "9";
                        Ui.Click(f, "O　K");
                    }),
                    (f => f.Text == "", f => Ui.Click(f, "O　K")));

                Assert.Equal(ProcessResult.Success, result);
                // The new last part reaches both the device and the stored StaticIp.
                Assert.Equal("127.0.0.9", BriterelIpcClient.GetNetworkSettings("DNXPROP0004").Ipv4);
                Assert.Equal("127.0.0.9", SystemDatabaseModel.Instance.GetDeviceManagement("DNXPROP0004").StaticIp);

                // 本体に届かなかった変更は、データベースに残しません。
                result = Ui.Script(() => new CaracalDeviceController(null).EditNetworkSettings(BriterelIpcClient.GetDeviceData("DNXPROP0004")),
                    (f => Is<CaracalNetworkSettingsPopup>(f) && Ui.Field<STextBox>(f, "ip4TextBox").Text == "9", f =>
                    {
                        Ui.Field<STextBox>(f, "ip4TextBox").Text = "8";
                        daemon.Device.Dispose();
                        Ui.Click(f, "O　K");
                    }),
                    (f => f.Text == "", f => Ui.Click(f, "O　K")));
                Assert.Equal(ProcessResult.Fail, result);
                // The stored address keeps the value from the first change.
                Assert.Equal("127.0.0.9", SystemDatabaseModel.Instance.GetDeviceManagement("DNXPROP0004").StaticIp);
            }
        }

        [Fact]
        public void FirmwareUpdateFromAFileIsRefusedWhileImagesWaitAndOtherwiseReachesTheDevice()
        {
            // The version string appears in both the file name and the file content.
            string firmware = Path.Combine(Path.GetTempPath(), "dnx100_1.3.0.0.bin");
            File.WriteAllText(firmware, "DNX100 firmware 1.3.0.0");
            // Only the first device has a card image waiting, which is what gets its update
            // refused.
            using (new RunningDaemon("DNXFIRM0001:9411::" + TestSupport.CreateCardImage("firmware-card"), "DNXFIRM0002:9412"))
            using (var form = new Form())
            {
                form.Show();
                // Unlike most tests here, the controller gets a shown owner form.
                var controller = new CaracalDeviceController(form);
                string[] refused = null;
                Ui.Script(() => controller.ManualUpdateFirmware(BriterelIpcClient.GetDeviceData("DNXFIRM0001")),
                    (f => f.Text == "アップデートファイルを選択", f => Ui.ChooseFile(f, firmware)),
                    (f => Ui.Find<Button>(f).Any(b => b.Text == "O　K"), f =>
                    {
                        refused = Ui.Find<Label>(f).Select(l => l.Text).ToArray();
                        Ui.Click(f, "O　K");
                    }));
                Assert.Contains(refused, t => t.Contains("未取得の画像があるため"));
                // A refused update leaves the reported version unchanged.
                Assert.Equal("1.0.0.0", BriterelIpcClient.GetDeviceData("DNXFIRM0001").FirmwareVersion);

                Assert.Equal(ProcessResult.Success, Ui.Script(() => controller.ManualUpdateFirmware(BriterelIpcClient.GetDeviceData("DNXFIRM0002")),
                    (f => f.Text == "アップデートファイルを選択", f => Ui.ChooseFile(f, firmware)),
                    (f => Ui.Find<Label>(f).Any(l => l.Text == "DNX100のアップデートが完了しました。"), f => Ui.Click(f, "O　K"))));
                // A successful update changes the firmware version the device reports.
                Assert.Equal("1.3.0.0", BriterelIpcClient.GetDeviceData("DNXFIRM0002").FirmwareVersion);

                // 本体が断ったファイルの知らせは、メイン画面のスレッドで表示します。
                string broken = Path.Combine(Path.GetTempPath(), "dnx100_broken.bin");
                File.WriteAllText(broken, "DNX100 firmware");
                bool onMainThread = false;
                Ui.Script(() => controller.ManualUpdateFirmware(BriterelIpcClient.GetDeviceData("DNXFIRM0002")),
                    (f => f.Text == "アップデートファイルを選択", f => Ui.ChooseFile(f, broken)),
                    (f => Ui.Find<Button>(f).Any(b => b.Text == "O　K"), f =>
                    {
                        // InvokeRequired being false means the notice was created on the thread
                        // that runs the test.
                        onMainThread = !f.InvokeRequired;
                        Ui.Click(f, "O　K");
                    }));
                Assert.True(onMainThread);
            }
        }

        [Fact]
        public void ErrorLogExportWritesTheDevicesLogToTheChosenFile()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            using (new RunningDaemon("DNXPROP0005:9405"))
            using (var form = new Form())
            {
                // The panel is added and the form shown before LoadData reads the device's log.
                var panel = new CaracalErrorLogPanel { DeviceData = BriterelIpcClient.GetDeviceData("DNXPROP0005") };
                form.Controls.Add(panel);
                form.Show();
                panel.LoadData();
                // saveButton_Click is private, so it is invoked through reflection with a null
                // sender.
                Ui.Script(() => typeof(CaracalErrorLogPanel).GetMethod("saveButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty }),
                    (f => f.Text == "ログを保存", f => Ui.ChooseFile(f, file)),
                    (f => Ui.Find<Button>(f).Any(b => b.Text == "フォルダを開く"), f => Ui.Click(f, "O　K")));
            }
            // The export is read back as Shift_JIS before checking its header and error text.
            string text = File.ReadAllText(file, Encoding.GetEncoding("Shift_JIS"));
            Assert.Contains("【DNX100 - エラーログCSV】", text);
            Assert.Contains("名刺送りローラーカバーが開いています", text);
        }

        [Fact]
        public void InitializeAsksFirstThenResetsTheDeviceAndForgetsIt()
        {
            using (new RunningDaemon("DNXPROP0006:9406:abcd"))
            {
                DeviceManagementData device = BriterelIpcClient.GetDeviceData("DNXPROP0006");
                var controller = new CaracalDeviceController(null);
                // Answering no returns Cancel and keeps the row.
                Assert.Equal(ProcessResult.Cancel, Ui.Script(() => controller.InitializeDevice(device), (f => f.Text == "", f => Ui.Click(f, "いいえ"))));
                Assert.NotNull(SystemDatabaseModel.Instance.GetDeviceManagement("DNXPROP0006"));

                Assert.Equal(ProcessResult.Success, Ui.Script(() => controller.InitializeDevice(device), (f => f.Text == "", f => Ui.Click(f, "はい"))));
                // Answering yes resets the device and deletes its row.
                Assert.Null(SystemDatabaseModel.Instance.GetDeviceManagement("DNXPROP0006"));
                // 工場出荷時に戻った本体は、アクセスパスなしで認証します。
                var link = new CaracalTcpIF("DNXPROP0006", "127.0.0.1", 9406);
                link.Connect();
                Assert.Equal(0, link.AuthAccessPass("").AuthResult);
                link.Disconnect();
            }
        }

        [Fact]
        public void CommonSettingsAreKeptAndReadBack()
        {
            SystemDatabaseModel.Instance.Initialize();
            try
            {
                // The opposite of the current setting, so the check proves a change was actually
                // saved.
                bool notify = !CommonSettings.IsShowCaracalNotify;
                using (var popup = new CaracalCommonSettingsPopup())
                {
                    Ui.Script(() => popup.ShowDialog(), (f => Is<CaracalCommonSettingsPopup>(f), f =>
                    {
                        Ui.Field<STextBox>(f, "imageSaveDirPathTextBox").Text = "/tmp/saved-cards";
                        Ui.Field<CheckBox>(f, "showNotifyCheckBox").Checked = notify;
                        Ui.Click(f, "O　K");
                    }));
                }
                Assert.Equal("/tmp/saved-cards", CommonSettings.ImageSaveDirPath);
                Assert.Equal(notify, CommonSettings.IsShowCaracalNotify);
                // A new popup must load the saved values back into its fields.
                using (var popup = new CaracalCommonSettingsPopup())
                {
                    Assert.Equal("/tmp/saved-cards", Ui.Field<STextBox>(popup, "imageSaveDirPathTextBox").Text);
                    Assert.Equal(notify, Ui.Field<CheckBox>(popup, "showNotifyCheckBox").Checked);
                }
            }
            finally
            {
                // 既定値に戻します。
                SystemDatabaseModel.Instance.SetCommonSettingsValue("ImageSaveDirPath", "");
                SystemDatabaseModel.Instance.SetCommonSettingsValue("IsShowCaracalNotify", "");
                SystemDatabaseModel.Instance.Terminate();
            }
        }
    }
}
