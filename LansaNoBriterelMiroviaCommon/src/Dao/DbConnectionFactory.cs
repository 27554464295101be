/*
 * Creates a SQLite connection for a connection string and returns it, not yet opened, as an
 * IDbConnection so that callers need no SQLite types.
 */
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Dao
{
    public class DbConnectionFactory
    {
        public static IDbConnection GetDbConnection(string connectionString)
        {
            IDbConnection connection = new SQLiteConnection(connectionString, true);
            return connection;
        }
    }
}
