/*
 * Shows a modal message box built on SForm with up to three buttons, whose positions map to OK,
 * Cancel and Alternate. The public methods pick an icon and, for Question, default labels, then
 * call Show. Show moves to the owner's thread if needed, may answer from a remembered choice,
 * builds a MessageBoxForm, and can store the user's answer keyed by the message text.
 * MessageBoxForm lays out the icon, text, optional checkbox and buttons from fixed pixel sizes and
 * records which button closed it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Model.Settings;

namespace LansaNo.Briterel.MiroviaCommon.Windows.Forms
{
    /// <summary>
    /// 最大3つのボタンを持つメッセージボックスです。1つ目のボタンは OK、2つ目は Cancel、3つ目は Alternate を返します。
    /// ボタンの文字を省略すると、質問は「はい」「いいえ」、それ以外は「O　K」を表示します。
    /// </summary>
    public static class SMessageBox
    {
        /// <summary>
        /// 最前面に表示するかを設定します。
        /// </summary>
        public static bool IsTopMost { get; set; }

        /// <summary>
        /// 情報のメッセージボックスを表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="text">メッセージ</param>
        /// <param name="button1Text">1つ目のボタンの文字</param>
        /// <param name="button2Text">2つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="button3Text">3つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="customAction">追加動作</param>
        /// <returns>押されたボタン</returns>
        public static SDialogResult Information(IWin32Window owner, string caption, string text, string button1Text = null, string button2Text = null, string button3Text = null, SDialogCustomAction customAction = SDialogCustomAction.None)
        {
            return Show(owner, caption, text, SystemIcons.Information, button1Text, button2Text, button3Text, customAction);
        }

        /// <summary>
        /// 警告のメッセージボックスを表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="text">メッセージ</param>
        /// <param name="button1Text">1つ目のボタンの文字</param>
        /// <param name="button2Text">2つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="button3Text">3つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="customAction">追加動作</param>
        /// <returns>押されたボタン</returns>
        public static SDialogResult Warning(IWin32Window owner, string caption, string text, string button1Text = null, string button2Text = null, string button3Text = null, SDialogCustomAction customAction = SDialogCustomAction.None)
        {
            return Show(owner, caption, text, SystemIcons.Warning, button1Text, button2Text, button3Text, customAction);
        }

        /// <summary>
        /// エラーのメッセージボックスを表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="text">メッセージ</param>
        /// <param name="button1Text">1つ目のボタンの文字</param>
        /// <param name="button2Text">2つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="button3Text">3つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="customAction">追加動作</param>
        /// <returns>押されたボタン</returns>
        public static SDialogResult Error(IWin32Window owner, string caption, string text, string button1Text = null, string button2Text = null, string button3Text = null, SDialogCustomAction customAction = SDialogCustomAction.None)
        {
            return Show(owner, caption, text, SystemIcons.Error, button1Text, button2Text, button3Text, customAction);
        }

        /// <summary>
        /// 質問のメッセージボックスを表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="text">メッセージ</param>
        /// <param name="button1Text">1つ目のボタンの文字</param>
        /// <param name="button2Text">2つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="button3Text">3つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="customAction">追加動作</param>
        /// <param name="extra">追加の情報（使用しません）</param>
        /// <returns>押されたボタン</returns>
        public static SDialogResult Question(IWin32Window owner, string caption, string text, string button1Text = null, string button2Text = null, string button3Text = null, SDialogCustomAction customAction = SDialogCustomAction.None, string[] extra = null)
        {
            // The Yes and No labels replace the defaults only when no button text is given at all;
            // if any one label is given, the others pass through as null.
            if (button1Text == null && button2Text == null && button3Text == null)
            {
                button1Text = "はい";
                button2Text = "いいえ";
            }
            return Show(owner, caption, text, SystemIcons.Question, button1Text, button2Text, button3Text, customAction);
        }

        /// <summary>
        /// アイコンのないメッセージボックスを表示します。
        /// </summary>
        /// <param name="owner">親ウィンドウ</param>
        /// <param name="caption">タイトル</param>
        /// <param name="text">メッセージ</param>
        /// <param name="button1Text">1つ目のボタンの文字</param>
        /// <param name="button2Text">2つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="button3Text">3つ目のボタンの文字。null の場合は表示しない</param>
        /// <param name="customAction">追加動作</param>
        /// <returns>押されたボタン</returns>
        public static SDialogResult None(IWin32Window owner, string caption, string text, string button1Text = null, string button2Text = null, string button3Text = null, SDialogCustomAction customAction = SDialogCustomAction.None)
        {
            return Show(owner, caption, text, null, button1Text, button2Text, button3Text, customAction);
        }

        /// <summary>
        /// メッセージボックスを表示します。NotDisplay で記憶した答えがある場合は表示せずにその答えを返します。
        /// 親ウィンドウが別のスレッドのものの場合は、そのスレッドで表示します。
        /// </summary>
        private static SDialogResult Show(IWin32Window owner, string caption, string text, Icon icon, string button1Text, string button2Text, string button3Text, SDialogCustomAction customAction)
        {
            Control ownerControl = owner as Control;
            // A call from another thread reruns Show on the owner's thread through Invoke, which
            // blocks until the dialog closes and hands back its result; on that thread
            // InvokeRequired is false and the normal path runs.
            if (ownerControl != null && ownerControl.InvokeRequired)
            {
                return (SDialogResult)ownerControl.Invoke(new Func<SDialogResult>(() => Show(owner, caption, text, icon, button1Text, button2Text, button3Text, customAction)));
            }

            if (customAction == SDialogCustomAction.NotDisplay)
            {
                // Stored answers are keyed by the message text; None means nothing is stored, so
                // the dialog is shown.
                SDialogResult fixedResult = UserSettings.GetDialogFixedActionMap(text);
                if (fixedResult != SDialogResult.None)
                {
                    return fixedResult;
                }
            }

            // When no text is given, the first button falls back to the default OK label.
            using (var form = new MessageBoxForm(caption, text, icon, button1Text ?? "O　K", button2Text, button3Text, customAction))
            {
                form.TopMost = IsTopMost;
                // Without an owner the dialog centres on the screen.
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.ShowDialog(owner);
                // Only a checked box with an answer other than None is remembered; a box closed
                // with Result None stores nothing.
                if (form.NotDisplayChecked && form.Result != SDialogResult.None)
                {
                    UserSettings.SetDialogFixedActionMap(text, form.Result);
                }
                return form.Result;
            }
        }

        /// <summary>
        /// メッセージボックスの画面です。
        /// </summary>
        internal class MessageBoxForm : SForm
        {
            /// <summary>
            /// 「今後このメッセージを表示しない」のチェックボックスです。
            /// </summary>
            private readonly CheckBox notDisplayCheckBox;

            /// <summary>
            /// 押されたボタンを取得します。
            /// </summary>
            public SDialogResult Result { get; private set; }

            /// <summary>
            /// 「今後このメッセージを表示しない」が選ばれたかを取得します。
            /// </summary>
            public bool NotDisplayChecked
            {
                // The checkbox is null when the form was built without NotDisplay, so in that case
                // the answer is never remembered.
                get { return this.notDisplayCheckBox != null && this.notDisplayCheckBox.Checked; }
            }

            /// <summary>
            /// メッセージボックスの画面を作ります。
            /// </summary>
            public MessageBoxForm(string caption, string text, Icon icon, string button1Text, string button2Text, string button3Text, SDialogCustomAction customAction)
            {
                this.Text = caption;
                this.ShowInTaskbar = false;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                // This default is what closing by the × box or by Esc returns: Cancel normally, or
                // None with AbortByClose.
                this.Result = customAction == SDialogCustomAction.AbortByClose ? SDialogResult.None : SDialogResult.Cancel;

                int left = 20;
                if (icon != null)
                {
                    // The 32-pixel icon at (20, 20) pushes the text from x 20 to x 64.
                    this.ClientAreaPanel.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Location = new Point(20, 20), Size = new Size(32, 32) });
                    left = 64;
                }
                // The label wraps at 520 pixels, and its preferred size sets the dialog's width
                // and height.
                var label = new Label { Text = text, AutoSize = true, MaximumSize = new Size(520, 0), Location = new Point(left, 24) };
                this.ClientAreaPanel.Controls.Add(label);
                // The next row starts 16 pixels below the taller of the icon area and the text: a
                // 30-pixel label ends at 54, so the row starts at max(56, 54) + 16 = 72.
                int bottom = Math.Max(56, label.Top + label.PreferredSize.Height) + 16;
                int width = left + label.PreferredSize.Width + 20;

                if (customAction == SDialogCustomAction.NotDisplay)
                {
                    this.notDisplayCheckBox = new CheckBox { Text = "今後このメッセージを表示しない", AutoSize = true, Location = new Point(left, bottom) };
                    this.ClientAreaPanel.Controls.Add(this.notDisplayCheckBox);
                    // The checkbox takes the row the buttons would have used and pushes them down
                    // 32 pixels.
                    bottom += 32;
                }

                string[] texts = { button1Text, button2Text, button3Text };
                // Results follow the slot, not the visible order: with only the first and third
                // texts given, the second visible button returns Alternate.
                SDialogResult[] results = { SDialogResult.OK, SDialogResult.Cancel, SDialogResult.Alternate };
                int count = Array.FindAll(texts, t => t != null).Length;
                // Buttons are 120 pixels wide on a 130-pixel step; the width grows to fit them
                // plus margins.
                width = Math.Max(width, count * 130 + 30);
                // Starting here right-aligns the row, so the last button ends 20 pixels from the
                // right: two buttons in width 300 sit at x 30 and 160.
                int x = width - count * 130 - 10;
                for (int i = 0; i < texts.Length; i++)
                {
                    if (texts[i] == null)
                    {
                        continue;
                    }
                    // Copying into a loop-local gives each click handler its own result; capturing
                    // i instead would give every handler the value left after the loop.
                    SDialogResult result = results[i];
                    var button = new SButton { Text = texts[i], Size = new Size(120, 34), Location = new Point(x, bottom) };
                    button.Click += (sender, e) =>
                    {
                        this.Result = result;
                        // Result is set before Close so that Show reads this button's value once
                        // ShowDialog returns.
                        this.Close();
                    };
                    this.ClientAreaPanel.Controls.Add(button);
                    // The first visible button becomes the one the Enter key presses.
                    if (this.AcceptButton == null)
                    {
                        this.AcceptButton = button;
                    }
                    x += 130;
                }
                // The 6 adds the two 3-pixel borders; the height adds the 34-pixel buttons, a
                // 16-pixel margin, and 29 for the caption plus the bottom border.
                this.ClientSize = new Size(width + 6, bottom + 34 + 16 + 29);
            }

            /// <summary>
            /// Esc キーで閉じるボタンと同じく閉じます。
            /// </summary>
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                // Esc closes without setting Result, so it returns the same default as the close
                // box.
                if (keyData == Keys.Escape)
                {
                    this.Close();
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
    }
}
