/*
 * Drives the shared WinForms controls and dialogs on the test thread. Modal dialogs are answered
 * by a timer that finds the topmost visible form and clicks a button, and protected handlers are
 * reached through a subclass or reflection. The UI collection attribute puts these tests into one
 * xUnit collection. The Ui helper at the end is also used by the other test files: it answers
 * message boxes, runs ordered steps against a chain of popups, reads private fields and searches a
 * form's control tree.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LansaNo.Briterel.MiroviaCommon.Forms.Common;
using LansaNo.Briterel.MiroviaCommon.Windows.Forms;
using Xunit;

namespace LansaNo.Briterel.Mirovia.Tests
{
    [Collection("UI")]
    public class FormsTests
    {
        [Fact]
        public void MessageBoxAnswersByButtonAndRemembersANotDisplayAnswer()
        {
            // Ui.Answer starts its timer before the modal call, so the button is pressed while
            // Question blocks; はい maps to OK and いいえ to Cancel.
            Assert.Equal(SDialogResult.OK, Ui.Answer("はい", () => SMessageBox.Question(null, "", "質問1")));
            Assert.Equal(SDialogResult.Cancel, Ui.Answer("いいえ", () => SMessageBox.Question(null, "", "質問2")));
            // The extra button of the export-complete message maps to Alternate.
            Assert.Equal(SDialogResult.Alternate, Ui.Answer("フォルダを開く", () => MessagePopup.InfoCompleteDataExport(null)));
            // A null button closes the form instead of clicking, which with AbortByClose yields
            // None.
            Assert.Equal(SDialogResult.None, Ui.Answer(null, () => SMessageBox.None(null, "", "選択", "A", "B", "C", SDialogCustomAction.AbortByClose)));

            // A fresh Guid makes the text unique, so no answer remembered under the same text by
            // an earlier run can skip the first dialog.
            string text = "記憶する質問 " + Guid.NewGuid();
            // notDisplay ticks the first check box on the dialog before いいえ is pressed, so Cancel
            // is the answer stored.
            Assert.Equal(SDialogResult.Cancel, Ui.Answer("いいえ", () => SMessageBox.Question(null, "", text, "はい", "いいえ", null, SDialogCustomAction.NotDisplay), notDisplay: true));
            // 2回目は表示せずに記憶した答えを返します。
            Assert.Equal(SDialogResult.Cancel, SMessageBox.Question(null, "", text, "はい", "いいえ", null, SDialogCustomAction.NotDisplay));
        }

        [Fact]
        public void TextBoxRefusesKeysOutsideItsRulesAndLength()
        {
            // With HalfWidth and a 4-byte Shift_JIS limit, あ is refused and a, b, 1 go in.
            // Half-width ｱ then takes the fourth byte, and c no longer fits.
            using (var box = new TypingTextBox { AcceptKeys = AcceptKeys.HalfWidth, ShiftJisMaxLength = 4 })
            {
                Assert.Equal("ab1", box.Type("aあb1"));
                Assert.Equal("ab1ｱ", box.Type("ｱc"));
            }
            using (var box = new TypingTextBox { AcceptKeys = AcceptKeys.NumberAndAlphabet })
            {
                // NumberAndAlphabet drops the dots, leaving 192168.
                Assert.Equal("192168", box.Type("192.168"));
            }
            using (var box = new TypingTextBox { AcceptKeys = AcceptKeys.All, ShiftJisMaxLength = 5 })
            {
                // Under a 5-byte limit each full-width kana costs 2 bytes: あい uses 4 and a brings
                // it to 5, so う is refused.
                Assert.Equal("あいa", box.Type("あいaう"));
            }
        }

        [Fact]
        public void ProgressPopupReturnsTheWorkersResultOrError()
        {
            // Argument 20 passes through DoWork and comes back as Result 21.
            using (var popup = new ProgressPopup { Argument = 20 })
            {
                popup.BackgroundWorker.DoWork += (sender, e) =>
                {
                    ((System.ComponentModel.BackgroundWorker)sender).ReportProgress(int.MinValue, new[] { "概要", "詳細" });
                    e.Result = (int)e.Argument + 1;
                };
                // ShowDialog returns here only because the popup closes itself when the worker
                // completes; Error, Cancelled and Result are read afterwards.
                popup.ShowDialog();
                Assert.Null(popup.Error);
                Assert.False(popup.Cancelled);
                Assert.Equal(21, popup.Result);
            }
            using (var popup = new ProgressPopup())
            {
                // An exception thrown in DoWork surfaces as Error, and Result stays null.
                popup.BackgroundWorker.DoWork += (sender, e) => { throw new InvalidOperationException("失敗"); };
                popup.ShowDialog();
                Assert.Equal("失敗", popup.Error.Message);
                Assert.Null(popup.Result);
            }
        }

        [Fact]
        public void ComboBoxDrawsTheColumnOfADataRow()
        {
            // Binding a DataTable makes each item a DataRowView, so drawing has to show the
            // DisplayMember column rather than the row object's text.
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Rows.Add("DNX100");
            using (var form = new Form())
            using (var combo = new SComboBox { DataSource = table, DisplayMember = "Name" })
            using (var bitmap = new Bitmap(200, 40))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                form.Controls.Add(combo);
                form.Show();
                // The list is dropped down before the protected OnDrawItem is invoked for index 0,
                // and closed again in finally. The test passes if drawing throws nothing.
                combo.DroppedDown = true;
                try
                {
                    typeof(SComboBox).GetMethod("OnDrawItem", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(combo, new object[] { new DrawItemEventArgs(graphics, combo.Font, new Rectangle(0, 0, 200, 40), 0, DrawItemState.None) });
                }
                finally
                {
                    combo.DroppedDown = false;
                }
            }
        }

        [Fact]
        public void GridTakesADatabaseNullAsUnticked()
        {
            var table = new DataTable();
            table.Columns.Add("Checked", typeof(bool));
            // The bool column holds DBNull, which the grid must handle as unticked.
            table.Rows.Add(DBNull.Value);
            using (var form = new Form())
            using (var grid = new SDataGridView { AutoGenerateColumns = false, DataSource = table })
            using (var bitmap = new Bitmap(300, 200))
            {
                grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Checked" });
                form.Controls.Add(grid);
                form.Show();
                // Painting to a bitmap draws the DBNull cell, and the reflected OnCellMouseClick
                // then handles a left click on cell (0, 0); either step throwing fails the test.
                grid.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));
                typeof(SDataGridView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            }
        }

        [Fact]
        public void DisabledImageButtonWithoutItsOwnImageIsDrawnDimmed()
        {
            using (var normal = new Bitmap(10, 10))
            using (var shot = new Bitmap(10, 10))
            {
                using (Graphics graphics = Graphics.FromImage(normal))
                {
                    // The normal image is gray 200 and the disabled button has no image of its
                    // own, so the expected red of 100 at the center is half the original.
                    graphics.Clear(Color.FromArgb(200, 200, 200));
                }
                // 中央寄せでも角丸でもない、並べて描くボタンです。
                using (var button = new SImageButton { NormalImage = normal, Size = new Size(10, 10), Enabled = false })
                {
                    button.DrawToBitmap(shot, new Rectangle(0, 0, 10, 10));
                }
                Assert.Equal(100, shot.GetPixel(5, 5).R);
            }
        }

        [Fact]
        public void GroupBoxThatWasNotCollapsedKeepsItsSizeAndScrollBarKeepsItsValueInRange()
        {
            using (var form = new Form())
            using (var box = new SGroupBox { Height = 100 })
            {
                form.Controls.Add(box);
                form.Show();
                // PerformExpand on a box that was never collapsed still starts its animation. The
                // test waits until the running field clears and expects the height to stay 100.
                box.PerformExpand();
                Assert.True(TestSupport.WaitFor(() => !box.running, 10));
                Assert.Equal(100, box.Height);
            }
            using (var bar = new SHScrollBar())
            {
                // 既定の LargeChange（10）より狭い範囲です。
                bar.Maximum = 5;
                // With Maximum 5 below the LargeChange of 10 there is no scrollable range, so the
                // bar keeps Value at 0 instead of 3.
                bar.Value = 3;
                Assert.Equal(0, bar.Value);
            }
        }

        /// <summary>1文字ずつキー入力を送るテキストボックスです。</summary>
        private class TypingTextBox : STextBox
        {
            /// <summary>
            /// Each character goes through OnKeyPress and is inserted at the caret only if the
            /// handler left Handled false, as default key handling does. The full Text is returned,
            /// so calls on one box accumulate.
            /// </summary>
            public string Type(string keys)
            {
                foreach (char c in keys)
                {
                    var e = new KeyPressEventArgs(c);
                    OnKeyPress(e);
                    if (!e.Handled)
                    {
                        SelectedText = c.ToString();
                    }
                }
                return Text;
            }
        }
    }

    /// <summary>画面を操作する試験の補助です。</summary>
    internal static class Ui
    {
        /// <summary>
        /// 表示されたダイアログのボタンを押します。button が null の場合は閉じるボタンと同じく閉じます。
        /// </summary>
        public static T Answer<T>(string button, Func<T> show, bool notDisplay = false)
        {
            // This WinForms timer ticks on the message loop that the modal show() call runs on
            // this thread, so it fires while the dialog is open.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // The last visible open form is taken as the dialog; while none is visible the
                // tick returns and the timer keeps polling.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }
                // Stopping before acting means each call answers one dialog only.
                timer.Stop();
                if (notDisplay)
                {
                    Find<CheckBox>(form).First().Checked = true;
                }
                if (button == null)
                {
                    form.Close();
                }
                else
                {
                    Find<Button>(form).First(b => b.Text == button).PerformClick();
                }
            };
            timer.Start();
            try
            {
                return show();
            }
            finally
            {
                // Disposing in finally stops the timer even if show throws, so no stray tick acts
                // on a later dialog.
                timer.Dispose();
            }
        }

        /// <summary>
        /// 表示された画面を順に操作します。各手順は、最前面の画面が match に合ったときに1回だけ実行し、
        /// その画面が閉じるか隠れるまで次の手順を待ちます。
        /// </summary>
        public static T Script<T>(Func<T> show, params (Func<Form, bool> match, Action<Form> act)[] steps)
        {
            // next is the index of the step to run and acted is the form the previous step ran on;
            // the tick handler reads and updates both.
            int next = 0;
            Form acted = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                // While the form acted on is still visible and not disposed, no step runs, so one
                // dialog is never matched by two steps.
                if (acted != null && acted.Visible && !acted.IsDisposed)
                {
                    return;
                }
                acted = null;
                // A step runs only when the topmost visible form satisfies its match; otherwise
                // the tick waits for the next poll.
                if (next < steps.Length && form != null && steps[next].match(form))
                {
                    acted = form;
                    steps[next++].act(form);
                }
            };
            timer.Start();
            try
            {
                T result = show();
                // Every step must have run by the time show returns, otherwise the test fails.
                Assert.Equal(steps.Length, next);
                return result;
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>画面の非公開のコントロールを名前で取得します。</summary>
        public static C Field<C>(Form form, string name)
        {
            // GetField matches the exact private field name. For a renamed field it returns null,
            // and the GetValue call then throws.
            return (C)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>画面のボタンを押します。</summary>
        public static void Click(Form form, string text)
        {
            Find<Button>(form).First(b => b.Text == text).PerformClick();
        }

        /// <summary>ファイルを開く・保存する画面（Mono の FileDialog）でファイルを選びます。</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            // The editable combo box takes the path, and the confirm button is labelled Open or
            // Save, as in Mono's file dialog.
            Find<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Find<Button>(dialog).First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        /// <summary>フォームの中から指定した種類のコントロールを探します。</summary>
        public static System.Collections.Generic.IEnumerable<C> Find<C>(Control parent) where C : Control
        {
            // Depth-first walk: a match is yielded before its own children, and the children of
            // controls that do not match are searched too.
            foreach (Control control in parent.Controls)
            {
                if (control is C found)
                {
                    yield return found;
                }
                foreach (C child in Find<C>(control))
                {
                    yield return child;
                }
            }
        }
    }
}
