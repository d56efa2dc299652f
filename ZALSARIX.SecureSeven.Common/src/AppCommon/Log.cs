/*
 * Appends timestamped one-line messages to a log file named after the log in SysInfo.LogDir,
 * encoded in Shift_JIS. When the next line would push the file past SysInfo.LogSize bytes, the
 * file is first renamed to a single .old copy. The ErrorInfo overload only formats the error
 * fields into one string and hands it to the string overload. The string overload does all the
 * file work under a lock shared by every Log instance in the process.
 */
using System;
using System.IO;
using System.Text;

namespace ZALSARIX.SecureSeven.AppCommon
{
    /// <summary>
    /// ログ出力クラス（SysInfo.LogDir に「ログ名.log」を書き込む）
    /// </summary>
    public class Log
    {
        private const string LOG_EXT = ".log";
        private const string OLD_EXT = ".old";
        /// <summary>
        /// Static, so two Log objects in one process cannot interleave the size check, move and
        /// append; other processes are not covered by it.
        /// </summary>
        private static readonly object mLock = new object();
        private string mstrLogName = string.Empty;
        private SysInfo mSysInfo = null;

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logName">ログ名（ファイル名）</param>
        /// <param name="sysInfo">システム情報（ログ出力先・サイズ上限）</param>
        public Log(string logName, SysInfo sysInfo)
        {
            this.mstrLogName = logName;
            this.mSysInfo = sysInfo;
        }
        #endregion

        #region パブリックメソッド
        /// <summary>
        /// エラー情報をログに書き込む
        /// </summary>
        /// <param name="errInfo">エラー情報</param>
        public void WriteLog(ErrorInfo errInfo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[" + errInfo.ErrorPos + "] ");
            sb.Append(errInfo.Content);
            // Null file fields are left out of the line entirely, while the position, content and
            // code are always written.
            if (errInfo.InputFile != null) { sb.Append(" 入力:" + string.Join(",", errInfo.InputFile)); }
            if (errInfo.OutputFile != null) { sb.Append(" 出力:" + string.Join(",", errInfo.OutputFile)); }
            sb.Append(" コード:" + errInfo.ErrorCode);
            if (errInfo.ErrorPool) { sb.Append(" (内部蓄積)"); }
            this.WriteLog(sb.ToString());
        }

        /// <summary>
        /// メッセージをログに書き込む
        /// </summary>
        /// <param name="message">メッセージ</param>
        public void WriteLog(string message)
        {
            // Carriage returns are dropped and line feeds become spaces so each message stays on
            // one line; "a\r\nb" becomes "a b".
            string strLine = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + message.Replace("\r", "").Replace("\n", " ");
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            lock (mLock)
            {
                // Runs on every write, so a deleted log folder is recreated before the append.
                Directory.CreateDirectory(this.mSysInfo.LogDir);
                string strFile = Path.Combine(this.mSysInfo.LogDir, this.mstrLogName + LOG_EXT);
                // サイズ上限を超える場合は旧ファイルとして退避し、新しいファイルを始める
                if (File.Exists(strFile) && new FileInfo(strFile).Length + enc.GetByteCount(strLine + Environment.NewLine) > this.mSysInfo.LogSize)
                {
                    // Only one generation is kept: an existing .old is deleted before the current
                    // file takes its name. The test counts the new line plus newline in Shift_JIS
                    // bytes, so with LogSize 1000 and a 990-byte file, a 12-byte line rolls over.
                    // A line is still written when it alone exceeds LogSize.
                    string strOld = Path.Combine(this.mSysInfo.LogDir, this.mstrLogName + OLD_EXT);
                    File.Delete(strOld);
                    File.Move(strFile, strOld);
                }
                File.AppendAllText(strFile, strLine + Environment.NewLine, enc);
            }
        }
        #endregion
    }
}
