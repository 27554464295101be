/*
 * Supplies a ProfessionalColorTable that paints menus in one flat colour chosen by the caller and
 * highlights hovered and pressed items in a fixed selection colour. Each gradient pair returns the
 * same colour for its start and end, so gradients render as solid fills. Menu borders and image
 * margins use the menu colour, item borders use the selection colour, and separators are gray. A
 * renderer that reads this table, such as ToolStripProfessionalRenderer, applies these colours.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms.Common
{
    /// <summary>
    /// メニューを指定した色で塗る配色です。
    /// </summary>
    public class ToolStripColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// メニューの色です。
        /// </summary>
        private readonly Color menuColor;

        /// <summary>
        /// 選択中の項目の色です。
        /// </summary>
        private readonly Color selectedColor = Color.FromArgb(40, 120, 176);

        /// <summary>
        /// 配色のインスタンスを初期化します。
        /// </summary>
        /// <param name="menuColor">メニューの色</param>
        public ToolStripColorTable(Color menuColor)
        {
            // The menu colour is fixed for the life of the instance, so changing it needs a new
            // table.
            this.menuColor = menuColor;
            // Turning off system colours keeps the properties not overridden here on the
            // professional palette rather than SystemColors.
            this.UseSystemColors = false;
        }

        /// <summary>メニューの色を返します。</summary>
        public override Color MenuStripGradientBegin { get { return this.menuColor; } }
        /// <summary>メニューの色を返します。</summary>
        public override Color MenuStripGradientEnd { get { return this.menuColor; } }
        /// <summary>メニューの色を返します。</summary>
        public override Color ToolStripDropDownBackground { get { return this.menuColor; } }
        /// <summary>メニューの色を返します。</summary>
        public override Color ImageMarginGradientBegin { get { return this.menuColor; } }
        /// <summary>メニューの色を返します。</summary>
        public override Color ImageMarginGradientMiddle { get { return this.menuColor; } }
        /// <summary>メニューの色を返します。</summary>
        public override Color ImageMarginGradientEnd { get { return this.menuColor; } }
        /// <summary>メニューの色を返します。</summary>
        public override Color MenuBorder { get { return this.menuColor; } }
        /// <summary>選択中の項目の色を返します。</summary>
        public override Color MenuItemBorder { get { return this.selectedColor; } }
        /// <summary>選択中の項目の色を返します。</summary>
        public override Color MenuItemSelected { get { return this.selectedColor; } }
        /// <summary>選択中の項目の色を返します。</summary>
        public override Color MenuItemSelectedGradientBegin { get { return this.selectedColor; } }
        /// <summary>選択中の項目の色を返します。</summary>
        public override Color MenuItemSelectedGradientEnd { get { return this.selectedColor; } }
        /// <summary>選択中の項目の色を返します。</summary>
        public override Color MenuItemPressedGradientBegin { get { return this.selectedColor; } }
        /// <summary>選択中の項目の色を返します。</summary>
        public override Color MenuItemPressedGradientEnd { get { return this.selectedColor; } }
        /// <summary>区切り線の色を返します。</summary>
        public override Color SeparatorDark { get { return Color.Gray; } }
    }
}
