/*
 * Progress window with an overall bar and a per-file bar, which the caller updates through the
 * internal fields, plus a cancel request. Cancel only sets ProcCancel, so the running work must
 * poll it and stop on its own. The form has no control box and never closes itself.
 */
using System;
using System.Windows.Forms;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// 進捗状況画面
    /// </summary>
    internal class frmProgress : Form
    {
        internal ProgressBar prgTotal;
        internal ProgressBar prgFile;
        internal Label lblTotal;
        internal Label lblFile;
        private Button btnCancel;

        /// <summary>
        /// 処理中断の要求（キャンセルボタンで設定、呼出し側で確認・解除）
        /// </summary>
        internal bool ProcCancel { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal frmProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 「キャンセル」ボタンClickイベント
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.ProcCancel = true;
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.lblTotal = new System.Windows.Forms.Label();
            this.prgTotal = new System.Windows.Forms.ProgressBar();
            this.lblFile = new System.Windows.Forms.Label();
            this.prgFile = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new System.Drawing.Point(12, 6);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(376, 16);
            this.lblTotal.Text = "全体(0％)";
            // 
            // prgTotal
            // 
            this.prgTotal.Location = new System.Drawing.Point(12, 24);
            this.prgTotal.Name = "prgTotal";
            this.prgTotal.Size = new System.Drawing.Size(376, 20);
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(12, 50);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(376, 16);
            // 
            // prgFile
            // 
            this.prgFile.Location = new System.Drawing.Point(12, 68);
            this.prgFile.Name = "prgFile";
            this.prgFile.Size = new System.Drawing.Size(376, 20);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(313, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmProgress
            // 
            this.ClientSize = new System.Drawing.Size(400, 120);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.prgTotal);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.prgFile);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Name = "frmProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "処理中";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
