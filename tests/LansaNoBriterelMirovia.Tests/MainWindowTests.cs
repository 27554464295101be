using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Controller;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaConnector;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    public class MainWindowTests
    {
        private static object Call(MainForm form, string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        [Fact]
        public void StartListsConnectedAndRegisteredDevicesInTheSideBar()
        {
            using (new RunningDaemon("DNXMAIN0001:9301"))
            {
                SystemDatabaseModel.Instance.InsertDeviceManagementData(new DeviceManagementData
                {
                    DeviceId = 3, SerialNumber = "DNXMAIN0002", DeviceName = "倉庫", StaticIp = "127.0.0.2", StaticPortNumber = 9302,
                });
                try
                {
                    Assert.Equal(ProcessResult.Success, new ApplicationController(null).InitializeApplication(new string[0]));
                    using (var form = new MainForm())
                    {
                        Call(form, "ReloadSideBar");

                        var source = (BindingSource)typeof(MainForm).GetField("deviceManagementDataBindingSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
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
                    SystemDatabaseModel.Instance.DeleteDeviceData(new DeviceManagementData { SerialNumber = "DNXMAIN0002" });
                }
            }
        }

        [Fact]
        public void OnlyASingleSdnFileIsAcceptedAsADrop()
        {
            using (var form = new MainForm())
            {
                Assert.Equal(DragDropEffects.Copy, Drop(form, "/tmp/a.SDN"));
                Assert.Equal(DragDropEffects.None, Drop(form, "/tmp/a.sdn", "/tmp/b.sdn"));
                Assert.Equal(DragDropEffects.None, Drop(form, "/tmp/a.zip"));
                Assert.Equal(DragDropEffects.None, Drop(form));
            }
        }

        private static DragDropEffects Drop(MainForm form, params string[] files)
        {
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All);
            Call(form, "OnHandleFileDrop", e, false);
            return e.Effect;
        }
    }
}
