#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;

#endregion

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms {
    /// <summary>
    /// 展開・折りたたみが可能なGroupBoxクラスです。
    /// 親のバックカラーを透過し、ボーダーの色は変更可能です。
    /// 親が透過度を持っている場合は表示が崩れるので、
    /// 使用時は透過度を持たないパネル上に設置してください。
    /// </summary>
    public class SGroupBox : GroupBox {

        private Color borderColor = Color.FromArgb(160, 160, 160);

        private Boolean isCollapsed = false;

        private Size expandSize = Size.Empty;

        private System.Collections.Generic.List<Control> hiddenChildren = new System.Collections.Generic.List<Control>();

        private delegate void SetHeightDelegate(int height);

        private delegate void EnableDelegate(Boolean enabled);

        public Boolean running = false;

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public SGroupBox()
            : base() {

            // Painting is done entirely in OnPaint with double buffering, which the
            // parent-background drawing relies on to avoid flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// The color of the border around the GroupBox.
        /// </summary>
        [DefaultValue(typeof(Color), "160, 160, 160")]
        public Color BorderColor {
            get { return this.borderColor; }
            set { this.borderColor = value; }
        }

        /// <summary>
        /// This function collapses the GroupBox immediately without animation.
        /// </summary>
        public void PerformCollapseImmediately(){
            isCollapsed = true;
            // The current size is stored so a later expand can return to it.
            expandSize = Size;
            Size = new Size(Width, 20);
        }

        /// <summary>
        /// This function closes the GroupBox while running animation.
        /// </summary>
        public void PerformCollapse() {

            // Only one animation may run at a time; a second call while one is in progress is
            // ignored rather than queued.
            if (running == true)
                return;

            // Children are hidden or disabled before the height starts changing and restored by
            // the animation thread when it ends.
            this.EnableControlChildren(enabled: false);
        
            try{
                // The expanded size is kept only while open, so collapsing an already collapsed
                // box does not overwrite it with the collapsed height.
                if (isCollapsed != true)
                    expandSize = Size;

                // マルチスレッドで、開閉しながら自身の高さを変えて折りたたむアニメーションです。
                running = true;
                Thread thread = new Thread(new ThreadStart(this.CollapseGroupBoxAnimation));
                thread.Start();
            } catch (Exception ex) {
                MiroviaCommon.Util.Logger.Error("予期しない例外が発生", ex);
                MiroviaCommon.Forms.Common.MessagePopup.ErrorRaiseException(null, ex);
                running = false;
            }
        }

        /// <summary>
        /// This function opens the GroupBox while running animation.
        /// </summary>
        public void PerformExpand() {

            if (running == true)
                return;

            this.EnableControlChildren(enabled: false);

            try{
                // A box that is not collapsed keeps its current size.
                if (isCollapsed != true)
                    expandSize = Size;

                isCollapsed = false;

                // マルチスレッドで、開閉しながら自身の高さを変えて展開させるアニメーションです。
                running = true;
                Thread thread = new Thread(new ThreadStart(this.ExpandGroupBoxAnimation));
                thread.Start();
            } catch (Exception ex) {
                MiroviaCommon.Util.Logger.Error("予期しない例外が発生", ex);
                MiroviaCommon.Forms.Common.MessagePopup.ErrorRaiseException(null, ex);
                running = false;
            }
        }

        private void EnableControlChildren(Boolean enabled) {
            ControlCollection child = Controls;

            foreach (Control control in child) {
                // Check boxes stay visible but are disabled; every other child is hidden for the
                // duration, and a child that was hidden before stays hidden afterwards.
                if (control is CheckBox) {
                    control.Enabled = enabled;
                }
                else if (!enabled) {
                    if (!control.Visible && !hiddenChildren.Contains(control))
                        hiddenChildren.Add(control);
                    control.Visible = false;
                }
                else if (!hiddenChildren.Remove(control)) {
                    control.Visible = true;
                }
            }
        }

        private void _SetHeight(int height) {
            Size = new Size(Width, height);
        }

        private void CollapseGroupBoxAnimation() {
            try {
                Int32 HIDESIZE = 20;
                Int32 height = Height;

                // Collapse step shrinks by 5 plus a tenth of the current height, so it slows near
                // the end: from 200 the next heights are 175, 153, 133. Overshoot is clamped to
                // 20, which also ends the loop; a start height already at or below 20 still takes
                // one step to 20.
                while (height != HIDESIZE) {
                    height -= (5 + height / 10);

                    if (height <= HIDESIZE) {
                        height = HIDESIZE;
                        isCollapsed = true;
                    }

                    // The animation runs on a worker thread, so every size change is marshalled to
                    // the UI thread through Invoke; setting Size directly here would cross
                    // threads.
                    Invoke(new SetHeightDelegate(_SetHeight), height);
                    Thread.Sleep(10);
                }

                // Controls are re-shown only after the last height step, so they never appear at a
                // partial size.
                Invoke(new EnableDelegate(EnableControlChildren), true);
                this.running = false;
            }
            catch (Exception ex) {
                MiroviaCommon.Util.Logger.Error("予期しない例外が発生", ex);
                MiroviaCommon.Forms.Common.MessagePopup.ErrorRaiseException(null, ex);
            }
            finally
            {
                // Clearing the flag in finally lets a later collapse or expand start even when the
                // animation failed.
                this.running = false;
            }
        }

        private void ExpandGroupBoxAnimation() {
            try{
                // expandSize is set by a collapse, or by PerformExpand on a box that is not
                // collapsed.
                Int32 toSize = expandSize.Height;
                Int32 height = Height;

                while (height != toSize) {
                    // Step is 5 plus a tenth of the remaining distance plus 20, so it never drops
                    // below 7 while short of the target: from 20 toward 200 the first step is 25.
                    // Overshoot is clamped to the stored height.
                    height += (5 + (toSize - height + 20) / 10);

                    if (height >= toSize) {
                        height = toSize;
                    }

                    Invoke(new SetHeightDelegate(_SetHeight), height);
                    Thread.Sleep(10);
                }
                Invoke(new EnableDelegate(EnableControlChildren), true);
                this.running = false;
            }
            catch (Exception ex) {
                MiroviaCommon.Util.Logger.Error("予期しない例外が発生", ex);
                MiroviaCommon.Forms.Common.MessagePopup.ErrorRaiseException(null, ex);
            }
            finally
            {
                this.running = false;
            }
        }

        /// <summary>
        /// Overloaded Method Invalidates all space.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e) {
            base.OnLocationChanged(e);
            // A move changes which part of the parent shows through, so the box and its children
            // are repainted.
            Invalidate(true);
        }

        /// <summary>
        /// Overrided OnPaint Method.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {

            // "transparentColor" is the color that will show parent's background.
            if (this.Parent != null && this.BackColor == Color.Transparent) {

                // Store the graphics state.
                Point offset = new Point(this.Left, this.Top);
                // Shift the origin by this control's position so the parent paints its own area
                // that lies under this box, then shift back.
                e.Graphics.TranslateTransform(-offset.X, -offset.Y);

                // Draw the parent's surface using the paint event arguments.
                this.InvokePaintBackground(this.Parent, e);
                this.InvokePaint(this.Parent, e);

                // Restore the graphics state.
                e.Graphics.TranslateTransform(offset.X, offset.Y);
            }
            else
                e.Graphics.Clear(this.BackColor);

            // Must be done regarding whether text is null.
            Size strSize;
            if (!String.IsNullOrEmpty(this.Text))
                strSize = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
            else
                strSize = System.Windows.Forms.TextRenderer.MeasureText("あ", this.Font);

            using (Brush background = new SolidBrush(this.BackColor)) {
                Rectangle rect = this.ClientRectangle;
                // The border starts half a text height down so the caption sits across the top
                // edge; a one-character measurement is used when there is no text so the offset
                // stays the same.
                rect.Y += strSize.Height / 2;
                rect.Height -= strSize.Height / 2;

                // No border is drawn while collapsed; only the caption remains.
                if (isCollapsed != true) {
                    ControlPaint.DrawBorder(e.Graphics, rect,
                        this.borderColor, ButtonBorderStyle.Solid);
                }

                if (!String.IsNullOrEmpty(this.Text)) {

                    rect = this.ClientRectangle;
                    rect.X += 6;
                    rect.Width = strSize.Width;
                    rect.Height = strSize.Height;

                    // Clipping to the caption area lets the parent repaint only there, hiding the
                    // border line behind the text.
                    e.Graphics.SetClip(rect);

                    // "transparentColor" is the color that will show parent's background.
                    if (this.Parent != null && this.BackColor == Color.Transparent) {

                        // Store the graphics state.
                        Point offset = new Point(this.Left, this.Top);
                        e.Graphics.TranslateTransform(-offset.X, -offset.Y);

                        // Draw the parent's surface using the paint event arguments.
                        this.InvokePaintBackground(this.Parent, e);
                        this.InvokePaint(this.Parent, e);

                        // Restore the graphics state.
                        e.Graphics.TranslateTransform(offset.X, offset.Y);
                    }
                    else {
                        e.Graphics.FillRectangle(background, rect);
                    }

                    TextRenderer.DrawText(e.Graphics, this.Text,
                        this.Font, rect, this.ForeColor);
                }
            }
        }
    }
}
