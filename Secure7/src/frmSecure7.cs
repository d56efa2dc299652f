/*
 * Runs the main window that encrypts or decrypts a chosen file or folder, optionally zipping
 * before encryption, and passes preset-key settings to a batch creation dialog. The caller must
 * set SysInfo, and optionally DecPath, before the form loads. Load then fills the key combos from
 * registry slots through SetKeyCombo and resets every control from the saved settings through
 * DoInit. Each OK button validates input through a fixed chain of Check methods and takes the key
 * from the manual boxes or the selected combo item. It then drives the shared Encryption or
 * Decryption engine with a progress display, deletes the source if asked, and reports by result.
 * The environment menu reloads settings into the same SysInfo object and rebuilds the combos and
 * controls, which discards whatever the user had entered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using ZALSARIX.SecureSeven.CommonFunction;
using ZALSARIX.SecureSeven.AppCommon;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// セキュアセブン - メイン画面
    /// </summary>
    public partial class frmSecure7 : System.Windows.Forms.Form
    {
        /// <summary>
        /// パス付きエラーメッセージ書式
        /// </summary>
        private const string ERR_MSG_WITH_PATH = "{0}\r\nパス: {1}";

        /// <summary>
        ///[T: 2018/09/14]
        /// 対応内容：システム情報変数
        /// </summary>
        private AppCommon.SysInfo mSysInfo;
        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：暗号クラス変数
        /// </summary>
        private Encryption mEnc;
        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：復号クラス変数
        /// </summary>
        private Decryption mDec;
        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：復号用パス
        /// </summary>
        private string mstrDecPath = string.Empty;

        /// <summary>
        ///[T: 2018/09/14]
        /// 対応内容：システム情報変数 プロパティセット
        /// </summary>
        internal AppCommon.SysInfo SysInfo
        {
            // Write-only. The form never builds its own SysInfo, so whoever creates the form
            // supplies it. The same object reference is then passed to the login, environment,
            // file-dialog and batch forms, and GetInfoFromRegistry later refreshes that same
            // object in place.
            set
            {
                mSysInfo = value;
            }
        }

        /// <summary>
        ///[T: 2020/02/01]
        /// 対応内容：復号パス プロパティセット
        /// </summary>
        internal string DecPath
        {
            // Only frmSecure7_Load reads mstrDecPath. A value set after the form has loaded never
            // reaches the screen, and an empty value leaves the encrypt tab selected.
            set
            {
                mstrDecPath = value;
            }
        }

        #region フォームイベント処理

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：コンストラクタ 
        /// 引数：なし
        /// 戻値：なし            
        /// </summary>
        public frmSecure7()
        {
            //画面デザイナで配置したコントロールを初期化
            InitializeComponent();

            // One encrypt engine and one decrypt engine are created per form and reused for every
            // run. Their SkipFile and progress state carry over between runs of the same engine.
            mEnc = new Encryption(false);
            // Both engines exist before Load runs, so the OK handlers and their finally blocks
            // call ProgStart, ProgDispose and SkipFile on them without null checks.
            mDec = new Decryption(false);
        }

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：画面起動時処理
        /// </summary>
        private void frmSecure7_Load(object sender,EventArgs e)
        {
            // SetKeyCombo runs first so both combos already have their columns and items when
            // DoInit sets their enabled state and clears their selection.
            try
            {
                //暗号キー
                SetKeyCombo();

                //初期化処理
                DoInit();

                //復号パス
                if (!string.IsNullOrEmpty(mstrDecPath))
                {
                    // This runs after DoInit, which would otherwise reset the selected tab to
                    // encryption and clear the input box. Moving it before DoInit would lose the
                    // passed-in path.
                    tabCode.SelectedTab = tabCodeDec;
                    // Only the input box is filled. The output box stays empty, so CheckDecInput
                    // still stops the run until the user names an output folder.
                    txtDecInput.Text = mstrDecPath;
                }
            }
            catch (Exception ex)
            {
                // mSysInfo must be set through the SysInfo property before the form loads. Every
                // handler here uses it for logging without a null check.
                ErrorInfo ei = new ErrorInfo("画面起動", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                // A failure here is logged and shown, but the form still opens with whatever the
                // steps before the failure had set up, which may be a partly filled key list.
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：暗号と復号の各キーの入力選択肢リストをセットする
        /// </summary>
        private void SetKeyCombo()
        {
            // Reads every preset key slot from the local-machine registry, decodes each one, and
            // builds one list item per readable slot. Items go into the encrypt combo always and
            // into the decrypt combo only when DspKeyUse is on.
            string strKeyName = string.Empty;

            // bytEncrKey holds the raw registry bytes for the current slot. strDecrKey receives
            // the decoded text through the ref argument of GetRecodeByte, and strKeyValue keeps a
            // copy for the sub-items.
            byte[] bytEncrKey = null;
            string strDecrKey = null;
            string strKeyValue = string.Empty;

            // These locals are reassigned to fresh objects on each loop pass. Items already added
            // to a combo keep their own objects and are not altered by later passes.
            GrapeCity.Win.Editors.SubItem subItem = null;
            GrapeCity.Win.Editors.SubItem subItemValue = null;
            GrapeCity.Win.Editors.SubItem subItemText = null;
            GrapeCity.Win.Editors.ListItem listItem = null;

            // There is no catch here. Any exception from the registry read or the decode goes up
            // to Load or menuEnviroment_Click, which log it, and the combos keep whatever items
            // were added before the failure.
            try
            {
                //暗号キー
                {
                    // The lists are cleared before refilling because this runs again after the
                    // environment dialog saves changes. Without the clear, entries would be
                    // duplicated.
                    cboEncKey.Items.Clear();
                    // The three column definitions are appended with AddRange below. Without this
                    // clear, each rebuild would add another three columns after the earlier ones.
                    cboEncKey.ListColumns.Clear();

                    //キー番号の列
                    cboEncKey.ListColumns.AddRange(new GrapeCity.Win.Editors.ListColumn[]
                    {
                        new GrapeCity.Win.Editors.ListColumn(
                            GrapeCity.Win.Editors.DataDisplayType.Text,
                            new GrapeCity.Win.Editors.DefaultSubItem(),
                            0, false),
                        //キー値の列
                        new GrapeCity.Win.Editors.ListColumn(
                            GrapeCity.Win.Editors.DataDisplayType.Text,
                            new GrapeCity.Win.Editors.DefaultSubItem(),
                            0, false),
                        //一覧表示を規定
                        new GrapeCity.Win.Editors.ListColumn(
                            GrapeCity.Win.Editors.DataDisplayType.Text,
                            new GrapeCity.Win.Editors.DefaultSubItem(),
                            cboEncKey.Size.Width,true)
                    });
                    // The combo shows the label column. The first two columns have width 0, so the
                    // number and the key value stay hidden in the drop-down.
                    cboEncKey.TextSubItemIndex = (int)EKeyColIndex.Text;
                }

                //復号キー
                if (mSysInfo.DspKeyUse)
                {
                    // The decrypt combo is rebuilt only when DspKeyUse is on. When it is off,
                    // items from an earlier build stay in it, and DoInit hides the combo and its
                    // radio button instead.
                    cboDecKey.Items.Clear();
                    cboDecKey.ListColumns.Clear();

                    cboDecKey.ListColumns.AddRange(new GrapeCity.Win.Editors.ListColumn[]
                    {
                        new GrapeCity.Win.Editors.ListColumn(
                            GrapeCity.Win.Editors.DataDisplayType.Text,
                            new GrapeCity.Win.Editors.DefaultSubItem(),
                            0, false),
                        new GrapeCity.Win.Editors.ListColumn(
                            GrapeCity.Win.Editors.DataDisplayType.Text,
                            new GrapeCity.Win.Editors.DefaultSubItem(),
                            0, false),
                        new GrapeCity.Win.Editors.ListColumn(
                            GrapeCity.Win.Editors.DataDisplayType.Text,
                            new GrapeCity.Win.Editors.DefaultSubItem(),
                            cboDecKey.Size.Width,true)
                    });
                    // The same label column is chosen as on the encrypt side, so both combos show
                    // "設定キー(NN)" while the slot number and key stay in hidden columns.
                    cboDecKey.TextSubItemIndex = (int)EKeyColIndex.Text;
                }

                //設定キーの存在を確認し
                //存在するキーのみ総合リストのアイテムに設定する
                for (int index = 1; index <= SysConst.cKeyNum; index++)
                {
                    // Slot 1 is stored under the bare value name and slots 2 to 99 carry their
                    // number as a suffix. For example, slot 1 is "DefaultKey" and slot 7 is
                    // "DefaultKey7". Missing slots are skipped, so list positions do not match
                    // slot numbers.
                    if (index == 1) { strKeyName = "DefaultKey"; }
                    else { strKeyName = "DefaultKey" + index.ToString(); }

                    //レジストリから暗号キーを取得
                    bytEncrKey = (byte[])RegAcc.EntryGet(
                        AppCommon.SysConst.EBaseKey.LOCAL_MACHINE,
                        @"SOFTWARE\ZalsarixSoft\Env",
                        strKeyName,
                        null);

                    // An absent registry value comes back as null and adds nothing to either list.
                    // A value that fails to decode is also skipped silently.
                    if (bytEncrKey != null)
                    {
                        //暗号キーを復号
                        if (DataCode.GetRecodeByte(bytEncrKey, "INOSKEY", ref strDecrKey))
                        {
                            // The key is kept as decoded text. The OK handlers, the length checks
                            // and the batch buttons read it back from the list item and never
                            // return to the registry.
                            strKeyValue = strDecrKey;

                            subItem = new GrapeCity.Win.Editors.SubItem();
                            subItemValue = new GrapeCity.Win.Editors.SubItem();
                            subItemText = new GrapeCity.Win.Editors.SubItem();
                            listItem = new GrapeCity.Win.Editors.ListItem();

                            // The decoded key itself sits in the middle sub-item. CheckEncKeyLen
                            // and CheckDecKeyLen measure its length against KeyMin, and the OK
                            // handlers pass it to the engines.
                            subItem.Value = strKeyValue;
                            // The slot number kept here is what the batch buttons later parse with
                            // int.Parse to get KeyNo.
                            subItemValue.Value = index;
                            // The label is zero-padded to two digits. For example, slot 7 is shown
                            // as "設定キー(07)".
                            subItemText.Value = string.Format("設定キー({0:00})", index);
                            // The order of sub-items must match EKeyColIndex (No = 0, Value = 1,
                            // Text = 2). The code reads index 0 as the slot number, index 1 as the
                            // key and index 2 as the label, so reordering them would swap key and
                            // label everywhere.
                            listItem.SubItems.AddRange(
                                new GrapeCity.Win.Editors.SubItem[]
                                {
                                    subItemValue,
                                    subItem,
                                    subItemText
                                });

                            // Items are appended one at a time inside the ascending slot loop, so
                            // the drop-down lists slots in number order with absent or undecodable
                            // slots left out.
                            cboEncKey.Items.AddRange(new GrapeCity.Win.Editors.ListItem[] { listItem });

                            if (mSysInfo.DspKeyUse)
                            {
                                // The decrypt list gets its own new SubItem and ListItem objects
                                // rather than sharing the ones just added to the encrypt list, so
                                // each combo owns its own items.
                                subItem = new GrapeCity.Win.Editors.SubItem();
                                subItemValue = new GrapeCity.Win.Editors.SubItem();
                                subItemText = new GrapeCity.Win.Editors.SubItem();
                                listItem = new GrapeCity.Win.Editors.ListItem();

                                subItem.Value = strKeyValue;
                                subItemValue.Value = index;
                                subItemText.Value = string.Format("設定キー({0:00})", index);

                                listItem.SubItems.AddRange(
                                    new GrapeCity.Win.Editors.SubItem[]
                                    {
                                        subItemValue,
                                        subItem,
                                        subItemText
                                    });

                                // The decrypt combo ends up with the same slots in the same order
                                // as the encrypt combo, because both are filled inside the same
                                // loop pass.
                                cboDecKey.Items.AddRange(new GrapeCity.Win.Editors.ListItem[] { listItem });                            
                            }                            
                        }
                    }
                }
            }
            finally
            {
                #region リソースの開放
                // Setting these locals to null removes nothing from the combos, which hold their
                // own references to every added item.
                if (bytEncrKey != null) { bytEncrKey = null; }
                if (subItem != null) { subItem = null; }
                if (subItemText != null) { subItemText = null; }
                if (listItem != null) { listItem = null; }
                #endregion
            }
        }

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：初期化処理
        /// </summary>
        private void DoInit()
        {
            #region 暗号ページ

            //暗号ページをビジブル設定
            tabCode.SelectedTab = tabCodeEnc;

            //対象パス
            txtEncInput.Text = string.Empty;
            // ClearError removes a highlight left by an earlier failed check. This matters because
            // DoInit also runs after the environment dialog saves, not only at load.
            txtEncInput.ClearError();

            //出力先
            txtEncOutput.Text = string.Empty;
            txtEncOutput.ClearError();

            // A radio button raises CheckedChanged only when its state actually changes. When the
            // saved preference matches the current state, no event fires, so the Enabled settings
            // written here are what keep the key combo and the manual boxes consistent.
            if (mSysInfo.PriHandPutCode)
            {
                //優先方法：手入力
                optEncHand.Checked = true;

                cboEncKey.Enabled = false;

                txtEncHand.Enabled = true;
                txtEncConfirm.Enabled = true;
            }
            else
            {
                //優先方法：設定キー
                optEncKey.Checked = true;

                cboEncKey.Enabled = true;

                txtEncHand.Enabled = false;
                txtEncConfirm.Enabled = false;
            }

            // Clearing the selection makes the user pick a key each time. CheckEncInput relies on
            // SelectedIndex being -1 to detect that no key was chosen.
            cboEncKey.SelectedIndex = -1;
            // The error mark is cleared after the selection is reset, so a combo that failed
            // validation before the environment dialog starts out unmarked.
            cboEncKey.ClearError();

            //手入力・手入力確認
            txtEncHand.Text = string.Empty;
            txtEncHand.ClearError();

            txtEncConfirm.Text = string.Empty;
            txtEncConfirm.ClearError();

            //元ファイル削除
            chkEncDelete.Checked = mSysInfo.DeleteFileCode;

            //圧縮
            chkEncArchive.Checked = mSysInfo.CodeComp;

            //圧縮モード設定可否
            pnlEncCompMode.Enabled = mSysInfo.CodeComp;

            ///圧縮モード
            if (mSysInfo.HighComp)
            {
                // The chosen compression radio is read later as optEncHighComp.Checked. That value
                // goes to CreateZip on the OK path and to the batch form's HighComp on the batch
                // path.
                optEncHighComp.Checked = true;
            }
            else
            {
                optEncSpeedComp.Checked = true;
            }

            #endregion

            #region 復号ページ

            //対象パス
            txtDecInput.Text = string.Empty;
            // The decrypt page is reset the same way as the encrypt page. Load writes DecPath into
            // this box afterwards, when a path was supplied.
            txtDecInput.ClearError();

            //出力先
            txtDecOutput.Text = string.Empty;
            txtDecOutput.ClearError();

            // When preset keys are not allowed for decryption, only manual entry is shown. The
            // radio buttons are hidden and a plain label takes the place of the manual option.
            if (mSysInfo.DspKeyUse)
            {
                // This mirrors the encrypt page, using the decrypt preference flag. The combo is
                // enabled only when the preset key is the preferred method.
                if (mSysInfo.PriHandPutDecode)
                {
                    //優先方法：手入力
                    optDecHand.Checked = true;

                    cboDecKey.Enabled = false;

                    txtDecHand.Enabled = true;
                    txtDecConfirm.Enabled = true;
                }
                else
                {
                    //優先方法：設定キー
                    optDecKey.Checked = true;

                    cboDecKey.Enabled = true;

                    txtDecHand.Enabled = false;
                    txtDecConfirm.Enabled = false;
                }

                optDecKey.Visible = true;
                cboDecKey.Visible = true;
                optDecHand.Visible = true;
                // With the radio buttons shown, the plain label is hidden so the manual option is
                // not labelled twice.
                lblDecHand.Visible = false;
            }
            else
            {
                //優先方法：手入力
                optDecHand.Checked = true;

                // optDecHand stays checked even though it is hidden. CheckDecInput,
                // CheckDecKeyLen, CheckDecKeySame and btnDecOK_Click therefore always take their
                // manual-key branches in this mode.
                txtDecHand.Enabled = true;
                txtDecConfirm.Enabled = true;

                cboDecKey.Visible = false;
                optDecKey.Visible = false;
                optDecHand.Visible = false;
                lblDecHand.Visible = true;
                // The label is moved to the confirm label's X position so it lines up with the
                // label below it, instead of sitting where the radio text would be.
                lblDecHand.Location = new Point(lblDecConfirm.Location.X, lblDecHand.Location.Y);
            }

            // The selection is cleared in both modes. When the combo is visible, CheckDecInput
            // relies on -1 to detect that no key was chosen.
            cboDecKey.SelectedIndex = -1;
            cboDecKey.ClearError();

            //手入力・手入力確認
            txtDecHand.Text = string.Empty;
            txtDecHand.ClearError();

            txtDecConfirm.Text = string.Empty;
            txtDecConfirm.ClearError();

            //元ファイル削除
            chkDecDelete.Checked = mSysInfo.DeleteFileDecode;

            // The decrypt batch button is shown only when both preset-key use and batch use are
            // on, since a batch can only carry a preset key. When it is hidden, OK moves into the
            // batch button's slot so no gap is left.
            if (mSysInfo.DspKeyUse && mSysInfo.BatKeyUse)
            {
                //設定キーと手入力を使用
                btnDecBatch.Visible = true;
                // Only the decrypt tab's layout depends on these settings. btnEncBatch is not
                // shown or hidden here, and its position is reused as a slot for btnDecOK.
                btnDecOK.Location = btnEncOK.Location;
            }
            else
            {
                //どちらかの設定
                btnDecBatch.Visible = false;
                btnDecOK.Location = btnEncBatch.Location;
            }
            //体験版ではキーが１文字だけ
            if (mSysInfo.Trial)
            {
                // In trial mode, key entry is capped at one character on both tabs. If KeyMin is
                // above 1, the length check will always fail in trial mode.
                txtEncHand.MaxLength = 1;
                // Text is emptied earlier in DoInit, so no existing value is longer than the
                // one-character limit when it takes effect.
                txtEncConfirm.MaxLength = 1;
                txtDecHand.MaxLength = 1;
                txtDecConfirm.MaxLength = 1;
            }

            #endregion
        }

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：画面 表示完了後イベント
        /// </summary>
        private void frmSecure7_Shown(object sender, EventArgs e)
        {
            try
            {
                // Focus is set only once the form is visible, since focusing a control that is not
                // yet shown has no effect. The catch mirrors Load's logging.
                tabCode.Focus();
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("画面起動", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region フォームコントロールイベント処理

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：「ﾌｧｲﾙ参照」ボタンClickイベント
        /// </summary>
        private void btnFileRefer_Click(object sender, EventArgs e)
        {
            // One handler serves both file browse buttons. The sender picks the text box to fill
            // and the dialog filter.
            Common.cs.Component.ITextBox txtPath = null;
            FilePath fp = null;
            FilePath.EFileType efType = FilePath.EFileType.ALL;
            string strInitPath = string.Empty;

            try
            {
                //Input/outputパスの選択
                if (sender.Equals(btnEncInputFile))
                {
                    txtPath = txtEncInput;
                    efType = FilePath.EFileType.ALL;
                }
                else if (sender.Equals(btnDecInputFile))
                {
                    txtPath = txtDecInput;
                    // The decrypt side filters the dialog to the encrypted file type, while the
                    // encrypt side uses the generic file filter.
                    efType = FilePath.EFileType.Secure7;
                }
                //上記以外は、何もしない

                //パスの入れ物変数の初期化設定
                if (File.Exists(txtPath.Text))
                {
                    // The dialog starts from the current text only when it names an existing file.
                    // Otherwise strInitPath stays empty and FilePath chooses the start location.
                    strInitPath = txtPath.Text;
                }

                //パス参照
                fp = new FilePath(mSysInfo);
                // ShowOpenFileDialog returns true when a file was chosen and writes its path back
                // through the ref argument. On cancel the text box keeps its old value.
                if(fp.ShowOpenFileDialog(efType, ref strInitPath))
                {
                    txtPath.Text = strInitPath;
                }
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("ファイルパス設定", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                #region リソースの開放
                // The FilePath helper is disposed here on every exit, including after an exception
                // from the dialog.
                if (fp != null) { fp.Dispose();fp = null; }
                #endregion
            }
        }

        /// <summary>
        ///[T: 2018/09/13]
        /// 対応内容：「ﾌｫﾙﾀﾞ参照」ボタンClickイベント
        /// </summary>
        private void btnDirectoryRefer_Click(object sender, EventArgs e)
        {
            // Four browse buttons share this handler. Each one selects its text box and whether
            // the folder dialog is opened for writing.
            bool blnWrite = false;
            Common.cs.Component.ITextBox txtPath = null;

            FilePath fp = null;
            string strInitPath = string.Empty;
            try
            {
                //パスの入れ物変数の選択
                if (sender.Equals(btnEncInputDir))
                {
                    txtPath = txtEncInput;
                    blnWrite = false;
                }
                else if (sender.Equals(btnEncOutputDir))
                {
                    txtPath = txtEncOutput;
                    // Output folders are opened in write mode and input folders are not. The flag
                    // is passed straight to ShowOpenDirDialog.
                    blnWrite = true;
                }
                else if (sender.Equals(btnDecInputDir))
                {
                    txtPath = txtDecInput;
                    blnWrite = false;
                }
                else if (sender.Equals(btnDecOutputDir))
                {
                    txtPath = txtDecOutput;
                    blnWrite = true;
                }
                //上記以外は、何もしない

                //パスの入れ物変数の初期化設定
                if (Directory.Exists(txtPath.Text))
                {
                    strInitPath = txtPath.Text;
                }

                //パス参照
                fp = new FilePath(mSysInfo);
                // As with files, the chosen folder comes back through the ref argument and is
                // written to the text box only on a true result.
                if (fp.ShowOpenDirDialog(blnWrite, ref strInitPath))
                {
                    txtPath.Text = strInitPath;
                }
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("ファイルパス設定", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                #region リソースの開放
                // Disposal mirrors btnFileRefer_Click, so the helper is released whether or not a
                // folder was picked.
                if (fp != null) { fp.Dispose(); fp = null; }
                #endregion
            }
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：入力パスフォーカス喪失時処理
        /// </summary>
        private void txtPath_Leave(object sender, EventArgs e)
        {
            // The sender is cast to ITextBox, so this handler can be attached only to that control
            // type. The formatted text is written back on every focus loss, even when unchanged.
            Common.cs.Component.ITextBox txtPath = null;
            try
            {
                txtPath = (Common.cs.Component.ITextBox)sender;
                //隠しファイル指定のショートカット(フォルダ指定)が末尾に￥マークがない時、追加する。
                txtPath.Text = FileUtils.FormatDirPath(txtPath.Text);
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("入力パス フォーカス喪失時処理", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：環境設定メニュー選択時イベント
        /// </summary>
        private void menuEnviroment_Click(object sender, EventArgs e)
        {
            // Settings can be changed only through frmEnvironment. When EnvLoginUse is on, a
            // successful frmLogin must come first.
            frmLogin fl = null;
            frmEnvironment fe = null;

            try
            {
                if (mSysInfo.EnvLoginUse)
                {
                    //アプリケーションログイン画面表示
                    fl = new frmLogin();
                    // The login form gets the same SysInfo object, so it works from the settings
                    // currently loaded in this form.
                    fl.SysInfo = this.mSysInfo;
                    fl.ShowDialog();
                    // Only an OK result from the login dialog opens the environment dialog.
                    // Closing or failing the login ends here, and the finally block still disposes
                    // the login form.
                    if (fl.Result != AppCommon.SysConst.EMSG_Return.OK)
                    {
                        //画面表示は行わない。
                        return;
                    }
                }

                //環境設定画面表示
                fe = new frmEnvironment();
                // The environment form edits the same SysInfo instance. Its IsUpdate flag decides
                // whether this form rebuilds anything.
                fe.SysInfo = this.mSysInfo;
                fe.ShowDialog();
                //環境設定画面の実行結果が更新なし
                if (!fe.IsUpdate)
                {
                    // Returning here keeps everything the user has typed. Only a saved change
                    // triggers the reload below, and that reload clears all inputs through DoInit.
                    return;
                }

                //レジストリ情報の再読み込み
                mSysInfo.GetInfoFromRegistry();

                //画面内項目の再設定
                SetKeyCombo();
                //初期化処理
                DoInit();
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("環境設定表示", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                #region リソースの開放
                // fe stays null when the login is declined, so only the forms that were actually
                // created are disposed.
                if (fl != null) { fl.Dispose(); fl = null; }
                if (fe != null) { fe.Dispose(); fe = null; }
                #endregion
            }
        }

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：取扱説明書メニュー選択時イベント
        /// </summary>
        private void menuManual_Click(object sender, EventArgs e)
        {
            // The manual is looked for as readme.txt in the folder of the running assembly, not in
            // the current working directory.
            string strReadMePath = string.Empty;
            try
            {
                //取扱説明書ファイルのパスを指定
                strReadMePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + "readme.txt";
                //ファイルの存在チェック
                if (!File.Exists(strReadMePath))
                {
                    // A missing manual only shows an error box. Nothing is written to the error
                    // log in that case.
                    MessageBox.Show("取扱説明書が存在しません。", SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //取扱説明書ファイルをメモ帳で開く
                Process.Start("Notepad", strReadMePath);
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("取扱説明書表示", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：バージョン情報メニュー選択時イベント
        /// </summary>
        private void menuVersion_Click(object sender, EventArgs e)
        {
            // The version form receives only the serial number from SysInfo, not the whole
            // settings object.
            frmVersion fv = null;

            try
            {
                //バージョン情報画面表示
                fv = new frmVersion(this.mSysInfo.SerialNo);
                fv.ShowDialog();
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("バージョン情報表示", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                #region リソースの開放
                // The version dialog is modal, so it is disposed only after the user closes it.
                if (fv != null) { fv.Dispose(); fv = null; }
                #endregion
            }
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：暗号 方法選択変更時 イベント処理
        /// </summary>
        private void optEncKey_CheckedChanged(object sender, EventArgs e)
        {
            // The Enabled states set here match the ones DoInit sets for the same radio choice, so
            // both paths leave the encrypt page in the same state.
            try
            {
                // This one handler is wired to optEncKey only. Switching between the two radio
                // buttons toggles both, so a single CheckedChanged covers either direction.
                if (optEncHand.Checked)
                {
                    cboEncKey.Enabled = false;

                    txtEncHand.Enabled = true;
                    txtEncConfirm.Enabled = true;
                }
                else
                {
                    cboEncKey.Enabled = true;

                    txtEncHand.Enabled = false;
                    txtEncConfirm.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("暗号方法選択変更", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：暗号 圧縮する チェック変更時 イベント処理
        /// </summary>
        private void chkEncArchive_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The compression-mode radio buttons can be changed only while compression is
                // ticked. DoInit applies the same rule from the saved setting.
                pnlEncCompMode.Enabled = chkEncArchive.Checked;
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("暗号化 「圧縮する」チェック変更", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：復号 方法選択変更時 イベント処理
        /// </summary>
        private void optDecKey_CheckedChanged(object sender, EventArgs e)
        {
            // This mirrors the encrypt handler for the decrypt tab. When DspKeyUse is off the
            // radios are hidden, so after DoInit this handler has no user path that runs it.
            try
            {
                if (optDecHand.Checked)
                {
                    cboDecKey.Enabled = false;

                    txtDecHand.Enabled = true;
                    txtDecConfirm.Enabled = true;
                }
                else
                {
                    cboDecKey.Enabled = true;

                    txtDecHand.Enabled = false;
                    txtDecConfirm.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("復号方法選択変更", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///[T: 2018/09/13]
        /// 対応内容：「OK」ボタンClickイベント 暗号時
        /// </summary>
        private void btnEncOK_Click(object sender, EventArgs e)
        {
            // The handler validates, takes the key, and then follows one of four paths: zip one
            // file, zip a folder, encrypt one file, or encrypt every file in a folder. It then
            // reports from pr and mEnc.SkipFile and deletes the source only after a clean run.
            AppCommon.ProcResult pr = new AppCommon.ProcResult();

            string strZipTempPath = string.Empty;

            string strCodeKey = string.Empty;
            bool blnUpdate = false;
            // intTargetNum is the item count given to ProgStart. For a folder holding 3 files in 2
            // subfolders it is 3 + 2 = 5, and a compressed run passes 6.
            int intTargetNum = 0;

            //結果ログ・エラー情報の処理名
            string strLogName = "手動暗号";
            // strLogName and strErrTitle switch to the ZIP wording inside the compressed branch.
            // strErrTitle is used only for the skipped-file error entry.
            string strErrTitle = "暗号処理";

            List<string> lstFileName = null;
            List<string> lstDirName = null;

            // The checks run in this order: empty fields, key length, manual key match, input
            // path, and finally output path. CheckEncKeyLen reads the combo's SelectedItem without
            // a null check, so it depends on CheckEncInput passing first. CheckOutputPath may
            // create the output folder, so it comes after every other check.
            try
            {
                //ボタンを押下不可として、マウスポインタをWaitにする
                this.Cursor = Cursors.WaitCursor;
                // The whole form is disabled while the run lasts to block a second click. The
                // finally block re-enables it on every exit path, including the early returns from
                // validation.
                this.Enabled = false;

                #region 引数チェック

                //INPUTのチェック
                if (!CheckEncInput())
                    return;

                //KEYTYPEのチェック
                if (!CheckEncKeyLen())
                    return;

                //⑤PASSWORDのチェック
                if (!CheckEncKeySame())
                    return;

                //INPUTの確認
                if (!CheckInputPath(txtEncInput, txtEncInput.Text))
                    return;

                //OUTPUTの確認
                if (!CheckOutputPath(txtEncOutput, txtEncOutput.Text))
                    return;
                #endregion

                #region パスワードの設定

                //⑤
                if (optEncHand.Checked)
                {
                    // The manual key is used exactly as typed, with no trimming. Leading or
                    // trailing spaces are part of the key and count toward KeyMin.
                    strCodeKey = txtEncHand.Text;
                }
                else
                {
                    // SubItems index 1 holds the key text itself; index 0 holds the slot number
                    // and index 2 the display label (see SetKeyCombo). This relies on
                    // CheckEncInput having already rejected SelectedIndex == -1, otherwise
                    // SelectedItem would be null here.
                    strCodeKey = cboEncKey.SelectedItem.SubItems[(int)EKeyColIndex.Value].Value.ToString();
                }

                #endregion

                #region 暗号処理の開始
                // blnUpdate is reset before each run and passed by reference into the engine
                // calls. This handler does not read it afterwards.
                blnUpdate = false;

                // The branch is chosen from the checkbox at click time, not from the saved
                // CodeComp setting, which only sets the checkbox's default.
                if(chkEncArchive.Checked)
                {
                    strLogName = "手動暗号（ZIP圧縮込み）";
                    strErrTitle = "圧縮暗号処理";

                    //ファイル単一圧縮
                    if (File.Exists(txtEncInput.Text))
                    {
                        //[一時フォルダ＼ファイル名.tmp] の形式で出力先を初期化
                        strZipTempPath = mSysInfo.TempDir + Path.DirectorySeparatorChar
                            + Path.GetFileName(txtEncInput.Text) + ".tmp";
                        //一時ファイル削除
                        if (File.Exists(strZipTempPath))
                        {
                            // A leftover temporary file with the same name is removed first so
                            // CreateZip starts clean. For example, C:\data\a.txt with TempDir
                            // C:\tmp uses C:\tmp\a.txt.tmp.
                            File.Delete(strZipTempPath);
                        }
                        //ファイル単一指定のためファイル指定が入ったジェネリック作成。
                        lstFileName = new List<string>();
                        lstFileName.Add(txtEncInput.Text);

                        // A single file counts as one item. Compressed runs pass one more than the
                        // item count to ProgStart, so this run starts with 2 steps.
                        intTargetNum = 1;
                        mSysInfo.TrcLog.WriteLog("手動暗号（ZIP圧縮込み）を開始します。");

                        //プログレスバー開始処理
                        mEnc.ProgStart(this, intTargetNum + 1);

                        //固有フォルダの圧縮処理
                        pr = mEnc.CreateZip(Path.GetDirectoryName(txtEncInput.Text),
                            lstFileName, null, strZipTempPath, optEncHighComp.Checked);

                        //圧縮したファイルを暗号化
                        if (pr.RetValue == ProcResult.EResult.Normal)
                        {
                            // The fourth argument is true on compressed runs and false on plain
                            // ones.
                            pr = mEnc.FileCode(strZipTempPath, txtEncOutput.Text, strCodeKey, true, ref blnUpdate);
                        }
                    }
                    //ディレクトリ圧縮
                    else
                    {
                        //PHASE-6 新暗号バグ修正 2014/3/20フォルダの所で¥で終わるフォルダ指定の場合そのファイル形式にする。
                        if (txtEncInput.Text[txtEncInput.Text.Length - 1] == Path.DirectorySeparatorChar)
                        {
                            // The trimmed path is written back to the text box, and later steps,
                            // including source deletion, read the box again. Without trimming,
                            // GetFileName of "C:\data\" returns an empty string and the temporary
                            // file would be TempDir\.tmp instead of TempDir\data.tmp.
                            // CheckEncInput has already rejected an empty path, so a last
                            // character exists.
                            txtEncInput.Text = txtEncInput.Text.Remove(txtEncInput.Text.Length - 1);
                        }
                        //[一時フォルダ＼フォルダ名.tmp] の形式で出力先を初期化
                        strZipTempPath = mSysInfo.TempDir + Path.DirectorySeparatorChar
                            + Path.GetFileName(txtEncInput.Text) + ".tmp";
                        //一時ファイル削除
                        if (File.Exists(strZipTempPath))
                        {
                            File.Delete(strZipTempPath);
                        }
                        // The folder branch writes the start entry before listing files, so an
                        // error or an empty folder below still leaves a matching end entry in the
                        // trace log.
                        mSysInfo.TrcLog.WriteLog("手動暗号（ZIP圧縮込み）を開始します。");

                        //複数ファイルジェネリックリスト作成。
                        lstFileName = new List<string>();
                        lstDirName = new List<string>();

                        //対象のパス＼名称で作成
                        FileUtils.GetFileList(mSysInfo, txtEncInput.Text, "*", lstFileName, lstDirName, ref pr);

                        // GetFileList reports failure through pr rather than by throwing. The
                        // message shows the first entry of InputFile as the path that failed.
                        if (pr.RetValue == ProcResult.EResult.AbNormal)
                        {
                            //INPUTパスにエラーがあったため、処理を中断する。
                            txtEncInput.SetError();
                            txtEncInput.Focus();
                            MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, pr.ErrorInfo.Content, pr.ErrorInfo.InputFile[0]),
                                SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            mSysInfo.TrcLog.WriteLog("手動暗号（ZIP圧縮込み）が異常終了しました。");
                            mSysInfo.ErrLog.WriteLog(pr.ErrorInfo);
                            // This return comes before any temporary file is written or any
                            // progress display is started. The finally block restores the form.
                            return;
                        }

                        // The total counts both files and subfolders, but the run is refused only
                        // when there are no files. A tree made only of empty folders therefore
                        // stops here with a warning.
                        intTargetNum = lstFileName.Count + lstDirName.Count;
                        if(lstFileName.Count == 0)
                        {
                            //OLD仕様ではemptyDirectoryについても圧縮対象にしているため、
                            //ファイル数を取得し０件だった場合は対象フォルダにファイルが存在せず空のフォルダ群が存在しているだけのため圧縮対象外。
                            MessageBox.Show("指定パスのフォルダ内に、ファイルが存在しません。",
                                SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            mSysInfo.TrcLog.WriteLog("対象のファイルが０件だった為、手動暗号（ZIP圧縮込み）が終了しました。");
                            // Like the error return above, this exits before the temporary zip
                            // exists, so the cleanup below is not needed on this path.
                            return;
                        }

                        //プログレスバー開始処理
                        mEnc.ProgStart(this, intTargetNum + 1);

                        //固有フォルダの圧縮処理
                        pr = mEnc.CreateZip(txtEncInput.Text,
                            lstFileName, lstDirName, strZipTempPath, optEncHighComp.Checked);

                        //圧縮したファイルを暗号化
                        if (pr.RetValue == ProcResult.EResult.Normal)
                        {
                            // The zipped temporary file becomes the input to FileCode, and the
                            // output goes to the user's output folder.
                            pr = mEnc.FileCode(strZipTempPath, txtEncOutput.Text, strCodeKey, true, ref blnUpdate);
                        }
                    }
                    //作成一時ファイル削除
                    if (File.Exists(strZipTempPath))
                    {
                        // The temporary zip is removed after both compressed paths, whether the
                        // zip or the encryption succeeded or failed.
                        File.Delete(strZipTempPath);
                    }
                }
                else
                {
                    //ファイル暗号
                    if (File.Exists(txtEncInput.Text))
                    {
                        // A plain single-file run uses exactly one progress step, with no extra
                        // step for zipping.
                        intTargetNum = 1;
                        mSysInfo.TrcLog.WriteLog("手動暗号を開始します。");
                        mEnc.ProgStart(this, intTargetNum);

                        // The file is encrypted straight from its own location into the output
                        // folder, with the compressed flag false.
                        pr = mEnc.FileCode(txtEncInput.Text, txtEncOutput.Text, strCodeKey, false, ref blnUpdate);
                    }
                    //ディレクトリ内のファイル一括暗号処理
                    else
                    {
                        // The folder branch lists every file with the "*" pattern and then
                        // encrypts each one through DirCode, keeping the folder list for the same
                        // run.
                        mSysInfo.TrcLog.WriteLog("手動暗号を開始します。");
                        //複数ファイルジェネリックリスト作成。
                        lstFileName = new List<string>();
                        lstDirName = new List<string>();

                        //対象のパス＼名称で作成
                        FileUtils.GetFileList(mSysInfo, txtEncInput.Text, "*", lstFileName, lstDirName, ref pr);

                        if (pr.RetValue == ProcResult.EResult.AbNormal)
                        {
                            //INPUTパスにエラーがあったため、処理を中断する。
                            txtEncInput.SetError();
                            txtEncInput.Focus();
                            MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, pr.ErrorInfo.Content, pr.ErrorInfo.InputFile[0]),
                                SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            mSysInfo.TrcLog.WriteLog("手動暗号が異常終了しました。");
                            mSysInfo.ErrLog.WriteLog(pr.ErrorInfo);
                            return;
                        }

                        // The same count rule as the compressed branch applies, but ProgStart gets
                        // the count as is. For example, 3 files in 2 subfolders give 5 steps here
                        // and 6 on a compressed run.
                        intTargetNum = lstFileName.Count + lstDirName.Count;
                        if (lstFileName.Count == 0)
                        {
                            //OLD仕様ではemptyDirectoryについても圧縮対象にしているため、
                            //ファイル数を取得し０件だった場合は対象フォルダにファイルが存在せず空のフォルダ群が存在しているだけのため圧縮対象外。
                            MessageBox.Show("指定パスのフォルダ内に、ファイルが存在しません。",
                                SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            mSysInfo.TrcLog.WriteLog("対象のファイルが０件だった為、手動暗号が終了しました。");
                            return;
                        }

                        //プログレスバー開始処理
                        mEnc.ProgStart(this, intTargetNum);

                        //一括処理
                        pr = mEnc.DirCode(txtEncInput.Text, lstFileName, lstDirName, txtEncOutput.Text,
                            strCodeKey, ref blnUpdate);
                    }
                }


                //プログレスバー終了
                mEnc.ProgDispose();

                //ファイル削除を確認して行う
                if (pr.RetValue == ProcResult.EResult.Normal && mEnc.SkipFile.Count == 0)
                {
                    // The source is removed only when the run returned Normal and no file was
                    // skipped. A partly processed source is therefore always kept. File.Exists
                    // picks between deleting one file and deleting the folder contents through
                    // DeleteFileAll.
                    if (chkEncDelete.Checked)
                    {
                        //暗号化の場合はもとファイルや元フォルダを削除する
                        if (File.Exists(txtEncInput.Text))
                        {
                            //ショートカットか隠し属性のファイルの場合に、削除できず処理が異常終了してしまうことを防ぐ。
                            File.SetAttributes(txtEncInput.Text, FileAttributes.Normal);

                            //ファイル指定の場合
                            File.Delete(txtEncInput.Text);
                        }
                        else
                        {
                            //フォルダ指定の場合
                            FileUtils.DeleteFileAll(txtEncInput.Text, false);
                        }
                    }
                    // The success entry and message are shown whether or not the delete option was
                    // ticked.
                    mSysInfo.TrcLog.WriteLog(strLogName + "が正常に終了しました。");
                    MessageBox.Show("暗号化が正しく行われました。",
                        SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if(pr.RetValue == ProcResult.EResult.Normal && mEnc.SkipFile.Count > 0)
                {
                    // A Normal result with skipped files is reported as a warning. The source is
                    // not deleted in this branch.
                    mSysInfo.TrcLog.WriteLog(strLogName + "が終了しましたが、スキップされたファイルが存在します。");
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("暗号化を行いましたが、スキップされたファイルが存在します。");
                    sb.AppendLine("ファイル名：");

                    for (int i = 0; i < mEnc.SkipFile.Count; i++)
                    {
                        // Each skipped path goes on its own line, indented by two spaces, under
                        // the file-name heading of the message.
                        sb.AppendLine("  " + mEnc.SkipFile[i]);
                    }
                    // Skipped files are logged as one file-access error that lists all their
                    // paths, alongside the warning shown to the user.
                    pr.ErrorInfo = new ErrorInfo(strErrTitle, "ファイルアクセス中にエラーとなりました。",
                        mEnc.SkipFile.ToArray(), null, (int)AppCommon.MsgCode.FileAccessErr);
                    mSysInfo.ErrLog.WriteLog(pr.ErrorInfo);
                    MessageBox.Show(sb.ToString(), SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (pr.RetValue == ProcResult.EResult.Stop)
                {
                    // Stop is the result the engine returns when the run is cancelled. It is
                    // logged, and no source is deleted.
                    mSysInfo.TrcLog.WriteLog(strLogName + "がキャンセルされました。");
                    MessageBox.Show("処理がキャンセルされました。", SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Every other result, including AbNormal, is expected to carry ErrorInfo from
                    // the engine. Its Content text is what the user sees.
                    mSysInfo.TrcLog.WriteLog(strLogName + "が異常終了しました。");

                    mSysInfo.ErrLog.WriteLog(pr.ErrorInfo);
                    MessageBox.Show(pr.ErrorInfo.Content, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Unexpected exceptions always get the generic manual-encrypt wording, even when
                // the compressed branch was running.
                mSysInfo.TrcLog.WriteLog("手動暗号が異常終了しました。");

                ErrorInfo ei = new ErrorInfo("暗号処理", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                #region リソースの開放
                // The lists are cleared and dropped on every exit, including the validation
                // returns, where they are still null.
                if (lstFileName != null) { lstFileName.Clear(); lstFileName = null; }
                if (lstDirName != null) { lstDirName.Clear(); lstDirName = null; }
                #endregion

                //プログレスバー終了
                mEnc.ProgDispose();

                //ボタンを押下可に戻し、マウスポインタをDefaultに戻す
                this.Cursor = Cursors.Default;
                // Re-enabling the form here also undoes the disable on each early return from the
                // checks above.
                this.Enabled = true;
            }
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：暗号入力チェック処理
        /// </summary>
        private bool CheckEncInput()
        {
            // Checks that every required field is filled: input, output, then either both manual
            // boxes or a combo selection. Every empty field is marked, but only the first sets the
            // message and focus. For example, with the input and the key both missing, both are
            // marked and the input message is shown.
            string strErrMsg = string.Empty;

            //①対象
            if (string.IsNullOrEmpty(txtEncInput.Text))
            {
                txtEncInput.SetError();
                strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblEncInput.Text);
                txtEncInput.Focus();
            }

            //②出力先
            if (string.IsNullOrEmpty(txtEncOutput.Text))
            {
                txtEncOutput.SetError();
                // Only the first missing field sets the message and gets focus. Every missing
                // field is still marked with SetError, so all of them are highlighted at once.
                if (strErrMsg.Length == 0)
                {
                    strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblEncOutput.Text);
                    txtEncOutput.Focus();
                }
            }

            //④手入力
            if (optEncHand.Checked)
            {
                //手入力
                if (string.IsNullOrEmpty(txtEncHand.Text))
                {
                    txtEncHand.SetError();
                    if (strErrMsg.Length == 0)
                    {
                        strErrMsg = string.Format("{0}が未入力です。入力して下さい。", optEncHand.Text);
                        txtEncHand.Focus();
                    }
                }

                //手入力確認
                if (string.IsNullOrEmpty(txtEncConfirm.Text))
                {
                    txtEncConfirm.SetError();
                    if (strErrMsg.Length == 0)
                    {
                        strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblEncConfirm.Text);
                        txtEncConfirm.Focus();
                    }
                }
            }
            //④ 設定キー
            else
            {
                //設定キー
                if (cboEncKey.SelectedIndex == -1)
                {
                    // The combo is marked the same way as the text boxes. No selection means the
                    // combo still has SelectedIndex -1, as set by DoInit.
                    cboEncKey.SetError();
                    if (strErrMsg.Length == 0)
                    {
                        strErrMsg = "「設定キー」が選択されていません。";
                        cboEncKey.Focus();
                    }
                }
            }

            if (strErrMsg.Length != 0)
            {
                MessageBox.Show(strErrMsg,
                    SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // A true result guarantees a selected combo item when the preset key is chosen.
            // CheckEncKeyLen and the OK handler rely on this.
            return true;
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：暗号キー桁数チェック処理
        /// </summary>
        private bool CheckEncKeyLen()
        {
            // Only a lower bound is checked here. For a preset key, the decoded key text from the
            // middle sub-item is measured, not the label.
            string strErrMsg = string.Empty;

            //④
            if (optEncHand.Checked)
            {
                //手入力
                if (txtEncHand.Text.Length < mSysInfo.KeyMin)
                {
                    // Length counts string characters, so a manual key of 3 characters with KeyMin
                    // 4 fails here.
                    txtEncHand.SetError();

                    strErrMsg = "「手入力キー」の入力桁数が、設定された最小桁数を満たしていません。";
                    txtEncHand.Focus();
                }
            }
            else
            {
                //設定キー
                if (cboEncKey.SelectedItem.SubItems[(int)EKeyColIndex.Value].Value.ToString().Length < mSysInfo.KeyMin)
                {
                    cboEncKey.SetError();

                    // The slot number stored as an int is formatted to two digits. For example,
                    // slot 3 gives "設定キー(03)".
                    strErrMsg = string.Format("「設定キー({0:00})」の入力桁数が、設定された最小桁数を満たしていません。",
                        cboEncKey.SelectedItem.SubItems[(int)EKeyColIndex.No].Value);
                    cboEncKey.Focus();
                }
            }

            if (strErrMsg.Length != 0)
            {
                MessageBox.Show(strErrMsg,
                    SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：暗号キー一致チェック処理
        /// </summary>
        private bool CheckEncKeySame()
        {
            // Only manual entry is compared, since a preset key has no confirm box. Equals is an
            // exact, case-sensitive comparison, so "Key" and "key" do not match.
            string strErrMsg = string.Empty;

            //⑤
            if (optEncHand.Checked && !txtEncHand.Text.Equals(txtEncConfirm.Text))
            {
                // Both boxes are marked on a mismatch, because it cannot tell which one was
                // mistyped. Focus goes to the first box.
                txtEncHand.SetError();
                txtEncConfirm.SetError();

                strErrMsg = "「手入力」と「手入力確認」が一致していません。";
                txtEncHand.Focus();
            }

            if (strErrMsg.Length != 0)
            {
                MessageBox.Show(strErrMsg,
                    SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        ///[T: 2018/09/13]
        /// 対応内容：「OK」ボタンClickイベント 復号時
        /// </summary>
        private void btnDecOK_Click(object sender, EventArgs e)
        {
            // The decrypt run follows the same check order as encryption. For a single file it
            // branches on the extension: .s7f is decrypted directly, .s7z is decrypted to a
            // temporary file and then unzipped. Any other extension is rejected. A folder is
            // listed for both encrypted extensions and passed to DirReCode.
            AppCommon.ProcResult pr = new AppCommon.ProcResult();
            string strUnZipTempPath = string.Empty;
            string strUnZIPTempName = string.Empty;

            string strCodeKey = string.Empty;
            string strExtension = string.Empty;
            bool blnUpdate = false;
            int intTargetNum = 0;

            List<string> lstFileName = null;
            List<string> lstDirName = null;
            StringBuilder sb = null;

            try
            {
                //ボタンを押下不可として、マウスポインタをWaitにする
                this.Cursor = Cursors.WaitCursor;
                this.Enabled = false;

                //INPUTのチェック
                if (!CheckDecInput())
                    return;

                //KEYTYPEのチェック
                if (!CheckDecKeyLen())
                    return;

                //⑤PASSWORDのチェック
                if (!CheckDecKeySame())
                    return;

                //INPUTの確認
                if (!CheckInputPath(txtDecInput, txtDecInput.Text))
                    return;

                //OUTPUTの確認
                if (!CheckOutputPath(txtDecOutput, txtDecOutput.Text))
                    return;

                #region パスワードの設定

                //⑤
                if (optDecHand.Checked)
                {
                    // As on the encrypt side, the manual key is used exactly as typed. When the
                    // decrypt radios are hidden, this branch is always taken.
                    strCodeKey = txtDecHand.Text;
                }
                else
                {
                    // Index 1 is the key text for the chosen slot. An item is guaranteed to be
                    // selected only because CheckDecInput ran first.
                    strCodeKey = cboDecKey.SelectedItem.SubItems[(int)EKeyColIndex.Value].Value.ToString();
                }

                #endregion

                // Both values are reset before the branch. strExtension is filled only on the
                // single-file path.
                strExtension = string.Empty;
                blnUpdate = false;

                //INPUTパスがファイルの場合
                if (File.Exists(txtDecInput.Text))
                {
                    //ファイルの拡張子を取得
                    strExtension = Path.GetExtension(txtDecInput.Text);
                    // The start entry is written before the extension test, so an unsupported file
                    // still produces the start entry followed by the error entry below.
                    mSysInfo.TrcLog.WriteLog("手動復号を開始します。");
                    //暗号ファイルのみを復号
                    if (strExtension.Equals(".s7f", StringComparison.OrdinalIgnoreCase))
                    {
                        // The extension match ignores case, so a file ending in .S7F also takes
                        // this path. It is decrypted straight to the output folder with the
                        // compressed flag false.
                        intTargetNum = 1;
                        //1ファイル分の復号処理の場合
                        //プログレスバー開始処理
                        mDec.ProgStart(this, intTargetNum);

                        //暗号ファイルの場合、復号処理を行う
                        pr = mDec.FileReCode(txtDecInput.Text,
                                    txtDecOutput.Text, strCodeKey, false, ref blnUpdate);
                    }
                    else if (strExtension.Equals(".s7z", StringComparison.OrdinalIgnoreCase))
                    {
                        // A compressed file uses a single progress step here, unlike compressed
                        // encryption, which adds one to the count.
                        intTargetNum = 1;
                        //1ファイル分の復号処理の場合
                        //プログレスバー開始処理
                        mDec.ProgStart(this, intTargetNum);

                        //解凍する場合は一時ファイルを作成後、解凍を行い、一時ファイルを削除を行う
                        strUnZIPTempName = System.IO.Path.GetFileName(txtDecInput.Text);
                        // The temporary name is made by swapping .s7z for .tmp. For example, x.s7z
                        // becomes TempDir\x.tmp. Replace changes every occurrence of .s7z in the
                        // name, not only the ending.
                        strUnZIPTempName = strUnZIPTempName.Replace(".s7z", ".tmp");
                        // With TempDir C:\tmp and input C:\in\x.s7z, the decrypted archive goes to
                        // C:\tmp\x.tmp before being unzipped into the output folder.
                        strUnZipTempPath = mSysInfo.TempDir + Path.DirectorySeparatorChar + strUnZIPTempName;
                        if (File.Exists(strUnZipTempPath))
                        {
                            // A stale temporary file of the same name is removed first, so
                            // FileReCode does not meet an existing target.
                            File.Delete(strUnZipTempPath);
                        }
                        //暗号ファイルの場合、復号処理を行う
                        pr = mDec.FileReCode(txtDecInput.Text,
                                    strUnZipTempPath, strCodeKey, true, ref blnUpdate);
                        // The archive is unzipped only if decryption succeeded. The temporary file
                        // is then deleted either way.
                        if (pr.RetValue == ProcResult.EResult.Normal)
                        {
                            //復号した一時ファイルを出力先へ解凍する
                            pr = mDec.Unzip(strUnZipTempPath, txtDecOutput.Text, ref blnUpdate);
                        }
                        if (File.Exists(strUnZipTempPath))
                        {
                            File.Delete(strUnZipTempPath);
                        }
                    }
                    else
                    {
                        // pr is filled by hand so the shared result handling below logs and shows
                        // this as a failure, with FileNotKeyFormat as the code.
                        pr.RetValue = AppCommon.ProcResult.EResult.AbNormal;

                        //復号対象でないためエラー
                        pr.ErrorInfo = new ErrorInfo("復号処理", "指定されたファイルは暗号ファイルではありません。",
                            txtDecInput.Text, txtDecOutput.Text, (int)AppCommon.MsgCode.FileNotKeyFormat);
                    }
                }
                else
                {
                    // A folder input is scanned only for encrypted files. All other files in it
                    // are ignored.
                    mSysInfo.TrcLog.WriteLog("手動復号を開始します。");

                    
                    //暗号ファイルに該当する拡張子のファイルを複数配列に格納
                    lstFileName = new List<string>();
                    lstDirName = new List<string>();
                    sb = new StringBuilder();
                    // A single pattern string with a semicolon selects both encrypted extensions
                    // when listing a folder.
                    sb.Append("*.s7f");
                    sb.Append(";");
                    sb.Append("*.s7z");

                    // The combined pattern goes to GetFileList as one string. pr reports failure
                    // in the same way as on the encrypt side.
                    FileUtils.GetFileList(mSysInfo, txtDecInput.Text, sb.ToString(), lstFileName, lstDirName, ref pr);

                    if (pr.RetValue == ProcResult.EResult.AbNormal)
                    {
                        //INPUTパスにエラーがあったため、処理を中断する。
                        txtDecInput.SetError();
                        txtDecInput.Focus();
                        MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, pr.ErrorInfo.Content, pr.ErrorInfo.InputFile[0]),
                            SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        mSysInfo.TrcLog.WriteLog("手動復号が異常終了しました。");
                        mSysInfo.ErrLog.WriteLog(pr.ErrorInfo);
                        return;
                    }

                    //フォルダ内の暗号ファイル件数を格納。
                    intTargetNum = lstFileName.Count + lstDirName.Count;
                    // Only matching encrypted files count, so a folder holding only other files
                    // also stops here with the no-files warning.
                    if (lstFileName.Count == 0)
                    {
                        //OLD仕様ではemptyDirectoryについても圧縮対象にしているため、
                        //ファイル数を取得し０件だった場合は対象フォルダにファイルが存在せず空のフォルダ群が存在しているだけのため圧縮対象外。
                        MessageBox.Show("指定パスのフォルダ内に、ファイルが存在しません。",
                            SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        mSysInfo.TrcLog.WriteLog("対象のファイルが０件だった為、手動復号が終了しました。");
                        return;
                    }

                    //プログレスバー開始処理
                    mDec.ProgStart(this,intTargetNum);

                    // The folder run also gets TempDir, since .s7z files in the folder need a
                    // temporary file for unzipping.
                    pr = mDec.DirReCode(txtDecInput.Text, lstFileName,lstDirName,
                        txtDecOutput.Text,mSysInfo.TempDir, strCodeKey, ref blnUpdate);
                }

                //プログレスバー終了
                mDec.ProgDispose();

                //ファイル削除を確認して行う
                if (pr.RetValue == ProcResult.EResult.Normal)
                {
                    // スキップしたファイルがあれば、復号していない元ファイルを残す
                    if (chkDecDelete.Checked && mDec.SkipFile.Count == 0)
                    {
                        //復号の場合はもとファイルや元フォルダを削除する
                        if (File.Exists(txtDecInput.Text))
                        {
                            //ショートカットか隠し属性のファイルの場合に、削除できず処理が異常終了してしまうことを防ぐ。
                            File.SetAttributes(txtDecInput.Text, FileAttributes.Normal);

                            //ファイル指定の場合
                            File.Delete(txtDecInput.Text);
                        }
                        else
                        {
                            //フォルダ指定の場合
                            FileUtils.DeleteFileAll(txtDecInput.Text, false);
                        }
                    }
                    // There is no separate branch for skipped files here. A Normal result always
                    // shows the success message, and skipped files only stop the source deletion.
                    mSysInfo.TrcLog.WriteLog("手動復号が正常に終了しました。");
                    MessageBox.Show("復号化が正しく行われました。"
                        , SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (pr.RetValue == ProcResult.EResult.Stop)
                {
                    mSysInfo.TrcLog.WriteLog("手動暗号がキャンセルされました。");
                    MessageBox.Show("処理がキャンセルされました。", SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Any result other than Normal or Stop goes through this branch and shows the
                    // engine's ErrorInfo content.
                    mSysInfo.TrcLog.WriteLog("手動復号が異常終了しました。");

                    mSysInfo.ErrLog.WriteLog(pr.ErrorInfo);
                    MessageBox.Show(pr.ErrorInfo.Content, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                // The catch writes only the error log. Unlike the encrypt handler, it adds no
                // trace log entry.
                ErrorInfo ei = new ErrorInfo("復号処理", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                #region リソースの開放
                if (lstFileName != null) { lstFileName.Clear(); lstFileName = null; }
                if (lstDirName != null) { lstDirName.Clear(); lstDirName = null; }
                // The pattern builder is created only on the folder path, so it is still null
                // after a single-file run.
                if (sb != null) { sb = null; }
                #endregion

                //プログレスバー終了
                mDec.ProgDispose();

                //ボタンを押下可に戻し、マウスポインタをDefaultに戻す
                this.Cursor = Cursors.Default;
                // As with encryption, the form is re-enabled after every path, including the early
                // validation returns.
                this.Enabled = true;
            }
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：復号入力チェック処理
        /// </summary>
        private bool CheckDecInput()
        {
            // This mirrors CheckEncInput for the decrypt tab. When DspKeyUse is off, optDecHand is
            // always checked, so only the manual boxes are tested.
            string strErrMsg = string.Empty;

            //①対象
            if (string.IsNullOrEmpty(txtDecInput.Text))
            {
                txtDecInput.SetError();
                strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblDecInput.Text);
                txtDecInput.Focus();
            }

            //②出力先
            if (string.IsNullOrEmpty(txtDecOutput.Text))
            {
                txtDecOutput.SetError();
                if (strErrMsg.Length == 0)
                {
                    strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblDecOutput.Text);
                    txtDecOutput.Focus();
                }
            }

            //④手入力
            if (optDecHand.Checked)
            {
                //手入力
                if (string.IsNullOrEmpty(txtDecHand.Text))
                {
                    txtDecHand.SetError();
                    if (strErrMsg.Length == 0)
                    {
                        strErrMsg = string.Format("{0}が未入力です。入力して下さい。", optDecHand.Text);
                        txtDecHand.Focus();
                    }
                }

                //手入力確認
                if (string.IsNullOrEmpty(txtDecConfirm.Text))
                {
                    txtDecConfirm.SetError();
                    if (strErrMsg.Length == 0)
                    {
                        strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblDecConfirm.Text);
                        txtDecConfirm.Focus();
                    }
                }
            }
            //④ 設定キー
            else
            {
                //設定キー
                if (cboDecKey.SelectedIndex == -1)
                {
                    // This branch runs only when the preset key radio is visible and checked. -1
                    // means DoInit's cleared selection was never changed.
                    cboDecKey.SetError();
                    if (strErrMsg.Length == 0)
                    {
                        strErrMsg = "「設定キー」が選択されていません。";
                        cboDecKey.Focus();
                    }
                }
            }

            if (strErrMsg.Length != 0)
            {
                MessageBox.Show(strErrMsg,
                    SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：復号キー桁数チェック処理
        /// </summary>
        private bool CheckDecKeyLen()
        {
            // The same lower-bound rule as CheckEncKeyLen applies, using the decrypt combo and
            // manual box.
            string strErrMsg = string.Empty;

            //④
            if (optDecHand.Checked)
            {
                //手入力
                if (txtDecHand.Text.Length < mSysInfo.KeyMin)
                {
                    txtDecHand.SetError();

                    strErrMsg = "「手入力キー」の入力桁数が、設定された最小桁数を満たしていません。";
                    txtDecHand.Focus();
                }
            }
            else
            {
                //設定キー
                if (cboDecKey.SelectedItem.SubItems[(int)EKeyColIndex.Value].Value.ToString().Length < mSysInfo.KeyMin)
                {
                    cboDecKey.SetError();

                    // The slot number shown is the one stored in the first sub-item, so the
                    // message names the same slot as the combo label.
                    strErrMsg = string.Format("「設定キー({0:00})」の入力桁数が、設定された最小桁数を満たしていません。",
                        cboDecKey.SelectedItem.SubItems[(int)EKeyColIndex.No].Value);
                    cboDecKey.Focus();
                }
            }

            if (strErrMsg.Length != 0)
            {
                MessageBox.Show(strErrMsg,
                    SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        ///[T: 2018/09/28]
        /// 対応内容：復号キー一致チェック処理
        /// </summary>
        private bool CheckDecKeySame()
        {
            // The confirm box must match exactly, as on the encrypt side. Preset keys skip this
            // check.
            string strErrMsg = string.Empty;

            //⑤
            if (optDecHand.Checked && !txtDecHand.Text.Equals(txtDecConfirm.Text))
            {
                txtDecHand.SetError();
                txtDecConfirm.SetError();

                strErrMsg = "「手入力」と「手入力確認」が一致していません。";
                txtDecHand.Focus();
            }

            if (strErrMsg.Length != 0)
            {
                MessageBox.Show(strErrMsg,
                    SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        ///[T: 2018/09/13]
        /// 対応内容：入力パスチェック処理
        /// </summary>
        private bool CheckInputPath(Common.cs.Component.ITextBox txtInputPath, string strInputPath)
        {
            // Checks run in this order: length over 256 characters, existence as a file or folder,
            // blocked folders, then the network path. The first failure marks the box, shows the
            // path and returns false.
            string strDirPath = string.Empty;

            //パス文字数制限
            if (strInputPath.Length > 256)
            {
                // The limit counts every character of the text as typed, so a path of exactly 256
                // characters passes and one of 257 is rejected.
                txtInputPath.SetError();
                txtInputPath.Focus();
                MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, "パスの長さが許容範囲を超えている為、処理を行う事ができません。", strInputPath),
                    SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //入力パスが存在するか
            if (!File.Exists(strInputPath) && !Directory.Exists(strInputPath))
            {
                txtInputPath.SetError();
                txtInputPath.Focus();
                MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, "指定されたファイル・フォルダが存在しない為、処理を中断致しました。",
                    strInputPath), SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //ファイル指定ならそのフォルダ、フォルダ指定ならそのパスを対象とする
            if(File.Exists(strInputPath))
            {
                // For a file, only its parent folder is checked against the blocked lists. For
                // example, C:\Windows\a.txt is tested as C:\Windows.
                strDirPath = System.IO.Path.GetDirectoryName(strInputPath);
            }
            else
            {
                strDirPath = strInputPath;
            }

            //禁止フォルダチェック
            foreach (string strVal in mSysInfo.TabooDir)
            {
                // Blocked folders match as case-insensitive substrings anywhere in the path, so an
                // entry also blocks every path below it.
                if (strDirPath.IndexOf(strVal, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    txtInputPath.SetError();
                    txtInputPath.Focus();
                    MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, "指定パスに処理禁止フォルダを含んでいる為、処理を行うことができません。", strDirPath),
                        SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // NetShortcuts is a single string, and an empty value turns this check off. A
            // non-empty value matches case-insensitively anywhere in the folder path.
            if (!string.IsNullOrEmpty(mSysInfo.NetShortcuts))
            {
                if (strDirPath.IndexOf(mSysInfo.NetShortcuts, StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    txtInputPath.SetError();
                    txtInputPath.Focus();
                    MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, "ネットワーク上の共有フォルダは指定できません。", strDirPath),
                        SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // A true result means the path exists, so the OK handlers can use File.Exists to
            // choose between the file and folder branches.
            return true;
        }

        /// <summary>
        ///[T: 2018/09/13]
        /// 対応内容：出力先チェック処理
        /// </summary>
        private bool CheckOutputPath(Common.cs.Component.ITextBox txtOutputPath, string strOutputPath)
        {
            //パス文字数制限
            if (strOutputPath.Length > 256)
            {
                // The same 256-character limit as for input paths is applied before any file
                // system access.
                txtOutputPath.SetError();
                txtOutputPath.Focus();
                MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, 
                    "パスの長さが許容範囲を超えている為、処理を行う事ができません。", strOutputPath),
                    SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            //出力ディレクトリが存在するか
            if (!Directory.Exists(strOutputPath))
            {
                // If the output path names an existing file, it is rejected. If nothing exists
                // there, the user may create the folder. Declining returns false without marking
                // the field.
                if (File.Exists(strOutputPath))
                {
                    txtOutputPath.SetError();
                    txtOutputPath.Focus();
                    MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, "出力先には、フォルダ名を指定して下さい。", strOutputPath),
                        SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                else
                {
                    // The question box offers creation only when nothing exists at the path.
                    // Answering no ends the run without marking the field.
                    if (MessageBox.Show("出力先のフォルダがありません。作成しますか？\r\n[はい]   作成して処理続行\r\n[いいえ] 処理中断",
                        SysConst.APP_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        try
                        {
                            //出力ディレクトリを作成
                            Directory.CreateDirectory(strOutputPath);
                        }
                        catch
                        {
                            // Any exception from folder creation is turned into a marked field and
                            // a warning instead of reaching the OK handler's catch.
                            txtOutputPath.SetError();
                            txtOutputPath.Focus();
                            MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, "フォルダの作成に失敗しました。", strOutputPath),
                                SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                    else
                    {
                        // Declining leaves the field unmarked and focus unchanged. The OK or batch
                        // handler simply returns.
                        return false;
                    }
                }
            }

            //禁止フォルダチェック
            foreach (string strVal in mSysInfo.TabooDir)
            {
                // Here the output path is lowercased and matched against each TabooDir entry as
                // given, unlike the case-insensitive compare on the input side. An entry
                // containing capital letters will not match here.
                if (strOutputPath.ToLower().IndexOf(strVal) != -1)
                {
                    // These checks run after any folder creation above, so a folder created here
                    // can still be rejected by a blocked-folder match.
                    txtOutputPath.SetError();
                    txtOutputPath.Focus();
                    MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, "指定パスに処理禁止フォルダを含んでいる為、処理を行うことができません。", strOutputPath),
                        SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(mSysInfo.NetShortcuts))
            {
                // Both sides are lowercased before matching, so this network check ignores case.
                // The blocked-folder check above lowercases only the path.
                if (strOutputPath.ToLower().IndexOf(mSysInfo.NetShortcuts.ToLower()) != -1)
                {
                    txtOutputPath.SetError();
                    txtOutputPath.Focus();
                    MessageBox.Show(string.Format(ERR_MSG_WITH_PATH, "ネットワーク上の共有フォルダは指定できません。", strOutputPath),
                        SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///[T: 2018/09/13]
        /// 対応内容：エラーメッセージ取得処理
        /// </summary>
        /// <param name="intMsgCD"></param>
        /// <returns></returns>
        private string GetErrorMessage(int intMsgCD)
        {
            string strResult = string.Empty;

            // The code is compared as an int, so callers pass the cast enum value, for example
            // (int)AppCommon.MsgCode.SharedPath.
            switch (intMsgCD)
            {
                // This maps a message code to the same texts that CheckInputPath and
                // CheckOutputPath show. NotDirPath, NotMadeDir, and unknown codes return an empty
                // string.
                case (int)AppCommon.MsgCode.RangeOver:                        //19パスの長さが許容範囲を超えている為、処理を行う事ができません。
                    strResult = "パスの長さが許容範囲を超えている為、処理を行う事ができません。";
                    break;
                case (int)AppCommon.MsgCode.FolderNotExist:                         //10指定されたファイル・フォルダが存在しない為、処理を中断致しました。
                    strResult = "指定されたファイル・フォルダが存在しない為、処理を中断致しました。";
                    break;
                case (int)AppCommon.MsgCode.HiddenDirPath:                         //15指定パスに処理禁止フォルダを含んでいる為、処理を行うことができません。
                    strResult = "指定パスに処理禁止フォルダを含んでいる為、処理を行うことができません。";
                    break;

                case (int)AppCommon.MsgCode.SharedPath:                         //17ネットワーク上の共有フォルダは指定できません。
                    strResult = "ネットワーク上の共有フォルダは指定できません。";
                    break;
                case (int)AppCommon.MsgCode.NotDirPath:                         //16出力先には、フォルダ名を指定して下さい。
                    break;
                case (int)AppCommon.MsgCode.NotMadeDir:                         //18フォルダの作成に失敗しました。
                    break;
                default:
                    break;
            }

            // An empty string is returned for every code without a text, so callers cannot tell an
            // unknown code from one that has no text.
            return strResult;
        }

        /// <summary>
        ///[T: 2018/09/13]
        /// 対応内容：「ﾊﾞｯﾁ作成」ボタンClickイベント 暗号時
        /// </summary>
        private void btnEncBatch_Click(object sender, EventArgs e)
        {
            // Batch creation accepts only a preset key, because the batch receives a slot number
            // and not the key itself. The manual-key refusal comes before the input checks, so it
            // shows even when the form is empty.
            try
            {
                //マウスポインタをWaitにする
                this.Cursor = Cursors.WaitCursor;

                //バッチのキーは設定キーのみ
                if(optEncHand.Checked)
                {
                    // This is a plain return: the wait cursor set just above is restored by the
                    // finally block.
                    MessageBox.Show(string.Format("バッチファイル作成時には、{0}キーに設定キーを使用して下さい。", "暗号"), 
                        SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region 引数チェック

                //INPUTのチェック
                if (!CheckEncInput())
                    return;

                //KEYTYPEのチェック
                if (!CheckEncKeyLen())
                    return;

                //INPUTの確認
                if (!CheckInputPath(txtEncInput, txtEncInput.Text))
                    return;

                //OUTPUTの確認
                if (!CheckOutputPath(txtEncOutput, txtEncOutput.Text))
                    return;

                #endregion

                // The using block disposes the batch form after the modal dialog closes or if
                // setting its properties throws.
                using (frmBatchCreate fmBat = new frmBatchCreate(frmBatchCreate.ECreateMode.Encrypt))
                {
                    fmBat.SysInfo = mSysInfo;              //システムINFO
                    fmBat.InputPath = txtEncInput.Text;              //入力パス
                    fmBat.OutputPath = txtEncOutput.Text;              //出力先
                    fmBat.DeleteFlg = chkEncDelete.Checked;          //暗号時に元ファイルを削除
                    fmBat.ZipFlg = chkEncArchive.Checked;             //圧縮するか
                    // The key number comes from the first sub-item, stored as an int slot number.
                    // For example, slot 7 becomes "7" through ToString and then 7 through
                    // int.Parse. The key text itself is not passed to the batch form.
                    fmBat.HighComp = optEncHighComp.Checked;           //圧縮率優先

                    // ※バッチのキーは設定キーのみのため判断不要
                    // 設定したキー番号
                    fmBat.KeyNo = int.Parse(cboEncKey.SelectedItem.SubItems[(int)EKeyColIndex.No].Value.ToString());

                    //暗号化バッチ作成画面表示
                    fmBat.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("暗号化バッチ作成処理", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                //マウスポインタをDefaultに戻す
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        ///[T: 2018/09/13]
        /// 対応内容：「ﾊﾞｯﾁ作成」ボタンClickイベント 復号時
        /// </summary>
        private void btnDecBatch_Click(object sender, EventArgs e)
        {
            // The same preset-key rule applies here. The button is visible only when DspKeyUse and
            // BatKeyUse are both on, so the combo is shown whenever this runs. The form stays
            // enabled and the cursor is unchanged throughout.
            try
            {
                //バッチのキーは設定キーのみ
                if (optDecHand.Checked)
                {
                    MessageBox.Show(string.Format("バッチファイル作成時には、{0}キーに設定キーを使用して下さい。", "復号"),
                        SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region 引数チェック

                //INPUTのチェック
                if (!CheckDecInput())
                    return;

                //KEYTYPEのチェック
                if (!CheckDecKeyLen())
                    return;

                //INPUTの確認
                if (!CheckInputPath(txtDecInput, txtDecInput.Text))
                    return;

                //OUTPUTの確認
                if (!CheckOutputPath(txtDecOutput, txtDecOutput.Text))
                    return;

                #endregion

                // The decrypt batch passes no compression flags; only the delete option is carried
                // over. Unlike the encrypt button, this one does not set the wait cursor.
                using (frmBatchCreate fmBat = new frmBatchCreate(frmBatchCreate.ECreateMode.Decrypt))
                {
                    // SysInfo and the paths are passed as validated above. The output folder may
                    // have just been created by CheckOutputPath.
                    fmBat.SysInfo = mSysInfo;              //システムINFO
                    fmBat.InputPath = txtDecInput.Text;              //入力パス
                    fmBat.OutputPath = txtDecOutput.Text;              //出力先
                    // Only the decrypt delete checkbox is carried over. CheckDecInput has already
                    // made sure that a combo item is selected for KeyNo.
                    fmBat.DeleteFlg = chkDecDelete.Checked;          //復号時に元ファイルを削除

                    //※バッチのキーは設定キーのみのため判断不要
                    // 設定したキー番号
                    fmBat.KeyNo = int.Parse(cboDecKey.SelectedItem.SubItems[(int)EKeyColIndex.No].Value.ToString());

                    //復号化バッチ作成画面表示
                    fmBat.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("復号化バッチ作成処理", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：「ｷｬﾝｾﾙ」ボタンClickイベント
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Close is inside try so that an exception raised while closing is logged and shown
            // the same way as in the other handlers.
            try
            {
                //画面を閉じる
                this.Close();
            }
            catch (Exception ex)
            {
                ErrorInfo ei = new ErrorInfo("画面終了", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                mSysInfo.ErrLog.WriteLog(ei);
                MessageBox.Show(ex.Message, SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
