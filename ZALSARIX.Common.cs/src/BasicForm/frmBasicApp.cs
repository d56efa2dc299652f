/*
 * Base form for application screens. It shows a dark top banner with title, machine-name and login
 * labels, and a status bar with a message panel, a progress panel and a clock panel. It implements
 * IPrsInterface so that input controls can find it through TopLevelControl and set IsUpdate when
 * data is edited. When given an owner form, it disables that form once it is shown and enables it
 * again on close. Its window class style removes the Close command, so screens must close
 * themselves in code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;

using ZALSARIX.Common.cs.Interface;

namespace ZALSARIX.Common.cs.BasicForm
{
    public class frmBasicApp : System.Windows.Forms.Form, IPrsInterface
    {
        /// <summary>
        /// Backing flag for IsUpdate; ICharMask, ICheckBox and IComboBox set it to true on edits,
        /// and nothing in this class resets it.
        /// </summary>
        public bool mblnIsUpdate = false;
        /// <summary>
        /// Owner form that is disabled while this form is on screen; it stays null when none is
        /// given.
        /// </summary>
        public Form mfrm = null;
        /// <summary>
        /// Held by the form only so it can be dropped on close.
        /// </summary>
        public SecureSeven.AppCommon.SysInfo mSysInfo = null;
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        public System.Windows.Forms.Label lblPc;
        private System.Windows.Forms.Panel pnlTop;
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.StatusBar stbDown;
        public System.Windows.Forms.StatusBarPanel stpBarPanelMsg;
        private ProgressStatusBarPanel stpBarPanelProgress;
        private DateTimePanel stpBarPanelTime;
        public System.Windows.Forms.Label lblLoginUser;

        /// <summary>
        /// データの更新有無を取得または設定する。
        /// </summary>
        public bool IsUpdate
        {
            get
            {
                return mblnIsUpdate;
            }
            set
            {
                mblnIsUpdate = value;
            }
        }

        /// <summary>
        /// プログレスバーの値を取得または設定する。
        /// </summary>
        public int Panel_ProgressValue
        {
            get
            {
                return stpBarPanelProgress.Value;
            }
            set
            {
                // Goes through ProgressStatusBarPanel.Value, which repaints the bar; on a
                // 150-pixel panel with range 1..100, the value 50 fills (50-1)*150/99 = 74 pixels.
                stpBarPanelProgress.Value = value;
            }
        }

        /// <summary>
        /// システム情報を取得または設定する。
        /// </summary>
        public SecureSeven.AppCommon.SysInfo SysInfo
        {
            get
            {
                return mSysInfo;
            }
            set
            {
                mSysInfo = value;
            }
        }

        public frmBasicApp() : base()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // プログレスバーに描画処理を追加
            stpBarPanelProgress.addDrawEvent(stbDown);
        }

        public frmBasicApp(Form pfrm)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // プログレスバーに描画処理を追加
            stpBarPanelProgress.addDrawEvent(stbDown);

            // With null there is no owner, so the Shown and FormClosed handlers skip enabling and
            // disabling.
            if (pfrm != null)
            {
                mfrm = pfrm;
            }
        }

        private void frmBasicApp_Load(object sender, System.EventArgs e)
        {
            lblPc.Text = System.Environment.MachineName;
            lblLoginUser.Text = "";

            // ラベルの位置調整
            lblTitle.Left = 14;
            // Centers the title in the 50-pixel banner: a 24-pixel label gets Top (50-24)/2 = 13.
            lblTitle.Top = (pnlTop.Height - lblTitle.Height) / 2;

            // ラベルの位置調整
            lblPc.Left = this.Width - lblPc.Width - 10;
            // The PC label is right-aligned 10 pixels in from the form's outer width, then
            // centered vertically like the title.
            lblPc.Top = (pnlTop.Height - lblPc.Height) / 2;
            
            // The login label is placed directly left of the PC label by subtracting both widths;
            // both labels start hidden in the designer.
            lblLoginUser.Left = this.Width - lblPc.Width - lblLoginUser.Width - 10; 
            lblLoginUser.Top = (pnlTop.Height - lblLoginUser.Height) / 2;

            // プロジェクト名を表示する。
            this.Text = "セキュアセブン";

            // メッセージの表示をクリアする。
            stpBarPanelMsg.Text = string.Empty;
        }

        private void frmBasicApp_Shown(object sender, System.EventArgs e)
        {
            if (mfrm != null)
            {
                // Disabling on Shown rather than in the constructor keeps the owner usable until
                // this form is actually visible.
                mfrm.Enabled = false;
            }

            // Forces an immediate repaint of the newly shown form.
            this.Refresh();
        }

        private void frmBasicApp_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if ((mSysInfo != null))
            {
                // Drops the form's reference when it closes.
                mSysInfo = null;
            }

            if (mfrm != null)
            {
                // Gives control back to the owner form that Shown disabled.
                mfrm.Enabled = true;
            }
        }

        protected override CreateParams CreateParams
        {
            [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                // Starts from the base parameters so that only the class style bit is added.
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= 0x0200; // CS_NOCLOSE
                return cp;
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタでこのメソッドの内容を
        /// 変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPc = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblLoginUser = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.stbDown = new System.Windows.Forms.StatusBar();
            this.stpBarPanelMsg = new System.Windows.Forms.StatusBarPanel();
            this.stpBarPanelProgress = new ZALSARIX.Common.cs.BasicForm.ProgressStatusBarPanel();
            this.stpBarPanelTime = new ZALSARIX.Common.cs.BasicForm.DateTimePanel();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stpBarPanelMsg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpBarPanelProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpBarPanelTime)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPc
            // 
            this.lblPc.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPc.ForeColor = System.Drawing.Color.Yellow;
            this.lblPc.Location = new System.Drawing.Point(856, 17);
            this.lblPc.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblPc.Name = "lblPc";
            this.lblPc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblPc.Size = new System.Drawing.Size(144, 20);
            this.lblPc.TabIndex = 3;
            this.lblPc.Text = "PCName";
            this.lblPc.Visible = false;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.DarkBlue;
            this.pnlTop.Controls.Add(this.lblLoginUser);
            this.pnlTop.Controls.Add(this.lblPc);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(5);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1014, 50);
            this.pnlTop.TabIndex = 3;
            // 
            // lblLoginUser
            // 
            this.lblLoginUser.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLoginUser.ForeColor = System.Drawing.Color.Yellow;
            this.lblLoginUser.Location = new System.Drawing.Point(705, 17);
            this.lblLoginUser.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblLoginUser.Name = "lblLoginUser";
            this.lblLoginUser.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblLoginUser.Size = new System.Drawing.Size(144, 20);
            this.lblLoginUser.TabIndex = 4;
            this.lblLoginUser.Text = "LoginUser";
            this.lblLoginUser.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.ForeColor = System.Drawing.Color.Yellow;
            this.lblTitle.Location = new System.Drawing.Point(17, 16);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(481, 24);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "画面名称表示";
            // 
            // stbDown
            // 
            this.stbDown.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.stbDown.Location = new System.Drawing.Point(0, 670);
            this.stbDown.Margin = new System.Windows.Forms.Padding(5);
            this.stbDown.Name = "stbDown";
            this.stbDown.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.stpBarPanelMsg,
            this.stpBarPanelProgress,
            this.stpBarPanelTime});
            this.stbDown.ShowPanels = true;
            this.stbDown.Size = new System.Drawing.Size(1014, 22);
            this.stbDown.TabIndex = 4;
            // 
            // stpBarPanelMsg
            // 
            this.stpBarPanelMsg.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.stpBarPanelMsg.Name = "stpBarPanelMsg";
            this.stpBarPanelMsg.Text = "ここにメッセージを表示してください";
            this.stpBarPanelMsg.Width = 657;
            // 
            // stpBarPanelProgress
            // 
            this.stpBarPanelProgress.ForeColor = System.Drawing.SystemColors.Highlight;
            this.stpBarPanelProgress.MinWidth = 150;
            this.stpBarPanelProgress.Name = "stpBarPanelProgress";
            this.stpBarPanelProgress.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            this.stpBarPanelProgress.Value = 0;
            this.stpBarPanelProgress.Width = 150;
            // 
            // stpBarPanelTime
            // 
            this.stpBarPanelTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.stpBarPanelTime.Format = "yyyy年MM月dd日 HH時mm分";
            this.stpBarPanelTime.Name = "stpBarPanelTime";
            this.stpBarPanelTime.Text = "2015年07月07日 13時17分";
            this.stpBarPanelTime.Width = 190;
            // 
            // frmBasicApp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 692);
            this.Controls.Add(this.stbDown);
            this.Controls.Add(this.pnlTop);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmBasicApp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmBasicApp_FormClosed);
            this.Load += new System.EventHandler(this.frmBasicApp_Load);
            this.Shown += new System.EventHandler(this.frmBasicApp_Shown);
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stpBarPanelMsg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpBarPanelProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stpBarPanelTime)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
