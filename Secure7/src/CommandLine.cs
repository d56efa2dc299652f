/*
 * Parses the program's command-line arguments into flags and paths that the rest of the program
 * reads through properties. The constructor passes a non-empty argument array to SetCommand, which
 * walks it once and sets one field for each recognized switch. RemoveDquote strips surrounding
 * quotes from values, and FormatDirPath normalizes path values. Anything not given on the command
 * line keeps its default of false or an empty string. Every property is writable, so callers can
 * change values after parsing.
 */
using System.IO;
using ZALSARIX.SecureSeven.CommonFunction;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>コマンドラインの内容</summary>
    internal class CommandLine
    {
        /// <summary>圧縮レベル高</summary>
        private const string COMP_HIGH  = "High";
        /// <summary>圧縮レベル速度優先</summary>
        private const string COMP_SPEED = "Speed";

        /// <summary>バッチ起動であるかのフラグ、true＝バッチ起動、false＝ドロップ起動</summary>
        private bool    mblnBatchExe;
        /// <summary>復号指示の有無、true＝復号、false＝暗号</summary>
        private bool    mblnRecodeFlg;
        /// <summary>処理後の削除指示の有無、true＝削除、false＝削除なし</summary>
        private bool    mblnDeleteFlg;
        /// <summary>上書き確認の有無、true＝確認、false＝確認なし（すべての競合を「はい」とする）</summary>
        private bool    mblnUpdateFlg;
        /// <summary>ZIP圧縮の指示の有無、true＝ZIP化する、false＝ZIP化しない</summary>
        private bool    mblnZipFlg;
        /// <summary>ZIP圧縮レベル、true＝High、false＝速度優先</summary>
        private bool    mblnHighComp;
        /// <summary>入力ファイル・フォルダ</summary>
        private string  mstrInputFile = string.Empty;
        /// <summary>出力先フォルダ</summary>
        private string  mstrOutputDir = string.Empty;
        /// <summary>設定キーの番号</summary>
        private string  mstrKeyNo     = string.Empty;
        /// <summary>設定キー</summary>
        private string  mstrKeyData   = string.Empty;
        /// <summary>ドラッグアンドドロップの入力ディレクトリ・ファイル</summary>
        private string  mstrDecPath   = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="args">コマンドライン引数</param>
        internal CommandLine(string[] args)
        {
            // A null or empty array skips parsing, leaving every flag false and every string
            // empty.
            if (args != null && args.Length > 0)
            {
                // コマンドを解析する
                this.SetCommand(args);
            }
        }

        /// <summary>
        /// コマンド引数を解析してパラメタを設定する
        /// </summary>
        /// <param name="args">コマンドライン引数</param>
        private void SetCommand(string[] args)
        {

            // Each argument is tested in turn, and a later occurrence overwrites an earlier one.
            // For example, "-P:a -P:b" leaves b as the input path. Matching is case-sensitive.
            for (int i = 0; i < args.Length; i++)
            {
                // Flag switches use exact equality, so "-D" does not match "-DECORD" and the two
                // are checked separately.
                if (args[i].Equals("-A"))
                {
                    // バッチ処理指定
                    mblnBatchExe = true;
                    continue;
                }
                if (args[i].Equals("-D"))
                {
                    // 処理後削除指定
                    mblnDeleteFlg = true;
                    continue;
                }
                if (args[i].Equals("-U"))
                {
                    // 上書き確認あり
                    mblnUpdateFlg = true;
                    continue;
                }
                if (args[i].Equals("-DECORD"))
                {
                    // 復号指定
                    mblnRecodeFlg = true;
                    continue;
                }
                // Any argument starting with -Z turns ZIP on, but only the -Z: form with text
                // after the colon chooses the level. "-Z:High" or "-Z:"High"" sets High. "-Z",
                // "-Z:Speed" or "-Z:high" all set speed priority, because only an exact "High"
                // matches.
                if (args[i].StartsWith("-Z"))
                {
                    // ZIP圧縮指定
                    mblnZipFlg = true;
                    if (args[i].StartsWith("-Z:") && args[i].Length > 3)
                    {
                        // 圧縮レベル指定
                        if (COMP_HIGH.Equals(this.RemoveDquote(args[i].Substring(3))))
                        {
                            // High
                            mblnHighComp = true;
                        }
                        else
                        {
                            // Speed
                            mblnHighComp = false;
                        }
                    }
                    else
                    {
                        // 圧縮レベルが空は Speed 扱い
                        mblnHighComp = false;
                    }
                    continue;
                }
                // The Length > 3 test requires text after the prefix. A bare "-P:", "-O:" or "-K:"
                // fails all three tests and falls through to the existing-path check below.
                if (args[i].StartsWith("-P:") && args[i].Length > 3)
                {
                    // パス指定
                    mstrInputFile = FileUtils.FormatDirPath(this.RemoveDquote(args[i].Substring(3)));
                    continue;
                }
                else if (args[i].StartsWith("-O:") && args[i].Length > 3)
                {
                    // 出力先指定
                    mstrOutputDir = FileUtils.FormatDirPath(this.RemoveDquote(args[i].Substring(3)));
                    continue;
                }
                else if (args[i].StartsWith("-K:") && args[i].Length > 3)
                {
                    // キー番号指定
                    this.mstrKeyNo = this.RemoveDquote(args[i].Substring(3));
                    continue;
                }

                // Only arguments not consumed by a switch reach this point. A value naming an
                // existing file or directory becomes the drop path, with a later one replacing an
                // earlier one. Anything else is silently ignored.
                string strPath = this.RemoveDquote(args[i]);
                if (File.Exists(strPath) || Directory.Exists(strPath))
                {
                    mstrDecPath = FileUtils.FormatDirPath(strPath);
                }
            }
        }

        /// <summary>
        /// パス文字列の前後にあるダブルクォーテーションを除去して返す
        /// </summary>
        /// <param name="strTarget">チェックする文字列</param>
        /// <returns>先頭、終端のダブルクォートが除去された文字列</returns>
        private string RemoveDquote(string strTarget)
        {
            // For ""abc"" the result is abc. A quote at only one end is removed from that end
            // alone.
            string strRet = string.Empty;
            try
            {
                strRet = strTarget;
                // Indexing an empty string throws here, and the catch returns an empty string. A
                // lone quote character becomes empty after the first removal, which is why the
                // next test checks the length first.
                if (strRet[0] == '"')
                {
                    strRet = strRet.Remove(0, 1);
                }
                if (strRet.Length > 0 && (strRet[strRet.Length - 1] == '"'))
                {
                    strRet = strRet.Remove(strRet.Length - 1);
                }

                return strRet;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// バッチ起動判定フラグプロパティ
        /// </summary>
        internal bool BatchExe
        {
            get { return mblnBatchExe; }
            set { mblnBatchExe = value; }
        }
        /// <summary>
        /// 復号指示の有無プロパティ
        /// </summary>
        internal bool RecodeFlg
        {
            get { return mblnRecodeFlg; }
            set { mblnRecodeFlg = value; }
        }
        /// <summary>
        /// 入力ファイル・フォルダプロパティ
        /// </summary>
        internal string InputFile
        {
            get { return mstrInputFile; }
            set { mstrInputFile = value; }
        }
        /// <summary>
        /// 出力先フォルダプロパティ
        /// </summary>
        internal string OutputDir
        {
            get { return mstrOutputDir; }
            set { mstrOutputDir = value; }
        }
        /// <summary>
        /// 削除指示のフラグプロパティ
        /// </summary>
        internal bool DeleteFlg
        {
            get { return mblnDeleteFlg; }
            set { mblnDeleteFlg = value; }
        }
        /// <summary>
        /// 上書き確認の有無プロパティ
        /// </summary>
        internal bool UpdateFlg
        {
            get { return mblnUpdateFlg; }
            set { mblnUpdateFlg = value; }
        }
        /// <summary>
        /// ZIP圧縮、暗号指定の有無プロパティ
        /// </summary>
        internal bool ZipFlg
        {
            get { return mblnZipFlg; }
            set { mblnZipFlg = value; }
        }
        /// <summary>
        /// 圧縮率指定の有効プロパティ、true＝High、false＝速度優先
        /// </summary>
        internal bool CompMode
        {
            // This exposes the high-compression flag, where true means High and false means speed
            // priority. It is set only by a -Z switch and otherwise stays false.
            get { return mblnHighComp; }
            set { mblnHighComp = value; }
        }
        /// <summary>
        /// 設定キー番号プロパティ
        /// </summary>
        internal string KeyNo
        {
            get { return mstrKeyNo; }
            set { mstrKeyNo = value; }
        }
        /// <summary>
        /// 設定キープロパティ
        /// </summary>
        internal string KeyData
        {
            get { return mstrKeyData; }
            set { mstrKeyData = value; }
        }
        /// <summary>
        /// ドラッグアンドドロップ指定の入力ディレクトリ・ファイルプロパティ（ファイル・フォルダの指定）
        /// </summary>
        internal string DecPath
        {
            // DecPath is filled from a bare existing path, while InputFile comes from -P:. Both
            // can be set at once.
            get { return mstrDecPath; }
            set { mstrDecPath = value; }
        }
    }
}
