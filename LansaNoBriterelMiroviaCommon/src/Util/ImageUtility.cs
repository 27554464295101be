/*
 * Converts between encoded image bytes and Image objects through in-memory streams, always
 * encoding as JPEG.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LansaNo.Briterel.MiroviaCommon.Util
{
    /// <summary>
    /// 画像の汎用クラスです。
    /// </summary>
    public static class ImageUtility
    {
        /// <summary>
        /// バイナリデータから画像を作成します。画像の向きの情報では回転しません。
        /// </summary>
        /// <param name="bin">画像ファイルのバイナリデータ</param>
        /// <returns>画像</returns>
        public static Image FromBinaryNoRotate(byte[] bin)
        {
            using (var stream = new MemoryStream(bin))
            using (Image image = Image.FromStream(stream))
            {
                // Image.FromStream needs its stream for the image's lifetime, so the pixels are
                // copied into a new Bitmap that outlives both disposed objects.
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// 画像を JPEG 形式のバイナリデータに変換します。
        /// </summary>
        /// <param name="image">画像</param>
        /// <returns>JPEG のバイナリデータ</returns>
        public static byte[] ToBinary(Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Jpeg);
                // ToArray returns only the bytes written.
                return stream.ToArray();
            }
        }
    }
}
