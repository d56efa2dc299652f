/*
 * Runs a background thread that, about once a minute, compares the current HHmm time with a
 * configured print time and prints the error list file when they match. StartWatch starts that
 * thread, and StopWatch clears the flag it loops on, then waits for it or aborts it. Settings,
 * logs and the service name all come from the owning PrintConService, so its gSysInfo must exist
 * before StartWatch and stay until StopWatch returns. Dispose only drops references and does not
 * stop the thread.
 */
using System;
using System.Threading;
using System.IO;

namespace ZALSARIX.SecureSeven.PrintConService
{
    /// <summary>
    /// 時刻監視クラス
    /// </summary>
    internal class WatchTimer : IDisposable
    {
        /// <summary>
        /// Owning service; the thread reads gSysInfo, ServiceName and SYSTEM_NAME through it on
        /// every pass.
        /// </summary>
        private PrintConService mMain;

        //エラー票印刷クラス
        private AppCommon.ErrorReport mErrRep;
        
        /// <summary>
        /// Runs WatchInterfaceTimer. It is created in StartWatch and cleared in StopWatch.
        /// </summary>
        private Thread mtrdWatch;

        /// <summary>
        /// 監視を実行中のフラグ
        /// </summary>
        private bool mblnIsExecuting;

        /// <summary>
        /// The report printer is made once here and reused for every print the thread performs.
        /// </summary>
        internal WatchTimer(PrintConService pMain)
        {
            this.mMain = pMain;
            
            //エラー票印刷クラスのインスタンスを生成
            mErrRep = new AppCommon.ErrorReport();
        }

        /// <summary>
        /// IDisposable インターフェイスの実装
        /// </summary>
        public void Dispose()
        {
            if (mMain != null)
            {
                mMain = null;
            }

            if (mErrRep != null)
            {
                mErrRep = null;
            }
        }

