/*
 * A time-span editor, built on the base editor control, with the same state coloring and edit
 * tracking as the multiline text box. A text change clears the error color. If observation is on
 * and the control is enabled and writable, it also sets IsUpdate on the top-level form when that
 * form implements IPrsInterface, and the form is cached after the first lookup that succeeds.
 * InitializeComponent starts with no value, turns spinning off, highlights all text and binds the
 * Return key to the NextControl action of gcShortcut.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.Win.Editors;
using ZALSARIX.Common.cs.Interface;

namespace ZALSARIX.Common.cs.Component
{
    /// <summary>
    /// I_TimeSpan製品クラス。
    /// </summary>
    /// <remarks>
    /// 更新履歴 : 2018/05/24 新規作成。
    /// </remarks>
    [LicenseProvider(typeof(System.ComponentModel.LicenseProvider))]
    public class ITimeSpan : GcTimeSpan
    {
        #region インスタンス変数

        /// <summary>
        /// Form that receives IsUpdate. It stays null until a text change finds a top-level control
        /// implementing IPrsInterface, and it is kept from then on.
        /// </summary>
        private IPrsInterface IPrsInterface;

        /// <summary>
        /// Holds the Return-key binding set up in InitializeComponent. It is owned by components
        /// and is disposed with it.
        /// </summary>
        private GrapeCity.Win.Editors.GcShortcut gcShortcut;

        #endregion

        #region プロパティ

        [
        Browsable(true),
        DefaultValue(true),
        Description("データ編集監視の有無を取得または設定")
        ]
        public bool I_IsUpdateObserved
        {
            get
            {
                return this.blnIsUpdateObserved;
            }
            set
            {
                this.blnIsUpdateObserved = value;
            }
        }

        [
        Description("フォーカス時の背景色を取得または設定"),
        Browsable(true)
        ]
        public Color I_ActiveBackColor
        {
            get
            {
                return this.clrActiveBackColor;
            }
            set
            {
                this.clrActiveBackColor = value;
            }
        }

        [
        Description("エラー設定時の背景色を取得または設定"),
        Browsable(true)
        ]
        public Color I_ErrorBackColor
        {
            get
            {
                return this.clrErrorBackColor;
            }
            set
            {
                this.clrErrorBackColor = value;
            }
        }

        #endregion

        #region フィールド

        private bool blnIsUpdateObserved = true;

        private Color clrActiveBackColor = Color.Honeydew;
        private Color clrErrorBackColor = Color.LightPink;

        /// <summary>
        /// Set by SetError and cleared by ClearError. While it is true, OnEnter and OnLeave do not
        /// repaint the background.
        /// </summary>
        private bool blnIsError = false;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        /// <remarks>
        /// 更新履歴 : 2018/11/28 新規作成。
        /// </remarks>
        public ITimeSpan()
        {
            this.InitializeComponent();
            // InitializeComponent sets Value to null before this subscription, so that first
            // assignment never clears an error or marks the form edited.
            this.TextChanged += this.ITextChanged;
        }

        /// <summary>
        /// デザイナで使用する新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="container"></param>
        /// <remarks>
        /// 更新履歴 : 2018/09/05 新規作成。
        /// </remarks>
        public ITimeSpan(System.ComponentModel.IContainer container) : base(container)
        {
            // Registers this control with the designer container so that the container disposes
            // it. A null container throws here before any initialization.
            container.Add(this);

            this.InitializeComponent();
            // The same order as the parameterless constructor: the handler is attached only after
            // the designer settings are applied.
            this.TextChanged += this.ITextChanged;

        }

        #endregion

        #region テキスト変更イベントハンドラ

        /// <summary>
        /// テキストが変更された時のイベントハンドラ。
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">イベントデータ</param>
        /// <remarks>
        /// 更新履歴 : 2017/08/22 新規作成。
        /// </remarks>
        private void ITextChanged(object sender, EventArgs e)
        {
            // Every change, whether typed or assigned in code, clears the error first, so SetError
            // must follow any Value assignment.
            this.ClearError();

            if (this.blnIsUpdateObserved)
            {
                // While no form is cached, each change retries the lookup, since TopLevelControl
                // is null before the control is placed on a form.
                if (this.IPrsInterface == null)
                {
                    Control paren = this.TopLevelControl;
                    if (paren != null)
                    {
                        // The interface is matched by its full name and then compared with the
                        // loaded IPrsInterface type before the cast.
                        if (paren.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(IPrsInterface))
                        {
                            this.IPrsInterface = (IPrsInterface)paren;
                        }
                    }
                }

                if (this.IPrsInterface != null)
                {
                    // Disabled or read-only editors never mark the form as edited, even when their
                    // value changes in code.
                    if (this.Enabled)
                    {
                        if (!this.ReadOnly)
                        {
                            this.IPrsInterface.IsUpdate = true;
                        }
                    }
                }
            }
        }

        #endregion

        #region イベントメソッド

        protected override void OnEnter(EventArgs e)
        {
            if (!this.blnIsError)
            {
                this.BackColor = this.clrActiveBackColor;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!this.blnIsError)
            {
                this.BackColor = System.Drawing.SystemColors.Window;
            }
            // base.OnLeave is skipped while disposing, so Leave handlers do not run during
            // teardown.
            if (!this.Disposing)
            {
                base.OnLeave(e);
            }
        }

        #endregion

        #region エラー設定

        [
        Description("エラーを設定する。")
        ]
        public void SetError()
        {
            this.blnIsError = true;
            this.BackColor = this.clrErrorBackColor;
        }

        [
        Description("エラーを解除する。")
        ]
        public void ClearError()
        {
            this.blnIsError = false;
            // Focus decides which of the two non-error colors comes back, the same choice OnEnter
            // and OnLeave make.
            if (this.Focused)
            {
                this.BackColor = this.clrActiveBackColor;
            }
            else
            {
                this.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        #endregion

        #region コンポーネント

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定します。false を指定した場合はアンマネージ
        /// リソースのみ破棄されます</param>
        protected override void Dispose(bool disposing)
        {
            // components owns gcShortcut, and it is null only if InitializeComponent never ran.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcShortcut = new GrapeCity.Win.Editors.GcShortcut(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ITimeSpan
            // 
            this.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.DisabledForeColor = System.Drawing.Color.DimGray;
            this.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut.SetShortcuts(this, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
            System.Windows.Forms.Keys.Return}, new object[] {
            this.gcShortcut}, new string[] {
            "NextControl"}));
            this.Size = new System.Drawing.Size(90, 24);
            this.Value = null;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.Spin.AllowSpin = false;
            this.Spin.Increment = 0;
            this.HighlightText = GrapeCity.Win.Editors.HighlightText.All;

        }

        #endregion
    }
}
