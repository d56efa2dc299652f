/*
 * Label that draws its own solid one-pixel border in a chosen color instead of using the standard
 * border styles. InitializeComponent turns the built-in border off. While mblnSetBorder is true,
 * OnPaint fills the client area with BackColor and draws the border before the base paint draws
 * the text.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ZALSARIX.Common.cs.Component
{
    /// <summary>
    /// ILabel
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class ILabel : Label
    {
        #region 変数宣言
        /// <summary>
        /// 枠線カラー
        /// </summary>
        public Color mclrBorder = Color.DarkGray;

        /// <summary>
        /// 枠線の設定有無
        /// </summary>
        public bool mblnSetBorder = true;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region プロパティ

        #region 枠線カラー
        /// <summary>
        /// 枠線の色を設定
        /// </summary>
        [Description("枠線の色を設定")]
        [Browsable(true)]
        public Color BorderColor
        {
            get { return mclrBorder; }
            // Read on each paint, so a new color shows on the next repaint.
            set { mclrBorder = value; }
        }
        #endregion

        #region 枠線の設定有無
        /// <summary>
        /// 枠線の設定有無
        /// </summary>
        [Description("枠線の有無を設定(true:枠線の設定する/false:枠線無し)")]
        [Browsable(true)]
        public bool SetBorderBolor
        {
            // Sets mblnSetBorder. When it is false, OnPaint draws nothing extra and the label
            // paints without a border.
            get { return mblnSetBorder; }
            set { mblnSetBorder = value; }
        }
        #endregion

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ILabel()
        {
            InitializeComponent();
        }
        #endregion

        #region OnPaint
        /// <summary>
        /// OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The fill and border use the client area, so a partial repaint still draws the
            // border only around the whole label.
            if (mblnSetBorder == true)
            {
                Rectangle rect = this.ClientRectangle;
                using (SolidBrush brush = new SolidBrush(this.BackColor))
                {
                    // Fills first so the border sits on a solid background.
                    e.Graphics.FillRectangle(brush, rect);
                }
                ControlPaint.DrawBorder(e.Graphics, rect, mclrBorder, ButtonBorderStyle.Solid);
            }
            // Runs in both cases, so the text is drawn on top whether or not the border is.
            base.OnPaint(e);
        }
        #endregion
        
        #region 破棄処理

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container, then the label.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            //枠線非表示
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }
        #endregion
    }
}
