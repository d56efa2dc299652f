namespace ZALSARIX.SecureSeven.Secure7
{
    partial class frmSecure7
    {
        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region フォームデザイナで生成されたコード

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSecure7));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEnviroment = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.tabCode = new System.Windows.Forms.TabControl();
            this.tabCodeEnc = new System.Windows.Forms.TabPage();
            this.btnEncBatch = new System.Windows.Forms.Button();
            this.pnlEncCompMode = new System.Windows.Forms.Panel();
            this.optEncSpeedComp = new ZALSARIX.Common.cs.Component.IRadioButton();
            this.optEncHighComp = new ZALSARIX.Common.cs.Component.IRadioButton();
            this.btnEncOK = new System.Windows.Forms.Button();
            this.btnEncCancel = new System.Windows.Forms.Button();
            this.chkEncArchive = new ZALSARIX.Common.cs.Component.ICheckBox();
            this.chkEncDelete = new ZALSARIX.Common.cs.Component.ICheckBox();
            this.grpEncKey = new System.Windows.Forms.GroupBox();
            this.cboEncKey = new ZALSARIX.Common.cs.Component.IComboBox(this.components);
            this.dropDownButton1 = new GrapeCity.Win.Editors.DropDownButton();
            this.pnlEncKeySel = new System.Windows.Forms.Panel();
            this.optEncHand = new ZALSARIX.Common.cs.Component.IRadioButton();
            this.optEncKey = new ZALSARIX.Common.cs.Component.IRadioButton();
            this.lblEncConfirm = new System.Windows.Forms.Label();
            this.txtEncConfirm = new ZALSARIX.Common.cs.Component.ITextBox();
            this.txtEncHand = new ZALSARIX.Common.cs.Component.ITextBox();
            this.grpEncPath = new System.Windows.Forms.GroupBox();
            this.btnEncOutputDir = new System.Windows.Forms.Button();
            this.btnEncInputDir = new System.Windows.Forms.Button();
            this.btnEncInputFile = new System.Windows.Forms.Button();
            this.txtEncOutput = new ZALSARIX.Common.cs.Component.ITextBox();
            this.lblEncOutput = new System.Windows.Forms.Label();
            this.txtEncInput = new ZALSARIX.Common.cs.Component.ITextBox();
            this.lblEncInput = new System.Windows.Forms.Label();
            this.tabCodeDec = new System.Windows.Forms.TabPage();
            this.btnDecBatch = new System.Windows.Forms.Button();
            this.btnDecOK = new System.Windows.Forms.Button();
            this.btnDecCancel = new System.Windows.Forms.Button();
            this.chkDecDelete = new ZALSARIX.Common.cs.Component.ICheckBox();
            this.grpDecKey = new System.Windows.Forms.GroupBox();
            this.cboDecKey = new ZALSARIX.Common.cs.Component.IComboBox(this.components);
            this.dropDownButton2 = new GrapeCity.Win.Editors.DropDownButton();
            this.pnlDecKeySel = new System.Windows.Forms.Panel();
            this.lblDecHand = new System.Windows.Forms.Label();
            this.optDecHand = new ZALSARIX.Common.cs.Component.IRadioButton();
            this.optDecKey = new ZALSARIX.Common.cs.Component.IRadioButton();
            this.lblDecConfirm = new System.Windows.Forms.Label();
            this.txtDecConfirm = new ZALSARIX.Common.cs.Component.ITextBox();
            this.txtDecHand = new ZALSARIX.Common.cs.Component.ITextBox();
            this.grpDecPath = new System.Windows.Forms.GroupBox();
            this.btnDecOutputDir = new System.Windows.Forms.Button();
            this.btnDecInputDir = new System.Windows.Forms.Button();
            this.btnDecInputFile = new System.Windows.Forms.Button();
            this.txtDecOutput = new ZALSARIX.Common.cs.Component.ITextBox();
            this.lblDecOutput = new System.Windows.Forms.Label();
            this.txtDecInput = new ZALSARIX.Common.cs.Component.ITextBox();
            this.lblDecInput = new System.Windows.Forms.Label();
            this.gcShortcut1 = new GrapeCity.Win.Editors.GcShortcut(this.components);
            this.menuStrip.SuspendLayout();
            this.tabCode.SuspendLayout();
            this.tabCodeEnc.SuspendLayout();
            this.pnlEncCompMode.SuspendLayout();
            this.grpEncKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboEncKey)).BeginInit();
            this.pnlEncKeySel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncHand)).BeginInit();
            this.grpEncPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncInput)).BeginInit();
            this.tabCodeDec.SuspendLayout();
            this.grpDecKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboDecKey)).BeginInit();
            this.pnlDecKeySel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecConfirm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecHand)).BeginInit();
            this.grpDecPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecInput)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuConfig,
            this.menuHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip.Size = new System.Drawing.Size(604, 26);
            this.menuStrip.TabIndex = 3;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuConfig
            // 
            this.menuConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEnviroment});
            this.menuConfig.Name = "menuConfig";
            this.menuConfig.Size = new System.Drawing.Size(62, 22);
            this.menuConfig.Text = "設定(&S)";
            // 
            // menuEnviroment
            // 
            this.menuEnviroment.Name = "menuEnviroment";
            this.menuEnviroment.Size = new System.Drawing.Size(142, 22);
            this.menuEnviroment.Text = "環境設定(&S)";
            this.menuEnviroment.Click += new System.EventHandler(this.menuEnviroment_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuManual,
            this.menuVersion});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(75, 22);
            this.menuHelp.Text = "ヘルプ(&H)";
            // 
            // menuManual
            // 
            this.menuManual.Name = "menuManual";
            this.menuManual.Size = new System.Drawing.Size(178, 22);
            this.menuManual.Text = "取扱説明書(&T)";
            this.menuManual.Click += new System.EventHandler(this.menuManual_Click);
            // 
            // menuVersion
            // 
            this.menuVersion.Name = "menuVersion";
            this.menuVersion.Size = new System.Drawing.Size(178, 22);
            this.menuVersion.Text = "バージョン情報(&V)";
            this.menuVersion.Click += new System.EventHandler(this.menuVersion_Click);
            // 
            // tabCode
            // 
            this.tabCode.Controls.Add(this.tabCodeEnc);
            this.tabCode.Controls.Add(this.tabCodeDec);
            this.tabCode.Location = new System.Drawing.Point(12, 36);
            this.tabCode.Name = "tabCode";
            this.tabCode.SelectedIndex = 0;
            this.tabCode.Size = new System.Drawing.Size(580, 292);
            this.tabCode.TabIndex = 0;
            // 
            // tabCodeEnc
            // 
            this.tabCodeEnc.Controls.Add(this.btnEncBatch);
            this.tabCodeEnc.Controls.Add(this.pnlEncCompMode);
            this.tabCodeEnc.Controls.Add(this.btnEncOK);
            this.tabCodeEnc.Controls.Add(this.btnEncCancel);
            this.tabCodeEnc.Controls.Add(this.chkEncArchive);
            this.tabCodeEnc.Controls.Add(this.chkEncDelete);
            this.tabCodeEnc.Controls.Add(this.grpEncKey);
            this.tabCodeEnc.Controls.Add(this.grpEncPath);
            this.tabCodeEnc.Location = new System.Drawing.Point(4, 22);
            this.tabCodeEnc.Name = "tabCodeEnc";
            this.tabCodeEnc.Padding = new System.Windows.Forms.Padding(3);
            this.tabCodeEnc.Size = new System.Drawing.Size(572, 266);
            this.tabCodeEnc.TabIndex = 0;
            this.tabCodeEnc.Text = "暗号";
            this.tabCodeEnc.UseVisualStyleBackColor = true;
            // 
            // btnEncBatch
            // 
            this.btnEncBatch.Location = new System.Drawing.Point(394, 213);
            this.btnEncBatch.Name = "btnEncBatch";
            this.btnEncBatch.Size = new System.Drawing.Size(75, 23);
            this.btnEncBatch.TabIndex = 6;
            this.btnEncBatch.Text = "ﾊﾞｯﾁ作成";
            this.btnEncBatch.UseVisualStyleBackColor = true;
            this.btnEncBatch.Click += new System.EventHandler(this.btnEncBatch_Click);
            // 
            // pnlEncCompMode
            // 
            this.pnlEncCompMode.Controls.Add(this.optEncSpeedComp);
            this.pnlEncCompMode.Controls.Add(this.optEncHighComp);
            this.pnlEncCompMode.Location = new System.Drawing.Point(84, 234);
            this.pnlEncCompMode.Name = "pnlEncCompMode";
            this.pnlEncCompMode.Size = new System.Drawing.Size(188, 24);
            this.pnlEncCompMode.TabIndex = 4;
            // 
            // optEncSpeedComp
            // 
            this.optEncSpeedComp.AutoSize = true;
            this.optEncSpeedComp.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.optEncSpeedComp.Location = new System.Drawing.Point(92, 4);
            this.optEncSpeedComp.Name = "optEncSpeedComp";
            this.optEncSpeedComp.Size = new System.Drawing.Size(71, 16);
            this.optEncSpeedComp.TabIndex = 1;
            this.optEncSpeedComp.TabStop = true;
            this.optEncSpeedComp.Text = "速度優先";
            this.optEncSpeedComp.UseVisualStyleBackColor = true;
            // 
            // optEncHighComp
            // 
            this.optEncHighComp.AutoSize = true;
            this.optEncHighComp.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.optEncHighComp.Location = new System.Drawing.Point(3, 4);
            this.optEncHighComp.Name = "optEncHighComp";
            this.optEncHighComp.Size = new System.Drawing.Size(83, 16);
            this.optEncHighComp.TabIndex = 0;
            this.optEncHighComp.TabStop = true;
            this.optEncHighComp.Text = "圧縮率優先";
            this.optEncHighComp.UseVisualStyleBackColor = true;
            // 
            // btnEncOK
            // 
            this.btnEncOK.Location = new System.Drawing.Point(315, 213);
            this.btnEncOK.Name = "btnEncOK";
            this.btnEncOK.Size = new System.Drawing.Size(75, 23);
            this.btnEncOK.TabIndex = 5;
            this.btnEncOK.Text = "OK";
            this.btnEncOK.UseVisualStyleBackColor = true;
            this.btnEncOK.Click += new System.EventHandler(this.btnEncOK_Click);
            // 
            // btnEncCancel
            // 
            this.btnEncCancel.Location = new System.Drawing.Point(473, 213);
            this.btnEncCancel.Name = "btnEncCancel";
            this.btnEncCancel.Size = new System.Drawing.Size(75, 23);
            this.btnEncCancel.TabIndex = 7;
            this.btnEncCancel.Text = "キャンセル";
            this.btnEncCancel.UseVisualStyleBackColor = true;
            this.btnEncCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkEncArchive
            // 
            this.chkEncArchive.AutoSize = true;
            this.chkEncArchive.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkEncArchive.Location = new System.Drawing.Point(11, 239);
            this.chkEncArchive.Name = "chkEncArchive";
            this.chkEncArchive.Size = new System.Drawing.Size(67, 16);
            this.chkEncArchive.TabIndex = 3;
            this.chkEncArchive.Text = "圧縮する";
            this.chkEncArchive.UseVisualStyleBackColor = true;
            this.chkEncArchive.CheckedChanged += new System.EventHandler(this.chkEncArchive_CheckedChanged);
            // 
            // chkEncDelete
            // 
            this.chkEncDelete.AutoSize = true;
            this.chkEncDelete.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkEncDelete.Location = new System.Drawing.Point(11, 217);
            this.chkEncDelete.Name = "chkEncDelete";
            this.chkEncDelete.Size = new System.Drawing.Size(148, 16);
            this.chkEncDelete.TabIndex = 2;
            this.chkEncDelete.Text = "暗号時に元ファイルを削除";
            this.chkEncDelete.UseVisualStyleBackColor = true;
            // 
            // grpEncKey
            // 
            this.grpEncKey.Controls.Add(this.cboEncKey);
            this.grpEncKey.Controls.Add(this.pnlEncKeySel);
            this.grpEncKey.Controls.Add(this.txtEncConfirm);
            this.grpEncKey.Controls.Add(this.txtEncHand);
            this.grpEncKey.Location = new System.Drawing.Point(11, 109);
            this.grpEncKey.Name = "grpEncKey";
            this.grpEncKey.Size = new System.Drawing.Size(550, 101);
            this.grpEncKey.TabIndex = 1;
            this.grpEncKey.TabStop = false;
            this.grpEncKey.Text = "暗号キー";
            // 
            // cboEncKey
            // 
            this.cboEncKey.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cboEncKey.DisabledForeColor = System.Drawing.Color.DimGray;
            this.cboEncKey.DropDown.AllowResize = false;
            this.cboEncKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEncKey.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.cboEncKey.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cboEncKey.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.cboEncKey.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.cboEncKey.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboEncKey.ListDisabledItemStyle.ForeColor = System.Drawing.Color.DimGray;
            this.cboEncKey.ListHeaderPane.AutoHeight = false;
            this.cboEncKey.ListHeaderPane.Visible = false;
            this.cboEncKey.Location = new System.Drawing.Point(125, 18);
            this.cboEncKey.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.cboEncKey.Name = "cboEncKey";
            this.cboEncKey.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.cboEncKey, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2,
                    ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Return)))}, new object[] {
                    this.cboEncKey,
                    this.cboEncKey}, new string[] {
                    "ShortcutClear",
                    "ApplyRecommendedValue"}));
            this.cboEncKey.SideButtons.AddRange(new GrapeCity.Win.Editors.SideButtonBase[] {
            this.dropDownButton1});
            this.cboEncKey.Size = new System.Drawing.Size(136, 22);
            this.cboEncKey.Spin.Wrap = false;
            this.cboEncKey.TabIndex = 1;
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.Name = "dropDownButton1";
            // 
            // pnlEncKeySel
            // 
            this.pnlEncKeySel.Controls.Add(this.optEncHand);
            this.pnlEncKeySel.Controls.Add(this.optEncKey);
            this.pnlEncKeySel.Controls.Add(this.lblEncConfirm);
            this.pnlEncKeySel.Location = new System.Drawing.Point(17, 18);
            this.pnlEncKeySel.Name = "pnlEncKeySel";
            this.pnlEncKeySel.Size = new System.Drawing.Size(102, 71);
            this.pnlEncKeySel.TabIndex = 0;
            // 
            // optEncHand
            // 
            this.optEncHand.AutoSize = true;
            this.optEncHand.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.optEncHand.Location = new System.Drawing.Point(4, 28);
            this.optEncHand.Name = "optEncHand";
            this.optEncHand.Size = new System.Drawing.Size(59, 16);
            this.optEncHand.TabIndex = 1;
            this.optEncHand.TabStop = true;
            this.optEncHand.Text = "手入力";
            this.optEncHand.UseVisualStyleBackColor = true;
            // 
            // optEncKey
            // 
            this.optEncKey.AutoSize = true;
            this.optEncKey.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.optEncKey.Location = new System.Drawing.Point(4, 3);
            this.optEncKey.Name = "optEncKey";
            this.optEncKey.Size = new System.Drawing.Size(96, 16);
            this.optEncKey.TabIndex = 0;
            this.optEncKey.TabStop = true;
            this.optEncKey.Text = "設定ｷｰを使用";
            this.optEncKey.UseVisualStyleBackColor = true;
            this.optEncKey.CheckedChanged += new System.EventHandler(this.optEncKey_CheckedChanged);
            // 
            // lblEncConfirm
            // 
            this.lblEncConfirm.AutoSize = true;
            this.lblEncConfirm.Location = new System.Drawing.Point(20, 54);
            this.lblEncConfirm.Name = "lblEncConfirm";
            this.lblEncConfirm.Size = new System.Drawing.Size(65, 12);
            this.lblEncConfirm.TabIndex = 2;
            this.lblEncConfirm.Text = "手入力確認";
            // 
            // txtEncConfirm
            // 
            this.txtEncConfirm.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtEncConfirm.DisabledForeColor = System.Drawing.Color.DimGray;
            this.txtEncConfirm.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.txtEncConfirm.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtEncConfirm.HighlightText = true;
            this.txtEncConfirm.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.txtEncConfirm.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.txtEncConfirm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtEncConfirm.Location = new System.Drawing.Point(125, 67);
            this.txtEncConfirm.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.txtEncConfirm.Name = "txtEncConfirm";
            this.txtEncConfirm.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.txtEncConfirm, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2}, new object[] {
                    this.txtEncConfirm}, new string[] {
                    "ShortcutClear"}));
            this.txtEncConfirm.Size = new System.Drawing.Size(333, 22);
            this.txtEncConfirm.TabIndex = 3;
            this.txtEncConfirm.UseSystemPasswordChar = true;
            // 
            // txtEncHand
            // 
            this.txtEncHand.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtEncHand.DisabledForeColor = System.Drawing.Color.DimGray;
            this.txtEncHand.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.txtEncHand.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtEncHand.HighlightText = true;
            this.txtEncHand.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.txtEncHand.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.txtEncHand.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtEncHand.Location = new System.Drawing.Point(125, 43);
            this.txtEncHand.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.txtEncHand.Name = "txtEncHand";
            this.txtEncHand.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.txtEncHand, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2}, new object[] {
                    this.txtEncHand}, new string[] {
                    "ShortcutClear"}));
            this.txtEncHand.Size = new System.Drawing.Size(333, 22);
            this.txtEncHand.TabIndex = 2;
            this.txtEncHand.UseSystemPasswordChar = true;
            // 
            // grpEncPath
            // 
            this.grpEncPath.Controls.Add(this.btnEncOutputDir);
            this.grpEncPath.Controls.Add(this.btnEncInputDir);
            this.grpEncPath.Controls.Add(this.btnEncInputFile);
            this.grpEncPath.Controls.Add(this.txtEncOutput);
            this.grpEncPath.Controls.Add(this.lblEncOutput);
            this.grpEncPath.Controls.Add(this.txtEncInput);
            this.grpEncPath.Controls.Add(this.lblEncInput);
            this.grpEncPath.Location = new System.Drawing.Point(11, 15);
            this.grpEncPath.Name = "grpEncPath";
            this.grpEncPath.Size = new System.Drawing.Size(550, 88);
            this.grpEncPath.TabIndex = 0;
            this.grpEncPath.TabStop = false;
            this.grpEncPath.Text = "パス";
            // 
            // btnEncOutputDir
            // 
            this.btnEncOutputDir.Location = new System.Drawing.Point(383, 50);
            this.btnEncOutputDir.Name = "btnEncOutputDir";
            this.btnEncOutputDir.Size = new System.Drawing.Size(75, 23);
            this.btnEncOutputDir.TabIndex = 6;
            this.btnEncOutputDir.TabStop = false;
            this.btnEncOutputDir.Text = "ﾌｫﾙﾀﾞ参照";
            this.btnEncOutputDir.UseVisualStyleBackColor = true;
            this.btnEncOutputDir.Click += new System.EventHandler(this.btnDirectoryRefer_Click);
            // 
            // btnEncInputDir
            // 
            this.btnEncInputDir.Location = new System.Drawing.Point(462, 21);
            this.btnEncInputDir.Name = "btnEncInputDir";
            this.btnEncInputDir.Size = new System.Drawing.Size(75, 23);
            this.btnEncInputDir.TabIndex = 3;
            this.btnEncInputDir.TabStop = false;
            this.btnEncInputDir.Text = "ﾌｫﾙﾀﾞ参照";
            this.btnEncInputDir.UseVisualStyleBackColor = true;
            this.btnEncInputDir.Click += new System.EventHandler(this.btnDirectoryRefer_Click);
            // 
            // btnEncInputFile
            // 
            this.btnEncInputFile.Location = new System.Drawing.Point(383, 21);
            this.btnEncInputFile.Name = "btnEncInputFile";
            this.btnEncInputFile.Size = new System.Drawing.Size(75, 23);
            this.btnEncInputFile.TabIndex = 2;
            this.btnEncInputFile.TabStop = false;
            this.btnEncInputFile.Text = "ﾌｧｲﾙ参照";
            this.btnEncInputFile.UseVisualStyleBackColor = true;
            this.btnEncInputFile.Click += new System.EventHandler(this.btnFileRefer_Click);
            // 
            // txtEncOutput
            // 
            this.txtEncOutput.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtEncOutput.DisabledForeColor = System.Drawing.Color.DimGray;
            this.txtEncOutput.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.txtEncOutput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtEncOutput.HighlightText = true;
            this.txtEncOutput.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.txtEncOutput.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.txtEncOutput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtEncOutput.Location = new System.Drawing.Point(62, 51);
            this.txtEncOutput.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.txtEncOutput.Name = "txtEncOutput";
            this.txtEncOutput.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.txtEncOutput, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2}, new object[] {
                    this.txtEncOutput}, new string[] {
                    "ShortcutClear"}));
            this.txtEncOutput.Size = new System.Drawing.Size(315, 22);
            this.txtEncOutput.TabIndex = 5;
            this.txtEncOutput.Leave += new System.EventHandler(this.txtPath_Leave);
            // 
            // lblEncOutput
            // 
            this.lblEncOutput.AutoSize = true;
            this.lblEncOutput.Location = new System.Drawing.Point(15, 56);
            this.lblEncOutput.Name = "lblEncOutput";
            this.lblEncOutput.Size = new System.Drawing.Size(41, 12);
            this.lblEncOutput.TabIndex = 4;
            this.lblEncOutput.Text = "出力先";
            // 
            // txtEncInput
            // 
            this.txtEncInput.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtEncInput.DisabledForeColor = System.Drawing.Color.DimGray;
            this.txtEncInput.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.txtEncInput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtEncInput.HighlightText = true;
            this.txtEncInput.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.txtEncInput.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.txtEncInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtEncInput.Location = new System.Drawing.Point(62, 22);
            this.txtEncInput.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.txtEncInput.Name = "txtEncInput";
            this.txtEncInput.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.txtEncInput, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2}, new object[] {
                    this.txtEncInput}, new string[] {
                    "ShortcutClear"}));
            this.txtEncInput.Size = new System.Drawing.Size(315, 22);
            this.txtEncInput.TabIndex = 1;
            this.txtEncInput.Leave += new System.EventHandler(this.txtPath_Leave);
            // 
            // lblEncInput
            // 
            this.lblEncInput.AutoSize = true;
            this.lblEncInput.Location = new System.Drawing.Point(15, 27);
            this.lblEncInput.Name = "lblEncInput";
            this.lblEncInput.Size = new System.Drawing.Size(29, 12);
            this.lblEncInput.TabIndex = 0;
            this.lblEncInput.Text = "対象";
            // 
            // tabCodeDec
            // 
            this.tabCodeDec.Controls.Add(this.btnDecBatch);
            this.tabCodeDec.Controls.Add(this.btnDecOK);
            this.tabCodeDec.Controls.Add(this.btnDecCancel);
            this.tabCodeDec.Controls.Add(this.chkDecDelete);
            this.tabCodeDec.Controls.Add(this.grpDecKey);
            this.tabCodeDec.Controls.Add(this.grpDecPath);
            this.tabCodeDec.Location = new System.Drawing.Point(4, 22);
            this.tabCodeDec.Name = "tabCodeDec";
            this.tabCodeDec.Padding = new System.Windows.Forms.Padding(3);
            this.tabCodeDec.Size = new System.Drawing.Size(572, 266);
            this.tabCodeDec.TabIndex = 1;
            this.tabCodeDec.Text = "復号";
            this.tabCodeDec.UseVisualStyleBackColor = true;
            // 
            // btnDecBatch
            // 
            this.btnDecBatch.Location = new System.Drawing.Point(394, 213);
            this.btnDecBatch.Name = "btnDecBatch";
            this.btnDecBatch.Size = new System.Drawing.Size(75, 23);
            this.btnDecBatch.TabIndex = 4;
            this.btnDecBatch.Text = "ﾊﾞｯﾁ作成";
            this.btnDecBatch.UseVisualStyleBackColor = true;
            this.btnDecBatch.Click += new System.EventHandler(this.btnDecBatch_Click);
            // 
            // btnDecOK
            // 
            this.btnDecOK.Location = new System.Drawing.Point(315, 213);
            this.btnDecOK.Name = "btnDecOK";
            this.btnDecOK.Size = new System.Drawing.Size(75, 23);
            this.btnDecOK.TabIndex = 3;
            this.btnDecOK.Text = "OK";
            this.btnDecOK.UseVisualStyleBackColor = true;
            this.btnDecOK.Click += new System.EventHandler(this.btnDecOK_Click);
            // 
            // btnDecCancel
            // 
            this.btnDecCancel.Location = new System.Drawing.Point(473, 213);
            this.btnDecCancel.Name = "btnDecCancel";
            this.btnDecCancel.Size = new System.Drawing.Size(75, 23);
            this.btnDecCancel.TabIndex = 5;
            this.btnDecCancel.Text = "キャンセル";
            this.btnDecCancel.UseVisualStyleBackColor = true;
            this.btnDecCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkDecDelete
            // 
            this.chkDecDelete.AutoSize = true;
            this.chkDecDelete.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkDecDelete.Location = new System.Drawing.Point(11, 217);
            this.chkDecDelete.Name = "chkDecDelete";
            this.chkDecDelete.Size = new System.Drawing.Size(148, 16);
            this.chkDecDelete.TabIndex = 2;
            this.chkDecDelete.Text = "復号時に元ファイルを削除";
            this.chkDecDelete.UseVisualStyleBackColor = true;
            // 
            // grpDecKey
            // 
            this.grpDecKey.Controls.Add(this.cboDecKey);
            this.grpDecKey.Controls.Add(this.pnlDecKeySel);
            this.grpDecKey.Controls.Add(this.txtDecConfirm);
            this.grpDecKey.Controls.Add(this.txtDecHand);
            this.grpDecKey.Location = new System.Drawing.Point(11, 109);
            this.grpDecKey.Name = "grpDecKey";
            this.grpDecKey.Size = new System.Drawing.Size(550, 101);
            this.grpDecKey.TabIndex = 1;
            this.grpDecKey.TabStop = false;
            this.grpDecKey.Text = "復号キー";
            // 
            // cboDecKey
            // 
            this.cboDecKey.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.cboDecKey.DisabledForeColor = System.Drawing.Color.DimGray;
            this.cboDecKey.DropDown.AllowResize = false;
            this.cboDecKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDecKey.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.cboDecKey.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cboDecKey.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.cboDecKey.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.cboDecKey.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboDecKey.ListDisabledItemStyle.ForeColor = System.Drawing.Color.DimGray;
            this.cboDecKey.ListHeaderPane.AutoHeight = false;
            this.cboDecKey.ListHeaderPane.Visible = false;
            this.cboDecKey.Location = new System.Drawing.Point(125, 18);
            this.cboDecKey.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.cboDecKey.Name = "cboDecKey";
            this.cboDecKey.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.cboDecKey, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2,
                    ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Return)))}, new object[] {
                    this.cboDecKey,
                    this.cboDecKey}, new string[] {
                    "ShortcutClear",
                    "ApplyRecommendedValue"}));
            this.cboDecKey.SideButtons.AddRange(new GrapeCity.Win.Editors.SideButtonBase[] {
            this.dropDownButton2});
            this.cboDecKey.Size = new System.Drawing.Size(136, 22);
            this.cboDecKey.Spin.Wrap = false;
            this.cboDecKey.TabIndex = 1;
            // 
            // dropDownButton2
            // 
            this.dropDownButton2.Name = "dropDownButton2";
            // 
            // pnlDecKeySel
            // 
            this.pnlDecKeySel.Controls.Add(this.lblDecHand);
            this.pnlDecKeySel.Controls.Add(this.optDecHand);
            this.pnlDecKeySel.Controls.Add(this.optDecKey);
            this.pnlDecKeySel.Controls.Add(this.lblDecConfirm);
            this.pnlDecKeySel.Location = new System.Drawing.Point(17, 18);
            this.pnlDecKeySel.Name = "pnlDecKeySel";
            this.pnlDecKeySel.Size = new System.Drawing.Size(102, 71);
            this.pnlDecKeySel.TabIndex = 0;
            // 
            // lblDecHand
            // 
            this.lblDecHand.AutoSize = true;
            this.lblDecHand.Location = new System.Drawing.Point(58, 30);
            this.lblDecHand.Name = "lblDecHand";
            this.lblDecHand.Size = new System.Drawing.Size(41, 12);
            this.lblDecHand.TabIndex = 3;
            this.lblDecHand.Text = "手入力";
            // 
            // optDecHand
            // 
            this.optDecHand.AutoSize = true;
            this.optDecHand.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.optDecHand.Location = new System.Drawing.Point(4, 28);
            this.optDecHand.Name = "optDecHand";
            this.optDecHand.Size = new System.Drawing.Size(59, 16);
            this.optDecHand.TabIndex = 1;
            this.optDecHand.TabStop = true;
            this.optDecHand.Text = "手入力";
            this.optDecHand.UseVisualStyleBackColor = true;
            // 
            // optDecKey
            // 
            this.optDecKey.AutoSize = true;
            this.optDecKey.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.optDecKey.Location = new System.Drawing.Point(4, 3);
            this.optDecKey.Name = "optDecKey";
            this.optDecKey.Size = new System.Drawing.Size(96, 16);
            this.optDecKey.TabIndex = 0;
            this.optDecKey.TabStop = true;
            this.optDecKey.Text = "設定ｷｰを使用";
            this.optDecKey.UseVisualStyleBackColor = true;
            this.optDecKey.CheckedChanged += new System.EventHandler(this.optDecKey_CheckedChanged);
            // 
            // lblDecConfirm
            // 
            this.lblDecConfirm.AutoSize = true;
            this.lblDecConfirm.Location = new System.Drawing.Point(20, 54);
            this.lblDecConfirm.Name = "lblDecConfirm";
            this.lblDecConfirm.Size = new System.Drawing.Size(65, 12);
            this.lblDecConfirm.TabIndex = 2;
            this.lblDecConfirm.Text = "手入力確認";
            // 
            // txtDecConfirm
            // 
            this.txtDecConfirm.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtDecConfirm.DisabledForeColor = System.Drawing.Color.DimGray;
            this.txtDecConfirm.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.txtDecConfirm.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDecConfirm.HighlightText = true;
            this.txtDecConfirm.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.txtDecConfirm.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.txtDecConfirm.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDecConfirm.Location = new System.Drawing.Point(125, 67);
            this.txtDecConfirm.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.txtDecConfirm.Name = "txtDecConfirm";
            this.txtDecConfirm.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.txtDecConfirm, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2}, new object[] {
                    this.txtDecConfirm}, new string[] {
                    "ShortcutClear"}));
            this.txtDecConfirm.Size = new System.Drawing.Size(333, 22);
            this.txtDecConfirm.TabIndex = 3;
            this.txtDecConfirm.UseSystemPasswordChar = true;
            // 
            // txtDecHand
            // 
            this.txtDecHand.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtDecHand.DisabledForeColor = System.Drawing.Color.DimGray;
            this.txtDecHand.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.txtDecHand.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDecHand.HighlightText = true;
            this.txtDecHand.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.txtDecHand.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.txtDecHand.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDecHand.Location = new System.Drawing.Point(125, 43);
            this.txtDecHand.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.txtDecHand.Name = "txtDecHand";
            this.txtDecHand.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.txtDecHand, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2}, new object[] {
                    this.txtDecHand}, new string[] {
                    "ShortcutClear"}));
            this.txtDecHand.Size = new System.Drawing.Size(333, 22);
            this.txtDecHand.TabIndex = 2;
            this.txtDecHand.UseSystemPasswordChar = true;
            // 
            // grpDecPath
            // 
            this.grpDecPath.Controls.Add(this.btnDecOutputDir);
            this.grpDecPath.Controls.Add(this.btnDecInputDir);
            this.grpDecPath.Controls.Add(this.btnDecInputFile);
            this.grpDecPath.Controls.Add(this.txtDecOutput);
            this.grpDecPath.Controls.Add(this.lblDecOutput);
            this.grpDecPath.Controls.Add(this.txtDecInput);
            this.grpDecPath.Controls.Add(this.lblDecInput);
            this.grpDecPath.Location = new System.Drawing.Point(11, 15);
            this.grpDecPath.Name = "grpDecPath";
            this.grpDecPath.Size = new System.Drawing.Size(550, 88);
            this.grpDecPath.TabIndex = 0;
            this.grpDecPath.TabStop = false;
            this.grpDecPath.Text = "パス";
            // 
            // btnDecOutputDir
            // 
            this.btnDecOutputDir.Location = new System.Drawing.Point(383, 50);
            this.btnDecOutputDir.Name = "btnDecOutputDir";
            this.btnDecOutputDir.Size = new System.Drawing.Size(75, 23);
            this.btnDecOutputDir.TabIndex = 6;
            this.btnDecOutputDir.TabStop = false;
            this.btnDecOutputDir.Text = "ﾌｫﾙﾀﾞ参照";
            this.btnDecOutputDir.UseVisualStyleBackColor = true;
            this.btnDecOutputDir.Click += new System.EventHandler(this.btnDirectoryRefer_Click);
            // 
            // btnDecInputDir
            // 
            this.btnDecInputDir.Location = new System.Drawing.Point(462, 21);
            this.btnDecInputDir.Name = "btnDecInputDir";
            this.btnDecInputDir.Size = new System.Drawing.Size(75, 23);
            this.btnDecInputDir.TabIndex = 3;
            this.btnDecInputDir.TabStop = false;
            this.btnDecInputDir.Text = "ﾌｫﾙﾀﾞ参照";
            this.btnDecInputDir.UseVisualStyleBackColor = true;
            this.btnDecInputDir.Click += new System.EventHandler(this.btnDirectoryRefer_Click);
            // 
            // btnDecInputFile
            // 
            this.btnDecInputFile.Location = new System.Drawing.Point(383, 21);
            this.btnDecInputFile.Name = "btnDecInputFile";
            this.btnDecInputFile.Size = new System.Drawing.Size(75, 23);
            this.btnDecInputFile.TabIndex = 2;
            this.btnDecInputFile.TabStop = false;
            this.btnDecInputFile.Text = "ﾌｧｲﾙ参照";
            this.btnDecInputFile.UseVisualStyleBackColor = true;
            this.btnDecInputFile.Click += new System.EventHandler(this.btnFileRefer_Click);
            // 
            // txtDecOutput
            // 
            this.txtDecOutput.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtDecOutput.DisabledForeColor = System.Drawing.Color.DimGray;
            this.txtDecOutput.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.txtDecOutput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDecOutput.HighlightText = true;
            this.txtDecOutput.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.txtDecOutput.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.txtDecOutput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtDecOutput.Location = new System.Drawing.Point(62, 51);
            this.txtDecOutput.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.txtDecOutput.Name = "txtDecOutput";
            this.txtDecOutput.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.txtDecOutput, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2}, new object[] {
                    this.txtDecOutput}, new string[] {
                    "ShortcutClear"}));
            this.txtDecOutput.Size = new System.Drawing.Size(315, 22);
            this.txtDecOutput.TabIndex = 5;
            this.txtDecOutput.Leave += new System.EventHandler(this.txtPath_Leave);
            // 
            // lblDecOutput
            // 
            this.lblDecOutput.AutoSize = true;
            this.lblDecOutput.Location = new System.Drawing.Point(15, 56);
            this.lblDecOutput.Name = "lblDecOutput";
            this.lblDecOutput.Size = new System.Drawing.Size(41, 12);
            this.lblDecOutput.TabIndex = 4;
            this.lblDecOutput.Text = "出力先";
            // 
            // txtDecInput
            // 
            this.txtDecInput.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtDecInput.DisabledForeColor = System.Drawing.Color.DimGray;
            this.txtDecInput.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Standard;
            this.txtDecInput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDecInput.HighlightText = true;
            this.txtDecInput.I_ActiveBackColor = System.Drawing.Color.Honeydew;
            this.txtDecInput.I_ErrorBackColor = System.Drawing.Color.LightPink;
            this.txtDecInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtDecInput.Location = new System.Drawing.Point(62, 22);
            this.txtDecInput.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
            this.txtDecInput.Name = "txtDecInput";
            this.txtDecInput.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut1.SetShortcuts(this.txtDecInput, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
                    System.Windows.Forms.Keys.F2}, new object[] {
                    this.txtDecInput}, new string[] {
                    "ShortcutClear"}));
            this.txtDecInput.Size = new System.Drawing.Size(315, 22);
            this.txtDecInput.TabIndex = 1;
            this.txtDecInput.Leave += new System.EventHandler(this.txtPath_Leave);
            // 
            // lblDecInput
            // 
            this.lblDecInput.AutoSize = true;
            this.lblDecInput.Location = new System.Drawing.Point(15, 27);
            this.lblDecInput.Name = "lblDecInput";
            this.lblDecInput.Size = new System.Drawing.Size(29, 12);
            this.lblDecInput.TabIndex = 0;
            this.lblDecInput.Text = "対象";
            // 
            // frmSecure7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 342);
            this.Controls.Add(this.tabCode);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "frmSecure7";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "セキュアセブン";
            this.Load += new System.EventHandler(this.frmSecure7_Load);
            this.Shown += new System.EventHandler(this.frmSecure7_Shown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.tabCode.ResumeLayout(false);
            this.tabCodeEnc.ResumeLayout(false);
            this.tabCodeEnc.PerformLayout();
            this.pnlEncCompMode.ResumeLayout(false);
            this.pnlEncCompMode.PerformLayout();
            this.grpEncKey.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboEncKey)).EndInit();
            this.pnlEncKeySel.ResumeLayout(false);
            this.pnlEncKeySel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncHand)).EndInit();
            this.grpEncPath.ResumeLayout(false);
            this.grpEncPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEncInput)).EndInit();
            this.tabCodeDec.ResumeLayout(false);
            this.tabCodeDec.PerformLayout();
            this.grpDecKey.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboDecKey)).EndInit();
            this.pnlDecKeySel.ResumeLayout(false);
            this.pnlDecKeySel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecConfirm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecHand)).EndInit();
            this.grpDecPath.ResumeLayout(false);
            this.grpDecPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDecInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        ///[T: 2018/09/12]
        /// 対応内容：列見出し列挙型
        /// </summary>
        private enum EKeyColIndex : int
        {
            No = 0,
            Value = 1,
            Text = 2,
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuConfig;
        private System.Windows.Forms.ToolStripMenuItem menuEnviroment;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuManual;
        private System.Windows.Forms.ToolStripMenuItem menuVersion;
        private System.Windows.Forms.TabControl tabCode;
        private System.Windows.Forms.TabPage tabCodeEnc;
        private System.Windows.Forms.GroupBox grpEncPath;
        private ZALSARIX.Common.cs.Component.ITextBox txtEncInput;
        private GrapeCity.Win.Editors.GcShortcut gcShortcut1;
        private System.Windows.Forms.Label lblEncInput;
        private System.Windows.Forms.TabPage tabCodeDec;
        private System.Windows.Forms.GroupBox grpEncKey;
        private ZALSARIX.Common.cs.Component.IComboBox cboEncKey;
        private GrapeCity.Win.Editors.DropDownButton dropDownButton1;
        private System.Windows.Forms.Panel pnlEncKeySel;
        private ZALSARIX.Common.cs.Component.IRadioButton optEncHand;
        private ZALSARIX.Common.cs.Component.IRadioButton optEncKey;
        private System.Windows.Forms.Label lblEncConfirm;
        private ZALSARIX.Common.cs.Component.ITextBox txtEncConfirm;
        private ZALSARIX.Common.cs.Component.ITextBox txtEncHand;
        private System.Windows.Forms.Button btnEncOutputDir;
        private System.Windows.Forms.Button btnEncInputDir;
        private System.Windows.Forms.Button btnEncInputFile;
        private ZALSARIX.Common.cs.Component.ITextBox txtEncOutput;
        private System.Windows.Forms.Label lblEncOutput;
        private System.Windows.Forms.Button btnEncOK;
        private System.Windows.Forms.Button btnEncCancel;
        private ZALSARIX.Common.cs.Component.ICheckBox chkEncArchive;
        private ZALSARIX.Common.cs.Component.ICheckBox chkEncDelete;
        private System.Windows.Forms.Button btnDecOK;
        private System.Windows.Forms.Button btnDecCancel;
        private ZALSARIX.Common.cs.Component.ICheckBox chkDecDelete;
        private System.Windows.Forms.GroupBox grpDecKey;
        private ZALSARIX.Common.cs.Component.IComboBox cboDecKey;
        private GrapeCity.Win.Editors.DropDownButton dropDownButton2;
        private System.Windows.Forms.Panel pnlDecKeySel;
        private ZALSARIX.Common.cs.Component.IRadioButton optDecHand;
        private ZALSARIX.Common.cs.Component.IRadioButton optDecKey;
        private System.Windows.Forms.Label lblDecConfirm;
        private ZALSARIX.Common.cs.Component.ITextBox txtDecConfirm;
        private ZALSARIX.Common.cs.Component.ITextBox txtDecHand;
        private System.Windows.Forms.GroupBox grpDecPath;
        private System.Windows.Forms.Button btnDecOutputDir;
        private System.Windows.Forms.Button btnDecInputDir;
        private System.Windows.Forms.Button btnDecInputFile;
        private ZALSARIX.Common.cs.Component.ITextBox txtDecOutput;
        private System.Windows.Forms.Label lblDecOutput;
        private ZALSARIX.Common.cs.Component.ITextBox txtDecInput;
        private System.Windows.Forms.Label lblDecInput;
        private System.Windows.Forms.Label lblDecHand;
        private System.Windows.Forms.Panel pnlEncCompMode;
        private ZALSARIX.Common.cs.Component.IRadioButton optEncSpeedComp;
        private ZALSARIX.Common.cs.Component.IRadioButton optEncHighComp;
        private System.Windows.Forms.Button btnEncBatch;
        private System.Windows.Forms.Button btnDecBatch;
    }
}
