/*
 * A dark-themed grid that draws every check box column itself, both its cells and a header box
 * summing up the ticks in that column. OnCellPainting picks one image per cell from its value,
 * read-only state and mouse buttons, and draws the header box from the values in every row.
 * OnCellMouseClick lets a header click tick or clear all visible rows, and flips a cell when the
 * click lands outside its check box content area. Both it and OnCellValueChanged invalidate the
 * header cell so that its box is redrawn from the new values. DesignTheme passes its changes on to
 * child controls, and IgnoreMouseDownError lets a failing mouse-down be retried after the bound
 * list is refreshed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Drawing;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    public class SDataGridView : DataGridView, IDesignTheme
    {
        private DesignTheme designTheme;
        private bool ignoreMouseDownError;

        /// <summary>
        /// The theme for the grid and for child controls that follow it. The designer treats Black
        /// as the default and does not serialize it.
        /// </summary>
        [DescriptionAttribute("デザインテーマを設定します。"),
        CategoryAttribute("表示"),
        DefaultValue(typeof(DesignTheme), "Black")]
        public DesignTheme DesignTheme
        {
            get { return this.designTheme; }
            set
            {
                // Returning on an unchanged value skips the walk over the children and the
                // repaint.
                if (this.designTheme == value) return;
                DesignTheme old = this.designTheme;
                this.designTheme = value;
                // Only children whose theme still equals the old grid theme are switched. A child
                // given its own theme keeps it.
                foreach (Control control in this.Controls)
                {
                    IDesignTheme iDT = control as IDesignTheme;
                    if (iDT != null && iDT.DesignTheme == old)
                        iDT.DesignTheme = value;
                }
                // Passing false repaints the grid without also invalidating its child controls.
                this.Invalidate(false);
            }
        }

        /// <summary>
        /// When true, OnMouseDown swallows an exception from the base handler instead of rethrowing
        /// it.
        /// </summary>
        [DefaultValue(false)]
        public bool IgnoreMouseDownError
        {
            get { return this.ignoreMouseDownError; }
            set { this.ignoreMouseDownError = value; }
        }

        #region # 隠蔽

        /// <summary>
        /// Each property below repeats its base member only to add a DefaultValue that matches
        /// InitializeComponent. The designer then neither serializes these values nor marks them as
        /// changed.
        /// </summary>
        [DefaultValue(false)]
        public new bool DoubleBuffered { get { return base.DoubleBuffered; } set { base.DoubleBuffered = value; } }
        [DefaultValue(false)]
        public new bool AllowUserToAddRows { get { return base.AllowUserToAddRows; } set { base.AllowUserToAddRows = value; } }
        [DefaultValue(false)]
        public new bool AllowUserToDeleteRows { get { return base.AllowUserToDeleteRows; } set { base.AllowUserToDeleteRows = value; } }
        [DefaultValue(false)]
        public new bool AllowUserToResizeRows { get { return base.AllowUserToResizeRows; } set { base.AllowUserToResizeRows = value; } }
        [DefaultValue(typeof(Color), "48,48,48")]
        public new Color BackgroundColor { get { return base.BackgroundColor; } set { base.BackgroundColor = value; } }
        [DefaultValue(BorderStyle.Fixed3D)]
        public new BorderStyle BorderStyle { get { return base.BorderStyle; } set { base.BorderStyle = value; } }
        [DefaultValue(DataGridViewHeaderBorderStyle.Single)]
        public new DataGridViewHeaderBorderStyle ColumnHeadersBorderStyle { get { return base.ColumnHeadersBorderStyle; } set { base.ColumnHeadersBorderStyle = value; } }
        [DefaultValue(25)]
        public new int ColumnHeadersHeight { get { return base.ColumnHeadersHeight; } set { base.ColumnHeadersHeight = value; } }
        [DefaultValue(DataGridViewColumnHeadersHeightSizeMode.DisableResizing)]
        public new DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode { get { return base.ColumnHeadersHeightSizeMode; } set { base.ColumnHeadersHeightSizeMode = value; } }
        [DefaultValue(false)]
        public new bool EnableHeadersVisualStyles { get { return base.EnableHeadersVisualStyles; } set { base.EnableHeadersVisualStyles = value; } }
        [DefaultValue(typeof(Color), "136,136,136")]
        public new Color GridColor { get { return base.GridColor; } set { base.GridColor = value; } }
        [DefaultValue(false)]
        public new bool MultiSelect { get { return base.MultiSelect; } set { base.MultiSelect = value; } }
        [DefaultValue(false)]
        public new bool RowHeadersVisible { get { return base.RowHeadersVisible; } set { base.RowHeadersVisible = value; } }
        [DefaultValue(DataGridViewSelectionMode.FullRowSelect)]
        public new DataGridViewSelectionMode SelectionMode { get { return base.SelectionMode; } set { base.SelectionMode = value; } }

        #endregion # 隠蔽


        public SDataGridView()
        {
            this.InitializeComponent();
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Check box columns are painted here, apart from SDataGridViewRadioButtonColumn
            // columns, which go to the base painting. Every other column goes to the base call at
            // the end.
            if (e.ColumnIndex >= 0 && this.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn && !(this.Columns[e.ColumnIndex] is SDataGridViewRadioButtonColumn))
            {
                bool onCell = false;
                Point p = Control.MousePosition;
                p = this.PointToClient(p);
                onCell = new Rectangle(new Point(), new Size()).Contains(p);
                bool pressing = false;
                // The live button state is read because paint events carry no mouse information.
                if ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                {
                    pressing = true;
                }

                if (e.RowIndex < 0)
                {
                    // ヘッダ

                    if (Columns[e.ColumnIndex] is SDataGridViewCheckBoxColumn)
                    {
                        // A header of an SDataGridViewCheckBoxColumn returns with Handled left
                        // false, so the grid paints it as a normal header. The CellPainting event
                        // is not raised for it.
                        return;
                    }

                    // Background, text and borders are drawn first, and the summary box is drawn
                    // over them.
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);


                    // すべて OFF or すべて ON を検査
                    bool anyOn = false, anyOff = false;
                    // anyOn becomes true once any row is ticked, and anyOff once any row is not
                    // ticked. Every row is counted here, including hidden ones. Values that are
                    // not bool, such as null, are skipped.
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        object obj = row.Cells[e.ColumnIndex].Value;
                        if (obj != null && obj is bool)
                        {
                            if ((bool)obj)
                            {
                                anyOn = true;
                            }
                            else
                            {
                                anyOff = true;
                            }
                        }
                        if (anyOn && anyOff)
                        {
                            break;
                        }
                    }

                    // Set when the column holds both ticked and unticked rows. It adds a gray mark
                    // over the unticked image.
                    bool alertIntermediate = false;

                    Image img;
                    // With no ticked rows, including an empty grid, the box is unticked. With
                    // every bool value ticked it is ticked, and with a mix it is unticked and
                    // marked. Read-only headers use the disabled images.
                    if ((e.State & DataGridViewElementStates.ReadOnly) == DataGridViewElementStates.ReadOnly)
                    {
                        if (!anyOn)
                        {
                            img = Properties.Resources.check_off_disable;
                        }
                        else if (!anyOff)
                        {
                            img = Properties.Resources.check_on_disable;
                        }
                        else
                        {
                            img = Properties.Resources.check_off_disable;
                            alertIntermediate = true;
                        }
                    }
                    else if (onCell && pressing == true)
                    {
                        if (!anyOn)
                        {
                            img = Properties.Resources.checkbox_unchecked;
                        }
                        else if (!anyOff)
                        {
                            img = Properties.Resources.checkbox_checked;
                        }
                        else
                        {
                            img = Properties.Resources.checkbox_unchecked;
                            alertIntermediate = true;
                        }
                    }
                    else if (onCell)
                    {
                        if (!anyOn)
                        {
                            img = Properties.Resources.checkbox_unchecked;
                        }
                        else if (!anyOff)
                        {
                            img = Properties.Resources.checkbox_checked;
                        }
                        else
                        {
                            img = Properties.Resources.checkbox_unchecked;
                            alertIntermediate = true;
                        }
                    }
                    else if (!anyOn)
                    {
                        img = Properties.Resources.checkbox_unchecked;
                    }
                    else if (!anyOff)
                    {
                        img = Properties.Resources.checkbox_checked;
                    }
                    else
                    {
                        img = Properties.Resources.checkbox_unchecked;
                        alertIntermediate = true;
                    }

                    // The box is centred across the cell width. For example, an 80-pixel-wide cell
                    // and a 16-pixel image give X equal to the cell X plus 32.
                    Rectangle chkBounds = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - img.Width) / 2, (e.CellBounds.Height - img.Height) / 2, img.Width, img.Height);
                    e.Graphics.DrawImage(img, chkBounds);

                    if (alertIntermediate)
                    {
                        // An 8 by 8 square inset 4 pixels from the box corner. For a 16-pixel
                        // image this leaves 4 pixels on each side.
                        Rectangle middle = new Rectangle(chkBounds.X + 4, chkBounds.Y + 4, 8, 8);
                        using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(middle, Color.LightGray, Color.Gray, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal))
                        {
                            e.Graphics.FillRectangle(brush, middle);
                        }
                    }

                    // Handled stops the grid's own painting for this cell. Because the base method
                    // is not called, CellPainting handlers never see check box cells painted here.
                    e.Handled = true;

                    return;
                }

                // Passing true draws the selection background when the row is selected, so the
                // image sits on the row's highlight.
                e.PaintBackground(e.CellBounds, true);

                object val = e.Value;
                bool isChecked = false;
                // A null or other non-bool value, such as a database null, paints as unticked.
                if (val is bool && (bool)val)
                {
                    isChecked = true;
                }

                Image onImage = null, offImage = null;
                // The column's own images are used when they are set, and the shared ones are used
                // otherwise.
                if (Columns[e.ColumnIndex] is SDataGridViewCheckBoxColumn)
                {
                    onImage = ((SDataGridViewCheckBoxColumn)Columns[e.ColumnIndex]).OnImage;
                    offImage = ((SDataGridViewCheckBoxColumn)Columns[e.ColumnIndex]).OffImage;
                }
                onImage = onImage ?? Properties.Resources.checkbox_checked;
                offImage = offImage ?? Properties.Resources.checkbox_unchecked;

                Image cellImage;
                // A read-only cell always uses the shared disabled images, even when the column
                // sets its own OnImage and OffImage.
                if ((e.State & DataGridViewElementStates.ReadOnly) == DataGridViewElementStates.ReadOnly)
                {
                    if (isChecked)
                    {
                        cellImage = Properties.Resources.check_on_disable;
                    }
                    else
                    {
                        cellImage = Properties.Resources.check_off_disable;
                    }
                }
                else if (onCell && pressing == true)
                {
                    if (isChecked)
                    {
                        cellImage = onImage;
                    }
                    else
                    {
                        cellImage = offImage;
                    }
                }
                else if (onCell)
                {
                    if (isChecked)
                    {
                        cellImage = onImage;
                    }
                    else
                    {
                        cellImage = offImage;
                    }
                }
                else if (isChecked)
                {
                    cellImage = onImage;
                }
                else
                {
                    cellImage = offImage;
                }

                // The image is centred both ways within the cell. For example, a cell at Y 50 with
                // height 25 and a 16-pixel image is drawn at Y 50 + 4.
                Rectangle cellCheckBounds = new Rectangle(e.CellBounds.X + (e.CellBounds.Width - cellImage.Width) / 2, (e.CellBounds.Height - cellImage.Height) / 2 + e.CellBounds.Y, cellImage.Width, cellImage.Height);
                e.Graphics.DrawImage(cellImage, cellCheckBounds);

                e.Handled = true;

                return;
            }

            // Columns that are not check box columns paint normally and raise CellPainting.
            base.OnCellPainting(e);
        }

        /// <summary>
        /// Set to true only while a header click writes the new value into each visible row. It is
        /// false at every other time in the code shown.
        /// </summary>
        public bool IsBusy { get; set; }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Header clicks and cell clicks on check box columns are handled first, and the base
            // click handling then always runs.
            if (e.ColumnIndex >= 0 && this.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                // The header toggle applies only to plain check box columns that are not read-only.
                if (e.RowIndex < 0 && !(this.Columns[e.ColumnIndex] is SDataGridViewRadioButtonColumn) && !(this.Columns[e.ColumnIndex] is SDataGridViewCheckBoxColumn) && !this.Columns[e.ColumnIndex].ReadOnly)
                {
                    // Unlike the header painting, only visible rows count here.
                    bool anyOn = false, anyOff = false;
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        if (row.Visible)
                        {
                            object obj = row.Cells[e.ColumnIndex].Value;
                            if (obj != null && obj is bool)
                            {
                                if ((bool)obj)
                                {
                                    anyOn = true;
                                }
                                else
                                {
                                    anyOff = true;
                                }
                            }
                            if (anyOn && anyOff)
                            {
                                break;
                            }
                        }
                    }
                    // A single unticked visible row makes the click tick all visible rows. When
                    // every visible row is ticked, or none holds a bool, the click clears them
                    // all. For example, true, false and true become all true, and all true become
                    // all false.
                    bool newValue = anyOff;
                    this.IsBusy = true;
                    foreach (DataGridViewRow row in this.Rows)
                    {
                        if (row.Visible)
                        {
                            row.Cells[e.ColumnIndex].Value = newValue;
                        }
                    }
                    this.IsBusy = false;
                    // The current edit is committed after the bulk write, so the grid's values
                    // match what was just set.
                    this.EndEdit(DataGridViewDataErrorContexts.Commit);
                    // The header is repainted so its box shows the new state at once.
                    this.InvalidateCell(this.Columns[e.ColumnIndex].HeaderCell);
                }
                else if (e.RowIndex >= 0 && !this.Columns[e.ColumnIndex].ReadOnly)
                {
                    // クリックしたところが、チェックボックスの上ならクリックを無視(取り消す)
                    bool isChecked = false, iscancel = false;
                    // A null or other non-bool value, such as a database null, is treated as
                    // unticked before it is flipped.
                    if (this[e.ColumnIndex, e.RowIndex].Value is bool)
                    {
                        isChecked = (bool)this[e.ColumnIndex, e.RowIndex].Value;
                    }

                    Point p = Control.MousePosition;
                    p = this.PointToClient(p);

                    // The cell's ContentBounds is relative to the cell, so it is moved by the
                    // cell's display position to compare with the client mouse point.
                    Rectangle cellBounds = this.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                    cellBounds = new Rectangle(cellBounds.X + this[e.ColumnIndex, e.RowIndex].ContentBounds.X, cellBounds.Y + this[e.ColumnIndex, e.RowIndex].ContentBounds.Y, this[e.ColumnIndex, e.RowIndex].ContentBounds.Width, this[e.ColumnIndex, e.RowIndex].ContentBounds.Height);
                    iscancel = cellBounds.Contains(p);

                    // The value is flipped here only when the click falls outside the content
                    // area. A click inside it is left to the grid's own check box handling, so the
                    // cell is not toggled twice.
                    if (!iscancel)
                    {
                        this[e.ColumnIndex, e.RowIndex].Value = !isChecked;
                    }

                    // The header box reads every row, so it must be redrawn after any cell toggle.
                    this.InvalidateCell(this.Columns[e.ColumnIndex].HeaderCell);
                }
            }
            base.OnCellMouseClick(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            // Every value change in a check box cell, including the writes made by a header click,
            // makes the header summary repaint.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && this.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                this.InvalidateCell(this.Columns[e.ColumnIndex].HeaderCell);
            }
            base.OnCellValueChanged(e);
        }

        /// <summary>
        /// IgnoreMouseDownError が設定されていれば、マウスボタンを押したときのエラーを無視します。
        /// 一覧を読み直して現在位置を行の数に収めてから、押された行を選び直します。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
            }
            catch (System.Exception)
            {
                // With the flag off, the original exception propagates unchanged.
                if (!this.ignoreMouseDownError)
                {
                    throw;
                }
                // Refresh reloads the bound list so the current position fits the row count, and
                // the press is then replayed once. An exception from this second call is not
                // caught. With no DataSource, the error is swallowed and nothing is replayed.
                if (this.DataSource != null)
                {
                    ((CurrencyManager)this.BindingContext[this.DataSource, this.DataMember]).Refresh();
                    base.OnMouseDown(e);
                }
            }
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The components container is disposed only on an explicit dispose, and base disposal then
        /// runs in either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the dark theme defaults that the hiding properties declare through DefaultValue.
        /// BeginInit and EndInit group the changes, and layout is resumed without an immediate
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.BackgroundColor = Color.FromArgb(48, 48, 48);
            this.BorderStyle = BorderStyle.Fixed3D;
            this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.ColumnHeadersDefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = Color.FromArgb(200, 200, 200),
                ForeColor = Color.FromArgb(40, 40, 40),
                SelectionBackColor = Color.FromArgb(200, 200, 200),
                SelectionForeColor = Color.FromArgb(40, 40, 40),
                WrapMode = DataGridViewTriState.True,
            };
            this.ColumnHeadersHeight = 25;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DefaultCellStyle = new DataGridViewCellStyle()
            {
                Alignment = DataGridViewContentAlignment.MiddleLeft,
                BackColor = Color.FromArgb(48, 48, 48),
                ForeColor = Color.White,
                SelectionBackColor = Color.FromArgb(96, 96, 96),
                SelectionForeColor = Color.White,
                WrapMode = DataGridViewTriState.False,
            };
            this.EnableHeadersVisualStyles = false;
            this.GridColor = Color.FromArgb(136, 136, 136);
            this.MultiSelect = false;
            this.RowHeadersVisible = false;
            this.RowTemplate.Height = 25;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
    }
}
