/*
 * A multiline text box, built on the base editor control, that colors its background by state and
 * marks its form as edited. Each text change first clears any error color. Then, when observation
 * is on and the control is enabled and writable, it sets IsUpdate on the top-level form if that
 * form implements IPrsInterface. The form is cached after the first lookup that finds it. OnEnter,
 * OnLeave, SetError and ClearError share the error flag, so the error color stays until ClearError
 * runs or the text changes. Focus changes only switch between the active color and the window
 * color.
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
    /// I_ItextboxML製品クラス。
    /// </summary>
    /// <remarks>
    /// 更新履歴 : 2018/05/24 新規作成。
    /// </remarks>
    [LicenseProvider(typeof(System.ComponentModel.LicenseProvider))]
    public class ITextBoxML : GcTextBox
    {
        #region インスタンス変数

        /// <summary>
        /// Form that receives IsUpdate. It stays null until a text change finds a top-level control
        /// implementing IPrsInterface, and it is never looked up again after that.
        /// </summary>
        private IPrsInterface IPrsInterface;

        /// <summary>
        /// Created in InitializeComponent inside the components container, so Dispose releases it
        /// together with that container.
        /// </summary>
        private GrapeCity.Win.Editors.GcShortcut gcShortcut;

        #endregion

        #region プロパティ

        [
        DefaultValue(true),
        Browsable(true),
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
        Browsable(true),
        Description("フォーカス時の背景色を取得または設定")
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
        Browsable(true),
        Description("エラー設定時の背景色を取得または設定")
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
        /// Set by SetError and cleared by ClearError. While it is true, OnEnter and OnLeave leave
        /// the error color in place.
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
        public ITextBoxML()
        {
            this.InitializeComponent();
            // The handler is attached after InitializeComponent, so no change made during
            // initialization reaches ITextChanged.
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
            // Any change, typed or assigned in code, removes the error color first, so SetError
            // must be called after the text is set or it is lost.
            this.ClearError();

            if (this.blnIsUpdateObserved)
            {
                // While no form is cached, every change retries the lookup, because
                // TopLevelControl is null until the control sits on a form.
                if (this.IPrsInterface == null)
                {
                    Control paren = this.TopLevelControl;
                    if (paren != null)
                    {
                        // The interface is found by its full name and then compared with the
                        // loaded IPrsInterface type, so an unrelated interface with the same name
                        // does not match.
                        if (paren.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(IPrsInterface))
                        {
                            this.IPrsInterface = (IPrsInterface)paren;
                        }
                    }
                }

                if (this.IPrsInterface != null)
                {
                    // Disabled or read-only controls never mark the form as edited, even when
                    // their text is changed in code.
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
            // base.OnLeave is skipped while the control is being disposed, so Leave handlers do
            // not run during teardown.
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
            // Focus decides the restored color, which is the same color OnEnter or OnLeave would
            // have painted without the error.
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
            // I_itextboxML
            // 
            this.DisabledForeColor = System.Drawing.Color.DimGray;
            this.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.HighlightText = true;
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LineSpace = 1;
            this.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Char;
            this.Multiline = true;
            this.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Size = new System.Drawing.Size(120, 24);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
