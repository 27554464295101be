/*
 * Builds one CSV line: every field in double quotes with inner quotes doubled. Example: a"b and 1
 * give "a""b","1"; no arguments give an empty string.
 */
using System.Text;

namespace LansaNo.Briterel.MiroviaCommon.Dao
{
    /// <summary>
    /// CSVへの変換処理を行います。
    /// </summary>
    public static class CsvConverter
    {
        /// <summary>
        /// CSV形式にフォーマットします。
        /// </summary>
        /// <param name="data">可変長の文字列配列</param>
        /// <returns>CSV文字列</returns>
        public static string Format(params object[] data)
        {
            string value;
            var strbld = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                if (i != 0)
                {
                    strbld.Append(",");
                }
                value = data[i].ToString(); // null の場合には NullReferenceException
                // Doubling quotes keeps a field's own quote marks from ending the quoted field.
                value = value.Replace("\"", "\"\"");
                strbld.Append("\"");
                strbld.Append(value);
                strbld.Append("\"");
            }
            return strbld.ToString();
        }
    }
}
