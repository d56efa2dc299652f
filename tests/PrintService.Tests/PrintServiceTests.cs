/*
 * Tests of the error report print service, which run it by calling OnStart and OnStop directly
 * instead of through the service control manager. The constructor points the log folder and the
 * error CSV at fresh folders and turns on pooling without immediate printing. Each test then saves
 * two errors, sets PrintTime to a chosen minute, starts the service and waits for printed PDF
 * output or log lines. The service's watch thread is reached through reflection, so the tests can
 * check that it ends when the service stops.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;
using ZALSARIX.SecureSeven.PrintConService;

namespace Secure7.Tests
{
    /// <summary>
    /// エラー票印刷サービス（003）のテスト：サービス制御と同じく OnStart / OnStop で動かす
    /// </summary>
    public class PrintServiceTests : IDisposable
    {
        /// <summary>
        /// Every setting the service reads sits under this Env key of the test root.
        /// </summary>
        private const string ENV_KEY = TestEnv.RootKey + @"\Env";
        private readonly string mLogDir;
        private readonly string mCsv;

        /// <summary>
        /// サービス制御マネージャの代わりに OnStart / OnStop を呼ぶ
        /// </summary>
        private sealed class Service : PrintConService
        {
            internal void Start() { this.OnStart(new string[0]); }
            internal void Stop() { this.OnStop(); }
        }

        public PrintServiceTests()
        {
            TestEnv.ClearRegistry();
            mLogDir = TestEnv.NewDir("log");
            mCsv = Path.Combine(TestEnv.NewDir("pool"), "ErrList.csv");
            // Under Mono, this variable makes EventLog keep its entries as files in a new folder.
            // Each test therefore sees only the entries its own service wrote. Dispose removes the
            // variable again.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + TestEnv.NewDir("eventlog"));
            // エラー票は蓄積（都度印刷しない）
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, ENV_KEY, "LogDir_Ver2", mLogDir);
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, ENV_KEY, "ErrListCsv", mCsv);
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, ENV_KEY, "ErrOut", 1);
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, ENV_KEY, "ErrOutPrint", 0);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
        }

        /// <summary>分の変わり目の直前なら次の分まで待ち、印刷時刻（HHmm）を now + addMinutes の分にする</summary>
        private static DateTime SetPrintTime(int addMinutes)
        {
            // Waiting while the seconds are 50 or more keeps the minute from changing before the
            // service starts. For example, at 10:59:55 it waits until 11:00, and addMinutes 1 then
            // gives 1101.
            while (DateTime.Now.Second >= 50) { Thread.Sleep(500); }
            DateTime time = DateTime.Now.AddMinutes(addMinutes);
            // HHmm is parsed as an integer, so 09:05 gives "0905" and then 905.
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, ENV_KEY, "PrintTime", int.Parse(time.ToString("HHmm")));
            return time;
        }

        /// <summary>Secure7 と同じく SysInfo.ErrListFile にエラーを蓄積する</summary>
        private static void PoolTwoErrors()
        {
            using (SysInfo si = new SysInfo())
            using (ErrorReport rep = new ErrorReport())
            {
                // si.ErrListFile resolves to mCsv, because the constructor wrote ErrListCsv, so
                // the service finds these errors there.
                rep.SaveTmpFile(si.ErrListFile, new ErrorInfo("バッチ暗号処理", "一件目のエラー", "/in/a.txt", "/out", 16));
                rep.SaveTmpFile(si.ErrListFile, new ErrorInfo("バッチ復号処理", "二件目のエラー", "/in/b.s7f", "/out", 20));
            }
        }

        private string ReadLog(string name)
        {
            string file = Path.Combine(mLogDir, name + ".log");
            // A missing log reads as empty text, so WaitFor can keep polling before the first line
            // is written.
            return File.Exists(file) ? File.ReadAllText(file, Encoding.GetEncoding("Shift_JIS")) : string.Empty;
        }

        private static Thread WatchThread(PrintConService svc)
        {
            // This reads the private field mWt, and then that object's private mtrdWatch thread.
            // Both names must match the service's fields exactly.
            object wt = typeof(PrintConService).GetField("mWt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(svc);
            return (Thread)wt.GetType().GetField("mtrdWatch", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wt);
        }

        [Fact]
        public void PooledReportsArePrintedAtPrintTime()
        {
            // The print time is one minute ahead. The list of existing PDFs is taken first, so
            // that Except picks out only new output.
            DateTime printTime = SetPrintTime(1);
            PoolTwoErrors();
            string[] before = PdfPrinter.List();

            Service svc = new Service();
            svc.Start();
            Thread watch = WatchThread(svc);
            try
            {
                // 印刷時刻の前は印刷せず、ファイルも残す
                Thread.Sleep(3000);
                Assert.True(File.Exists(mCsv));
                Assert.Empty(PdfPrinter.List().Except(before));

                // 印刷時刻に蓄積分を全て印刷し、ファイルを消す
                string text = PdfPrinter.WaitText(before, "一件目のエラー", "二件目のエラー");
                Assert.Contains("一件目のエラー", text);
                Assert.Contains("二件目のエラー", text);
                Assert.Contains("/in/b.s7f", text);
                Assert.True(TestEnv.WaitFor(() => ReadLog("Tran_log").Contains("監視印刷が正常終了しました。"), 10));
                Assert.False(File.Exists(mCsv));
                // Single requires exactly one start line, and its timestamp must fall in the
                // configured minute.
                string start = ReadLog("Tran_log").Split('\n').Single(l => l.Contains("監視印刷を開始します。"));
                Assert.StartsWith(printTime.ToString("yyyy/MM/dd HH:mm"), start);
            }
            finally
            {
                svc.Stop();
            }

            // 停止で監視スレッドが終わり、開始と停止がイベントログに残る
            Assert.False(watch.IsAlive);
            using (EventLog log = new EventLog("Application"))
            {
                // Only Information entries from the service's own source are counted. The new
                // event log folder ensures there are exactly two: the start, then the stop.
                string[] msgs = log.Entries.Cast<EventLogEntry>()
                    .Where(e => e.Source == svc.ServiceName && e.EntryType == EventLogEntryType.Information)
                    .Select(e => e.Message).ToArray();
                Assert.Equal(2, msgs.Length);
                Assert.Contains("が開始しました。", msgs[0]);
                Assert.Contains("が停止しました。", msgs[1]);
            }
        }

        [Fact]
        public void FailedPrintKeepsThePool()
        {
            // 存在しないプリンタで失敗し、サインインできない印刷アカウントでの再試行も失敗する
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, ENV_KEY, "OutPutPrint", "NoSuchPrinter");
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Service", "Account", "nosuchuser_s7");
            // With an offset of 0, the print minute is the current one, so the attempt comes right
            // after the start.
            SetPrintTime(0);
            PoolTwoErrors();
            string[] before = PdfPrinter.List();

            Service svc = new Service();
            svc.Start();
            try
            {
                Assert.True(TestEnv.WaitFor(() => ReadLog("Tran_log").Contains("監視印刷が異常終了しました。"), 30));
            }
            finally
            {
                svc.Stop();
            }
            Assert.True(File.Exists(mCsv));
            // The pool is left as it was: two errors give three lines, just as three gave four in
            // the common tests.
            Assert.Equal(3, File.ReadAllLines(mCsv, Encoding.GetEncoding("Shift_JIS")).Length);
            // The logon failure is logged with the [監視印刷] prefix, and no new PDF appears.
            Assert.Contains("[監視印刷] ログオンに失敗しました。", ReadLog("Err_log"));
            Assert.Empty(PdfPrinter.List().Except(before));
        }
    }
}
