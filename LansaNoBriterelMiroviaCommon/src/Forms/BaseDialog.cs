/*
 * Base for dialogs that places three docked panels inside ClientAreaPanel: a top strip, a bottom
 * strip and a centre that fills the rest. Subclasses add controls to these panels in their own
 * InitializeComponent, which runs after this constructor, so the panels already exist by then.
 */
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Forms
{
    /// <summary>
    /// ダイアログの基底クラスです。内容は上、中央、下の3つのパネルに置きます。
    /// </summary>
    public class BaseDialog : SForm
    {
        /// <summary>
        /// 上部のパネルです。
        /// </summary>
        protected Panel topPanel;

        /// <summary>
        /// 中央のパネルです。
        /// </summary>
        protected Panel centerPanel;

        /// <summary>
        /// 下部のパネルです。
        /// </summary>
        protected Panel bottomPanel;

        /// <summary>
        /// ダイアログのインスタンスを初期化します。
        /// </summary>
        public BaseDialog()
        {
            this.topPanel = new Panel();
            this.centerPanel = new Panel();
            this.bottomPanel = new Panel();
            this.topPanel.Name = "topPanel";
            this.topPanel.Dock = DockStyle.Top;
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.Dock = DockStyle.Fill;
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Dock = DockStyle.Bottom;
            // All three panels get the same padding: 20 on the left and right, 5 on the top and
            // bottom.
            this.topPanel.Padding = this.centerPanel.Padding = this.bottomPanel.Padding = new Padding(20, 5, 20, 5);
            // 中央のパネルが残りを埋めるよう、最初に追加します。
            this.ClientAreaPanel.Controls.Add(this.centerPanel);
            this.ClientAreaPanel.Controls.Add(this.topPanel);
            this.ClientAreaPanel.Controls.Add(this.bottomPanel);
            // Every derived dialog is created without minimize and maximize boxes.
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }
    }
}
