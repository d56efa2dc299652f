/*
 * Combo box built on GcComboBox with the same focus and error background states as ICharMask, with
 * change tracking on SelectedIndexChanged. A selection change clears the error state first. When
 * observation is on and the box is enabled, it then sets IsUpdate on the host form, which is found
 * through TopLevelControl and cached. InitializeComponent maps Return and Down to the next control
 * and Up to the previous one, and measures MaxLength in bytes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GrapeCity.Win.Editors;

using ZALSARIX.Common.cs.Interface;

namespace ZALSARIX.Common.cs.Component
{
    [LicenseProvider(typeof(LicenseProvider))]
    public class IComboBox : GcComboBox
    {
        /// <summary>
        /// Cached host form; it stays null until the box is on a form that implements
        /// IPrsInterface, and the lookup is repeated on each change until then.
        /// </summary>
        IPrsInterface IPrsInterface;
        GcShortcut gcShortcut;
        
        [Description("データ編集監視の有無を取得または設定")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool I_IsUpdateObserved
        {
            set
            {
                blnIsUpdateObserved = value;
            }
            get
            {
                return blnIsUpdateObserved;
            }
        }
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
        [Description("エラー設定時の背景色を取得または設定")]
        [Browsable(true)]
        public Color I_ErrorBackColor
        {
            set
            {
                clrErrorBackColor = value;
            }
            get
            {
                return clrErrorBackColor;
            }
        }

        // 不要破棄対策
        private System.ComponentModel.Container components = null;

        private bool blnIsUpdateObserved = true;
        private Color clrActiveBackColor = Color.Honeydew;
        private Color clrErrorBackColor = Color.LightPink;
        /// <summary>
        /// True between SetError and ClearError; OnEnter and OnLeave keep the error color while it
        /// is set.
        /// </summary>
        private bool blnIsError = false;

        public IComboBox()
        {
            // この呼び出しは，コンポーネント デザイナ で必要です。
            InitializeComponent();

            // SelectedIndexChanged also fires when code changes the selection, for example while
            // loading data.
            SelectedIndexChanged += new System.EventHandler(ISelectedIndexChanged);
        }

        public IComboBox(IContainer container): base(container)
        {
            ///
            /// GcComboBox の Disposeメソッド が
            /// 呼ばれない件に対応したコード
            /// 
            container.Add(this);

            // この呼び出しは，コンポーネント デザイナ で必要です。
            InitializeComponent();

            SelectedIndexChanged += new System.EventHandler(ISelectedIndexChanged);
        }

        /// <summary>
        /// Clearing first means any selection change, by the user or by code, removes the error
        /// color; SetError must follow a programmatic selection.
        /// </summary>
        private void ISelectedIndexChanged(object sender, System.EventArgs e)
        {
            // エラー状態を解除
            ClearError();

            // データの編集・更新状態監視
            if (blnIsUpdateObserved)
            {
                if (IPrsInterface == null)
                {
                    Control ctlParent = this.TopLevelControl;
                    if (ctlParent != null)
                    {
                        // Accepts the top-level form only if GetInterface finds IPrsInterface by
                        // its full name and the result is that same type.
                        if (ctlParent.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(IPrsInterface))
                        {
                            IPrsInterface = (IPrsInterface)ctlParent;
                        }
                    }
                }
                if (IPrsInterface != null)
                {
                    // Only Enabled is checked; unlike ICharMask there is no ReadOnly test.
                    if (this.Enabled)
                    {
                        // 表示モードのみで結果が同じ場合、
                        // -更新モードでEnterしてもIPrsInterface.IsUpdateは更新されない。
                        // -そのため更新モードの初期値で必ず一度通過する必要あり。
                        IPrsInterface.IsUpdate = true;
                    }
                }
            }
        }

        /// <summary>
        /// フォーカスを取得したときの処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            // 背景色を変更（エラー状態ではないとき）
            if (!blnIsError)
            {
                // The error color wins over the focus color while the error flag is set.
                this.BackColor = clrActiveBackColor;
            }
            base.OnEnter(e);
        }

        /// <summary>
        /// フォーカスを失ったときの処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            // 背景色を戻す（エラー状態ではないとき）
            if (!blnIsError)
            {
                // Restores the normal Window color on leave unless an error is shown.
                this.BackColor = SystemColors.Window;
            }

            ///
            /// テキストボックスの初期化で、フォームドアウトが発生し、B-522で落ちる対策
            /// 
            if (!this.Disposing)
            {
                base.OnLeave(e);
            }
        }

        [Description("エラーを設定する。")]
        public void SetError()
        {
            blnIsError = true;
            // Applied at once and kept until ClearError or the next selection change.
            this.BackColor = clrErrorBackColor;
        }

        [Description("エラーを解除する。")]
        public void ClearError()
        {
            blnIsError = false;

            // フォーカスが当たっているかどうかで色を変更する。
            if (Focused)
            {
                // Focus decides the restored color, so clearing while the list has focus matches
                // what OnEnter would set.
                this.BackColor = clrActiveBackColor;
            }
            else
            {
                this.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components also contains gcShortcut, so both are released on explicit disposal.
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
            this.components = new System.ComponentModel.Container();
            this.gcShortcut = new GrapeCity.Win.Editors.GcShortcut(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // IComboBox
            // 
            this.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.DisabledForeColor = System.Drawing.Color.DimGray;
            this.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.HighlightText = true;
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ListDisabledItemStyle.ForeColor = System.Drawing.Color.DimGray;
            this.ListHeaderPane.AutoHeight = false;
            this.ListHeaderPane.Visible = false;
            this.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut.SetShortcuts(this, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
            System.Windows.Forms.Keys.Return,
            System.Windows.Forms.Keys.Up,
            System.Windows.Forms.Keys.Down}, new object[] {
            this.gcShortcut,
            this.gcShortcut,
            this.gcShortcut}, new string[] {
            "NextControl",
            "PreviousControl",
            "NextControl"}));
            this.Size = new System.Drawing.Size(120, 24);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
