/*
 * Sends error notices as plain-text mail over SMTP. Settings come either from write-only
 * properties or from a SysInfo given to the constructor. Send builds a MailMessage from them,
 * renders the body from an ErrorInfo through CreateBody, and delivers it with a new SmtpClient;
 * the client and the message are disposed whether sending succeeds or throws, and any exception
 * still reaches the caller. TestSend runs the same path with a fixed sample record and a subject
 * marked as a test. Dispose only resets the stored settings; the class holds no open connection
 * between calls.
 */
using System;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Text;

namespace ZALSARIX.SecureSeven.AppCommon
{
    /// <summary>
    /// エラー通知メール管理クラス
    /// </summary>
    public class ErrorMail : IDisposable
    {
        /// <summary>
        /// メールタイトル
        /// </summary>
        private const string MAIL_TITLE = @"【セキュアセブン】エラー情報通知";

        #region プロパティ

        /// <summary>
        /// SMTPサーバ設定
        /// </summary>
        private string mstrMailServer = string.Empty;
        public string MailServer
        {
            set { this.mstrMailServer = value; }
        }

        /// <summary>
        /// SMTPポート設定
        /// </summary>
        private int mintPort = 0;
        public int Port
        {
            set { this.mintPort = value; }
        }
        
        /// <summary>
        /// 差出人メール設定
        /// </summary>
        private string mstrFromAddr = string.Empty;
        public string From
        {
            set { this.mstrFromAddr = value; }
        }
        
        /// <summary>
        /// 送信先メール設定
        /// </summary>
        private string[] mstrToAddr = null;
        public string To
        {
            // Spaces are removed and the list is split on ';', so "A; B" becomes {"A", "B"}; a
            // trailing ';' leaves an empty last entry, and MailAddress rejects an empty string
            // when Send runs.
            set { this.mstrToAddr = value.Replace(" ", "").Split(';'); }
        }

        /// <summary>
        /// SMTP-AUTH認証の利用設定
        /// </summary>
        private bool mblnAuthSslUse = false;
        public bool AuthSslUse
        {
            set { this.mblnAuthSslUse = value; }
        }
        
        /// <summary>
        /// SMTP-AUTH認証ユーザー設定
        /// </summary>
        private string mstrMailUser = string.Empty;
        public string User
        {
            set { this.mstrMailUser = value; }
        }
        
        /// <summary>
        /// SMTP-AUTH認証パスワード設定
        /// </summary>
        private string mstrPassword = string.Empty;
        public string Password
        {
            set { this.mstrPassword = value; }
        }
        #endregion プロパティ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ErrorMail()
        {
        }
        /// <summary>
        /// ToMail is split by the same rule as the To setter. User, password and the SSL flag are
        /// copied only when MailAuthUse is on; otherwise the user stays empty, and Send then sets
        /// neither credentials nor SSL.
        /// </summary>
        public ErrorMail(SysInfo sysInfo)
        {
            this.mstrMailServer = sysInfo.MailServer;
            this.mintPort = sysInfo.MailPort;
            this.mstrFromAddr = sysInfo.FromMail;
            this.mstrToAddr = sysInfo.ToMail.Replace(" ", "").Split(';');
            if(sysInfo.MailAuthUse)
            {
                this.mblnAuthSslUse = sysInfo.MailAuthSslUse;
                this.mstrMailUser = sysInfo.MailUser;
                this.mstrPassword = sysInfo.MailPassword;
            }
        }

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        public void Dispose()
        {
            this.mstrMailServer = string.Empty;
            this.mintPort = 0;
            this.mstrFromAddr = string.Empty;
            this.mstrToAddr = null;
            this.mstrMailUser = string.Empty;
            this.mstrPassword = string.Empty;
        }

        /// <summary>
        /// エラー通知メール送信（テスト）
        /// </summary>
        public void TestSend()
        {
            // The sample passes single names, so the test mail shows both file sections, each with
            // one placeholder line, and error code 0.
            ErrorInfo errInfo = new ErrorInfo(
                            "テストメール",
                            "テストメールを送信しました。",
                            "※※入力ファイル※※",
                            "※※出力ファイル※※",
                            0);
            // The test flag changes only the subject line; the body and the delivery path are the
            // same as for a real error.
            this.Send(errInfo, true);
        }

