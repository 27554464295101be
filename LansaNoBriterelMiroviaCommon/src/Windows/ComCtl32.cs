using System;
using System.Runtime.InteropServices;

namespace LansaNo.Briterel.MiroviaCommon.Windows
{
    /// <summary>
    /// comctl32.dll のドラッグ画像の関数です。
    /// </summary>
    public static class ComCtl32
    {
        /// <summary>
        /// ドラッグ画像の表示を始めます。
        /// </summary>
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragEnter(IntPtr hwndLock, int x, int y);

        /// <summary>
        /// ドラッグ画像の表示を終えます。
        /// </summary>
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragLeave(IntPtr hwndLock);

        /// <summary>
        /// ドラッグ画像を移動します。
        /// </summary>
        [DllImport("comctl32.dll")]
        public static extern bool ImageList_DragMove(int x, int y);
    }
}
