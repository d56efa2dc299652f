/*
 * About box that takes the product name and version text from AssemblyUtils.GetAssemblyInfo. It
 * shows either the serial number or an evaluation-edition label, depending on the constructor
 * argument.
 */
using System;
using System.Windows.Forms;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// バージョン情報画面
    /// </summary>
    internal class frmVersion : Form
    {
        private Label lblProduct;
        private Label lblVersion;
        private Label lblSerialNo;
        private Button btnOK;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serialNo">シリアルNo（空の場合は評価版）</param>
        internal frmVersion(string serialNo)
        {
            InitializeComponent();
            this.lblProduct.Text = AssemblyUtils.GetAssemblyInfo(AssemblyUtils.EAssembly.Product);
            this.lblVersion.Text = "バージョン " + AssemblyUtils.GetAssemblyInfo(AssemblyUtils.EAssembly.Version);
            // Null and empty both count as evaluation and show 評価版. Any other value, for example
            // "A1", shows "シリアルNo A1".
            this.lblSerialNo.Text = string.IsNullOrEmpty(serialNo) ? "評価版" : "シリアルNo " + serialNo;
        }

        /// <summary>
        /// 「OK」ボタンClickイベント
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblSerialNo = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.lblProduct.Location = new System.Drawing.Point(12, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(276, 22);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 42);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(276, 16);
            // 
            // lblSerialNo
            // 
            this.lblSerialNo.Location = new System.Drawing.Point(12, 64);
            this.lblSerialNo.Name = "lblSerialNo";
            this.lblSerialNo.Size = new System.Drawing.Size(276, 16);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(213, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmVersion
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(300, 125);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblSerialNo);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVersion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
