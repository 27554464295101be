using System.IO;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// ファイル操作の汎用クラスです。
    /// </summary>
    public static class FileUtil
    {
        /// <summary>
        /// 指定したフォルダを、途中のフォルダも含めて作成します。
        /// </summary>
        /// <param name="path">フォルダのパス</param>
        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }
    }
}
