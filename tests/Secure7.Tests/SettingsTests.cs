/*
 * Drives the Windows Forms screens for settings, main window, login and batch-file creation
 * through reflection. F reads private fields by name, Call invokes private handlers, and Open
 * shows each form and keeps it for disposal when the test class is disposed. The MessageBoxes
 * timer closes each message box and overwrite dialog as it appears, recording the text or pressing
 * a chosen button, so tests can assert on the exact messages without blocking. Saved settings are
 * checked by building a new SysInfo that reads the registry the dialog wrote. A refused save shows
 * up as no Default subkey. CommandLine parsing, generated batch files, the start path and the
 * manual menu are covered as well.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using ZALSARIX.Common.cs.Component;
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.Secure7;

namespace Secure7.Tests
{
    /// <summary>
    /// 環境設定・設定キー・ログイン・バッチファイル・取扱説明書・起動パスのテスト
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// 表示されたメッセージボックスを閉じ、その本文を控える（Mono の MessageBoxForm）
        /// </summary>
        private sealed class MessageBoxes : IDisposable
        {
            /// <summary>
            /// Texts are kept in the order shown. Tests compare whole arrays, so any extra message
            /// fails them.
            /// </summary>
            internal readonly List<string> Texts = new List<string>();
            /// <summary>上書き確認で押すボタン（表示された確認画面は UpdDialogs に控える）</summary>
            internal string UpdAnswer;
            /// <summary>
            /// Dialogs already answered. Except keeps a dialog that stays open across ticks from
            /// being clicked twice.
            /// </summary>
            internal readonly List<Form> UpdDialogs = new List<Form>();
            /// <summary>
            /// A Forms timer ticks on the UI thread whenever a message loop runs, including the
            /// modal loop of a message box. That lets it close boxes opened inside a synchronous
            /// PerformClick or handler call.
            /// </summary>
            private readonly Timer mTimer = new Timer { Interval = 100 };

            internal MessageBoxes()
            {
                mTimer.Tick += (s, e) =>
                {
                    // ToArray takes a snapshot first, because clicking and closing change
                    // Application.OpenForms during the loop.
                    foreach (frmUpdDialog f in Application.OpenForms.OfType<frmUpdDialog>().Except(UpdDialogs).ToArray())
                    {
                        UpdDialogs.Add(f);
                        // UpdAnswer is the field name of a button on frmUpdDialog, such as "btnNo"
                        // or "btnCancel".
                        F<Button>(f, UpdAnswer).PerformClick();
                    }
                    // Matched by type name because the message box form's type is not public.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        // The text comes from the private msgbox_text field, read before Close.
                        Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                    }
                };
                mTimer.Start();
            }

            public void Dispose()
            {
                // Stopped before disposal so no tick runs against a disposed timer.
                mTimer.Stop();
                mTimer.Dispose();
            }
        }

        private readonly MessageBoxes mMsg;
        private readonly List<Form> mForms = new List<Form>();

        public SettingsTests()
        {
            // Cleared before any form or SysInfo reads settings.
            TestEnv.ClearRegistry();
            mMsg = new MessageBoxes();
        }

        public void Dispose()
        {
            // Forms opened through Open are disposed here, then the timer.
            foreach (Form f in mForms) { f.Dispose(); }
            mMsg.Dispose();
        }

        #region 画面の操作

        private static T F<T>(object form, string name)
        {
            // A misspelt name makes GetField return null and the call throws, failing the test at
            // that point.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(object form, string name, params object[] args)
        {
            // Handlers are called with the arguments given, usually a null sender, which skips the
            // need to click a control.
            form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private T Open<T>(T form) where T : Form
        {
            mForms.Add(form);
            form.Show();
            // DoEvents lets Load and Shown run before the test reads fields.
            Application.DoEvents();
            return form;
        }

        /// <summary>環境設定画面を今の登録内容で開く（メニューと同じく SysInfo を渡す）</summary>
        private frmEnvironment OpenEnvironment(SysInfo sysInfo = null)
        {
            // Without an argument, a fresh SysInfo reads whatever is in the registry now.
            return Open(new frmEnvironment { SysInfo = sysInfo ?? new SysInfo() });
        }

        /// <summary>メイン画面を今の登録内容で開く（起動時と同じく SysInfo と復号パスを渡す）</summary>
        private frmSecure7 OpenMain(string decPath = "")
        {
            return Open(new frmSecure7 { SysInfo = new SysInfo(), DecPath = decPath });
        }

        /// <summary>キー欄に入力してフォーカスを外す</summary>
        private static void EnterKey(frmEnvironment fe, string box, string text)
        {
            ITextBox txt = F<ITextBox>(fe, box);
            txt.Text = text;
            // Setting Text from code does not raise Leave, so the handler is called by hand as if
            // focus had moved.
            Call(fe, "txtKeyInfo_Leave", txt, EventArgs.Empty);
        }

        /// <summary>設定キー欄 3 行の先頭に番号 keyNo を出し、キー・確認を入力する</summary>
        private static void EnterKeyNo(frmEnvironment fe, int keyNo, string key, string check)
        {
            ScrollBar scroll = fe.scrollKeyInfo;
            // Only three key rows are visible. The scroll value becomes keyNo - 1, capped at
            // Maximum, and the row is keyNo minus that value. For keyNo 5 the value is 4 and the
            // row is txtKey1. For keyNo 99 the cap of 96 in the test data gives txtKey3.
            scroll.Value = Math.Min(keyNo - 1, scroll.Maximum);
            string row = (keyNo - scroll.Value).ToString();
            EnterKey(fe, "txtKey" + row, key);
            EnterKey(fe, "txtKey" + row + "Check", check);
        }

        /// <summary>保存に要る欄（バッチ出力先・ログ出力先）を埋め、エラー帳票を切る</summary>
        private static void FillRequired(frmEnvironment fe)
        {
            // Fresh folders satisfy the checks for missing and nonexistent folders. With error
            // reports off, the printer fields are not validated.
            F<ITextBox>(fe, "txtBatchDir").Text = TestEnv.NewDir("bat");
            F<ITextBox>(fe, "txtLogOutput").Text = TestEnv.NewDir("log");
            F<ICheckBox>(fe, "chkErrReport").Checked = false;
        }

        private static void PressOK(frmEnvironment fe)
        {
            F<Button>(fe, "btnOK").PerformClick();
            Application.DoEvents();
        }

        private static bool IsMarked(Control ctl)
        {
            // A rejected field is shown by a LightPink background.
            return ctl.BackColor == System.Drawing.Color.LightPink;
        }

        private static bool NothingSaved()
        {
            // A saved dialog creates the Default subkey, so its absence means the refusal stored
            // nothing.
            return Registry.LocalMachine.OpenSubKey(TestEnv.RootKey + @"\Default") == null;
        }

        #endregion

        #region 環境設定の保存と読み戻し

        [Fact]
        public void SettingsSavedInTheDialogAreReadBackAtTheNextStart()
        {
            string logDir = TestEnv.NewDir("log");
            frmEnvironment fe = OpenEnvironment();
            EnterKey(fe, "txtKey1", "a");
            EnterKey(fe, "txtKey1Check", "a");
            EnterKey(fe, "txtKey1Bikou", "メモ");
            FillRequired(fe);
            F<ICheckBox>(fe, "chkEncHand").Checked = false;
            F<ICheckBox>(fe, "chkEncZip").Checked = true;
            F<ICheckBox>(fe, "chkSendErrMail").Checked = true;
            F<ITextBox>(fe, "txtMailServer").Text = "127.0.0.1";
            F<ITextBox>(fe, "txtSenderMail").Text = "s7@example.com";
            F<ITextBox>(fe, "txtRecMail").Text = "admin@example.com";
            // Replaces the log folder chosen by FillRequired, so the saved value can be compared
            // with logDir.
            F<ITextBox>(fe, "txtLogOutput").Text = logDir;
            F<INumber>(fe, "txtLogSize").Value = 3;
            F<ITextBox>(fe, "txtEnvPass").Text = "pw";
            F<ITextBox>(fe, "txtEnvPassCheck").Text = "pw";
            F<ICheckBox>(fe, "chkDspKeyUse").Checked = true;
            // Captured before OK, because FillRequired made a new folder that only the box knows.
            string batDir = F<ITextBox>(fe, "txtBatchDir").Text;
            PressOK(fe);
            // IsUpdate true and no messages means every check passed and the save happened.
            Assert.True(fe.IsUpdate);
            Assert.Empty(mMsg.Texts);

            // 次の起動：SysInfo が保存値を読む
            SysInfo si = new SysInfo();
            // chkEncHand off becomes PriHandPutCode false, and chkEncZip on becomes CodeComp true.
            Assert.False(si.PriHandPutCode);
            Assert.True(si.CodeComp);
            Assert.Equal(batDir, si.BatchDefaultDir);
            Assert.False(si.ErrOut);
            Assert.True(si.SendMail);
            Assert.Equal("127.0.0.1", si.MailServer);
            // No port was entered, so MailPort comes back as 25.
            Assert.Equal(25, si.MailPort);
            Assert.Equal("admin@example.com", si.ToMail);
            Assert.Equal(logDir, si.LogDir);
            // The size box holds megabytes, so 3 is stored as 3 × 1024 × 1024 = 3,145,728 bytes.
            Assert.Equal(3L * 1024 * 1024, si.LogSize);
            // Entering an environment password turns EnvLoginUse on.
            Assert.True(si.EnvLoginUse);
            Assert.Equal("pw", si.EnvPassword);
            Assert.True(si.DspKeyUse);
            Assert.Equal(1, si.KeyMin);
            // No registration exists, so the trial flag is on and KeyMin is 1.
            Assert.True(si.Trial);

            // 開き直した画面にも保存値が入る
            frmEnvironment again = OpenEnvironment(si);
            Assert.Equal("a", F<ITextBox>(again, "txtKey1").Text);
            Assert.Equal("メモ", F<ITextBox>(again, "txtKey1Bikou").Text);
            Assert.Equal("127.0.0.1", F<ITextBox>(again, "txtMailServer").Text);
            Assert.Equal(logDir, F<ITextBox>(again, "txtLogOutput").Text);
        }

        [Theory]
        [InlineData(5, "txtKey1", 4)]
        [InlineData(99, "txtKey3", 96)]
        public void MismatchedKeyIsRefusedAndItsRowMarked(int keyNo, string box, int scrollValue)
        {
            frmEnvironment fe = OpenEnvironment();
            FillRequired(fe);
            EnterKeyNo(fe, keyNo, "a", "b");
            // Starting on another tab shows that the dialog switches back to the key tab.
            fe.tabControl.SelectedTab = fe.tabEtc;
            PressOK(fe);

            // The key number is shown with two digits, so 5 appears as 05.
            Assert.Equal(new[] { string.Format("「設定キー({0:00})」と「設定キー({0:00})確認」が一致していません。", keyNo) }, mMsg.Texts);
            Assert.Same(fe.tabKeyInfo, fe.tabControl.SelectedTab);
            Assert.Equal(scrollValue, fe.scrollKeyInfo.Value);
            Assert.True(IsMarked(F<ITextBox>(fe, box)));
            Assert.False(fe.IsUpdate);
            Assert.True(NothingSaved());
        }

        /// <summary>
        /// Each row names the entry to break, the tab the dialog must switch to, the box to be
        /// marked (null where no single box is), and the one message expected.
        /// </summary>
        [Theory]
        [InlineData("batchEmpty", "tabDefault", "txtBatchDir", "ﾊﾞｯﾁ出力先ﾌｫﾙﾀﾞが未入力です。入力して下さい。")]
        [InlineData("batchMissing", "tabDefault", "txtBatchDir", "指定されたファイル・フォルダが存在しない為、処理を中断致しました。")]
        [InlineData("noPrinter", "tabPrinter", null, "出力先プリンタが選択されていません。")]
        [InlineData("noAccount", "tabPrinter", "txtPriAccount", "アカウント名が未入力です。入力して下さい。")]
        [InlineData("printPassDiffers", "tabPrinter", "txtPriPass", "「パスワード」と「パスワード確認」が一致していません。")]
        [InlineData("noMailServer", "tabMail", "txtMailServer", "ﾒｰﾙｻｰﾊﾞ名が未入力です。入力して下さい。")]
        [InlineData("badAddress", "tabMail", "txtRecMail", "メールアドレスのフォーマットが正しくありません。\r\nメールアドレス：admin")]
        [InlineData("logMissing", "tabLog", "txtLogOutput", "指定されたファイル・フォルダが存在しない為、処理を中断致しました。")]
        [InlineData("envPassDiffers", "tabEtc", null, "「パスワード」と「パスワード確認」が一致していません。")]
        public void EachTabRefusesAMissingOrMismatchedEntry(string entry, string tab, string box, string message)
        {
            frmEnvironment fe = OpenEnvironment();
            FillRequired(fe);
            switch (entry)
            {
                case "batchEmpty": F<ITextBox>(fe, "txtBatchDir").Text = ""; break;
                case "batchMissing": F<ITextBox>(fe, "txtBatchDir").Text = "/nonexistent/bat"; break;
                case "noPrinter":
                    F<ICheckBox>(fe, "chkErrReport").Checked = true;
                    // -1 clears the printer choice.
                    fe.listPrinter.SelectedIndex = -1;
                    break;
                case "noAccount":
                case "printPassDiffers":
                    F<ICheckBox>(fe, "chkErrReport").Checked = true;
                    fe.listPrinter.SelectedIndex = fe.listPrinter.FindStringExact(PdfPrinter.Name);
                    F<IRadioButton>(fe, "optTime").Checked = true;
                    F<IComboBox>(fe, "cboPriDomain").SelectedIndex = 0;
                    // Both rows also give mismatched passwords. The noAccount row still gets only
                    // the account message, so checks stop at the first failure and the account is
                    // checked first.
                    F<ITextBox>(fe, "txtPriAccount").Text = entry == "noAccount" ? "" : "root";
                    F<ITextBox>(fe, "txtPriPass").Text = "p1";
                    F<ITextBox>(fe, "txtPriPassCheck").Text = "p2";
                    break;
                case "noMailServer":
                case "badAddress":
                    F<ICheckBox>(fe, "chkSendErrMail").Checked = true;
                    F<ITextBox>(fe, "txtMailServer").Text = entry == "noMailServer" ? "" : "127.0.0.1";
                    F<ITextBox>(fe, "txtSenderMail").Text = "s7@example.com";
                    // An address with no "@" part. The message puts the address after a CR LF.
                    F<ITextBox>(fe, "txtRecMail").Text = "admin";
                    break;
                case "logMissing": F<ITextBox>(fe, "txtLogOutput").Text = "/nonexistent/log"; break;
                case "envPassDiffers":
                    F<ITextBox>(fe, "txtEnvPass").Text = "pw";
                    // Differs only in case, so the password comparison is case-sensitive.
                    F<ITextBox>(fe, "txtEnvPassCheck").Text = "pW";
                    break;
            }
            PressOK(fe);

            // Exactly one message, because the dialog reports only the first failure.
            Assert.Equal(new[] { message }, mMsg.Texts);
            Assert.Same(F<TabPage>(fe, tab), fe.tabControl.SelectedTab);
            if (box != null) { Assert.True(IsMarked(F<Control>(fe, box))); }
            Assert.False(fe.IsUpdate);
            Assert.True(NothingSaved());
        }

        #endregion

        #region プリンタ・メール

        [Theory]
        [InlineData("nosuchuser_s7", false)]
        [InlineData("root", true)]
        public void TimedPrintingSignsInWithThePrintAccountBeforeSaving(string account, bool blnSaved)
        {
            frmEnvironment fe = OpenEnvironment();
            // インストールされたプリンタ（CUPS の PDF）が一覧に出る
            Assert.Contains(PdfPrinter.Name, fe.listPrinter.Items.Cast<string>());
            FillRequired(fe);
            F<ICheckBox>(fe, "chkErrReport").Checked = true;
            fe.listPrinter.SelectedIndex = fe.listPrinter.FindStringExact(PdfPrinter.Name);
            F<IRadioButton>(fe, "optTime").Checked = true;
            // 9:30 is stored as PrintTime 930, hours × 100 plus minutes.
            F<ITimeSpan>(fe, "txtTime").Value = new TimeSpan(9, 30, 0);
            F<IComboBox>(fe, "cboPriDomain").SelectedIndex = 0;
            F<ITextBox>(fe, "txtPriAccount").Text = account;
            F<ITextBox>(fe, "txtPriPass").Text = "pw";
            F<ITextBox>(fe, "txtPriPassCheck").Text = "pw";
            // With timed printing, OK first tries to log on with the print account. Only success
            // leads to a save.
            PressOK(fe);

            Assert.Equal(blnSaved, fe.IsUpdate);
            SysInfo si = new SysInfo();
            if (blnSaved)
            {
                Assert.Empty(mMsg.Texts);
                Assert.True(si.ErrOut);
                // Timed printing means reports are not printed every time.
                Assert.False(si.ErrOutEveryTime);
                Assert.Equal(PdfPrinter.Name, si.OutputPrinter);
                Assert.Equal(930, si.PrintTime);
                Assert.Equal("root", si.PriAccount);
                Assert.Equal("pw", si.PriPassword);
            }
            else
            {
                Assert.Equal(new[] { "ログオンに失敗しました。アカウント、ドメイン、パスワードを確認して下さい。" }, mMsg.Texts);
                Assert.Same(fe.tabPrinter, fe.tabControl.SelectedTab);
                Assert.True(NothingSaved());
            }
        }

        [Fact]
        public void TestMailButtonSendsToTheConfiguredServer()
        {
            using (SmtpSink sink = new SmtpSink())
            {
                frmEnvironment fe = OpenEnvironment();
                fe.tabControl.SelectedTab = fe.tabMail;
                F<ICheckBox>(fe, "chkSendErrMail").Checked = true;
                F<ITextBox>(fe, "txtMailServer").Text = "127.0.0.1";
                // The port box is used only when this check box is on. Here it points at the sink.
                F<ICheckBox>(fe, "chkMailPort").Checked = true;
                F<INumber>(fe, "txtMailPort").Value = sink.Port;
                F<ITextBox>(fe, "txtSenderMail").Text = "s7@example.com";
                // Two recipients separated by "; " must arrive as two addresses.
                F<ITextBox>(fe, "txtRecMail").Text = "admin@example.com; ops@example.com";
                F<Button>(fe, "btnTestMail").PerformClick();

                Assert.Equal(new[] { "テストメールを送信しました。" }, mMsg.Texts);
                SmtpSink.Message msg = sink.WaitMessage();
                Assert.NotNull(msg);
                Assert.Equal(new[] { "admin@example.com", "ops@example.com" }, msg.To);
                Assert.Contains("テストメールを送信しました。", msg.Body);
                // Sending a test mail must not save the settings.
                Assert.True(NothingSaved());
            }
        }

        #endregion

        #region 設定キー・評価版・ログイン

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void SavedKeysAreListedByNumberAndEncryptWithTheirKey(bool blnDspKeyUse)
        {
            frmEnvironment fe = OpenEnvironment();
            FillRequired(fe);
            EnterKeyNo(fe, 1, "a", "a");
            EnterKeyNo(fe, 7, "b", "b");
            EnterKeyNo(fe, 99, "c", "c");
            F<ICheckBox>(fe, "chkDspKeyUse").Checked = blnDspKeyUse;
            PressOK(fe);
            Assert.True(fe.IsUpdate);

            frmSecure7 fs = OpenMain();
            IComboBox enc = F<IComboBox>(fs, "cboEncKey");
            IComboBox dec = F<IComboBox>(fs, "cboDecKey");
            // Only saved numbers are listed, as "設定キー(NN)". SubItems[0] holds the number and
            // SubItems[1] holds the key text.
            Assert.Equal(new[] { "設定キー(01)", "設定キー(07)", "設定キー(99)" }, enc.Items.Select(i => i.ToString()));
            Assert.Equal(new object[] { 1, 7, 99 }, enc.Items.Select(i => i.SubItems[0].Value));
            Assert.Equal(new object[] { "a", "b", "c" }, enc.Items.Select(i => i.SubItems[1].Value));
            // The decrypt combo is filled, and shown on the decrypt tab, only when DspKeyUse is
            // on.
            Assert.Equal(blnDspKeyUse ? 3 : 0, dec.Items.Count);
            F<TabControl>(fs, "tabCode").SelectedTab = F<TabPage>(fs, "tabCodeDec");
            Assert.Equal(blnDspKeyUse, dec.Visible);

            // 設定キー(07) で暗号化すると、キー "b" で復号できる
            string src = Path.Combine(TestEnv.NewDir("in"), "a.txt");
            File.WriteAllText(src, "あいうえお");
            string outDir = TestEnv.NewDir("out"), back = TestEnv.NewDir("back");
            F<IRadioButton>(fs, "optEncKey").Checked = true;
            // Index 1 is key 07, whose text is "b".
            enc.SelectedIndex = 1;
            F<ITextBox>(fs, "txtEncInput").Text = src;
            F<ITextBox>(fs, "txtEncOutput").Text = outDir;
            // With the archive box off, the output is a plain a.txt.s7f.
            F<ICheckBox>(fs, "chkEncArchive").Checked = false;
            Call(fs, "btnEncOK_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "暗号化が正しく行われました。" }, mMsg.Texts);
            bool blnUpdate = false;
            Assert.Equal(ProcResult.EResult.Normal,
                new Decryption(true).FileReCode(Path.Combine(outDir, "a.txt.s7f"), back, "b", false, ref blnUpdate).RetValue);
            Assert.Equal("あいうえお", File.ReadAllText(Path.Combine(back, "a.txt")));
        }

        [Fact]
        public void TrialLimitsKeysToOneCharacter()
        {
            SysInfo si = new SysInfo();
            Assert.True(si.Trial);
            // A KeyMin above 1 is ignored in trial: the dialog shows 1 and disables the box.
            si.KeyMin = 3;
            frmEnvironment fe = OpenEnvironment(si);
            Assert.Equal(1, F<ITextBox>(fe, "txtKey1").MaxLength);
            Assert.Equal(1, F<ITextBox>(fe, "txtKey3Check").MaxLength);
            Assert.Equal(1m, F<INumber>(fe, "txtKeyMin").Value);
            Assert.False(F<INumber>(fe, "txtKeyMin").Enabled);

            frmSecure7 fs = OpenMain();
            Assert.Equal(1, F<ITextBox>(fs, "txtEncHand").MaxLength);
            Assert.Equal(1, F<ITextBox>(fs, "txtDecConfirm").MaxLength);
        }

        [Fact]
        public void LoginAcceptsOnlyTheEnvironmentPassword()
        {
            SysInfo si = new SysInfo { EnvPassword = "pw", EnvLoginUse = true };
            frmLogin fl = Open(new frmLogin { SysInfo = si });
            TextBox txt = F<TextBox>(fl, "txtPassword");
            txt.Text = "wrong";
            F<Button>(fl, "btnOK").PerformClick();
            Assert.Equal(new[] { "パスワードが違います。" }, mMsg.Texts);
            // A wrong password leaves Result other than OK and clears the box.
            Assert.NotEqual(SysConst.EMSG_Return.OK, fl.Result);
            Assert.Equal("", txt.Text);

            txt.Text = "pw";
            F<Button>(fl, "btnOK").PerformClick();
            Assert.Equal(SysConst.EMSG_Return.OK, fl.Result);
        }

        #endregion

        #region 手動復号（上書き確認）

        /// <summary>files をこの順に入れた圧縮暗号ファイル name.s7z（キー "k"）を dir に作る</summary>
        private static void MakeArchive(string dir, string name, params string[] files)
        {
            string strTempDir = new SysInfo().TempDir;
            Directory.CreateDirectory(strTempDir);
            string tmp = Path.Combine(strTempDir, name + ".tmp");
            bool blnUpdate = false;
            Encryption enc = new Encryption(true);
            // Entries are stored relative to the first file's folder. The temp archive becomes
            // name.s7z in dir through the compressed FileCode.
            Assert.Equal(ProcResult.EResult.Normal, enc.CreateZip(Path.GetDirectoryName(files[0]), files.ToList(), new List<string>(), tmp, false).RetValue);
            Assert.Equal(ProcResult.EResult.Normal, enc.FileCode(tmp, dir, "k", true, ref blnUpdate).RetValue);
            File.Delete(tmp);
        }

        /// <summary>フォルダを手入力キー "k" で、元を削除する指定で復号する</summary>
        private void DecryptFolder(string encDir, string outDir, string updAnswer)
        {
            frmSecure7 fs = OpenMain();
            F<TabControl>(fs, "tabCode").SelectedTab = F<TabPage>(fs, "tabCodeDec");
            F<IRadioButton>(fs, "optDecHand").Checked = true;
            F<ITextBox>(fs, "txtDecHand").Text = "k";
            F<ITextBox>(fs, "txtDecConfirm").Text = "k";
            F<ITextBox>(fs, "txtDecInput").Text = encDir;
            F<ITextBox>(fs, "txtDecOutput").Text = outDir;
            F<ICheckBox>(fs, "chkDecDelete").Checked = true;
            // Set before the click because the overwrite dialog opens inside the synchronous
            // handler and is answered by the timer.
            mMsg.UpdAnswer = updAnswer;
            Call(fs, "btnDecOK_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void SkippedEntryKeepsTheRestAndTheSourceAndCancelStopsTheFolder()
        {
            string src = TestEnv.NewDir("src");
            File.WriteAllText(Path.Combine(src, "a.txt"), "新しい a");
            File.WriteAllText(Path.Combine(src, "b.txt"), "b");
            string encDir = TestEnv.NewDir("enc"), outDir = TestEnv.NewDir("out");
            MakeArchive(encDir, "d", Path.Combine(src, "a.txt"), Path.Combine(src, "b.txt"));
            // An existing a.txt in the output makes a.txt raise one overwrite dialog.
            File.WriteAllText(Path.Combine(outDir, "a.txt"), "古い a");

            // a.txt をスキップ：b.txt は解凍され、復号していない元フォルダは残る
            DecryptFolder(encDir, outDir, "btnNo");
            Assert.Single(mMsg.UpdDialogs);
            Assert.Equal(new[] { "復号化が正しく行われました。" }, mMsg.Texts);
            Assert.Equal("古い a", File.ReadAllText(Path.Combine(outDir, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(outDir, "b.txt")));
            // The delete flag still keeps d.s7z, because one entry was skipped.
            Assert.True(File.Exists(Path.Combine(encDir, "d.s7z")));

            // 1 つ目の圧縮ファイルでキャンセル：2 つ目は処理しない
            MakeArchive(encDir, "e", Path.Combine(src, "a.txt"));
            mMsg.Texts.Clear();
            mMsg.UpdDialogs.Clear();
            // The folder now holds d.s7z and e.s7z. Cancelling the first dialog must stop the
            // whole folder after one dialog.
            DecryptFolder(encDir, outDir, "btnCancel");
            Assert.Single(mMsg.UpdDialogs);
            Assert.Equal(new[] { "処理がキャンセルされました。" }, mMsg.Texts);
            Assert.True(Directory.Exists(encDir));
        }

        #endregion

        #region バッチファイル・コマンドライン・起動パス・取扱説明書

        /// <summary>バッチファイルの Secure7.exe の行を、Windows と同じく引数に分ける</summary>
        private static string[] BatchArgs(string batFile)
        {
            string line = File.ReadAllLines(batFile, Encoding.GetEncoding("Shift_JIS")).Single(l => l.Contains(" -A "));
            // Splits on whitespace but keeps quoted parts whole, then drops the quotes: "\"a b\"
            // -A" gives "a b" and "-A".
            return Regex.Matches(line, "(?:[^\\s\"]+|\"[^\"]*\")+").Cast<Match>().Select(m => m.Value.Replace("\"", "")).ToArray();
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BatchFileCarriesTheCommandLineForTheChosenPathsAndKey(bool blnEncrypt)
        {
            frmBatchCreate.ECreateMode mode = blnEncrypt ? frmBatchCreate.ECreateMode.Encrypt : frmBatchCreate.ECreateMode.Decrypt;
            SysInfo si = new SysInfo { BatchDefaultDir = TestEnv.NewDir("bat") };
            // A space and a percent sign in the name exercise quoting and the %% escape in the
            // batch file.
            string input = Path.Combine(TestEnv.NewDir("in"), "a b%.txt");
            File.WriteAllText(input, "x");
            string output = TestEnv.NewDir("out");
            frmBatchCreate fb = Open(new frmBatchCreate(mode)
            {
                SysInfo = si, InputPath = input, OutputPath = output,
                DeleteFlg = true, ZipFlg = true, HighComp = true, KeyNo = 7,
            });
            F<ICheckBox>(fb, "chkUpdateFile").Checked = true;
            // The default batch file path is placed inside BatchDefaultDir.
            string bat = F<ITextBox>(fb, "txtOutput").Text;
            Assert.Equal(si.BatchDefaultDir, Path.GetDirectoryName(bat));
            Call(fb, "btnEncOK_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "バッチファイル作成が完了しました。" }, mMsg.Texts);

            string[] args = BatchArgs(bat);
            Assert.Equal(typeof(frmBatchCreate).Assembly.Location, args[0]);
            // %% is turned back into %, as the batch shell would do before starting the program.
            CommandLine cl = new CommandLine(args.Skip(1).Select(a => a.Replace("%%", "%")).ToArray());
            Assert.True(cl.BatchExe);
            Assert.Equal(input, cl.InputFile);
            Assert.Equal(output, cl.OutputDir);
            Assert.Equal("7", cl.KeyNo);
            Assert.True(cl.DeleteFlg);
            Assert.True(cl.UpdateFlg);
            // A decrypt batch carries the decode switch and no -Z, so ZipFlg and CompMode stay
            // false.
            Assert.Equal(!blnEncrypt, cl.RecodeFlg);
            Assert.Equal(blnEncrypt, cl.ZipFlg);
            Assert.Equal(blnEncrypt, cl.CompMode);
        }

        [Theory]
        [InlineData("-Z:High", true)]
        [InlineData("-Z:Speed", false)]
        [InlineData("-Z", false)]
        [InlineData("-Z:\"High\"", true)]
        public void CompressionOptionChoosesHighOnlyForHigh(string option, bool blnHigh)
        {
            CommandLine cl = new CommandLine(new[] { "-A", option });
            Assert.True(cl.ZipFlg);
            Assert.Equal(blnHigh, cl.CompMode);
            Assert.False(cl.RecodeFlg);
        }

        [Fact]
        public void CommandLineTakesOnlyAnExistingPathAsTheStartPath()
        {
            string file = Path.Combine(TestEnv.NewDir("drop"), "a.s7f");
            File.WriteAllText(file, "x");
            // The first argument is quoted and exists, so it becomes DecPath. The nonexistent path
            // is dropped. With no -A, and -P and -K empty, batch mode stays off.
            CommandLine cl = new CommandLine(new[] { "\"" + file + "\"", "/nonexistent/b.s7f", "-P:", "-K:" });
            Assert.Equal(file, cl.DecPath);
            Assert.False(cl.BatchExe);
            Assert.Equal("", cl.InputFile);
            Assert.Equal("", cl.KeyNo);
        }

        [Fact]
        public void StartedWithAPathTheWindowOpensOnTheDecryptTab()
        {
            string file = Path.Combine(TestEnv.NewDir("drop"), "a.s7f");
            File.WriteAllText(file, "x");
            frmSecure7 fs = OpenMain(new CommandLine(new[] { file }).DecPath);
            Assert.Same(F<TabPage>(fs, "tabCodeDec"), F<TabControl>(fs, "tabCode").SelectedTab);
            Assert.Equal(file, F<ITextBox>(fs, "txtDecInput").Text);
        }

        [Fact]
        public void ManualMenuOpensTheShippedReadmeInNotepad()
        {
            // Notepad の代わりに、渡された引数を書き出すだけのものを PATH の先頭に置く
            string dir = TestEnv.NewDir("notepad");
            string got = Path.Combine(dir, "args.txt");
            // A shell script named Notepad writes its arguments to args.txt, standing in for the
            // editor.
            File.WriteAllText(Path.Combine(dir, "Notepad"), "#!/bin/sh\nprintf '%s' \"$*\" > \"" + got + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "Notepad")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder is put first in PATH, with ":" as separator, so the menu starts this
            // script; the finally block restores PATH.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                frmSecure7 fs = OpenMain();
                Call(fs, "menuManual_Click", null, EventArgs.Empty);
                Assert.True(TestEnv.WaitFor(() => File.Exists(got), 10));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.Empty(mMsg.Texts);
            string readme = Path.Combine(Path.GetDirectoryName(typeof(frmSecure7).Assembly.Location), "readme.txt");
            // The single argument must be readme.txt next to the program's assembly.
            Assert.True(TestEnv.WaitFor(() => File.ReadAllText(got) == readme, 5));
            Assert.Contains("取扱説明書", File.ReadAllText(readme));
        }

        #endregion
    }
}