        /// <summary>
        /// 指定した時刻を監視し、その時間になるとセットされたファイルを印刷します。
        /// </summary>
        internal void StartWatch()
        {
            try
            {
                //時刻監視スレッド 開始
                mtrdWatch = new Thread(WatchInterfaceTimer);

                //スレッドの開始状態をSTAに変更
                mtrdWatch.SetApartmentState(ApartmentState.STA);

                //時刻監視スレッド 開始
                mtrdWatch.Start();
            }
            catch (Exception ex)
            {
                //ログ出力
                AppCommon.ErrorInfo EI = new AppCommon.ErrorInfo("時刻監視開始", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                // Start failures are logged and swallowed, so OnStart goes on and reports the
                // service as started with no watch thread.
                mMain.gSysInfo.ErrLog.WriteLog(EI);

                //イベント ログ出力
                string strData = "システムエラーが発生しました。\n" + ex.Message + "\n" + ex.StackTrace;
                System.Diagnostics.EventLog.WriteEntry(mMain.ServiceName, mMain.SYSTEM_NAME + "\n" + strData, System.Diagnostics.EventLogEntryType.Error);
            }

        }

        /// <summary>
        /// 時刻監視スレッドを終了させます。
        /// </summary>
        internal void StopWatch()
        {
            try
            {
                try
                {
                    //処理中断
                    mblnIsExecuting = false;

                    //最大２０秒まで終了まで待つ
                    if (mtrdWatch.Join(20000) == false)
                    {
                        //強制終了
                        mtrdWatch.Abort();

                        // After Abort, this Join waits with no time limit for the thread to
                        // unwind.
                        mtrdWatch.Join();
                    }

                    mtrdWatch = null;
                }
                catch (Exception ex)
                {
                    //ログ出力
                    AppCommon.ErrorInfo EI = new AppCommon.ErrorInfo("時刻監視停止", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                    // When no thread was created, mtrdWatch is null and Join throws; that case
                    // ends here and is logged instead of reaching OnStop.
                    mMain.gSysInfo.ErrLog.WriteLog(EI);

                    //イベント ログ出力
                    string strData = "システムエラーが発生しました。\n" + ex.Message + "\n" + ex.StackTrace;
                    System.Diagnostics.EventLog.WriteEntry(mMain.ServiceName, mMain.SYSTEM_NAME + "\n" + strData, System.Diagnostics.EventLogEntryType.Error);
                }
            }
            finally
            {
                // Cleared even when the logging in the catch above throws.
                mtrdWatch = null;
            }
        }

        private void WatchInterfaceTimer()
        {
            int iTimer = 0;

            try
            {
                // The thread raises the flag itself when it begins; StopWatch is what lowers it.
                mblnIsExecuting = true;

                while (mblnIsExecuting)
                {
                    DateTime dtmTimeNow = DateTime.Now;
                    // Formats the clock as four-digit HHmm and parses it, so 14:05 gives 1405 and
                    // 00:07 gives 7, the form in which PrintTime is compared.
                    iTimer = int.Parse(dtmTimeNow.ToString("HHmm"));

                    // Called on every pass, before the fields below are read.
                    mMain.gSysInfo.GetInfoFromRegistry();

                    // Prints only when ErrOut is on, ErrOutEveryTime is off, the minute equals
                    // PrintTime and the list file exists; otherwise the pass just waits for the
                    // next minute.
                    if ( mMain.gSysInfo.ErrOut &&
                            mMain.gSysInfo.ErrOutEveryTime == false &&
                            mMain.gSysInfo.PrintTime == iTimer &&
                            File.Exists(mMain.gSysInfo.ErrListFile))
                    {
                            mMain.gSysInfo.TrcLog.WriteLog("監視印刷を開始します。");

                            try
                            {
                                try
                                {
                                    // Any failure of this first attempt leads to one retry under
                                    // the account, domain and password held in gSysInfo; if the
                                    // retry also fails, control goes to the outer catch.
                                    mErrRep.PrintReportFile(mMain.gSysInfo.ErrListFile, mMain.gSysInfo.OutputPrinter);
                                }
                                catch
                                {
                                    //なりすましを行いファイルを印刷
                                    using (SecureSeven.CommonFunction.ImpersonationUtil.GetImpersonationContext(mMain.gSysInfo.PriAccount, mMain.gSysInfo.PriDomain, mMain.gSysInfo.PriPassword))
                                    {
                                        mErrRep.PrintReportFile(mMain.gSysInfo.ErrListFile, mMain.gSysInfo.OutputPrinter);
                                    }
                                }

                                //監視印刷後にファイルを削除する
                                File.Delete(mMain.gSysInfo.ErrListFile);

                                mMain.gSysInfo.TrcLog.WriteLog("監視印刷が正常終了しました。");
                            }
                            catch (Exception ex)
                            {
                                //ログ出力
                                AppCommon.ErrorInfo EI = new AppCommon.ErrorInfo("監視印刷", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                                // Print errors are logged here and the loop goes on, unlike other
                                // errors in the loop, which end the thread through the outer
                                // catch.
                                mMain.gSysInfo.ErrLog.WriteLog(EI);

                                mMain.gSysInfo.TrcLog.WriteLog("監視印刷が異常終了しました。");
                            }
                    }

                    // The thread wakes each second until the clock leaves the minute just checked,
                    // even when a sleep overshoots second 0. Each minute is checked once, so a
                    // matching minute prints at most once.
                    DateTime dtl;
                    //1秒間隔で時刻を監視
                    do
                    {
                        Thread.Sleep(1000);
                        dtl = DateTime.Now;
                    }
                    while (int.Parse(dtl.ToString("HHmm")) == iTimer && mblnIsExecuting);

                    //強制的にＧＣ処理を行う
                    GC.Collect();
                }

                //強制的にＧＣ処理を行う
                GC.Collect();
            }
            catch (Exception ex)
            {
                //ログ出力
                AppCommon.ErrorInfo EI = new AppCommon.ErrorInfo("時刻監視スレッド", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                // Any exception outside the print block ends the loop and the thread; the service
                // keeps running with no watch until it is stopped and started again.
                mMain.gSysInfo.ErrLog.WriteLog(EI);

                //イベント ログ出力
                string strData = "システムエラーが発生しました。\n" + ex.Message + "\n" + ex.StackTrace;
                System.Diagnostics.EventLog.WriteEntry(mMain.ServiceName, mMain.SYSTEM_NAME + "\n" + strData, System.Diagnostics.EventLogEntryType.Error);
            }
        }
    }
}
