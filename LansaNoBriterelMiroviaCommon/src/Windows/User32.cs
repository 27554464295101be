using System;
using System.Runtime.InteropServices;

namespace LansaNo.Briterel.MiroviaCommon.Windows
{
    /// <summary>
    /// user32.dll の関数です。
    /// </summary>
    public static class User32
    {
        /// <summary>
        /// 最小化されたウィンドウを元の大きさに戻す表示方法です。
        /// </summary>
        public const int SW_RESTORE = 9;

        /// <summary>
        /// ウィンドウが最小化されているかを判定します。
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// ウィンドウの表示状態を非同期に変更します。
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// ウィンドウを最前面に移動します。
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        /// <summary>
        /// デスクトップウィンドウのハンドルを取得します。
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();
    }
}
