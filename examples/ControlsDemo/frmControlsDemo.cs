/*
 * Shows a demo form built on frmBasicApp that places library controls in a two-column grid with
 * captions and seeds them with today's date or sample text. The constructor lays out the controls
 * and can start a timer that closes the form. When the form first shows, it clears IsUpdate and
 * prints each date and mask control's text to the console. The button writes the current IsUpdate
 * to the status bar so a user can check it after typing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALSARIX.Common.cs.BasicForm;
using ZALSARIX.Common.cs.Component;

namespace ControlsDemo
{
    /// <summary>
    /// Secure7 が使わないコントロールを一つずつ並べた画面（frmBasicApp のタイトル帯とステータスバー付き）
    /// </summary>
    internal class frmControlsDemo : frmBasicApp
    {
        #region インスタンス変数

        /// <summary>
        /// Created with the form and never replaced, so the Shown handler and the button see the
        /// same instances.
        /// </summary>
        private readonly IDate mdtpDate = new IDate();
        private readonly IDateJpn mdtpDateJpn = new IDateJpn();
        private readonly IDateJpnY mdtpDateJpnY = new IDateJpnY();
        private readonly IDateJpnYM mdtpDateJpnYM = new IDateJpnYM();
        private readonly IDateYM mdtpDateYM = new IDateYM();
        private readonly IMask mtxtMask = new IMask();
        private readonly ICharMask mtxtCharMask = new ICharMask();
        private readonly IListBox mlstList = new IListBox();
        private readonly IRichTextBox mtxtRich = new IRichTextBox();
        private readonly ITextBoxML mtxtMulti = new ITextBoxML();
        private readonly IButton mbtnUpdate = new IButton();
        private readonly ILabel mlblLabel = new ILabel();
        private readonly IPanel mpnlPanel = new IPanel();

        #endregion

        public frmControlsDemo(int intCloseAfter)
        {
            lblTitle.Text = "コントロール一覧（ZALSARIX.Common.cs）";
            // The handler runs only after the form is first displayed, that is after every value
            // below has been set.
            Shown += frmControlsDemo_Shown;

            #region コントロールの配置（左列：日付・マスク、右列：リスト・テキスト・ボタンなど）

            // Read once so all five date controls get the same day even across midnight.
            DateTime dtmToday = DateTime.Today;
            mdtpDate.Value = dtmToday;
            mdtpDateJpn.Value = dtmToday;
            mdtpDateJpnY.Value = dtmToday;
            mdtpDateJpnYM.Value = dtmToday;
            mdtpDateYM.Value = dtmToday;
            mtxtMask.Text = "03-1234-5678";
            mtxtCharMask.Text = "ABC123";
            AddRow(0, 0, "IDate（西暦）", mdtpDate);
            AddRow(0, 1, "IDateJpn（和暦）", mdtpDateJpn);
            AddRow(0, 2, "IDateJpnY（和暦年）", mdtpDateJpnY);
            AddRow(0, 3, "IDateJpnYM（和暦年月）", mdtpDateJpnYM);
            AddRow(0, 4, "IDateYM（西暦年月）", mdtpDateYM);
            AddRow(0, 5, "IMask", mtxtMask);
            AddRow(0, 6, "ICharMask", mtxtCharMask);

            mlstList.Items.AddRange(new object[] { "暗号化", "復号", "一括処理" });
            mlstList.Size = new Size(200, 70);
            mtxtRich.Text = "IRichTextBox\n複数行のリッチテキスト";
            mtxtRich.Size = new Size(200, 60);
            mtxtMulti.Text = "ITextBoxML" + System.Environment.NewLine + "複数行のテキスト";
            mtxtMulti.Size = new Size(200, 60);
            mbtnUpdate.Text = "更新状態";
            mbtnUpdate.Size = new Size(120, 30);
            mbtnUpdate.Click += mbtnUpdate_Click;
            mlblLabel.Text = "ILabel（枠線付き）";
            mlblLabel.Size = new Size(200, 24);
            mlblLabel.TextAlign = ContentAlignment.MiddleLeft;
            mpnlPanel.Size = new Size(200, 40);
            mpnlPanel.Controls.Add(new Label { Text = "IPanel の中", Location = new Point(8, 10), AutoSize = true });
            // Column 1 skips rows so its taller controls do not overlap. The 70-pixel list at row
            // 0 (top 70) ends at 140, before row 3's top of 205.
            AddRow(1, 0, "IListBox", mlstList);
            AddRow(1, 3, "IRichTextBox", mtxtRich);
            AddRow(1, 5, "ITextBoxML", mtxtMulti);
            AddRow(1, 7, "IButton", mbtnUpdate);
            AddRow(1, 8, "ILabel", mlblLabel);
            AddRow(1, 9, "IPanel", mpnlPanel);

            #endregion

            // Sets the base form's progress value once; nothing here changes it later.
            Panel_ProgressValue = 40;

            // 自動で閉じる（無人で試すとき）
            if (intCloseAfter > 0)
            {
                // Interval is in milliseconds, so 5 seconds gives 5000. A Windows Forms timer
                // ticks on the UI thread, so Close can be called directly, and stopping it first
                // makes it fire only once.
                Timer tmrClose = new Timer { Interval = intCloseAfter * 1000 };
                tmrClose.Tick += (sender, e) => { tmrClose.Stop(); Close(); };
                tmrClose.Start();
            }
        }

        /// <summary>見出しとコントロールを一行に置く（列 0・1、行は 45 ピクセルおき）</summary>
        private void AddRow(int intColumn, int intRow, string strCaption, Control ctl)
        {
            // Column 1 starts 480 pixels right of column 0. Column 1, row 3 gives top 70+135=205,
            // so the caption is at (500, 209) and the control at (710, 205).
            int intLeft = 20 + intColumn * 480;
            int intTop = 70 + intRow * 45;
            Controls.Add(new Label { Text = strCaption, Location = new Point(intLeft, intTop + 4), Size = new Size(200, 20) });
            ctl.Location = new Point(intLeft + 210, intTop);
            // Controls narrower than 150 pixels are widened, but buttons keep their width, which
            // leaves the 120-pixel button unchanged.
            if (ctl.Width < 150 && !(ctl is Button)) { ctl.Width = 150; }
            Controls.Add(ctl);
        }

        private void frmControlsDemo_Shown(object sender, EventArgs e)
        {
            // 画面に置いた時点の表示（値を入れただけなので、まだ更新されていない）
            IsUpdate = false;
            stpBarPanelMsg.Text = "入力すると更新状態（IsUpdate）が true になります";
            Console.WriteLine("[Controls]");
            // Only the date and mask controls are printed, showing the text each one displays for
            // its seeded value.
            foreach (Control ctl in new Control[] { mdtpDate, mdtpDateJpn, mdtpDateJpnY, mdtpDateJpnYM, mdtpDateYM, mtxtMask, mtxtCharMask })
            {
                Console.WriteLine(ctl.GetType().Name + " = " + ctl.Text);
            }
            // Printed just after the reset, so it reports the state before any user input.
            Console.WriteLine("IsUpdate = " + IsUpdate);
        }

        private void mbtnUpdate_Click(object sender, EventArgs e)
        {
            // Reads IsUpdate at click time, so it reflects only edits made after the Shown handler
            // reset it.
            stpBarPanelMsg.Text = "IsUpdate = " + IsUpdate;
        }
    }
}
