/*
 * List box built on GcListBox that marks the hosting form as updated whenever the selection
 * changes, and shows focus and error states through its back color. ISelectedIndexChanged clears
 * any error first. Then, when observing is on, it looks up the top-level control implementing
 * IPrsInterface once, caches it, and sets IsUpdate if the list is enabled. OnEnter and OnLeave
 * switch between the active color and the window color unless SetError has raised the error flag.
 * That flag lasts until ClearError or the next selection change.
 */
using System;
using System.ComponentModel;
using GrapeCity.Win.Editors;
using System.Windows.Forms;
using System.Drawing;
using ZALSARIX.Common.cs.Interface;

namespace ZALSARIX.Common.cs.Component
{
    /// <summary>
    /// IListBox
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class IListBox: GcListBox
    {
        #region 変数宣言

        /// <summary>
        /// Cached host form. It stays null, and is looked up again on each selection change, until
        /// a top-level control implementing IPrsInterface is found.
        /// </summary>
        private IPrsInterface IPrsInterface;
        private GrapeCity.Win.Editors.GcShortcut gcShortcut;
        /// <summary>
        /// Set by SetError and cleared by ClearError. While it is true, the enter and leave color
        /// changes are skipped.
        /// </summary>
        private bool blnIsError = false;
        /// <summary>
        /// Controls whether ISelectedIndexChanged marks the form as updated.
        /// </summary>
        private bool blnIsUpdateObserved = true;
        Color clrActiveBackColor = Color.Honeydew;
        Color clrErrorBackColor = Color.LightPink;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IListBox()
        {
            InitializeComponent();

            // InitializeComponent runs before this handler is attached, so any selection change
            // during setup does not mark the form.
            this.SelectedIndexChanged += new EventHandler(ISelectedIndexChanged);
        }
        #endregion

        #region SelectedIndexChanged
        private void ISelectedIndexChanged(object sender, EventArgs e)
        {
            // A new selection always removes the error color, even when observing is off.
            ClearError();
            #region 更新監視
            if (blnIsUpdateObserved)
            {
                #region IPrsインターフェースの生成
                if (IPrsInterface == null)
                {
                    // Null until the list is placed on a form, so early selections set no flag.
                    Control trlControl = this.TopLevelControl;
                    if (trlControl != null)
                    {
                        // Matched by full name, then compared with the compiled interface type.
                        if (trlControl.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(IPrsInterface))
                        {
                            IPrsInterface = (IPrsInterface)trlControl;
                        }
                    }
                }
                #endregion
                #region データ変更を検出
                if (IPrsInterface != null)
                {
                    // Only Enabled is checked before marking the form, so no read-only state is
                    // considered here.
                    if (this.Enabled)
                    {
                        IPrsInterface.IsUpdate = true;
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region プロパティ

        #region データ編集監視

        /// <summary>
        /// データ編集監視の有無を取得または設定
        /// </summary>
        [Description("データ編集監視の有無を取得または設定")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool I_IsUpdateObserved
        {
            get { return blnIsUpdateObserved; }
            set { blnIsUpdateObserved = value; }
        }
        #endregion

        #region 選択時の背景色

        /// <summary>
        /// フォーカス時の背景色を取得または設定
        /// </summary>
        [Description("フォーカス時の背景色を取得または設定")]
        [Browsable(true)]
        public Color I_ActiveBackColor
        {
            get { return clrActiveBackColor; }
            set { clrActiveBackColor = value; }
        }
        #endregion

        #region エラー時の背景色

        /// <summary>
        /// エラー設定時の背景色を取得または設定
        /// </summary>
        [Description("エラー設定時の背景色を取得または設定")]
        [Browsable(true)]
        public Color I_ErrorBackColor
        {
            get { return clrErrorBackColor; }
            set { clrErrorBackColor = value; }
        }
        #endregion

        #endregion

        #region OnEnter
        /// <summary>
        /// OnEnter
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            // Entering keeps the error color if SetError was called.
            if (!blnIsError)
            {
                this.BackColor = clrActiveBackColor;
            }
            base.OnEnter(e);
        }
        #endregion

        #region OnLeave
        /// <summary>
        /// OnLeave
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            // The window color returns only when there is no error, so an error color stays after
            // focus leaves.
            if (!blnIsError)
            {
                this.BackColor = SystemColors.Window;
            }
            // The base leave handling is skipped while the control is being disposed.
            if (!this.Disposing)
            {
                base.OnLeave(e);
            }
        }
        #endregion

        #region エラー設定

        /// <summary>
        /// エラーを設定する。
        /// </summary>
        [Description("エラーを設定する。")]
        public void SetError()
        {
            // The error color persists until ClearError or the next selection change.
            blnIsError = true;
            this.BackColor = clrErrorBackColor;
        }

        #endregion

        #region エラー解除

        /// <summary>
        /// エラーを解除する。
        /// </summary>
        [Description("エラーを解除する。")]
        public void ClearError()
        {
            blnIsError = false;
            // Focus decides whether the active color or the window color replaces the error color.
            if (this.Focused)
            {
                this.BackColor = clrActiveBackColor;
            }
            else
            {
                this.BackColor = SystemColors.Window;
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns gcShortcut, then the base list box.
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
			this.gcShortcut = new GrapeCity.Win.Editors.GcShortcut(this.components);
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// InputMan
			// 
			this.DisabledItemStyle.ForeColor = System.Drawing.Color.DimGray;
			this.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ListHeaderPane.AutoHeight = false;
			this.ListHeaderPane.Visible = false;
			this.gcShortcut.SetShortcuts(this, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
            System.Windows.Forms.Keys.Return}, new object[] {
            this.gcShortcut}, new string[] {
            "NextControl"}));
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

        }
        #endregion
    }
}
