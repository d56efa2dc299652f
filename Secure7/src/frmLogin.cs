/*
 * Modal dialog that compares the typed password with the environment-settings password held in the
 * supplied SysInfo, and reports the outcome through Result. The caller must assign SysInfo before
 * the user can press OK, then read Result once the form closes. Every way of closing except a
 * matching password leaves Result at clsCancel.
 */
using System;
using System.Windows.Forms;
using ZALSARIX.SecureSeven.AppCommon;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// 環境設定ログイン画面
    /// </summary>
    internal class frmLogin : Form
    {
        private SysInfo mSysInfo = null;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>システム情報</summary>
        internal SysInfo SysInfo
        {
            set { mSysInfo = value; }
        }

        /// <summary>ログイン結果（パスワード一致時のみ OK）</summary>
        internal SysConst.EMSG_Return Result { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal frmLogin()
        {
            InitializeComponent();
            // Defaults to cancel so that the close box, the Cancel button and Esc (CancelButton)
            // all count as a failed login.
            this.Result = SysConst.EMSG_Return.clsCancel;
        }

        /// <summary>
        /// 「OK」ボタンClickイベント：環境設定パスワードと照合する
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // string.Equals compares ordinally and is case-sensitive. On a mismatch the dialog
            // stays open with the box cleared and focused for another try.
            if (!this.txtPassword.Text.Equals(mSysInfo.EnvPassword))
            {
                MessageBox.Show("パスワードが違います。", SysConst.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.txtPassword.Clear();
                this.txtPassword.Focus();
                return;
            }
            this.Result = SysConst.EMSG_Return.OK;
            this.Close();
        }

        /// <summary>
        /// 「キャンセル」ボタンClickイベント
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 15);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(70, 16);
            this.lblPassword.Text = "パスワード";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(88, 12);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(180, 19);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(112, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(193, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 80);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "環境設定ログイン";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
