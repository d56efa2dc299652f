/*
 * Calls Encryption and Decryption directly, each built with true, and checks the trial period
 * through Main. Every test starts from a cleared registry, a SysInfo whose temp folder exists, and
 * fresh in, out and back folders. Round trips encrypt into mOut, decrypt into mBack, then compare
 * bytes and write times. Compressed runs follow the screen's order: CreateZip into a temp file,
 * FileCode that file with the compressed flag, then reverse it with FileReCode and Unzip. Refusals
 * are checked as AbNormal results carrying an ErrorInfo code.
 */
using System;
using System.Collections.Generic;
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
    /// 暗号・復号（Encryption / Decryption、バッチモード）と評価期間のテスト
    /// </summary>
    public class CodingTests
    {
        /// <summary>
        /// One-character key used for every encryption and decryption here.
        /// </summary>
        private const string KEY = "k";
        private readonly SysInfo mSysInfo;
        private readonly string mIn;
        private readonly string mOut;
        private readonly string mBack;

        public CodingTests()
        {
            TestEnv.ClearRegistry();
            // Built after ClearRegistry, so it holds default settings. It supplies the temp folder
            // and is passed to GetFileList.
            mSysInfo = new SysInfo();
            Directory.CreateDirectory(mSysInfo.TempDir);
            mIn = TestEnv.NewDir("in");
            mOut = TestEnv.NewDir("out");
            mBack = TestEnv.NewDir("back");
        }

        /// <summary>入力フォルダ：サブフォルダ、空フォルダ、1 MiB を超えるファイルを含む</summary>
        private string MakeTree()
        {
            string dir = Path.Combine(mIn, "dir");
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            Directory.CreateDirectory(Path.Combine(dir, "empty"));
            File.WriteAllText(Path.Combine(dir, "a.txt"), "あいうえお", Encoding.UTF8);
            // 2,500,000 bytes, more than 1 MiB (1,048,576), filled with the repeating values
            // 0..250.
            byte[] big = new byte[2500000];
            for (int i = 0; i < big.Length; i++) { big[i] = (byte)(i % 251); }
            File.WriteAllBytes(Path.Combine(dir, "sub", "big.bin"), big);
            // A fixed write time lets the tests check that decryption restores it.
            File.SetLastWriteTime(Path.Combine(dir, "a.txt"), new DateTime(2020, 1, 2, 3, 4, 5));
            return dir;
        }

        private static void AssertSameTree(string expected, string actual)
        {
            // Both sides are reduced to sorted relative paths, so folder names, file names and
            // empty folders must match exactly.
            string[] want = Directory.GetFileSystemEntries(expected, "*", SearchOption.AllDirectories).Select(p => p.Substring(expected.Length)).OrderBy(p => p).ToArray();
            string[] got = Directory.GetFileSystemEntries(actual, "*", SearchOption.AllDirectories).Select(p => p.Substring(actual.Length)).OrderBy(p => p).ToArray();
            Assert.Equal(want, got);
            foreach (string rel in want.Where(r => File.Exists(expected + r)))
            {
                Assert.Equal(File.ReadAllBytes(expected + rel), File.ReadAllBytes(actual + rel));
                // Write times must agree within 1 ms, not just contents.
                Assert.True(Math.Abs((File.GetLastWriteTime(expected + rel) - File.GetLastWriteTime(actual + rel)).TotalMilliseconds) < 1);
            }
        }

        [Fact]
        public void FileRoundTrip()
        {
            string src = Path.Combine(MakeTree(), "a.txt");
            bool blnUpdate = false;
            // The fourth argument false means a plain file. blnUpdate is the overwrite flag and is
            // passed by ref. The output is the source name plus .s7f.
            Assert.Equal(ProcResult.EResult.Normal, new Encryption(true).FileCode(src, mOut, KEY, false, ref blnUpdate).RetValue);
            string s7f = Path.Combine(mOut, "a.txt.s7f");
            // The ciphertext must not contain the plaintext read as UTF-8.
            Assert.DoesNotContain("あいうえお", File.ReadAllText(s7f, Encoding.UTF8));
            Assert.Equal(ProcResult.EResult.Normal, new Decryption(true).FileReCode(s7f, mBack, KEY, false, ref blnUpdate).RetValue);
            Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(Path.Combine(mBack, "a.txt")));
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), File.GetLastWriteTime(Path.Combine(mBack, "a.txt")));
        }

        [Fact]
        public void FolderRoundTrip()
        {
            string dir = MakeTree();
            bool blnUpdate = false;
            ProcResult pr = new ProcResult();
            List<string> files = new List<string>(), dirs = new List<string>();
            // Fills files and dirs with everything under dir. The "*" pattern keeps every file,
            // and the empty folder appears in dirs.
            FileUtils.GetFileList(mSysInfo, dir, "*", files, dirs, ref pr);
            // DirCode mirrors the tree, so the nested file comes out at sub/big.bin.s7f.
            Assert.Equal(ProcResult.EResult.Normal, new Encryption(true).DirCode(dir, files, dirs, mOut, KEY, ref blnUpdate).RetValue);
            Assert.True(File.Exists(Path.Combine(mOut, "sub", "big.bin.s7f")));

            files.Clear(); dirs.Clear();
            // The pattern is a semicolon-separated list, so both single-file and archive outputs
            // are collected.
            FileUtils.GetFileList(mSysInfo, mOut, "*.s7f;*.s7z", files, dirs, ref pr);
            // DirReCode is also given the temp folder to work in.
            Assert.Equal(ProcResult.EResult.Normal, new Decryption(true).DirReCode(mOut, files, dirs, mBack, mSysInfo.TempDir, KEY, ref blnUpdate).RetValue);
            AssertSameTree(dir, mBack);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CompressedRoundTrip(bool blnHighComp)
        {
            // 画面と同じく：圧縮 → 一時ファイルを暗号 → 復号して一時ファイル → 解凍
            string dir = MakeTree();
            bool blnUpdate = false;
            ProcResult pr = new ProcResult();
            List<string> files = new List<string>(), dirs = new List<string>();
            FileUtils.GetFileList(mSysInfo, dir, "*", files, dirs, ref pr);
            Encryption enc = new Encryption(true);
            // The temp file's base name sets the output: "dir.tmp" encrypted with the compressed
            // flag becomes dir.s7z.
            string tmp = Path.Combine(mSysInfo.TempDir, "dir.tmp");
            Assert.Equal(ProcResult.EResult.Normal, enc.CreateZip(dir, files, dirs, tmp, blnHighComp).RetValue);
            Assert.Equal(ProcResult.EResult.Normal, enc.FileCode(tmp, mOut, KEY, true, ref blnUpdate).RetValue);
            // Removed so the same path is free for FileReCode, which with the compressed flag
            // takes a file path, not a folder.
            File.Delete(tmp);
            string s7z = Path.Combine(mOut, "dir.s7z");
            Assert.True(new FileInfo(s7z).Length < 2500000);

            Decryption dec = new Decryption(true);
            Assert.Equal(ProcResult.EResult.Normal, dec.FileReCode(s7z, tmp, KEY, true, ref blnUpdate).RetValue);
            // Unzip restores the tree, including the empty folder and a.txt's write time, which
            // AssertSameTree checks.
            Assert.Equal(ProcResult.EResult.Normal, dec.Unzip(tmp, mBack, ref blnUpdate).RetValue);
            AssertSameTree(dir, mBack);
        }

        [Fact]
        public void ArchiveCutShortIsRefusedWithCode20()
        {
            // 解凍元の最後のファイルのデータが途中で切れている（壊れた圧縮ファイル）
            string dir = TestEnv.NewDir("cut");
            File.WriteAllBytes(Path.Combine(dir, "a.bin"), new byte[5000]);
            string tmp = Path.Combine(mSysInfo.TempDir, "cut.tmp");
            // A one-file archive of 5000 zero bytes. The next lines read it back as an LZ4 stream.
            Assert.Equal(ProcResult.EResult.Normal, new Encryption(true).CreateZip(dir, new List<string> { Path.Combine(dir, "a.bin") }, new List<string>(), tmp, false).RetValue);
            MemoryStream raw = new MemoryStream();
            using (Stream s = new Lz4Net.Lz4DecompressionStream(File.OpenRead(tmp), true)) { s.CopyTo(raw); }
            // Re-wrapping all but the last 1000 decompressed bytes keeps the LZ4 stream valid
            // while cutting the last entry's data short.
            using (Stream s = new Lz4Net.Lz4CompressionStream(File.Create(tmp), 1048576, Lz4Net.Lz4Mode.Fast, true)) { s.Write(raw.ToArray(), 0, (int)raw.Length - 1000); }

            bool blnUpdate = false;
            ProcResult pr = null;
            // Runs on a background thread joined for 30,000 ms, so a hang in Unzip fails the test
            // instead of blocking the run.
            System.Threading.Thread unzip = new System.Threading.Thread(() => pr = new Decryption(true).Unzip(tmp, mBack, ref blnUpdate)) { IsBackground = true };
            unzip.Start();
            Assert.True(unzip.Join(30000));
            Assert.Equal(ProcResult.EResult.AbNormal, pr.RetValue);
            Assert.Equal(20, pr.ErrorInfo.ErrorCode);
        }

        [Fact]
        public void WrongKeyAndExistingOutputAreRefused()
        {
            string src = Path.Combine(MakeTree(), "a.txt");
            bool blnUpdate = false;
            // The result is not checked; this only produces a.txt.s7f for the later steps.
            new Encryption(true).FileCode(src, mOut, KEY, false, ref blnUpdate);
            string s7f = Path.Combine(mOut, "a.txt.s7f");

            // 違うキー：コード 21、何も書かない
            ProcResult pr = new Decryption(true).FileReCode(s7f, mBack, "x", false, ref blnUpdate);
            Assert.Equal(ProcResult.EResult.AbNormal, pr.RetValue);
            Assert.Equal(21, pr.ErrorInfo.ErrorCode);
            // A wrong key must leave the output folder empty.
            Assert.Empty(Directory.GetFileSystemEntries(mBack));

            // 出力先に同名ファイル（上書きなし）：コード 16、上書きありなら成功
            pr = new Encryption(true).FileCode(src, mOut, KEY, false, ref blnUpdate);
            Assert.Equal(ProcResult.EResult.AbNormal, pr.RetValue);
            Assert.Equal(16, pr.ErrorInfo.ErrorCode);
            blnUpdate = true;
            Assert.Equal(ProcResult.EResult.Normal, new Encryption(true).FileCode(src, mOut, KEY, false, ref blnUpdate).RetValue);
        }

        [Fact]
        public void TrialStartIsStoredAndExpires()
        {
            // 初回起動で評価開始日が登録される（パラメータ不正のバッチなので終了コードは 2）
            Assert.Equal(2, ZALSARIX.SecureSeven.Secure7.Secure7.Main(new[] { "-A" }));
            using (SysInfo si = new SysInfo())
            {
                Assert.Equal(DateTime.Today, DateTime.Parse(si.TimeKey));
            }

            // 15 日前に始まった評価期間は終了（コード 4）
            byte[] coded = null;
            // The start date is coded in the same way as keys, as ASCII "yyyy/MM/dd" 15 days back.
            // It is written to TimeKey_Ver2 at the root key, where Main looks for it.
            DataCode.GetCodeByte(Encoding.ASCII.GetBytes(DateTime.Now.AddDays(-15).ToString("yyyy/MM/dd")), "INOSKEY", ref coded);
            RegAcc.EntrySet(SysConst.EBaseKey.LOCAL_MACHINE, TestEnv.RootKey, "TimeKey_Ver2", coded);
            Assert.Equal(4, ZALSARIX.SecureSeven.Secure7.Secure7.Main(new[] { "-A" }));
        }
    }
}
