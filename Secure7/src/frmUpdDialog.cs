/*
 * Overwrite-confirmation dialog offering rename, skip, overwrite-all and cancel. The caller passes
 * in the message, folder and proposed file name, shows the form, then reads Result, and reads
 * FileName for a rename. The file name box stays editable, so FileName returns whatever the user
 * typed.
 */
using System;
using System.Windows.Forms;
using ZALSARIX.SecureSeven.AppCommon;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// 上書き確認画面
    /// </summary>
    internal class frmUpdDialog : Form
    {
        private Label lblMessage;
        private Label lblOutputDir;
        private TextBox txtFileName;
        private Button btnReNm;
        private Button btnNo;
        private Button btnUpdateAll;
        private Button btnCancel;

        /// <summary>
        /// 選択結果（閉じた場合はキャンセル）
        /// </summary>
        internal SysConst.EMSG_Return Result { get; private set; }

        /// <summary>
        /// 出力ファイル名（別名で保存の場合は変更後の名前）
        /// </summary>
        internal string FileName
        {
            get { return this.txtFileName.Text; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="outputDir">出力先フォルダ</param>
        /// <param name="fileName">出力ファイル名</param>
        internal frmUpdDialog(string message, string outputDir, string fileName)
        {
            InitializeComponent();
            // Closing with the title-bar close box never reaches btnResult_Click, so this default
            // makes that case count as cancel.
            this.Result = SysConst.EMSG_Return.clsCancel;
            this.lblMessage.Text = message;
            this.lblOutputDir.Text = outputDir;
            this.txtFileName.Text = fileName;
        }

        /// <summary>
        /// 各ボタンClickイベント（ボタンの Tag に戻り値を持つ）
        /// </summary>
        private void btnResult_Click(object sender, EventArgs e)
        {
            // Each button's Tag holds its EMSG_Return value, set in InitializeComponent, so this
            // one handler serves all four buttons. A new button must get a Tag of that enum type,
            // or the unboxing cast throws. Esc clicks btnCancel and so yields clsCancel.
            this.Result = (SysConst.EMSG_Return)((Button)sender).Tag;
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblOutputDir = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.btnReNm = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnUpdateAll = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(396, 20);
            // 
            // lblOutputDir
            // 
            this.lblOutputDir.Location = new System.Drawing.Point(12, 38);
            this.lblOutputDir.Name = "lblOutputDir";
            this.lblOutputDir.Size = new System.Drawing.Size(396, 20);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(12, 62);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(396, 19);
            this.txtFileName.TabIndex = 0;
            // 
            // btnReNm
            // 
            this.btnReNm.Location = new System.Drawing.Point(12, 96);
            this.btnReNm.Name = "btnReNm";
            this.btnReNm.Size = new System.Drawing.Size(93, 23);
            this.btnReNm.TabIndex = 1;
            this.btnReNm.Tag = SysConst.EMSG_Return.clsReNm;
            this.btnReNm.Text = "別名で保存";
            this.btnReNm.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(113, 96);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(93, 23);
            this.btnNo.TabIndex = 2;
            this.btnNo.Tag = SysConst.EMSG_Return.clsNo;
            this.btnNo.Text = "スキップ";
            this.btnNo.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // btnUpdateAll
            // 
            this.btnUpdateAll.Location = new System.Drawing.Point(214, 96);
            this.btnUpdateAll.Name = "btnUpdateAll";
            this.btnUpdateAll.Size = new System.Drawing.Size(93, 23);
            this.btnUpdateAll.TabIndex = 3;
            this.btnUpdateAll.Tag = SysConst.EMSG_Return.clsUpdateAll;
            this.btnUpdateAll.Text = "すべて上書き";
            this.btnUpdateAll.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(315, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Tag = SysConst.EMSG_Return.clsCancel;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // frmUpdDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 131);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblOutputDir);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.btnReNm);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnUpdateAll);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUpdDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "セキュアセブン";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
