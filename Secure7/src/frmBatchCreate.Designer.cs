namespace ZALSARIX.SecureSeven.Secure7
{
    partial class frmBatchCreate
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBatchCreate));
			this.txtOutput = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblOutput = new System.Windows.Forms.Label();
			this.btnEncOK = new System.Windows.Forms.Button();
			this.btnEncCancel = new System.Windows.Forms.Button();
			this.btnOutput = new System.Windows.Forms.Button();
			this.chkUpdateFile = new ZALSARIX.Common.cs.Component.ICheckBox();
			((System.ComponentModel.ISupportInitialize)(this.txtOutput)).BeginInit();
			this.SuspendLayout();
			// 
			// btnEncOK
			// 
			this.btnEncOK.Location = new System.Drawing.Point(296, 117);
			this.btnEncOK.Name = "btnEncOK";
			this.btnEncOK.Size = new System.Drawing.Size(75, 23);
			this.btnEncOK.TabIndex = 4;
			this.btnEncOK.Text = "出力";
			this.btnEncOK.UseVisualStyleBackColor = true;
			this.btnEncOK.Click += new System.EventHandler(this.btnEncOK_Click);
			// 
			// btnEncCancel
			// 
			this.btnEncCancel.Location = new System.Drawing.Point(377, 117);
			this.btnEncCancel.Name = "btnEncCancel";
			this.btnEncCancel.Size = new System.Drawing.Size(75, 23);
			this.btnEncCancel.TabIndex = 5;
			this.btnEncCancel.Text = "キャンセル";
			this.btnEncCancel.UseVisualStyleBackColor = true;
			this.btnEncCancel.Click += new System.EventHandler(this.btnEncCancel_Click);
			// 
			// btnOutput
			// 
			this.btnOutput.Location = new System.Drawing.Point(377, 23);
			this.btnOutput.Name = "btnOutput";
			this.btnOutput.Size = new System.Drawing.Size(75, 23);
			this.btnOutput.TabIndex = 2;
			this.btnOutput.TabStop = false;
			this.btnOutput.Text = "参照";
			this.btnOutput.UseVisualStyleBackColor = true;
			this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
			// 
			// txtOutput
			// 
			this.txtOutput.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtOutput.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtOutput.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Flat;
			this.txtOutput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtOutput.HighlightText = true;
			this.txtOutput.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtOutput.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtOutput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtOutput.Location = new System.Drawing.Point(81, 24);
			this.txtOutput.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Char;
			this.txtOutput.Name = "txtOutput";
			this.txtOutput.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtOutput.Size = new System.Drawing.Size(295, 22);
			this.txtOutput.TabIndex = 1;
			// 
			// lblOutput
			// 
			this.lblOutput.AutoSize = true;
			this.lblOutput.Location = new System.Drawing.Point(18, 29);
			this.lblOutput.Name = "lblOutput";
			this.lblOutput.Size = new System.Drawing.Size(57, 12);
			this.lblOutput.TabIndex = 0;
			this.lblOutput.Text = "出力ﾌｧｲﾙ";
			// 
			// chkUpdateFile
			// 
			this.chkUpdateFile.AutoSize = true;
			this.chkUpdateFile.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkUpdateFile.Location = new System.Drawing.Point(20, 69);
			this.chkUpdateFile.Name = "chkUpdateFile";
			this.chkUpdateFile.Size = new System.Drawing.Size(143, 16);
			this.chkUpdateFile.TabIndex = 3;
			this.chkUpdateFile.Text = "ファイル上書きを許可する";
			this.chkUpdateFile.UseVisualStyleBackColor = true;
			// 
			// frmBatchCreate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(464, 152);
			this.Controls.Add(this.chkUpdateFile);
			this.Controls.Add(this.btnOutput);
			this.Controls.Add(this.txtOutput);
			this.Controls.Add(this.lblOutput);
			this.Controls.Add(this.btnEncOK);
			this.Controls.Add(this.btnEncCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmBatchCreate";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "○○バッチ作成";
			this.Load += new System.EventHandler(this.frmBatchCreate_Load);
			this.Shown += new System.EventHandler(this.frmBatchCreate_Shown);
			((System.ComponentModel.ISupportInitialize)(this.txtOutput)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnEncOK;
        private System.Windows.Forms.Button btnEncCancel;
        private System.Windows.Forms.Button btnOutput;
        private ZALSARIX.Common.cs.Component.ITextBox txtOutput;
        private System.Windows.Forms.Label lblOutput;
        private ZALSARIX.Common.cs.Component.ICheckBox chkUpdateFile;
    }
}
