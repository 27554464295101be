/*
 * Maps DeviceManagementData records to the device_management table, which is keyed by
 * serial_number. Every statement runs through a SqlExecutor bound to the inherited Connection and
 * uses named parameters. Insert and Update share Execute, which binds all seven fields, and every
 * read goes through Select, which builds one record per returned row. The shared Columns text is
 * spliced into both the SELECT and the INSERT statements, so its column order must stay aligned
 * with the parameter list in Insert. The table has to exist, through CreateTable, before any other
 * method is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LansaNo.Briterel.MiroviaCommon.Constants;
using LansaNo.Briterel.MiroviaCommon.Entity.Briterel;

namespace LansaNo.Briterel.MiroviaCommon.Dao.Briterel
{
    /// <summary>
    /// 機器管理情報テーブルのデータベースアクセスを操作するクラスです。
    /// </summary>
    public class DeviceManagementDao : BaseBriterelDao
    {
        /// <summary>
        /// 列の一覧です。
        /// </summary>
        private const string Columns = @"
    serial_number,
    device_id,
    device_name,
    password,
    firmware_version,
    static_ip,
    static_port_number
";

        /// <summary>
        /// データベースアクセスのクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="path">データベースファイルパス</param>
        public DeviceManagementDao(string path)
            : base(path)
        {
        }

        /// <summary>
        /// テーブルを作成します。
        /// </summary>
        public override void CreateTable()
        {
            // IF NOT EXISTS makes repeated calls harmless. Because serial_number is the primary
            // key, each serial number can appear in only one row.
            string sql = @"
CREATE TABLE IF NOT EXISTS device_management
(
    serial_number      TEXT,
    device_id          INTEGER,
    device_name        TEXT,
    password           TEXT,
    firmware_version   TEXT,
    static_ip          TEXT,
    static_port_number INTEGER,
    PRIMARY KEY (serial_number)
);
";
            var executor = new SqlExecutor(sql, Connection);
            executor.ExecuteNonQuery();
        }

        /// <summary>
        /// インデックスを作成します。
        /// </summary>
        public override void CreateIndex()
        {
        }

        /// <summary>
        /// 機器管理情報をすべて取得します。
        /// </summary>
        /// <returns>機器管理情報の一覧</returns>
        public List<DeviceManagementData> SelectAll()
        {
            // Columns begins and ends with a line break, which supplies the whitespace between
            // SELECT, the column list and FROM. Rows come back sorted by serial number.
            string sql = "SELECT" + Columns + "FROM device_management ORDER BY serial_number;";
            return Select(new SqlExecutor(sql, Connection));
        }

        /// <summary>
        /// 指定したシリアル番号の機器管理情報を取得します。
        /// </summary>
        /// <param name="serialNumber">シリアル番号</param>
        /// <returns>機器管理情報。登録されていない場合は null</returns>
        public DeviceManagementData SelectBySerialNumber(string serialNumber)
        {
            string sql = "SELECT" + Columns + "FROM device_management WHERE serial_number = @serial_number;";
            var executor = new SqlExecutor(sql, Connection);
            executor.AddParameter("@serial_number", serialNumber);
            List<DeviceManagementData> list = Select(executor);
            // The primary key allows at most one matching row, so taking the first row is exact;
            // no match gives null.
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// 指定した種類の機器の登録数を取得します。
        /// </summary>
        /// <param name="deviceId">デバイスの種類</param>
        /// <returns>登録数</returns>
        public int CountByDeviceId(DeviceIds deviceId)
        {
            string sql = "SELECT COUNT(*) FROM device_management WHERE device_id = @device_id;";
            var executor = new SqlExecutor(sql, Connection);
            executor.AddParameter("@device_id", (int)deviceId);
            // COUNT(*) always yields a single row, so the result is 0 when no device of that kind
            // is registered.
            return Convert.ToInt32(executor.ExecuteScalar());
        }

        /// <summary>
        /// 機器管理情報を挿入します。
        /// </summary>
        /// <param name="data">機器管理情報</param>
        public void Insert(DeviceManagementData data)
        {
            // Inserting a serial number that is already present violates the primary key, and the
            // statement fails.
            string sql = "INSERT INTO device_management (" + Columns + @") values
(
    @serial_number,
    @device_id,
    @device_name,
    @password,
    @firmware_version,
    @static_ip,
    @static_port_number
);";
            Execute(sql, data);
        }

        /// <summary>
        /// 機器管理情報を更新します。
        /// </summary>
        /// <param name="data">機器管理情報</param>
        public void Update(DeviceManagementData data)
        {
            string sql = @"
UPDATE device_management SET
    device_id          = @device_id,
    device_name        = @device_name,
    password           = @password,
    firmware_version   = @firmware_version,
    static_ip          = @static_ip,
    static_port_number = @static_port_number
WHERE
    serial_number      = @serial_number
;";
            // Rows are matched only on serial_number, so Update cannot change a device's serial
            // number. When no row matches, nothing changes and no error is raised.
            Execute(sql, data);
        }

        /// <summary>
        /// 機器管理情報を削除します。
        /// </summary>
        /// <param name="data">機器管理情報</param>
        public void Delete(DeviceManagementData data)
        {
            string sql = @"DELETE FROM device_management WHERE serial_number = @serial_number;";
            var executor = new SqlExecutor(sql, Connection);
            // Only data.SerialNumber is used; every other field of data is ignored.
            executor.AddParameter("@serial_number", data.SerialNumber);
            executor.ExecuteNonQuery();
        }

        /// <summary>
        /// 機器管理情報の値をパラメータにして SQL ステートメントを実行します。
        /// </summary>
        /// <param name="sql">SQL ステートメント</param>
        /// <param name="data">機器管理情報</param>
        private void Execute(string sql, DeviceManagementData data)
        {
            // Both the INSERT and the UPDATE statements reference all seven parameters, so one
            // binding routine serves both.
            var executor = new SqlExecutor(sql, Connection);
            executor.AddParameter("@serial_number", data.SerialNumber);
            executor.AddParameter("@device_id", data.DeviceId);
            executor.AddParameter("@device_name", data.DeviceName);
            executor.AddParameter("@password", data.Password);
            executor.AddParameter("@firmware_version", data.FirmwareVersion);
            executor.AddParameter("@static_ip", data.StaticIp);
            executor.AddParameter("@static_port_number", data.StaticPortNumber);
            executor.ExecuteNonQuery();
        }

        /// <summary>
        /// SQL ステートメントを実行し、機器管理情報の一覧を取得します。
        /// </summary>
        /// <param name="executor">SQL 実行クラス</param>
        /// <returns>機器管理情報の一覧</returns>
        private List<DeviceManagementData> Select(SqlExecutor executor)
        {
            var list = new List<DeviceManagementData>();
            // The reader is disposed when the loop ends, even if building a record throws partway
            // through.
            using (IDataReader reader = executor.ExecuteReader())
            {
                while (reader.Read())
                {
                    var data = new DeviceManagementData();
                    // Text columns read with as string come back as null when the column holds
                    // NULL, rather than throwing.
                    data.SerialNumber = reader["serial_number"] as string;
                    data.DeviceId = Convert.ToInt32(reader["device_id"]);
                    data.DeviceName = reader["device_name"] as string;
                    data.Password = reader["password"] as string;
                    data.FirmwareVersion = reader["firmware_version"] as string;
                    data.StaticIp = reader["static_ip"] as string;
                    data.StaticPortNumber = Convert.ToInt32(reader["static_port_number"]);
                    list.Add(data);
                }
            }
            return list;
        }
    }
}
