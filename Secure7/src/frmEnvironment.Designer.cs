using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZALSARIX.Common.cs;

namespace ZALSARIX.SecureSeven.Secure7
{
	/// <summary>
	/// PC環境設定画面
	/// </summary>
	internal partial class frmEnvironment : Form
	{
		#region  Windows フォーム デザイナで生成されたコード 

		// Windows フォーム デザイナで必要です。
		private System.ComponentModel.Container components = null;

		internal System.Windows.Forms.TabControl tabControl;
		internal System.Windows.Forms.TabPage tabKeyInfo;
		internal System.Windows.Forms.TabPage tabDefault;
		internal System.Windows.Forms.TabPage tabLog;
		internal System.Windows.Forms.TabPage tabEtc;
		internal System.Windows.Forms.GroupBox grpKeyInfo;
		/// <summary>
		/// The range is 0 to 96, it starts at 1 and moves one step per page click. Every change
		/// raises scrollKeyInfo_ValueChanged.
		/// </summary>
		internal System.Windows.Forms.VScrollBar scrollKeyInfo;
		private ZALSARIX.Common.cs.Component.ITextBox txtKey3Bikou;
		private ZALSARIX.Common.cs.Component.ITextBox txtKey3;
		private ZALSARIX.Common.cs.Component.ITextBox txtKey3Check;
		internal System.Windows.Forms.Label lblKey3Bikou;
		internal System.Windows.Forms.Label lblKey3Check;
		internal System.Windows.Forms.Label lblKey3;
		private ZALSARIX.Common.cs.Component.ITextBox txtKey2Bikou;
		private ZALSARIX.Common.cs.Component.ITextBox txtKey2;
		private ZALSARIX.Common.cs.Component.ITextBox txtKey2Check;
		internal System.Windows.Forms.Label lblKey2Bikou;
		internal System.Windows.Forms.Label lblKey2Check;
		internal System.Windows.Forms.Label lblKey2;
		/// <summary>
		/// The note boxes set no MaxLength and switch the IME to Hiragana. The key boxes disable
		/// the IME.
		/// </summary>
		private ZALSARIX.Common.cs.Component.ITextBox txtKey1Bikou;
		/// <summary>
		/// Each key and its check box allow at most 64 bytes, not characters, and show a password
		/// mask. All key, check and note boxes share txtKeyInfo_Leave.
		/// </summary>
		private ZALSARIX.Common.cs.Component.ITextBox txtKey1;
		private ZALSARIX.Common.cs.Component.ITextBox txtKey1Check;
		internal System.Windows.Forms.Label lblKey1Bikou;
		internal System.Windows.Forms.Label lblKey1Check;
		internal System.Windows.Forms.Label lblKey1;
		internal System.Windows.Forms.GroupBox grpDefault;
		private ZALSARIX.Common.cs.Component.ICheckBox chkUpdateFile;
		internal System.Windows.Forms.GroupBox grpBatchDef;
		private System.Windows.Forms.Button btnBatchDir;
		/// <summary>
		/// This box shares txtDirPath_Leave with txtLogOutput. F2 clears either box.
		/// </summary>
		private ZALSARIX.Common.cs.Component.ITextBox txtBatchDir;
		internal System.Windows.Forms.Label lblBatchDir;
		private ZALSARIX.Common.cs.Component.ICheckBox chkEncDelete;
		private ZALSARIX.Common.cs.Component.ICheckBox chkDecDelete;
		private ZALSARIX.Common.cs.Component.ICheckBox chkDecHand;
		private ZALSARIX.Common.cs.Component.ICheckBox chkEncHand;
		private ZALSARIX.Common.cs.Component.ICheckBox chkEncZip;
		private ZALSARIX.Common.cs.Component.ICheckBox chkHighComp;
		internal System.Windows.Forms.TabPage tabMail;
		internal System.Windows.Forms.GroupBox grpMail;
		private ZALSARIX.Common.cs.Component.ICheckBox chkMailSslUse;
		internal System.Windows.Forms.Panel pnlMailUser;
		internal System.Windows.Forms.Label lblMailUser;
		private ZALSARIX.Common.cs.Component.ITextBox txtMailUser;
		internal System.Windows.Forms.Label lblMailPassCheck;
		private ZALSARIX.Common.cs.Component.ITextBox txtMailPassword;
		internal System.Windows.Forms.Label lblMailPassword;
		private ZALSARIX.Common.cs.Component.ITextBox txtMailPassCheck;
		private ZALSARIX.Common.cs.Component.ICheckBox chkMailAuthUse;
		private ZALSARIX.Common.cs.Component.ITextBox txtSenderMail;
		internal System.Windows.Forms.Label lblSenderMail;
		/// <summary>
		/// Limited to 1 through 99999 with no decimals and no digit grouping. SnapToValue moves
		/// out-of-range input to the nearest limit. The design-time value is 25.
		/// </summary>
		private ZALSARIX.Common.cs.Component.INumber txtMailPort;
		/// <summary>
		/// This box shares tabMailCtrl_CheckedChanged with chkSendErrMail and chkMailAuthUse, so a
		/// change to any of the three runs the same handler.
		/// </summary>
		private ZALSARIX.Common.cs.Component.ICheckBox chkMailPort;
		private ZALSARIX.Common.cs.Component.ITextBox txtMailServer;
		internal System.Windows.Forms.Label lblMailServer;
		internal System.Windows.Forms.GroupBox grpReceiver;
		internal System.Windows.Forms.Label lblExample3;
		internal System.Windows.Forms.Button btnTestMail;
		private ZALSARIX.Common.cs.Component.ITextBox txtRecMail;
		internal System.Windows.Forms.Label lblRecMail;
		private ZALSARIX.Common.cs.Component.ICheckBox chkSendErrMail;
		internal System.Windows.Forms.Label lblExample2;
		internal System.Windows.Forms.Label lblExample1;
		internal System.Windows.Forms.GroupBox grpLog;
		private System.Windows.Forms.Label lblLogSizeTanni;
		/// <summary>
		/// Accepts 0.1 to 10 with one decimal place; the minimum is stored as 1 at decimal scale 1,
		/// which gives 0.1. F2 sets the value to zero. The design-time value is 10.
		/// </summary>
		private ZALSARIX.Common.cs.Component.INumber txtLogSize;
		internal System.Windows.Forms.Label lblLogSize;
		internal System.Windows.Forms.Button btnLogOutputDir;
		private ZALSARIX.Common.cs.Component.ITextBox txtLogOutput;
		internal System.Windows.Forms.Label lblLogOutput;
		internal System.Windows.Forms.GroupBox grpRecode;
		private ZALSARIX.Common.cs.Component.ICheckBox chkBatKeyUse;
		private ZALSARIX.Common.cs.Component.ICheckBox chkDspKeyUse;
		internal System.Windows.Forms.GroupBox grpCode;
		private System.Windows.Forms.Label lblKeyMinTanni;
		/// <summary>
		/// Accepts whole numbers from 1 to 64, which matches the 64-byte MaxLength of each key box.
		/// The design-time value is 64.
		/// </summary>
		private ZALSARIX.Common.cs.Component.INumber txtKeyMin;
		internal System.Windows.Forms.Label lblKeyMin;
		internal System.Windows.Forms.GroupBox grpPassword;
		/// <summary>
		/// Limited to 64 bytes, the same limit as its confirmation box.
		/// </summary>
		private ZALSARIX.Common.cs.Component.ITextBox txtEnvPass;
		private ZALSARIX.Common.cs.Component.ITextBox txtEnvPassCheck;
		internal System.Windows.Forms.Label lblEnvPass;
		internal System.Windows.Forms.Label lblEnvPassCheck;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.TabPage tabPrinter;
		internal System.Windows.Forms.GroupBox grpPrinter;
		internal System.Windows.Forms.ListBox listPrinter;
		private ZALSARIX.Common.cs.Component.ICheckBox chkErrReport;
		internal System.Windows.Forms.Panel pnlErrorPrint;
		internal System.Windows.Forms.Panel pnlErrorTime;
		/// <summary>
		/// Shows hours and minutes as two digits each, separated by a colon. Spinning is off, and
		/// the design-time value is 00:00.
		/// </summary>
		private ZALSARIX.Common.cs.Component.ITimeSpan txtTime;
		/// <summary>
		/// This button shares tabPrinterCtrl_CheckedChanged with chkErrReport. optAlways has no
		/// handler, so its changes are seen only through optTime.
		/// </summary>
		private ZALSARIX.Common.cs.Component.IRadioButton optTime;
		private ZALSARIX.Common.cs.Component.IRadioButton optAlways;
		private System.Windows.Forms.Label lblNote;
		internal GrapeCity.Win.Editors.GcShortcut gcShortcut1;
		internal System.Windows.Forms.Panel pnlUserInfo;
		/// <summary>
		/// DropDownList style lets the user pick only an existing item, not type free text.
		/// </summary>
		private ZALSARIX.Common.cs.Component.IComboBox cboPriDomain;
		private GrapeCity.Win.Editors.DropDownButton dropDownButton1;
		private ZALSARIX.Common.cs.Component.ITextBox txtPriAccount;
		private ZALSARIX.Common.cs.Component.ITextBox txtPriPass;
		private ZALSARIX.Common.cs.Component.ITextBox txtPriPassCheck;
		private System.Windows.Forms.Label lblPriDomain;
		private System.Windows.Forms.Label lblPriPass;
		private System.Windows.Forms.Label lblPriPassCheck;
		private System.Windows.Forms.Label lblPriAccount;
		
