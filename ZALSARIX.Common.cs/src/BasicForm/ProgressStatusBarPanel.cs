/*
 * Owner-drawn status-bar panel that paints a horizontal fill proportional to Value between a
 * minimum and a maximum. Setting Value or ForeColor calls Refresh on the parent StatusBar, which
 * raises its DrawItem event. Once stb_DrawItem is attached, by the StatusBar constructor or by
 * addDrawEvent, it fills the left part of the panel bounds in ForeColor. DrawItem only fires for
 * panels with the OwnerDraw style. The StatusBar constructor sets that style; callers of the
 * parameterless constructor must set it themselves, as the designer code in frmBasicApp does.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZALSARIX.Common.cs.BasicForm
{
    /// <summary>
    /// ProgressStatusBarPanel の概要の説明です。
    /// </summary>
    public class ProgressStatusBarPanel : StatusBarPanel
    {
        /// <summary>
        /// The range bounds are public, default to 1 and 100, and are read only at draw time, so a
        /// change shows on the next repaint.
        /// </summary>
        public int mintMinimum;
        public int mintMaximum;
        private int mintValue;
        private System.Drawing.Color mcolForeColor;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// 値を取得または設定する。
        /// </summary>
        public int Value
        {
            get
            {
                return mintValue;
            }
            set
            {
                // The value is stored as given and is interpreted only when the panel is painted.
                mintValue = value;
                // Parent stays null until the panel is added to a StatusBar, so assignments made
                // in the constructors only store the value.
                if (Parent != null)
                {
                    Parent.Refresh();
                }
            }
        }

        /// <summary>
        /// 前景色を取得または設定する。
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get
            {
                return mcolForeColor;
            }
            set
            {
                mcolForeColor = value;
                if (Parent != null)
                {
                    Parent.Refresh();
                }
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public ProgressStatusBarPanel()
            : base()
        {
            //
            // Windows フォーム デザイナ サポートに必要
            //
            InitializeComponent();

            // This goes through the property, but Parent is still null here, so nothing is
            // repainted yet.
            ForeColor = SystemColors.Highlight;
            mintMinimum = 1;
            mintMaximum = 100;
            Value = 0;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public ProgressStatusBarPanel(StatusBar pstb)
            : base()
        {
            Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
            ForeColor = SystemColors.Highlight;
            mintMinimum = 1;
            mintMaximum = 100;
            Value = 0;
            // Subscribes the draw handler to the given bar; the handler ignores DrawItem events
            // raised for other panels.
            pstb.DrawItem += new StatusBarDrawItemEventHandler(stb_DrawItem);
        }

        /// <summary>
        /// コントロールへ描画処理を追加
        /// </summary>
        /// <param name="pstb"></param>
        public void addDrawEvent(StatusBar pstb)
        {
            // Used after the parameterless constructor to hook drawing to a bar; each call adds
            // one more subscription.
            pstb.DrawItem += new StatusBarDrawItemEventHandler(stb_DrawItem);
        }

        /// <summary>
        /// プログレスバーの描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="stbdevent"></param>
        private void stb_DrawItem(object sender, StatusBarDrawItemEventArgs stbdevent)
        {
            // A status bar raises DrawItem for each of its owner-drawn panels, so this reference
            // check limits the handler to its own panel.
            if (stbdevent.Panel == this)
            {
                // Width scales Value minus Minimum against the span Maximum minus Minimum; with the
                // defaults 1 and 100, Value 1 is empty and Value 100 fills the panel.
                int intWidth = (int)((double)(Value - mintMinimum) * stbdevent.Bounds.Width / (mintMaximum - mintMinimum));
                // A new brush is made for each paint and disposed right after the fill.
                Brush brushForeColor = new SolidBrush(ForeColor);
                stbdevent.Graphics.FillRectangle(brushForeColor, stbdevent.Bounds.X, stbdevent.Bounds.Y,
                                       intWidth, stbdevent.Bounds.Height);
                brushForeColor.Dispose();
            }
        }

        /// <summary>
        /// リソースの廃棄
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components only holds the container made in InitializeComponent, and it is released
            // on explicit disposal only.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナの生成したコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }

}
