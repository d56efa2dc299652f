/*
 * Decrypts files written in the program's encrypted format, one at a time or across a folder tree,
 * and unpacks folder archives once they are decrypted. DirReCode walks a list of encrypted files.
 * It sends ".s7f" files to FileReCode with a folder as the target, and other files to FileReCode
 * with a temp file as the target, followed by Unzip. Empty folders are recreated at the end.
 * FileReCode checks the common header's kind and version, checks the key against the file header,
 * settles overwrite conflicts, and streams the body through DataCode.GetRecodeByte in chunks of at
 * most 1 MiB. Outside batch mode, ProgStart must run first, because all three methods update the
 * shared progress form and add to the skip list that ProgStart creates; ProgDispose closes the
 * form afterwards. The ref flag blnUpdate is passed through every call of a run, so an
 * overwrite-all choice made once carries over to every later file and archive entry.
 */
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// 復号処理クラス
    /// </summary>
    class Decryption
    {
        /// <summary>
        /// Set once by the constructor and never changed. When true, no dialog is shown and the
        /// progress form is never touched, and an existing output file is an error unless blnUpdate
        /// is already true.
        /// </summary>
        private bool mblnBatchMode;
        /// <summary>
        /// Created by ProgStart and released by ProgDispose. Every non-batch path uses it without a
        /// null check, so in interactive mode ProgStart must be called before FileReCode, DirReCode
        /// or Unzip.
        /// </summary>
        private frmProgress mfrmPrg;

        #region"コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="blnBatchMode">バッチ処理区分</param>
        internal Decryption(bool blnBatchMode)
        {
            // The mode stays fixed for the life of the object, and every later branch between
            // prompting and failing on an existing file reads this value.
            mblnBatchMode = blnBatchMode;
        }

        #endregion

        /// <summary>
        /// 進捗状況画面の表示
        /// </summary>
        /// <param name="intTotal">全体ファイル数</param>
        internal void ProgStart(Form frmParent, int intTotal)
        {
            //スキップファイル
            mlstSkipFile = new List<string>();

            // Show with an owner opens a modeless form that stays above its parent. This method
            // therefore returns at once, and the caller's decryption runs while the form is shown.
            mfrmPrg = new frmProgress();
            mfrmPrg.Show(frmParent);
            // prgTotal counts items, not bytes. FileReCode adds one per plain file, Unzip one per
            // archive, and DirReCode one per empty folder. intTotal should equal that item count
            // and must not be zero, because the total percentage divides by the Maximum.
            mfrmPrg.prgTotal.Maximum = intTotal;
            mfrmPrg.prgTotal.Value = 0;
            // The total label starts at 0 percent. It is recomputed from prgTotal.Value and
            // Maximum each time an item finishes.
            mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", 0);
            // Refresh and DoEvents let the new form paint before the long work runs on this same
            // UI thread.
            mfrmPrg.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// スキップファイルリスト
        /// </summary>
        private List<string> mlstSkipFile;

        /// <summary>
        /// スキップファイルリスト（上書き確認でスキップしたファイル）
        /// </summary>
        internal List<string> SkipFile { get { return mlstSkipFile; } }

        /// <summary>
        /// 進捗状況画面のクローズ
        /// </summary>
        internal void ProgDispose()
        {
            // A second call finds the field already null and does nothing, as does a call made
            // without ProgStart.
            if ((mfrmPrg != null))
            {
                mfrmPrg.Close();
                // Close hides the form and Dispose frees its window resources. Setting the field
                // to null afterwards keeps a later ProgDispose call from touching the disposed
                // form.
                mfrmPrg.Dispose();
                mfrmPrg = null;
            }
        }

        /// <summary>
        /// 復号処理１ファイル単位
        /// </summary>
        /// <param name="strInputFile">復号元フルパス</param>
        /// <param name="strOutput">復号先特定データ</param>
        /// <param name="strKey">暗号化キー</param>
        /// <param name="blnZip">ZIPファイル区分</param>
        internal ProcResult FileReCode(string strInputFile, string strOutput, string strKey, bool blnZip, ref bool blnUpdate)
        {
            // No field is set on the success path, so whatever a new ProcResult holds is what
            // callers receive when decryption finishes. Every failure path sets RetValue and
            // ErrorInfo before returning.
            ProcResult objRet = new ProcResult();
            string strFileName = string.Empty;
            string strOutputDir = string.Empty;
            string strOutputFile = string.Empty;
            string strUpdateFileName = string.Empty;
            byte[] bytBufRead = null;
            byte[] bytBufUnCode = null;
            Struct.COMMON_HEAD commonHead;
            Struct.COM_FILE_HEAD fileHead;
            byte[] bytWkData = null;
            FileInfo objInputFile = null;
            // Receives the decrypted form of the header's ConvChk bytes, which are compared
            // against the fixed key-check text below.
            byte[] bytWkBuf = null;
            try
            {

                // 出力先非のファイル名取得
                strFileName = Path.GetFileName(strInputFile);
                // In ZIP mode strOutput is already the full temp file path. Otherwise it is a
                // folder, and the output name is the input name with its ".s7f" extension removed.
                if ((blnZip))
                {
                    // The output folder is taken from the temp path, so the free-space check and
                    // error messages refer to the temp folder, not the final destination.
                    strOutputFile = strOutput;
                    strOutputDir = Path.GetDirectoryName(strOutput);
                }
                else
                {
                    // The last four characters of the input name are removed, whatever they are.
                    // For example, input "report.xlsx.s7f" with strOutput "D:\out" gives
                    // "D:\out\report.xlsx".
                    strOutputFile = strOutput + Path.DirectorySeparatorChar + strFileName.Remove(strFileName.Length - ".s7f".Length);
                    strOutputDir = strOutput;
                }

                // パスの長さの確認
                if ((strOutputFile.Length > 256))
                {
                    // エラー返却（パスの長さ）
                    objRet.RetValue = ProcResult.EResult.AbNormal;
                    // The limit applies to the length of the full output path string in
                    // characters. The error reports both the input file and the output folder, and
                    // nothing has been opened yet.
                    objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", strInputFile, strOutputDir, (int)MsgCode.RangeOver);
                    return objRet;
                }

                // 入力ファイルサイズの確認
                objInputFile = new FileInfo(strInputFile);

                // ファイルサイズの確認
                if ((objInputFile.Length < Struct.GetFileHeadSize()))
                {
                    // エラー返却（ファイルデータ不正）
                    objRet.RetValue = ProcResult.EResult.AbNormal;
                    // This first test uses only the file-header size, before the stream is opened.
                    // The stricter test below against both header sizes together runs once the
                    // length is read from the open stream.
                    objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "ファイルデータが不正の為、処理を中断致しました。", strInputFile, "", (int)MsgCode.FileNotKeyFormat);
                    return objRet;
                }

                // 復号ファイルの展開
                using (var objRead = new FileStream(strInputFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {

                    // lngWholeTotal is the full encrypted file length, headers included. It is
                    // also the basis for the file progress bar and its percentage.
                    long lngWholeTotal = 0;
                    int intBufSize = 0;
                    int intReadSize = 0;
                    long lngReadTotal = 0;
                    int intMemSize = 0;

                    // lngReadTotal starts at the full file length, and each header read subtracts
                    // from it. What remains after both headers is exactly the encrypted body
                    // handled by the loop below.
                    lngWholeTotal = objRead.Length;
                    intBufSize = 0;
                    intReadSize = 0;
                    lngReadTotal = lngWholeTotal;
                    intMemSize = 0;

                    // ファイルサイズ確認
                    if ((lngWholeTotal < (Struct.GetCommonHeadSize() + Struct.GetFileHeadSize())))
                    {
                        // エラー返却（ファイルデータ不正）
                        objRet.RetValue = ProcResult.EResult.AbNormal;
                        objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "ファイルデータが不正の為、処理を中断致しました。", strInputFile, "", (int)MsgCode.FileNotKeyFormat);
                        return objRet;
                    }

                    // レコードサイズ、ファイルヘッダサイズ分データ取得
                    intBufSize = Struct.GetCommonHeadSize();
                    // A fresh array of exactly the common-header size is given to the conversion,
                    // so the structure is built from those bytes alone.
                    bytWkData = new byte[intBufSize];
                    // The size checks above leave at least both headers' worth of bytes in the
                    // file, so this read and the file-header read that follows have data to fill
                    // their buffers.
                    intReadSize = objRead.Read(bytWkData, 0, intBufSize);
                    lngReadTotal = lngReadTotal - intReadSize;

                    // 共通ファイルヘッダへ変換
                    commonHead = Struct.ConvBytesToCommonHead(bytWkData);

                    // ファイルデータを判断
                    if (!"TNF".Equals(new string(commonHead.FileKind)))
                    {
                        // エラー返却（ファイルデータ不正）
                        objRet.RetValue = ProcResult.EResult.AbNormal;
                        // Reached when the header's kind characters, turned into a string, are not
                        // exactly "TNF". Folder archives also pass through here before Unzip, so
                        // every encrypted input must carry this kind in its outer header.
                        objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "ファイルデータが不正の為、処理を中断致しました。", strInputFile, "", (int)MsgCode.FileNotKeyFormat);
                        return objRet;
                    }

                    // バージョン整合性の確認
                    if ((commonHead.Ver[0] < 2))
                    {
                        // エラー返却（バージョン不一致）
                        objRet.RetValue = ProcResult.EResult.AbNormal;
                        // Only the first version byte is checked: a value below 2 sends the user
                        // to an older release, and 2 or above is accepted. This error passes a
                        // plain number as its code rather than a MsgCode member.
                        objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "旧バージョンで作られた暗号ファイルです。旧バージョンのセキュアセブンで復号して下さい。", strInputFile, "", 25);
                        return objRet;
                    }

                    // ファイルヘッダサイズ分データ取得
                    intBufSize = Struct.GetFileHeadSize();
                    // The second header is read right after the common header. Its size comes from
                    // the same GetFileHeadSize used in the size checks above.
                    bytWkData = new byte[intBufSize];
                    intReadSize = objRead.Read(bytWkData, 0, intBufSize);
                    // After this subtraction lngReadTotal is the length of the encrypted body
                    // alone, which the write loop consumes.
                    lngReadTotal = lngReadTotal - intReadSize;

                    // ファイルヘッダへ変換
                    fileHead = Struct.ConvBytesToFileHead(bytWkData);

                    // 暗号化キー確認
                    if ((DataCode.GetRecodeByte(fileHead.ConvChk, strKey, ref bytWkBuf) == true))
                    {
                        // The ConvChk field from the header, decrypted with the supplied key, must
                        // give this exact 12-byte ASCII text, trailing spaces included. A wrong
                        // key fails here, before any output file is opened or truncated.
                        if (!"ZALSARIX    ".Equals(System.Text.Encoding.ASCII.GetString(bytWkBuf)))
                        {
                            // エラー返却（キー不一致）
                            objRet.RetValue = ProcResult.EResult.AbNormal;
                            // The key-mismatch error carries no file paths. Because no output
                            // stream has been opened, an existing target file is left as it was.
                            objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "暗号キーが不一致の為、復号に失敗致しました。", "", "", 21);
                            return objRet;
                        }
                    }
                    else
                    {
                        // エラー返却（メモリ不足）
                        objRet.RetValue = ProcResult.EResult.AbNormal;
                        // A false result from GetRecodeByte on the key check is reported as a
                        // memory shortage, the same message the body loop uses when a chunk fails.
                        objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "メモリ不足です。", "", "", 11);
                        return objRet;
                    }

                    // In batch mode there is no prompt. An existing target is an error unless
                    // overwrite-all (blnUpdate) was already set by the caller.
                    if ((mblnBatchMode == true))
                    {

                        // 同一ファイルチェック
                        if (System.IO.File.Exists(strOutputFile) == true)
                        {
                            // blnUpdate is passed by ref. Once the user picks "overwrite all",
                            // later files and archive entries in the same run skip this prompt.
                            if ((blnUpdate == false))
                            {
                                // エラー返却（同一ファイルあり時の処理中断）
                                objRet.RetValue = ProcResult.EResult.AbNormal;
                                // Nothing has been written yet, so the existing target is left
                                // untouched. Batch mode has no skip or rename, and the only way
                                // past an existing file is blnUpdate set to true.
                                objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "出力先にファイルが存在する為、処理を中断しました。", strInputFile, strOutputDir, 16);
                                return objRet;
                            }
                        }

                    }
                    else
                    {

                        // 同一ファイルチェック
                        if (System.IO.File.Exists(strOutputFile) == true)
                        {
                            // When overwrite-all was chosen earlier, blnUpdate is true, the dialog
                            // is skipped, and the existing file is overwritten under its current
                            // name.
                            if ((blnUpdate == false))
                            {
                                // メッセ―ジ表示
                                using (frmUpdDialog objDialogUpdate = new frmUpdDialog("既にファイルが存在します。上書きしますか？", strOutputDir, strFileName.Remove(strFileName.Length - ".s7f".Length)))
                                {
                                    // ShowDialog is modal and blocks until the user picks an
                                    // action, so the input stream stays open and positioned just
                                    // after the headers while the dialog is up.
                                    objDialogUpdate.ShowDialog();
                                    // Rename and overwrite-all both take the file name from the
                                    // dialog; overwrite keeps the existing name. Skip returns
                                    // success, so a folder run carries on with the next file,
                                    // while Cancel stops the whole run.
                                    switch (objDialogUpdate.Result)
                                    {
                                        case SysConst.EMSG_Return.clsReNm:
                                            // ファイル名取得
                                            strUpdateFileName = objDialogUpdate.FileName;
                                            break;
                                        case SysConst.EMSG_Return.clsNo:
                                            // 同一ファイルあり時はスキップ
                                            mlstSkipFile.Add(strInputFile);
                                            // The skipped input path is recorded in the list
                                            // exposed by SkipFile. The caller sees Normal and can
                                            // report the skipped files after the run.
                                            objRet.RetValue = ProcResult.EResult.Normal;
                                            return objRet;
                                        case SysConst.EMSG_Return.clsUpdateAll:
                                            // ファイル名取得
                                            strUpdateFileName = objDialogUpdate.FileName;
                                            // Because blnUpdate is a ref parameter, this true
                                            // value goes back to the caller and on into every
                                            // later FileReCode and Unzip call of the same run.
                                            blnUpdate = true;
                                            break;
                                        case SysConst.EMSG_Return.clsCancel:
                                            // エラー返却（処理中止）
                                            objRet.RetValue = ProcResult.EResult.Stop;
                                            return objRet;
                                    }
                                }
                                // The target path is rebuilt from the dialog's name, so it must
                                // pass the length limit again.
                                strOutputFile = strOutputDir + Path.DirectorySeparatorChar + strUpdateFileName;

                                // パスの長さの確認
                                if ((strOutputFile.Length > 256))
                                {
                                    // エラー返却（フルパスチェック）
                                    objRet.RetValue = ProcResult.EResult.AbNormal;
                                    // The error reports the rebuilt path's folder. The input
                                    // stream is closed by its using block as this return leaves
                                    // it.
                                    objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", strInputFile, strOutputDir, (int)MsgCode.RangeOver);
                                    return objRet;
                                }
                            }
                        }

                    }

                    // 空き容量確認
                    if (FileUtils.GetFreeByte(strOutputDir) < (ulong)fileHead.DataSize)
                    {
                        // エラー返却
                        objRet.RetValue = ProcResult.EResult.AbNormal;
                        // Free space at the output folder, from FileUtils.GetFreeByte, is compared
                        // with the DataSize field of the file header cast to ulong, not with the
                        // encrypted file length.
                        objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "出力先の空き容量が不足しています。", "", strOutputDir, 18);
                        return objRet;
                    }

                    // 進捗状況画面の表示
                    if ((mblnBatchMode == false))
                    {
                        // A ProgressBar's Maximum is an int. Files over Int32.MaxValue bytes are
                        // tracked in whole megabytes instead, so a 5 GB file gives a maximum of
                        // about 5120 rather than an overflowing cast. The Value updates in the
                        // loop must use the same unit.
                        if ((lngWholeTotal > Int32.MaxValue))
                        {
                            // 1MBあたりの表示
                            mfrmPrg.prgFile.Maximum = (int)(lngWholeTotal / 1024 / 1024);
                        }
                        else
                        {
                            // In the byte-based case the Maximum equals the whole file length,
                            // headers included, so the Value set in the loop reaches exactly this
                            // number when lngReadTotal falls to zero.
                            mfrmPrg.prgFile.Maximum = (int)lngWholeTotal;
                        }
                        mfrmPrg.prgFile.Value = 0;

                        // The label shows the input file name, with its ".s7f" extension, followed
                        // by the percentage.
                        mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, 0);
                        Application.DoEvents();
                    }

                    // 所定のディレクトリに設定する時だけ可能な処理
                    if ((System.IO.File.Exists(strOutputFile)))
                    {
                        // Opening a read-only file with FileMode.Create fails with
                        // UnauthorizedAccessException, so an existing target's attributes are
                        // reset first. The header's own attributes are applied again after the
                        // data is written.
                        System.IO.File.SetAttributes(strOutputFile, System.IO.FileAttributes.Normal);
                    }

                    // 出力ファイルの作成
                    using (var objWrite = new FileStream(strOutputFile, FileMode.Create, FileAccess.Write))
                    {

                        // 復号ファイルの書き込み
                        while (lngReadTotal > 0)
                        {
                            // lngReadTotal is a long, so it is capped at Int32.MaxValue before the
                            // narrowing cast. Math.Min then limits each chunk to 1 MiB. For
                            // example, with 3,500,000 bytes left the chunks are 1048576, 1048576,
                            // 1048576 and 354272.
                            if ((lngReadTotal > Int32.MaxValue))
                            {
                                // Once capped, Math.Min below always chooses the 1 MiB limit, so
                                // the cap only serves to keep the cast from overflowing.
                                intMemSize = Int32.MaxValue;
                            }
                            else
                            {
                                intMemSize = (int)lngReadTotal;
                            }

                            // 使用メモリの設定
                            intBufSize = Math.Min(1048576, intMemSize);

                            // 復号ファイルの取得
                            if ((bytBufRead == null) || (bytBufRead.Length != intBufSize))
                            {
                                // The buffer is reused between passes and only reallocated when
                                // the chunk size changes, which happens at most on the first pass
                                // and on a shorter last chunk.
                                bytBufRead = new byte[intBufSize];
                            }
                            // Each chunk is handed to GetRecodeByte on its own. The whole of
                            // bytBufUnCode is written using its own Length rather than
                            // intReadSize.
                            intReadSize = objRead.Read(bytBufRead, 0, intBufSize);
                            // The EndOfStreamException thrown below derives from IOException, so
                            // it is caught by the IOException handler and reported with the
                            // file-access error code.
                            lngReadTotal = lngReadTotal - intReadSize;

                            // 読み込み中にファイルが短くなった場合は、読み込みエラー
                            if ((intReadSize != intBufSize)) { throw new EndOfStreamException("ファイルの読み込み中にファイルサイズが変わりました。"); }

                            // 復号
                            if (DataCode.GetRecodeByte(bytBufRead, strKey, ref bytBufUnCode) == true)
                            {
                                // 出力ファイルに書き込み
                                objWrite.Write(bytBufUnCode, 0, bytBufUnCode.Length);
                            }
                            else
                            {
                                // エラー返却（メモリ不足）
                                objRet.RetValue = ProcResult.EResult.AbNormal;
                                // Returning here leaves whatever was already written in the output
                                // file. The using blocks close both streams, and no timestamps or
                                // attributes are applied.
                                objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", "メモリ不足です。", "", "", 11);
                                return objRet;
                            }

                            // 進捗状況画面の表示
                            if ((mblnBatchMode == false))
                            {
                                // The Value must use the same unit as the Maximum chosen before
                                // the loop. With a 5 GB file both are in megabytes, so Value ends
                                // at the Maximum when lngReadTotal reaches zero.
                                if ((lngWholeTotal > Int32.MaxValue))
                                {
                                    // 1MBあたりの表示
                                    mfrmPrg.prgFile.Value = (int)((lngWholeTotal - lngReadTotal) / 1024 / 1024);
                                }
                                else
                                {
                                    mfrmPrg.prgFile.Value = (int)(lngWholeTotal - lngReadTotal);
                                }
                                // The percentage is worked out in long arithmetic before display.
                                // For example, 750000 of 1000000 bytes done gives 75.
                                // lngWholeTotal is at least the two header sizes here, so it is
                                // never zero.
                                mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, ((lngWholeTotal - lngReadTotal) * 100 / lngWholeTotal));
                                // プログレスバーのキャンセル確認
                                if ((mfrmPrg.ProcCancel == true))
                                {
                                    // メッセージ表示
                                    if ((MessageBox.Show("処理を中断してよろしいですか？", "セキュアセブン", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                                    {
                                        // 復号処理を中断する
                                        objRet.RetValue = ProcResult.EResult.Stop;
                                        // On a confirmed cancel, the partly written output file
                                        // stays where it is, and the header timestamps and
                                        // attributes are never applied to it.
                                        return objRet;
                                    }
                                    else
                                    {
                                        // 処理再開のためにフラグ設定する
                                        mfrmPrg.ProcCancel = false;
                                    }
                                }
                                // The loop runs on the UI thread, so DoEvents is what lets the
                                // form handle a Cancel click and set ProcCancel. Without it, the
                                // flag checked above could not change while a file is being
                                // decrypted.
                                Application.DoEvents();
                            }
                        }
                    }
                }

                // 作成日時、更新日時、属性を設定
                System.IO.File.SetCreationTime(strOutputFile, DateTime.FromFileTime(fileHead.FileCreTime));
                // FromFileTime reads the header values as Windows file times, 100-nanosecond
                // intervals since 1601 UTC, and converts them to local time before they are
                // applied.
                System.IO.File.SetLastWriteTime(strOutputFile, DateTime.FromFileTime(fileHead.FileUpdTime));
                // The attributes from the header are applied last, after the timestamps. This
                // restores flags such as read-only that were cleared before the output file was
                // opened.
                System.IO.File.SetAttributes(strOutputFile, (System.IO.FileAttributes)fileHead.FileAttr);

                // プログレスバー100％表示
                if ((mblnBatchMode == false))
                {
                    // Forces a full bar even when the loop never ran, which happens when the body
                    // is empty. In that case the bar was left at 0 after the headers were read.
                    mfrmPrg.prgFile.Value = mfrmPrg.prgFile.Maximum;
                    mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, 100);
                    // ZIPの場合は全体100％は解凍処理で行うのでここでは行わない
                    if ((blnZip == false))
                    {
                        // Each plain file counts as one item. For an archive, Unzip advances the
                        // total once, after all its entries have been unpacked.
                        mfrmPrg.prgTotal.Value = mfrmPrg.prgTotal.Value + 1;
                        // Integer percentage of finished items out of the total passed to
                        // ProgStart. For example, 3 of 8 shows 37. ProgStart must have been given
                        // a non-zero total.
                        mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", mfrmPrg.prgTotal.Value * 100 / mfrmPrg.prgTotal.Maximum);
                        Application.DoEvents();
                    }
                }

                // 復号処理終了
                return objRet;

            }
            catch (PathTooLongException exp)
            {
                // パスの長さエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // This handler must stay above the IOException one, because PathTooLongException
                // derives from IOException and C# rejects a catch for a derived type after its
                // base.
                objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", exp.Message, strInputFile, strOutputFile, (int)MsgCode.RangeOver);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
            catch (IOException exp)
            {
                // ファイルアクセスエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // This also handles the EndOfStreamException thrown when the file shrinks during
                // reading, and any failure to open or write either stream.
                objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", exp.Message, strInputFile, strOutputFile, (int)MsgCode.FileAccessErr);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
            catch (UnauthorizedAccessException exp)
            {
                // ファイルアクセスエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // Raised, for example, when the output folder or an existing protected target
                // cannot be written. The path reported is whatever strOutputFile held at that
                // moment.
                objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", exp.Message, strInputFile, strOutputFile, (int)MsgCode.FileAccessErr);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
            catch (Exception exp)
            {
                // 復号処理でエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // strOutputFile may still be empty if the exception occurred before the output
                // path was built. The original exception is kept in ErrorInfo.Ex.
                objRet.ErrorInfo = new ErrorInfo("ファイル復号処理", exp.Message, strInputFile, strOutputFile, (int)MsgCode.SystemOtherErr);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
            finally
            {
                // Only the local references are cleared here. The stream itself is closed by its
                // using block.
                if ((bytBufRead != null))
                {
                    bytBufRead = null;
                }
                if ((bytBufUnCode != null))
                {
                    bytBufUnCode = null;
                }
                if ((bytWkData != null))
                {
                    bytWkData = null;
                }
                if ((objInputFile != null))
                {
                    objInputFile = null;
                }
            }
        }

        /// <summary>
        /// 復号処理フォルダ単位
        /// </summary>
        /// <param name="strInputDir">復号元フォルダ</param>
        /// <param name="lstInputS7">復号元暗号化ファイル</param>
        /// <param name="lstEmptyDir">復号元空フォルダ</param>
        /// <param name="strOutputDir">復号先フォルダ</param>
        /// <param name="strTempDir">復号先テンポラリ（ZIP用）</param>
        /// <param name="strKey">暗号化キー</param>
        internal ProcResult DirReCode(string strInputDir, List<string> lstInputS7, List<string> lstEmptyDir, string strOutputDir, string strTempDir, string strKey, ref bool blnUpdate)
        {
            // If both lists are empty, neither loop runs and this new ProcResult is returned
            // unchanged.
            ProcResult objRet = new ProcResult();
            string strDirPath = string.Empty;
            string strOutputPath = string.Empty;
            string strZipFileName = string.Empty;
            string strTempFile = string.Empty;

            try
            {

                // 暗号化ファイルの復号
                for (int i = 0; i < lstInputS7.Count; i++)
                {
                    // Only ".s7f" files are decrypted straight into place. Every other listed file
                    // is treated as an ".s7z" folder archive: it is decrypted to a temp file and
                    // then unpacked.
                    if (Path.GetExtension(lstInputS7[i]).Equals(".s7f", StringComparison.OrdinalIgnoreCase))
                    {
                        // 対象ファイルパス取得
                        strDirPath = Path.GetDirectoryName(lstInputS7[i]);
                        // 出力パス取得
                        strOutputPath = strDirPath.Replace(strInputDir, strOutputDir);

                        // 出力フォルダの存在確認
                        if ((strOutputPath.Length > 256))
                        {
                            // エラー返却（パスの長さ）
                            objRet.RetValue = ProcResult.EResult.AbNormal;
                            // strOutputPath is the file's folder with the input root replaced by
                            // the output root. For example, "C:\in\a\b" under root "C:\in" with
                            // target "D:\out" becomes "D:\out\a\b". FileReCode later checks the
                            // full file path against the same limit.
                            objRet.ErrorInfo = new ErrorInfo("フォルダ復号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", "", strOutputPath, (int)MsgCode.RangeOver);
                            return objRet;
                        }

                        // 出力フォルダの存在確認
                        if (!System.IO.Directory.Exists(strOutputPath))
                        {
                            // フォルダの作成
                            try
                            {
                                // CreateDirectory also creates any missing parent folders. Only
                                // the deepest folder receives the source folder's attributes.
                                System.IO.Directory.CreateDirectory(strOutputPath);
                                // The new output folder copies the attributes of its source
                                // folder.
                                System.IO.File.SetAttributes(strOutputPath, System.IO.File.GetAttributes(strDirPath));
                            }
                            catch
                            {
                                // エラー返却（フォルダ作成エラー）
                                objRet.RetValue = ProcResult.EResult.AbNormal;
                                // A failure either to create the folder or to copy its attributes
                                // ends in this same error, code 13, without the underlying
                                // exception.
                                objRet.ErrorInfo = new ErrorInfo("フォルダ復号処理", "フォルダの作成に失敗しました。", "", strOutputPath, 13);
                                return objRet;
                            }
                        }

                        // 暗号化ファイルの復号
                        objRet = FileReCode(lstInputS7[i], strOutputPath, strKey, false, ref blnUpdate);

                        // A skipped file also returns Normal, so the loop moves on. An error or a
                        // cancel ends the whole folder run.
                        if ((objRet.RetValue == ProcResult.EResult.Normal))
                        {
                            // Skipped files also reach this continue, because FileReCode reports a
                            // skip as Normal.
                            continue;
                        }
                        else
                        {
                            return objRet;
                        }
                    }
                    else
                    {
                        // 対象ファイルパス取得
                        strDirPath = Path.GetDirectoryName(lstInputS7[i]);
                        // 出力パス取得
                        strOutputPath = strDirPath.Replace(strInputDir, strOutputDir);

                        // 出力フォルダの存在確認
                        if ((strOutputPath.Length > 256))
                        {
                            // エラー返却（パスの長さ）
                            objRet.RetValue = ProcResult.EResult.AbNormal;
                            objRet.ErrorInfo = new ErrorInfo("フォルダ復号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", "", strOutputPath, (int)MsgCode.RangeOver);
                            return objRet;
                        }

                        // 出力フォルダの存在確認
                        if (!System.IO.Directory.Exists(strOutputPath))
                        {
                            // フォルダの作成
                            try
                            {
                                System.IO.Directory.CreateDirectory(strOutputPath);
                                System.IO.File.SetAttributes(strOutputPath, System.IO.File.GetAttributes(strDirPath));
                            }
                            catch
                            {
                                // エラー返却（フォルダ作成エラー）
                                objRet.RetValue = ProcResult.EResult.AbNormal;
                                objRet.ErrorInfo = new ErrorInfo("フォルダ復号処理", "フォルダの作成に失敗しました。", "", strOutputPath, 13);
                                return objRet;
                            }
                        }

                        // テンポラリファイル名取得
                        strZipFileName = Path.GetFileName(lstInputS7[i]);
                        // The temp name replaces ".s7z" with ".tmp". A leftover temp file from an
                        // earlier run is deleted first so the decryption starts clean.
                        strZipFileName = strZipFileName.Remove(strZipFileName.Length - ".s7z".Length) + ".tmp";
                        // For example, "C:\in\photos.s7z" becomes "photos.tmp" in strTempDir.
                        // Archives with the same name in different folders map to the same temp
                        // path; the delete before and after each use keeps those runs from
                        // overlapping.
                        strTempFile = strTempDir + Path.DirectorySeparatorChar + strZipFileName;

                        // 復号（一時ディレクトリ）
                        if (System.IO.File.Exists(strTempFile))
                            System.IO.File.Delete(strTempFile);

                        // The temp file was just deleted, so the overwrite checks in FileReCode
                        // never fire for it. Conflicts inside the archive are instead handled
                        // entry by entry in Unzip.
                        objRet = FileReCode(lstInputS7[i], strTempFile, strKey, true, ref blnUpdate);
                        // Unzip runs only after a Normal decryption. Since the temp target never
                        // exists beforehand, a Normal result here cannot come from a skip.
                        if ((objRet.RetValue == ProcResult.EResult.Normal))
                        {
                            // 解凍
                            objRet = Unzip(strTempFile, strOutputPath, ref blnUpdate);
                        }

                        // テンポラリファイルの削除（処理終了時）
                        if (System.IO.File.Exists(strTempFile))
                            System.IO.File.Delete(strTempFile);

                        // An error or a cancel from the archive ends the whole folder run, as for
                        // an ".s7f" file.
                        if ((objRet.RetValue != ProcResult.EResult.Normal))
                        {
                            // エラー返却
                            return objRet;
                        }
                    }
                }

                // 空フォルダの作成
                for (int i = 0; i < lstEmptyDir.Count; i++)
                {
                    // 出力パス取得
                    strOutputPath = lstEmptyDir[i].Replace(strInputDir, strOutputDir);

                    // 出力フォルダの存在確認
                    if ((strOutputPath.Length > 256))
                    {
                        // エラー返却（パスの長さ）
                        objRet.RetValue = ProcResult.EResult.AbNormal;
                        // Empty folders are mapped from the input root to the output root with the
                        // same replacement as the file folders above.
                        objRet.ErrorInfo = new ErrorInfo("フォルダ復号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", "", strOutputPath, (int)MsgCode.RangeOver);
                        return objRet;
                    }
                    // 出力フォルダの存在確認
                    if (!System.IO.Directory.Exists(strOutputPath))
                    {
                        // フォルダの作成
                        try
                        {
                            // The empty folders are handled only after every file has been
                            // decrypted, so a cancel or an error earlier in the run leaves them
                            // uncreated.
                            System.IO.Directory.CreateDirectory(strOutputPath);
                            System.IO.File.SetAttributes(strOutputPath, System.IO.File.GetAttributes(lstEmptyDir[i]));
                        }
                        catch
                        {
                            // エラー返却（フォルダ作成エラー）
                            objRet.RetValue = ProcResult.EResult.AbNormal;
                            // As with file folders, a creation or attribute failure ends the run
                            // with code 13 and no exception details.
                            objRet.ErrorInfo = new ErrorInfo("フォルダ復号処理", "フォルダの作成に失敗しました。", "", strOutputPath, 13);
                            return objRet;
                        }
                    }

                    // 進捗状況画面の表示
                    if ((mblnBatchMode == false))
                    {
                        // Each empty folder counts as one item toward prgTotal, so the total
                        // passed to ProgStart must include them, or the bar can reach its Maximum
                        // before the run ends.
                        mfrmPrg.prgFile.Value = mfrmPrg.prgFile.Maximum;
                        mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strOutputPath, 100);
                        mfrmPrg.prgTotal.Value = mfrmPrg.prgTotal.Value + 1;
                        // For example, with 10 items in total and this folder as the tenth, the
                        // label shows 100. Integer division rounds every value down.
                        mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", mfrmPrg.prgTotal.Value * 100 / mfrmPrg.prgTotal.Maximum);
                        Application.DoEvents();
                    }
                }

                // 復号処理終了
                return objRet;

            }
            catch (Exception exp)
            {
                // 復号処理でエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // This handler reports the input and output roots rather than the file being
                // processed, since errors inside FileReCode and Unzip are already turned into
                // results.
                objRet.ErrorInfo = new ErrorInfo("フォルダ復号処理", exp.Message, strInputDir, strOutputDir, (int)MsgCode.SystemOtherErr);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
        }

        /// <summary>
        /// 解凍処理
        /// </summary>
        /// <param name="strZipFile">解凍元ZIPファイル</param>
        /// <param name="strOutputDir">解凍先フォルダ</param>
        internal ProcResult Unzip(string strZipFile, string strOutputDir, ref bool blnUpdate)
        {
            // Error paths set RetValue and ErrorInfo; a complete unpack returns this object with
            // no field set.
            ProcResult objRet = new ProcResult();
            Struct.COMMON_HEAD commonHeadRead;
            Struct.ZIP_FILE_DATA zipFileData;
            string strFileName = string.Empty;
            byte[] bytFileNameRead = null;
            byte[] bytFileHeadRead = null;
            byte[] bytFileDataRead = null;
            string strOutputFile = string.Empty;
            string strOutputFileOnly = string.Empty;
            string strOutputDirOnly = string.Empty;
            byte[] bytBufRead = null;
            try
            {

                // The header and record buffers are allocated once and refilled by ReadFull for
                // each use. Only the name and data buffers change size per entry.
                bytFileHeadRead = new byte[Struct.GetCommonHeadSize()];
                bytFileDataRead = new byte[Struct.GetZipDataSize()];

                // 非圧縮ファイルの展開
                using (var objRead = new FileStream(strZipFile, FileMode.Open))
                {
                    // The decrypted temp file is an LZ4 stream. Every read below goes through
                    // objUnzip and receives decompressed bytes, never the raw file contents.
                    using (var objUnzip = new Lz4Net.Lz4DecompressionStream(objRead, true))
                    {

                        // 共通ヘッダ分データ取得
                        if ((ReadFull(objUnzip, bytFileHeadRead) > 0))
                        {

                            // 共通ファイルヘッダへ変換
                            commonHeadRead = Struct.ConvBytesToCommonHead(bytFileHeadRead);

                            // ファイルデータを判断
                            if (!"ZIP".Equals(new string(commonHeadRead.FileKind)))
                            {
                                // エラー返却（ファイルデータ不正）
                                objRet.RetValue = ProcResult.EResult.AbNormal;
                                // Reached when the decompressed stream does not start with the
                                // "ZIP" kind. If the stream yields no bytes at all, the check is
                                // skipped and the entry loop finds nothing, so the call ends
                                // Normal with nothing written.
                                objRet.ErrorInfo = new ErrorInfo("解凍処理", "ファイルデータが不正の為、処理を中断致しました。", strZipFile, "", (int)MsgCode.FileNotKeyFormat);
                                return objRet;
                            }
                        }

                        // ヘッダ部を取得
                        while ((ReadFull(objUnzip, bytFileDataRead) > 0))
                        {

                            // ZIPファイルデータ構造体へ変換
                            zipFileData = Struct.ConvBytesToZipData(bytFileDataRead);

                            // ファイル名取得
                            bytFileNameRead = new byte[zipFileData.FileNameSize];
                            // ReadFull keeps calling Read until the buffer is full, because a
                            // decompression stream may return fewer bytes per call than requested.
                            // A single Read could leave part of the name unread and shift every
                            // later record.
                            ReadFull(objUnzip, bytFileNameRead);
                            // Entry names are stored in code page 932 (Shift_JIS) and must be
                            // decoded with the same code page.
                            strFileName = System.Text.Encoding.GetEncoding(932).GetString(bytFileNameRead);

                            // FileType "1" marks a file entry. Any other value is treated as a
                            // folder entry.
                            if (("1".Equals(new string(zipFileData.FileType))))
                            {
                                // ファイル名の作成
                                long lngWholeTotal = 0;
                                int intBufSize = 0;
                                int intReadSize = 0;
                                long lngReadTotal = 0;
                                int intMemSize = 0;

                                // DataSize is the entry's byte count in the decompressed stream.
                                // The write loop, or the skip loop, must consume exactly this many
                                // bytes so that the next record read starts at the right position.
                                lngWholeTotal = zipFileData.DataSize;
                                intBufSize = 0;
                                intReadSize = 0;
                                lngReadTotal = lngWholeTotal;
                                intMemSize = 0;
                                // If the stored name is rooted, Path.Combine returns it unchanged.
                                // The containment test below then rejects it, just as it rejects
                                // names that climb out with ".." segments.
                                strOutputFile = Path.Combine(strOutputDir, strFileName);

                                // 出力先フォルダ配下か確認
                                if (!IsUnderDirectory(strOutputDir, strOutputFile))
                                {
                                    // エラー返却（ファイルデータ不正）
                                    objRet.RetValue = ProcResult.EResult.AbNormal;
                                    // An entry that resolves outside the output folder ends the
                                    // whole unpack. Any entries written before it stay in place.
                                    objRet.ErrorInfo = new ErrorInfo("解凍処理", "ファイルデータが不正の為、処理を中断致しました。", strZipFile, strOutputDir, (int)MsgCode.FileNotKeyFormat);
                                    return objRet;
                                }

                                // パスの長さの確認
                                if ((strOutputFile.Length > 256))
                                {
                                    // エラー返却（パスの長さ）
                                    objRet.RetValue = ProcResult.EResult.AbNormal;
                                    // The length limit is checked on the combined entry path. It
                                    // is checked again after a rename, because the name from the
                                    // dialog can be longer.
                                    objRet.ErrorInfo = new ErrorInfo("解凍処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", "", strOutputDir, (int)MsgCode.RangeOver);
                                    return objRet;
                                }

                                // The entry name may contain subfolders, so the file's own folder
                                // is created if it is missing.
                                strOutputFileOnly = Path.GetFileName(strOutputFile);
                                // The entry's folder may lie several levels below strOutputDir
                                // when the stored name contains subfolders.
                                strOutputDirOnly = Path.GetDirectoryName(strOutputFile);

                                // 出力先のフォルダがあるか確認
                                if (!System.IO.Directory.Exists(strOutputDirOnly))
                                {
                                    // This creation has no local try. A failure here reaches the
                                    // IOException or UnauthorizedAccessException handler, not the
                                    // folder-creation error code.
                                    System.IO.Directory.CreateDirectory(strOutputDirOnly);
                                }

                                if ((mblnBatchMode == true))
                                {

                                    // 同一ファイルチェック
                                    if (System.IO.File.Exists(strOutputFile) == true)
                                    {
                                        if ((blnUpdate == false))
                                        {
                                            // エラー返却（同一ファイルあり時の処理中断）
                                            objRet.RetValue = ProcResult.EResult.AbNormal;
                                            // In batch mode an existing entry target stops the
                                            // unpack unless blnUpdate was already true. Earlier
                                            // entries of the archive remain written.
                                            objRet.ErrorInfo = new ErrorInfo("解凍処理", "出力先にファイルが存在する為、処理を中断しました。", "", strOutputDir, 16);
                                            return objRet;
                                        }
                                    }

                                }
                                else
                                {

                                    // 同一ファイルチェック
                                    if (System.IO.File.Exists(strOutputFile) == true)
                                    {
                                        // Once overwrite-all has been chosen, here or in
                                        // FileReCode, existing entry files are overwritten under
                                        // their current names without a prompt.
                                        if ((blnUpdate == false))
                                        {
                                            // メッセ―ジ表示
                                            using (frmUpdDialog objDialogUpdate = new frmUpdDialog("既にファイルが存在します。上書きしますか？", strOutputDirOnly, strOutputFileOnly))
                                            {
                                                objDialogUpdate.ShowDialog();
                                                switch (objDialogUpdate.Result)
                                                {
                                                    case SysConst.EMSG_Return.clsReNm:
                                                        // ファイル名取得
                                                        strOutputFileOnly = objDialogUpdate.FileName;
                                                        // A rename only replaces the file name. The entry
                                                        // stays in the folder named by its stored path.
                                                        break;
                                                    // Skip passes over this entry's data and goes on
                                                    // with the next entry of the archive.
                                                    case SysConst.EMSG_Return.clsNo:
                                                        // 同一ファイルあり時はスキップ
                                                        mlstSkipFile.Add(strOutputFile);
                                                        bytBufRead = new byte[1048576];
                                                        // Reads stop when the entry's bytes are used up or
                                                        // the stream ends. For example, a 2,500,000-byte
                                                        // entry is passed over in reads of 1048576, 1048576
                                                        // and 402848 bytes.
                                                        while (lngReadTotal > 0 && (intReadSize = objUnzip.Read(bytBufRead, 0, (int)Math.Min(bytBufRead.Length, lngReadTotal))) > 0)
                                                        {
                                                            lngReadTotal = lngReadTotal - intReadSize;
                                                        }
                                                        // This continue belongs to the entry while loop, not
                                                        // the switch. It leaves the using block, which
                                                        // disposes the dialog, and skips the free-space
                                                        // check, writing and timestamps for this entry.
                                                        continue;
                                                    case SysConst.EMSG_Return.clsUpdateAll:
                                                        // ファイル名取得
                                                        strOutputFileOnly = objDialogUpdate.FileName;
                                                        // The true value flows back through the ref
                                                        // parameter to DirReCode, so later archives and
                                                        // plain files in the run overwrite without asking.
                                                        blnUpdate = true;
                                                        break;
                                                    case SysConst.EMSG_Return.clsCancel:
                                                        // エラー返却（処理中止）
                                                        objRet.RetValue = ProcResult.EResult.Stop;
                                                        // A cancel in the dialog stops the whole unpack.
                                                        // Entries already written stay, and DirReCode
                                                        // deletes the temp file before returning Stop.
                                                        return objRet;
                                                }
                                            }
                                            // The rebuilt path joins the entry's folder with the
                                            // name returned by the dialog. For overwrite-all that
                                            // name also comes from the dialog.
                                            strOutputFile = Path.Combine(strOutputDirOnly, strOutputFileOnly);

                                            // パスの長さの確認
                                            if ((strOutputFile.Length > 256))
                                            {
                                                // エラー返却（フルパスチェック）
                                                objRet.RetValue = ProcResult.EResult.AbNormal;
                                                objRet.ErrorInfo = new ErrorInfo("解凍処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", "", strOutputDir, (int)MsgCode.RangeOver);
                                                return objRet;
                                            }
                                        }
                                    }

                                }

                                // 空き容量確認
                                if (FileUtils.GetFreeByte(strOutputDir) < (ulong)zipFileData.DataSize)
                                {
                                    // エラー返却
                                    objRet.RetValue = ProcResult.EResult.AbNormal;
                                    objRet.ErrorInfo = new ErrorInfo("解凍処理", "出力先の空き容量が不足しています。", "", strOutputDir, 18);
                                    return objRet;
                                }

                                // 所定のディレクトリに設定する時だけ可能な処理
                                if ((System.IO.File.Exists(strOutputFile)))
                                {
                                    // Same reason as in FileReCode: a read-only existing file
                                    // would make FileMode.Create fail, so its attributes are reset
                                    // first.
                                    System.IO.File.SetAttributes(strOutputFile, System.IO.FileAttributes.Normal);
                                }

                                // 出力ファイルの生成
                                using (var objWrite = new FileStream(strOutputFile, FileMode.Create, FileAccess.Write))
                                {

                                    // 進捗状況画面の表示
                                    if ((mblnBatchMode == false))
                                    {
                                        if ((lngWholeTotal > Int32.MaxValue))
                                        {
                                            // 1MBあたりの表示
                                            mfrmPrg.prgFile.Maximum = (int)(lngWholeTotal / 1024 / 1024);
                                        }
                                        else
                                        {
                                            // Each file entry resets the file bar, so its Maximum
                                            // reflects the current entry's size, not the archive's
                                            // size.
                                            mfrmPrg.prgFile.Maximum = (int)lngWholeTotal;
                                        }
                                        mfrmPrg.prgFile.Value = 0;

                                        // The file label shows the entry's name without its
                                        // folder.
                                        mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strOutputFileOnly, 0);
                                        Application.DoEvents();
                                    }

                                    // ファイルの書き込み
                                    while (lngReadTotal > 0)
                                    {
                                        if ((lngReadTotal > Int32.MaxValue))
                                        {
                                            intMemSize = Int32.MaxValue;
                                        }
                                        else
                                        {
                                            // The same cap as in FileReCode keeps the long-to-int
                                            // cast from overflowing for entries larger than
                                            // Int32.MaxValue bytes.
                                            intMemSize = (int)lngReadTotal;
                                        }

                                        // 使用メモリの設定
                                        intBufSize = Math.Min(1048576, intMemSize);

                                        // ファイルデータの取得
                                        bytBufRead = new byte[intBufSize];
                                        // A new array is allocated on each pass here. Read may
                                        // return fewer bytes than asked, and since lngReadTotal
                                        // drops only by intReadSize, the next pass asks for the
                                        // rest.
                                        intReadSize = objUnzip.Read(bytBufRead, 0, intBufSize);
                                        lngReadTotal = lngReadTotal - intReadSize;

                                        // データが途中で終わっている場合
                                        if ((intReadSize == 0))
                                        {
                                            // エラー返却（ファイルデータ不正）
                                            objRet.RetValue = ProcResult.EResult.AbNormal;
                                            // A zero-byte read means the stream ended before
                                            // DataSize bytes were copied. The partly written file
                                            // is closed by its using block and stays in place.
                                            objRet.ErrorInfo = new ErrorInfo("解凍処理", "ファイルデータが不正の為、処理を中断致しました。", strZipFile, strOutputDir, (int)MsgCode.FileNotKeyFormat);
                                            return objRet;
                                        }

                                        // 出力ファイルに書き込み
                                        objWrite.Write(bytBufRead, 0, intReadSize);

                                        // 進捗状況画面の表示
                                        if ((mblnBatchMode == false))
                                        {
                                            if ((lngWholeTotal > Int32.MaxValue))
                                            {
                                                // 1MBあたりの表示
                                                mfrmPrg.prgFile.Value = (int)((lngWholeTotal - lngReadTotal) / 1024 / 1024);
                                            }
                                            else
                                            {
                                                mfrmPrg.prgFile.Value = (int)(lngWholeTotal - lngReadTotal);
                                            }
                                            // The loop only runs while lngReadTotal is positive,
                                            // so lngWholeTotal is at least 1 here and the division
                                            // is defined. For example, 300 of 1200 bytes done
                                            // shows 25.
                                            mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strOutputFileOnly, ((lngWholeTotal - lngReadTotal) * 100 / lngWholeTotal));
                                            // プログレスバーのキャンセル確認
                                            if ((mfrmPrg.ProcCancel == true))
                                            {
                                                // メッセージ表示
                                                if ((MessageBox.Show("処理を中断してよろしいですか？", "セキュアセブン", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                                                {
                                                    // 復号処理を中断する
                                                    objRet.RetValue = ProcResult.EResult.Stop;
                                                    // A confirmed cancel returns Stop. The entry being
                                                    // written is left partial, and DirReCode then
                                                    // deletes the temp file.
                                                    return objRet;
                                                }
                                                else
                                                {
                                                    // 処理再開のためにフラグ設定する
                                                    mfrmPrg.ProcCancel = false;
                                                }
                                            }
                                            // As in FileReCode, DoEvents lets the Cancel button
                                            // set ProcCancel while this loop holds the UI thread.
                                            Application.DoEvents();
                                        }

                                    }

                                }

                                // 作成日時、更新日時、属性を設定
                                System.IO.File.SetCreationTime(strOutputFile, DateTime.FromFileTime(zipFileData.FileCreTime));
                                // The entry's stored times are read as Windows file times and
                                // converted to local time, like the headers of single files.
                                System.IO.File.SetLastWriteTime(strOutputFile, DateTime.FromFileTime(zipFileData.FileUpdTime));
                                // The entry's attributes are applied after its times, restoring
                                // flags such as read-only that were cleared before writing.
                                System.IO.File.SetAttributes(strOutputFile, (System.IO.FileAttributes)zipFileData.FileAttr);

                                // プログレスバー100％表示
                                if ((mblnBatchMode == false))
                                {
                                    // A zero-length entry never enters the loop, so this line sets
                                    // the final state of the bar for it.
                                    mfrmPrg.prgFile.Value = mfrmPrg.prgFile.Maximum;
                                    mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strOutputFileOnly, 100);
                                }
                            }
                            else
                            {
                                // 進捗状況画面の表示
                                if ((mblnBatchMode == false))
                                {
                                    // A folder entry has no data, so the file bar is shown as a
                                    // single step.
                                    mfrmPrg.prgFile.Maximum = 1;
                                    mfrmPrg.prgFile.Value = 0;
                                    // Only the last segment of the stored folder name is shown.
                                    mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", Path.GetFileName(strFileName), 0);
                                    Application.DoEvents();
                                }

                                // フォルダの作成
                                strOutputFile = Path.Combine(strOutputDir, strFileName);

                                // 出力先フォルダ配下か確認
                                if (!IsUnderDirectory(strOutputDir, strOutputFile))
                                {
                                    // エラー返却（ファイルデータ不正）
                                    objRet.RetValue = ProcResult.EResult.AbNormal;
                                    // Folder entries pass the same containment test as file
                                    // entries before anything is created.
                                    objRet.ErrorInfo = new ErrorInfo("解凍処理", "ファイルデータが不正の為、処理を中断致しました。", strZipFile, strOutputDir, (int)MsgCode.FileNotKeyFormat);
                                    return objRet;
                                }

                                // A folder entry has only its attributes restored afterwards; no
                                // creation or write time is applied to it.
                                strOutputFileOnly = Path.GetFileName(strOutputFile);
                                if (!System.IO.Directory.Exists(strOutputFile))
                                {
                                    try
                                    {
                                        // CreateDirectory also creates missing parent folders. If
                                        // the folder already exists, creation is skipped and only
                                        // the attributes are applied.
                                        System.IO.Directory.CreateDirectory(strOutputFile);
                                    }
                                    catch
                                    {
                                        // エラー返却（フォルダ作成エラー）
                                        objRet.RetValue = ProcResult.EResult.AbNormal;
                                        objRet.ErrorInfo = new ErrorInfo("解凍処理", "フォルダの作成に失敗しました。", "", strOutputFile, 13);
                                        return objRet;
                                    }
                                }

                                // 属性を設定
                                System.IO.File.SetAttributes(strOutputFile, (System.IO.FileAttributes)zipFileData.FileAttr);

                                // プログレスバー100％表示
                                if ((mblnBatchMode == false))
                                {
                                    // A folder entry's bar goes straight from 0 to its Maximum of
                                    // 1.
                                    mfrmPrg.prgFile.Value = mfrmPrg.prgFile.Maximum;
                                    mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strOutputFileOnly, 100);
                                }
                            }
                        }

                        // プログレスバー100％表示
                        if ((mblnBatchMode == false))
                        {
                            // The whole archive counts as one item toward prgTotal. The label is
                            // set to 100 outright rather than computed from Value and Maximum,
                            // unlike the other total updates.
                            mfrmPrg.prgTotal.Value = mfrmPrg.prgTotal.Value + 1;
                            mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", 100);
                            Application.DoEvents();
                        }
                    }
                }

                // 解凍処理終了
                return objRet;

            }
            catch (PathTooLongException exp)
            {
                // パスの長さエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // The handler order follows the same rule as in FileReCode: the
                // PathTooLongException handler must come before the IOException handler.
                objRet.ErrorInfo = new ErrorInfo("解凍処理", exp.Message, strZipFile, strOutputFile, (int)MsgCode.RangeOver);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
            catch (IOException exp)
            {
                // ファイルアクセスエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // This includes failures to open the temp file, faults raised by the LZ4 stream as
                // IOException, and errors writing an entry.
                objRet.ErrorInfo = new ErrorInfo("解凍処理", exp.Message, strZipFile, strOutputFile, (int)MsgCode.FileAccessErr);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
            catch (UnauthorizedAccessException exp)
            {
                // ファイルアクセスエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // Raised, for example, when an entry target or its folder cannot be written.
                // strOutputFile names the entry being handled, if one had been reached.
                objRet.ErrorInfo = new ErrorInfo("解凍処理", exp.Message, strZipFile, strOutputFile, (int)MsgCode.FileAccessErr);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
            catch (Exception exp)
            {
                // 解凍処理でエラー
                objRet.RetValue = ProcResult.EResult.AbNormal;
                // This handler reports the output root rather than the entry path, unlike the
                // three handlers above.
                objRet.ErrorInfo = new ErrorInfo("解凍処理", exp.Message, strZipFile, strOutputDir, (int)MsgCode.SystemOtherErr);
                objRet.ErrorInfo.Ex = exp;
                return objRet;
            }
            finally
            {
                // The finally block runs on every return path, including the early returns inside
                // the entry loop.
                if ((bytFileNameRead != null))
                {
                    bytFileNameRead = null;
                }
                if ((bytFileHeadRead != null))
                {
                    bytFileHeadRead = null;
                }
                if ((bytFileDataRead != null))
                {
                    bytFileDataRead = null;
                }
                if ((bytBufRead != null))
                {
                    bytBufRead = null;
                }
                // Forces a collection after unpacking, since each 1 MiB chunk buffer is allocated
                // anew in the loop.
                GC.Collect();
            }
        }

        /// <summary>
        /// バッファが埋まるまで読み込む（途中で終われば読めた分のバイト数を返す）
        /// </summary>
        /// <param name="objStream">読み込み元</param>
        /// <param name="bytBuf">読み込み先</param>
        private static int ReadFull(Stream objStream, byte[] bytBuf)
        {
            // Reads until the buffer is full or the stream ends, and returns the count. The count
            // is less than the buffer length only at the end of the stream, and 0 when nothing was
            // left.
            int intTotal = 0;
            int intRead = 0;
            // The length test comes first, so Read is never called once the buffer is full. For
            // example, a 16-byte buffer filled by reads of 10 and 6 returns 16 after two calls.
            while (intTotal < bytBuf.Length && (intRead = objStream.Read(bytBuf, intTotal, bytBuf.Length - intTotal)) > 0)
            {
                intTotal = intTotal + intRead;
            }
            return intTotal;
        }

        /// <summary>
        /// パスが指定フォルダ配下にあるか確認
        /// </summary>
        /// <param name="strBaseDir">基準フォルダ</param>
        /// <param name="strPath">確認対象パス</param>
        private static bool IsUnderDirectory(string strBaseDir, string strPath)
        {
            // Both paths are made absolute and lose any trailing separator, so "C:\out\" and
            // "C:\out" compare equal. An empty base is taken as the current directory.
            string strBase = Path.GetFullPath(string.IsNullOrEmpty(strBaseDir) ? "." : strBaseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // GetFullPath resolves ".." segments, so "C:\out\..\x.txt" becomes "C:\x.txt" and
            // fails the test against "C:\out", while "C:\out\sub\a.txt" passes.
            string strFull = Path.GetFullPath(strPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // The separator is appended before StartsWith so that a sibling such as "C:\output2\a"
            // is not accepted under "C:\output". The comparison ignores case, as Windows paths do.
            return strFull.Equals(strBase, StringComparison.OrdinalIgnoreCase)
                || strFull.StartsWith(strBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
    }
}
