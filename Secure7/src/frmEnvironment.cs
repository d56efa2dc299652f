/*
 * Loads application settings into a six-tab Windows Forms dialog, and holds the key-entry rows in
 * an in-memory list while the user edits them. The caller must assign SysInfo before the form
 * loads, because the Load handler fills the tabs from that object and the key rows read its trial
 * flag. Key entries are read from the local-machine registry and decoded into a list of
 * SettingKeyInfo objects. Three of them are shown at a time: the scroll bar picks the first row
 * and SetKeyInfo redraws all three. Leaving a key field, or moving the scroll bar, copies edited
 * text back into the list and marks that entry updated. Every event handler wraps its work in
 * try/catch and shows the exception message in a box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// 環境設定を表示する
    /// </summary>
    internal partial class frmEnvironment : Form
    {
        /// <summary>
        /// Supplied by the caller through SysInfo; if it is still null at Load, the first access
        /// throws and the message box in the Load handler reports it.
        /// </summary>
        private AppCommon.SysInfo mSysInfo = null;                            // システム情報
        /// <summary>
        /// One entry per key slot, in slot order; the row labels' Tag values index into this list,
        /// and edits made in the three visible rows are written back here.
        /// </summary>
        private List<SettingKeyInfo> mlstKeyInfo = null;
        private bool mblnUpdate = false;                                    // 更新フラグ

        #region プロパティ

        /// <summary>
        /// アプリケーション情報の設定
        /// </summary>
        /// <remarks>アプリケーション情報</remarks>
        internal AppCommon.SysInfo SysInfo { set { this.mSysInfo = value; } }

        /// <summary>
        /// 更新フラグの取得
        /// </summary>
        internal bool IsUpdate { get { return this.mblnUpdate; } }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal frmEnvironment()
        {
            // Clicking the key group gives it focus, which lets it receive the mouse-wheel events
            // that scroll the key rows.
            InitializeComponent();
            grpKeyInfo.Click += this.grpKeyInfo_Click;
            grpKeyInfo.MouseWheel += this.grpKeyInfo_MouseWheel;
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void frmEnvironment_Load(object sender, EventArgs e)
        {
            // Tabs are filled in this order, and an exception in one initializer skips all later
            // ones, so those tabs stay unfilled.
            try
            {
                // キーのところから初期化
                DoInitKeyInfoTab();
                // 標準のところを初期化
                DoInitDefaultTab();
                // プリンタのところを初期化
                DoInitPrinterTab();
                // メールのところを初期化
                DoInitMailTab();
                // ログのところを初期化
                DoInitLogTab();
                // その他のところを初期化
                DoInitEtcTab();
            }
            catch (Exception ex)
            {
                // A failure here is only shown; the form still opens with whatever was filled
                // before the exception.
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// フォームが初めて表示されたときに発生します。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void frmEnvironment_Shown(object sender, EventArgs e)
        {
            // Focus is set here rather than in Load because a control can only take focus once the
            // form is visible.
            try
            {
                // キー情報の入力欄にフォーカスをあわせる
                tabControl.SelectedTab = tabKeyInfo;
                txtKey1.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region 各タブ初期化

        // === TAB1 キー情報 ===

        /// <summary>
        /// キーのところを初期化
        /// </summary>
        private void DoInitKeyInfoTab()
        {
            // The list must exist before SetKeyInfo indexes into it; SetKeyInfo reads the first
            // index plus the next two, so for Value 96 it reads indices 96, 97 and 98, and the
            // list needs at least 99 entries.
            GetKeyDatas();

            this.scrollKeyInfo.Minimum = 0;
            this.scrollKeyInfo.Maximum = 96;
            this.scrollKeyInfo.Value = this.scrollKeyInfo.Minimum;

            // キーの値を設定する
            SetKeyInfo(0);
        }

        /// <summary>
        /// キー情報を取得
        /// </summary>
        private void GetKeyDatas()
        {
            // Builds the list afresh for slots 0 to cKeyNum-1; a missing or undecodable value
            // becomes an empty string, never null, which the Equals calls in txtKeyInfo_Leave rely
            // on.
            string strKeyName = string.Empty;
            byte[] bytKey = null;
            string strKeyData = null;
            SettingKeyInfo key = null;

            this.mlstKeyInfo = new List<SettingKeyInfo>();

            // レジストリからキー情報を取得
            for (int i = 0; i < AppCommon.SysConst.cKeyNum; i++)
            {
                key = new SettingKeyInfo();

                // Slot 0 uses the fixed cKey name, and later slots format cSubKey with the 1-based
                // slot number, so list index 1 formats with 2 and index 5 formats with 6.
                if (i == 0)
                {
                    strKeyName = AppCommon.SysConst.cKey;
                }
                else
                {
                    strKeyName = string.Format(AppCommon.SysConst.cSubKey, i + 1);
                }
                // メインキー
                bytKey = (byte[])CommonFunction.RegAcc.EntryGet(AppCommon.SysConst.EBaseKey.LOCAL_MACHINE,
                                                                AppCommon.SysConst.cEnvKeyName,
                                                                strKeyName,
                                                                null);

                // A null result from EntryGet leaves both the key and its confirmation empty, the
                // same as a failed decode.
                if (bytKey != null)
                {
                    if (CommonFunction.DataCode.GetRecodeByte(bytKey, "INOSKEY", ref strKeyData))
                    {
                        key.KeyData = strKeyData;
                        // The confirmation starts equal to the stored key, so an untouched slot
                        // always has matching key and confirmation.
                        key.KeyCheck = strKeyData;
                    }
                    else
                    {
                        key.KeyData = "";
                        key.KeyCheck = "";
                    }
                }
                else
                {
                    key.KeyData = "";
                    key.KeyCheck = "";
                }

                // メインキー備考
                strKeyName = string.Format(AppCommon.SysConst.cKeyBikou, i + 1);
                // The cKeyBikou name is formatted with the 1-based slot number for every slot,
                // including slot 0, unlike the key name above.
                bytKey = (byte[])CommonFunction.RegAcc.EntryGet(AppCommon.SysConst.EBaseKey.LOCAL_MACHINE,
                                                                AppCommon.SysConst.cEnvKeyName,
                                                                strKeyName,
                                                                null);

                if (bytKey != null)
                {
                    if (CommonFunction.DataCode.GetRecodeByte(bytKey, "INOSKEY", ref strKeyData))
                    {
                        key.Bikou = strKeyData;
                    }
                    else
                    {
                        key.Bikou = "";
                    }
                }
                else
                {
                    key.Bikou = "";
                }

                // New entries start unmarked, and only txtKeyInfo_Leave sets Update when a value
                // actually changes.
                key.Update = false;

                this.mlstKeyInfo.Add(key);
            }
        }

        /// <summary>
        /// キーの値を設定する
        /// </summary>
        /// <param name="intStartIdx">キーのスタートインデックス</param>
        private void SetKeyInfo(int intStartIdx)
        {
            // Shows list entries intStartIdx to intStartIdx+2 in rows 1 to 3, with labels counted
            // from one: for intStartIdx 4 the labels read 05, 06 and 07, and the rows show list
            // indices 4, 5 and 6. The caller must keep intStartIdx+2 inside the list.
            lblKey1.Text = string.Format("設定ｷｰ({0:00})", intStartIdx + 1);
            lblKey1Check.Text = string.Format("設定ｷｰ({0:00})確認", intStartIdx + 1);
            lblKey1Bikou.Text = string.Format("設定ｷｰ({0:00})備考", intStartIdx + 1);
            txtKey1.Text = this.mlstKeyInfo[intStartIdx].KeyData;
            txtKey1Check.Text = this.mlstKeyInfo[intStartIdx].KeyCheck;
            txtKey1Bikou.Text = this.mlstKeyInfo[intStartIdx].Bikou;
            txtKey1.ClearError();
            // The Tag records which list index this row shows, so that txtKeyInfo_Leave writes
            // edits to the right entry after scrolling.
            lblKey1.Tag = intStartIdx;

            lblKey2.Text = string.Format("設定ｷｰ({0:00})", intStartIdx + 2);
            lblKey2Check.Text = string.Format("設定ｷｰ({0:00})確認", intStartIdx + 2);
            lblKey2Bikou.Text = string.Format("設定ｷｰ({0:00})備考", intStartIdx + 2);
            txtKey2.Text = this.mlstKeyInfo[intStartIdx + 1].KeyData;
            txtKey2Check.Text = this.mlstKeyInfo[intStartIdx + 1].KeyCheck;
            txtKey2Bikou.Text = this.mlstKeyInfo[intStartIdx + 1].Bikou;
            txtKey2.ClearError();
            lblKey2.Tag = intStartIdx + 1;

            lblKey3.Text = string.Format("設定ｷｰ({0:00})", intStartIdx + 3);
            lblKey3Check.Text = string.Format("設定ｷｰ({0:00})確認", intStartIdx + 3);
            lblKey3Bikou.Text = string.Format("設定ｷｰ({0:00})備考", intStartIdx + 3);
            txtKey3.Text = this.mlstKeyInfo[intStartIdx + 2].KeyData;
            txtKey3Check.Text = this.mlstKeyInfo[intStartIdx + 2].KeyCheck;
            txtKey3Bikou.Text = this.mlstKeyInfo[intStartIdx + 2].Bikou;
            txtKey3.ClearError();
            lblKey3.Tag = intStartIdx + 2;

            // In trial mode the key and confirmation boxes of all three rows take one character,
            // and this is reapplied on every redraw; the note fields keep their own length.
            if (this.mSysInfo.Trial)
            {
                // KEY設定は制限する
                this.txtKey1.MaxLength = 1;
                this.txtKey1Check.MaxLength = 1;
                this.txtKey2.MaxLength = 1;
                this.txtKey2Check.MaxLength = 1;
                this.txtKey3.MaxLength = 1;
                this.txtKey3Check.MaxLength = 1;
            }
        }

        // === TAB2 標準 ===

        /// <summary>
        /// 標準のところを初期化
        /// </summary>
        private void DoInitDefaultTab()
        {
            // コード変換後のファイルは削除
            this.chkEncDelete.Checked = this.mSysInfo.DeleteFileCode;

            // 元データファイルは削除
            this.chkDecDelete.Checked = this.mSysInfo.DeleteFileDecode;

            // ファイルは手渡し
            this.chkEncHand.Checked = this.mSysInfo.PriHandPutCode;

            // コード変換のファイルは手渡し
            this.chkDecHand.Checked = this.mSysInfo.PriHandPutDecode;

            // LZ4で圧縮して出力
            this.chkEncZip.Checked = this.mSysInfo.CodeComp;

            // 高圧縮で圧縮して出力
            this.chkHighComp.Checked = this.mSysInfo.HighComp;

            // 定義ファイル初期フォルダ
            this.txtBatchDir.Text = this.mSysInfo.BatchDefaultDir;

            // ファイル内容の更新を行う
            this.chkUpdateFile.Checked = mSysInfo.UpdateFile;
        }

        // === TAB3 プリンタ ===

        /// <summary>
        /// プリンタのところを初期化
        /// </summary>
        private void DoInitPrinterTab()
        {
            // The domain combo is filled first because the saved domain is looked up in it at the
            // end of this method.
            SetDomainCombo();

            // プリンターリストを初期化
            this.listPrinter.Items.Clear();

            // インストールされているプリンタを取得
            foreach (string value in PrinterSettings.InstalledPrinters)
            {
                // The list shows installed printer names in the order
                // PrinterSettings.InstalledPrinters returns them.
                this.listPrinter.Items.Add(value);
            }

            // 出力プリンタに指定があれば
            if (!string.IsNullOrEmpty(mSysInfo.OutputPrinter))
            {
                // FindStringExact matches the whole name and returns -1 when nothing matches, in
                // which case the default printer is tried below.
                this.listPrinter.SelectedIndex = this.listPrinter.FindStringExact(mSysInfo.OutputPrinter);
            }

            // Reached with -1 when no printer was saved or the saved name is not installed. A new
            // PrintDocument reports the system default printer, and if that name is also absent,
            // the selection stays -1.
            if (this.listPrinter.SelectedIndex == -1)
            {
                // 標準のプリンタをを初期選択にする
                using (PrintDocument prtDocument = new PrintDocument())
                {
                    this.listPrinter.SelectedIndex = this.listPrinter.FindStringExact(prtDocument.PrinterSettings.PrinterName);
                }
            }

            // エラーレポートを表示チェック制御
            if (mSysInfo.ErrOut)
            {
                // エラーをプリンタに出力
                this.chkErrReport.Checked = true;
                // The printer list and the error-print panel are usable only while error reports
                // go to the printer.
                this.listPrinter.Enabled = true;
                this.pnlErrorPrint.Enabled = true;
            }
            else
            {
                // エラーをプリンタに出力
                this.chkErrReport.Checked = false;
                this.listPrinter.Enabled = false;
                this.pnlErrorPrint.Enabled = false;
            }

            // エラーレポートを表示の在り方制御
            if (mSysInfo.ErrOutEveryTime)
            {
                // 毎回
                this.optAlways.Checked = true;
                // In every-time mode the time field and user panel are disabled; they are enabled
                // only for the timed option.
                this.txtTime.Enabled = false;
                this.pnlUserInfo.Enabled = false;
            }
            else
            {
                // 時間指定
                this.optTime.Checked = true;
                this.txtTime.Enabled = true;
                this.pnlUserInfo.Enabled = true;
            }

            // エラー発生後プリンターに出力する時間
            string strHour;
            string strMinute;

            if (mSysInfo.PrintTime != 0)
            {
                // PrintTime holds hours and minutes as one number, which is padded to four digits
                // and split, so 930 becomes "0930", giving 9 hours and 30 minutes, and 1415 gives
                // 14:15.
                strHour = mSysInfo.PrintTime.ToString("0000").Substring(0, 2);
                strMinute = mSysInfo.PrintTime.ToString("0000").Substring(2);
                this.txtTime.Value = new TimeSpan(int.Parse(strHour), int.Parse(strMinute), 0);
            }
            else
            {
                // A stored 0 shows as 00:00 without going through the split.
                this.txtTime.Value = new TimeSpan(0, 0, 0);
            }

            // ユーザー情報
            // ドメイン
            cboPriDomain.SelectedIndex = cboPriDomain.FindStringExact(mSysInfo.PriDomain);

            // アカウント
            txtPriAccount.Text = mSysInfo.PriAccount;

            // パスワード
            txtPriPass.Text = mSysInfo.PriPassword;

            // パスワード
            txtPriPassCheck.Text = mSysInfo.PriPassword;
        }

        /// <summary>
        /// ドメインコンボのセット
        /// </summary>
        private void SetDomainCombo()
        {
            // Rebuilds the domain combo with at most two entries, the user's domain and, if
            // different, the machine name.
            GrapeCity.Win.Editors.SubItem s = null;
            GrapeCity.Win.Editors.ListItem l = null;

            string strText = string.Empty;
            string strMachine = string.Empty;

            try
            {
                this.cboPriDomain.Items.Clear();

                // A single text column as wide as the combo is added, so each list item carries
                // one sub-item with the name.
                this.cboPriDomain.ListColumns.AddRange(new GrapeCity.Win.Editors.ListColumn[]{
                    new GrapeCity.Win.Editors.ListColumn(
                        GrapeCity.Win.Editors.DataDisplayType.Text,
                        new GrapeCity.Win.Editors.DefaultSubItem(),
                        this.cboPriDomain.Size.Width,
                        true)});

                // Both names are upper-cased, so the Equals check below ignores how each was
                // originally cased.
                strText = System.Environment.UserDomainName.ToUpper();

                s = new GrapeCity.Win.Editors.SubItem();
                l = new GrapeCity.Win.Editors.ListItem();

                s.Value = strText;
                l.SubItems.AddRange(new GrapeCity.Win.Editors.SubItem[] { s });
                this.cboPriDomain.Items.AddRange(new GrapeCity.Win.Editors.ListItem[] { l });

                strMachine = System.Environment.MachineName.ToUpper();

                // For a local account the user domain is the machine name, so only one entry is
                // added.
                if (!strText.Equals(strMachine))
                {
                    s = new GrapeCity.Win.Editors.SubItem();
                    l = new GrapeCity.Win.Editors.ListItem();

                    s.Value = strMachine;
                    l.SubItems.AddRange(new GrapeCity.Win.Editors.SubItem[] { s });
                    this.cboPriDomain.Items.AddRange(new GrapeCity.Win.Editors.ListItem[] { l });
                }
            }
            finally
            {
                if (s != null) s = null;
                if (l != null) l = null;
            }
        }

        // === TAB4 メール ===
        /// <summary>
        /// メールのところを初期化
        /// </summary>
        private void DoInitMailTab()
        {
            // メール情報
            if (mSysInfo.SendMail)
            {
                // エラー情報メール送信する
                chkSendErrMail.Checked = true;
                // The mail server and receiver groups are enabled only while sending error mail is
                // on.
                grpMail.Enabled = true;
                grpReceiver.Enabled = true;
            }
            else
            {
                // エラー情報メール送信する
                chkSendErrMail.Checked = false;
                grpMail.Enabled = false;
                grpReceiver.Enabled = false;
            }

            // メールサーバ
            txtMailServer.Text = mSysInfo.MailServer;

            // ポート
            txtMailPort.Value = mSysInfo.MailPort;

            // Port 25 is treated as the standard port: the override box stays unchecked and the
            // port field disabled. Any other saved port shows as a manual setting, so 587 checks
            // the box and enables the field.
            if (mSysInfo.MailPort == 25)
            {
                // 標準
                chkMailPort.Checked = false;
                txtMailPort.Enabled = false;
            }
            else
            {
                // 手動
                chkMailPort.Checked = true;
                txtMailPort.Enabled = true;
            }

            // 送信元メールアドレス
            txtSenderMail.Text = mSysInfo.FromMail;

            // サーバ認証を使用する
            chkMailAuthUse.Checked = mSysInfo.MailAuthUse;

            // The SSL option and mail account panel are enabled only with server authentication,
            // but the SSL checkbox still shows its saved value while disabled.
            if (mSysInfo.MailAuthUse)
            {
                // SSL/TLSを使用する
                chkMailSslUse.Enabled = true;

                // ユーザー情報
                pnlMailUser.Enabled = true;
            }
            else
            {
                // SSL/TLSを使用する
                chkMailSslUse.Enabled = false;

                // ユーザー情報
                pnlMailUser.Enabled = false;
            }

            // SSL/TLSを使用する
            chkMailSslUse.Checked = mSysInfo.MailAuthSslUse;

            // アカウント
            txtMailUser.Text = mSysInfo.MailUser;

            // パスワード
            txtMailPassword.Text = mSysInfo.MailPassword;

            // パスワード
            txtMailPassCheck.Text = mSysInfo.MailPassword;

            // 送信先メールアドレス
            txtRecMail.Text = mSysInfo.ToMail;
        }

        // === TAB5 ログ ===
        /// <summary>
        /// ログのところを初期化
        /// </summary>
        private void DoInitLogTab()
        {
            // ログ出力フォルダ
            txtLogOutput.Text = mSysInfo.LogDir;

            // ログファイルサイズ
            txtLogSize.Value = mSysInfo.LogSize / 1024 / 1024;
        }

        // === TAB6 その他 ===
        /// <summary>
        /// その他のところを初期化
        /// </summary>
        private void DoInitEtcTab()
        {
            // 環境設定パスワード
            txtEnvPass.Text = mSysInfo.EnvPassword;

            // 環境設定パスワード確認
            txtEnvPassCheck.Text = mSysInfo.EnvPassword;

            // キー入力制限
            txtKeyMin.Value = mSysInfo.KeyMin;

            // ウィンドウ画面のキー入力有無
            chkDspKeyUse.Checked = mSysInfo.DspKeyUse;

            // バッチ処理のキー入力有無
            chkBatKeyUse.Checked = mSysInfo.BatKeyUse;

            // Runs after KeyMin is loaded, so in trial mode the saved value is replaced by 1 and
            // the field is locked.
            if (this.mSysInfo.Trial)
            {
                // キー入力制限
                this.txtKeyMin.Value = decimal.One;
                this.txtKeyMin.Enabled = false;
            }
        }

        #endregion


        #region TAB1 キー情報

        /// <summary>
        /// タブページ変更時発生
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabPage tabPage = null;

            try
            {
                // Moves focus to the first usable field of the chosen tab; a tab without a branch
                // here keeps the focus WinForms gives it.
                tabPage = tabControl.SelectedTab;

                if (tabPage == tabKeyInfo)
                {
                    // キー情報の入力欄にフォーカスをあわせる
                    this.txtKey1.Focus();
                }
                else if (tabPage == tabDefault)
                {
                    // 標準の最初の入力欄にフォーカスをあわせる
                    this.chkEncDelete.Focus();
                }
                else if (tabPage == tabPrinter)
                {
                    // listPrinter is disabled while error reports are off (see DoInitPrinterTab),
                    // and a disabled control cannot take focus, so the checkbox gets it instead.
                    if (this.listPrinter.Enabled)
                    {
                        // プリンターにフォーカスをあわせる
                        this.listPrinter.Focus();
                    }
                    else
                    {
                        // プリンターにフォーカスをあわせる
                        this.chkErrReport.Focus();
                    }
                }
                else if (tabPage == tabLog)
                {
                    // ログ出力フォルダにフォーカスをあわせる
                    this.txtLogOutput.Focus();
                }
                else if (tabPage == tabEtc)
                {
                    // 環境設定パスワード
                    this.txtEnvPass.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// フォーカス喪失時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void txtDirPath_Leave(object sender, EventArgs e)
        {
            // Shared Leave handler for folder path boxes; the sender must be an ITextBox, and a
            // failed cast is caught like any other exception.
            Common.cs.Component.ITextBox txt = null;

            try
            {
                txt = (Common.cs.Component.ITextBox)sender;

                // The box text is replaced by the form that FormatDirPath returns, so what the
                // user typed may change on leaving the box.
                txt.Text = CommonFunction.FileUtils.FormatDirPath(txt.Text);
            }
            catch (Exception ex)
            {
                AppCommon.ErrorInfo objErrInfo = new AppCommon.ErrorInfo("フォルダパス フォーカス喪失時処理",
                                                                         ex.Message,
                                                                         "",
                                                                         "",
                                                                         (int)AppCommon.MsgCode.SystemOtherErr);
                // Unlike the other handlers, a failure here is also written to the error log with
                // the SystemOtherErr code before the message box is shown.
                this.mSysInfo.ErrLog.WriteLog(objErrInfo);

                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Gives the key group box focus on click, so that it receives the mouse-wheel events
        /// handled below.
        /// </summary>
        private void grpKeyInfo_Click(object sender, EventArgs e)
        {
            try
            {
                this.grpKeyInfo.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Turns wheel movement into scroll-bar steps of one row per 120 units of Delta; a positive
        /// Delta, the wheel turned away from the user, moves toward row 1.
        /// </summary>
        private void grpKeyInfo_MouseWheel(object sender, MouseEventArgs e)
        {
            int intSrollPos = 0;

            try
            {
                if (this.scrollKeyInfo.Minimum < this.scrollKeyInfo.Value &&
                    this.scrollKeyInfo.Maximum > this.scrollKeyInfo.Value)
                {
                    // Delta is divided by 120 and negated, so with Value 10, a Delta of -240 gives
                    // 12 and a Delta of 120 gives 9. A Delta smaller than 120 either way gives no
                    // move, and the result is clamped to Minimum and Maximum.
                    intSrollPos = this.scrollKeyInfo.Value + ((e.Delta / 120) * -1);

                    if (intSrollPos < this.scrollKeyInfo.Minimum)
                    {
                        intSrollPos = this.scrollKeyInfo.Minimum;
                    }
                    else if (intSrollPos > this.scrollKeyInfo.Maximum)
                    {
                        intSrollPos = this.scrollKeyInfo.Maximum;
                    }

                    this.scrollKeyInfo.Value = intSrollPos;
                }
                else if (this.scrollKeyInfo.Minimum == this.scrollKeyInfo.Value &&
                         e.Delta < 0)
                {
                    // At either end only a turn toward the inside is handled, and it moves one row
                    // whatever the Delta is. Each change of Value raises
                    // scrollKeyInfo_ValueChanged, which saves pending text and redraws the rows.
                    this.scrollKeyInfo.Value += 1;
                }
                else if (this.scrollKeyInfo.Maximum == this.scrollKeyInfo.Value &&
                         e.Delta > 0)
                {
                    this.scrollKeyInfo.Value -= 1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// キー情報入力欄からのフォーカス移動を契機に入力されたデータをキー情報リストに格納
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void txtKeyInfo_Leave(object sender, EventArgs e)
        {
            // Matches the sender against the nine row fields and takes the list index from that
            // row label's Tag, so with rows starting at index 11, leaving txtKey2 updates entry
            // 12.
            int i = 0;

            try
            {
                if (sender.Equals(txtKey1))
                {
                    i = (int)lblKey1.Tag;

                    // Only a real change is stored (ordinal, case-sensitive Equals), so leaving a
                    // field without editing it does not set Update.
                    if (!this.mlstKeyInfo[i].KeyData.Equals(this.txtKey1.Text))
                    {
                        this.mlstKeyInfo[i].KeyData = this.txtKey1.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
                else if (sender.Equals(txtKey2))
                {

                    i = (int)lblKey2.Tag;

                    if (!this.mlstKeyInfo[i].KeyData.Equals(this.txtKey2.Text))
                    {
                        this.mlstKeyInfo[i].KeyData = this.txtKey2.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
                else if (sender.Equals(txtKey3))
                {
                    i = (int)lblKey3.Tag;

                    if (!this.mlstKeyInfo[i].KeyData.Equals(this.txtKey3.Text))
                    {
                        this.mlstKeyInfo[i].KeyData = this.txtKey3.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
                else if (sender.Equals(txtKey1Check))
                {
                    // Confirmation fields use the same row index and also set Update, so a change
                    // to either the key or its confirmation marks the entry.
                    i = (int)lblKey1.Tag;

                    if (!this.mlstKeyInfo[i].KeyCheck.Equals(this.txtKey1Check.Text))
                    {
                        this.mlstKeyInfo[i].KeyCheck = this.txtKey1Check.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
                else if (sender.Equals(txtKey2Check))
                {
                    i = (int)lblKey2.Tag;

                    if (!this.mlstKeyInfo[i].KeyCheck.Equals(this.txtKey2Check.Text))
                    {
                        this.mlstKeyInfo[i].KeyCheck = this.txtKey2Check.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
                else if (sender.Equals(txtKey3Check))
                {
                    i = (int)lblKey3.Tag;

                    if (!this.mlstKeyInfo[i].KeyCheck.Equals(this.txtKey3Check.Text))
                    {
                        this.mlstKeyInfo[i].KeyCheck = this.txtKey3Check.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
                else if (sender.Equals(txtKey1Bikou))
                {
                    // Note fields follow the same pattern, and a sender that matches none of the
                    // nine fields is ignored.
                    i = (int)lblKey1.Tag;

                    if (!this.mlstKeyInfo[i].Bikou.Equals(this.txtKey1Bikou.Text))
                    {
                        this.mlstKeyInfo[i].Bikou = this.txtKey1Bikou.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
                else if (sender.Equals(txtKey2Bikou))
                {
                    i = (int)lblKey2.Tag;

                    if (!this.mlstKeyInfo[i].Bikou.Equals(this.txtKey2Bikou.Text))
                    {
                        this.mlstKeyInfo[i].Bikou = this.txtKey2Bikou.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
                else if (sender.Equals(txtKey3Bikou))
                {
                    i = (int)lblKey3.Tag;

                    if (!this.mlstKeyInfo[i].Bikou.Equals(this.txtKey3Bikou.Text))
                    {
                        this.mlstKeyInfo[i].Bikou = this.txtKey3Bikou.Text;
                        this.mlstKeyInfo[i].Update = true;
                    }
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Redraws the three rows from the new first index; the 0 to 96 range set in
        /// DoInitKeyInfoTab keeps the last row at index 98 or below.
        /// </summary>
        private void scrollKeyInfo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A text box that still has focus has not yet had its Leave handler run. Calling
                // it now, while the row Tags still hold the old indices, stores the text under the
                // entry it was typed for, before SetKeyInfo overwrites the boxes. A later real
                // Leave then finds the box equal to the new entry and changes nothing.
                if (this.ActiveControl != null &&
                    this.ActiveControl is Common.cs.Component.ITextBox)
                {
                    txtKeyInfo_Leave(this.ActiveControl, e);
                }

                // キーの値を設定する
                SetKeyInfo(this.scrollKeyInfo.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
