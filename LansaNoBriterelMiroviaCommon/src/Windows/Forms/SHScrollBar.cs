/*
 * Implements a horizontal scroll bar built from three image buttons and a timer. The two arrow
 * buttons step Value by SmallChange, clicks on the background beside the thumb step it by
 * LargeChange, and dragging the thumb moves it directly. Value is kept between Minimum and Maximum
 * - LargeChange + 1, and SetSize maps it to the thumb's position and width along the track between
 * the arrow buttons. Moving the thumb raises LocationChanged, which maps the position back to
 * Value, except while the Value setter itself is moving it, as flagged by valueChanging. Holding
 * an arrow or the background repeats the step through the timer until the button is released or
 * the pointer leaves.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using LansaNo.Briterel.MiroviaCommon.Properties;
using System.Threading;


namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// SHのスクロールバー
    /// </summary>
    [System.ComponentModel.DefaultEvent("ValueChanged")]
    public class SHScrollBar : System.Windows.Forms.UserControl
    {
        // Fields...
        private int value;
        private int minimum;
        private int maximum;
        private int smallChange;
        private int largeChange;
        /// <summary>
        /// Pointer X inside the thumb where a left-button press landed, used as the drag anchor.
        /// MouseUp on the thumb sets it to -1, which turns dragging off until the next press.
        /// </summary>
        private int mouseLocationX;
        /// <summary>
        /// True while the Value setter repositions the thumb, so the LocationChanged handler does
        /// not feed the new position back into Value.
        /// </summary>
        private bool valueChanging = false;
        /// <summary>
        /// Counts thumb LocationChanged events so that every second one forces an immediate
        /// repaint.
        /// </summary>
        private int locationChangedCount = 0;

        private System.ComponentModel.IContainer components;
        private SImageButton leftScrollImageButton;
        private SImageButton rightScrollImageButton;
        private SImageButton scrollImageButton;
        /// <summary>
        /// Auto-repeat timer. Tag holds the control whose press is being repeated.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        public SHScrollBar()
        {
            // The defaults below are written to the fields, not the properties, so no clamping or
            // SetSize runs here. Value starts at 0.
            InitializeComponent();
            this.smallChange = 1;
            this.largeChange = 10;
            this.minimum = 0;
            this.maximum = 100;
        }

        /// <summary>
        /// 目盛りの最小値を示す数を取得または設定します。
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        public int Minimum
        {
            get { return minimum; }
            set
            {
                // Raising Minimum above Maximum drags Maximum up with it. Maximum's setter then
                // finds no conflict and stops, so the two setters do not recurse further.
                this.minimum = value;

                if (this.Maximum < this.minimum)
                {
                    this.Maximum = this.minimum;
                }

                if (this.Value < this.minimum)
                {
                    this.Value = this.minimum;
                }

                this.SetSize();
            }
        }

        /// <summary>
        /// 目盛りの最大値を示す数を取得または設定します。
        /// </summary>
        [System.ComponentModel.DefaultValue(100)]
        public int Maximum
        {
            get { return maximum; }
            set
            {
                // Lowering Maximum below Minimum pulls Minimum down to match before Value is
                // clamped.
                this.maximum = value;

                if (this.Minimum > this.maximum)
                {
                    this.Minimum = this.maximum;
                }

                if (this.Value > this.maximum)
                {
                    this.Value = this.maximum;
                }

                this.SetSize();
            }
        }

        /// <summary>
        /// 左右の矢印ボタンがクリックされた時の、目盛りの変化量を示す数を取得または設定します。
        /// </summary>
        [System.ComponentModel.DefaultValue(1)]
        public int SmallChange
        {
            get { return smallChange; }
            set
            {
                // Kept between 1 and the current LargeChange, so an arrow step never exceeds a
                // page at the time it is set.
                if (value < 1)
                {
                    value = 1;
                }

                if (value > this.LargeChange)
                {
                    value = this.LargeChange;
                }

                this.smallChange = value;
            }
        }

        /// <summary>
        /// バー定義部がクリックされた時の目盛りの変化量を示す数を取得または設定します。
        /// </summary>
        [System.ComponentModel.DefaultValue(10)]
        public int LargeChange
        {
            get { return largeChange; }
            set
            {
                // Clamped to 1..Maximum. The page size also sets the thumb width and the highest
                // reachable Value, hence the SetSize call.
                if (value < 1)
                {
                    value = 1;
                }

                if (value > this.Maximum)
                {
                    value = this.Maximum;
                }

                this.largeChange = value;
                this.SetSize();
            }
        }

        private void SetSize()
        {
            // Highest reachable Value, the same bound the Value setter uses.
            int maximumValue = this.Maximum - this.LargeChange + 1;


            // maximumValue at or below Minimum would leave a zero or negative divisor below, so the
            // thumb is hidden instead; a disabled bar also has no thumb.
            if (maximumValue == 0 || maximumValue <= this.Minimum || !Enabled)
            {
                scrollImageButton.Visible = false;
                return;
            }

            scrollImageButton.Visible = true;

            // With the default 201-pixel bar: Minimum 0, Maximum 100 and LargeChange 10 give
            // maximumValue 91. Value 45 gives percent 45/91, about 0.495. The track runs from 16
            // (the left button's right edge) to 166 (201 minus the 19-pixel thumb and the 16-pixel
            // right button), so x = round(150 × 0.495) + 16 = 90.
            decimal percent = (decimal)(this.Value - this.Minimum) / (decimal)(maximumValue - this.Minimum);
            int x = (int)Math.Round((decimal)(this.MaxScrollLocationX - this.MinScrollLocationX) * percent);
            x += this.MinScrollLocationX;

            // Setting Location raises the thumb's LocationChanged. Skipping an unchanged position
            // avoids a needless trip through that handler.
            if (x != scrollImageButton.Location.X)
            {
                scrollImageButton.Location = new Point(x, scrollImageButton.Location.Y);
            }

            if ((this.Maximum - this.Minimum) > 0)
            {
                // Thumb width is the page's share of the span between the arrow buttons: 10 × (185
                // − 16) / 100 rounds to 17 pixels with the defaults.
                int width = (int)Math.Round((decimal)((this.LargeChange) * (this.rightScrollImageButton.Location.X - this.MinScrollLocationX)) / (decimal)(this.Maximum - this.Minimum));
                if (width != this.scrollImageButton.Width)
                {
                    this.scrollImageButton.Width = width;
                }
            }
        }

        /// <summary>
        /// スクロールボックスの現在位置を取得または設定します。
        /// </summary>
        public int Value
        {
            get { return value; }
            set
            {
                if (!Enabled)
                {
                    return;
                }

                if (value < this.Minimum)
                {
                    value = this.Minimum;
                }

                // The highest reachable Value is Maximum - LargeChange + 1, so the thumb's left
                // edge stops where a page still fits: with Maximum 100 and LargeChange 10, Value
                // tops out at 91. A page wider than the range leaves Value at Minimum.
                if (this.Maximum - this.LargeChange + 1 < value)
                {
                    value = Math.Max(this.Minimum, this.Maximum - this.LargeChange + 1);
                }

                // Only a real change repositions the thumb and raises ValueChanged, so writing the
                // same value again is silent.
                if (this.value != value)
                {
                    this.value = value;
                    try
                    {
                        // The guard stays set across SetSize, and finally clears it even if
                        // SetSize throws. This keeps the LocationChanged handler from setting
                        // Value again from the rounded thumb position.
                        this.valueChanging = true;
                        SetSize();
                    }
                    finally
                    {
                        this.valueChanging = false;
                    }
                    this.RaiseValueChanged();
                }
            }
        }

        /// <summary>
        /// Leftmost thumb X: the thumb may start right at the left arrow button's right edge.
        /// </summary>
        private int MinScrollLocationX
        {
            get { return this.leftScrollImageButton.Right; }
        }

        /// <summary>
        /// Rightmost thumb X, where the thumb's right edge meets the right arrow button. It depends
        /// on the thumb's current width.
        /// </summary>
        private int MaxScrollLocationX
        {
            get
            {
                Size clientSize = this.ClientSize;
                return clientSize.Width - (this.scrollImageButton.ClientSize.Width + this.rightScrollImageButton.ClientSize.Width);
            }
        }

        /// <summary>
        /// 使用可能か
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // The property is declared with new, so this setter runs only through an
                // SHScrollBar reference. Setting Enabled through a Control reference changes
                // base.Enabled without hiding the buttons.
                this.scrollImageButton.Visible = value;
                this.leftScrollImageButton.Visible = value;
                this.rightScrollImageButton.Visible = value;

                this.scrollImageButton.Refresh();
                this.Refresh();
                // base.Enabled is set before SetSize because SetSize reads Enabled to decide
                // whether to show the thumb.
                base.Enabled = value;
                // The thumb stays hidden where the range leaves no room to scroll.
                this.SetSize();
            }
        }

        private void scrollBarBackground_MouseDown(object sender, MouseEventArgs e)
        {
            // A press left of the thumb pages down and a press right of it pages up. A press
            // within the thumb's span changes nothing and does not start the repeat timer.
            this.mouseLocationX = e.X;

            if (e.X < scrollImageButton.Location.X)
            {
                this.Value -= this.LargeChange;
            }
            else if (this.scrollImageButton.Location.X + this.scrollImageButton.ClientSize.Width < e.X)
            {
                this.Value += this.LargeChange;
            }
            else
            {
                return;
            }

            // The first repeat waits 400 ms, then timer_Tick drops the interval to 50 ms. The
            // check keeps a running repeat from being reset when timer_Tick calls this handler
            // again.
            if (!timer.Enabled)
            {
                timer.Tag = sender;
                timer.Interval = 400;
                timer.Enabled = true;
            }
        }

        private void leftScrollImageButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Steps by SmallChange. The Value setter clamps the result, so holding the arrow at an
            // end keeps ticking without moving.
            this.Value -= this.SmallChange;
            if (!timer.Enabled)
            {
                timer.Tag = sender;
                timer.Interval = 400;
                timer.Enabled = true;
            }
        }

        private void rightScrollImageButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.Value += this.SmallChange;
            if (!timer.Enabled)
            {
                timer.Tag = sender;
                timer.Interval = 400;
                timer.Enabled = true;
            }
        }

        private void scrollImageButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left-button press sets the drag anchor.
            if (e.Button == MouseButtons.Left)
            {
                this.mouseLocationX = e.X;
            }
        }

        private void scrollImageButton_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && (-1 < this.mouseLocationX))
            {
                // e.X is relative to the thumb, which moves with the drag. The offset from the
                // anchor is therefore how far the pointer has moved from its grip point since the
                // last move.
                int mouseMoveX = e.X - this.mouseLocationX;
                int locationX = this.scrollImageButton.Location.X + mouseMoveX;

                if (locationX < this.MinScrollLocationX)
                {
                    locationX = this.MinScrollLocationX;
                }
                else if (this.MaxScrollLocationX < locationX)
                {
                    locationX = this.MaxScrollLocationX;
                }

                // Moving the thumb raises LocationChanged, which turns the new position into
                // Value.
                this.scrollImageButton.Location = new Point(locationX, this.scrollImageButton.Location.Y);
            }
        }

        private void scrollImageButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseLocationX = -1;
        }

        private void scrollImageButton_LocationChanged(object sender, EventArgs e)
        {
            // Every second position change calls Update, which paints invalidated areas at once,
            // so the thumb is redrawn during a fast drag.
            if (((this.locationChangedCount = this.locationChangedCount + 1) % 2) == 0)
            {
                this.Update();
                this.locationChangedCount = 0;
            }

            decimal value = new decimal(0);
            // A zero-width track leaves the fraction at 0, which maps to Minimum.
            if ((this.MaxScrollLocationX - this.MinScrollLocationX) != 0)
            {
                value = (decimal)(this.scrollImageButton.Location.X - this.MinScrollLocationX) / (decimal)(this.MaxScrollLocationX - this.MinScrollLocationX);
            }

            if (!valueChanging)
            {
                int max = this.Maximum - this.LargeChange + 1;

                // This is the inverse of SetSize. With the defaults, x = 90 gives (90 − 16) / 150
                // ≈ 0.493, and 0 + round(91 × 0.493) = 45, the Value that placed the thumb there.
                this.Value = this.Minimum + (int)Math.Round((decimal)(max - this.Minimum) * value);
            }
        }

        private EventHandler valueChanged;
        /// <summary>
        /// Valueが変更されたときに発生します。
        /// </summary>
        [System.ComponentModel.Description("Valueが変更されたときに発生します。")]
        public event EventHandler ValueChanged
        {
            // Handlers are kept in a private delegate. OnValueChanged is the override point for
            // subclasses.
            add { this.valueChanged += value; }
            remove { this.valueChanged -= value; }
        }

        private void RaiseValueChanged()
        {
            EventArgs e = new EventArgs();
            this.OnValueChanged(e);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (this.valueChanged != null)
            {
                this.valueChanged(this, e);
            }
        }

        private void SHScrollBar_Load(object sender, EventArgs e)
        {
            // Places and sizes the thumb once the control has loaded, since no setter may have run
            // before.
            this.SetSize();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // After the first tick, the repeat rate switches from the 400 ms start delay to 50 ms.
            timer.Interval = 50;

            Control ctrl = timer.Tag as Control;

            if (ctrl == null)
            {
                timer.Enabled = false;
                return;
            }

            // Repeating stops once the left button is no longer held or the pointer has left the
            // pressed control.
            if (Control.MouseButtons != MouseButtons.Left)
            {
                timer.Enabled = false;
                timer.Tag = null;
                return;
            }

            // マウス位置チェックからしてeventは用いずダイレクトに呼び出してます。

            Point point = ctrl.PointToClient(Control.MousePosition);
            if (!ctrl.ClientRectangle.Contains(point))
            {
                timer.Enabled = false;
                timer.Tag = null;
                return;
            }

            MouseEventArgs mouseEvent = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            if (ctrl == this.leftScrollImageButton)
            {
                leftScrollImageButton_MouseDown(ctrl, mouseEvent);
            }
            else if (ctrl == this.rightScrollImageButton)
            {
                rightScrollImageButton_MouseDown(ctrl, mouseEvent);
            }
            else if (ctrl == this)
            {
                // For the background, paging stops once the thumb reaches the pointer, because the
                // handler then returns early. The timer keeps ticking until release or until the
                // pointer leaves the bar.
                scrollBarBackground_MouseDown(ctrl, mouseEvent);
            }
            else
            {
                timer.Enabled = false;
                timer.Tag = null;
            }

        }

        private void ScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Wired to the background and both arrow buttons. It stops any repeat and clears the
            // target.
            timer.Enabled = false;
            timer.Tag = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the timer, so disposing it also releases the timer.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the timer with components as its container so Dispose releases it. The control's
        /// own MouseDown and MouseUp drive paging from the background.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.scrollImageButton = new SImageButton();
            this.rightScrollImageButton = new SImageButton();
            this.leftScrollImageButton = new SImageButton();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // scrollImageButton
            // 
            this.scrollImageButton.AutoEllipsis = true;
            this.scrollImageButton.DrawRoundImage = true;
            this.scrollImageButton.ImageIndex = 0;
            this.scrollImageButton.Location = new System.Drawing.Point(22, 1);
            this.scrollImageButton.MinimumSize = new System.Drawing.Size(16, 0);
            this.scrollImageButton.MouseDownImage = Resources.sb_body_horizontal;
            this.scrollImageButton.MouseOverImage = Resources.sb_body_horizontal;
            this.scrollImageButton.Name = "scrollImageButton";
            this.scrollImageButton.NormalImage = Resources.sb_body_horizontal;
            this.scrollImageButton.Size = new System.Drawing.Size(19, 12);
            this.scrollImageButton.TabIndex = 2;
            this.scrollImageButton.UseVisualStyleBackColor = true;
            this.scrollImageButton.LocationChanged += new System.EventHandler(this.scrollImageButton_LocationChanged);
            this.scrollImageButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollImageButton_MouseDown);
            this.scrollImageButton.MouseMove += new System.Windows.Forms.MouseEventHandler(this.scrollImageButton_MouseMove);
            this.scrollImageButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.scrollImageButton_MouseUp);
            // 
            // rightScrollImageButton
            // 
            this.rightScrollImageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rightScrollImageButton.DisabledImage = Resources.sb_right_inactive;
            this.rightScrollImageButton.ImageIndex = 0;
            this.rightScrollImageButton.Location = new System.Drawing.Point(185, -1);
            this.rightScrollImageButton.MouseDownImage = Resources.sb_right;
            this.rightScrollImageButton.MouseOverImage = Resources.sb_right;
            this.rightScrollImageButton.Name = "rightScrollImageButton";
            this.rightScrollImageButton.NormalImage = Resources.sb_right;
            this.rightScrollImageButton.Size = new System.Drawing.Size(16, 16);
            this.rightScrollImageButton.TabIndex = 1;
            this.rightScrollImageButton.UseVisualStyleBackColor = true;
            this.rightScrollImageButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rightScrollImageButton_MouseDown);
            this.rightScrollImageButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScrollBar_MouseUp);
            // 
            // leftScrollImageButton
            // 
            this.leftScrollImageButton.DisabledImage = Resources.sb_left_inactive;
            this.leftScrollImageButton.ImageIndex = 0;
            this.leftScrollImageButton.Location = new System.Drawing.Point(0, -1);
            this.leftScrollImageButton.MouseDownImage = Resources.sb_left;
            this.leftScrollImageButton.MouseOverImage = Resources.sb_left;
            this.leftScrollImageButton.Name = "leftScrollImageButton";
            this.leftScrollImageButton.NormalImage = Resources.sb_left;
            this.leftScrollImageButton.Size = new System.Drawing.Size(16, 16);
            this.leftScrollImageButton.TabIndex = 0;
            this.leftScrollImageButton.UseVisualStyleBackColor = true;
            this.leftScrollImageButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.leftScrollImageButton_MouseDown);
            this.leftScrollImageButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScrollBar_MouseUp);
            // 
            // SHScrollBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = Resources.sb_bg_horizontal;
            this.Controls.Add(this.rightScrollImageButton);
            this.Controls.Add(this.scrollImageButton);
            this.Controls.Add(this.leftScrollImageButton);
            this.DoubleBuffered = true;
            this.Name = "SHScrollBar";
            this.Size = new System.Drawing.Size(201, 14);
            this.Load += new System.EventHandler(this.SHScrollBar_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollBarBackground_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScrollBar_MouseUp);
            this.ResumeLayout(false);
        }

    }
}
