/*
 * Exercises the shared SystemDatabaseModel against its real database, covering device rows, the
 * per-device image positions kept in common settings, plain settings values, and how database
 * errors are classified. Each model test calls Initialize on the singleton before touching it and
 * Terminate in a finally block, so the next test starts from a closed model. Rows created by a
 * test are removed in that same finally block, so a failed assertion leaves no test devices
 * behind.
 */
using System;
using System.IO;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Dao;
using LansaNo.Briterel.MiroviaCommon.Dao.Briterel;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Model;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;
using System.Windows.Forms;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel with each other, so they cannot open and
    /// close the same singleton model at the same moment.
    /// </summary>
    [Collection("SystemDatabase")]
    public class SystemDatabaseModelTests
    {
        [Fact]
        public void DevicesAreRegisteredListedUpdatedAndDeletedWithTheirImagePositions()
        {
            SystemDatabaseModel model = SystemDatabaseModel.Instance;
            model.Initialize();
            try
            {
                // Other devices may already be stored, so the test checks that the count grew by
                // exactly two from this starting value.
                int before = model.CountDeviceManagementByDeviceId(DeviceIds.Caracal);
                model.InsertDeviceManagementData(NewDevice("DBTEST0001", "192.168.0.10"));
                model.InsertDeviceManagementData(NewDevice("DBTEST0002", "192.168.0.11"));
                // Image positions are stored in common settings under keys built from the serial
                // number, apart from the device row itself.
                CommonSettings.SetFrontImagePosition("DBTEST0002", new Padding(1, 2, 3, 4));
                CommonSettings.SetBackImagePosition("DBTEST0002", new Padding(5, 6, 7, 8));

                Assert.Contains(model.GetDeviceManagementList(), d => d.SerialNumber == "DBTEST0001");
                Assert.Equal(before + 2, model.CountDeviceManagementByDeviceId(DeviceIds.Caracal));

                DeviceManagementData data = model.GetDeviceManagement("DBTEST0002");
                Assert.Equal("192.168.0.11", data.StaticIp);
                Assert.Equal(8449, data.StaticPortNumber);
                // NewDevice stores (int)DeviceIds.Caracal, so this asserts that the enum value is
                // 3.
                Assert.Equal(3, data.DeviceId);
                data.DeviceName = "受付";
                data.Password = "abcd";
                model.UpdateDeviceManagementData(data);
                data = model.GetDeviceManagement("DBTEST0002");
                Assert.Equal("受付", data.DeviceName);
                Assert.Equal("abcd", data.Password);
                Assert.Equal("1.0.0.0", data.FirmwareVersion);
                Assert.Equal(new Padding(5, 6, 7, 8), CommonSettings.GetBackImagePosition("DBTEST0002"));

                // Deleting a device must also remove both of its "<serial>_FrontImagePosition" and
                // "<serial>_BackImagePosition" settings, and must leave other devices untouched.
                model.DeleteDeviceData(data);
                Assert.Null(model.GetDeviceManagement("DBTEST0002"));
                Assert.Null(model.GetCommonSettingsValue("DBTEST0002_FrontImagePosition"));
                Assert.Null(model.GetCommonSettingsValue("DBTEST0002_BackImagePosition"));
                Assert.NotNull(model.GetDeviceManagement("DBTEST0001"));
            }
            finally
            {
                // DBTEST0002 is usually already deleted by now, so Cleanup relies on deleting a
                // missing serial not throwing.
                Cleanup(model, "DBTEST0001", "DBTEST0002");
                model.Terminate();
            }
        }

        [Fact]
        public void CommonSettingsReadTheirDefaultsAndWhatWasWritten()
        {
            SystemDatabaseModel model = SystemDatabaseModel.Instance;
            model.Initialize();
            try
            {
                // 新しいプロファイルで実行されるため、未設定の既定値から始まります。
                Assert.EndsWith("DNFコネクター画像一時保存先", CommonSettings.ImageSaveDirPath);
                CommonSettings.ImageSaveDirPath = "/tmp/images";
                Assert.Equal("/tmp/images", CommonSettings.ImageSaveDirPath);

                Assert.True(CommonSettings.IsShowCaracalNotify);
                CommonSettings.IsShowCaracalNotify = false;
                Assert.False(CommonSettings.IsShowCaracalNotify);
                CommonSettings.IsShowCaracalNotify = true;
            }
            finally
            {
                model.Terminate();
            }
        }

        [Fact]
        public void DatabaseErrorsAreRecognisedWithTheirSqliteCode()
        {
            // A random name under the temp directory gives a new, empty folder that no other run
            // uses.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            using (var dao = new DeviceManagementDao(folder))
            {
                // The test expects opening a DAO at a newly created empty directory to fail with a
                // SQLite error, and Record.Exception captures it instead of failing the test.
                Exception ex = Record.Exception(() => dao.Open());

                Assert.True(DbExceptionUtility.IsDbException(ex));
                Assert.Equal(DbErrorCode.CantOpen, DbExceptionUtility.GetDbErrorCode(ex));
                // The error code is still found when the SQLite exception is the inner exception
                // of another one.
                Assert.Equal(DbErrorCode.CantOpen, DbExceptionUtility.GetDbErrorCode(new InvalidOperationException("wrapped", ex)));
            }
            Assert.False(DbExceptionUtility.IsDbException(new IOException()));
            Assert.Equal(DbErrorCode.Unknown, DbExceptionUtility.GetDbErrorCode(new IOException()));
        }

        /// <summary>
        /// Builds a Caracal device with a fixed firmware version and port, an empty password, and
        /// the serial number also used as its name.
        /// </summary>
        private static DeviceManagementData NewDevice(string serialNumber, string ipAddress)
        {
            return new DeviceManagementData
            {
                DeviceId = (int)DeviceIds.Caracal,
                SerialNumber = serialNumber,
                DeviceName = serialNumber,
                Password = string.Empty,
                FirmwareVersion = "1.0.0.0",
                StaticIp = ipAddress,
                StaticPortNumber = 8449,
            };
        }

        /// <summary>
        /// Only the serial number is set, so DeleteDeviceData needs nothing else to find the row
        /// and its settings.
        /// </summary>
        private static void Cleanup(SystemDatabaseModel model, params string[] serialNumbers)
        {
            foreach (string serialNumber in serialNumbers)
            {
                model.DeleteDeviceData(new DeviceManagementData { SerialNumber = serialNumber });
            }
        }
    }
}
