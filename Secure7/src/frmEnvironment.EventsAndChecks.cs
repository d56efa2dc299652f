/*
 * Handles the environment settings form's button clicks and checkbox changes, and validates each
 * settings tab before saving. Checkbox handlers enable or disable the controls that depend on
 * them. The save button runs the tab checks in a fixed order: key info, default, printer, mail,
 * log, then other. It stops at the first tab that fails, switching to that tab, flagging and
 * focusing the bad field, and showing one warning. Only when every check passes does it call
 * RegistEnvironment, and it sets mblnUpdate and closes the form only if that call succeeds.
 */
using System;
using System.Windows.Forms;

using ZALSARIX.SecureSeven;
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;

namespace ZALSARIX.SecureSeven.Secure7
{
	/// <summary>
	///   環境設定フォーム
	/// </summary>
	internal partial class frmEnvironment : Form
	{
		#region  フォーム操作後イベント

		/// <summary>
		///   一次保存データフォルダ「...」ボタンクリック時
		/// </summary>
		private void btnBatchDir_Click(Object sender, EventArgs e)
		{
			FilePath objPath = null;
			string strPath = string.Empty;

			try
			{
				// The path is seeded with the current text box value and passed by ref, so the
				// text box is overwritten only when ShowOpenDirDialog returns true; otherwise the
				// previous value stays.
				objPath = new FilePath(this.mSysInfo);
				strPath = txtBatchDir.Text;

                if (objPath.ShowOpenDirDialog(true, ref strPath))
				{
					txtBatchDir.Text = strPath;
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The FilePath instance is disposed in finally, so it is released even when the
				// dialog throws.
				if (objPath != null)
				{
					objPath.Dispose();
					objPath = null;
				}
			}
		}
		/// <summary>
		///   印刷タブチェックチェンジイベント
		/// </summary>
		private void tabPrinterCtrl_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// One handler serves several controls, so sender picks which dependent panel
				// follows its checkbox; any other sender does nothing.
				if(sender.Equals(chkErrReport))
				{
					this.listPrinter.Enabled = chkErrReport.Checked;
					this.pnlErrorPrint.Enabled = chkErrReport.Checked;
				}
				else if(sender.Equals(optTime))
				{
					txtTime.Enabled = optTime.Checked;
					this.pnlUserInfo.Enabled = optTime.Checked;
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		///   メールタブチェックチェンジイベント
		/// </summary>
		private void tabMailCtrl_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if(sender.Equals(chkSendErrMail))
				{
					this.grpMail.Enabled = chkSendErrMail.Checked;
					this.grpReceiver.Enabled = chkSendErrMail.Checked;
				}
				else if(sender.Equals(chkMailPort))
				{
					txtMailPort.Enabled = chkMailPort.Checked;
					// Turning off the custom port puts 25, the standard SMTP port, back into the
					// field, so a disabled field never keeps a stale value.
					if(!chkMailPort.Checked)
					{
						txtMailPort.Value = 25;
					}
				}
				else if(sender.Equals(chkMailAuthUse))
				{
					this.chkMailSslUse.Enabled  = chkMailAuthUse.Checked;
					this.pnlMailUser.Enabled = chkMailAuthUse.Checked;
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		///   テストメール送信ボタンクリック時
		/// </summary>
		private void btnTestMail_Click(Object sender, EventArgs e)
		{
			ErrorMail objErrMail = null;
			try
			{
				this.Cursor = Cursors.WaitCursor;

				// The mail tab rules run before anything is sent. Returning here still goes
				// through finally, so the wait cursor is always restored.
				if(!CheckMailTab())
				{
					return;
				}

				objErrMail = new ErrorMail();
				objErrMail.MailServer = txtMailServer.Text;
				// The numeric field's Value is nullable, so the inner .Value is read and cast to
				// int.
				objErrMail.Port =(int)txtMailPort.Value.Value;
				objErrMail.From = txtSenderMail.Text;
				objErrMail.To = txtRecMail.Text;
				// User, password and SSL are copied only when authentication is checked, so an
				// unauthenticated test ignores whatever those fields hold.
				if(chkMailAuthUse.Checked)
				{
					objErrMail.AuthSslUse = chkMailSslUse.Checked;
					objErrMail.User = txtMailUser.Text;
					objErrMail.Password = txtMailPassword.Text;
				}

				objErrMail.TestSend();
				MessageBox.Show("テストメールを送信しました。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (objErrMail != null)
				{
					objErrMail.Dispose();
					objErrMail = null;
				}
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		///   ログ出力フォルダ「...」ボタンクリック時
		/// </summary>
		private void btnLogOutputDir_Click(Object sender, EventArgs e)
		{
			FilePath objPath = null;
			string strPath = string.Empty;

			try
			{
				objPath = new FilePath(this.mSysInfo);
				strPath = txtLogOutput.Text;

                if (objPath.ShowOpenDirDialog(true, ref strPath))
				{
					txtLogOutput.Text = strPath;
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				if (objPath != null)
				{
					objPath.Dispose();
					objPath = null;
				}
			}
		}
		/// <summary>
		///   保存ボタンクリック時
		/// </summary>
		private void btnOK_Click(Object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Each check shows its own message and moves focus, so the sequence stops at the
				// first false and only one tab's problem is reported per click.
				if(!CheckKeyInfoTab())
				{
					return;
				}
				if(!CheckDefaultTab())
				{
					return;
				}
				if(!CheckPrinterTab())
				{
					return;
				}
				if(!CheckMailTab())
				{
					return;
				}
				if(!CheckLogTab())
				{
					return;
				}
				if(!CheckEtcTab())
				{
					return;
				}

				// The form closes and mblnUpdate becomes true only after a successful
				// RegistEnvironment; on false the form stays open with the user's edits intact.
				if(RegistEnvironment())
				{
					mblnUpdate = true;
					this.Close();
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(string.Format("環境保存中にエラーが発生いたしました。({0})", ex.Message), "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#endregion

		#region  データチェック

		/// <summary>
		///   [キー情報]入力チェック
		/// </summary>
		/// <returns>入力値が正しければTrue</returns>
		private bool CheckKeyInfoTab()
		{
			int intErrIndex = -1;
			string strErrMsg = string.Empty;

			// Rows where both the key and its confirmation are empty are skipped, so unused key
			// slots pass. The loop breaks at the first bad row, so only that row is reported.
			for(int intIndex = 0; intIndex <= SysConst.cKeyNum - 1; intIndex++)
			{
				if(!string.IsNullOrEmpty(this.mlstKeyInfo[intIndex].KeyData) || !string.IsNullOrEmpty(this.mlstKeyInfo[intIndex].KeyCheck))
				{
					// The mismatch test runs before the length test, so a short key that also
					// fails confirmation gets the mismatch message.
					if(!this.mlstKeyInfo[intIndex].KeyData.Equals(this.mlstKeyInfo[intIndex].KeyCheck))
					{
						intErrIndex = intIndex;
						// The index is shown one-based and zero-padded, so index 4 reads as 05.
						strErrMsg =  string.Format("「設定キー({0:00})」と「設定キー({0:00})確認」が一致していません。", intIndex + 1);
						break;
					}
					else if(this.mlstKeyInfo[intIndex].KeyData.Length < (int)txtKeyMin.Value.Value)
					{
						intErrIndex = intIndex;
						strErrMsg =  string.Format("「設定キー({0:00})」の入力桁数が、設定された最小桁数を満たしていません。", intIndex + 1);
						break;
					}
				}
			}

			if(intErrIndex != -1)
			{
				tabControl.SelectedTab = tabKeyInfo;
				// Three text boxes show a window of rows starting at the scroll position. If the
				// error row can become the top row, it is scrolled there and shown in txtKey1.
				if(intErrIndex <= scrollKeyInfo.Maximum)
				{
					scrollKeyInfo.Value = intErrIndex;
					txtKey1.SetError();
					this.txtKey1.Focus();
				}
				else
				{
					// Rows past the scroll maximum can only sit in the last window, so the last
					// window is shown. Here the offset from Maximum picks the box: with Maximum 7,
					// index 8 goes to txtKey2 and index 9 to txtKey3.
					this.SetKeyInfo(scrollKeyInfo.Maximum);
					if(scrollKeyInfo.Maximum + 1 == intErrIndex)
					{
						txtKey2.SetError();
						this.txtKey2.Focus();
					}
					else
					{
						txtKey3.SetError();
						this.txtKey3.Focus();
					}
				}
                MessageBox.Show(strErrMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		/// <summary>
		///   [基本設定]タブ入力チェック
		/// </summary>
		/// <returns>入力値が正しければTrue</returns>
		private bool CheckDefaultTab()
		{
			string strErrMsg = string.Empty;
			// An empty path and a path that does not exist as a directory get different messages;
			// Directory.Exists also returns false for a path it cannot resolve.
			if(string.IsNullOrEmpty(txtBatchDir.Text))
			{
				strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblBatchDir.Text);
			}
			else if(!System.IO.Directory.Exists(txtBatchDir.Text))
			{
				strErrMsg =  "指定されたファイル・フォルダが存在しない為、処理を中断致しました。";
			}

			if(!string.IsNullOrEmpty(strErrMsg))
			{
				tabControl.SelectedTab = tabDefault;
				txtBatchDir.SetError();
				this.txtBatchDir.Focus();
                MessageBox.Show(strErrMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		/// <summary>
		///   [印刷]タブ入力チェック
		/// </summary>
		/// <returns>入力値が正しければTrue</returns>
		private bool CheckPrinterTab()
		{
			// Nothing on this tab is checked unless error report printing is enabled, matching the
			// controls that tabPrinterCtrl_CheckedChanged disables.
			if(chkErrReport.Checked)
			{
				if(listPrinter.SelectedIndex == -1)
				{
					tabControl.SelectedTab = tabPrinter;
					listPrinter.Focus();

                    MessageBox.Show("出力先プリンタが選択されていません。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				if(optTime.Checked)
				{
					string strErrMsg = string.Empty;
					// An underscore left in the time text counts as an unfinished entry.
					if(txtTime.Text.IndexOf('_') != -1)
					{
						txtTime.SetError();
						txtTime.Focus();
						strErrMsg = string.Format("{0}が未入力です。入力して下さい。", this.optTime.Text);
					}
					// Every empty required field is flagged, but focus and the message go only to
					// the first one found, in order: time, domain, account, password,
					// confirmation.
					if(this.cboPriDomain.SelectedIndex == -1)
					{
						cboPriDomain.SetError();
						if(string.IsNullOrEmpty(strErrMsg))
						{
							this.cboPriDomain.Focus();
							strErrMsg = string.Format("{0}が未入力です。入力して下さい。", this.lblPriDomain.Text);
						}
					}
					if(string.IsNullOrEmpty(this.txtPriAccount.Text))
					{
						txtPriAccount.SetError();
						if(string.IsNullOrEmpty(strErrMsg))
						{
							this.txtPriAccount.Focus();
							strErrMsg = string.Format("{0}が未入力です。入力して下さい。", this.lblPriAccount.Text);
						}
					}
					if(string.IsNullOrEmpty(this.txtPriPass.Text))
					{
						txtPriPass.SetError();
						if(string.IsNullOrEmpty(strErrMsg))
						{

							this.txtPriPass.Focus();
							strErrMsg = string.Format("{0}が未入力です。入力して下さい。", this.lblPriPass.Text);
						}
					}
					if(string.IsNullOrEmpty(this.txtPriPassCheck.Text))
					{
						txtPriPassCheck.SetError();
						if(string.IsNullOrEmpty(strErrMsg))
						{

							this.txtPriPassCheck.Focus();
							strErrMsg = string.Format("{0}が未入力です。入力して下さい。", this.lblPriPassCheck.Text);
						}
					}
					if(!string.IsNullOrEmpty(strErrMsg))
					{
						tabControl.SelectedTab = tabPrinter;
                        MessageBox.Show(strErrMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}

					// パスワード一致チェック
					if(!this.txtPriPass.Text.Equals(this.txtPriPassCheck.Text))
					{
						tabControl.SelectedTab = tabPrinter;
						txtPriPass.SetError();
						this.txtPriPassCheck.SetError();
						this.txtPriPass.Focus();
                        MessageBox.Show("「パスワード」と「パスワード確認」が一致していません。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
					
					// ドメイン+アカウント+パスワード検証
					try
					{
						// The empty using block exists only to open and close an impersonation
						// context. Any exception thrown while obtaining it, such as a bad domain,
						// account or password, rejects the tab. SelectedValue is safe to
						// dereference here because an unselected domain already returned false.
						using(ImpersonationUtil.GetImpersonationContext(this.txtPriAccount.Text, this.cboPriDomain.SelectedValue.ToString(), this.txtPriPass.Text))
						{
						}
					}
					catch (Exception ex)
					{
						tabControl.SelectedTab = tabPrinter;
						this.cboPriDomain.Focus();
                        MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		///   [メール]タブ入力チェック
		/// </summary>
		/// <returns>入力値が正しければTrue</returns>
		private bool CheckMailTab()
		{
			if(chkSendErrMail.Checked)
			{
				string strErrMsg = string.Empty;
				// Missing fields are gathered the same way as on the printer tab: all are flagged,
				// but the first in order gets focus and the message. Credential fields are
				// required only when authentication is on.
				if(string.IsNullOrEmpty(txtMailServer.Text))
				{
					txtMailServer.SetError();
					this.txtMailServer.Focus();
					strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblMailServer.Text);
				}
				if(string.IsNullOrEmpty(txtSenderMail.Text))
				{
					txtSenderMail.SetError();
					if(string.IsNullOrEmpty(strErrMsg))
					{
						this.txtSenderMail.Focus();
						strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblSenderMail.Text);
					}
				}
				if(chkMailAuthUse.Checked)
				{
					if(string.IsNullOrEmpty(this.txtMailUser.Text))
					{
						txtMailUser.SetError();
						if(string.IsNullOrEmpty(strErrMsg))
						{
							this.txtMailUser.Focus();
							strErrMsg = string.Format("{0}が未入力です。入力して下さい。", this.lblMailUser.Text);
						}
					}
					if(string.IsNullOrEmpty(this.txtMailPassword.Text))
					{
						txtMailPassword.SetError();
						if(string.IsNullOrEmpty(strErrMsg))
						{
							this.txtMailPassword.Focus();
							strErrMsg = string.Format("{0}が未入力です。入力して下さい。", this.lblMailPassword.Text);
						}
					}
					if(string.IsNullOrEmpty(this.txtMailPassCheck.Text))
					{
						txtMailPassCheck.SetError();
						if(string.IsNullOrEmpty(strErrMsg))
						{
							this.txtMailPassCheck.Focus();
							strErrMsg = string.Format("{0}が未入力です。入力して下さい。", this.lblMailPassCheck.Text);
						}
					}
				}
				if(string.IsNullOrEmpty(txtRecMail.Text))
				{
					txtRecMail.SetError();
					if(string.IsNullOrEmpty(strErrMsg))
					{
						this.txtRecMail.Focus();
						strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblRecMail.Text);
					}
				}

				if(!string.IsNullOrEmpty(strErrMsg))
				{
					tabControl.SelectedTab = tabMail;
                    MessageBox.Show(strErrMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				// パスワード一致チェック
				if(this.chkMailAuthUse.Checked)
				{
					if(!this.txtMailPassword.Text.Equals(this.txtMailPassCheck.Text))
					{
						tabControl.SelectedTab = tabMail;
						txtMailPassword.SetError();
						this.txtMailPassCheck.SetError();
						this.txtMailPassword.Focus();
	                    MessageBox.Show("「パスワード」と「パスワード確認」が一致していません。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}

				// Format checks run only after the required fields pass, so empty addresses are
				// reported as missing, not as malformed.
				if(!CheckMailAddr(txtSenderMail.Text))
				{
					tabControl.SelectedTab = tabMail;
					txtSenderMail.SetError();
					this.txtSenderMail.Focus();
                    MessageBox.Show(string.Format("メールアドレスのフォーマットが正しくありません。\r\nメールアドレス：{0}", this.txtSenderMail.Text), "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				string[] arrMailAddr = null;
				int intLoop = 0;
				arrMailAddr = txtRecMail.Text.Replace(" ", "").Split(';');
				for(intLoop = 0; intLoop <= arrMailAddr.Length - 1; intLoop++)
				{
					if(!CheckMailAddr(arrMailAddr[intLoop]))
					{
						tabControl.SelectedTab = tabMail;
						txtRecMail.SetError();
						this.txtRecMail.Focus();
                        MessageBox.Show(string.Format("メールアドレスのフォーマットが正しくありません。\r\nメールアドレス：{0}", arrMailAddr[intLoop]), "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		///   メールアドレスフォーマットチェック
		/// </summary>
		/// <returns>入力値が正しければTrue</returns>
		private bool CheckMailAddr(string strMail)
		{
			bool blnValid = true;
			System.Net.Mail.MailAddress objMailAddr = null;
			try
			{
				// Validity comes from whether the MailAddress constructor throws. It rejects null,
				// empty and malformed strings, and every exception type is caught as invalid.
				objMailAddr = new System.Net.Mail.MailAddress(strMail);
			}
			catch
			{
				blnValid = false;
			}
			finally
			{
				if(objMailAddr != null)
				{
					objMailAddr = null;
				}
			}
			return blnValid;
		}
		/// <summary>
		///   [ログの設定]タブ入力チェック
		/// </summary>
		/// <returns>入力値が正しければTrue</returns>
		private bool CheckLogTab()
		{
			string strErrMsg = string.Empty;
			// The rules match CheckDefaultTab, applied to the log output folder.
			if(string.IsNullOrEmpty(txtLogOutput.Text))
			{
				strErrMsg = string.Format("{0}が未入力です。入力して下さい。", lblLogOutput.Text);
			}
			else if(!System.IO.Directory.Exists(txtLogOutput.Text))
			{
				strErrMsg =  "指定されたファイル・フォルダが存在しない為、処理を中断致しました。";
			}
			if(!string.IsNullOrEmpty(strErrMsg))
			{
				tabControl.SelectedTab = tabLog;
				txtLogOutput.SetError();
				this.txtLogOutput.Focus();
					MessageBox.Show(strErrMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		/// <summary>
		///   [その他]タブ入力チェック
		/// </summary>
		/// <returns>入力値が正しければTrue</returns>
		private bool CheckEtcTab()
		{
			// Leaving both fields empty passes. The two must match only when either one has text,
			// so a value typed only in the confirmation field also fails.
			if(!string.IsNullOrEmpty(this.txtEnvPass.Text) || !string.IsNullOrEmpty(this.txtEnvPassCheck.Text))
			{
				//パスワード一致チェック
				if(!txtEnvPass.Text.Equals(txtEnvPassCheck.Text))
				{
					tabControl.SelectedTab = tabEtc;
					this.txtEnvPass.Focus();
					MessageBox.Show( "「パスワード」と「パスワード確認」が一致していません。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			return true;
		}

		#endregion
	}
}
