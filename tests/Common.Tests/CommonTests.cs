/*
 * Tests of the common library that first set values in the registry under TestEnv.RootKey through
 * RegAcc and then check what SysInfo, DataCode, the logs, ErrorReport, ErrorMail and FileUtils do
 * with them. SysInfo reads its settings from the Env and Mail subkeys when it is created, so every
 * value a test relies on is written before the using block opens. Printed reports are read back
 * through PdfPrinter, and mail is caught by a local SmtpSink, so the checks run on what actually
 * came out rather than on return values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;

namespace Secure7.Tests
{
    /// <summary>
    /// 共通ライブラリ（001）のテスト
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test, and values one
        /// test wrote cannot change what SysInfo reads in the next.
        /// </summary>
        public CommonTests()
        {
            TestEnv.ClearRegistry();
        }

        /// <summary>
        /// Min and Password are stored coded, so this turns text into Shift_JIS bytes coded with
        /// the key INOSKEY. The assert makes a coding failure show up here rather than as a wrong
        /// setting later on.
        /// </summary>
        private static byte[] Encode(string text)
        {
            byte[] ret = null;
            Assert.True(DataCode.GetCodeByte(Encoding.GetEncoding("Shift_JIS").GetBytes(text), "INOSKEY", ref ret));
            return ret;
        }

        [Fact]
        public void SysInfoReadsWhatRegAccWrote()
        {
            string logDir = TestEnv.NewDir("log");
            // Strings, coded byte arrays and integers all go through the same EntrySet, and it
            // chooses the kind of registry value from the argument type.
            Assert.True(RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Env", "LogDir_Ver2", logDir));
            Assert.True(RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Env", "Min", Encode("3")));
            Assert.True(RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Env", "Password", Encode("ひみつ")));
            // PrintTime is an HHmm number, so 1230 stands for 12:30, as SetPrintTime in the print
            // service tests builds it.
            Assert.True(RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Env", "PrintTime", 1230));
            Assert.True(RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Mail", "Server", "127.0.0.1"));
            // 書けない値は false
            Assert.False(RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Mail", "Port", null));

            using (SysInfo si = new SysInfo())
            {
                Assert.Equal(logDir, si.LogDir);
                Assert.Equal(3, si.KeyMin);
                // No entry named EnvLoginUse is written, so this asserts that SysInfo reports it
                // as true from the entries above.
                Assert.True(si.EnvLoginUse);
                Assert.Equal("ひみつ", si.EnvPassword);
                Assert.Equal(1230, si.PrintTime);
                Assert.Equal("127.0.0.1", si.MailServer);
                // 値がなければ既定値
                Assert.Equal(25, si.MailPort);
                // LogSize_Ver2 is not set, so the default applies: 1048576 bytes, which is 1024 ×
                // 1024. The log test shows the unit is bytes.
                Assert.Equal(1048576, si.LogSize);
                // ErrListCsv is not set, so SysInfo falls back to a default path that ends in
                // ErrList.csv.
                Assert.EndsWith("ErrList.csv", si.ErrListFile);
                // シリアル番号がなければ評価版
                Assert.True(si.Trial);
            }
        }

        [Fact]
        public void DataCodeNeedsTheSameKey()
        {
            // The plain text is 12 ASCII bytes: eight letters and four spaces.
            byte[] plain = Encoding.ASCII.GetBytes("ZALSARIX    ");
            byte[] coded = null, back = null, other = null;
            Assert.True(DataCode.GetCodeByte(plain, "key1", ref coded));
            // Coding keeps the length, so 12 bytes in gives 12 bytes out.
            Assert.Equal(plain.Length, coded.Length);
            Assert.NotEqual(plain, coded);
            Assert.True(DataCode.GetRecodeByte(coded, "key1", ref back));
            Assert.Equal(plain, back);
            // A wrong key still returns true and only gives different bytes, so the success flag
            // does not show that the key matched.
            Assert.True(DataCode.GetRecodeByte(coded, "key2", ref other));
            Assert.NotEqual(plain, other);
            // 空のキーは失敗
            Assert.False(DataCode.GetCodeByte(plain, "", ref coded));

            // 文字列は日本語のまま暗号化され、文字列の復号で戻る
            string text = null;
            Assert.True(DataCode.GetCodeWords("秘密の鍵", "key1", ref coded));
            // The string overload of GetRecodeByte is chosen by the ref string argument, and it
            // turns the decoded bytes back into text.
            Assert.True(DataCode.GetRecodeByte(coded, "key1", ref text));
            Assert.Equal("秘密の鍵", text);
        }

        [Fact]
        public void LogWritesBothLogsAndStartsANewFile()
        {
            string logDir = TestEnv.NewDir("log");
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Env", "LogDir_Ver2", logDir);
            // A 300-byte limit lets a few short lines force a new log file within one test.
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Env", "LogSize_Ver2", 300);
            using (SysInfo si = new SysInfo())
            {
                si.TrcLog.WriteLog("手動暗号を開始します。");
                // ErrorInfo takes the process name, the message, the input path, the output path
                // and the code. The error log must show the input path and the code 12.
                si.ErrLog.WriteLog(new ErrorInfo("暗号処理", "失敗しました。", "/in/a.txt", "/out", 12));
                Encoding sjis = Encoding.GetEncoding("Shift_JIS");
                // Both logs are Shift_JIS files named Tran_log.log and Err_log.log in the folder
                // given by LogDir_Ver2.
                string tran = File.ReadAllText(Path.Combine(logDir, "Tran_log.log"), sjis);
                string err = File.ReadAllText(Path.Combine(logDir, "Err_log.log"), sjis);
                Assert.Contains("手動暗号を開始します。", tran);
                Assert.Contains("暗号処理", err);
                Assert.Contains("/in/a.txt", err);
                Assert.Contains("12", err);

                // Twenty lines add up to more than 300 bytes, so the writer starts a new file and
                // leaves Tran_log.old beside it. The current file stays within 300 bytes and still
                // holds the newest line.
                for (int i = 0; i < 20; i++) { si.TrcLog.WriteLog("行 " + i); }
                Assert.True(File.Exists(Path.Combine(logDir, "Tran_log.old")));
                Assert.True(new FileInfo(Path.Combine(logDir, "Tran_log.log")).Length <= 300);
                Assert.Contains("行 19", File.ReadAllText(Path.Combine(logDir, "Tran_log.log"), sjis));
            }
        }

        [Fact]
        public void PooledReportsArePrinted()
        {
            string csv = Path.Combine(TestEnv.NewDir("pool"), "ErrList.csv");
            using (ErrorReport rep = new ErrorReport())
            {
                rep.SaveTmpFile(csv, new ErrorInfo("バッチ暗号処理", "一件目のエラー", "/in/a.txt", "/out", 16));
                rep.SaveTmpFile(csv, new ErrorInfo("バッチ復号処理", "二件目のエラー", "/in/b.s7f", "/out", 20));
                // 内容に " を含むエラー（例外の文言によくある）
                rep.SaveTmpFile(csv, new ErrorInfo("バッチ復号処理", "ファイル \"c.s7f\" が見つかりません。", "/in/c.s7f", "/out", 12));
                // Each saved error adds one line on top of one more line, so three errors give
                // four lines. The quoted message must also stay on a single CSV line.
                Assert.Equal(4, File.ReadAllLines(csv, Encoding.GetEncoding("Shift_JIS")).Length);
                // PdfPrinter.Name is given as the printer. The printed text is read back and must
                // hold all three messages, including the one with double quotes, which must come
                // through the CSV unchanged.
                string text = PdfPrinter.PrintAndRead(() => rep.PrintReportFile(csv, PdfPrinter.Name), "一件目のエラー", "二件目のエラー", "が見つかりません。");
                Assert.Contains("一件目のエラー", text);
                Assert.Contains("二件目のエラー", text);
                Assert.Contains("/in/b.s7f", text);
                Assert.Contains("ファイル \"c.s7f\" が見つかりません。", text);
            }
        }

        [Fact]
        public void ErrorMailReachesTheServer()
        {
            // SmtpSink listens on its own local port, and the using blocks dispose the mail object
            // before the sink.
            using (SmtpSink sink = new SmtpSink())
            using (ErrorMail mail = new ErrorMail())
            {
                mail.MailServer = "127.0.0.1";
                mail.Port = sink.Port;
                mail.From = "s7@example.com";
                // Two addresses separated by "; " must reach the server as two separate
                // recipients.
                mail.To = "admin@example.com; ops@example.com";
                // The output path is empty, so the body must leave out the output file section, as
                // the check below asserts.
                mail.Send(new ErrorInfo("バッチ暗号処理", "設定キーがありません。", "/in/a.txt", "", 3));
                SmtpSink.Message msg = sink.WaitMessage();
                Assert.Equal(new[] { "admin@example.com", "ops@example.com" }, msg.To.ToArray());
                Assert.Contains("設定キーがありません。", msg.Body);
                Assert.Contains("/in/a.txt", msg.Body);
                Assert.Contains("■ エラーコード", msg.Body);
                Assert.DoesNotContain("エラーファイル情報（出力）", msg.Body);
            }
        }

        [Fact]
        public void FileUtilsListsFormatsAndDeletes()
        {
            // The tree is root/a.txt, sub/b.s7f, sub/c.s7z (made read-only below), an empty folder
            // and .hidden/d.txt.
            string root = TestEnv.NewDir("tree");
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            Directory.CreateDirectory(Path.Combine(root, "empty"));
            Directory.CreateDirectory(Path.Combine(root, ".hidden"));
            File.WriteAllText(Path.Combine(root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(root, "sub", "b.s7f"), "b");
            File.WriteAllText(Path.Combine(root, "sub", "c.s7z"), "c");
            File.WriteAllText(Path.Combine(root, ".hidden", "d.txt"), "d");
            File.SetAttributes(Path.Combine(root, "sub", "c.s7z"), FileAttributes.ReadOnly);

            using (SysInfo si = new SysInfo())
            {
                ProcResult pr = new ProcResult();
                List<string> files = new List<string>(), dirs = new List<string>();
                // The pattern is a semicolon-separated list and the search goes into subfolders.
                // dirs gets only the folder with nothing in it: sub and .hidden hold files, so
                // they are left out.
                FileUtils.GetFileList(si, root, "*.s7f;*.s7z", files, dirs, ref pr);
                Assert.Equal(ProcResult.EResult.Normal, pr.RetValue);
                Assert.Equal(new[] { Path.Combine(root, "sub", "b.s7f"), Path.Combine(root, "sub", "c.s7z") }, files.OrderBy(f => f).ToArray());
                Assert.Equal(new[] { Path.Combine(root, "empty") }, dirs.ToArray());

                files.Clear(); dirs.Clear();
                // With "*", all four files are found, which includes the read-only file and the
                // one inside .hidden.
                FileUtils.GetFileList(si, root, "*", files, dirs, ref pr);
                Assert.Equal(4, files.Count);

                // files, dirs and pr are reused without being cleared. A folder that does not
                // exist turns pr into AbNormal with the FileAccessErr code.
                FileUtils.GetFileList(si, Path.Combine(root, "missing"), "*", files, dirs, ref pr);
                Assert.Equal(ProcResult.EResult.AbNormal, pr.RetValue);
                Assert.Equal((int)MsgCode.FileAccessErr, pr.ErrorInfo.ErrorCode);
            }

            // 通常のフォルダ・ファイルはそのまま、隠しフォルダは末尾にセパレータ
            Assert.Equal(root, FileUtils.FormatDirPath(root));
            Assert.Equal(Path.Combine(root, "a.txt"), FileUtils.FormatDirPath(Path.Combine(root, "a.txt")));
            Assert.Equal(Path.Combine(root, ".hidden") + Path.DirectorySeparatorChar, FileUtils.FormatDirPath(Path.Combine(root, ".hidden")));
            // GetFreeByte gives the free space of the drive that holds root, so it must be above
            // zero.
            Assert.True(FileUtils.GetFreeByte(root) > 0);

            // true empties root but keeps it, and this includes the read-only c.s7z and the
            // .hidden folder. false, below, also removes root itself.
            FileUtils.DeleteFileAll(root, true);
            Assert.True(Directory.Exists(root));
            Assert.Empty(Directory.GetFileSystemEntries(root));
            File.WriteAllText(Path.Combine(root, "x"), "x");
            FileUtils.DeleteFileAll(root, false);
            Assert.False(Directory.Exists(root));

            // The target is two levels below a new folder, so CreateDirectory must also create the
            // middle folder a.
            string made = Path.Combine(TestEnv.NewDir("mk"), "a", "b");
            Assert.True(FileUtils.CreateDirectory(made, FileUtils.EAccessLevel.READ));
            Assert.True(Directory.Exists(made));
        }
    }
}
