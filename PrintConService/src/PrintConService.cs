/*
 * Hosts the print monitor as a Windows service. OnStart builds the shared SysInfo first and then a
 * WatchTimer that reads it from its own thread. OnStop undoes this in reverse order: the thread is
 * joined and the WatchTimer released before SysInfo is disposed. Each start, stop or failure is
 * also written to the Windows event log under ServiceName.
 */
using System;
using System.ServiceProcess;

namespace ZALSARIX.SecureSeven.PrintConService
{
    public class PrintConService : ServiceBase
    {
        /// <summary>
        /// Shared with WatchTimer, which reads settings and the trace and error logs through it; it
        /// is null before OnStart and after OnStop.
        /// </summary>
        internal AppCommon.SysInfo    gSysInfo;
        internal WatchTimer           mWt;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Heads every event log entry written by this class and by WatchTimer.
        /// </summary>
        internal string SYSTEM_NAME = "セキュアセブン エラー票印刷サービス";

        public PrintConService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// サービスの開始時に実行されます。
        /// </summary>
        /// <param name="args">サービスの開始時に指定されたデータ。</param>
        protected override void OnStart(string[] args)
        {
            try
            {
                gSysInfo = new AppCommon.SysInfo();
                mWt = new WatchTimer(this);
                
                //監視開始
                mWt.StartWatch();

                string strData = SYSTEM_NAME + "が開始しました。";
                System.Diagnostics.EventLog.WriteEntry(this.ServiceName, SYSTEM_NAME + "\n" + strData, System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
                //ログ出力
                AppCommon.ErrorInfo EI = new AppCommon.ErrorInfo("サービス開始", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                // The failure is written to the error log, when SysInfo could be made, and to the
                // event log, and is not rethrown, so the service still reports as started.
                if (gSysInfo != null) { gSysInfo.ErrLog.WriteLog(EI); }

                //イベント ログ出力
                string strData = "システムエラーが発生しました。\n" + ex.Message + "\n" + ex.StackTrace;
                System.Diagnostics.EventLog.WriteEntry(this.ServiceName, SYSTEM_NAME + "\n" + strData, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// サービスの停止時に実行されます。
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                //監視停止
                mWt.StopWatch();

                // Dispose drops the references the watch thread reads, so it must come after
                // StopWatch has ended that thread.
                mWt.Dispose();
                mWt = null;

                //イベント ログ出力
                string strData = SYSTEM_NAME + "が停止しました。";
                System.Diagnostics.EventLog.WriteEntry(this.ServiceName, SYSTEM_NAME + "\n" + strData, System.Diagnostics.EventLogEntryType.Information);

                // Disposed last, after the thread that reads it has stopped and the stop entry has
                // been written.
                gSysInfo.Dispose();
                gSysInfo = null;
            }
            catch (Exception ex)
            {
                //ログ出力
                AppCommon.ErrorInfo EI = new AppCommon.ErrorInfo("サービス停止", ex.Message, "", "", (int)AppCommon.MsgCode.SystemOtherErr);
                gSysInfo.ErrLog.WriteLog(EI);

                //イベント ログ出力
                string strData = "システムエラーが発生しました。\n" + ex.Message + "\n" + ex.StackTrace;
                System.Diagnostics.EventLog.WriteEntry(this.ServiceName, SYSTEM_NAME + "\n" + strData, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so in practice only base.Dispose does
            // any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the name used as the event log source in OnStart, OnStop and WatchTimer, so it has
        /// to run in the constructor before any logging.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "Secure7_PrintConService";
        }
    }
}
