/*
 * Runs one command-line encryption or decryption of a file or folder and records the outcome in an
 * exit code read through Result. BatchStart drives the run. CheckParam, CheckInputPath,
 * CheckOutputPath and GetKeyData run in that order, and each can stop the run with an AbNormal
 * result. Then Encryption or Decryption does the work; in the zip cases it goes through a
 * temporary file in the temp folder. Failures pass through ErrorOutput, which logs them, hands
 * them to OutputErrorReport for printing, storing or mail, and copies the error code into
 * mintResult. The SysInfo property must be set before BatchStart, because every step reads
 * mSysInfo.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>バッチ処理を行う</summary>
    internal class BatchProcess
    {
        /// <summary>装置内部情報</summary>
        private SysInfo     mSysInfo;

        /// <summary>終了値</summary>
        private int         mintResult;

        /// <summary>
        /// 内部情報プロパティ設定
        /// </summary>
        internal SysInfo SysInfo
        {
            // Must be assigned before BatchStart. Every check, log write and report reads
            // mSysInfo, and nothing else in this class sets it.
            set { mSysInfo = value; }
        }
        /// <summary>
        /// 終了値プロパティ取得
        /// </summary>
        internal int Result
        {
            // Read after BatchStart returns. It holds 0 unless ErrorOutput or the catch block
            // wrote an error code into it.
            get { return mintResult; }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        internal BatchProcess() {}

        /// <summary>
        /// バッチ暗号、バッチ復号を行う
        /// </summary>
        /// <param name="comLine">コマンド情報</param>
        internal void BatchStart(CommandLine comLine)
        {
            // Runs the whole batch and leaves its exit code in mintResult: 0 on success, the error
            // code of the failing step otherwise, and 99 for an unexpected exception.
            ProcResult            result   = new ProcResult();
            // Only the object for the chosen direction is created in a run, so the other stays
            // null. The skip test after a successful encryption relies on encrypt having been set
            // on that path.
            Encryption            encrypt  = null;
            Decryption            decrypt  = null;
            // strW holds the temporary file name in the .s7z branch, strTemp the full temporary
            // path in both zip branches, and strExt the extension of a single input file.
            string                strW     = string.Empty;
            string                strTemp  = string.Empty;
            string                strExt   = string.Empty;
            // The lists are built only for folder input or the zip path and stay null otherwise,
            // which is why finally tests them before clearing.
            List<string>          insFile  = null;
            List<string>          insDir   = null;
            StringBuilder         insExt   = null;
            bool                  blnUpdate = false;

            try
            {
                // Reset first so a reused instance never reports the code of an earlier run.
                mintResult = 0; 

                // RecodeFlg selects decryption for the whole run. ZipFlg is read only when
                // encrypting; on decryption the zip case is chosen by the file extension instead.
                if (comLine.RecodeFlg)
                {
                    // バッチ復号
                    mSysInfo.TrcLog.WriteLog("バッチ復号を開始します。");
                }
                else
                {
                    // バッチ暗号
                    if (comLine.ZipFlg)
                    {
                        mSysInfo.TrcLog.WriteLog("バッチ暗号（ZIP圧縮込み）を開始します。");
                    }
                    else
                    {
                        mSysInfo.TrcLog.WriteLog("バッチ暗号を開始します。");
                    }
                }

                // パラメータチェック
                result = this.CheckParam(comLine);
                // Each check returns early on AbNormal, so later steps can assume that earlier
                // ones passed. The trailing-separator index below needs a non-empty InputFile, and
                // the int.Parse in GetKeyData needs a numeric KeyNo.
                if (result.RetValue == ProcResult.EResult.AbNormal)
                {
                    // 致命的なエラーあり、終了
                    this.ErrorOutput(comLine, result);
                    // ErrorOutput copies ErrorInfo.ErrorCode into mintResult, so each early exit
                    // leaves that step's code as the exit code. For example, a bad parameter gives
                    // 2.
                    return;
                }

                // 入力対象チェック
                result = this.CheckInputPath(comLine.InputFile, true);
                if (result.RetValue == ProcResult.EResult.AbNormal)
                {
                    // 致命的なエラーあり、終了
                    this.ErrorOutput(comLine, result);
                    return;
                }
                // 区切り文字で終わるフォルダ指定（隠しフォルダ）は、画面の暗号処理と同じく区切り文字を除く
                if (comLine.InputFile[comLine.InputFile.Length - 1] == Path.DirectorySeparatorChar)
                {
                    // Without this, Path.GetFileName of a path ending in a separator returns an
                    // empty string, and GetDirectoryName returns the folder itself. The zip temp
                    // name and the base passed to CreateZip would then be wrong. For example,
                    // "D:\data\" becomes "D:\data", which gives the temp name "data.tmp" and the
                    // base "D:\".
                    comLine.InputFile = comLine.InputFile.Remove(comLine.InputFile.Length - 1);
                }
                // 出力先チェック
                result = this.CheckOutputPath(comLine.OutputDir);
                // The output must already exist as a folder; nothing in this run creates it.
                if (result.RetValue == ProcResult.EResult.AbNormal)
                {
                    // 致命的なエラーあり、終了
                    this.ErrorOutput(comLine, result);
                    return;
                }

                // GetKeyData writes the decoded key into comLine.KeyData, which every coder call
                // below reads.
                result = this.GetKeyData(comLine);
                if (result.RetValue == ProcResult.EResult.AbNormal)
                {
                    // 致命的なエラーあり、終了
                    this.ErrorOutput(comLine, result);
                    // A missing or undecodable key ends the run here with exit code 3.
                    return;
                }

                // Copied into a local because every coder takes it by ref and may change it; the
                // flag on comLine itself is left as it was.
                blnUpdate = comLine.UpdateFlg;
                if (comLine.RecodeFlg)
                {
                    // 復号処理
                    decrypt = new Decryption(true);
                    // CheckInputPath has already confirmed that the path exists, so a path that is
                    // not a file is treated as a folder in the else branch.
                    if (File.Exists(comLine.InputFile))
                    {
                        // ファイルを指定している場合
                        strExt = Path.GetExtension(comLine.InputFile);
                        // The extension test ignores case, as the folder listing does.
                        if (strExt.Equals(".s7f", StringComparison.OrdinalIgnoreCase))
                        {
                            // 暗号ファイルを指定
                            result = decrypt.FileReCode(comLine.InputFile,
                                                        comLine.OutputDir,
                                                        comLine.KeyData,
                                                        false, ref blnUpdate);
                        }
                        else if (strExt.Equals(".s7z", StringComparison.OrdinalIgnoreCase))
                        {
                            // ZIP暗号ファイルを指定
                            strW = Path.GetFileName(comLine.InputFile);
                            // Replace acts on every occurrence in the file name, not only the
                            // trailing one. For example, "a.s7z.s7z" becomes "a.tmp.tmp".
                            strW = strW.Replace(".s7z",
                                                ".tmp");
                            // The temp path keeps the input's base name in TempDir. For example,
                            // "D:\in\a.s7z" gives TempDir + "\a.tmp". The decode writes there with
                            // the fourth argument true, unlike the .s7f branch, which decodes
                            // straight into OutputDir with false.
                            strTemp = mSysInfo.TempDir + Path.DirectorySeparatorChar + strW;
                            // A leftover temporary file from an earlier run is removed so the
                            // decode writes into a fresh file.
                            if (File.Exists(strTemp))
                            {
                                // テンポラリファイルが存在すると削除
                                File.Delete(strTemp);
                            }
                            // 復号
                            result  = decrypt.FileReCode(comLine.InputFile,
                                                         strTemp,
                                                         comLine.KeyData, true,
                                                         ref blnUpdate);
                            // Unzip runs only after a successful decode. On failure, result keeps
                            // the decode error, which reaches ErrorOutput in the final else below.
                            // blnUpdate is passed by ref to both calls, so any change made by the
                            // decode carries into the unzip.
                            if (result.RetValue == ProcResult.EResult.Normal)
                            {
                                // 解凍
                                result = decrypt.Unzip(strTemp,
                                                       comLine.OutputDir,
                                                       ref blnUpdate);
                            }
                            // The temporary file is removed whether the decode or unzip succeeded
                            // or failed, so the plain zip never stays in the temp folder.
                            if (File.Exists(strTemp))
                            {
                                // テンポラリファイルが存在すると削除
                                File.Delete(strTemp);
                            }
                        }
                        else
                        {
                            // 暗号ファイル以外を指定
                            result.RetValue = ProcResult.EResult.AbNormal;
                            // This AbNormal result falls through to the final else. There
                            // ErrorOutput sets the exit code to FileNotKeyFormat.
                            result.ErrorInfo = new ErrorInfo("バッチ復号処理",
                                                             "指定されたファイルは暗号ファイルではありません。",
                                                             comLine.InputFile, comLine.OutputDir, (int)MsgCode.FileNotKeyFormat);
                        }
                    }
                    else
                    {
                        // ディレクトリを指定している場合
                        // ファイルの処理対象リストを作る
                        insFile = new List<string>();
                        insDir  = new List<string>();
                        insExt  = new StringBuilder();
                        // The two patterns are joined with ";" because GetFileList takes them as a
                        // single string.
                        insExt.Append("*.s7f");
                        insExt.Append(";");
                        insExt.Append("*.s7z");
                        // result is passed by ref so the listing can mark it AbNormal, which is
                        // tested next. The same two lists then go to DirReCode.
                        FileUtils.GetFileList(mSysInfo, comLine.InputFile, insExt.ToString(),
                                              insFile, insDir, ref result);
                        // Only AbNormal stops the run here; any other outcome of the listing goes
                        // on to DirReCode.
                        if (result.RetValue == ProcResult.EResult.AbNormal)
                        {
                            // 致命的なエラーあり、終了
                            this.ErrorOutput(comLine, result);
                            return;
                        }
                        // DirReCode is given TempDir as well, while the single-file branch above
                        // builds its own temporary path.
                        result = decrypt.DirReCode(comLine.InputFile, insFile, insDir,
                                                   comLine.OutputDir, mSysInfo.TempDir,
                                                   comLine.KeyData, ref blnUpdate);
                    }
                }
                else
                {
                    // 暗号処理
                    encrypt = new Encryption(true);
                    // With ZipFlg, the whole input, file or folder, is packed into one zip in
                    // TempDir, and that single file is encrypted. Without it, the input goes to
                    // FileCode or DirCode directly.
                    if (comLine.ZipFlg)
                    {
                        // ZIP暗号を掛ける
                        strTemp = mSysInfo.TempDir + Path.DirectorySeparatorChar
                                + Path.GetFileName(comLine.InputFile) +
                                ".tmp";
                        // The name is built the same way for a file or a folder. For example,
                        // "D:\in\data" gives TempDir + "\data.tmp".
                        if (File.Exists(strTemp))
                        {
                            // テンポラリファイルが存在すると削除
                            File.Delete(strTemp);
                        }
                        // 圧縮対象リストを作る
                        insFile = new List<string>();
                        insDir  = new List<string>();
                        // A single file is zipped alone with an empty folder list, while a folder
                        // contributes its full "*" listing.
                        if (File.Exists(comLine.InputFile))
                        {
                            // 対象がファイルのとき
                            insFile.Add(comLine.InputFile);
                        }
                        else
                        {
                            // 対象がディレクトリのとき
                            FileUtils.GetFileList(mSysInfo, comLine.InputFile, "*",
                                                  insFile, insDir, ref result);
                            if (result.RetValue == ProcResult.EResult.AbNormal)
                            {
                                // 致命的なエラーあり、終了
                                this.ErrorOutput(comLine, result);
                                return;
                            }
                        }
                        // 圧縮
                        result = encrypt.CreateZip(Path.GetDirectoryName(comLine.InputFile),
                                                   insFile, insDir, strTemp,
                                                   comLine.CompMode);
                        // CreateZip gets the input's parent as its base, for example "D:\in" for
                        // "D:\in\data". FileCode runs only if the zip was made, and it encrypts
                        // strTemp into OutputDir with the fourth argument true.
                        if (result.RetValue == ProcResult.EResult.Normal)
                        {
                            // 暗号
                            result = encrypt.FileCode(strTemp,
                                                      comLine.OutputDir,
                                                      comLine.KeyData, true, ref blnUpdate);
                        }
                        // Deleted whether compression or encryption succeeded or failed, so the
                        // unencrypted zip is never left behind.
                        if (File.Exists(strTemp))
                        {
                            // テンポラリファイルが存在すると削除
                            File.Delete(strTemp);
                        }
                    }
                    else
                    {
                        // ZIP暗号なしで暗号をかける
                        if (File.Exists(comLine.InputFile))
                        {
                            // ファイルを指定している場合
                            result = encrypt.FileCode(comLine.InputFile, comLine.OutputDir,
                                                      comLine.KeyData, false, ref blnUpdate);
                        }
                        else
                        {
                            // ディレクトリを指定している場合
                            // ファイルの処理対象リストを作る
                            insFile = new List<string>();
                            insDir  = new List<string>();
                            // The folder is listed with "*" here, the same as in the zip path, but
                            // the listing goes to DirCode rather than into a zip.
                            FileUtils.GetFileList(mSysInfo, comLine.InputFile, "*",
                                                  insFile, insDir, ref result);
                            if (result.RetValue == ProcResult.EResult.AbNormal)
                            {
                                // 致命的なエラーあり、終了
                                this.ErrorOutput(comLine, result);
                                return;
                            }
                            result = encrypt.DirCode(comLine.InputFile, insFile, insDir,
                                                     comLine.OutputDir, comLine.KeyData,
                                                     ref blnUpdate);
                        }
                    }
                }
                // The input is deleted only after a successful run. For encryption this also
                // requires that no file was skipped, so sources that failed to encrypt are never
                // deleted.
                if (result.RetValue == ProcResult.EResult.Normal && comLine.RecodeFlg)
                {
                    // バッチ復号、正常終了
                    if (comLine.DeleteFlg)
                    {
                        // バッチ後削除
                        if (File.Exists(comLine.InputFile))
                        {
                            // ファイルを指定したとき
                            File.SetAttributes(comLine.InputFile, FileAttributes.Normal);
                            // File.Delete throws on a read-only file, so the attributes are reset
                            // to Normal first.
                            File.Delete(comLine.InputFile);
                        }
                        else
                        {
                            // ディレクトリを指定したとき
                            FileUtils.DeleteFileAll(comLine.InputFile, false);
                        }
                    }
                    mSysInfo.TrcLog.WriteLog("バッチ復号が正常に終了しました。");
                }
                else if (result.RetValue == ProcResult.EResult.Normal && !comLine.RecodeFlg)
                {
                    // バッチ暗号、正常終了
                    if (encrypt.SkipFile.Count == 0)
                    {
                        // 暗号不正ファイルなし
                        if (comLine.DeleteFlg)
                        {
                            // バッチ後削除
                            if (File.Exists(comLine.InputFile))
                            {
                                // ファイルを指定したとき
                                File.SetAttributes(comLine.InputFile, FileAttributes.Normal);
                                // This uses the same reset-then-delete order as the decode branch,
                                // and it is reached only when SkipFile is empty.
                                File.Delete(comLine.InputFile);
                            }
                            else
                            {
                                // ディレクトリを指定したとき
                                FileUtils.DeleteFileAll(comLine.InputFile, false);
                            }
                        }
                        // The trace message names the zip variant, so the log shows which kind of
                        // encryption finished.
                        if (comLine.ZipFlg)
                        {
                            mSysInfo.TrcLog.WriteLog("バッチ暗号（ZIP圧縮込み）が正常に終了しました。");
                        }
                        else
                        {
                            mSysInfo.TrcLog.WriteLog("バッチ暗号が正常に終了しました。");
                        }
                    }
                    else
                    {
                        // 暗号不正ファイルあり
                        if (comLine.ZipFlg)
                        {
                            // ZIP暗号
                            mSysInfo.TrcLog.WriteLog("バッチ暗号（ZIP圧縮込み）が終了しましたが、スキップしたファイルが存在します。");
                        }
                        else
                        {
                            // 暗号
                            mSysInfo.TrcLog.WriteLog("バッチ暗号が終了しましたが、スキップしたファイルが存在します。");
                        }
                        // When files are skipped the result stays Normal and mintResult stays 0,
                        // but the skipped paths are still logged and reported.
                        result.ErrorInfo = new ErrorInfo("バッチ暗号処理",
                                                         "ファイルアクセス中にエラーとなりました。",
                                                         encrypt.SkipFile.ToArray(),
                                                         null, (int)MsgCode.FileAccessErr);
                        // ErrorOutput is not called here, so ErrorPool is left as the ErrorInfo
                        // constructor set it, and mintResult keeps 0.
                        mSysInfo.ErrLog.WriteLog(result.ErrorInfo);
                        // The skipped-file report goes through the same print, store and mail
                        // settings as an error, but without the trace message that ErrorOutput
                        // would write.
                        this.OutputErrorReport(result.ErrorInfo);
                    }
                }
                else
                {
                    // バッチ復号／暗号、エラー終了
                    this.ErrorOutput(comLine, result);
                }
            }
            catch(Exception e)
            {
                // Inner try: a failure while reporting must not escape BatchStart. mintResult is
                // set to 99 first so the exit code holds even if ErrorOutput then throws.
                try
                {
                    mintResult = (int)MsgCode.SystemOtherErr;
                    result.RetValue = ProcResult.EResult.AbNormal;
                    result.ErrorInfo = new ErrorInfo("バッチ処理",
                                                     e.Message, comLine.InputFile,
                                                     comLine.OutputDir, (int)MsgCode.SystemOtherErr);
                    // If ErrorOutput completes, it writes mintResult again from this ErrorInfo,
                    // which carries the same SystemOtherErr code.
                    this.ErrorOutput(comLine, result);
                }
                catch{}
            }
            finally
            {
                // Runs on every return path, including the early exits on AbNormal.
                if (insFile != null)
                {
                    // Clearing and dropping the references only releases the lists; it does not
                    // affect result or the exit code.
                    insFile.Clear();
                    insFile = null;
                }
                if (insDir != null)
                {
                    insDir.Clear();
                    insDir = null;
                }
                if (insExt != null)
                {
                    insExt = null;
                }
                if (encrypt != null) { encrypt = null; }
                if (decrypt != null) { decrypt = null; }
            }
        }

        /// <summary>
        /// 指定されたパラメタをチェック
        /// </summary>
        /// <param name="comLine">チェックするパラメタ</param>
        private ProcResult CheckParam(CommandLine comLine)
        {
            // Checks every rule before returning, so a single AbNormal result with code 2 covers any
            // combination of missing or bad parameters.
            ProcResult  result      = new ProcResult();             // 戻り値
            // Starts true and is only ever set to false, so any failed rule makes the final result
            // AbNormal.
            bool        blnCheck    = true;                         // パラメタチェックのエラーフラグ
            // Stays 0 when parsing fails, but it is compared only after a successful parse.
            int         intCheck    = 0;                            // キー番号チェック用

            // When fixed keys are disabled, a decode request on the command line is rejected
            // before any other check.
            if (comLine.RecodeFlg && mSysInfo.BatKeyUse == false)
            {
                // 固定キー無効の場合に復号用のパラメタが指定されていたら禁止（ドラッグ用のパラメタは除く）
                result.RetValue = ProcResult.EResult.AbNormal;
                result.ErrorInfo = new ErrorInfo("パラメータチェック処理",
                                                 "パラメータが不正です（復号パラメータが指定されています）。",
                                                 string.Empty, string.Empty, 2);
                // This code 2 is shared with the general parameter error below, so the exit code
                // alone does not tell these cases apart; only the message differs.
                return result;
            }
            // 入力ディレクトリ・ファイルは必須パラメタ
            if (string.IsNullOrEmpty(comLine.InputFile))
            {
                blnCheck = false;
            }
            // 出力ディレクトリは必須パラメタ
            if (string.IsNullOrEmpty(comLine.OutputDir))
            {
                blnCheck = false;
            }
            // 設定キー番号は必須パラメタ
            if (string.IsNullOrEmpty(comLine.KeyNo))
            {
                // An empty KeyNo also fails the TryParse below. Both set the same flag, so the
                // outcome is the same.
                blnCheck = false;
            }
            // 設定キー番号のチェック
            if (int.TryParse(comLine.KeyNo, out intCheck))
            {
                // Key numbers are accepted only from 1 to 99. "0", "100" and non-numeric text are
                // all rejected.
                if (intCheck < 1 ||
                    intCheck > SysConst.cKeyNum)
                {
                    // int.TryParse uses the default integer style, so surrounding spaces and a
                    // leading sign are accepted. For example, " +5" parses to 5 and passes, while
                    // "-3" parses but fails the lower bound.
                    blnCheck = false;
                }
            }
            else
            {
                // Non-numeric text, empty text and numbers beyond the int range all make TryParse
                // return false and end up here.
                blnCheck = false;
            }
            if (blnCheck == false)
            {
                // Only one ErrorInfo is built, and it does not name which parameter failed.
                result.RetValue = ProcResult.EResult.AbNormal;
                result.ErrorInfo = new ErrorInfo("パラメータチェック処理",
                                                 "パラメータが不正です。",
                                                 string.Empty, string.Empty, 2);
            }

            // When every rule passes, result is returned untouched. BatchStart tests it only
            // against AbNormal.
            return result;
        }

        /// <summary>
        /// 入力を対象としたフォルダ・ファイルの状態をチェックします。
        /// </summary>
        /// <param name="strInputFile">入力対象</param>
        /// <param name="blnRoot">ルートディレクトリの指定可否</param>
        /// <returns>チェック結果</returns>
        private ProcResult CheckInputPath(string strInputFile, bool blnRoot)
        {
            // blnRoot true also rejects a folder whose whole tree holds no files.
            ProcResult result       = new ProcResult(); // 戻り値
            string strParent        = string.Empty;     // 親ディレクトリ

            // パスの長さチェック
            if (strInputFile.Length > 256)
            {
                // ファイル・フォルダのパスの長さが許容範囲を超えているとき
                result.RetValue = ProcResult.EResult.AbNormal;
                // A path of exactly 256 characters still passes; 257 is rejected. The path goes
                // into the input slot of ErrorInfo.
                result.ErrorInfo = new ErrorInfo("対象チェック処理",
                                                 "パスの長さが許容範囲を超えている為、処理を行う事ができません。",
                                                 strInputFile, string.Empty, (int)MsgCode.RangeOver);
                return result;
            }
            // ファイル・フォルダの存在チェック
            if (File.Exists(strInputFile) == false && Directory.Exists(strInputFile) == false)
            {
                // ファイル・フォルダが存在しないとき
                result.RetValue = ProcResult.EResult.AbNormal;
                result.ErrorInfo = new ErrorInfo("対象チェック処理",
                                                 "指定されたファイル・フォルダが存在しない為、処理を中断致しました。",
                                                 strInputFile, string.Empty, (int)MsgCode.FolderNotExist);
                return result;
            }
            // 入力対象にファイルがいるかのチェック
            if (Directory.Exists(strInputFile))
            {
                // The search covers all subfolders. A folder that holds only empty subfolders is
                // rejected, while one file anywhere below it is enough to pass. With blnRoot
                // false, this test is skipped.
                if (blnRoot && Directory.GetFiles(strInputFile, "*",
                                                  SearchOption.AllDirectories).Length == 0)
                {
                    // ファイルがいないとき、致命的なエラー
                    result.RetValue = ProcResult.EResult.AbNormal;
                    result.ErrorInfo = new ErrorInfo("対象チェック処理",
                                                     "指定パスのフォルダ内に、ファイルが存在しません。",
                                                     strInputFile, string.Empty, 23);
                    return result;
                }
            }

            // 親のディレクトリを取得
            if (File.Exists(strInputFile))
            {
                // ファイルの場合
                strParent = Path.GetDirectoryName(strInputFile);
            }
            else
            {
                // ディレクトリの場合
                strParent = strInputFile;
            }
            // 指定パスが処理禁止フォルダかをチェック
            foreach (string strTaboo in mSysInfo.TabooDir)
            {
                // A file is judged by its containing folder and a folder by itself. The match is a
                // substring test that ignores case, so an entry also matches any longer path that
                // contains it.
                if (strParent.IndexOf(strTaboo,
                                      StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    // 指定パスに処理禁止フォルダを含んでいるとき
                    result.RetValue = ProcResult.EResult.AbNormal;
                    result.ErrorInfo = new ErrorInfo("対象チェック処理",
                                                     "指定パスに処理禁止フォルダを含んでいる為、処理を行うことができません。",
                                                     strInputFile, string.Empty, (int)MsgCode.HiddenDirPath);
                    return result;
                }
            }
            // ネットワークの共有フォルダの指定でないことをチェック
            if (!string.IsNullOrEmpty(mSysInfo.NetShortcuts)
                && strParent.IndexOf(mSysInfo.NetShortcuts,
                                     StringComparison.InvariantCultureIgnoreCase) != -1)
            {
                // ネットワーク上の共有フォルダのとき
                result.RetValue = ProcResult.EResult.AbNormal;
                // The empty-string guard above matters because IndexOf with an empty string
                // returns 0, which would reject every path.
                result.ErrorInfo = new ErrorInfo("対象チェック処理",
                                                 "ネットワーク上の共有フォルダは指定できません。",
                                                 strInputFile, string.Empty, (int)MsgCode.SharedPath);
                return result;
            }

            // Reaching here means every check passed, and result is returned as it was
            // constructed.
            return result;
        }

        /// <summary>
        /// 出力先を対象としてフォルダの状態をチェック
        /// </summary>
        /// <param name="strOutputDir">出力先対象</param>
        /// <returns>チェック結果</returns>
        private ProcResult CheckOutputPath(string strOutputDir)
        {
            // Follows the same order as CheckInputPath, but it accepts only an existing folder,
            // skips the file-count test, and tests the output path itself rather than a parent.
            ProcResult result = new ProcResult();   // 戻り値

            // パスの長さチェック
            if (strOutputDir.Length > 256)
            {
                // ファイル・フォルダのパスの長さが許容範囲を超えているとき
                result.RetValue = ProcResult.EResult.AbNormal;
                // As for the input, a length of 256 passes and 257 fails. Here the path goes into
                // the output slot of ErrorInfo instead of the input slot.
                result.ErrorInfo = new ErrorInfo("出力先チェック処理",
                                                 "パスの長さが許容範囲を超えている為、処理を行う事ができません。",
                                                 string.Empty, strOutputDir, (int)MsgCode.RangeOver);
                return result;
            }
            // ディレクトリの存在チェック
            if (Directory.Exists(strOutputDir) == false)
            {
                // フォルダが存在しないとき
                result.RetValue = ProcResult.EResult.AbNormal;
                result.ErrorInfo = new ErrorInfo("出力先チェック処理",
                                                 "指定されたファイル・フォルダが存在しない為、処理を中断致しました。",
                                                 string.Empty, strOutputDir, (int)MsgCode.FolderNotExist);
                return result;
            }
            // 指定パスが処理禁止フォルダかをチェック
            foreach (string taboo in mSysInfo.TabooDir)
            {
                // Only the path is lowered, so this match depends on the TabooDir entries already
                // being lower case. The input check instead compares ignoring case.
                if (strOutputDir.ToLower().IndexOf(taboo) != -1)
                {
                    // 指定パスに処理禁止フォルダを含んでいるとき
                    result.RetValue = ProcResult.EResult.AbNormal;
                    result.ErrorInfo = new ErrorInfo("出力先チェック処理",
                                                     "指定パスに処理禁止フォルダを含んでいる為、処理を行うことができません。",
                                                     string.Empty, strOutputDir, (int)MsgCode.HiddenDirPath);
                    return result;
                }
            }
            // ネットワークの共有フォルダの指定でないことをチェック
            if (!string.IsNullOrEmpty(mSysInfo.NetShortcuts)
                && strOutputDir.ToLower().IndexOf(mSysInfo.NetShortcuts.ToLower()) != -1)
            {
                // ネットワーク上の共有フォルダのとき
                result.RetValue = ProcResult.EResult.AbNormal;
                // Both sides are lowered here, so this match ignores case. The empty guard again
                // stops IndexOf("") from matching every path.
                result.ErrorInfo = new ErrorInfo("出力先チェック処理",
                                                 "ネットワーク上の共有フォルダは指定できません。",
                                                 string.Empty, strOutputDir, (int)MsgCode.SharedPath);
                return result;
            }

            return result;
        }

        /// <summary>
        /// 指定された設定キー番号のキーを取得する。
        /// </summary>
        /// <param name="comLine">コマンドラインの情報</param>
        /// <returns>取得処理結果</returns>
        private ProcResult GetKeyData(CommandLine comLine)
        {
            ProcResult  result  = new ProcResult(); // 戻り値
            bool        blnFlg  = true;             // 処理続行フラグ
            // Parse does not fail here, because BatchStart calls this method only after CheckParam
            // accepted KeyNo as a number in range.
            int         intKey  = int.Parse(comLine.KeyNo);
            string      strKey  = string.Empty;
            byte[]      arrKey  = null;
            string      strVal  = string.Empty;

            // Key 1 is read from the plain "DefaultKey" value and key n from "DefaultKeyn". For
            // example, key 5 reads "DefaultKey5".
            if (intKey == 1)
            {
                strKey = "DefaultKey";                     // デフォルト
            }
            else
            {
                strKey = "DefaultKey" + intKey.ToString(); // デフォルト設定1以降はキー名に番号付き
            }
            // The registry value is cast directly to byte[]. A value of another type throws, and
            // the catch in BatchStart turns that into the SystemOtherErr result.
            arrKey = (byte[])RegAcc.EntryGet(SysConst.EBaseKey.LOCAL_MACHINE,
                                             "SOFTWARE\\ZalsarixSoft\\Env", strKey, null);
            // If the value is missing or cannot be decoded, the same error with code 3 is
            // returned, and KeyData keeps its previous value.
            if (arrKey != null)
            {
                // 設定キーあり、復号する
                if (DataCode.GetRecodeByte(arrKey, "INOSKEY", ref strVal))
                {
                    // KeyData is written only when decoding succeeds, so comLine is changed only
                    // when a key is found.
                    comLine.KeyData = strVal;
                }
                else
                {
                    // キー取得不可
                    blnFlg = false;
                }
            }
            else
            {
                // キー取得不可
                blnFlg = false;
            }
            if (blnFlg == false)
            {
                result.RetValue = ProcResult.EResult.AbNormal;
                result.ErrorInfo = new ErrorInfo("設定キー取得処理",
                                                 "設定キーがありません。",
                                                 string.Empty, string.Empty, 3);
            }

            // On success, result is returned untouched, and BatchStart goes on to the coder calls.
            return result;
        }

        /// <summary>
        /// エラー終了時の処理
        /// </summary>
        /// <param name="comLine">コマンド情報</param>
        /// <param name="result">処理結果</param>
        private void ErrorOutput(CommandLine comLine, ProcResult result)
        {
            // エラーログの蓄積設定を見てエラーフラグの設定
            if (mSysInfo.ErrOut && mSysInfo.ErrOutEveryTime == false)
            {
                // オペレータログに内部蓄積、一時ファイルにも内部蓄積
                result.ErrorInfo.ErrorPool = true;
            }
            else
            {
                // 外部ファイルにも出力
                result.ErrorInfo.ErrorPool = false;
            }

            // エラーログ出力
            mSysInfo.ErrLog.WriteLog(result.ErrorInfo);
            // 操作ログ出力
            if (mSysInfo.ErrOut)
            {
                // ｴﾗｰ報告書蓄積あり
                if (comLine.RecodeFlg && mSysInfo.ErrOutEveryTime)
                {
                    // 処理名：バッチ復号
                    mSysInfo.TrcLog.WriteLog("バッチ復号が異常終了しました。");
                }
                else if (comLine.RecodeFlg && mSysInfo.ErrOutEveryTime == false)
                {
                    // 処理名：バッチ復号(内部蓄積)
                    mSysInfo.TrcLog.WriteLog("バッチ復号が異常終了しました。" +
                                             "(ｴﾗｰ報告書は内部へ蓄積)");
                }
                else if (comLine.RecodeFlg == false && comLine.ZipFlg &&
                         mSysInfo.ErrOutEveryTime)
                {
                    // 処理名：バッチ暗号,ZIP圧縮込み
                    mSysInfo.TrcLog.WriteLog("バッチ暗号（ZIP圧縮込み）が異常終了しました。");
                }
                else if (comLine.RecodeFlg == false && comLine.ZipFlg &&
                         mSysInfo.ErrOutEveryTime == false)
                {
                    // 処理名：バッチ暗号,ZIP圧縮込み(内部蓄積)
                    mSysInfo.TrcLog.WriteLog("バッチ暗号（ZIP圧縮込み）が異常終了しました。" +
                                             "(ｴﾗｰ報告書は内部へ蓄積)");
                }
                else if (comLine.RecodeFlg == false && comLine.ZipFlg == false &&
                         mSysInfo.ErrOutEveryTime)
                {
                    // 処理名：バッチ暗号
                    mSysInfo.TrcLog.WriteLog("バッチ暗号が異常終了しました。");
                }
                else
                {
                    // 処理名：バッチ暗号(内部蓄積)
                    mSysInfo.TrcLog.WriteLog("バッチ暗号が異常終了しました。" +
                                             "(ｴﾗｰ報告書は内部へ蓄積)");
                }
            }
            else
            {
                // ｴﾗｰ報告書蓄積なし
                if (comLine.RecodeFlg)
                {
                    // 処理名：バッチ復号
                    mSysInfo.TrcLog.WriteLog("バッチ復号が異常終了しました。");
                }
                else if (comLine.RecodeFlg == false && comLine.ZipFlg)
                {
                    // 処理名：バッチ暗号,ZIP圧縮込み
                    mSysInfo.TrcLog.WriteLog("バッチ暗号（ZIP圧縮込み）が異常終了しました。");
                }
                else
                {
                    // 処理名：バッチ暗号
                    mSysInfo.TrcLog.WriteLog("バッチ暗号が異常終了しました。");
                }
            }
            // エラー報告書出力
            this.OutputErrorReport(result.ErrorInfo);
            // 戻り値を設定
            mintResult = result.ErrorInfo.ErrorCode;
        }

        /// <summary>
        /// もろもろの事情を考慮して、エラー出力を振り分ける
        /// </summary>
        /// <param name="errInfo">出力するエラー情報</param>
        private void OutputErrorReport(ErrorInfo errInfo)
        {
            // Report output and mail are independent, so one error may be both printed or stored
            // and also mailed.
            if (mSysInfo.ErrOut)
            {
                // エラー報告書出力許可
                using (ErrorReport rep = new ErrorReport())
                {
                    // ErrOutEveryTime chooses between printing each report to OutputPrinter at
                    // once and appending it to ErrListFile. The ErrorReport is disposed in either
                    // case by the using block.
                    if (mSysInfo.ErrOutEveryTime)
                    {
                        // 毎回出力する
                        rep.PrintReport(errInfo, mSysInfo.OutputPrinter);
                    }
                    else
                    {
                        // 一時ファイルに蓄積する
                        rep.SaveTmpFile(mSysInfo.ErrListFile, errInfo);
                    }
                }
            }
            // Mail is sent whenever SendMail is set, even when ErrOut is off and no report is
            // printed or stored.
            if (mSysInfo.SendMail)
            {
                // メール送信許可
                using (ErrorMail mail = new ErrorMail(mSysInfo))
                {
                    // The ErrorMail is built from mSysInfo and disposed by the using block after
                    // Send returns.
                    mail.Send(errInfo, false);
                }
            }
        }
    }
}
