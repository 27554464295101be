/*
 * Scrolls a DataGridView by whole rows with a scroll bar owned by the panel, whose Value is the
 * first displayed row. Grid events that can change the row count or the visible area resync the
 * bar through UpdateScrollBar, and the wheel moves the same index within the same limits.
 */
using System;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 中のデータグリッドビューを縦スクロールバーで行単位にスクロールさせるパネルです。
    /// </summary>
    public class SDataGridViewScrollPanel : Panel
    {
        /// <summary>
        /// 縦スクロールバーです。
        /// </summary>
        private readonly VScrollBar scrollBar = new VScrollBar { Dock = DockStyle.Right, Visible = false };

        /// <summary>
        /// スクロールさせるデータグリッドビューです。
        /// </summary>
        private DataGridView dataGridView;

        /// <summary>
        /// スクロールパネルのインスタンスを初期化します。
        /// </summary>
        public SDataGridViewScrollPanel()
        {
            this.Controls.Add(this.scrollBar);
            this.scrollBar.Scroll += (sender, e) => this.dataGridView.FirstDisplayedScrollingRowIndex = e.NewValue;
        }

        /// <summary>
        /// スクロールさせるデータグリッドビューを取得、設定します。
        /// </summary>
        public DataGridView DataGridView
        {
            get { return this.dataGridView; }
            set
            {
                this.dataGridView = value;
                value.RowsAdded += (sender, e) => this.UpdateScrollBar();
                value.RowsRemoved += (sender, e) => this.UpdateScrollBar();
                value.DataBindingComplete += (sender, e) => this.UpdateScrollBar();
                value.Scroll += (sender, e) => this.UpdateScrollBar();
                value.Resize += (sender, e) => this.UpdateScrollBar();
                value.MouseWheel += (sender, e) =>
                {
                    if (this.scrollBar.Visible)
                    {
                        // Wheel up gives a positive Delta and moves up: from row 10 with three
                        // scroll lines, one notch gives 7, or 13 the other way.
                        int index = this.dataGridView.FirstDisplayedScrollingRowIndex - Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines;
                        // The clamp Maximum - LargeChange + 1 equals rows - visible: with 50 rows
                        // and 10 visible, 40 is the last first row that still fills the view.
                        this.dataGridView.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(index, this.scrollBar.Maximum - this.scrollBar.LargeChange + 1));
                    }
                };
            }
        }

        /// <summary>
        /// スクロールバーの範囲と表示を行数に合わせます。
        /// </summary>
        private void UpdateScrollBar()
        {
            int rows = this.dataGridView.RowCount;
            int visible = this.dataGridView.DisplayedRowCount(false);
            // DisplayedRowCount(false) counts only fully visible rows.
            bool show = visible > 0 && rows > visible;
            if (this.scrollBar.Visible != show)
            {
                this.scrollBar.Visible = show;
                // The grid is narrowed only when visibility flips, so the docked bar doesn't cover
                // its right edge.
                this.dataGridView.Width = this.ClientSize.Width - (show ? this.scrollBar.Width : 0);
            }
            if (show)
            {
                this.scrollBar.Maximum = rows - 1;
                this.scrollBar.LargeChange = visible;
                // FirstDisplayedScrollingRowIndex is -1 when no row is displayed, hence the floor
                // of 0.
                this.scrollBar.Value = Math.Max(0, this.dataGridView.FirstDisplayedScrollingRowIndex);
            }
        }
    }
}
