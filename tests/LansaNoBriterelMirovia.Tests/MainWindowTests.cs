/*
 * Checks MainForm's side bar, file drop rule and device add and delete flows inside RunningDaemon
 * scopes given device specs, plus the connector program's command line. Private methods such as
 * ReloadSideBar, DeleteDeviceData and OnHandleFileDrop are reached through reflection with Call,
 * and private fields are read back by name. Renaming any of them breaks these tests. Popups are
 * driven by Ui.Script, which acts on each expected form in turn and fails if a step never ran.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Forms.Device;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Remoting;
using LansaNo.Briterel.MiroviaCommon.Module;
using LansaNo.Briterel.MiroviaCommon.Util;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using LansaNo.Briterel.MiroviaConnector;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Finds a non-public instance method by name alone, so an overloaded name would make
        /// GetMethod throw AmbiguousMatchException.
        /// </summary>
        private static object Call(MainForm form, string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        [Fact]
        public void StartListsConnectedAndRegisteredDevicesInTheSideBar()
        {
            using (new RunningDaemon("DNXMAIN0001:9301"))
            {
                // DNXMAIN0002 exists only as a database record with nothing listening, so the side
                // bar must list it as not connected with its stored address.
                SystemDatabaseModel.Instance.InsertDeviceManagementData(new DeviceManagementData
                {
                    DeviceId = 3, SerialNumber = "DNXMAIN0002", DeviceName = "倉庫", StaticIp = "127.0.0.2", StaticPortNumber = 9302,
                });
                try
                {
                    // The application is initialized with empty arguments before the form is
                    // created.
                    Assert.Equal(ProcessResult.Success, new ApplicationController(null).InitializeApplication(new string[0]));
                    using (var form = new MainForm())
                    {
                        Call(form, "ReloadSideBar");

                        var source = (BindingSource)typeof(MainForm).GetField("deviceManagementDataBindingSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        // The side bar's data source is a List of DeviceManagementData. The
                        // connected device carries an IpAddress, while the registered-only one is
                        // checked through StaticIp.
                        var devices = (List<DeviceManagementData>)source.DataSource;
                        DeviceManagementData connected = devices.Find(d => d.SerialNumber == "DNXMAIN0001");
                        Assert.True(connected.Connected);
                        Assert.Equal("127.0.0.1", connected.IpAddress);
                        DeviceManagementData registered = devices.Find(d => d.SerialNumber == "DNXMAIN0002");
                        Assert.False(registered.Connected);
                        Assert.Equal("127.0.0.2", registered.StaticIp);
                    }
                }
                finally
                {
                    // The record is deleted in finally, even when an assert fails.
                    SystemDatabaseModel.Instance.DeleteDeviceData(new DeviceManagementData { SerialNumber = "DNXMAIN0002" });
                }
            }
        }

        [Fact]
        public void OnlyASingleSdnFileIsAcceptedAsADrop()
        {
            using (var form = new MainForm())
            {
                // The extension check ignores case, so .SDN is accepted. Two files, another
                // extension or an empty list all give None.
                Assert.Equal(DragDropEffects.Copy, Drop(form, "/tmp/a.SDN"));
                Assert.Equal(DragDropEffects.None, Drop(form, "/tmp/a.sdn", "/tmp/b.sdn"));
                Assert.Equal(DragDropEffects.None, Drop(form, "/tmp/a.zip"));
                Assert.Equal(DragDropEffects.None, Drop(form));
            }
        }

        private static BindingSource SideBar(MainForm form)
        {
            return (BindingSource)typeof(MainForm).GetField("deviceManagementDataBindingSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void SearchAddsTheChosenDeviceAndManualAddRefusesAnAddressWhereNothingListens()
        {
            using (new RunningDaemon(false, "DNXADD0001:9701", "DNXADD0002:9702"))
            {
                // The step waits until the search list contains DNXADD0001, selects it through the
                // private BindingSource and presses the OK button, whose label has a full-width
                // space.
                Ui.Script(() => new AddToNetworkDeviceAutoPopup().ShowDialog(),
                    (f => f is AddToNetworkDeviceAutoPopup && Found(f).Exists(d => d.SerialNumber == "DNXADD0001"), f =>
                    {
                        Ui.Field<BindingSource>(f, "deviceDataBindingSource").Position = Found(f).FindIndex(d => d.SerialNumber == "DNXADD0001");
                        Ui.Click(f, "O　K");
                    }));
                DeviceManagementData added = SystemDatabaseModel.Instance.GetDeviceManagement("DNXADD0001");
                Assert.Equal("127.0.0.1", added.StaticIp);
                Assert.Equal(9701, added.StaticPortNumber);
                // Only the chosen device is registered; DNXADD0002 stays unregistered until the
                // manual add below.
                Assert.Null(SystemDatabaseModel.Instance.GetDeviceManagement("DNXADD0002"));

                Ui.Script(() => new AddToNetworkDeviceManualPopup().ShowDialog(),
                    (f => f is AddToNetworkDeviceManualPopup, f =>
                    {
                        // Nothing listens on port 9799, so pressing OK opens an error message. The
                        // nested Ui.Answer presses that message's OK while the click is still
                        // blocked.
                        Ui.Field<STextBox>(f, "ipAddressTextBox").Text = "127.0.0.1";
                        Ui.Field<STextBox>(f, "portNumberTextBox").Text = "9799";
                        // 何も待ち受けていないアドレスは、接続できないと知らせて登録しません。
                        Ui.Answer("O　K", () =>
                        {
                            Ui.Click(f, "O　K");
                            return 0;
                        });
                        Assert.DoesNotContain(SystemDatabaseModel.Instance.GetDeviceManagementList(), d => d.StaticPortNumber == 9799);
                        // DNXADD0002 listens on 9702, so the second OK registers it with that
                        // port.
                        Ui.Field<STextBox>(f, "portNumberTextBox").Text = "9702";
                        Ui.Click(f, "O　K");
                    }));
                Assert.Equal(9702, SystemDatabaseModel.Instance.GetDeviceManagement("DNXADD0002").StaticPortNumber);
            }
        }

        private static List<DeviceManagementData> Found(Form popup)
        {
            // Until the search has produced results the data source may not be a List, so an empty
            // list keeps the step's match false.
            return Ui.Field<BindingSource>(popup, "deviceDataBindingSource").DataSource as List<DeviceManagementData> ?? new List<DeviceManagementData>();
        }

        [Fact]
        public void DeletingTheSelectedDeviceRemovesItsRecordAndTheDaemonDropsIt()
        {
            using (new RunningDaemon("DNXDEL0001:9703"))
            using (var form = new MainForm())
            {
                Call(form, "ReloadSideBar");
                // The side bar position selects the device that DeleteDeviceData removes.
                SideBar(form).Position = ((List<DeviceManagementData>)SideBar(form).DataSource).FindIndex(d => d.SerialNumber == "DNXDEL0001");
                Call(form, "DeleteDeviceData");
                Assert.Null(SystemDatabaseModel.Instance.GetDeviceManagement("DNXDEL0001"));
                // The database record is gone at once; the daemon is polled for up to 30 seconds
                // until GetDeviceData returns null.
                Assert.True(TestSupport.WaitFor(() => BriterelIpcClient.GetDeviceData("DNXDEL0001") == null, 30), "常駐プログラムが本体を切り離しません");
            }
        }

        [Fact]
        public void QuietStartStartsTheDaemonAndShowsNoWindow()
        {
            TestSupport.RequireLoopbackOnly();
            // With /Q the main program must exit with code 0 within 30 seconds and leave the
            // daemon running. The daemon is then terminated through the IPC client and waited on.
            Process main = TestSupport.Start("mono", Path.Combine(TestSupport.Root, "bin", "DNFconnector.exe") + " /Q");
            Assert.True(main.WaitForExit(30000), "メイン画面のプログラムが終わりません");
            Assert.Equal(0, main.ExitCode);
            Assert.True(TestSupport.WaitFor(() => ApplicationInformation.IsDaemonRunning, 30), "常駐プログラムが起動しません");
            BriterelIpcClient.TerminateDaemonProgram();
            Assert.True(TestSupport.WaitFor(() => !ApplicationInformation.IsDaemonRunning, 30), "常駐プログラムが終わりません");
        }

        [Fact]
        public void ShotDocsFileArgumentShowsItsImagesAndAFileWithAnotherPasswordIsRefused()
        {
            // Main is non-public in the connector's Program class, so it is found by reflection
            // and invoked with the SDN path as its only argument.
            MethodInfo main = typeof(MainForm).Assembly.GetType("LansaNo.Briterel.MiroviaConnector.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            // The archive uses the expected password and holds two images, so the viewer must show
            // two PictureBoxes.
            string sdn = UpdateAndTransferTests.CreateSdnFile(TransferShotDocsController.SdnPassword, TestSupport.CreateCardImage("viewer1"), TestSupport.CreateCardImage("viewer2"));
            int images = 0;
            Ui.Script(() => main.Invoke(null, new object[] { new[] { sdn } }), (f => f is SdnViewerForm, f =>
            {
                images = Ui.Find<PictureBox>(f).Count();
                f.Close();
            }));
            Assert.Equal(2, images);

            string wrong = UpdateAndTransferTests.CreateSdnFile("wrong", TestSupport.CreateCardImage("viewer3"));
            string[] message = null;
            // The refusal appears as a form with an empty title, and its labels must name the
            // rejected file.
            Ui.Script(() => main.Invoke(null, new object[] { new[] { wrong } }), (f => f.Text == "", f =>
            {
                message = Ui.Find<Label>(f).Select(l => l.Text).ToArray();
                Ui.Click(f, "O　K");
            }));
            Assert.Contains(message, t => t.Contains(Path.GetFileName(wrong)));
        }

        private static DragDropEffects Drop(MainForm form, params string[] files)
        {
            // The file list travels in FileDrop format, and Effect is read back after the handler
            // has set it.
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            Call(form, "OnHandleFileDrop", e, false);
            return e.Effect;
        }
    }
}
