using System.Drawing;

namespace LansaNo.Briterel.MiroviaCommon.Drawing
{
    /// <summary>
    /// デザインテーマごとの描画色を表すクラスです。
    /// </summary>
    public class DesignThemeColors
    {
        /// <summary>
        /// 黒テーマの描画色です。
        /// </summary>
        private static readonly DesignThemeColors black = new DesignThemeColors(Color.White, Color.Gray, Color.FromArgb(64, 0, 0, 0));

        /// <summary>
        /// 文字色です。
        /// </summary>
        private readonly Color foreground;

        /// <summary>
        /// 操作不可時の文字色です。
        /// </summary>
        private readonly Color disableForeground;

        /// <summary>
        /// 非アクティブ時に重ねる色です。
        /// </summary>
        private readonly Color deactiveFilter;

        /// <summary>
        /// 描画色のインスタンスを初期化します。
        /// </summary>
        private DesignThemeColors(Color foreground, Color disableForeground, Color deactiveFilter)
        {
            this.foreground = foreground;
            this.disableForeground = disableForeground;
            this.deactiveFilter = deactiveFilter;
        }

        /// <summary>
        /// 指定したデザインテーマの描画色を取得します。
        /// </summary>
        /// <param name="theme">デザインテーマ</param>
        /// <returns>描画色</returns>
        public static DesignThemeColors GetDesignThemeColors(DesignTheme theme)
        {
            return black;
        }

        /// <summary>
        /// 文字を描くブラシを作成します。
        /// </summary>
        /// <param name="rect">描画範囲</param>
        /// <returns>ブラシ</returns>
        public Brush CreateControlForegroundBrush(Rectangle rect)
        {
            return new SolidBrush(this.foreground);
        }

        /// <summary>
        /// 操作不可時の文字を描くブラシを作成します。
        /// </summary>
        /// <param name="rect">描画範囲</param>
        /// <returns>ブラシ</returns>
        public Brush CreateControlDisableForegroundBrush(Rectangle rect)
        {
            return new SolidBrush(this.disableForeground);
        }

        /// <summary>
        /// 非アクティブ時に重ねるブラシを作成します。
        /// </summary>
        /// <param name="rect">描画範囲</param>
        /// <returns>ブラシ</returns>
        public Brush CreateDeactiveFilterBrush(Rectangle rect)
        {
            return new SolidBrush(this.deactiveFilter);
        }
    }
}
