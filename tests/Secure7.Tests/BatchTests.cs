/*
 * Drives batch mode the way the program's entry point does: each test writes settings and coded
 * keys under the test registry root, builds a CommandLine that starts with -A, runs BatchProcess
 * against a SysInfo read from that registry, and checks the exit code and the files left on disk.
 * The constructor gives every test its own input, output and log folders, so the registry root,
 * cleared first, is the only state the tests share. Refused runs are checked through the last line
 * of Err_log.log. Error reports are checked through the pooled CSV, a local SMTP sink and the PDF
 * printer helper.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;
using ZALSARIX.SecureSeven.Secure7;

namespace Secure7.Tests
{
    /// <summary>
    /// バッチ処理（-A：BatchProcess、CommandLine）とエラー報告書（印刷・蓄積・メール）のテスト
    /// </summary>
    public class BatchTests
    {
        /// <summary>
        /// Per-test folders. mLog is also stored as LogDir_Ver2, so every run writes Err_log.log
        /// there and the refusal tests can read it back.
        /// </summary>
        private readonly string mIn;
        private readonly string mOut;
        private readonly string mLog;

        public BatchTests()
        {
            // Must run before anything else writes to the registry, because a value left by
            // another test would change what BatchProcess reads.
            TestEnv.ClearRegistry();
            mIn = TestEnv.NewDir("in");
            mOut = TestEnv.NewDir("out");
            mLog = TestEnv.NewDir("log");
            SetEnv("LogDir_Ver2", mLog);
            // 登録キー：評価版でも登録済みのキーは何文字でもよい
            RegisterKey("DefaultKey", "secret");
            // A multi-character, non-ASCII key also checks that the Shift_JIS coding in
            // RegisterKey carries a whole Japanese string through.
            RegisterKey("DefaultKey5", "鍵の文字列");
            // Plain file used as the -P input by the refusal rows, which is why their expected
            // output name is f.txt.s7f.
            File.WriteAllText(Path.Combine(mIn, "f.txt"), "平文です");
        }

        private static void SetEnv(string name, object value)
        {
            // Asserting the write makes a failed setup fail here, instead of showing up later as
            // an unexplained exit code.
            Assert.True(RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey + @"\Env", name, value));
        }

        /// <summary>設定画面（RegistEnvironment）と同じ形でキーを登録する</summary>
        private static void RegisterKey(string name, string key)
        {
            byte[] coded = null;
            // The key text becomes Shift_JIS bytes and is coded by DataCode with the "INOSKEY"
            // argument before it is stored as a byte value.
            Assert.True(DataCode.GetCodeByte(Encoding.GetEncoding("Shift_JIS").GetBytes(key), "INOSKEY", ref coded));
            SetEnv(name, coded);
        }

        /// <summary>Main と同じく：引数から CommandLine、レジストリから SysInfo を作って BatchStart、終了コードを返す</summary>
        private static int Run(params string[] args)
        {
            BatchProcess bp = new BatchProcess();
            using (SysInfo si = new SysInfo())
            {
                // The temp folder is created before the run so batch steps that write temporaries
                // have somewhere to put them.
                Directory.CreateDirectory(si.TempDir);
                bp.SysInfo = si;
                // "-A" is always placed first, so callers pass only the remaining switches.
                // BatchStart reads SysInfo, so registry values must be written before Run.
                bp.BatchStart(new CommandLine(new[] { "-A" }.Concat(args).ToArray()));
            }
            // Result is still readable after SysInfo has been disposed, and it is the exit code
            // the tests compare.
            return bp.Result;
        }

        private static string LastLine(string file)
        {
            return File.ReadAllLines(file, Encoding.GetEncoding("Shift_JIS")).Last();
        }

        private static string[] Tree(string dir)
        {
            // Paths become relative with a leading separator, for example "/sub/big.bin", and are
            // sorted so that two trees compare as plain arrays.
            return Directory.GetFileSystemEntries(dir, "*", SearchOption.AllDirectories).Select(p => p.Substring(dir.Length)).OrderBy(p => p).ToArray();
        }

        private string MakeTree(string name)
        {
            string dir = Path.Combine(mIn, name);
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "empty"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "あいうえお");
            // 2,500,000 bytes repeating 0..250 compress well, so an archive smaller than this one
            // file shows that compression took place.
            File.WriteAllBytes(Path.Combine(dir, "sub", "big.bin"), Enumerable.Range(0, 2500000).Select(i => (byte)(i % 251)).ToArray());
            return dir;
        }

        [Fact]
        public void FolderRoundTrip()
        {
            // ZIP 高圧縮で暗号して入力を削除、その暗号ファイルを復号して削除：元のフォルダに戻る
            string dir = MakeTree("dir");
            // The copy is taken first because -D deletes the input folder.
            string copy = TestEnv.NewDir("copy");
            foreach (string rel in Tree(dir))
            {
                // Tree sorts "/sub" before "/sub/big.bin", so each folder is created before the
                // files inside it are copied.
                if (Directory.Exists(dir + rel)) { Directory.CreateDirectory(copy + rel); } else { File.Copy(dir + rel, copy + rel); }
            }
            Assert.Equal(0, Run("-P:" + dir, "-O:" + mOut, "-K:5", "-Z:High", "-D"));
            Assert.False(Directory.Exists(dir));
            string s7z = Path.Combine(mOut, "dir.s7z");
            Assert.True(new FileInfo(s7z).Length < 2500000);

            string back = TestEnv.NewDir("back");
            // Decrypting with a key number needs BatKeyUse on; the refusal data expects exit code
            // 2 for -DECORD with -K while it is 0.
            SetEnv("BatKeyUse", 1);
            Assert.Equal(0, Run("-P:" + s7z, "-O:" + back, "-K:5", "-DECORD", "-D"));
            Assert.False(File.Exists(s7z));
            // The restored tree sits under back/dir, so the archive keeps the top folder's name.
            Assert.Equal(Tree(copy), Tree(Path.Combine(back, "dir")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(copy, "sub", "big.bin")), File.ReadAllBytes(Path.Combine(back, "dir", "sub", "big.bin")));
        }

        [Theory]
        [InlineData("", "/a.txt.s7f|/empty|/sub|/sub/big.bin.s7f")]
        [InlineData("-Z", "/.hid.s7z")]
        public void HiddenFolderIsTheFolderItself(string zip, string expected)
        {
            // 隠しフォルダは CommandLine で末尾に区切り文字が付く：それでも出力はそのフォルダの暗号
            string dir = MakeTree(".hid");
            // A folder whose name starts with a dot comes back from CommandLine with a trailing
            // separator.
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), new CommandLine(new[] { "-P:" + dir }).InputFile);
            string[] before = Tree(dir);
            // Without -Z each file becomes its own .s7f, and the empty folder and subfolder are
            // mirrored. With -Z the whole folder becomes one .hid.s7z named after the folder
            // despite the separator.
            Assert.Equal(0, Run("-P:" + dir, "-O:" + mOut, "-K:1", zip));
            Assert.Equal(expected.Split('|'), Tree(mOut));
            // No -D here, so the input must be left untouched.
            Assert.Equal(before, Tree(dir));
        }

        /// <summary>
        /// Each row gives a command line, whether BatKeyUse is on, and the exit code expected. The
        /// placeholders are replaced below, and {long} is 260 "a" characters, used once for the
        /// input and once for the output folder.
        /// </summary>
        [Theory]
        [InlineData("-P:{in}/f.txt -O:{out}", false, 2)]
        [InlineData("-P:{in}/f.txt -O:{out} -K:100", false, 2)]
        [InlineData("-P:{in}/f.txt -O:{out} -K:1 -DECORD", false, 2)]
        [InlineData("-P:{in}/{long} -O:{out} -K:1", false, 19)]
        [InlineData("-P:{in}/nope -O:{out} -K:1", false, 10)]
        [InlineData("-P:{in}/emptytree -O:{out} -K:1", false, 23)]
        [InlineData("-P:{log} -O:{out} -K:1", false, 15)]
        [InlineData("-P:{in}/f.txt -O:{out}/{long} -K:1", false, 19)]
        [InlineData("-P:{in}/f.txt -O:{out}/nope -K:1", false, 10)]
        [InlineData("-P:{in}/f.txt -O:{log} -K:1", false, 15)]
        [InlineData("-P:{in}/f.txt -O:{out} -K:7", false, 3)]
        [InlineData("-P:{in}/f.txt -O:{out} -K:1 -DECORD", true, 20)]
        [InlineData("-P:{in}/f.txt -O:{exists} -K:1", false, 16)]
        public void RefusalsEndWithTheirCode(string args, bool blnBatKeyUse, int code)
        {
            // With ErrOut off the last log line ends in "コード:" plus the code.
            // ErrorIsPooledAndMailed shows that pooling changes that ending.
            SetEnv("ErrOut", 0);
            SetEnv("BatKeyUse", blnBatKeyUse ? 1 : 0);
            // Folder whose only entry is an empty subfolder, expected to give 23.
            Directory.CreateDirectory(Path.Combine(mIn, "emptytree", "e1"));
            // 上書き指定（-U）なしで、出力先に同名のファイルがある
            string exists = TestEnv.NewDir("exists");
            File.WriteAllText(Path.Combine(exists, "f.txt.s7f"), "x");
            // The string is split on single spaces, so the substituted folders must contain none.
            args = args.Replace("{in}", mIn).Replace("{out}", mOut).Replace("{log}", mLog)
                       .Replace("{exists}", exists).Replace("{long}", new string('a', 260));

            Assert.Equal(code, Run(args.Split(' ')));
            Assert.EndsWith("コード:" + code, LastLine(Path.Combine(mLog, "Err_log.log")));
            // No refused run may leave a file in mOut.
            Assert.Empty(Directory.GetFiles(mOut));
        }

        [Fact]
        public void ErrorIsPooledAndMailed()
        {
            // 毎回印刷しない設定：ErrList.csv に 1 行蓄積、メール送信ありなら同じエラーを送る
            string csv = Path.Combine(TestEnv.NewDir("pool"), "ErrList.csv");
            // ErrOut on with ErrOutPrint off sends the report to the CSV named by ErrListCsv
            // instead of a printer. SendMail also mails it.
            SetEnv("ErrOut", 1);
            SetEnv("ErrOutPrint", 0);
            SetEnv("ErrListCsv", csv);
            SetEnv("SendMail", 1);
            using (SmtpSink sink = new SmtpSink())
            {
                // Mail settings live in a Mail subkey beside Env. The port is the sink's, so the
                // mail goes only to the local listener.
                string mail = TestEnv.RootKey + @"\Mail";
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, mail, "Server", "127.0.0.1");
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, mail, "Port", sink.Port);
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, mail, "FromMail", "secure7@example.com");
                RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, mail, "ToMail", "admin@example.com");

                string nope = Path.Combine(mIn, "nope");
                Assert.Equal(10, Run("-P:" + nope, "-O:" + mOut, "-K:1"));

                string[] rows = File.ReadAllLines(csv, Encoding.GetEncoding("Shift_JIS"));
                // One header row and one data row for the single refused run.
                Assert.Equal(2, rows.Length);
                Assert.StartsWith("エラー発生時刻,", rows[0]);
                // The data row ends with the step name, the quoted message, the quoted input path,
                // an empty quoted field, and the code 10.
                Assert.EndsWith(",対象チェック処理,\"指定されたファイル・フォルダが存在しない為、処理を中断致しました。\",\"" + nope + "\",\"\",10", rows[1]);
                Assert.EndsWith("(内部蓄積)", LastLine(Path.Combine(mLog, "Err_log.log")));

                // The mail arrives on its own schedule, so the test waits on the sink before
                // checking the recipient and body.
                SmtpSink.Message msg = sink.WaitMessage();
                Assert.NotNull(msg);
                Assert.Equal(new[] { "admin@example.com" }, msg.To);
                Assert.Contains("指定されたファイル・フォルダが存在しない為", msg.Body);
                Assert.Contains(nope, msg.Body);
            }
        }

        [Fact]
        public void ErrorIsPrintedAtOnce()
        {
            // 毎回印刷する設定：エラー報告書を設定のプリンタへ
            SetEnv("ErrOut", 1);
            // ErrOutPrint on prints a report for every error, on the printer named by OutPutPrint.
            SetEnv("ErrOutPrint", 1);
            SetEnv("OutPutPrint", PdfPrinter.Name);
            string nope = Path.Combine(mIn, "nope");
            // The run happens inside PrintAndRead so that the printed report can be captured as
            // text; the title, step name and path are passed along with it.
            string text = PdfPrinter.PrintAndRead(() => Assert.Equal(10, Run("-P:" + nope, "-O:" + mOut, "-K:1")),
                                                  "エラー報告書", "対象チェック処理", nope);
            Assert.Contains("指定されたファイル・フォルダが存在しない為", text);
        }
    }
}
