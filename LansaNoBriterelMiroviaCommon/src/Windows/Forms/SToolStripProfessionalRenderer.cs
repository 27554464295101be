/*
 * A professional tool strip renderer that takes its colors from the given table and draws menus
 * with square rather than rounded edges.
 */
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 角を丸めずにメニューを描画するレンダラーです。
    /// </summary>
    public class SToolStripProfessionalRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// レンダラーのインスタンスを初期化します。
        /// </summary>
        /// <param name="colorTable">配色</param>
        public SToolStripProfessionalRenderer(ProfessionalColorTable colorTable)
            : base(colorTable)
        {
            this.RoundedEdges = false;
        }
    }
}
