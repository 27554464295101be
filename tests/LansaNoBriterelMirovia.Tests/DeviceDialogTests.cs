using System;
using System.Linq;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Device;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Model.Setteings;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    public class DeviceDialogTests
    {
        private static bool Is<F>(Form form) where F : Form
        {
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
                    Ui.Script(() => popup.ShowDialog(), (f => Is<CaracalPropertyPopup>(f) && Ui.Find<Label>(f).Any(l => l.Text.EndsWith(" MB")), f =>
                    {
                        labels = Ui.Find<Label>(f).Select(l => l.Text).ToArray();
                        Ui.Click(f, "キャンセル");
                    }));
                }
                Assert.Contains("DNXPROP0001", labels);
                Assert.Contains("1.0.0.0", labels);
                Assert.Contains("64.0 MB", labels);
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
                Assert.Equal(ProcessResult.Success, controller.EditTimeSettings(device, new DateTime(2031, 5, 6, 7, 8, 9)));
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
                        Assert.False(Ui.Field<SButton>(f, "okButton").Enabled);
                        Ui.Field<STextBox>(f, "inputPasswordTextBox").Text = "efgh";
                        Ui.Field<STextBox>(f, "confirmPasswordTextBox").Text = "efgh";
                        Ui.Click(f, "O　K");
                    }),
                    (f => Is<CaracalInputAccessPassPopup>(f), f =>
                    {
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
                Assert.Equal("efgh", SystemDatabaseModel.Instance.GetDeviceManagement("DNXPROP0003").Password);
                Assert.NotEqual(0, BriterelIpcClient.AuthAccessPass("DNXPROP0003", "abcd").AuthResult);
                Assert.Equal(0, BriterelIpcClient.AuthAccessPass("DNXPROP0003", "efgh").AuthResult);
            }
        }

        [Fact]
        public void NetworkChangeReachesTheDeviceAndTheDatabase()
        {
            using (new RunningDaemon("DNXPROP0004:9404"))
            {
                DeviceManagementData device = BriterelIpcClient.GetDeviceData("DNXPROP0004");
                ProcessResult result = Ui.Script(() => new CaracalDeviceController(null).EditNetworkSettings(device),
                    (f => Is<CaracalNetworkSettingsPopup>(f) && Ui.Field<STextBox>(f, "ip4TextBox").Text == "1", f =>
                    {
                        Ui.Field<STextBox>(f, "ip4TextBox").Text = "";
                        Assert.False(Ui.Field<SButton>(f, "okButton").Enabled);
                        Ui.Field<STextBox>(f, "ip4TextBox").Text = "9";
                        Ui.Click(f, "O　K");
                    }),
                    (f => f.Text == "", f => Ui.Click(f, "O　K")));

                Assert.Equal(ProcessResult.Success, result);
                Assert.Equal("127.0.0.9", BriterelIpcClient.GetNetworkSettings("DNXPROP0004").Ipv4);
                Assert.Equal("127.0.0.9", SystemDatabaseModel.Instance.GetDeviceManagement("DNXPROP0004").StaticIp);
            }
        }

        [Fact]
        public void CommonSettingsAreKeptAndReadBack()
        {
            SystemDatabaseModel.Instance.Initialize();
            try
            {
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