		//メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
		//変更するには、Windows フォーム デザイナを使用してください。  
		//コード エディタは使用しないでください。
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GrapeCity.Win.Editors.Fields.TimeSpanHourField TimeSpanHourField1 = new GrapeCity.Win.Editors.Fields.TimeSpanHourField();
			GrapeCity.Win.Editors.Fields.TimeSpanLiteralField TimeSpanLiteralField1 = new GrapeCity.Win.Editors.Fields.TimeSpanLiteralField();
			GrapeCity.Win.Editors.Fields.TimeSpanMinuteField TimeSpanMinuteField1 = new GrapeCity.Win.Editors.Fields.TimeSpanMinuteField();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEnvironment));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabKeyInfo = new System.Windows.Forms.TabPage();
			this.scrollKeyInfo = new System.Windows.Forms.VScrollBar();
			this.grpKeyInfo = new System.Windows.Forms.GroupBox();
			this.txtKey3Bikou = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtKey3 = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtKey3Check = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblKey3Bikou = new System.Windows.Forms.Label();
			this.lblKey3Check = new System.Windows.Forms.Label();
			this.lblKey3 = new System.Windows.Forms.Label();
			this.txtKey2Bikou = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtKey2 = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtKey2Check = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblKey2Bikou = new System.Windows.Forms.Label();
			this.lblKey2Check = new System.Windows.Forms.Label();
			this.lblKey2 = new System.Windows.Forms.Label();
			this.txtKey1Bikou = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtKey1 = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtKey1Check = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblKey1Bikou = new System.Windows.Forms.Label();
			this.lblKey1Check = new System.Windows.Forms.Label();
			this.lblKey1 = new System.Windows.Forms.Label();
			this.tabDefault = new System.Windows.Forms.TabPage();
			this.grpBatchDef = new System.Windows.Forms.GroupBox();
			this.btnBatchDir = new System.Windows.Forms.Button();
			this.txtBatchDir = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblBatchDir = new System.Windows.Forms.Label();
			this.chkUpdateFile = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.grpDefault = new System.Windows.Forms.GroupBox();
			this.chkHighComp = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.chkEncZip = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.chkDecHand = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.chkEncHand = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.chkDecDelete = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.chkEncDelete = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.tabPrinter = new System.Windows.Forms.TabPage();
			this.grpPrinter = new System.Windows.Forms.GroupBox();
			this.pnlErrorPrint = new System.Windows.Forms.Panel();
			this.pnlUserInfo = new System.Windows.Forms.Panel();
			this.cboPriDomain = new ZALSARIX.Common.cs.Component.IComboBox(this.components);
			this.dropDownButton1 = new GrapeCity.Win.Editors.DropDownButton();
			this.txtPriAccount = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtPriPass = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtPriPassCheck = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblPriDomain = new System.Windows.Forms.Label();
			this.lblPriPass = new System.Windows.Forms.Label();
			this.lblPriPassCheck = new System.Windows.Forms.Label();
			this.lblPriAccount = new System.Windows.Forms.Label();
			this.lblNote = new System.Windows.Forms.Label();
			this.pnlErrorTime = new System.Windows.Forms.Panel();
			this.txtTime = new ZALSARIX.Common.cs.Component.ITimeSpan(this.components);
			this.optTime = new ZALSARIX.Common.cs.Component.IRadioButton();
			this.optAlways = new ZALSARIX.Common.cs.Component.IRadioButton();
			this.chkErrReport = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.listPrinter = new System.Windows.Forms.ListBox();
			this.tabMail = new System.Windows.Forms.TabPage();
			this.grpReceiver = new System.Windows.Forms.GroupBox();
			this.lblExample3 = new System.Windows.Forms.Label();
			this.btnTestMail = new System.Windows.Forms.Button();
			this.txtRecMail = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblRecMail = new System.Windows.Forms.Label();
			this.chkSendErrMail = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.grpMail = new System.Windows.Forms.GroupBox();
			this.lblExample2 = new System.Windows.Forms.Label();
			this.lblExample1 = new System.Windows.Forms.Label();
			this.chkMailSslUse = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.pnlMailUser = new System.Windows.Forms.Panel();
			this.lblMailUser = new System.Windows.Forms.Label();
			this.txtMailUser = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblMailPassCheck = new System.Windows.Forms.Label();
			this.txtMailPassword = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblMailPassword = new System.Windows.Forms.Label();
			this.txtMailPassCheck = new ZALSARIX.Common.cs.Component.ITextBox();
			this.chkMailAuthUse = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.txtSenderMail = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblSenderMail = new System.Windows.Forms.Label();
			this.txtMailPort = new ZALSARIX.Common.cs.Component.INumber(this.components);
			this.chkMailPort = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.txtMailServer = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblMailServer = new System.Windows.Forms.Label();
			this.tabLog = new System.Windows.Forms.TabPage();
			this.grpLog = new System.Windows.Forms.GroupBox();
			this.lblLogSizeTanni = new System.Windows.Forms.Label();
			this.txtLogSize = new ZALSARIX.Common.cs.Component.INumber(this.components);
			this.lblLogSize = new System.Windows.Forms.Label();
			this.btnLogOutputDir = new System.Windows.Forms.Button();
			this.txtLogOutput = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblLogOutput = new System.Windows.Forms.Label();
			this.tabEtc = new System.Windows.Forms.TabPage();
			this.grpRecode = new System.Windows.Forms.GroupBox();
			this.chkBatKeyUse = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.chkDspKeyUse = new ZALSARIX.Common.cs.Component.ICheckBox();
			this.grpCode = new System.Windows.Forms.GroupBox();
			this.lblKeyMinTanni = new System.Windows.Forms.Label();
			this.txtKeyMin = new ZALSARIX.Common.cs.Component.INumber(this.components);
			this.lblKeyMin = new System.Windows.Forms.Label();
			this.grpPassword = new System.Windows.Forms.GroupBox();
			this.txtEnvPass = new ZALSARIX.Common.cs.Component.ITextBox();
			this.txtEnvPassCheck = new ZALSARIX.Common.cs.Component.ITextBox();
			this.lblEnvPass = new System.Windows.Forms.Label();
			this.lblEnvPassCheck = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gcShortcut1 = new GrapeCity.Win.Editors.GcShortcut(this.components);
			this.tabControl.SuspendLayout();
			this.tabKeyInfo.SuspendLayout();
			this.grpKeyInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtKey3Bikou)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey3Check)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey2Bikou)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey2Check)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey1Bikou)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey1Check)).BeginInit();
			this.tabDefault.SuspendLayout();
			this.grpBatchDef.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBatchDir)).BeginInit();
			this.grpDefault.SuspendLayout();
			this.tabPrinter.SuspendLayout();
			this.grpPrinter.SuspendLayout();
			this.pnlErrorPrint.SuspendLayout();
			this.pnlUserInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboPriDomain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPriAccount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPriPass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPriPassCheck)).BeginInit();
			this.pnlErrorTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTime)).BeginInit();
			this.tabMail.SuspendLayout();
			this.grpReceiver.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRecMail)).BeginInit();
			this.grpMail.SuspendLayout();
			this.pnlMailUser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMailUser)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMailPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMailPassCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSenderMail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMailPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMailServer)).BeginInit();
			this.tabLog.SuspendLayout();
			this.grpLog.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtLogSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogOutput)).BeginInit();
			this.tabEtc.SuspendLayout();
			this.grpRecode.SuspendLayout();
			this.grpCode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtKeyMin)).BeginInit();
			this.grpPassword.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEnvPass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEnvPassCheck)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabKeyInfo);
			this.tabControl.Controls.Add(this.tabDefault);
			this.tabControl.Controls.Add(this.tabPrinter);
			this.tabControl.Controls.Add(this.tabMail);
			this.tabControl.Controls.Add(this.tabLog);
			this.tabControl.Controls.Add(this.tabEtc);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(440, 319);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabKeyInfo
			// 
			this.tabKeyInfo.Controls.Add(this.scrollKeyInfo);
			this.tabKeyInfo.Controls.Add(this.grpKeyInfo);
			this.tabKeyInfo.Location = new System.Drawing.Point(4, 22);
			this.tabKeyInfo.Name = "tabKeyInfo";
			this.tabKeyInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabKeyInfo.Size = new System.Drawing.Size(432, 293);
			this.tabKeyInfo.TabIndex = 0;
			this.tabKeyInfo.Text = "設定ｷｰ情報";
			this.tabKeyInfo.UseVisualStyleBackColor = true;
			// 
			// scrollKeyInfo
			// 
			this.scrollKeyInfo.LargeChange = 1;
			this.scrollKeyInfo.Location = new System.Drawing.Point(397, 17);
			this.scrollKeyInfo.Maximum = 96;
			this.scrollKeyInfo.Name = "scrollKeyInfo";
			this.scrollKeyInfo.Size = new System.Drawing.Size(17, 263);
			this.scrollKeyInfo.TabIndex = 1;
			this.scrollKeyInfo.Value = 1;
			this.scrollKeyInfo.ValueChanged += new System.EventHandler(this.scrollKeyInfo_ValueChanged);
			// 
			// grpKeyInfo
			// 
			this.grpKeyInfo.Controls.Add(this.txtKey3Bikou);
			this.grpKeyInfo.Controls.Add(this.txtKey3);
			this.grpKeyInfo.Controls.Add(this.txtKey3Check);
			this.grpKeyInfo.Controls.Add(this.lblKey3Bikou);
			this.grpKeyInfo.Controls.Add(this.lblKey3Check);
			this.grpKeyInfo.Controls.Add(this.lblKey3);
			this.grpKeyInfo.Controls.Add(this.txtKey2Bikou);
			this.grpKeyInfo.Controls.Add(this.txtKey2);
			this.grpKeyInfo.Controls.Add(this.txtKey2Check);
			this.grpKeyInfo.Controls.Add(this.lblKey2Bikou);
			this.grpKeyInfo.Controls.Add(this.lblKey2Check);
			this.grpKeyInfo.Controls.Add(this.lblKey2);
			this.grpKeyInfo.Controls.Add(this.txtKey1Bikou);
			this.grpKeyInfo.Controls.Add(this.txtKey1);
			this.grpKeyInfo.Controls.Add(this.txtKey1Check);
			this.grpKeyInfo.Controls.Add(this.lblKey1Bikou);
			this.grpKeyInfo.Controls.Add(this.lblKey1Check);
			this.grpKeyInfo.Controls.Add(this.lblKey1);
			this.grpKeyInfo.Location = new System.Drawing.Point(16, 11);
			this.grpKeyInfo.Name = "grpKeyInfo";
			this.grpKeyInfo.Size = new System.Drawing.Size(379, 270);
			this.grpKeyInfo.TabIndex = 0;
			this.grpKeyInfo.TabStop = false;
			this.grpKeyInfo.Text = "設定ｷｰ情報";
			// 
			// txtKey3Bikou
			// 
			this.txtKey3Bikou.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey3Bikou.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey3Bikou.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey3Bikou.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey3Bikou.HighlightText = true;
			this.txtKey3Bikou.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey3Bikou.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey3Bikou.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txtKey3Bikou.Location = new System.Drawing.Point(109, 232);
			this.txtKey3Bikou.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey3Bikou.Name = "txtKey3Bikou";
			this.txtKey3Bikou.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey3Bikou.Size = new System.Drawing.Size(252, 22);
			this.txtKey3Bikou.TabIndex = 17;
			this.txtKey3Bikou.Text = "あいうえおかきくけこさしすせそたちつてとなにぬねの";
			this.txtKey3Bikou.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// txtKey3
			// 
			this.txtKey3.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey3.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey3.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey3.HighlightText = true;
			this.txtKey3.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey3.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey3.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtKey3.Location = new System.Drawing.Point(109, 186);
			this.txtKey3.MaxLength = 64;
			this.txtKey3.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey3.Name = "txtKey3";
			this.txtKey3.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey3.Size = new System.Drawing.Size(252, 22);
			this.txtKey3.TabIndex = 13;
			this.txtKey3.Text = "12345678901234567890";
			this.txtKey3.UseSystemPasswordChar = true;
			this.txtKey3.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// txtKey3Check
			// 
			this.txtKey3Check.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey3Check.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey3Check.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey3Check.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey3Check.HighlightText = true;
			this.txtKey3Check.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey3Check.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey3Check.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtKey3Check.Location = new System.Drawing.Point(109, 209);
			this.txtKey3Check.MaxLength = 64;
			this.txtKey3Check.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey3Check.Name = "txtKey3Check";
			this.txtKey3Check.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey3Check.Size = new System.Drawing.Size(252, 22);
			this.txtKey3Check.TabIndex = 15;
			this.txtKey3Check.Text = "12345678901234567890";
			this.txtKey3Check.UseSystemPasswordChar = true;
			this.txtKey3Check.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// lblKey3Bikou
			// 
			this.lblKey3Bikou.AutoSize = true;
			this.lblKey3Bikou.Location = new System.Drawing.Point(14, 237);
			this.lblKey3Bikou.Name = "lblKey3Bikou";
			this.lblKey3Bikou.Size = new System.Drawing.Size(89, 12);
			this.lblKey3Bikou.TabIndex = 16;
			this.lblKey3Bikou.Text = "設定ｷｰ(03)備考";
			// 
			// lblKey3Check
			// 
			this.lblKey3Check.AutoSize = true;
			this.lblKey3Check.Location = new System.Drawing.Point(14, 214);
			this.lblKey3Check.Name = "lblKey3Check";
			this.lblKey3Check.Size = new System.Drawing.Size(89, 12);
			this.lblKey3Check.TabIndex = 14;
			this.lblKey3Check.Text = "設定ｷｰ(03)確認";
			// 
			// lblKey3
			// 
			this.lblKey3.AutoSize = true;
			this.lblKey3.Location = new System.Drawing.Point(14, 191);
			this.lblKey3.Name = "lblKey3";
			this.lblKey3.Size = new System.Drawing.Size(65, 12);
			this.lblKey3.TabIndex = 12;
			this.lblKey3.Text = "設定ｷｰ(03)";
			// 
			// txtKey2Bikou
			// 
			this.txtKey2Bikou.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey2Bikou.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey2Bikou.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey2Bikou.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey2Bikou.HighlightText = true;
			this.txtKey2Bikou.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey2Bikou.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey2Bikou.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txtKey2Bikou.Location = new System.Drawing.Point(109, 149);
			this.txtKey2Bikou.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey2Bikou.Name = "txtKey2Bikou";
			this.txtKey2Bikou.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey2Bikou.Size = new System.Drawing.Size(252, 22);
			this.txtKey2Bikou.TabIndex = 11;
			this.txtKey2Bikou.Text = "あいうえおかきくけこさしすせそたちつてとなにぬねの";
			this.txtKey2Bikou.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// txtKey2
			// 
			this.txtKey2.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey2.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey2.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey2.HighlightText = true;
			this.txtKey2.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey2.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey2.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtKey2.Location = new System.Drawing.Point(109, 103);
			this.txtKey2.MaxLength = 64;
			this.txtKey2.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey2.Name = "txtKey2";
			this.txtKey2.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey2.Size = new System.Drawing.Size(252, 22);
			this.txtKey2.TabIndex = 7;
			this.txtKey2.Text = "12345678901234567890";
			this.txtKey2.UseSystemPasswordChar = true;
			this.txtKey2.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// txtKey2Check
			// 
			this.txtKey2Check.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey2Check.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey2Check.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey2Check.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey2Check.HighlightText = true;
			this.txtKey2Check.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey2Check.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey2Check.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtKey2Check.Location = new System.Drawing.Point(109, 126);
			this.txtKey2Check.MaxLength = 64;
			this.txtKey2Check.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey2Check.Name = "txtKey2Check";
			this.txtKey2Check.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey2Check.Size = new System.Drawing.Size(252, 22);
			this.txtKey2Check.TabIndex = 9;
			this.txtKey2Check.Text = "12345678901234567890";
			this.txtKey2Check.UseSystemPasswordChar = true;
			this.txtKey2Check.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// lblKey2Bikou
			// 
			this.lblKey2Bikou.AutoSize = true;
			this.lblKey2Bikou.Location = new System.Drawing.Point(14, 154);
			this.lblKey2Bikou.Name = "lblKey2Bikou";
			this.lblKey2Bikou.Size = new System.Drawing.Size(89, 12);
			this.lblKey2Bikou.TabIndex = 10;
			this.lblKey2Bikou.Text = "設定ｷｰ(02)備考";
			// 
			// lblKey2Check
			// 
			this.lblKey2Check.AutoSize = true;
			this.lblKey2Check.Location = new System.Drawing.Point(14, 131);
			this.lblKey2Check.Name = "lblKey2Check";
			this.lblKey2Check.Size = new System.Drawing.Size(89, 12);
			this.lblKey2Check.TabIndex = 8;
			this.lblKey2Check.Text = "設定ｷｰ(02)確認";
			// 
			// lblKey2
			// 
			this.lblKey2.AutoSize = true;
			this.lblKey2.Location = new System.Drawing.Point(14, 108);
			this.lblKey2.Name = "lblKey2";
			this.lblKey2.Size = new System.Drawing.Size(65, 12);
			this.lblKey2.TabIndex = 6;
			this.lblKey2.Text = "設定ｷｰ(02)";
			// 
			// txtKey1Bikou
			// 
			this.txtKey1Bikou.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey1Bikou.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey1Bikou.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey1Bikou.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey1Bikou.HighlightText = true;
			this.txtKey1Bikou.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey1Bikou.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey1Bikou.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.txtKey1Bikou.Location = new System.Drawing.Point(109, 67);
			this.txtKey1Bikou.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey1Bikou.Name = "txtKey1Bikou";
			this.txtKey1Bikou.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey1Bikou.Size = new System.Drawing.Size(252, 22);
			this.txtKey1Bikou.TabIndex = 5;
			this.txtKey1Bikou.Text = "あいうえおかきくけこさしすせそたちつてとなにぬねの";
			this.txtKey1Bikou.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// txtKey1
			// 
			this.txtKey1.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey1.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey1.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey1.HighlightText = true;
			this.txtKey1.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey1.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey1.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtKey1.Location = new System.Drawing.Point(109, 21);
			this.txtKey1.MaxLength = 64;
			this.txtKey1.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey1.Name = "txtKey1";
			this.txtKey1.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey1.Size = new System.Drawing.Size(252, 22);
			this.txtKey1.TabIndex = 1;
			this.txtKey1.Text = "12345678901234567890";
			this.txtKey1.UseSystemPasswordChar = true;
			this.txtKey1.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// txtKey1Check
			// 
			this.txtKey1Check.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtKey1Check.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKey1Check.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKey1Check.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKey1Check.HighlightText = true;
			this.txtKey1Check.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKey1Check.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKey1Check.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtKey1Check.Location = new System.Drawing.Point(109, 44);
			this.txtKey1Check.MaxLength = 64;
			this.txtKey1Check.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtKey1Check.Name = "txtKey1Check";
			this.txtKey1Check.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtKey1Check.Size = new System.Drawing.Size(252, 22);
			this.txtKey1Check.TabIndex = 3;
			this.txtKey1Check.Text = "12345678901234567890";
			this.txtKey1Check.UseSystemPasswordChar = true;
			this.txtKey1Check.Leave += new System.EventHandler(this.txtKeyInfo_Leave);
			// 
			// lblKey1Bikou
			// 
			this.lblKey1Bikou.AutoSize = true;
			this.lblKey1Bikou.Location = new System.Drawing.Point(14, 72);
			this.lblKey1Bikou.Name = "lblKey1Bikou";
			this.lblKey1Bikou.Size = new System.Drawing.Size(89, 12);
			this.lblKey1Bikou.TabIndex = 4;
			this.lblKey1Bikou.Text = "設定ｷｰ(01)備考";
			// 
			// lblKey1Check
			// 
			this.lblKey1Check.AutoSize = true;
			this.lblKey1Check.Location = new System.Drawing.Point(14, 49);
			this.lblKey1Check.Name = "lblKey1Check";
			this.lblKey1Check.Size = new System.Drawing.Size(89, 12);
			this.lblKey1Check.TabIndex = 2;
			this.lblKey1Check.Text = "設定ｷｰ(01)確認";
			// 
			// lblKey1
			// 
			this.lblKey1.AutoSize = true;
			this.lblKey1.Location = new System.Drawing.Point(14, 26);
			this.lblKey1.Name = "lblKey1";
			this.lblKey1.Size = new System.Drawing.Size(65, 12);
			this.lblKey1.TabIndex = 0;
			this.lblKey1.Text = "設定ｷｰ(01)";
			// 
			// tabDefault
			// 
			this.tabDefault.Controls.Add(this.grpBatchDef);
			this.tabDefault.Controls.Add(this.grpDefault);
			this.tabDefault.Location = new System.Drawing.Point(4, 22);
			this.tabDefault.Name = "tabDefault";
			this.tabDefault.Padding = new System.Windows.Forms.Padding(3);
			this.tabDefault.Size = new System.Drawing.Size(432, 293);
			this.tabDefault.TabIndex = 1;
			this.tabDefault.Text = "ﾃﾞﾌｫﾙﾄ設定";
			this.tabDefault.UseVisualStyleBackColor = true;
			// 
			// grpBatchDef
			// 
			this.grpBatchDef.Controls.Add(this.btnBatchDir);
			this.grpBatchDef.Controls.Add(this.txtBatchDir);
			this.grpBatchDef.Controls.Add(this.lblBatchDir);
			this.grpBatchDef.Controls.Add(this.chkUpdateFile);
			this.grpBatchDef.Location = new System.Drawing.Point(16, 190);
			this.grpBatchDef.Name = "grpBatchDef";
			this.grpBatchDef.Size = new System.Drawing.Size(400, 91);
			this.grpBatchDef.TabIndex = 1;
			this.grpBatchDef.TabStop = false;
			this.grpBatchDef.Text = "ﾊﾞｯﾁ作成ﾃﾞﾌｫﾙﾄ設定";
			// 
			// btnBatchDir
			// 
			this.btnBatchDir.Location = new System.Drawing.Point(333, 19);
			this.btnBatchDir.Name = "btnBatchDir";
			this.btnBatchDir.Size = new System.Drawing.Size(55, 23);
			this.btnBatchDir.TabIndex = 2;
			this.btnBatchDir.TabStop = false;
			this.btnBatchDir.Text = "参照";
			this.btnBatchDir.UseVisualStyleBackColor = true;
			this.btnBatchDir.Click += new System.EventHandler(this.btnBatchDir_Click);
			// 
			// txtBatchDir
			// 
			this.txtBatchDir.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtBatchDir.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtBatchDir.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtBatchDir.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtBatchDir.HighlightText = true;
			this.txtBatchDir.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtBatchDir.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtBatchDir.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtBatchDir.Location = new System.Drawing.Point(115, 20);
			this.txtBatchDir.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtBatchDir.Name = "txtBatchDir";
			this.txtBatchDir.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.gcShortcut1.SetShortcuts(this.txtBatchDir, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {System.Windows.Forms.Keys.F2}, new object[] {this.txtBatchDir}, new string[] {"ShortcutClear"}));
			this.txtBatchDir.Size = new System.Drawing.Size(215, 22);
			this.txtBatchDir.TabIndex = 1;
			this.txtBatchDir.Leave += new System.EventHandler(this.txtDirPath_Leave);
			// 
			// lblBatchDir
			// 
			this.lblBatchDir.AutoSize = true;
			this.lblBatchDir.Location = new System.Drawing.Point(14, 25);
			this.lblBatchDir.Name = "lblBatchDir";
			this.lblBatchDir.Size = new System.Drawing.Size(95, 12);
			this.lblBatchDir.TabIndex = 0;
			this.lblBatchDir.Text = "ﾊﾞｯﾁ出力先ﾌｫﾙﾀﾞ";
			// 
			// chkUpdateFile
			// 
			this.chkUpdateFile.AutoSize = true;
			this.chkUpdateFile.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkUpdateFile.Location = new System.Drawing.Point(16, 48);
			this.chkUpdateFile.Name = "chkUpdateFile";
			this.chkUpdateFile.Size = new System.Drawing.Size(143, 16);
			this.chkUpdateFile.TabIndex = 3;
			this.chkUpdateFile.Text = "ファイル上書きを許可する";
			this.chkUpdateFile.UseVisualStyleBackColor = true;
			// 
			// grpDefault
			// 
			this.grpDefault.Controls.Add(this.chkHighComp);
			this.grpDefault.Controls.Add(this.chkEncZip);
			this.grpDefault.Controls.Add(this.chkDecHand);
			this.grpDefault.Controls.Add(this.chkEncHand);
			this.grpDefault.Controls.Add(this.chkDecDelete);
			this.grpDefault.Controls.Add(this.chkEncDelete);
			this.grpDefault.Location = new System.Drawing.Point(16, 11);
			this.grpDefault.Name = "grpDefault";
			this.grpDefault.Size = new System.Drawing.Size(400, 171);
			this.grpDefault.TabIndex = 0;
			this.grpDefault.TabStop = false;
			this.grpDefault.Text = "暗号・復号ﾃﾞﾌｫﾙﾄ設定";
			// 
			// chkHighComp
			// 
			this.chkHighComp.AutoSize = true;
			this.chkHighComp.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkHighComp.Location = new System.Drawing.Point(16, 132);
			this.chkHighComp.Name = "chkHighComp";
			this.chkHighComp.Size = new System.Drawing.Size(157, 16);
			this.chkHighComp.TabIndex = 5;
			this.chkHighComp.Text = "圧縮時に圧縮率を優先する";
			this.chkHighComp.UseVisualStyleBackColor = true;
			// 
			// chkEncZip
			// 
			this.chkEncZip.AutoSize = true;
			this.chkEncZip.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkEncZip.Location = new System.Drawing.Point(16, 110);
			this.chkEncZip.Name = "chkEncZip";
			this.chkEncZip.Size = new System.Drawing.Size(112, 16);
			this.chkEncZip.TabIndex = 4;
			this.chkEncZip.Text = "暗号時に圧縮する";
			this.chkEncZip.UseVisualStyleBackColor = true;
			// 
			// chkDecHand
			// 
			this.chkDecHand.AutoSize = true;
			this.chkDecHand.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkDecHand.Location = new System.Drawing.Point(16, 88);
			this.chkDecHand.Name = "chkDecHand";
			this.chkDecHand.Size = new System.Drawing.Size(145, 16);
			this.chkDecHand.TabIndex = 3;
			this.chkDecHand.Text = "「復号キー」は手入力する";
			this.chkDecHand.UseVisualStyleBackColor = true;
			// 
			// chkEncHand
			// 
			this.chkEncHand.AutoSize = true;
			this.chkEncHand.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkEncHand.Location = new System.Drawing.Point(16, 66);
			this.chkEncHand.Name = "chkEncHand";
			this.chkEncHand.Size = new System.Drawing.Size(145, 16);
			this.chkEncHand.TabIndex = 2;
			this.chkEncHand.Text = "「暗号キー」は手入力する";
			this.chkEncHand.UseVisualStyleBackColor = true;
			// 
			// chkDecDelete
			// 
			this.chkDecDelete.AutoSize = true;
			this.chkDecDelete.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkDecDelete.Location = new System.Drawing.Point(16, 44);
			this.chkDecDelete.Name = "chkDecDelete";
			this.chkDecDelete.Size = new System.Drawing.Size(148, 16);
			this.chkDecDelete.TabIndex = 1;
			this.chkDecDelete.Text = "復号時に元ファイルを削除";
			this.chkDecDelete.UseVisualStyleBackColor = true;
			// 
			// chkEncDelete
			// 
			this.chkEncDelete.AutoSize = true;
			this.chkEncDelete.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkEncDelete.Location = new System.Drawing.Point(16, 22);
			this.chkEncDelete.Name = "chkEncDelete";
			this.chkEncDelete.Size = new System.Drawing.Size(148, 16);
			this.chkEncDelete.TabIndex = 0;
			this.chkEncDelete.Text = "暗号時に元ファイルを削除";
			this.chkEncDelete.UseVisualStyleBackColor = true;
			// 
			// tabPrinter
			// 
			this.tabPrinter.Controls.Add(this.grpPrinter);
			this.tabPrinter.Location = new System.Drawing.Point(4, 22);
			this.tabPrinter.Name = "tabPrinter";
			this.tabPrinter.Size = new System.Drawing.Size(432, 293);
			this.tabPrinter.TabIndex = 2;
			this.tabPrinter.Text = "出力ﾌﾟﾘﾝﾀ設定";
			this.tabPrinter.UseVisualStyleBackColor = true;
			// 
			// grpPrinter
			// 
			this.grpPrinter.Controls.Add(this.pnlErrorPrint);
			this.grpPrinter.Controls.Add(this.chkErrReport);
			this.grpPrinter.Controls.Add(this.listPrinter);
			this.grpPrinter.Location = new System.Drawing.Point(16, 11);
			this.grpPrinter.Name = "grpPrinter";
			this.grpPrinter.Size = new System.Drawing.Size(400, 270);
			this.grpPrinter.TabIndex = 0;
			this.grpPrinter.TabStop = false;
			this.grpPrinter.Text = "出力ﾌﾟﾘﾝﾀ情報";
			// 
			// pnlErrorPrint
			// 
			this.pnlErrorPrint.Controls.Add(this.pnlUserInfo);
			this.pnlErrorPrint.Controls.Add(this.lblNote);
			this.pnlErrorPrint.Controls.Add(this.pnlErrorTime);
			this.pnlErrorPrint.Location = new System.Drawing.Point(6, 109);
			this.pnlErrorPrint.Name = "pnlErrorPrint";
			this.pnlErrorPrint.Size = new System.Drawing.Size(388, 155);
			this.pnlErrorPrint.TabIndex = 2;
			// 
			// pnlUserInfo
			// 
			this.pnlUserInfo.Controls.Add(this.cboPriDomain);
			this.pnlUserInfo.Controls.Add(this.txtPriAccount);
			this.pnlUserInfo.Controls.Add(this.txtPriPass);
			this.pnlUserInfo.Controls.Add(this.txtPriPassCheck);
			this.pnlUserInfo.Controls.Add(this.lblPriDomain);
			this.pnlUserInfo.Controls.Add(this.lblPriPass);
			this.pnlUserInfo.Controls.Add(this.lblPriPassCheck);
			this.pnlUserInfo.Controls.Add(this.lblPriAccount);
			this.pnlUserInfo.Location = new System.Drawing.Point(3, 43);
			this.pnlUserInfo.Name = "pnlUserInfo";
			this.pnlUserInfo.Size = new System.Drawing.Size(382, 109);
			this.pnlUserInfo.TabIndex = 2;
			// 
			// cboPriDomain
			// 
			this.cboPriDomain.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.cboPriDomain.DisabledForeColor = System.Drawing.Color.DimGray;
			this.cboPriDomain.DropDown.AllowResize = false;
			this.cboPriDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPriDomain.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.cboPriDomain.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.cboPriDomain.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.cboPriDomain.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.cboPriDomain.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.cboPriDomain.ListDisabledItemStyle.ForeColor = System.Drawing.Color.DimGray;
			this.cboPriDomain.ListHeaderPane.AutoHeight = false;
			this.cboPriDomain.ListHeaderPane.Visible = false;
			this.cboPriDomain.Location = new System.Drawing.Point(99, 5);
			this.cboPriDomain.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.cboPriDomain.Name = "cboPriDomain";
			this.cboPriDomain.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.gcShortcut1.SetShortcuts(this.cboPriDomain, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {System.Windows.Forms.Keys.F2, System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Control}, new object[] {this.cboPriDomain, this.cboPriDomain}, new string[] {"ShortcutClear", "ApplyRecommendedValue"}));
			this.cboPriDomain.SideButtons.AddRange(new GrapeCity.Win.Editors.SideButtonBase[] {this.dropDownButton1});
			this.cboPriDomain.Size = new System.Drawing.Size(252, 22);
			this.cboPriDomain.Spin.Wrap = false;
			this.cboPriDomain.TabIndex = 1;
			// 
			// dropDownButton1
			// 
			this.dropDownButton1.Name = "dropDownButton1";
			// 
			// txtPriAccount
			// 
			this.txtPriAccount.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtPriAccount.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtPriAccount.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtPriAccount.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtPriAccount.HighlightText = true;
			this.txtPriAccount.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtPriAccount.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtPriAccount.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPriAccount.Location = new System.Drawing.Point(99, 30);
			this.txtPriAccount.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtPriAccount.Name = "txtPriAccount";
			this.txtPriAccount.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtPriAccount.Size = new System.Drawing.Size(252, 22);
			this.txtPriAccount.TabIndex = 3;
			this.txtPriAccount.Text = "12345678901234567890";
			// 
			// txtPriPass
			// 
			this.txtPriPass.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtPriPass.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtPriPass.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtPriPass.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtPriPass.HighlightText = true;
			this.txtPriPass.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtPriPass.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtPriPass.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPriPass.Location = new System.Drawing.Point(99, 55);
			this.txtPriPass.MaxLength = 64;
			this.txtPriPass.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtPriPass.Name = "txtPriPass";
			this.txtPriPass.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtPriPass.Size = new System.Drawing.Size(252, 22);
			this.txtPriPass.TabIndex = 5;
			this.txtPriPass.Text = "12345678901234567890";
			this.txtPriPass.UseSystemPasswordChar = true;
			// 
			// txtPriPassCheck
			// 
			this.txtPriPassCheck.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtPriPassCheck.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtPriPassCheck.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtPriPassCheck.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtPriPassCheck.HighlightText = true;
			this.txtPriPassCheck.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtPriPassCheck.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtPriPassCheck.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtPriPassCheck.Location = new System.Drawing.Point(99, 80);
			this.txtPriPassCheck.MaxLength = 64;
			this.txtPriPassCheck.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtPriPassCheck.Name = "txtPriPassCheck";
			this.txtPriPassCheck.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtPriPassCheck.Size = new System.Drawing.Size(252, 22);
			this.txtPriPassCheck.TabIndex = 7;
			this.txtPriPassCheck.Text = "12345678901234567890";
			this.txtPriPassCheck.UseSystemPasswordChar = true;
			// 
			// lblPriDomain
			// 
			this.lblPriDomain.AutoSize = true;
			this.lblPriDomain.Location = new System.Drawing.Point(17, 10);
			this.lblPriDomain.Name = "lblPriDomain";
			this.lblPriDomain.Size = new System.Drawing.Size(52, 12);
			this.lblPriDomain.TabIndex = 0;
			this.lblPriDomain.Text = "ドメイン名";
			// 
			// lblPriPass
			// 
			this.lblPriPass.AutoSize = true;
			this.lblPriPass.Location = new System.Drawing.Point(17, 60);
			this.lblPriPass.Name = "lblPriPass";
			this.lblPriPass.Size = new System.Drawing.Size(52, 12);
			this.lblPriPass.TabIndex = 4;
			this.lblPriPass.Text = "パスワード";
			// 
			// lblPriPassCheck
			// 
			this.lblPriPassCheck.AutoSize = true;
			this.lblPriPassCheck.Location = new System.Drawing.Point(17, 85);
			this.lblPriPassCheck.Name = "lblPriPassCheck";
			this.lblPriPassCheck.Size = new System.Drawing.Size(76, 12);
			this.lblPriPassCheck.TabIndex = 6;
			this.lblPriPassCheck.Text = "パスワード確認";
			// 
			// lblPriAccount
			// 
			this.lblPriAccount.AutoSize = true;
			this.lblPriAccount.Location = new System.Drawing.Point(17, 35);
			this.lblPriAccount.Name = "lblPriAccount";
			this.lblPriAccount.Size = new System.Drawing.Size(61, 12);
			this.lblPriAccount.TabIndex = 2;
			this.lblPriAccount.Text = "アカウント名";
			// 
			// lblNote
			// 
			this.lblNote.AutoSize = true;
			this.lblNote.Location = new System.Drawing.Point(7, 29);
			this.lblNote.Name = "lblNote";
			this.lblNote.Size = new System.Drawing.Size(365, 12);
			this.lblNote.TabIndex = 1;
			this.lblNote.Text = "※時間指定する場合、該当ﾌﾟﾘﾝﾀへ出力可能であるｱｶｳﾝﾄを入力願います";
			// 
			// pnlErrorTime
			// 
			this.pnlErrorTime.Controls.Add(this.txtTime);
			this.pnlErrorTime.Controls.Add(this.optTime);
			this.pnlErrorTime.Controls.Add(this.optAlways);
			this.pnlErrorTime.Location = new System.Drawing.Point(3, 3);
			this.pnlErrorTime.Name = "pnlErrorTime";
			this.pnlErrorTime.Size = new System.Drawing.Size(382, 24);
			this.pnlErrorTime.TabIndex = 0;
			// 
			// txtTime
			// 
			this.txtTime.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtTime.DisabledForeColor = System.Drawing.Color.DimGray;
			TimeSpanHourField1.Digits = 2;
			TimeSpanLiteralField1.Text = ":";
			TimeSpanMinuteField1.Digits = 2;
			this.txtTime.Fields.AddRange(new GrapeCity.Win.Editors.Fields.TimeSpanField[] {TimeSpanHourField1, TimeSpanLiteralField1, TimeSpanMinuteField1});
			this.txtTime.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtTime.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.txtTime.HighlightText = GrapeCity.Win.Editors.HighlightText.All;
			this.txtTime.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtTime.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtTime.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtTime.Location = new System.Drawing.Point(205, 2);
			this.txtTime.Name = "txtTime";
			this.txtTime.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.gcShortcut1.SetShortcuts(this.txtTime, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {System.Windows.Forms.Keys.F2, System.Windows.Forms.Keys.Subtract, System.Windows.Forms.Keys.OemMinus, System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Control}, new object[] {this.txtTime, this.txtTime, this.txtTime, this.txtTime}, new string[] {"ShortcutClear", "SwitchSign", "SwitchSign", "ApplyRecommendedValue"}));
			this.txtTime.Size = new System.Drawing.Size(37, 20);
			this.txtTime.Spin.AllowSpin = false;
			this.txtTime.Spin.Increment = 0;
			this.txtTime.TabIndex = 2;
			this.txtTime.Value = System.TimeSpan.Parse("00:00:00");
			// 
			// optTime
			// 
			this.optTime.AutoSize = true;
			this.optTime.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.optTime.Location = new System.Drawing.Point(128, 3);
			this.optTime.Name = "optTime";
			this.optTime.Size = new System.Drawing.Size(71, 16);
			this.optTime.TabIndex = 1;
			this.optTime.TabStop = true;
			this.optTime.Text = "時間指定";
			this.optTime.UseVisualStyleBackColor = true;
			this.optTime.CheckedChanged += new System.EventHandler(this.tabPrinterCtrl_CheckedChanged);
			// 
			// optAlways
			// 
			this.optAlways.AutoSize = true;
			this.optAlways.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.optAlways.Location = new System.Drawing.Point(6, 3);
			this.optAlways.Name = "optAlways";
			this.optAlways.Size = new System.Drawing.Size(98, 16);
			this.optAlways.TabIndex = 0;
			this.optAlways.TabStop = true;
			this.optAlways.Text = "エラー発生直後";
			this.optAlways.UseVisualStyleBackColor = true;
			// 
			// chkErrReport
			// 
			this.chkErrReport.AutoSize = true;
			this.chkErrReport.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkErrReport.Location = new System.Drawing.Point(15, 94);
			this.chkErrReport.Name = "chkErrReport";
			this.chkErrReport.Size = new System.Drawing.Size(187, 16);
			this.chkErrReport.TabIndex = 1;
			this.chkErrReport.Text = "エラー時にエラー報告書を出力する";
			this.chkErrReport.UseVisualStyleBackColor = true;
			this.chkErrReport.CheckedChanged += new System.EventHandler(this.tabPrinterCtrl_CheckedChanged);
			// 
			// listPrinter
			// 
			this.listPrinter.FormattingEnabled = true;
			this.listPrinter.ItemHeight = 12;
			this.listPrinter.Location = new System.Drawing.Point(15, 16);
			this.listPrinter.Name = "listPrinter";
			this.listPrinter.ScrollAlwaysVisible = true;
			this.listPrinter.Size = new System.Drawing.Size(365, 76);
			this.listPrinter.TabIndex = 0;
			// 
			// tabMail
			// 
			this.tabMail.Controls.Add(this.grpReceiver);
			this.tabMail.Controls.Add(this.chkSendErrMail);
			this.tabMail.Controls.Add(this.grpMail);
			this.tabMail.Location = new System.Drawing.Point(4, 22);
			this.tabMail.Name = "tabMail";
			this.tabMail.Size = new System.Drawing.Size(432, 293);
			this.tabMail.TabIndex = 5;
			this.tabMail.Text = "ﾒｰﾙ設定";
			this.tabMail.UseVisualStyleBackColor = true;
			// 
			// grpReceiver
			// 
			this.grpReceiver.Controls.Add(this.lblExample3);
			this.grpReceiver.Controls.Add(this.btnTestMail);
			this.grpReceiver.Controls.Add(this.txtRecMail);
			this.grpReceiver.Controls.Add(this.lblRecMail);
			this.grpReceiver.Location = new System.Drawing.Point(16, 232);
			this.grpReceiver.Name = "grpReceiver";
			this.grpReceiver.Size = new System.Drawing.Size(400, 58);
			this.grpReceiver.TabIndex = 2;
			this.grpReceiver.TabStop = false;
			this.grpReceiver.Text = "受信者設定";
			// 
			// lblExample3
			// 
			this.lblExample3.AutoSize = true;
			this.lblExample3.Location = new System.Drawing.Point(83, 15);
			this.lblExample3.Name = "lblExample3";
			this.lblExample3.Size = new System.Drawing.Size(231, 12);
			this.lblExample3.TabIndex = 1;
			this.lblExample3.Text = "(例：userA@domain.com; userB@domain.com)";
			// 
			// btnTestMail
			// 
			this.btnTestMail.Location = new System.Drawing.Point(296, 29);
			this.btnTestMail.Name = "btnTestMail";
			this.btnTestMail.Size = new System.Drawing.Size(75, 23);
			this.btnTestMail.TabIndex = 3;
			this.btnTestMail.Text = "テスト送信";
			this.btnTestMail.UseVisualStyleBackColor = true;
			this.btnTestMail.Click += new System.EventHandler(this.btnTestMail_Click);
			// 
			// txtRecMail
			// 
			this.txtRecMail.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtRecMail.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtRecMail.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtRecMail.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtRecMail.HighlightText = true;
			this.txtRecMail.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtRecMail.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtRecMail.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtRecMail.Location = new System.Drawing.Point(15, 30);
			this.txtRecMail.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtRecMail.Name = "txtRecMail";
			this.txtRecMail.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtRecMail.Size = new System.Drawing.Size(275, 22);
			this.txtRecMail.TabIndex = 2;
			this.txtRecMail.Text = "username@domain.com";
			// 
			// lblRecMail
			// 
			this.lblRecMail.AutoSize = true;
			this.lblRecMail.Location = new System.Drawing.Point(13, 15);
			this.lblRecMail.Name = "lblRecMail";
			this.lblRecMail.Size = new System.Drawing.Size(63, 12);
			this.lblRecMail.TabIndex = 0;
			this.lblRecMail.Text = "受信者ﾒｰﾙ";
			// 
			// chkSendErrMail
			// 
			this.chkSendErrMail.AutoSize = true;
			this.chkSendErrMail.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkSendErrMail.Location = new System.Drawing.Point(16, 9);
			this.chkSendErrMail.Name = "chkSendErrMail";
			this.chkSendErrMail.Size = new System.Drawing.Size(186, 16);
			this.chkSendErrMail.TabIndex = 0;
			this.chkSendErrMail.Text = "エラー時に内容をメールで通知する";
			this.chkSendErrMail.UseVisualStyleBackColor = true;
			this.chkSendErrMail.CheckedChanged += new System.EventHandler(this.tabMailCtrl_CheckedChanged);
			// 
			// grpMail
			// 
			this.grpMail.Controls.Add(this.lblExample2);
			this.grpMail.Controls.Add(this.lblExample1);
			this.grpMail.Controls.Add(this.chkMailSslUse);
			this.grpMail.Controls.Add(this.pnlMailUser);
			this.grpMail.Controls.Add(this.chkMailAuthUse);
			this.grpMail.Controls.Add(this.txtSenderMail);
			this.grpMail.Controls.Add(this.lblSenderMail);
			this.grpMail.Controls.Add(this.txtMailPort);
			this.grpMail.Controls.Add(this.chkMailPort);
			this.grpMail.Controls.Add(this.txtMailServer);
			this.grpMail.Controls.Add(this.lblMailServer);
			this.grpMail.Location = new System.Drawing.Point(16, 26);
			this.grpMail.Name = "grpMail";
			this.grpMail.Size = new System.Drawing.Size(400, 203);
			this.grpMail.TabIndex = 1;
			this.grpMail.TabStop = false;
			this.grpMail.Text = "ﾒｰﾙ設定";
			// 
			// lblExample2
			// 
			this.lblExample2.AutoSize = true;
			this.lblExample2.Location = new System.Drawing.Point(83, 58);
			this.lblExample2.Name = "lblExample2";
			this.lblExample2.Size = new System.Drawing.Size(147, 12);
			this.lblExample2.TabIndex = 6;
			this.lblExample2.Text = "(例：username@domain.com)";
			// 
			// lblExample1
			// 
			this.lblExample1.AutoSize = true;
			this.lblExample1.Location = new System.Drawing.Point(83, 18);
			this.lblExample1.Name = "lblExample1";
			this.lblExample1.Size = new System.Drawing.Size(207, 12);
			this.lblExample1.TabIndex = 1;
			this.lblExample1.Text = "(例：mailserver.domain.com、192.168.0.2)";
			// 
			// chkMailSslUse
			// 
			this.chkMailSslUse.AutoSize = true;
			this.chkMailSslUse.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkMailSslUse.Location = new System.Drawing.Point(167, 101);
			this.chkMailSslUse.Name = "chkMailSslUse";
			this.chkMailSslUse.Size = new System.Drawing.Size(114, 16);
			this.chkMailSslUse.TabIndex = 9;
			this.chkMailSslUse.Text = "SSL暗号化の使用";
			this.chkMailSslUse.UseVisualStyleBackColor = true;
			// 
			// pnlMailUser
			// 
			this.pnlMailUser.Controls.Add(this.lblMailUser);
			this.pnlMailUser.Controls.Add(this.txtMailUser);
			this.pnlMailUser.Controls.Add(this.lblMailPassCheck);
			this.pnlMailUser.Controls.Add(this.txtMailPassword);
			this.pnlMailUser.Controls.Add(this.lblMailPassword);
			this.pnlMailUser.Controls.Add(this.txtMailPassCheck);
			this.pnlMailUser.Location = new System.Drawing.Point(30, 119);
			this.pnlMailUser.Name = "pnlMailUser";
			this.pnlMailUser.Size = new System.Drawing.Size(355, 78);
			this.pnlMailUser.TabIndex = 10;
			// 
			// lblMailUser
			// 
			this.lblMailUser.AutoSize = true;
			this.lblMailUser.Location = new System.Drawing.Point(3, 8);
			this.lblMailUser.Name = "lblMailUser";
			this.lblMailUser.Size = new System.Drawing.Size(47, 12);
			this.lblMailUser.TabIndex = 0;
			this.lblMailUser.Text = "ユーザ名";
			// 
			// txtMailUser
			// 
			this.txtMailUser.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtMailUser.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtMailUser.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtMailUser.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtMailUser.HighlightText = true;
			this.txtMailUser.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtMailUser.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtMailUser.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtMailUser.Location = new System.Drawing.Point(85, 3);
			this.txtMailUser.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtMailUser.Name = "txtMailUser";
			this.txtMailUser.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtMailUser.Size = new System.Drawing.Size(252, 22);
			this.txtMailUser.TabIndex = 1;
			this.txtMailUser.Text = "12345678901234567890";
			// 
			// lblMailPassCheck
			// 
			this.lblMailPassCheck.AutoSize = true;
			this.lblMailPassCheck.Location = new System.Drawing.Point(3, 58);
			this.lblMailPassCheck.Name = "lblMailPassCheck";
			this.lblMailPassCheck.Size = new System.Drawing.Size(76, 12);
			this.lblMailPassCheck.TabIndex = 4;
			this.lblMailPassCheck.Text = "パスワード確認";
			// 
			// txtMailPassword
			// 
			this.txtMailPassword.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtMailPassword.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtMailPassword.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtMailPassword.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtMailPassword.HighlightText = true;
			this.txtMailPassword.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtMailPassword.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtMailPassword.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtMailPassword.Location = new System.Drawing.Point(85, 28);
			this.txtMailPassword.MaxLength = 64;
			this.txtMailPassword.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtMailPassword.Name = "txtMailPassword";
			this.txtMailPassword.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtMailPassword.Size = new System.Drawing.Size(252, 22);
			this.txtMailPassword.TabIndex = 3;
			this.txtMailPassword.Text = "12345678901234567890";
			this.txtMailPassword.UseSystemPasswordChar = true;
			// 
			// lblMailPassword
			// 
			this.lblMailPassword.AutoSize = true;
			this.lblMailPassword.Location = new System.Drawing.Point(3, 33);
			this.lblMailPassword.Name = "lblMailPassword";
			this.lblMailPassword.Size = new System.Drawing.Size(52, 12);
			this.lblMailPassword.TabIndex = 2;
			this.lblMailPassword.Text = "パスワード";
			// 
			// txtMailPassCheck
			// 
			this.txtMailPassCheck.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtMailPassCheck.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtMailPassCheck.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtMailPassCheck.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtMailPassCheck.HighlightText = true;
			this.txtMailPassCheck.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtMailPassCheck.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtMailPassCheck.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtMailPassCheck.Location = new System.Drawing.Point(85, 53);
			this.txtMailPassCheck.MaxLength = 64;
			this.txtMailPassCheck.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtMailPassCheck.Name = "txtMailPassCheck";
			this.txtMailPassCheck.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtMailPassCheck.Size = new System.Drawing.Size(252, 22);
			this.txtMailPassCheck.TabIndex = 5;
			this.txtMailPassCheck.Text = "12345678901234567890";
			this.txtMailPassCheck.UseSystemPasswordChar = true;
			// 
			// chkMailAuthUse
			// 
			this.chkMailAuthUse.AutoSize = true;
			this.chkMailAuthUse.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkMailAuthUse.Location = new System.Drawing.Point(15, 101);
			this.chkMailAuthUse.Name = "chkMailAuthUse";
			this.chkMailAuthUse.Size = new System.Drawing.Size(146, 16);
			this.chkMailAuthUse.TabIndex = 8;
			this.chkMailAuthUse.Text = "電子ﾒｰﾙ認証を使用する";
			this.chkMailAuthUse.UseVisualStyleBackColor = true;
			this.chkMailAuthUse.CheckedChanged += new System.EventHandler(this.tabMailCtrl_CheckedChanged);
			// 
			// txtSenderMail
			// 
			this.txtSenderMail.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtSenderMail.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtSenderMail.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtSenderMail.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtSenderMail.HighlightText = true;
			this.txtSenderMail.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtSenderMail.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtSenderMail.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtSenderMail.Location = new System.Drawing.Point(15, 73);
			this.txtSenderMail.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtSenderMail.Name = "txtSenderMail";
			this.txtSenderMail.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtSenderMail.Size = new System.Drawing.Size(275, 22);
			this.txtSenderMail.TabIndex = 7;
			this.txtSenderMail.Text = "username@domain.com";
			// 
			// lblSenderMail
			// 
			this.lblSenderMail.AutoSize = true;
			this.lblSenderMail.Location = new System.Drawing.Point(13, 58);
			this.lblSenderMail.Name = "lblSenderMail";
			this.lblSenderMail.Size = new System.Drawing.Size(63, 12);
			this.lblSenderMail.TabIndex = 5;
			this.lblSenderMail.Text = "送信者ﾒｰﾙ";
			// 
			// txtMailPort
			// 
			this.txtMailPort.ContentAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.txtMailPort.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtMailPort.DropDown.AllowDrop = false;
			this.txtMailPort.Fields.DecimalPart.MaxDigits = 0;
			this.txtMailPort.Fields.IntegerPart.GroupSizes = new int[] {0};
			this.txtMailPort.Fields.IntegerPart.MaxDigits = 9;
			this.txtMailPort.Fields.IntegerPart.MinDigits = 1;
			this.txtMailPort.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtMailPort.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtMailPort.HighlightText = true;
			this.txtMailPort.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtMailPort.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtMailPort.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtMailPort.Location = new System.Drawing.Point(307, 33);
			this.txtMailPort.MaxMinBehavior = GrapeCity.Win.Editors.MaxMinBehavior.SnapToValue;
			this.txtMailPort.MaxValue = new decimal(new int[] {99999, 0, 0, 0});
			this.txtMailPort.MinValue = new decimal(new int[] {1, 0, 0, 0});
			this.txtMailPort.Name = "txtMailPort";
			this.txtMailPort.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.gcShortcut1.SetShortcuts(this.txtMailPort, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {System.Windows.Forms.Keys.F2, System.Windows.Forms.Keys.Subtract, System.Windows.Forms.Keys.OemMinus, System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Control}, new object[] {this.txtMailPort, this.txtMailPort, this.txtMailPort, this.txtMailPort}, new string[] {"SetZero", "SwitchSign", "SwitchSign", "ApplyRecommendedValue"}));
			this.txtMailPort.Size = new System.Drawing.Size(43, 22);
			this.txtMailPort.Spin.AllowSpin = false;
			this.txtMailPort.Spin.Increment = 0;
			this.txtMailPort.Spin.SpinOnKeys = false;
			this.txtMailPort.TabIndex = 4;
			this.txtMailPort.Value = new decimal(new int[] {25, 0, 0, 0});
			// 
			// chkMailPort
			// 
			this.chkMailPort.AutoSize = true;
			this.chkMailPort.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkMailPort.Location = new System.Drawing.Point(307, 17);
			this.chkMailPort.Name = "chkMailPort";
			this.chkMailPort.Size = new System.Drawing.Size(76, 16);
			this.chkMailPort.TabIndex = 3;
			this.chkMailPort.Text = "ポート指定";
			this.chkMailPort.UseVisualStyleBackColor = true;
			this.chkMailPort.CheckedChanged += new System.EventHandler(this.tabMailCtrl_CheckedChanged);
			// 
			// txtMailServer
			// 
			this.txtMailServer.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtMailServer.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtMailServer.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtMailServer.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtMailServer.HighlightText = true;
			this.txtMailServer.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtMailServer.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtMailServer.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtMailServer.Location = new System.Drawing.Point(15, 33);
			this.txtMailServer.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtMailServer.Name = "txtMailServer";
			this.txtMailServer.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtMailServer.Size = new System.Drawing.Size(275, 22);
			this.txtMailServer.TabIndex = 2;
			this.txtMailServer.Text = "mailserver.domain.com";
			// 
			// lblMailServer
			// 
			this.lblMailServer.AutoSize = true;
			this.lblMailServer.Location = new System.Drawing.Point(13, 18);
			this.lblMailServer.Name = "lblMailServer";
			this.lblMailServer.Size = new System.Drawing.Size(66, 12);
			this.lblMailServer.TabIndex = 0;
			this.lblMailServer.Text = "ﾒｰﾙｻｰﾊﾞ名";
			// 
			// tabLog
			// 
			this.tabLog.Controls.Add(this.grpLog);
			this.tabLog.Location = new System.Drawing.Point(4, 22);
			this.tabLog.Name = "tabLog";
			this.tabLog.Size = new System.Drawing.Size(432, 293);
			this.tabLog.TabIndex = 3;
			this.tabLog.Text = "ﾛｸﾞ設定";
			this.tabLog.UseVisualStyleBackColor = true;
			// 
			// grpLog
			// 
			this.grpLog.Controls.Add(this.lblLogSizeTanni);
			this.grpLog.Controls.Add(this.txtLogSize);
			this.grpLog.Controls.Add(this.lblLogSize);
			this.grpLog.Controls.Add(this.btnLogOutputDir);
			this.grpLog.Controls.Add(this.txtLogOutput);
			this.grpLog.Controls.Add(this.lblLogOutput);
			this.grpLog.Location = new System.Drawing.Point(16, 11);
			this.grpLog.Name = "grpLog";
			this.grpLog.Size = new System.Drawing.Size(400, 270);
			this.grpLog.TabIndex = 0;
			this.grpLog.TabStop = false;
			this.grpLog.Text = "ﾛｸﾞ設定";
			// 
			// lblLogSizeTanni
			// 
			this.lblLogSizeTanni.AutoSize = true;
			this.lblLogSizeTanni.Location = new System.Drawing.Point(141, 49);
			this.lblLogSizeTanni.Name = "lblLogSizeTanni";
			this.lblLogSizeTanni.Size = new System.Drawing.Size(106, 12);
			this.lblLogSizeTanni.TabIndex = 6;
			this.lblLogSizeTanni.Text = "MB (最大10MBまで)";
			// 
			// txtLogSize
			// 
			this.txtLogSize.ContentAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.txtLogSize.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtLogSize.DropDown.AllowDrop = false;
			this.txtLogSize.Fields.DecimalPart.MaxDigits = 1;
			this.txtLogSize.Fields.IntegerPart.MinDigits = 1;
			this.txtLogSize.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtLogSize.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtLogSize.HighlightText = true;
			this.txtLogSize.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtLogSize.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtLogSize.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtLogSize.Location = new System.Drawing.Point(107, 43);
			this.txtLogSize.MaxValue = new decimal(new int[] {10, 0, 0, 0});
			this.txtLogSize.MinValue = new decimal(new int[] {1, 0, 0, 65536});
			this.txtLogSize.Name = "txtLogSize";
			this.txtLogSize.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.gcShortcut1.SetShortcuts(this.txtLogSize, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {System.Windows.Forms.Keys.F2, System.Windows.Forms.Keys.Subtract, System.Windows.Forms.Keys.OemMinus, System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Control}, new object[] {this.txtLogSize, this.txtLogSize, this.txtLogSize, this.txtLogSize}, new string[] {"SetZero", "SwitchSign", "SwitchSign", "ApplyRecommendedValue"}));
			this.txtLogSize.Size = new System.Drawing.Size(28, 24);
			this.txtLogSize.Spin.AllowSpin = false;
			this.txtLogSize.Spin.Increment = 0;
			this.txtLogSize.Spin.SpinOnKeys = false;
			this.txtLogSize.TabIndex = 5;
			this.txtLogSize.Value = new decimal(new int[] {10, 0, 0, 0});
			// 
			// lblLogSize
			// 
			this.lblLogSize.AutoSize = true;
			this.lblLogSize.Location = new System.Drawing.Point(14, 49);
			this.lblLogSize.Name = "lblLogSize";
			this.lblLogSize.Size = new System.Drawing.Size(83, 12);
			this.lblLogSize.TabIndex = 3;
			this.lblLogSize.Text = "ﾛｸﾞ出力先ｻｲｽﾞ";
			// 
			// btnLogOutputDir
			// 
			this.btnLogOutputDir.Location = new System.Drawing.Point(328, 20);
			this.btnLogOutputDir.Name = "btnLogOutputDir";
			this.btnLogOutputDir.Size = new System.Drawing.Size(55, 23);
			this.btnLogOutputDir.TabIndex = 2;
			this.btnLogOutputDir.TabStop = false;
			this.btnLogOutputDir.Text = "参照";
			this.btnLogOutputDir.UseVisualStyleBackColor = true;
			this.btnLogOutputDir.Click += new System.EventHandler(this.btnLogOutputDir_Click);
			// 
			// txtLogOutput
			// 
			this.txtLogOutput.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtLogOutput.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtLogOutput.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtLogOutput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtLogOutput.HighlightText = true;
			this.txtLogOutput.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtLogOutput.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtLogOutput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtLogOutput.Location = new System.Drawing.Point(107, 21);
			this.txtLogOutput.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtLogOutput.Name = "txtLogOutput";
			this.txtLogOutput.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.gcShortcut1.SetShortcuts(this.txtLogOutput, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {System.Windows.Forms.Keys.F2}, new object[] {this.txtLogOutput}, new string[] {"ShortcutClear"}));
			this.txtLogOutput.Size = new System.Drawing.Size(220, 22);
			this.txtLogOutput.TabIndex = 1;
			this.txtLogOutput.Leave += new System.EventHandler(this.txtDirPath_Leave);
			// 
			// lblLogOutput
			// 
			this.lblLogOutput.AutoSize = true;
			this.lblLogOutput.Location = new System.Drawing.Point(14, 26);
			this.lblLogOutput.Name = "lblLogOutput";
			this.lblLogOutput.Size = new System.Drawing.Size(87, 12);
			this.lblLogOutput.TabIndex = 0;
			this.lblLogOutput.Text = "ﾛｸﾞ出力先ﾌｫﾙﾀﾞ";
			// 
			// tabEtc
			// 
			this.tabEtc.Controls.Add(this.grpRecode);
			this.tabEtc.Controls.Add(this.grpCode);
			this.tabEtc.Controls.Add(this.grpPassword);
			this.tabEtc.Location = new System.Drawing.Point(4, 22);
			this.tabEtc.Name = "tabEtc";
			this.tabEtc.Size = new System.Drawing.Size(432, 293);
			this.tabEtc.TabIndex = 4;
			this.tabEtc.Text = "その他";
			this.tabEtc.UseVisualStyleBackColor = true;
			// 
			// grpRecode
			// 
			this.grpRecode.Controls.Add(this.chkBatKeyUse);
			this.grpRecode.Controls.Add(this.chkDspKeyUse);
			this.grpRecode.Location = new System.Drawing.Point(16, 197);
			this.grpRecode.Name = "grpRecode";
			this.grpRecode.Size = new System.Drawing.Size(400, 80);
			this.grpRecode.TabIndex = 2;
			this.grpRecode.TabStop = false;
			this.grpRecode.Text = "復号時設定";
			// 
			// chkBatKeyUse
			// 
			this.chkBatKeyUse.AutoSize = true;
			this.chkBatKeyUse.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkBatKeyUse.Location = new System.Drawing.Point(14, 48);
			this.chkBatKeyUse.Name = "chkBatKeyUse";
			this.chkBatKeyUse.Size = new System.Drawing.Size(192, 16);
			this.chkBatKeyUse.TabIndex = 1;
			this.chkBatKeyUse.Text = "復号処理のバッチ実行を可能とする";
			this.chkBatKeyUse.UseVisualStyleBackColor = true;
			// 
			// chkDspKeyUse
			// 
			this.chkDspKeyUse.AutoSize = true;
			this.chkDspKeyUse.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.chkDspKeyUse.Location = new System.Drawing.Point(14, 26);
			this.chkDspKeyUse.Name = "chkDspKeyUse";
			this.chkDspKeyUse.Size = new System.Drawing.Size(216, 16);
			this.chkDspKeyUse.TabIndex = 0;
			this.chkDspKeyUse.Text = "画面処理時、設定ｷｰを使用可能とする";
			this.chkDspKeyUse.UseVisualStyleBackColor = true;
			// 
			// grpCode
			// 
			this.grpCode.Controls.Add(this.lblKeyMinTanni);
			this.grpCode.Controls.Add(this.txtKeyMin);
			this.grpCode.Controls.Add(this.lblKeyMin);
			this.grpCode.Location = new System.Drawing.Point(16, 105);
			this.grpCode.Name = "grpCode";
			this.grpCode.Size = new System.Drawing.Size(400, 80);
			this.grpCode.TabIndex = 1;
			this.grpCode.TabStop = false;
			this.grpCode.Text = "暗号時設定";
			// 
			// lblKeyMinTanni
			// 
			this.lblKeyMinTanni.AutoSize = true;
			this.lblKeyMinTanni.Location = new System.Drawing.Point(157, 25);
			this.lblKeyMinTanni.Name = "lblKeyMinTanni";
			this.lblKeyMinTanni.Size = new System.Drawing.Size(96, 12);
			this.lblKeyMinTanni.TabIndex = 7;
			this.lblKeyMinTanni.Text = "桁 (最大64桁まで)";
			// 
			// txtKeyMin
			// 
			this.txtKeyMin.ContentAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.txtKeyMin.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtKeyMin.DropDown.AllowDrop = false;
			this.txtKeyMin.Fields.DecimalPart.MaxDigits = 0;
			this.txtKeyMin.Fields.IntegerPart.MinDigits = 1;
			this.txtKeyMin.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtKeyMin.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtKeyMin.HighlightText = true;
			this.txtKeyMin.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtKeyMin.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtKeyMin.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtKeyMin.Location = new System.Drawing.Point(123, 19);
			this.txtKeyMin.MaxValue = new decimal(new int[] {64, 0, 0, 0});
			this.txtKeyMin.MinValue = new decimal(new int[] {1, 0, 0, 0});
			this.txtKeyMin.Name = "txtKeyMin";
			this.txtKeyMin.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.gcShortcut1.SetShortcuts(this.txtKeyMin, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {System.Windows.Forms.Keys.F2, System.Windows.Forms.Keys.Subtract, System.Windows.Forms.Keys.OemMinus, System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Control}, new object[] {this.txtKeyMin, this.txtKeyMin, this.txtKeyMin, this.txtKeyMin}, new string[] {"SetZero", "SwitchSign", "SwitchSign", "ApplyRecommendedValue"}));
			this.txtKeyMin.Size = new System.Drawing.Size(28, 24);
			this.txtKeyMin.Spin.AllowSpin = false;
			this.txtKeyMin.Spin.Increment = 0;
			this.txtKeyMin.Spin.SpinOnKeys = false;
			this.txtKeyMin.TabIndex = 1;
			this.txtKeyMin.Value = new decimal(new int[] {64, 0, 0, 0});
			// 
			// lblKeyMin
			// 
			this.lblKeyMin.AutoSize = true;
			this.lblKeyMin.Location = new System.Drawing.Point(14, 26);
			this.lblKeyMin.Name = "lblKeyMin";
			this.lblKeyMin.Size = new System.Drawing.Size(103, 12);
			this.lblKeyMin.TabIndex = 0;
			this.lblKeyMin.Text = "暗号ｷｰの最小桁数";
			// 
			// grpPassword
			// 
			this.grpPassword.Controls.Add(this.txtEnvPass);
			this.grpPassword.Controls.Add(this.txtEnvPassCheck);
			this.grpPassword.Controls.Add(this.lblEnvPass);
			this.grpPassword.Controls.Add(this.lblEnvPassCheck);
			this.grpPassword.Location = new System.Drawing.Point(16, 11);
			this.grpPassword.Name = "grpPassword";
			this.grpPassword.Size = new System.Drawing.Size(400, 80);
			this.grpPassword.TabIndex = 0;
			this.grpPassword.TabStop = false;
			this.grpPassword.Text = "環境設定起動ﾊﾟｽﾜｰﾄﾞ";
			// 
			// txtEnvPass
			// 
			this.txtEnvPass.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtEnvPass.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtEnvPass.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtEnvPass.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtEnvPass.HighlightText = true;
			this.txtEnvPass.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtEnvPass.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtEnvPass.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtEnvPass.Location = new System.Drawing.Point(176, 21);
			this.txtEnvPass.MaxLength = 64;
			this.txtEnvPass.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtEnvPass.Name = "txtEnvPass";
			this.txtEnvPass.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtEnvPass.Size = new System.Drawing.Size(190, 22);
			this.txtEnvPass.TabIndex = 1;
			this.txtEnvPass.Text = "123456789012345";
			this.txtEnvPass.UseSystemPasswordChar = true;
			// 
			// txtEnvPassCheck
			// 
			this.txtEnvPassCheck.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
			this.txtEnvPassCheck.DisabledForeColor = System.Drawing.Color.DimGray;
			this.txtEnvPassCheck.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
			this.txtEnvPassCheck.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtEnvPassCheck.HighlightText = true;
			this.txtEnvPassCheck.I_ActiveBackColor = System.Drawing.Color.Honeydew;
			this.txtEnvPassCheck.I_ErrorBackColor = System.Drawing.Color.LightPink;
			this.txtEnvPassCheck.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txtEnvPassCheck.Location = new System.Drawing.Point(176, 44);
			this.txtEnvPassCheck.MaxLength = 64;
			this.txtEnvPassCheck.MaxLengthUnit = GrapeCity.Win.Editors.LengthUnit.Byte;
			this.txtEnvPassCheck.Name = "txtEnvPassCheck";
			this.txtEnvPassCheck.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
			this.txtEnvPassCheck.Size = new System.Drawing.Size(190, 22);
			this.txtEnvPassCheck.TabIndex = 3;
			this.txtEnvPassCheck.Text = "123456789012345";
			this.txtEnvPassCheck.UseSystemPasswordChar = true;
			// 
			// lblEnvPass
			// 
			this.lblEnvPass.AutoSize = true;
			this.lblEnvPass.Location = new System.Drawing.Point(14, 26);
			this.lblEnvPass.Name = "lblEnvPass";
			this.lblEnvPass.Size = new System.Drawing.Size(132, 12);
			this.lblEnvPass.TabIndex = 0;
			this.lblEnvPass.Text = "環境設定起動用ﾊﾟｽﾜｰﾄﾞ";
			// 
			// lblEnvPassCheck
			// 
			this.lblEnvPassCheck.AutoSize = true;
			this.lblEnvPassCheck.Location = new System.Drawing.Point(14, 49);
			this.lblEnvPassCheck.Name = "lblEnvPassCheck";
			this.lblEnvPassCheck.Size = new System.Drawing.Size(156, 12);
			this.lblEnvPassCheck.TabIndex = 2;
			this.lblEnvPassCheck.Text = "環境設定起動用ﾊﾟｽﾜｰﾄﾞ確認";
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(298, 337);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(377, 337);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmEnvironment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(464, 372);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmEnvironment";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "環境設定";
			this.Load += new System.EventHandler(this.frmEnvironment_Load);
			this.Shown += new System.EventHandler(this.frmEnvironment_Shown);
			this.tabControl.ResumeLayout(false);
			this.tabKeyInfo.ResumeLayout(false);
			this.grpKeyInfo.ResumeLayout(false);
			this.grpKeyInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtKey3Bikou)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey3Check)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey2Bikou)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey2Check)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey1Bikou)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtKey1Check)).EndInit();
			this.tabDefault.ResumeLayout(false);
			this.grpBatchDef.ResumeLayout(false);
			this.grpBatchDef.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtBatchDir)).EndInit();
			this.grpDefault.ResumeLayout(false);
			this.grpDefault.PerformLayout();
			this.tabPrinter.ResumeLayout(false);
			this.grpPrinter.ResumeLayout(false);
			this.grpPrinter.PerformLayout();
			this.pnlErrorPrint.ResumeLayout(false);
			this.pnlErrorPrint.PerformLayout();
			this.pnlUserInfo.ResumeLayout(false);
			this.pnlUserInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboPriDomain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPriAccount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPriPass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPriPassCheck)).EndInit();
			this.pnlErrorTime.ResumeLayout(false);
			this.pnlErrorTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTime)).EndInit();
			this.tabMail.ResumeLayout(false);
			this.tabMail.PerformLayout();
			this.grpReceiver.ResumeLayout(false);
			this.grpReceiver.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtRecMail)).EndInit();
			this.grpMail.ResumeLayout(false);
			this.grpMail.PerformLayout();
			this.pnlMailUser.ResumeLayout(false);
			this.pnlMailUser.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtMailUser)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMailPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMailPassCheck)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSenderMail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMailPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtMailServer)).EndInit();
			this.tabLog.ResumeLayout(false);
			this.grpLog.ResumeLayout(false);
			this.grpLog.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtLogSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogOutput)).EndInit();
			this.tabEtc.ResumeLayout(false);
			this.grpRecode.ResumeLayout(false);
			this.grpRecode.PerformLayout();
			this.grpCode.ResumeLayout(false);
			this.grpCode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtKeyMin)).EndInit();
			this.grpPassword.ResumeLayout(false);
			this.grpPassword.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtEnvPass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEnvPassCheck)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
