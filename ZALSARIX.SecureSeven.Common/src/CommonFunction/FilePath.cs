/*
 * Wraps the WinForms open-file, save-file and folder dialogs. The open and save methods map an
 * EFileType to a filter string and a default extension, and take the starting folder (and, for
 * save, the file name) from the path passed by ref. They write the chosen path back through that
 * ref only when the user presses OK. Each method returns true on OK and false on cancel or error.
 * On an exception it logs an ErrorInfo through the SysInfo's ErrLog and shows a message box. The
 * dialog object is disposed in finally on every path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZALSARIX.SecureSeven.CommonFunction
{
    /// <summary>
    /// ファイルダイアログ管理クラス
    /// </summary>
    public class FilePath : IDisposable
    {
        /// <summary>
        /// The value chooses the filter and the default extension used by the open and save
        /// dialogs.
        /// </summary>
        public enum EFileType
        {
            ALL,      //すべてのファイル
            CSV,      //CSVファイル
            Excel,    //Excelブック
            Word,     //Word 文書
            Text,     //テキストファイル
            Picture,  //ピクチャファイル
            Batch,    //バッチファイル
            Secure7   // 暗号ファイル
        }

        /// <summary>
        /// システム環境情報
        /// </summary>
        private ZALSARIX.SecureSeven.AppCommon.SysInfo mSysInfo = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sysInfo">システム環境情報</param>
        public FilePath(ZALSARIX.SecureSeven.AppCommon.SysInfo sysInfo)
        {
            // The SysInfo is needed only on the error paths, where its ErrLog writes the failure.
            this.mSysInfo = sysInfo;
        }

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        public void Dispose()
        {
            // Dispose only clears the SysInfo reference; after that, an error inside a dialog
            // method would fail at the log call.
            if (this.mSysInfo != null)
            {
                this.mSysInfo = null;
            }
        }

        /// <summary>
        /// ファイルを開くモードの「ファイルを開く」ダイアログを表示
        /// </summary>
        /// <param name="fileType">開くファイルのタイプ</param>
        /// <param name="strFilePath">選択したファイルのパス（選択時のみ）</param>
        /// <returns></returns>
        public bool ShowOpenFileDialog(EFileType fileType, ref string strFilePath)
        {
            OpenFileDialog ofd = null;
            string strDefExt = string.Empty;
            string strFilter = string.Empty;
            string strDir = string.Empty;

            try
            {
                // The switch has no default case, so a value outside the listed ones leaves both
                // the filter and the default extension as empty strings.
                switch (fileType)
                {
                    case EFileType.ALL:
                        strFilter = @"すべてのファイル(*.*) | *.*";
                        strDefExt = @"";
                        break;
                    case EFileType.CSV:
                        strFilter = @"CSVファイル(*.csv) | *.csv";
                        strDefExt = "csv";
                        break;
                    case EFileType.Excel:
                        // The text before '|' is what the user sees; the patterns after it are
                        // separated by ';', so this filter matches both .xls and .xlsx.
                        strFilter = @"Excelブック(*.xls,*.xlsx) | *.xls;*.xlsx";
                        // DefaultExt is added only when the user types a name with no extension,
                        // so "book" becomes "book.xls".
                        strDefExt = @"xls";
                        break;
                    case EFileType.Word:
                        strFilter = @"Word 文書(*.doc,*.docx) | *.doc;*.docx";
                        strDefExt = @"doc";
                        break;
                    case EFileType.Text:
                        strFilter = @"テキストファイル(*.txt) | *.txt";
                        strDefExt = @"txt";
                        break;
                    case EFileType.Picture:
                        strFilter = @"ピクチャファイル(*.jpg,*.gif,*.png) | *.jpg;*.gif;*.png";
                        strDefExt = @"jpg";
                        break;
                    case EFileType.Batch:
                        strFilter = @"バッチファイル(*.bat) | *.bat";
                        strDefExt = @"bat";
                        break;
                    case FilePath.EFileType.Secure7:
                        strFilter = @"暗号ファイル(*.s7f,*.s7z) | *.s7f;*.s7z";
                        strDefExt = @".s7f".Replace(".",""); // 指定拡張子は.抜きで記載しないとダメ仕様
                        break;
                }

                if (!string.IsNullOrEmpty(strFilePath))
                {
                    // The folder of the current path is used as the start, e.g. "dir\in.csv" gives
                    // "dir"; for a bare file name GetDirectoryName returns an empty string.
                    strDir = Path.GetDirectoryName(strFilePath);
                }
                else
                {
                    // Personal is the user's Documents folder.
                    strDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                ofd = new OpenFileDialog();
                // ダイアログのタイトルを指定
                ofd.Title = "ファイルを選択して下さい。";
                // 同一フォルダに複数の Excel ファイルが存在していると、ファイル名が違うのに  選択対象が同じファイルとみなされ上書きされてしまうらしい。
                // 回避するありません。
                ofd.FileName = @"";
                // 起動ディレクトリ
                ofd.InitialDirectory = strDir;
                // デフォルト拡張子
                ofd.DefaultExt = strDefExt;
                //フィルタ
                ofd.Filter = strFilter;
                // ダイアログを表示する
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The ref value is replaced only on OK; on cancel the caller's path stays
                    // unchanged.
                    strFilePath = ofd.FileName;
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // The ErrorInfo passes "" for both files, so the logged record has no file
                // sections; the log call needs the SysInfo from the constructor.
                ZALSARIX.SecureSeven.AppCommon.ErrorInfo errInfo =
                        new ZALSARIX.SecureSeven.AppCommon.ErrorInfo("ファイル選択", ex.Message, "", "", (int)ZALSARIX.SecureSeven.AppCommon.MsgCode.SystemOtherErr);
                this.mSysInfo.ErrLog.WriteLog(errInfo);

                System.Windows.Forms.MessageBox.Show(
                            ex.Message,
                            "セキュアセブン",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                // After the message box, false is returned just as for a cancel, so callers see no
                // difference between the two cases.
                return false;
            }
            finally
            {
                if (ofd != null)
                {
                    // finally runs on every exit, including the early false on cancel, so the
                    // dialog is always disposed.
                    ofd.Dispose();
                    ofd = null;
                }
            }
        }


        /// <summary>
        /// ファイルを開くモードの「ファイルを保存」ダイアログを表示
        /// </summary>
        /// <param name="fileType">開くファイルのタイプ</param>
        /// <param name="strFilePath">選択したファイルのパス（選択時のみ）</param>
        /// <returns></returns>
        public bool ShowSaveFileDialog(EFileType fileType, ref string strFilePath)
        {
            SaveFileDialog sfd = null;
            string strDefExt = string.Empty;
            string strFilter = string.Empty;
            string strFileName = string.Empty;
            string strDir = string.Empty;

            try
            {
                switch (fileType)
                {
                    case EFileType.ALL:
                        strFilter = @"すべてのファイル(*.*) | *.*";
                        strDefExt = @"";
                        break;
                    case EFileType.CSV:
                        strFilter = @"CSVファイル(*.csv) | *.csv";
                        strDefExt = "csv";
                        break;
                    case EFileType.Excel:
                        strFilter = @"Excelブック(*.xls,*.xlsx) | *.xls;*.xlsx";
                        strDefExt = @"xls";
                        break;
                    case EFileType.Word:
                        strFilter = @"Word 文書(*.doc,*.docx) | *.doc;*.docx";
                        strDefExt = @"doc";
                        break;
                    case EFileType.Text:
                        strFilter = @"テキストファイル(*.txt) | *.txt";
                        strDefExt = @"txt";
                        break;
                    case EFileType.Picture:
                        strFilter = @"ピクチャファイル(*.jpg,*.gif,*.png) | *.jpg;*.gif;*.png";
                        strDefExt = @"jpg";
                        break;
                    case EFileType.Batch:
                        strFilter = @"バッチファイル(*.bat) | *.bat";
                        strDefExt = @"bat";
                        break;
                    case FilePath.EFileType.Secure7:
                        strFilter = @"暗号ファイル(*.s7f,*.s7z) | *.s7f;*.s7z";
                        strDefExt = @".s7f".Replace(".", ""); // 指定拡張子は.抜きで記載しないとダメ仕様
                        break;
                }

                if (!string.IsNullOrEmpty(strFilePath))
                {
                    // The save dialog gets both parts of the path: "dir\out.csv" gives the name
                    // "out.csv" and the start folder "dir".
                    strFileName = Path.GetFileName(strFilePath);
                    strDir = Path.GetDirectoryName(strFilePath);
                }
                else
                {
                    // With no path given, the name field starts empty and the dialog opens in
                    // Documents.
                    strFileName = string.Empty;
                    strDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }

                sfd = new SaveFileDialog();
                // ダイアログのタイトルを指定
                sfd.Title = "ファイルを保存";
                // 初期ファイル名
                sfd.FileName = strFileName;
                // 起動ディレクトリ
                sfd.InitialDirectory = strDir;
                // デフォルト拡張子
                sfd.DefaultExt = strDefExt;
                //フィルタ
                sfd.Filter = strFilter;
                // ダイアログを表示する
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // As with the open dialog, the ref path changes only when the user confirms.
                    strFilePath = sfd.FileName;
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                ZALSARIX.SecureSeven.AppCommon.ErrorInfo errInfo =
                        new ZALSARIX.SecureSeven.AppCommon.ErrorInfo("ファイル保存", ex.Message, "", "", (int)ZALSARIX.SecureSeven.AppCommon.MsgCode.SystemOtherErr);
                // The same logging and message-box handling as the open dialog, with its own
                // process name.
                this.mSysInfo.ErrLog.WriteLog(errInfo);

                System.Windows.Forms.MessageBox.Show(
                            ex.Message,
                            "セキュアセブン",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (sfd != null)
                {
                    sfd.Dispose();
                    sfd = null;
                }
            }
        }

        /// <summary>
        /// フォルダを選択のダイアログが表示
        /// </summary>
        /// <param name="blnNewDir"> ユーザーが新しいフォルダを作ることは要られればtrue</param>
        /// <param name="strDirPath">選択したフォルダのパス（選択時のみ）</param>
        /// <returns></returns>
        public bool ShowOpenDirDialog(bool blnNewDir, ref string strDirPath)
        {
            FolderBrowserDialog fbd = null;

            try
            {
                fbd = new FolderBrowserDialog();

                fbd.Description = "フォルダを指定してください。";
                // RootFolder sets the top of the browsing tree; Desktop lets any folder below it
                // be shown as the preselected one.
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                //「新しいフォルダ」ボタンを表示する
                fbd.ShowNewFolderButton = blnNewDir;

                if (!string.IsNullOrEmpty(strDirPath))
                {
                    // デフォルトフォルダ
                    fbd.SelectedPath = strDirPath;
                }
                else
                {
                    // With no folder given, the dialog preselects the root of the C drive.
                    fbd.SelectedPath = @"C:\";
                }
                // フォルダ選択ダイアログを表示し、戻り値を取得
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    // The chosen folder is written back only on OK; on cancel the caller's value
                    // is unchanged.
                    strDirPath = fbd.SelectedPath;
                }
                else
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                ZALSARIX.SecureSeven.AppCommon.ErrorInfo errInfo =
                        new ZALSARIX.SecureSeven.AppCommon.ErrorInfo("フォルダ選択", ex.Message, "", "", (int)ZALSARIX.SecureSeven.AppCommon.MsgCode.SystemOtherErr);
                // The same error handling as the file dialogs: log through ErrLog, show the
                // message, return false.
                this.mSysInfo.ErrLog.WriteLog(errInfo);

                System.Windows.Forms.MessageBox.Show(
                            ex.Message,
                            "セキュアセブン",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (fbd != null)
                {
                    fbd.Dispose();
                    fbd = null;
                }
            }
        }

    }
}
