/*
 * Recognizes SQLite errors and turns their error code into a DbErrorCode.
 */
using System.Data.SQLite;

namespace LansaNo.Briterel.MiroviaCommon.Dao
{
    public static class DbExceptionUtility
    {
        public static bool IsDbException(System.Exception ex)
        {
            if (ex is SQLiteException)
            {
                return true;
            }
            return false;
        }

        public static DbErrorCode GetDbErrorCode(System.Exception ex)
        {
            if (ex is SQLiteException)
            {
                // The integer code is cast directly, so a code with no matching DbErrorCode member
                // still comes back as that number.
                return (DbErrorCode)((SQLiteException)ex).ErrorCode;
            }
            // Only one level of wrapping is examined: a SQLite error nested deeper gives Unknown.
            // IsDbException checks only ex itself, so it returns false for a wrapped error that
            // this method still decodes. A null ex throws here.
            if (ex.InnerException != null && ex.InnerException is SQLiteException)
            {
                return (DbErrorCode)((SQLiteException)ex.InnerException).ErrorCode;
            }
            else
            {
                return DbErrorCode.Unknown;
            }
        }
    }
}
