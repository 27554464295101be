/*
 * Scrolls a hosted Document control up and down by moving its Top, driven by a right-docked
 * ScrollBar whose Value setter clamps requests into the reachable range. UpdateScrollBar sizes the
 * bar from the panel's client height and the document's height whenever Document is assigned or
 * the panel resizes. The bar's ValueChanged handler then shifts the document. A null Document or a
 * set SuspendLayoutFlag makes UpdateScrollBar do nothing.
 */
using System;
using System.Windows.Forms;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 中のドキュメントを縦スクロールバーで動かして表示するパネルです。
    /// </summary>
    public class SScrollPanel : Panel
    {
        /// <summary>
        /// 範囲外の値を丸める縦スクロールバーです。
        /// </summary>
        public class ScrollBar : VScrollBar
        {
            /// <summary>
            /// 値を取得、設定します。範囲外の値は最小値か、最後までスクロールした値に丸めます。
            /// </summary>
            public new int Value
            {
                get { return base.Value; }
                // The last reachable value is Maximum - LargeChange + 1. With Maximum 499 and
                // LargeChange 200, a request of 1000 becomes 300 and a request of -5 becomes
                // Minimum.
                set { base.Value = Math.Max(this.Minimum, Math.Min(value, this.Maximum - this.LargeChange + 1)); }
            }
        }

        /// <summary>
        /// 縦スクロールバーです。
        /// </summary>
        private readonly ScrollBar verticalScrollBar = new ScrollBar { Dock = DockStyle.Right };

        /// <summary>
        /// スクロールさせるドキュメントです。
        /// </summary>
        private Control document;

        /// <summary>
        /// スクロールパネルのインスタンスを初期化します。
        /// </summary>
        public SScrollPanel()
        {
            this.Controls.Add(this.verticalScrollBar);
            this.verticalScrollBar.ValueChanged += new EventHandler(this.verticalScrollBar_ValueChanged);
        }

        /// <summary>
        /// スクロールさせるドキュメントを取得、設定します。
        /// </summary>
        public Control Document
        {
            get { return this.document; }
            set
            {
                this.document = value;
                // The range is recomputed at once, so the new document's height takes effect
                // without waiting for a resize.
                this.UpdateScrollBar();
            }
        }

        /// <summary>
        /// スクロールバーの表示方法を取得、設定します。
        /// </summary>
        public ScrollBarVisibleMode ScrollBarVisibleMode { get; set; }

        /// <summary>
        /// 縦スクロールバーを表示するかを取得、設定します。
        /// </summary>
        public bool ShowVerticalScrollBar
        {
            get { return this.verticalScrollBar.Visible; }
            set { this.verticalScrollBar.Visible = value; }
        }

        /// <summary>
        /// レイアウトを止めているかを取得、設定します。
        /// </summary>
        public bool SuspendLayoutFlag { get; set; }

        /// <summary>
        /// 縦スクロールの小さい変化量を取得、設定します。
        /// </summary>
        public int VerticalSmallChange
        {
            get { return this.verticalScrollBar.SmallChange; }
            set { this.verticalScrollBar.SmallChange = value; }
        }

        /// <summary>
        /// 縦スクロールバーを取得します。
        /// </summary>
        public ScrollBar VerticalScrollBar
        {
            get { return this.verticalScrollBar; }
        }

        /// <summary>
        /// 大きさが変わったらスクロール範囲を合わせます。
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Runs after the base call so that ClientSize already holds the new size.
            this.UpdateScrollBar();
        }

        /// <summary>
        /// スクロール範囲をドキュメントの高さに合わせます。
        /// </summary>
        private void UpdateScrollBar()
        {
            // While SuspendLayoutFlag is set, the range keeps its old values. Only a later
            // Document assignment or resize recomputes it.
            if (this.document == null || this.SuspendLayoutFlag)
            {
                return;
            }
            // At least 1, so LargeChange stays valid when the panel has no client height.
            int visible = Math.Max(1, this.ClientSize.Height);
            this.verticalScrollBar.LargeChange = visible;
            // Maximum never drops below one page. A 150-high document in a 200-high panel gives
            // Maximum 199 and LargeChange 200, so the only reachable value is 0.
            this.verticalScrollBar.Maximum = Math.Max(visible, this.document.Height) - 1;
            // In Auto mode the bar shows only when the document is taller than the client area.
            // Other modes leave Visible as ShowVerticalScrollBar set it.
            if (this.ScrollBarVisibleMode == ScrollBarVisibleMode.Auto)
            {
                this.verticalScrollBar.Visible = this.document.Height > visible;
            }
        }

        /// <summary>
        /// スクロールバーの値に合わせてドキュメントを動かします。
        /// </summary>
        private void verticalScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (this.document != null)
            {
                // Value 0 places the document at Top 1, and value 300 places it at Top -299.
                this.document.Top = 1 - this.verticalScrollBar.Value;
            }
        }
    }
}