        /// <summary>
        /// エラー通知メール送信
        /// </summary>
        /// <param name="errInfo">エラー情報を格納したオブジェクト</param>
        public void Send(ErrorInfo errInfo, bool blnTest = false)
        {
            System.Net.Mail.MailMessage mailMessage = null;
            System.Net.Mail.SmtpClient smtp = null;

            try
            {
                // The recipient loop walks mstrToAddr, so To or the SysInfo constructor must have
                // set it before Send is called.
                mailMessage = new System.Net.Mail.MailMessage();
                // 差出人を設定
                mailMessage.From = new System.Net.Mail.MailAddress(this.mstrFromAddr);
                // 送信先を作成
                for (int i = 0; i < this.mstrToAddr.Length; ++i)
                {
                    mailMessage.To.Add(new System.Net.Mail.MailAddress(this.mstrToAddr[i]));
                }

                if (blnTest)
                {
                    mailMessage.Subject = @"【セキュアセブン】エラー情報通知 (テスト通知)";
                }
                else
                {
                    mailMessage.Subject = MAIL_TITLE;
                }
                
                mailMessage.Body = this.CreateBody(errInfo);
                // OnFailure asks the server to return a delivery status notice only when delivery
                // fails.
                mailMessage.DeliveryNotificationOptions = System.Net.Mail.DeliveryNotificationOptions.OnFailure;

                smtp = new System.Net.Mail.SmtpClient();
                smtp.Host = this.mstrMailServer;
                smtp.Port = this.mintPort;
                // With a one-millisecond idle time the pooled connection is dropped almost at
                // once, so each Send opens a fresh connection to the server. Mono's SmtpClient has
                // no ServicePoint (it throws NotImplementedException) and never pools connections.
                try { smtp.ServicePoint.MaxIdleTime = 1; } catch (NotImplementedException) { }
                // SSL and credentials depend on the user name, not on AuthSslUse, so setting
                // AuthSslUse without a user has no effect and EnableSsl keeps its default of
                // false.
                if (!string.IsNullOrEmpty(this.mstrMailUser))
                {
                    smtp.EnableSsl = this.mblnAuthSslUse;
                    smtp.Credentials = new System.Net.NetworkCredential(this.mstrMailUser, this.mstrPassword);
                }

                smtp.Send(mailMessage);

            }
            finally
            {
                // The client is disposed before the message, and both are disposed even when Send
                // throws; the finally block does not catch the exception, so it still reaches the
                // caller.
                if (smtp != null) { smtp.Dispose(); smtp = null; }
                if (mailMessage != null) { mailMessage.Dispose(); mailMessage = null; }
            }
        }


        /// <summary>
        /// エラー通知メール：本文作成
        /// </summary>
        /// <param name="errInfo">エラー情報を格納したオブジェクト</param>
        private string CreateBody(ErrorInfo errInfo)
        {
            // Each value line starts with a full-width space as an indent. A file section appears
            // only when its array is non-null, non-empty and has a non-empty first element: {""}
            // omits the section, while {"a", ""} prints two lines, the second one blank.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("バッチ処理中に下記のエラーとなりました。");
            sb.AppendLine("-------------------------------------------------------");
            sb.AppendLine("");
            sb.AppendLine("■ エラー発生時刻");
            sb.AppendLine("　" + errInfo.ErrorDate);
            sb.AppendLine("");
            sb.AppendLine("■ 端末名");
            sb.AppendLine("　" + System.Environment.MachineName);
            sb.AppendLine("");
            sb.AppendLine("■ エラー発生個所");
            sb.AppendLine("　" + errInfo.ErrorPos);
            sb.AppendLine("");
            sb.AppendLine("■ エラー内容");
            sb.AppendLine("　" + errInfo.Content);
            sb.AppendLine("");

            if (errInfo.InputFile != null && errInfo.InputFile.Length > 0 && !string.IsNullOrEmpty(errInfo.InputFile[0]))
            {
                sb.AppendLine("■ エラーファイル情報（入力）");
                for (int i = 0; i < errInfo.InputFile.Length; ++i)
                {
                    sb.AppendLine("　" + errInfo.InputFile[i]);
                }
                sb.AppendLine("");
            }

            if (errInfo.OutputFile != null && errInfo.OutputFile.Length > 0 && !string.IsNullOrEmpty(errInfo.OutputFile[0]))
            {
                sb.AppendLine("■ エラーファイル情報（出力）");
                for (int i = 0; i < errInfo.OutputFile.Length; ++i)
                {
                    sb.AppendLine("　" + errInfo.OutputFile[i]);
                }
                sb.AppendLine("");
            }

            sb.AppendLine("■ エラーコード");
            // The code is printed as a decimal integer, so the TestSend sample shows 0.
            sb.AppendLine("　" + errInfo.ErrorCode);
            return sb.ToString();
        }
    }
}
