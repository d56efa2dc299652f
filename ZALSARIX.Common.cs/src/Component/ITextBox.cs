using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.Win.Editors;
using ZALSARIX.Common.cs.Interface;

namespace ZALSARIX.Common.cs.Component
{
    [LicenseProvider(typeof(LicenseProvider))]
	public class ITextBox : GcTextBox
	{
      private bool blnIsUpdateObserved = true;
      private Color clrActiveBackColor = Color.Honeydew;
      private Color clrErrorBackColor = Color.LightPink;
      private bool blnCanDispDropDown = false;
      private ZALSARIX.Common.cs.Interface.IPrsInterface IPrsInterface;
      private bool blnIsError = false;
      private GrapeCity.Win.Editors.GcShortcut gcShortcut;
      private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// データ編集監視の有無
        /// </summary>
        [Browsable(true)]
        [DefaultValue(true)]
        [Description("データ編集監視の有無を取得または設定")]
        public bool I_IsUpdateObserved
        {
            get { return blnIsUpdateObserved; }
            set { blnIsUpdateObserved = value; }
        }

        /// <summary>
        /// ドロップダウンでのテキストエディットウィンドウ表示
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("ドロップダウンでエディットウィンドウを表示するかどうか設定")]
        public bool I_CanDispDropDown
        {
            get { return blnCanDispDropDown; }
            set { blnCanDispDropDown = value; }
        }

        /// <summary>
        /// フォーカス時の背景色
        /// </summary>
        [Browsable(true)]
        [Description("フォーカス時の背景色を取得または設定")]
        public Color I_ActiveBackColor
        {
            get { return clrActiveBackColor; }
            set { clrActiveBackColor = value; }
        }
        /// <summary>
        /// エラー設定時の背景色
        /// </summary>
        [Browsable(true)]
        [Description("エラー設定時の背景色を取得または設定")]
        public Color I_ErrorBackColor
        {
            get { return clrErrorBackColor; }
            set { clrErrorBackColor = value; }
        }



        public ITextBox()
		{
			InitializeComponent();
			this.TextChanged += ITextChanged;
		}

        private void ITextChanged(object sender, EventArgs e)
        {
            ClearError();
            if (blnIsUpdateObserved)
            {
                if (IPrsInterface == null)
                {
                    Control ctlParentTopLevelControl = this.TopLevelControl;
                    if (ctlParentTopLevelControl != null)
                    {
                        if (ctlParentTopLevelControl.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(ZALSARIX.Common.cs.Interface.IPrsInterface))
                        {
                            IPrsInterface = (ZALSARIX.Common.cs.Interface.IPrsInterface)ctlParentTopLevelControl;
                        }
                    }
                }
                if (IPrsInterface != null)
                {
                    if (this.Enabled && this.ReadOnly == false)
                    {
                        IPrsInterface.IsUpdate = true;
                    }
                }
            }


        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (blnCanDispDropDown == false)
            {
                if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Modifiers == Keys.Alt))
                {
                    e.Handled = true;
                }
            }
            base.OnKeyDown(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            if (blnIsError == false)
            {
                this.BackColor = clrActiveBackColor;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (blnIsError == false)
            {
                this.Text = this.Text.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");   // 改行削除
                this.BackColor = SystemColors.Window;
            }
            if (this.Disposing == false)
            {
                base.OnLeave(e);
            }
        }

        [Description("エラーを設定する。")]
        public void SetError()
        {
            blnIsError = true;
            this.BackColor = clrErrorBackColor;
        }

        [Description("エラーを解除する。")]
        public void ClearError()
        {
            blnIsError = false;
            if (this.Focused)
            {
                this.BackColor = clrActiveBackColor;
            }
            else
            {
                this.BackColor = SystemColors.Window;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcShortcut = new GrapeCity.Win.Editors.GcShortcut(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ITextBox
            // 
            this.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.DisabledForeColor = System.Drawing.Color.DimGray;
            this.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.HighlightText = true;
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Char;
            this.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut.SetShortcuts(this, new GrapeCity.Win.Editors.ShortcutCollection(
                new System.Windows.Forms.Keys[] { System.Windows.Forms.Keys.Return, System.Windows.Forms.Keys.Up, System.Windows.Forms.Keys.Down },
                new object[] { this.gcShortcut, this.gcShortcut, this.gcShortcut },
                new string[] { "NextControl", "PreviousControl", "NextControl" }));
            this.Size = new System.Drawing.Size(120, 24);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
