/*
 * Builds a Windows batch file that reruns this executable from the command line with the encrypt
 * or decrypt settings a caller passes in. The caller constructs the form with a mode, sets the
 * write-only properties and then shows it. SysInfo must be set before showing, because Load, every
 * error handler and the default path read it. Load fills in a timestamped default file name and
 * the overwrite checkbox. Clicking 出力 runs CheckInput, CheckExist and CreateBatch in that order,
 * stops at the first check that fails, and closes the form only after the file is written.
 */
using System;
using System.Windows.Forms;
using ZALSARIX.SecureSeven.CommonFunction;
using System.Text;
using System.IO;
using System.Reflection;
using ZALSARIX.SecureSeven.AppCommon;

namespace ZALSARIX.SecureSeven.Secure7
{
	/// <summary>
	/// バッチファイル作成画面
	/// </summary>
	internal partial class frmBatchCreate : Form
	{
		#region 定数宣言(Const)

		/// <summary>画面タイトル</summary>
		private const string FORM_TITLE			= "{0}バッチ出力";
		/// <summary>暗号バッチファイル初期値</summary>
		private const string DEF_ENC_FILE		= "暗号バッチ_{0}.bat";
		/// <summary>復号バッチファイル初期値</summary>
		private const string DEF_DEC_FILE		= "復号バッチ_{0}.bat";
		/// <summary>エラーメッセージ</summary>
		private const string ERR_MSG_WITH_PATH	= "{0}\r\nパス: {1}";

		#endregion 定数宣言(Const)

		#region プロパティ

		/// <summary>入力パス</summary>
		internal string InputPath
		{
			// The properties are set-only and are read only in CreateBatch, so they must be
			// assigned before the 出力 button is clicked.
			set { mstrInputPath = value; }
		}

		/// <summary>出力パス</summary>
		internal string OutputPath
		{
			set { mstrOutputPath = value; }
		}

		/// <summary>削除フラグ</summary>
		internal bool DeleteFlg
		{
			set { mblnDeleteFlg = value; }
		}

		/// <summary>ZIP化フラグ</summary>
		internal bool ZipFlg
		{
			set { mblnZipFlg = value; }
		}

		/// <summary>高圧縮モードフラグ</summary>
		internal bool HighComp
		{
			set { mblnHighComp = value; }
		}

		/// <summary>キー番号</summary>
		internal int KeyNo
		{
			set { mintKeyNo = value; }
		}

		/// <summary>システム基本情報格納領域</summary>
		internal SysInfo SysInfo
		{
			set { mSysInfo = value; }
		}

		#endregion プロパティ

		#region 列挙体

		/// <summary>暗号化／復号選択モード</summary>
		internal enum ECreateMode
		{
			/// <summary>暗号化</summary>
			Encrypt
		,	/// <summary>復号</summary>
			Decrypt
		}
		#endregion 列挙体

		#region 内部変数

		/// <summary>入力パス</summary>
		private string mstrInputPath = string.Empty;
		/// <summary>出力パス</summary>
		private string mstrOutputPath = string.Empty;
		/// <summary>削除フラグ</summary>
		private bool mblnDeleteFlg;
		/// <summary>ZIP化フラグ</summary>
		private bool mblnZipFlg;
		/// <summary>高圧縮モードフラグ</summary>
		private bool mblnHighComp;
		/// <summary>キー番号</summary>
		private int mintKeyNo;
		/// <summary>暗復号選択モード</summary>
		private ECreateMode mECreMode;
		/// <summary>システム基本情報格納領域</summary>
		private SysInfo mSysInfo;

		#endregion 内部変数

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="eCreMode">作成モード(暗号／復号)</param>
		internal frmBatchCreate(ECreateMode eCreMode)
		{
			InitializeComponent();
			// The mode is fixed for the form's lifetime; DoInit uses it to choose the title and
			// file name, and CreateBatch uses it to choose the mode switches.
			this.mECreMode = eCreMode;

		}
		#endregion コンストラクタ

		#region フォームイベント

