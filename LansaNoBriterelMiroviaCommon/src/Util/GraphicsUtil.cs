/*
 * Paints an image into a rectangle, either stretched whole or as a nine-slice whose corners keep
 * their pixel size while the edges and centre stretch.
 */
using System.Drawing;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// 描画の汎用クラスです。
    /// </summary>
    public static class GraphicsUtil
    {
        /// <summary>
        /// 背景画像を指定した範囲に引き伸ばして描画します。
        /// </summary>
        /// <param name="g">描画先</param>
        /// <param name="image">背景画像</param>
        /// <param name="rect">描画範囲</param>
        public static void DrawBackgroundImage(Graphics g, Image image, Rectangle rect)
        {
            g.DrawImage(image, rect);
        }

        /// <summary>
        /// 背景画像を、四隅を margin の大きさのまま、辺と中央を引き伸ばして描画します。
        /// </summary>
        /// <param name="g">描画先</param>
        /// <param name="image">背景画像</param>
        /// <param name="rect">描画範囲</param>
        /// <param name="margin">四隅の大きさ</param>
        /// <param name="imageAttr">描画の属性（null の場合はそのまま描画）</param>
        public static void DrawBackgroundImage(Graphics g, Image image, Rectangle rect, int margin, System.Drawing.Imaging.ImageAttributes imageAttr)
        {
            // Four cut points per axis split image and target into three bands: with margin 8, a
            // 32×32 image and a 100-wide target, source x is 0, 8, 24, 32 and target x is 0, 8,
            // 92, 100, so the middle column stretches 16 pixels to 84. Corners stay unscaled only
            // while margin is at most half of each dimension.
            int[] srcX = { 0, margin, image.Width - margin, image.Width };
            int[] srcY = { 0, margin, image.Height - margin, image.Height };
            int[] dstX = { rect.Left, rect.Left + margin, rect.Right - margin, rect.Right };
            int[] dstY = { rect.Top, rect.Top + margin, rect.Bottom - margin, rect.Bottom };
            for (int y = 0; y < 3; y++)
            {
                for (int x = 0; x < 3; x++)
                {
                    g.DrawImage(image,
                        Rectangle.FromLTRB(dstX[x], dstY[y], dstX[x + 1], dstY[y + 1]),
                        srcX[x], srcY[y], srcX[x + 1] - srcX[x], srcY[y + 1] - srcY[y],
                        GraphicsUnit.Pixel, imageAttr);
                }
            }
        }
    }
}
