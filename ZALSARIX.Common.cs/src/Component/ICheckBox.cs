/*
 * CheckBox that reports edits to its host form. On each CheckedChanged, when I_IsUpdateObserved is
 * true, it finds the top-level form that implements IPrsInterface, caches it, and sets IsUpdate if
 * the box is enabled. InitializeComponent maps Return and Down to the next control and Up to the
 * previous one. There is no focus or error coloring.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GrapeCity.Win.Editors;

using ZALSARIX.Common.cs.Interface;

namespace ZALSARIX.Common.cs.Component
{
    public class ICheckBox : CheckBox
    {
        /// <summary>
        /// Cached host form; it stays null and is looked up again on each change until a form
        /// implementing the interface is found.
        /// </summary>
        IPrsInterface IPrsInterface;
        GcShortcut gcShortcut;

        // 不要破棄対策
        private System.ComponentModel.Container components = null;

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
        private bool blnIsUpdateObserved = true;

        public ICheckBox()
        {
            // この呼び出しは，コンポーネント デザイナ で必要です。
            InitializeComponent();

            // CheckedChanged fires when code sets Checked as well, so loading a value into an
            // enabled box also counts as an edit.
            CheckedChanged += new System.EventHandler(ICheckedChanged);
        }

        private void ICheckedChanged(object sender, System.EventArgs e)
        {
            // データの編集・更新状態監視
            if (blnIsUpdateObserved)
            {
                if (IPrsInterface == null)
                {
                    Control ctlParent = this.TopLevelControl;
                    if (ctlParent != null)
                    {
                        // Matches only a form that implements IPrsInterface itself, found by full
                        // interface name and then compared by type.
                        if (ctlParent.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(IPrsInterface))
                        {
                            IPrsInterface = (IPrsInterface)ctlParent;
                        }
                    }
                }
                if (IPrsInterface != null)
                {
                    // Only Enabled is checked here; there is no ReadOnly test as in ICharMask.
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
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // gcShortcut was created with components as its container, so disposing components
            // releases it as well.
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcShortcut = new GrapeCity.Win.Editors.GcShortcut(this.components);
            this.SuspendLayout();
            // 
            // ICheckBox
            // 
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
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
            this.ResumeLayout(false);

        }
        #endregion
    }
}