		/// <summary>
		/// 画面ロード処理
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void frmBatchCreate_Load(object sender, EventArgs e)
		{
			try
			{
				// Exceptions from DoInit, such as a null SysInfo, are logged and shown, but the
				// form still opens with whatever text was already set.
				this.DoInit();
			}
			catch(Exception ex)
			{
				ErrorInfo ERR = new ErrorInfo("バッチ作成 画面起動時処理", ex.Message, "", "", (int)MsgCode.SystemOtherErr);
				this.mSysInfo.ErrLog.WriteLog(ERR);
				MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 画面表示時処理
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void frmBatchCreate_Shown(object sender, EventArgs e)
		{
			try
			{
				// Focus is set in Shown rather than in Load, because the control is not yet
				// visible during Load.
				this.txtOutput.Focus();
			}
			catch(Exception ex)
			{
				ErrorInfo ERR = new ErrorInfo("バッチ作成 画面表示時処理", ex.Message, "", "", (int)MsgCode.SystemOtherErr);
				this.mSysInfo.ErrLog.WriteLog(ERR);
				MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion フォームイベント

		#region ボタン押下イベント

		/// <summary>
		/// 参照ボタン押下処理
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void btnOutput_Click(object sender, EventArgs e)
		{
			FilePath	clsFilePath	= null;
			string		strOutput	= string.Empty;

			try
			{
				clsFilePath	= new FilePath(this.mSysInfo);

				strOutput = this.txtOutput.Text;
				// The current text is passed by ref as the dialog's starting value, and the text
				// box changes only when the dialog returns true.
				if (clsFilePath.ShowSaveFileDialog(FilePath.EFileType.Batch, ref strOutput))
				{
					this.txtOutput.Text = strOutput;
				}
			}
			catch(Exception ex)
			{
				ErrorInfo ERR = new ErrorInfo("バッチ作成 参照ボタン押下時処理", ex.Message, "", "", (int)MsgCode.SystemOtherErr);
				this.mSysInfo.ErrLog.WriteLog(ERR);
				MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The FilePath helper is disposed even when the dialog throws.
				if(clsFilePath != null)	{ clsFilePath.Dispose(); clsFilePath = null; }
			}
		}

		/// <summary>
		/// OKボタン押下処理
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void btnEncOK_Click(object sender, EventArgs e)
		{
			try
			{
				// The finally block restores the cursor on every exit path, including the early
				// returns from failed checks.
				this.Cursor = Cursors.WaitCursor;

				// 入力情報チェック
				if (!this.CheckInput()) return;

				// 出力先存在チェック
				if (!this.CheckExist()) return;

				// バッチファイル作成
				this.CreateBatch(this.txtOutput.Text);

				// 画面終了
				this.Close();
			}
			catch(Exception ex)
			{
				ErrorInfo ERR = new ErrorInfo("バッチ作成 出力処理", ex.Message, "", "", (int)MsgCode.SystemOtherErr);
				this.mSysInfo.ErrLog.WriteLog(ERR);
				MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// キャンセルボタン押下処理
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void btnEncCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// 画面終了
				this.Close();
			}
			catch(Exception ex)
			{
				ErrorInfo ERR = new ErrorInfo("バッチ作成 キャンセル処理", ex.Message, "", "", (int)MsgCode.SystemOtherErr);
				this.mSysInfo.ErrLog.WriteLog(ERR);
				MessageBox.Show(ex.Message, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion ボタン押下イベント

		#region 内部メソッド

		/// <summary>
		/// 初期化処理
		/// </summary>
		private void DoInit()
		{
			if (this.mECreMode == ECreateMode.Encrypt)
			{
				this.Text = string.Format(FORM_TITLE, "暗号化");
				// The default name looks like 暗号バッチ_yyyyMMdd_HHmmss.bat under BatchDefaultDir, so
				// separate runs rarely collide.
				this.txtOutput.Text = this.mSysInfo.BatchDefaultDir + System.IO.Path.DirectorySeparatorChar + string.Format(DEF_ENC_FILE, System.DateTime.Now.ToString("yyyyMMdd_HHmmss"));
			}
			else
			{
				this.Text = string.Format(FORM_TITLE, "復号化");
				this.txtOutput.Text = this.mSysInfo.BatchDefaultDir + System.IO.Path.DirectorySeparatorChar + string.Format(DEF_DEC_FILE, System.DateTime.Now.ToString("yyyyMMdd_HHmmss"));
			}
			// 既存ファイル上書きの初期値
			this.chkUpdateFile.Checked = this.mSysInfo.UpdateFile;
		}

		/// <summary>
		/// 入力チェック処理
		/// </summary>
		/// <returns>OK(true)／NG(false)</returns>
		private bool CheckInput()
		{
			string strErrorMsg = string.Empty;

			// 出力ファイル
			if (string.IsNullOrEmpty(this.txtOutput.Text))
			{
				this.txtOutput.SetError();
				strErrorMsg = string.Format("{0}が未入力です。入力して下さい。", this.lblOutput.Text);
				this.txtOutput.Focus();
			}

			if (!string.IsNullOrEmpty(strErrorMsg))
			{
				MessageBox.Show(strErrorMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 出力先チェック処理
		/// </summary>
		/// <returns>OK(true)／NG(false)</returns>
		private bool CheckExist()
		{
			string strErrorMsg = string.Empty;

			// パスの長さチェック（256文字以下）
			if (this.txtOutput.Text.Length > 256)
			{
				this.txtOutput.SetError();
				this.txtOutput.Focus();
				strErrorMsg = string.Format(ERR_MSG_WITH_PATH, "パスの長さが許容範囲を超えている為、処理を行う事ができません。", this.txtOutput.Text);
				MessageBox.Show(strErrorMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// 出力ファイル拡張子チェック（「.bat」以外はエラー）
			if (!Path.GetExtension(this.txtOutput.Text).Equals(".bat", StringComparison.OrdinalIgnoreCase))
			{
				this.txtOutput.SetError();
				this.txtOutput.Focus();
				strErrorMsg = string.Format("出力ファイルの拡張子には、{0}を指定して下さい。", "「.bat(バッチファイル)」");
				strErrorMsg = string.Format(ERR_MSG_WITH_PATH, strErrorMsg, this.txtOutput.Text);
				MessageBox.Show(strErrorMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// 出力先フォルダ存在確認
			string strDir = Path.GetDirectoryName(this.txtOutput.Text);
			if(!Directory.Exists(strDir))
			{
				// Answering No cancels the whole output without showing an error, and the form
				// stays open.
				DialogResult dlgResult = MessageBox.Show("出力先のフォルダがありません。作成しますか？\r\n[はい]   作成して処理続行\r\n[いいえ] 処理中断", "セキュアセブン", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if(dlgResult == DialogResult.Yes)
				{
					// The folder is created with full-control access; if creation fails, the
					// folder path is shown rather than the file path.
					if(FileUtils.CreateDirectory(strDir, FileUtils.EAccessLevel.FULL_CONTROL) == false)
					{
						this.txtOutput.SetError();
						this.txtOutput.Focus();
						strErrorMsg = string.Format(ERR_MSG_WITH_PATH, "フォルダの作成に失敗しました。", strDir);
						MessageBox.Show(strErrorMsg, "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// バッチファイル作成処理
		/// </summary>
		/// <param name="strBatchFile">出力バッチファイルパス</param>
		private void CreateBatch(string strBatchFile)
		{
			StringBuilder sb = new StringBuilder();

			// バッチ内で「%」が展開されないようエスケープ
			string strExePath	= Assembly.GetExecutingAssembly().Location.Replace("%", "%%");
			string strInputPath	= this.mstrInputPath.Replace("%", "%%");
			string strOutputPath	= this.mstrOutputPath.Replace("%", "%%");

			sb.Append("\"" + strExePath + "\" ");

			// For a drive root such as D:\, the path equals its own root, so an extra backslash is
			// added, giving -P:"D:\\". Under the usual Windows argument-parsing rules, this stops
			// the closing quote from being read as escaped.
			if (this.mstrInputPath.Equals(System.IO.Path.GetPathRoot(this.mstrInputPath)))
			{
				sb.Append("-P:\"" + strInputPath + "\\" + "\" ");
			}
			else
			{
				sb.Append("-P:\"" + strInputPath + "\" ");
			}

			// The output path gets the same root-path treatment as the input path.
			if (this.mstrOutputPath.Equals(System.IO.Path.GetPathRoot(this.mstrOutputPath)))
			{
				sb.Append("-O:\"" + strOutputPath + "\\" + "\" ");
			}
			else
			{
				sb.Append("-O:\"" + strOutputPath + "\" ");
			}

			// -A 固定
			sb.Append("-A ");

			if (this.mblnDeleteFlg)
			{
				sb.Append("-D ");
			}

			// -U reflects the checkbox, not the file written here; this batch file itself is
			// always overwritten because the StreamWriter is opened with append false.
			if (this.chkUpdateFile.Checked)
			{
				sb.Append("-U ");
			}

			// キー番号
			sb.Append("-K:" + this.mintKeyNo + " ");

			// In encrypt mode, a -Z option appears only when ZipFlg is set, and HighComp then
			// chooses High over Speed. In decrypt mode, -DECORD is the only mode switch, and the
			// zip flags are ignored.
			if (this.mECreMode == ECreateMode.Encrypt)
			{
				if (this.mblnZipFlg)
				{
					if (this.mblnHighComp)
					{
						sb.Append("-Z:High ");
					}
					else
					{
						sb.Append("-Z:Speed ");
					}
				}
			}
			else
			{
				sb.Append("-DECORD ");
			}

			// The file is written in Shift_JIS rather than UTF-8, so non-ASCII characters in the
			// paths are stored as Shift_JIS bytes.
			using (StreamWriter sw = new StreamWriter(strBatchFile, false, Encoding.GetEncoding("Shift_JIS")))
			{
				sw.WriteLine("@Echo Off");
				// The rem line records the creation time and does not affect execution.
				sw.WriteLine("rem " + DateTime.Now.ToString("yyyy/MM/dd HH:mm") + " created");
				sw.WriteLine();
				sw.WriteLine(sb.ToString());
				sw.WriteLine();
				// This prints the exit code that the executable returned on the command line
				// above.
				sw.WriteLine("ECHO %ERRORLEVEL%");
			}

			// The message appears before the caller closes the form, so the close happens only
			// after the user acknowledges it.
			MessageBox.Show("バッチファイル作成が完了しました。", "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		#endregion 内部メソッド
	}
}
