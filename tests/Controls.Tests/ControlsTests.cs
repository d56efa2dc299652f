/*
 * Tests of the I* controls placed on frmBasicApp, together with the Calendar, Math and Text
 * helpers. The control tests show a real form and move focus with Focus and Application.DoEvents,
 * so Enter and Leave run as they would for a user. They then check IsUpdate, the background
 * colours and how the text is rewritten on entry and on leaving. The helper tests are direct calls
 * with worked values, including dates on both sides of an era change and byte counts for
 * full-width text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZALSARIX.Common.cs.BasicForm;
using ZALSARIX.Common.cs.Component;
using ZALSARIX.Common.cs.Function;

namespace Secure7.Tests
{
    /// <summary>
    /// コントロール ライブラリ（002）のテスト：I* コントロールが加える動作と Function の規則
    /// </summary>
    public class ControlsTests
    {
        #region 画面

        /// <summary>コントロールを置いた基本画面を表示する（IsUpdate は false から）</summary>
        private static frmBasicApp Show(params Control[] ctls)
        {
            // Controls are stacked 40 px apart, starting at y 60. IsUpdate is reset only after
            // Show and DoEvents, so nothing set while the form loads counts as an edit.
            frmBasicApp frm = new frmBasicApp();
            int intTop = 60;
            foreach (Control ctl in ctls)
            {
                ctl.Location = new Point(10, intTop);
                intTop += 40;
                frm.Controls.Add(ctl);
            }
            frm.Show();
            // A test has no running message loop, so queued window messages are handled only when
            // DoEvents pumps them.
            Application.DoEvents();
            frm.IsUpdate = false;
            return frm;
        }

        /// <summary>フォーカスを移す（Enter・Leave を起こす）</summary>
        private static void FocusOn(Control ctl)
        {
            // DoEvents delivers the Enter and Leave events before the caller asserts. Checking
            // Focused makes a focus that failed show up here and not as a wrong colour later.
            ctl.Focus();
            Application.DoEvents();
            Assert.True(ctl.Focused);
        }

        #endregion

        [Fact]
        public void AnEditOnTheBasicFormMarksItUpdated()
        {
            ITextBox txt = new ITextBox();
            using (frmBasicApp frm = Show(txt))
            {
                Assert.False(frm.IsUpdate);
                // Setting Text from code counts as an edit, just as typing does.
                txt.Text = "暗号キー";
                Assert.True(frm.IsUpdate);
            }
        }

        [Fact]
        public void OnlyObservedEnabledWritableEditsMarkTheForm()
        {
            // A read-only box, a disabled number box and a date box with I_IsUpdateObserved set to
            // false must all change their value without marking the form.
            ITextBox txtReadOnly = new ITextBox { ReadOnly = true };
            INumber numDisabled = new INumber { Enabled = false };
            IDate dtpNotObserved = new IDate { I_IsUpdateObserved = false };
            IComboBox cbo = new IComboBox();
            cbo.Items.AddRange(new[] { Item("A"), Item("B") });
            using (frmBasicApp frm = Show(txtReadOnly, numDisabled, dtpNotObserved, cbo))
            {
                txtReadOnly.Text = "x";
                numDisabled.Value = 3;
                dtpNotObserved.Value = new DateTime(2024, 1, 2);
                Assert.False(frm.IsUpdate);

                // コンボボックスは選択の変更で更新とする
                cbo.SelectedIndex = 1;
                Assert.True(frm.IsUpdate);
            }
        }

        /// <summary>
        /// The combo box shows a GrapeCity ListItem through its sub-items, so each item carries its
        /// text as a single SubItem.
        /// </summary>
        private static GrapeCity.Win.Editors.ListItem Item(string strText)
        {
            GrapeCity.Win.Editors.ListItem item = new GrapeCity.Win.Editors.ListItem();
            item.SubItems.AddRange(new[] { new GrapeCity.Win.Editors.SubItem { Value = strText } });
            return item;
        }

        [Fact]
        public void FocusAndErrorColours()
        {
            ITextBox txt = new ITextBox();
            // I_ActiveBackColor replaces the focus colour for this control only; txt keeps the
            // default, Honeydew.
            IComboBox cbo = new IComboBox { I_ActiveBackColor = Color.LightYellow };
            IDateJpnYM dym = new IDateJpnYM();
            using (frmBasicApp frm = Show(txt, cbo, dym))
            {
                // 入ると入力中の色、出ると元の色
                FocusOn(txt);
                Assert.Equal(Color.Honeydew, txt.BackColor);
                FocusOn(cbo);
                Assert.Equal(SystemColors.Window, txt.BackColor);
                Assert.Equal(Color.LightYellow, cbo.BackColor);

                // エラーの色は出入りしても残り、解除するとフォーカスに合った色に戻る
                cbo.SetError();
                FocusOn(txt);
                Assert.Equal(Color.LightPink, cbo.BackColor);
                FocusOn(cbo);
                Assert.Equal(Color.LightPink, cbo.BackColor);
                // cbo still has focus, so clearing the error brings back its active colour,
                // LightYellow. txt is not focused, so clearing its error brings back
                // SystemColors.Window.
                cbo.ClearError();
                Assert.Equal(Color.LightYellow, cbo.BackColor);
                txt.SetError();
                Assert.Equal(Color.LightPink, txt.BackColor);
                txt.ClearError();
                Assert.Equal(SystemColors.Window, txt.BackColor);

                // 文字を変えるとエラーは解除される
                txt.SetError();
                // Changing the text clears the error, so the unfocused box shows Window again.
                txt.Text = "修正";
                Assert.Equal(SystemColors.Window, txt.BackColor);

                // 和暦年月は入るときに表示を書き直すが、エラーは残り、更新にもならない
                dym.Text = "H31/4/1";
                dym.SetError();
                // IsUpdate is reset after SetError so that the only thing under test is the
                // rewrite on entry. "H31/4/1" then becomes "H 31/04": the era letter, a space,
                // then a two-digit year and month.
                frm.IsUpdate = false;
                FocusOn(dym);
                Assert.Equal("H 31/04", dym.Text);
                Assert.Equal(Color.LightPink, dym.BackColor);
                Assert.False(frm.IsUpdate);
            }
        }

        [Fact]
        public void TextBoxDropsLineBreaksOnLeaveUnlessInError()
        {
            ITextBox txt = new ITextBox();
            ITextBox txtError = new ITextBox();
            Button btn = new Button();
            using (frmBasicApp frm = Show(txt, txtError, btn))
            {
                FocusOn(txt);
                // The text is set while txt has focus. Leaving removes both the CRLF and the lone
                // LF, so "C:\Secure7\r\nTemp\n" becomes "C:\Secure7Temp".
                txt.Text = "C:\\Secure7\r\nTemp\n";
                FocusOn(txtError);
                Assert.Equal("C:\\Secure7Temp", txt.Text);

                txtError.Text = "a\r\nb";
                // A box in error keeps its line breaks when focus leaves.
                txtError.SetError();
                FocusOn(btn);
                Assert.Equal("a\r\nb", txtError.Text);
            }
        }

        [Fact]
        public void WesternDateBoxesShowTheDisplayFormatOnLeave()
        {
            IDate dtp = new IDate();
            IDateYM dym = new IDateYM();
            Button btn = new Button();
            using (frmBasicApp frm = Show(dtp, dym, btn))
            {
                FocusOn(dtp);
                // On leaving, the month and day are padded to two digits, so "2024/5/1" becomes
                // "2024/05/01". The year-month box below does the same, and its Value is the first
                // day of the month.
                dtp.Text = "2024/5/1";
                FocusOn(dym);
                Assert.Equal("2024/05/01", dtp.Text);

                dym.Text = "2020/2";
                FocusOn(btn);
                Assert.Equal("2020/02", dym.Text);
                Assert.Equal(new DateTime(2020, 2, 1), dym.Value);

                // 1900～2999 年の外は書き直さない
                FocusOn(dtp);
                // 1899 is below the 1900 to 2999 range, so the text stays as typed.
                dtp.Text = "1899/1/2";
                FocusOn(btn);
                Assert.Equal("1899/1/2", dtp.Text);
            }
        }

        [Fact]
        public void EraDateBoxesPadTheMissingPartsAndShowTheEraOnLeave()
        {
            IDateJpn dtp = new IDateJpn();
            IDateJpnY dy = new IDateJpnY();
            IDateJpnYM dym = new IDateJpnYM();
            Button btn = new Button();
            using (frmBasicApp frm = Show(dtp, dy, dym, btn))
            {
                // 元号付きで月・日が欠けていれば 01 を補う
                FocusOn(dtp);
                // A missing day is filled with 01. Reiwa 5 is the Western year 2023, which Value
                // holds.
                dtp.Text = "R5/5";
                FocusOn(btn);
                Assert.Equal("R 05/05/01", dtp.Text);
                Assert.Equal(new DateTime(2023, 5, 1), dtp.Value);
                FocusOn(dtp);
                // A trailing slash with no day is padded in the same way.
                dtp.Text = "H31/4/";
                FocusOn(btn);
                Assert.Equal("H 31/04/01", dtp.Text);

                // 西暦で入れても元号で表示する（改元の前後）
                FocusOn(dtp);
                // A Western date from the first day of Reiwa is shown as R 01.
                dtp.Text = "2019/5/1";
                FocusOn(btn);
                Assert.Equal("R 01/05/01", dtp.Text);

                // 年だけ・年月だけの欄は 1 月 1 日・1 日の日付になる
                FocusOn(dy);
                // A year-only box takes January 1 of that year. S64 is shown as "S 64/01/01" and
                // has the Value 1989/1/1.
                dy.Text = "S64";
                FocusOn(btn);
                Assert.Equal("S 64/01/01", dy.Text);
                Assert.Equal(new DateTime(1989, 1, 1), dy.Value);
                FocusOn(dym);
                dym.Text = "R1/5";
                FocusOn(btn);
                Assert.Equal(new DateTime(2019, 5, 1), dym.Value);
                // Focusing the year-month box again makes it rewrite its text, so "R1/5" now shows
                // as "R 01/05".
                FocusOn(dym);
                Assert.Equal("R 01/05", dym.Text);
            }
        }

        [Fact]
        public void CalendarRules()
        {
            // 誕生日の前日まではひとつ若い（文字・数値の日付も同じ）
            Assert.Equal(23, Calendar.GetAge(new DateTime(2000, 3, 15), new DateTime(2024, 3, 14)));
            Assert.Equal(24, Calendar.GetAge(new DateTime(2000, 3, 15), new DateTime(2024, 3, 15)));
            // The integer overload reads yyyyMMdd numbers. The string overload accepts both the
            // slashed form and the plain eight-digit form.
            Assert.Equal(23, Calendar.GetAge(20000315, 20240314));
            Assert.Equal(24, Calendar.GetAge("2000/03/15", "20240315"));
            // 日付にならない・空の入力は 0
            Assert.Equal(0, Calendar.GetAge(20001345, 20240314));
            Assert.Equal(0, Calendar.GetAge("", "2024/03/14"));
            Assert.Equal(0, Calendar.GetAge("2000/0a/15", "2024/03/14"));

            // 2024 is a leap year, so the last day of February is the 29th.
            Assert.Equal(new DateTime(2024, 2, 29), Calendar.GetMonthLastDate(new DateTime(2024, 2, 10)));

            // 改元の前後で元号と年が変わる
            Assert.Equal("H 31/04/30", Calendar.GetWareki(1, new DateTime(2019, 4, 30)));
            Assert.Equal("R 01/05/01", Calendar.GetWareki(1, new DateTime(2019, 5, 1)));
            Assert.Equal("S 64/01/07(土)", Calendar.GetWareki(2, new DateTime(1989, 1, 7)));
            Assert.Equal("平成01年01月08日", Calendar.GetWareki(3, new DateTime(1989, 1, 8)));
            Assert.Equal("令和01年05月01日(水)", Calendar.GetWareki(4, new DateTime(2019, 5, 1)));
            Assert.Equal("R01/05/01", Calendar.GetWareki(5, new DateTime(2019, 5, 1)));
            Assert.Equal(string.Empty, Calendar.GetWareki(9, new DateTime(2019, 5, 1)));
        }

        [Fact]
        public void LabelBorderStaysOnTheOutlineWhenPartlyRepainted()
        {
            // 他の画面がラベルの一部だけを覆って離れたときの描き直し
            ILabel lbl = new ILabel { Size = new Size(100, 40), BackColor = Color.White, BorderColor = Color.Red };
            using (Bitmap bmp = new Bitmap(100, 40))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // OnPaint is protected, so it is called through reflection. The clip rectangle is
                // the 30×10 area at x 20, y 10, inside the label. The border must be drawn along
                // the label's own outline (the red pixel at x 0) and not around the clip rectangle
                // (no red at x 20).
                typeof(ILabel).GetMethod("OnPaint", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(lbl, new object[] { new PaintEventArgs(g, new Rectangle(20, 10, 30, 10)) });
                Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(20, 15).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 15).ToArgb());
            }
        }

        [Fact]
        public void MathRoundsAwayFromOrTowardZero()
        {
            // RoundUp moves away from zero and RoundDown moves toward zero, so the sign does not
            // change the size of the step: 1.21 gives 1.3, and -1.21 gives -1.3.
            Assert.Equal(1.3m, ZALSARIX.Common.cs.Function.Math.RoundUp(1.21m, 1));
            Assert.Equal(-1.3m, ZALSARIX.Common.cs.Function.Math.RoundUp(-1.21m, 1));
            Assert.Equal(1.2m, ZALSARIX.Common.cs.Function.Math.RoundDown(1.29m, 1));
            Assert.Equal(-1.2m, ZALSARIX.Common.cs.Function.Math.RoundDown(-1.29m, 1));
            // 百分率：四捨五入（0.5 は 0 から遠い方へ）
            Assert.Equal(12.3m, ZALSARIX.Common.cs.Function.Math.Percentage(0.12345m, 1));
            Assert.Equal(12.4m, ZALSARIX.Common.cs.Function.Math.Percentage(0.1235m, 1));
            Assert.Equal(-12.4m, ZALSARIX.Common.cs.Function.Math.Percentage(-0.1235m, 1));
        }

        [Fact]
        public void TextCountsBytesAndCutsAtACharacter()
        {
            // 半角英数・半角カナは 1 バイト、全角は 2 バイト
            Assert.Equal(10, Text.GetByteCount("ｾｷｭｱ7 暗号"));

            // A sign, thousands commas and a decimal point are accepted. A letter, or no text at
            // all, is not.
            Assert.True(Text.IsNumeric("-1,234.5"));
            Assert.False(Text.IsNumeric("12a"));
            Assert.False(Text.IsNumeric(""));

            // 全角の途中では切らない
            Assert.Equal("暗号化", Text.SeparateStr("暗号化ファイル", 7));
            Assert.Equal("ab暗", Text.SeparateStr("ab暗号", 4));
            // 先頭の文字も入らない・空の文字は null
            Assert.Null(Text.SeparateStr("暗号", 1));
            Assert.Null(Text.SeparateStr("", 5));
        }
    }
}
