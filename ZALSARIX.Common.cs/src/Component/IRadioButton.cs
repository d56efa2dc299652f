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
    public class IRadioButton : RadioButton
    {

        private bool blnIsUpdateObserved = true;
        private ZALSARIX.Common.cs.Interface.IPrsInterface IPrsInterface;
        private GrapeCity.Win.Editors.GcShortcut gcShortcut;
        private System.ComponentModel.IContainer components = null;
        [Description("データ編集監視の有無を取得または設定")]
        [Browsable(true)]
        [DefaultValue(true)]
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

        public IRadioButton()
        {
            InitializeComponent();
            CheckedChanged += ICheckedChanged;
        }

        private void ICheckedChanged(object sender, EventArgs e)
        {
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
                    if (this.Enabled)
                    {
                        IPrsInterface.IsUpdate = true;
                    }
                }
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
            this.SuspendLayout();
            // 
            // IRadioButton
            // 
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gcShortcut.SetShortcuts(this, new GrapeCity.Win.Editors.ShortcutCollection(
                new System.Windows.Forms.Keys[] { System.Windows.Forms.Keys.Return, System.Windows.Forms.Keys.Up, System.Windows.Forms.Keys.Down },
                new object[] { this.gcShortcut, this.gcShortcut, this.gcShortcut },
                new string[] { "NextControl", "PreviousControl", "NextControl" }));
            this.TabStop = true;
            this.ResumeLayout(false);
        }
    }

}
