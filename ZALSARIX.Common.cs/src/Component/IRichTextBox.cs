/*
 * GcRichTextBox with the same focus colour, error colour and change tracking as INumber. Each text
 * change clears the error state. When monitoring is on, it also sets IsUpdate on the top-level
 * form if that form implements IPrsInterface. SetError keeps the error colour through focus
 * changes until ClearError or the next edit.
 */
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
	public class IRichTextBox : GcRichTextBox
	{
		/// <summary>
		/// True by default, which matches the DefaultValue attribute on I_IsUpdateObserved.
		/// </summary>
		private bool blnIsUpdateObserved = true;
        private Color clrActiveBackColor = Color.Honeydew;
        private Color clrErrorBackColor = Color.LightPink;
        /// <summary>
        /// Found on the first monitored edit and then kept. It stays null, and the search repeats,
        /// while the top-level control lacks IPrsInterface.
        /// </summary>
        private ZALSARIX.Common.cs.Interface.IPrsInterface IPrsInterface;
        private bool blnIsError = false;
        private System.ComponentModel.IContainer components = null;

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
        [Description("エラー設定時の背景色を取得または設定")]
        [Browsable(true)]
        public Color I_ErrorBackColor
        {
            get { return clrErrorBackColor; }
            set { clrErrorBackColor = value; }
        }
        /// <summary>
        /// データ編集監視の有無
        /// </summary>
        [Description("データ編集監視の有無を取得または設定")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool I_IsUpdateObserved
        {
            get
            {
                return blnIsUpdateObserved;
            }
            set
            {
                blnIsUpdateObserved = value;
            }
        }

        public IRichTextBox()
		{
			InitializeComponent();
			
			this.TextChanged += ITextChanged;

        }

        public IRichTextBox(IContainer container)
            : base(container)
        {
            container.Add(this);

            InitializeComponent();

            this.TextChanged += ITextChanged;
        }

        private void ITextChanged(object sender, EventArgs e)
        {
            // Runs before the monitoring check, so even unmonitored or code-driven edits drop the
            // error colour.
            ClearError();
            if (blnIsUpdateObserved)
            {
                if (IPrsInterface == null)
                {
                    Control ctlParentTopLevelControl = this.TopLevelControl;
                    if (ctlParentTopLevelControl != null)
                    {
                        // GetInterface finds the interface by full name, and the identity
                        // comparison rejects a same-named type from elsewhere.
                        if (ctlParentTopLevelControl.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(ZALSARIX.Common.cs.Interface.IPrsInterface))
                        {
                            IPrsInterface = (ZALSARIX.Common.cs.Interface.IPrsInterface)ctlParentTopLevelControl;
                        }
                    }
                }
                if (IPrsInterface != null)
                {
                    // Disabled or read-only boxes never flag the form as changed, even when their
                    // text is set by code.
                    if (this.Enabled && this.ReadOnly == false)
                    {
                        IPrsInterface.IsUpdate = true;
                    }
                }
            }

        }

        protected override void OnEnter(EventArgs e)
        {
            // While an error is set, entering keeps the error colour instead of switching to
            // I_ActiveBackColor.
            if(blnIsError==false)
            {
                this.BackColor = clrActiveBackColor;
            }
            base.OnEnter(e);

        }

        protected override void OnLeave(EventArgs e)
        {
            if (blnIsError == false)
            {
                this.BackColor = SystemColors.Window;
            }
            // The base Leave handling is skipped while the control is being disposed.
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
            // Picks the colour from the current focus, so clearing inside the box shows
            // I_ActiveBackColor and clearing elsewhere shows the window colour.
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

        /// <summary>
        /// Only the font is set here. Unlike INumber, no shortcuts or IME mode are configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IRichTextBox
            // 
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ResumeLayout(false);
            this.PerformLayout();
        }

	}
}
