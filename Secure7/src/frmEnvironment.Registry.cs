/*
 * Saves the settings-form state to the registry and handles closing the form without saving.
 * RegistEnvironment writes key entries, default-mode flags, error-report, mail, log and
 * administrator settings in a fixed order, mostly under LOCAL_MACHINE. Secret or key values go
 * through RegistConvBinary, which encodes the text before storing it as binary. Other values are
 * stored directly as 0/1 flags, integers or strings. Any failed encoded write stops the save,
 * shows an error and returns false, so settings later in the order are not written on that call.
 */
using ZALSARIX.Common.cs;
using ZALSARIX.Common.cs.Component;
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZALSARIX.SecureSeven.Secure7
{
    internal partial class frmEnvironment : Form
    {
        /// <summary>
        /// Returns true only if every encoded write succeeds; flags and plain values are written
        /// without checking a result.
        /// </summary>
        private bool RegistEnvironment()
        {
            string keyName = string.Empty;
            string strPath = string.Empty;
            // Only entries marked Update are touched; others keep whatever is already in the
            // registry.
            for (int i = 0; i < mlstKeyInfo.Count; i++)
            {
                if (mlstKeyInfo[i].Update)
                {
                    // The first key has no suffix, so index 0 gives "DefaultKey" and index 1 gives
                    // "DefaultKey2".
                    if (i == 0)
                    {
                        keyName = "DefaultKey";
                    }
                    else
                    {
                        keyName = string.Format("DefaultKey{0}", (i + 1));
                    }
                    // An empty key value deletes the registry entry instead of storing an encoded
                    // empty string.
                    if (string.IsNullOrEmpty(mlstKeyInfo[i].KeyData))
                    {
                        RegAcc.EntryDelete(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", keyName);
                    }
                    else if (!RegistConvBinary(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", keyName, mlstKeyInfo[i].KeyData))
                    {
                        MessageBox.Show("メモリ不足です。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    // The note name uses a two-digit suffix, so index 0 gives "KeyBikou01" and
                    // index 9 gives "KeyBikou10".
                    keyName = string.Format("KeyBikou{0:00}", (i + 1));
                    if (string.IsNullOrEmpty(mlstKeyInfo[i].Bikou))
                    {
                        RegAcc.EntryDelete(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", keyName);
                    }
                    else if (!RegistConvBinary(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", keyName, mlstKeyInfo[i].Bikou))
                    {
                        MessageBox.Show("メモリ不足です。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            //貫通モードのファイルを削除する
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Default", "DeleteFile1", (chkEncDelete.Checked ? 1 : 0));
            // Flags are saved as 1 when the box is checked and 0 otherwise, which is how every
            // checkbox in this method is stored.
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Default", "DeleteFile2", (chkDecDelete.Checked ? 1 : 0));
            //手渡しモード時のチェック状態を既定値
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Default", "PriHandPut", (chkEncHand.Checked ? 1 : 0));
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Default", "PriHandPut2", (chkDecHand.Checked ? 1 : 0));
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Default", "CodeComp", (chkEncZip.Checked ? 1 : 0));
            //ファイル一覧を最大限圧縮するかの設定を行います。
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Default", "HighCompression", (chkHighComp.Checked ? 1 : 0));
            //フォルダモードバッチ処理で指定したフォルダを初期値として表示する
            strPath = txtBatchDir.Text;
            // A trailing separator is trimmed, so "C:\Batch\" is saved as "C:\Batch".
            if (strPath[strPath.Length - 1] == Path.DirectorySeparatorChar)
            {
                strPath = strPath.Remove(strPath.Length - 1);
            }
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Default", "BatchDefaultDir", strPath);

            //ファイル復号化後は、元ファイルは更新日を最新にする
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Default", "UpdateFile", (chkUpdateFile.Checked ? 1 : 0));

            //エラー時の出力フラグ
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "ErrOut", (chkErrReport.Checked ? 1 : 0));
            if (chkErrReport.Checked)
            {
                //プリンタ名
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "OutPutPrint", listPrinter.Text);
                //プリンタのデバイス名
                string strDevice = (string)RegAcc.EntryGet(SysConst.EBaseKey.HKCU, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Devices", listPrinter.Text, null);
                // The device string is read from the current user's Windows printer list, keyed by
                // the selected printer's display name, and then copied into the shared
                // LOCAL_MACHINE settings.
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "Devices", strDevice);

                //即時印刷
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "ErrOutPrint", (optAlways.Checked ? 1 : 0));
                // The service account and password are saved only in timed-print mode; the other
                // mode can only remove them.
                if (optTime.Checked)
                {
                    // The colon is removed before parsing, so "12:30" is stored as the integer
                    // 1230.
                    RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "PrintTime", int.Parse(txtTime.Text.Replace(":", "")));

                    //アカウント
                    RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Service", "Domain", cboPriDomain.SelectedValue.ToString());

                    RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Service", "Account", txtPriAccount.Text);

                    if (!RegistConvBinary(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Service", "Password", txtPriPass.Text))
                    {
                        MessageBox.Show("メモリ不足です。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // A non-empty account box leaves the previously stored account untouched
                    // rather than overwriting it.
                    if (string.IsNullOrEmpty(txtPriAccount.Text))
                    {
                        RegAcc.EntryDelete(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Service", "Account");
                    }
                    // The stored password is removed if either the password or its confirmation
                    // box is empty; otherwise the old stored value remains.
                    if (string.IsNullOrEmpty(txtPriPass.Text) || string.IsNullOrEmpty(txtPriPassCheck.Text))
                    {
                        RegAcc.EntryDelete(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Service", "Password");
                    }
                }
            }

            //エラー時メール送信の設定
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "SendMail", (chkSendErrMail.Checked ? 1 : 0));
            // If mail sending is off, only the SendMail flag changes and the existing mail
            // settings stay in the registry.
            if (chkSendErrMail.Checked)
            {
                //メールサーバー
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "Server", txtMailServer.Text);
                //ポート番号
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "Port", (int)txtMailPort.Value);
                //送信者(From)
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "FromMail", txtSenderMail.Text);
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "AuthUse", (chkMailAuthUse.Checked ? 1 : 0));
                // The SSL flag, user name and encoded password are written only when
                // authentication is enabled.
                if (chkMailAuthUse.Checked)
                {
                    RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "AuthSsl", (chkMailSslUse.Checked ? 1 : 0));
                    RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "User", txtMailUser.Text);
                    if (!RegistConvBinary(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "Password", txtMailPassword.Text))
                    {
                        MessageBox.Show("メモリ不足です。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // As with the print account, a filled-in user box is not saved here, and an
                    // empty one deletes the stored user.
                    if (string.IsNullOrEmpty(txtMailUser.Text))
                    {
                        RegAcc.EntryDelete(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "User");
                    }
                    if (string.IsNullOrEmpty(txtMailPassword.Text) || string.IsNullOrEmpty(txtMailPassCheck.Text))
                    {
                        RegAcc.EntryDelete(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "Password");
                    }
                }
                //宛先
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Mail", "ToMail", txtRecMail.Text);
            }

            //環境設定情報
            //ログの出力先
            strPath = txtLogOutput.Text;
            // The same trailing-separator trimming as for the batch folder is applied to the log
            // folder.
            if (strPath[strPath.Length - 1] == Path.DirectorySeparatorChar)
            {
                strPath = strPath.Remove(strPath.Length - 1);
            }
            // The size box is in megabytes and is stored in bytes, so a value of 10 becomes 10 ×
            // 1024 × 1024 = 10485760.
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "LogDir_Ver2", strPath);
            //ログ最大量
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "LogSize_Ver2", ((int)txtLogSize.Value * 1024 * 1024));
            //起動管理者情報
            if (string.IsNullOrEmpty(txtEnvPass.Text))
            {
                // An empty administrator password removes the stored one, so no encoded empty
                // string is kept.
                RegAcc.EntryDelete(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "Password");
            }
            else if (!RegistConvBinary(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "Password", txtEnvPass.Text))
            {
                MessageBox.Show("メモリ不足です。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //キーパスワード文字数
            if (!RegistConvBinary(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "Min", txtKeyMin.Text))
            {
                // Unlike the passwords, the minimum key length is always written in encoded form,
                // even when its text is empty.
                MessageBox.Show("メモリ不足です。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //起動後すぐにキー利用状況表示
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "DspKeyUse", (chkDspKeyUse.Checked ? 1 : 0));
            //バッチ暗号化信頼できないキーを弾く
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, @"SOFTWARE\ZalsarixSoft\Env", "BatKeyUse", (chkBatKeyUse.Checked ? 1 : 0));
            // Reached only when every encoded write has succeeded.
            return true;
        }

        /// <summary>
        /// バイナリデータを変換して、レジストリに保存
        /// </summary>
        /// <param name="strRegKey"></param>
        /// <param name="strRegName"></param>
        /// <param name="strData"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool RegistConvBinary(SysConst.EBaseKey baseKey, string strRegKey, string strRegName, string strData)
        {
            byte[] bytData = null;
            byte[] bytCode = null;

            // Text is converted with the Shift_JIS code page, so reading it back needs the same
            // encoding and the same tag.
            bytData = Encoding.GetEncoding("Shift_JIS").GetBytes(strData);
            // The encoder fills bytCode through the ref argument; if it reports failure, nothing
            // is written and false is returned.
            if (DataCode.GetCodeByte(bytData, "INOSKEY", ref bytCode))
            {
                // The result of the registry write is passed back unchanged, so the caller shows
                // its error for an encoding failure and for a write failure alike.
                if (RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, strRegKey, strRegName, bytCode))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Closes the form without calling RegistEnvironment, so nothing entered on the form is
        /// saved.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The update flag is cleared before Close, so after the form closes it reports
                // that nothing was saved.
                mblnUpdate = false;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception raised while closing is shown to the user instead of propagating.
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        //Form は Dispose をオーバーライドしてコンポーネント一覧をクリーンアップします。
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call; base.Dispose
            // always runs so the form's own handle is released.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
