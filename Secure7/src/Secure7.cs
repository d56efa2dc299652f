/*
 * Starts the application: it shows a wait splash unless "-A" is among the arguments, prepares the
 * temp and error-list directories, refuses a second running instance and enforces the trial
 * period. It then runs either the batch conversion or the main form. Main sets the shared static
 * fields gSysInfo and gComLine, which OutputErrorInfo and CheckTrialTerm read, so those helpers
 * work only after Main has assigned both. The return value is the process exit code: 0 or the
 * batch result on success, 1 for a second instance, 4 for an expired trial, 11 for a trial-date
 * failure and 99 for an unexpected exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;

namespace ZALSARIX.SecureSeven.Secure7 {
    public static class Secure7 {
        #region メンバ変数

        /// <summary>
        /// Shared by all three methods; the finally block in Main disposes it and sets it back to
        /// null.
        /// </summary>
        private static SysInfo gSysInfo = null;     // システム情報
        private static frmWaitSplash gFrmWSplash = null; // ｽﾌﾟﾗｯｼｭｽｸﾘｰﾝ(待機)
        private static frmSecure7 gFrmSecure7 = null;    // ﾒｲﾝ画面

        /// <summary>
        /// Held only so the finally block can clear it after the batch run.
        /// </summary>
        private static BatchProcess gBatchProc = null;   // 一括変換処理
        private static CommandLine gComLine = null;     // コマンドラインクラス
        #endregion

        #region メイン

        /// <summary>
        /// メインエントリーポイント
        /// </summary>
        /// <param name="args">コマンドライン引数</param>
        [STAThread]
        public static int Main(string[] args) {
            const string PROC_NAME = "Main";
            // Becomes the exit code; it is 0 unless the trial checks or the batch result set
            // another value.
            int intReturn = 0;                  // 関数戻り値

            // The mutex and the lock file together form the single-instance guard, kept for the
            // whole run and released in the finally block.
            Mutex objMutex = null;              // 二重起動チェック用
            FileStream objLock = null;          // 二重起動チェック用（ロックファイル）
            // Assigned only inside the trial branch, either from today's date or by parsing the
            // stored key.
            DateTime dtmTimeKey;     // 評価開始日
            // Created only when the splash is shown; later code reads it only under the same
            // condition (gFrmWSplash not null).
            Stopwatch objSW = null;
            try {
                // ビジュアルスタイルを有効
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Cursor.Current = Cursors.WaitCursor;

                // スプラッシュ表示
                if ((args.Length == 0) || (Array.IndexOf(args, "-A") == -1)) {
                    // Array.IndexOf matches exactly and is case-sensitive, so only "-A" suppresses
                    // the splash; "-a" still shows it.
                    gFrmWSplash = new frmWaitSplash();
                    gFrmWSplash.Show();
                    gFrmWSplash.Refresh();
                    // Lets the splash paint before the slow setup below blocks the UI thread.
                    Application.DoEvents();

                    // Measures setup time so the splash can stay up for at least three seconds.
                    objSW = new Stopwatch();
                    objSW.Start();
                }

                // ステップ番号初期化
                intReturn = 0;

                // システム情報クラス取得
                gSysInfo = new SysInfo();

                // コマンドラインクラス取得
                gComLine = new CommandLine(args);

                // TEMPディレクトリが存在しない場合
                if (!Directory.Exists(gSysInfo.TempDir)) {
                    // ディレクトリ作成
                    FileUtils.CreateDirectory(gSysInfo.TempDir
                        , FileUtils.EAccessLevel.FULL_CONTROL);
                }

                // 帳票出力状態ディレクトリが存在しない場合
                string strErrListDir = Path.GetDirectoryName(gSysInfo.ErrListFile);
                // GetDirectoryName gives null or empty for a bare file name or a root path; in
                // that case no directory is created.
                if (!string.IsNullOrEmpty(strErrListDir) && !Directory.Exists(strErrListDir)) {
                    // ディレクトリ作成
                    FileUtils.CreateDirectory(strErrListDir
                        , FileUtils.EAccessLevel.READ);
                }

                // 二重起動チェック
                objMutex = new Mutex(true, Application.ProductName);
                // Mono の名前付きミューテックスはプロセス間で共有されないため、ロックファイルでも確認する
                objLock = new FileStream(Path.Combine(Path.GetTempPath(), Application.ProductName + ".lock"),
                                         FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                // A second process that already holds the byte-range lock on byte 0 makes Lock
                // throw IOException, which counts as already running.
                bool blnLocked = true;
                try { objLock.Lock(0, 1); } catch (IOException) { blnLocked = false; }
                // WaitOne(0) returns at once instead of waiting; failing either the mutex check or
                // the file lock ends startup.
                if (!objMutex.WaitOne(0, false) || !blnLocked) {
                    // Both gSysInfo and gComLine are already set here, so OutputErrorInfo can use
                    // them.
                    OutputErrorInfo("二重起動チェック", 1, "既に起動済みです。");
                    
                    Application.Exit();  // アプリケーションを終了する
                    // The finally block still runs and releases the lock file and the mutex.
                    return 1;
                }

                // 評価版である場合
                if (gSysInfo.Trial) {
                    // 評価開始日を取得できない場合
                    if (string.IsNullOrEmpty(gSysInfo.TimeKey)) {
                        // 現在の日付を評価開始日として登録
                        byte[] bytWork = null;
                        byte[] bytDest = null;
                        // With no stored start date, today becomes the first day of the trial.
                        dtmTimeKey = DateTime.Now;

                        // The date text "yyyy/MM/dd" is encoded as Shift_JIS, then GetCodeByte
                        // converts it using the "INOSKEY" key into bytDest, which is stored under
                        // LOCAL_MACHINE.
                        bytWork = Encoding.GetEncoding("Shift_JIS").GetBytes(dtmTimeKey.ToString("yyyy/MM/dd"));
                        if (DataCode.GetCodeByte(bytWork, "INOSKEY", ref bytDest)) {
                            if (!RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE,
                                                "SOFTWARE\\ZalsarixSoft",
                                                "TimeKey_Ver2",
                                                bytDest)) {
                                OutputErrorInfo("評価期間 レジストリ登録エラー", 11, "メモリ不足です。");
                                intReturn = 11;
                            }
                        } else {
                            OutputErrorInfo("評価期間 暗号化エラー", 11, "メモリ不足です。");
                            intReturn = 11;
                        }
                    } else {
                        // 評価開始日に変換
                        if (!DateTime.TryParse(gSysInfo.TimeKey, out dtmTimeKey)) {
                            // A stored key that does not parse as a date in the current culture
                            // stops startup with code 11.
                            OutputErrorInfo("評価期間 復号化処理", 11, "メモリ不足です。");
                            intReturn = 11;
                        }
                    }

                    // 例外エラーが発生している場合
                    if (intReturn != 0) {
                        // Any failure while obtaining the start date ends startup before the term
                        // check runs.
                        Application.Exit();  // アプリケーションを終了する
                        return intReturn;
                    }

                    // 評価期間を超過している場合
                    if (!CheckTrialTerm(dtmTimeKey)) {
                        // CheckTrialTerm has already reported the expiry; only the exit code 4
                        // remains.
                        Application.Exit();  // アプリケーションを終了する
                        return 4;
                    }
                }

                // TEMPディレクトリのファイル全削除(フォルダ含む)
                FileUtils.DeleteFileAll(gSysInfo.TempDir, true);

                // Keeps the splash visible for at least 3 seconds: if setup took 1200 ms it sleeps
                // 1800 ms; if it took 3500 ms it does not sleep.
                if (gFrmWSplash != null) {
                    objSW.Stop();
                    // 3秒未満ならスリープする
                    if (objSW.ElapsedMilliseconds < 3000) {
                        // The cast is safe because the difference is below 3000.
                        Thread.Sleep((int)(3000 - objSW.ElapsedMilliseconds));
                    }
                    gFrmWSplash.Close();
                }

                // バッチ処理の場合
                if (gComLine.BatchExe) {
                    // SysInfo must be set before BatchStart; the exit code is taken from Result
                    // once BatchStart returns.
                    gBatchProc = new BatchProcess();
                    gBatchProc.SysInfo = gSysInfo;
                    gBatchProc.BatchStart(gComLine);
                    intReturn = gBatchProc.Result;
                } else {
                    // ShowDialog blocks until the form closes; this path leaves intReturn at 0.
                    gFrmSecure7 = new frmSecure7();
                    gFrmSecure7.SysInfo = gSysInfo;
                    gFrmSecure7.DecPath = gComLine.DecPath;

                    gFrmSecure7.ShowDialog();
                }

                return intReturn;

            } catch (Exception ex) {
                // gSysInfo is null only when the failure came before or inside the SysInfo
                // constructor; then nothing can be logged.
                if (gSysInfo != null) {
                    // システム情報取得エラー
                    ErrorInfo objErrInfo
                        = new ErrorInfo("システム起動",
                                        ex.Message,
                                        "", "", (int)MsgCode.SystemOtherErr);
                    gSysInfo.ErrLog.WriteLog(objErrInfo);  // ログ書き込み

                    // The same "-A" test as the splash decides between a message box and the
                    // report and mail outputs.
                    if ((args.Length == 0) || (Array.IndexOf(args, "-A") == -1)) {
                        MessageBox.Show(ex.Message, "セキュアセブン",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    } else {
                        // Report or mail failures are swallowed so the method still returns 99.
                        try {
                            // 帳票出力を行う場合
                            if (gSysInfo.ErrOut) {
                                using (var objErrOut = new ErrorReport()) {

                                    // 毎回出力する場合
                                    if (gSysInfo.ErrOutEveryTime) {
                                        // エラー帳票印刷
                                        objErrOut.PrintReport(objErrInfo, gSysInfo.OutputPrinter);
                                    } else {
                                        // 帳票出力状態ファイル作成
                                        objErrOut.SaveTmpFile(gSysInfo.ErrListFile, objErrInfo);
                                    }
                                }
                            }

                            // メール送信を行う場合
                            if (gSysInfo.SendMail) {
                                using (var objErrMail = new ErrorMail(gSysInfo)) {
                                    // エラー情報送信
                                    objErrMail.Send(objErrInfo, false);
                                }
                            }
                        } catch {
                            // メールが送信できなくても処理を継続して上位メッセージを返す
                        }

                    }
                } else if ((args.Length == 0) || (Array.IndexOf(args, "-A") == -1)) {
                    MessageBox.Show(ex.Message, "システムエラー",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // 99 marks any unexpected exception, whichever output was used.
                return 99;
            } finally {
                // ﾌｫｰﾗﾑ解放
                if (gFrmSecure7 != null) {
                    // Resources are released in reverse order of use: form, system info, lock
                    // file, then mutex.
                    gFrmSecure7.Dispose();
                    gFrmSecure7 = null;
                }
                if (gBatchProc != null) {
                    gBatchProc = null;
                }
                if (gComLine != null) {
                    gComLine = null;
                }
                if (gSysInfo != null) {
                    // Disposed only after the form or batch run has finished using it.
                    gSysInfo.Dispose();
                    gSysInfo = null;
                }
                if (objLock != null) {
                    // Closing the stream drops the byte lock, so the next start passes the
                    // instance check.
                    objLock.Close();
                    objLock = null;
                }
                if (objMutex != null) {
                    objMutex.Close();
                    objMutex.Dispose();
                    objMutex = null;
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// エラー情報出力
        /// </summary>
        /// <param name="strErrPos">エラー位置</param>
        /// <param name="intErrNo">エラー番号</param>
        /// <param name="strErrMsg">エラー内容</param>
        private static void OutputErrorInfo(string strErrPos,
                                            int intErrNo,
                                            string strErrMsg) {
            const string PROC_NAME = "OutputErrorInfo";
            ErrorInfo objErrInfo = null;    // エラー情報
            try {
                // エラー情報保持クラスに追加
                objErrInfo
                    = new ErrorInfo(strErrPos,
                                    strErrMsg,
                                    "", "", intErrNo);

                // The log is written in both modes; only the way the user is told differs.
                gSysInfo.ErrLog.WriteLog(objErrInfo);    // ログ書き込み

                // In batch mode there is no message box: the report is either printed each time or
                // saved to the error-list file, and then mail is sent if enabled.
                if (gComLine.BatchExe) {
                    // 帳票出力を行う場合
                    if (gSysInfo.ErrOut) {

                        using (var objErrOut = new ErrorReport()) {
                            // 毎回出力する場合
                            if (gSysInfo.ErrOutEveryTime) {
                                // エラー帳票印刷
                                objErrOut.PrintReport(objErrInfo, gSysInfo.OutputPrinter);
                            } else {
                                // 帳票出力状態ファイル作成
                                objErrOut.SaveTmpFile(gSysInfo.ErrListFile, objErrInfo);
                            }
                        }
                    }

                    // メール送信を行う場合
                    if (gSysInfo.SendMail) {
                        using (var objErrMail = new ErrorMail(gSysInfo)) {
                            // エラー情報送信
                            objErrMail.Send(objErrInfo, false);
                        }
                    }
                } else {
                    // Interactive mode shows only a warning box with the message text.
                    MessageBox.Show(strErrMsg, "セキュアセブン",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            } finally {
                if (objErrInfo != null) {
                    objErrInfo = null;
                }
            }
        }

        /// <summary>
        /// 評価期間チェック
        /// </summary>
        /// <returns></returns>
        private static bool CheckTrialTerm(DateTime dtmTimeKey) {
            const string PROC_NAME = "CheckTrialTerm";
            DateTime dtmNow = DateTime.Now;             // 現在時刻
            // Days truncates to whole days: a start 10 days 23 hours ago gives 10.
            int intTrialDay = (dtmNow - dtmTimeKey).Days;   // 経過日数

            // 経過日数が14日（含む）以下の場合
            if (intTrialDay <= 14) {
                // Batch runs skip the reminder so they never wait for a click.
                if (!gComLine.BatchExe) {
                    MessageBox.Show(string.Format("評価版です。利用可能期間は、残り{0}日です。", (14 - intTrialDay))
                                  , "セキュアセブン", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return true;
            } else {
                // 結果取得エラー情報
                OutputErrorInfo("評価期間チェック", 4, "評価期間は終了しています。\r\n利用を続ける場合は、製品版を購入して下さい。");
                // The expiry has already been logged or shown, with error number 4, before false
                // is returned.
                return false;
            }
        }

        #endregion

    }
}
