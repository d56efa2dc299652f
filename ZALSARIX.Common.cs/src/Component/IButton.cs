/*
 * Button that highlights itself while focused. Entering records the screen position of its client
 * origin in mfrmX and mfrmY and sets BackColor to I_ActiveBackColor, which is pink by default.
 * Leaving restores ControlLight, the same color that InitializeComponent sets. OnClick adds
 * nothing to the base behaviour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZALSARIX.Common.cs.Component
{
    [LicenseProvider(typeof(LicenseProvider))]
    public class IButton : System.Windows.Forms.Button
    {
        [Description("フォーカス時の背景色を取得または設定")]
        [Browsable(true)]
        public Color I_ActiveBackColor
        {
            set
            {
                clrActiveBackColor = value;
            }
            get
            {
                return clrActiveBackColor;
            }
        }

        /// <summary>
        /// Screen coordinates of the button's client origin, refreshed on every focus entry; they
        /// stay 0 until the first one.
        /// </summary>
        public int mfrmX = 0;
        public int mfrmY = 0;

        private Color clrActiveBackColor = Color.Pink;
        private System.ComponentModel.Container components = null;

        public IButton()
        {
            // この呼び出しは，コンポーネント デザイナ で必要です。
            InitializeComponent();
        }

        /// <summary>
        /// フォーカスを取得したときの処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(System.EventArgs e)
        {
            // 画面上の位置を保持し、背景色を変更する
            System.Drawing.Point p = this.ClientRectangle.Location;
            // ClientRectangle.Location is (0,0), so a button whose client area starts at screen
            // point (300, 200) stores 300 and 200.
            System.Drawing.Point mgrp = this.PointToScreen(p);
            mfrmX = mgrp.X;
            mfrmY = mgrp.Y;
            // Set before base.OnEnter so that Enter handlers already see the highlighted color.
            this.BackColor = clrActiveBackColor;
            base.OnEnter(e);
        }

        /// <summary>
        /// フォーカスを失ったときの処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(System.EventArgs e)
        {
            // 背景色を戻す
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            // The color is reset in every case, but the Leave event is not raised while the button
            // is being disposed.
            if (!this.Disposing)
            {
                base.OnLeave(e);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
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

        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IButton
            //
            this.BackColor = System.Drawing.SystemColors.ControlLight;
            this.UseVisualStyleBackColor = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
