/*
 * A WinForms button that draws itself entirely from state images (normal, mouse-over, mouse-down,
 * disabled) instead of the standard button look. A pressed flag is set and cleared by left mouse
 * and Space key events, and RefreshMouseState can resync it from the live cursor. OnPaint first
 * paints the parent underneath for a see-through look, then draws the selected image rounded,
 * centred or tiled, dimming it when disabled without a disabled image, and finally raises its own
 * Paint event. Each click toggles Checked, and two left clicks within 500 ms raise a custom
 * DoubleClick event. Changing DesignTheme passes the new theme to child controls still on the old
 * one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Drawing;
using LansaNo.Briterel.MiroviaCommon.Util;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
	/// <summary>
	/// イメージボタン。
	/// </summary>
	public class SImageButton : Button, IDesignTheme
	{
		/// <summary>
		/// Paint。
		/// </summary>
		event PaintEventHandler paint = null;

		/// <summary>
		/// Paintイベント。
		/// </summary>
		public event PaintEventHandler Paint
		{
			add
			{
				// Handlers are stored in the private field and raised at the very end of OnPaint,
				// after the image is drawn, so they can paint over it.
				paint += value;
			}
			remove
			{
				paint -= value;
			}
		}

		/// <summary>
		/// 最終クリック時刻。
		/// </summary>
		DateTime lastClickTime = DateTime.MinValue;

		/// <summary>
		/// デザインテーマ。
		/// </summary>
		DesignTheme designTheme = DesignTheme.Black;

		/// <summary>
		/// 押下中かどうか。
		/// </summary>
		bool isPressed = false;

		/// <summary>
		/// 押下中かどうか。
		/// </summary>
		public bool IsPressed
		{
			get
			{
				// Set by left mouse down or Space key down and cleared by the matching up event;
				// displayImageChange reads it to choose MouseDownImage.
				return isPressed;
			}
		}

		/// <summary>
		/// 丸い枠を描画するかどうか。
		/// </summary>
		bool drawRoundImage = false;

		/// <summary>
		/// 丸枠描画。
		/// </summary>
		[DefaultValue(false)]
		public bool DrawRoundImage
		{
			get
			{
				return drawRoundImage;
			}

			set
			{
				// When true, OnPaint hands drawing to GraphicsUtil.DrawBackgroundImage, and
				// IsImageCenter and ImageMargin are not read.
				drawRoundImage = value;
			}
		}

		/// <summary>
		/// フォーカス時にイメージを変えるかどうか。
		/// </summary>
		bool drawFocus = false;

		/// <summary>
		/// 描画フォーカス。
		/// </summary>
		[DefaultValue(false)]
		public bool DrawFocus
		{
			get
			{
				return drawFocus;
			}

			set
			{
				// When true, a focused button shows MouseOverImage even while the cursor is
				// outside it.
				drawFocus = value;
			}
		}
		/// <summary>
		/// イメージマージン。
		/// </summary>
		[DefaultValue("0,0,0,0")]
		public Padding ImageMargin
		{
			// Read only in centred mode, where Left and Top shift the image; Right and Bottom are
			// not used.
			get;
			set;
		}

		/// <summary>
		/// 通常画像。
		/// </summary>
		Image normalImage = null;

		/// <summary>
		/// 通常。
		/// </summary>
		[Category("表示")]
		[Description("通常時に表示する画像を設定します。")]
		[DefaultValue(null)]
		public Image NormalImage
		{
			get
			{
				return normalImage;
			}
			set
			{
				// Also the fallback for every other state whose image is null; if this is null
				// too, the system error icon is shown.
				normalImage = value;
			}
		}

		/// <summary>
		/// マウスオーバー画像。
		/// </summary>
		Image mouseOverImage = null;

		/// <summary>
		/// マウスオーバー。
		/// </summary>
		[DefaultValue(null)]
		[Description("マウスオーバー時に表示する画像を設定します。")]
		[Category("表示")]
		public Image MouseOverImage
		{
			get
			{
				return mouseOverImage;
			}
			set
			{
				mouseOverImage = value;
			}
		}

		/// <summary>
		/// マウスダウン画像。
		/// </summary>
		Image mouseDownImage = null;

		/// <summary>
		/// マウスダウン。
		/// </summary>
		[Category("表示")]
		[DefaultValue(null)]
		[Description("マウスダウン時に表示する画像を設定します。")]
		public Image MouseDownImage
		{
			get
			{
				return mouseDownImage;
			}
			set
			{
				mouseDownImage = value;
			}
		}

		/// <summary>
		/// 無効時の画像。
		/// </summary>
		Image disabledImage = null;

		/// <summary>
		/// 無効。
		/// </summary>
		[DefaultValue(null)]
		[Category("表示")]
		[Description("操作不可時に表示する画像を設定します。")]
		public Image DisabledImage
		{
			get
			{
				return disabledImage;
			}
			set
			{
				disabledImage = value;
			}
		}

		/// <summary>
		/// イメージを中央寄せするかどうか。
		/// </summary>
		bool isImageCenter = false;

		/// <summary>
		/// イメージ中央。
		/// </summary>
		[Category("表示")]
		[DefaultValue(false)]
		[Description("画像を中央に一つだけ配置させるかどうかを設定します。")]
		public bool IsImageCenter
		{
			get
			{
				return isImageCenter;
			}
			set
			{
				// When false and DrawRoundImage is false, the image is tiled across the whole
				// client area instead.
				isImageCenter = value;
			}
		}

		/// <summary>
		/// チェックされているかどうか。
		/// </summary>
		bool isChecked = false;

		/// <summary>
		/// チェック。
		/// </summary>
		[DefaultValue(false)]
		public bool Checked
		{
			get
			{
				return isChecked;
			}
			set
			{
				// Also flipped by OnClick; setting it does not invalidate the control.
				isChecked = value;
			}
		}

		/// <summary>
		/// 透過をサポートするかどうか。
		/// </summary>
		bool supportTransparent = false;

		/// <summary>
		/// サポート透過。
		/// </summary>
		[DefaultValue(false)]
		public bool SupportTransparent
		{
			get
			{
				return supportTransparent;
			}
			set
			{
				if (supportTransparent != value)
				{
					supportTransparent = value;
				}
			}
		}

		/// <summary>
		/// テキスト。
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string Text
		{
			get
			{
				return base.Text;
			}

			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// テキスト整列。
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override ContentAlignment TextAlign
		{
			get
			{
				return base.TextAlign;
			}

			set
			{
				base.TextAlign = value;
			}
		}

		/// <summary>
		/// テキストとイメージの関係。
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new TextImageRelation TextImageRelation
		{
			get
			{
				return base.TextImageRelation;
			}

			set
			{
				base.TextImageRelation = value;
			}
		}

		/// <summary>
		/// コンポーネント。
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// 生成する。
		/// </summary>
		public SImageButton()
		{
			// InitializeComponent sets ImageIndex to 0; ImageMargin is then reset to empty so
			// centred images start with no offset.
			InitializeComponent();

			//透明な背景色をサポートする
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			//initialize
			this.ImageMargin = Padding.Empty;
		}

		/// <summary>
		/// ダブルクリックイベント。
		/// </summary>
		event EventHandler doubleClick;

		/// <summary>
		/// ダブルクリック。
		/// </summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public new event EventHandler DoubleClick
		{
			add
			{
				// Kept separate from the base DoubleClick; it is raised only by the click timing
				// in OnMouseClick.
				doubleClick += value;
			}
			remove
			{
				doubleClick -= value;
			}
		}

		/// <summary>
		/// マウスClick時の処理。
		/// </summary>
		/// <param name="e">イベント引数.</param>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			// Example: left clicks at 0 ms and 300 ms; the first stores its time, the second is
			// within 500 ms so DoubleClick fires and the time resets to MinValue, so a third click
			// at 600 ms starts a new pair instead of firing again.
			if (e.Button == MouseButtons.Left)
			{
				//ダブルクリックの判定
				if ((DateTime.Now - lastClickTime).TotalMilliseconds <= 500)
				{
					//カスタムのダブルクリックイベントの発行
					if (doubleClick != null)
					{
						doubleClick(this, new EventArgs());
					}

					//最終クリック時刻リセット
					lastClickTime = DateTime.MinValue;
				}
				else
				{
					//最終クリック時刻記録
					lastClickTime = DateTime.Now;
				}
			}
		}

		/// <summary>
		/// マウスダウン時の処理。
		/// </summary>
		/// <param name="mevent">イベント引数.</param>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			//left mouse onlyの場合だけ
			if (mevent.Button == MouseButtons.Left)
			{
				// Set before calling base so anything run from the base handler already sees the
				// pressed state.
				isPressed = true;
			}

			base.OnMouseDown(mevent);
		}

		/// <summary>
		/// マウスアップ時の処理。
		/// </summary>
		/// <param name="mevent">イベント引数.</param>
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			//left mouse onlyの場合だけ
			if (mevent.Button == MouseButtons.Left)
			{
				isPressed = false;
			}

			base.OnMouseUp(mevent);
		}

		/// <summary>
		/// マウスの状態をリフレッシュする。
		/// </summary>
		public void RefreshMouseState()
		{
			// Rechecks the real cursor and button state, for when mouse events were missed; it
			// only invalidates when the flag actually changes.
			var isMouseInClient = ClientRectangle.Contains(PointToClient(Control.MousePosition));

			if (isMouseInClient && Control.MouseButtons == MouseButtons.Left)
			{
				if (!isPressed)
				{
					isPressed = true;
					Invalidate();
				}
			}
			else
			{
				if (isPressed)
				{
					isPressed = false;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// キーダウン時の処理。
		/// </summary>
		/// <param name="kevent">イベント引数.</param>
		protected override void OnKeyDown(KeyEventArgs kevent)
		{
			// KeyData includes modifiers, so Shift+Space or Ctrl+Space do not set the pressed
			// state.
			if (kevent.KeyData == Keys.Space)
			{
				isPressed = true;
			}

			base.OnKeyDown(kevent);
		}

		/// <summary>
		/// キーアップ時の処理。
		/// </summary>
		/// <param name="kevent">イベント引数.</param>
		protected override void OnKeyUp(KeyEventArgs kevent)
		{
			if (kevent.KeyData == Keys.Space)
			{
				isPressed = false;
			}
			base.OnKeyUp(kevent);
		}

		/// <summary>
		/// Paint時の処理。
		/// </summary>
		/// <param name="e">e.</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Theme colours for the current DesignTheme; the brushes below are disposed when
			// painting ends.
			DesignThemeColors colors = DesignThemeColors.GetDesignThemeColors(designTheme);

			using (Brush foregroundBrush = colors.CreateControlForegroundBrush(ClientRectangle))
			{
				using (Brush disabledForegroundBrush = colors.CreateControlDisableForegroundBrush(ClientRectangle))
				{
					using (Brush deactiveFilterBrush = colors.CreateDeactiveFilterBrush(ClientRectangle))
					{

						//背景を描く（必要）
						if (Parent != null)
						{
							// Shifting the origin by -Left,-Top lines the parent's coordinates up
							// with this control, so the parent's background and content appear
							// behind the image; the transform is undone before the image is drawn.
							Point offsetPoint = new Point(Left, Top);
							e.Graphics.TranslateTransform(-offsetPoint.X, -offsetPoint.Y);
							InvokePaintBackground(Parent, e);
							InvokePaint(Parent, e);
							e.Graphics.TranslateTransform(offsetPoint.X, offsetPoint.Y);
						}
						else
						{
							e.Graphics.Clear(BackColor);
						}

						//イメージを描く
						Image backImage = displayImageChange();

						//無効時の特殊処理イメージ
						System.Drawing.Imaging.ImageAttributes disabledImageAttr = null;
						// A disabled button with a DisabledImage draws it unchanged; only when
						// none is set is the fallback image dimmed.
						if (Enabled == false)
						{
							if (disabledImage == null)
							{
								disabledImageAttr = new System.Drawing.Imaging.ImageAttributes();
								// Halves red, green and blue and keeps alpha, e.g. pixel
								// (200,100,50) becomes (100,50,25) with the same transparency.
								float[][] colorMatrixElements =
								{
                                    new float[] { 0.5f, 0, 0, 0, 0 },
									new float[] { 0, 0.5f, 0, 0, 0 },
									new float[] { 0, 0, 0.5f, 0, 0 },
									new float[] { 0, 0, 0, 1, 0 },
									new float[] { 0, 0, 0, 0, 1 }
								};
								disabledImageAttr.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix(colorMatrixElements));
							}
						}

						//imageの描画開始
						if (drawRoundImage)
						{
							GraphicsUtil.DrawBackgroundImage(e.Graphics, backImage, ClientRectangle, 4, disabledImageAttr);
						}
						else
						{
							if (isImageCenter)
							{
								// Example: client width 100 and image width 40 give centerX 30; an
								// image wider than the client gives a negative offset and is
								// cropped equally on both sides.
								int centerX = ClientRectangle.X + (ClientRectangle.Width - backImage.Width) / 2;
								int centerY = ClientRectangle.Y + (ClientRectangle.Height - backImage.Height) / 2;
								if (disabledImageAttr == null)
								{
									e.Graphics.DrawImage(backImage, centerX + this.ImageMargin.Left, centerY + this.ImageMargin.Top, backImage.Width, backImage.Height);
								}
								else
								{
									e.Graphics.DrawImage(backImage,
										new Rectangle(centerX + this.ImageMargin.Left, centerY + this.ImageMargin.Top, backImage.Width, backImage.Height),
										0, 0, backImage.Width, backImage.Height,
										GraphicsUnit.Pixel, disabledImageAttr);
								}
							}
							else
							{
								// Without centring, the image is tiled from the client origin to
								// fill the whole button. A disabled button tiles a dimmed copy.
								Image tileImage = backImage;
								if (disabledImageAttr != null)
								{
									// The dimmed copy is drawn once through the attributes and
									// then used for the brush; it is disposed after the fill,
									// while backImage belongs to the properties or the static
									// error icon and is never disposed here.
									tileImage = new Bitmap(backImage.Width, backImage.Height);
									using (Graphics graphics = Graphics.FromImage(tileImage))
									{
										graphics.DrawImage(backImage, new Rectangle(Point.Empty, backImage.Size), 0, 0, backImage.Width, backImage.Height, GraphicsUnit.Pixel, disabledImageAttr);
									}
								}
								using (TextureBrush brush = new TextureBrush(tileImage))
								{
									e.Graphics.FillRectangle(brush, ClientRectangle);
								}
								if (tileImage != backImage)
								{
									tileImage.Dispose();
								}
							}
						}

						// Disposed only after every drawing path has used it.
						if (disabledImageAttr != null)
						{
							disabledImageAttr.Dispose();
						}

					}
				}

			}

			//Paintイベントの発行
			if (paint != null)
			{
				paint(this, e);
			}
		}

		/// <summary>
		/// 画像がない場合に表示する画像。
		/// </summary>
		private static readonly Image errorImage = SystemIcons.Error.ToBitmap();

		/// <summary>
		/// 表示する画像を取得する。
		/// </summary>
		/// <returns>表示する画像.</returns>
		private Image displayImageChange()
		{
			Image retImage;

			// Priority: disabled uses DisabledImage; pressed uses MouseDownImage; hovering, or
			// focused with DrawFocus, uses MouseOverImage; otherwise NormalImage. A null result
			// falls back to NormalImage and then the error icon, so OnPaint can always read Width
			// and Height.
			var isMouseInClient = ClientRectangle.Contains(PointToClient(Control.MousePosition));

			//表示する画像分け
			if (this.Enabled)
			{
				if (IsPressed)
				{
					retImage = mouseDownImage;
				}
                else if (isMouseInClient || (drawFocus && Focused))
                {
                    retImage = mouseOverImage;
                }
                else
				{
					retImage = normalImage;
				}
			}
			else
			{
				retImage = disabledImage;
			}
			if (retImage == null)
			{
				retImage = normalImage;
			}

			if (retImage == null)
			{
				retImage = errorImage;
			}
			return retImage;
		}

		/// <summary>
		/// デザインテーマ。
		/// </summary>
		[Category("表示")]
		[Description("デザインテーマを設定します。")]
		[DefaultValue(typeof(DesignTheme), "Black")]
		public DesignTheme DesignTheme
		{
			get
			{
				return designTheme;
			}
			set
			{
				// Returning early on an unchanged value avoids needless child updates and
				// repaints.
				if (designTheme == value)
					return;

				DesignTheme old = designTheme;
				designTheme = value;

				//子供たちのデザインテーマも変更する
				foreach (Control con in Controls)
				{
					// Only children whose theme matches the old value follow, so a child given its
					// own different theme keeps it.
					IDesignTheme designtheme = con as IDesignTheme;
					if (designtheme != null && designtheme.DesignTheme == old)
					{
						designtheme.DesignTheme = value;
					}
				}
				Invalidate(false);
			}
		}

		/// <summary>
		/// クリック時処理（チェック状態を変える）
		/// </summary>
		/// <param name="e">e.</param>
		protected override void OnClick(EventArgs e)
		{
			// Toggled before base.OnClick so Click handlers already see the new Checked value.
			if (isChecked)
			{
				isChecked = false;
			}
			else
			{
				isChecked = true;
			}

			base.OnClick(e);
		}

		/// <summary>
		/// 画像から領域を作成する。
		/// </summary>
		/// <param name="img">画像.</param>
		/// <returns>領域.</returns>
		private Region CreateRegionFromImage(Image img)
		{
			// Builds a region of the image's opaque pixels (alpha 64 or more) as one-pixel-high
			// runs per row. Example row opaque, opaque, transparent, opaque: the first run grows
			// to width 2 and is added at the transparent pixel, the last pixel starts a new run of
			// width 1, and the end-of-row check adds it.
			Region rgn = new Region();
			rgn.MakeEmpty();
			// The copy lets GetPixel work on any Image type and is disposed afterwards; the
			// returned region belongs to the caller.
			using (Bitmap objBitmap = new Bitmap(img))
			{
				for (int j = 0; j < objBitmap.Height; j++)
				{
					Rectangle rc = new Rectangle(0, j, 0, 1);
					bool first = false;
					bool next = false;
					for (int i = 0; i < objBitmap.Width; i++)
					{
						next = objBitmap.GetPixel(i, j).A < 64;
						//透明なピクセル
						if (next)
						{
							if (!first)
							{
								if (0 < rc.Width)
								{
									rgn.Union(rc);
								}
							}
						}
						else if (first)
						{
							rc.X = i;
							rc.Width = 1;
						}
						else
						{
							rc.Width = i - rc.X + 1;
						}
						first = next;
					}
					if (!first)
					{
						if (!next)
						{
							rgn.Union(rc);
						}
					}
				}
				return rgn;
			}
		}

		/// <summary>
		/// リソースを破棄する。
		/// </summary>
		/// <param name="disposing">マネージリソースを破棄するかどうか.</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the component container when present, then lets the base button release its
			// own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// コンポーネントを初期化する。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ImageIndex = 0;
			this.ResumeLayout(false);
		}
	}
}
