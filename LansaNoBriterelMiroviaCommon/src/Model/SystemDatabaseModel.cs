/*
 * Provides one shared access point to the local system database, which holds device management
 * records and key-value common settings. The single instance exists as soon as the class is first
 * used, but its data access objects exist only after Initialize. Until then, and again after
 * Terminate, every data method throws. commonSettingsDao is built on the Connection of
 * deviceManagementDao, and transactions are begun, committed and rolled back only through
 * deviceManagementDao.
 */
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Dao.Briterel;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;
using LansaNo.Briterel.MiroviaCommon.Util;
using System.Collections.Generic;
using System.Data;
using System.IO;
using LansaNo.Briterel.MiroviaCommon.Constants.Caracal;

namespace LansaNo.Briterel.MiroviaCommon.Model
{
    public class SystemDatabaseModel
    {
        private DeviceManagementDao deviceManagementDao;

        private CommonSettingsDao commonSettingsDao;

        /// <summary>
        /// Created by the static initializer; the private constructor below stops other code from
        /// making a second instance.
        /// </summary>
        private static SystemDatabaseModel instance = new SystemDatabaseModel();

        public static SystemDatabaseModel Instance
        {
            get { return instance; }
        }

        private SystemDatabaseModel()
        {
        }

        /// <summary>
        /// DB接続を確立します。
        /// </summary>
        public void Initialize()
        {
            // The folder must exist before the database file can be created inside it, so it is
            // made first when missing.
            string folderPath = FileNameConstants.SystemDatabaseFolderPath;
            if (!Directory.Exists(folderPath))
            {
                FileUtil.CreateDirectory(folderPath);
            }
            string dbPath = FileNameConstants.SystemDatabaseFilePath;
            try
            {
                this.deviceManagementDao = new DeviceManagementDao(dbPath);
                // The settings access object receives the device management connection before Open
                // is called, so both work through the connection opened on the next line.
                this.commonSettingsDao = new CommonSettingsDao(this.deviceManagementDao.Connection);
                this.deviceManagementDao.Open();

                // Tables and indexes are created once the connection is open, device management
                // first and common settings second. These calls run on every Initialize, including
                // when the tables already exist.
                this.deviceManagementDao.CreateTable();
                this.deviceManagementDao.CreateIndex();
                this.commonSettingsDao.CreateTable();
                this.commonSettingsDao.CreateIndex();
            }
            catch
            {
                // Rethrows the original exception unchanged. Any access object built before the
                // failure stays assigned, so Terminate can still dispose it.
                throw;
            }
        }

        /// <summary>
        /// DB接続を終了します。
        /// </summary>
        public void Terminate()
        {
            // Each field is set to null after disposal, so a second Terminate does nothing, and
            // any later data call fails until Initialize runs again.
            if (this.deviceManagementDao != null)
            {
                this.deviceManagementDao.Dispose();
                this.deviceManagementDao = null;
            }
            if (this.commonSettingsDao != null)
            {
                this.commonSettingsDao.Dispose();
                this.commonSettingsDao = null;
            }
        }

        /// <summary>
        /// Begin, Commit and Rollback act on deviceManagementDao only; each Begin needs exactly one
        /// matching Commit or Rollback.
        /// </summary>
        public void Begin()
        {
            this.deviceManagementDao.BeginTransaction();
        }

        public void Commit()
        {
            this.deviceManagementDao.Commit();
        }

        public void Rollback()
        {
            this.deviceManagementDao.Rollback();
        }

        public List<DeviceManagementData> GetDeviceManagementList()
        {
            return this.deviceManagementDao.SelectAll();
        }

        public DeviceManagementData GetDeviceManagement(string serialNumber)
        {
            return this.deviceManagementDao.SelectBySerialNumber(serialNumber);
        }

        public int CountDeviceManagementByDeviceId(DeviceIds deviceId)
        {
            return this.deviceManagementDao.CountByDeviceId(deviceId);
        }

        public void InsertDeviceManagementData(DeviceManagementData data)
        {
            this.deviceManagementDao.Insert(data);
        }

        public void UpdateDeviceManagementData(DeviceManagementData data)
        {
            this.deviceManagementDao.Update(data);
        }

        public void DeleteDeviceData(DeviceManagementData data)
        {
            // Removes the device row, then its two stored crop-position settings. Their keys are
            // the serial number plus a suffix: serial S1 gives S1_FrontImagePosition and
            // S1_BackImagePosition. The three deletes are separate calls and are grouped only when
            // Begin was called first.
            this.deviceManagementDao.Delete(data);
            // 設定済み名刺切出し位置情報を削除
            string key = data.SerialNumber + "_FrontImagePosition";
            this.commonSettingsDao.Delete(key);
            key = data.SerialNumber + "_BackImagePosition";
            this.commonSettingsDao.Delete(key);
        }

        /// <summary>
        /// 共通設定の値を取得します。
        /// </summary>
        /// <param name="key">名称</param>
        /// <returns>共通設定の値</returns>
        public string GetCommonSettingsValue(string key)
        {
            // Returns whatever Select gives; SetCommonSettingsValue treats a null from it as a
            // missing key.
            return this.commonSettingsDao.Select(key);
        }

        /// <summary>
        /// 共通設定の値を更新します。
        /// </summary>
        /// <param name="key">名称</param>
        /// <param name="value">値</param>
        public void SetCommonSettingsValue(string key, string value)
        {
            // Works as an upsert: a null from Select means no row exists for the key, so it
            // inserts; otherwise it updates. The read and the write are two separate calls, not
            // one statement.
            if (this.commonSettingsDao.Select(key) == null)
            {
                this.commonSettingsDao.Insert(key, value);
            }
            else
            {
                this.commonSettingsDao.Update(key, value);
            }
        }
    }
}
