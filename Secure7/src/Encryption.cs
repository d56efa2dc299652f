/*
 * Encrypts single files or whole folder trees into output files, and packs a folder's files and
 * empty subfolders into one LZ4-compressed stream, showing progress in a form unless the object
 * runs in batch mode. FileCode writes a common header and a file header, then reads the input in
 * chunks of at most 1 MiB, encrypts each chunk with DataCode.GetCodeByte and writes the result.
 * DirCode rebuilds the input folder layout under the output folder and calls FileCode for each
 * file, then creates the empty folders. CreateZip writes one header, then for each file a record,
 * a Shift_JIS relative path and the raw content, and for each empty folder a record and a path. In
 * interactive use, ProgStart must open the progress form before these methods run, and ProgDispose
 * closes it afterwards. Files that cannot be opened go into the skip list instead of failing the
 * run, and the three processing methods catch exceptions and return them as ProcResult values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text;
using ZALSARIX.SecureSeven.AppCommon;
using ZALSARIX.SecureSeven.CommonFunction;
using Lz4Net;

namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// One instance keeps state across calls: the batch flag fixed at construction, the progress
    /// form opened by ProgStart, and the skip list. ProgStart resets the skip list, FileCode and
    /// CreateZip add to it, and callers read it through SkipFile after a run.
    /// </summary>
    class Encryption
    {
        /// <summary>
        /// バッチモード
        /// </summary>
        private bool mblnBatchMode;

        /// <summary>
        /// 処理開始
        /// </summary>
        /// <param name="intTotal">総処理数</param>
        internal void ProgStart(Form frmParent, int intTotal)
        {
            //スキップファイル
            mlstSkipFile = new List<string>();

            //プログラム開始時に進捗画面を開く
            mfrmPrg = new frmProgress();
            // The form is shown modeless with frmParent as its owner, so this call returns at
            // once. The work below runs on the same thread, which means the form only repaints and
            // reacts to its cancel button when Application.DoEvents is called.
            mfrmPrg.Show(frmParent);

            //値を初期化
            mfrmPrg.prgTotal.Maximum = intTotal;
            // intTotal becomes the total bar's Maximum. Each finished file or empty folder later
            // adds one to Value, and the label shows Value * 100 / Maximum as an integer percent.
            // With intTotal 3, the label reads 33, 66 and then 100.
            mfrmPrg.prgTotal.Value = 0;
            mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", 0);
            // Refresh followed by DoEvents paints the newly shown form before the first file is
            // read.
            mfrmPrg.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// 進捗画面
        /// </summary>
        private frmProgress mfrmPrg;

        /// <summary>
        /// 処理終了
        /// </summary>
        internal void ProgDispose()
        {
            //進捗画面を閉じる
            if (mfrmPrg != null)
            {
                // The form is closed and then disposed. Resetting the field to null means a second
                // ProgDispose call does nothing, and a later ProgStart creates a fresh form.
                mfrmPrg.Close();
                mfrmPrg.Dispose();
                mfrmPrg = null;
            }
        }

        /// <summary>
        /// スキップファイルリスト
        /// </summary>
        private List<string> mlstSkipFile;

        /// <summary>
        /// スキップファイルリスト
        /// </summary>
        internal List<string> SkipFile { get {return mlstSkipFile;} }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal Encryption(bool blnBatchMode)
        {
            // The batch flag is fixed for the object's life. When it is true, no method touches
            // mfrmPrg, so ProgStart does not need to be called.
            mblnBatchMode = blnBatchMode;
            // Starting the skip list empty here means SkipFile is never null, even if ProgStart,
            // which replaces the list, is never called.
            mlstSkipFile = new List<string>();
        }

        /// <summary>
        /// ファイル暗号
        /// </summary>
        /// <param name="strInputFile">入力ファイル</param>
        /// <param name="strOutputDir">出力フォルダ</param>
        /// <param name="strKey">暗号キー</param>
        /// <param name="blnZip">Zipファイルか</param>
        /// <param name="blnUpdate">上書きフラグ ref</param>
        /// <returns></returns>
        internal ProcResult FileCode(string strInputFile, string strOutputDir, string strKey, bool blnZip, ref bool blnUpdate)
        {
            // 処理結果
            ProcResult objRslt = new ProcResult();

            // ファイル名
            string strFileName = string.Empty;

            // 出力ファイル名
            string strOutputFile = string.Empty;

            // 変更後ファイル名
            string strResName = string.Empty;

            // 元データ
            byte[] bytInpData = null;

            // 暗号化データ
            byte[] bytConvData = null;

            // ファイルサイズ
            long lngFileSize = 0;

            // 共通ヘッダ
            Struct.COMMON_HEAD cmnHeadData = new Struct.COMMON_HEAD();

            // フォルダヘッダ
            Struct.COM_FILE_HEAD comFileHead_Data;

            // 入力ファイル情報
            FileInfo inf = null;

            // 暗号確認用データ
            byte[] bytSecCodeData = null;

            // 暗号確認用暗号化データ
            byte[] bytSecCodeConv = null;

            // ファイルストリーム
            FileStream fsInFile = null;

            // ファイルストリーム
            FileStream fsOutFile = null;

            // 上書き確認ダイアログ
            frmUpdDialog frmUpdDialog;

            // 空き容量
            ulong lngFreeSize;

            // 総サイズ
            long lngAllSize;

            // 読み込みサイズ
            int intReadSize = 0;

            // 読み込みバイト数
            int intReadCount = 0;

            // 残りサイズ
            long lngRestSize;

            // 変換サイズ
            int intConvSize = 0;

            // This outer try turns every failure into an AbNormal ProcResult. Its finally block
            // closes both streams however the method leaves, including the early returns.
            try
            {
                // ファイル名
                strFileName = Path.GetFileName(strInputFile);

                // Zipファイル処理
                if (blnZip)
                {
                    //出力ファイル名
                    strOutputFile = strOutputDir + Path.DirectorySeparatorChar + strFileName.Remove(strFileName.Length - ".tmp".Length) + ".s7z";
                }
                else
                {
                    //出力ファイル名
                    strOutputFile = strOutputDir + Path.DirectorySeparatorChar + strFileName + ".s7f";
                }

                //出力先パスのパス制限
                if (strOutputFile.Length > 256)
                {
                    // An output path longer than 256 characters is refused before any header is
                    // built or any file is opened. The error is reported as RangeOver and carries
                    // both the input file and the output folder.
                    objRslt.RetValue = ProcResult.EResult.AbNormal;
                    objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", strInputFile, strOutputDir, (int)MsgCode.RangeOver);
                    return objRslt;
                }

                //共通ヘッダ
                cmnHeadData = new Struct.COMMON_HEAD();
                // The common header marks the output kind with three characters and a four-byte
                // version of 2.0.0.0. CreateZip writes the same version bytes with a different
                // kind.
                cmnHeadData.FileKind = "TNF".ToCharArray();
                cmnHeadData.Ver = new byte[4];
                cmnHeadData.Ver[0] = 2;
                cmnHeadData.Ver[1] = 0;
                cmnHeadData.Ver[2] = 0;
                cmnHeadData.Ver[3] = 0;

                //フォルダヘッダ
                comFileHead_Data = new Struct.COM_FILE_HEAD();

                //入力ファイル情報取得
                inf = new FileInfo(strInputFile);
                // The file header records the original length, the last-write and creation times
                // as Windows file times, and the attribute bits. All of these are read from
                // FileInfo before the input is opened.
                comFileHead_Data.DataSize = inf.Length;
                comFileHead_Data.FileUpdTime = inf.LastWriteTime.ToFileTime();
                comFileHead_Data.FileCreTime = inf.CreationTime.ToFileTime();
                comFileHead_Data.FileAttr = (int)inf.Attributes;

                //暗号確認用暗号化処理
                if (DataCode.GetCodeByte(System.Text.Encoding.ASCII.GetBytes("ZALSARIX    "), strKey, ref bytSecCodeConv))
                {
                    // A fixed twelve-byte ASCII marker is encrypted with the same key and stored
                    // as ConvChk. The header therefore holds a value that depends only on the key,
                    // not on the file's content.
                    comFileHead_Data.ConvChk = bytSecCodeConv;
                }
                else
                {
                    // A false return from GetCodeByte is reported as an out-of-memory error with
                    // message code 11. The same message and code are used when a data chunk fails
                    // later.
                    objRslt.RetValue = ProcResult.EResult.AbNormal;
                    objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", "メモリ不足です。", string.Empty, string.Empty, 11);
                    return objRslt;
                }

                // If the output already exists and blnUpdate is false, batch mode fails with code
                // 16 instead of asking. Once blnUpdate is true, both modes go straight on, and
                // FileMode.Create below truncates the old file.
                if (mblnBatchMode)
                {
                    // バッチ時のその他のエラー処理
                    if (File.Exists(strOutputFile) && !blnUpdate)
                    {
                        objRslt.RetValue = ProcResult.EResult.AbNormal;
                        objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", "出力先にファイルが存在する為、処理を中断しました。", strInputFile, strOutputDir, 16);
                        return objRslt;
                    }
                }
                else
                {
                    // 既にファイルが存在する場合
                    if (File.Exists(strOutputFile) && !blnUpdate)
                    {
                        // The modal dialog is disposed by the using block, and its Result decides
                        // how to continue. blnUpdate is always false at this point, because the
                        // condition just above required it.
                        using (frmUpdDialog = new frmUpdDialog("既にファイルが存在します。上書きしますか？", strOutputDir, Path.GetFileName(strOutputFile)))
                        {
                            frmUpdDialog.ShowDialog();

                            // Only the four listed results are handled. After Rename or Overwrite,
                            // control falls through to rebuild the output path from strResName.
                            switch (frmUpdDialog.Result)
                            {
                                // 別名で保存
                                case SysConst.EMSG_Return.clsReNm:
                                    // Rename takes the name entered in the dialog and leaves
                                    // blnUpdate false, so the next name clash asks again.
                                    strResName = frmUpdDialog.FileName;
                                    break;

                                // 処理中止
                                case SysConst.EMSG_Return.clsNo:
                                    // Declining returns Normal with nothing written. DirCode stops
                                    // only on results other than Normal, so it moves on to the
                                    // next file.
                                    objRslt.RetValue = ProcResult.EResult.Normal;
                                    return objRslt;

                                // 上書き
                                case SysConst.EMSG_Return.clsUpdateAll:
                                    // Overwrite also takes the dialog's FileName, and it sets the
                                    // ref flag. Every later FileCode call that receives the same
                                    // flag, such as the rest of a DirCode loop, then overwrites
                                    // without asking.
                                    strResName = frmUpdDialog.FileName;
                                    blnUpdate = true;
                                    break;

                                // 閉じる
                                case SysConst.EMSG_Return.clsCancel:
                                    // Closing the dialog is reported as Stop, while the stop
                                    // button is reported as Normal, the same value a completed file
                                    // returns.
                                    objRslt.RetValue = ProcResult.EResult.Stop;
                                    return objRslt;
                            }
                        }

                        //再度、出力先のフルパスを作る
                        strOutputFile = strOutputDir + Path.DirectorySeparatorChar + strResName;
                        // The chosen name replaces the whole file part of the path, so the
                        // 256-character limit is checked again against the new path.
                        if (strOutputFile.Length > 256)
                        {
                            objRslt.RetValue = ProcResult.EResult.AbNormal;
                            objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", strInputFile, strOutputDir, (int)MsgCode.RangeOver);
                            return objRslt;
                        }
                    }
                }

                //出力先の空き容量チェック
                lngAllSize = Struct.GetCommonHeadSize() + Struct.GetFileHeadSize() + comFileHead_Data.DataSize;
                // The space needed is both header sizes plus the original length. The long total
                // is cast to ulong to compare it with the free byte count FileUtils reports for
                // the output folder.
                lngFreeSize = FileUtils.GetFreeByte(strOutputDir);
                if (lngFreeSize < (ulong)lngAllSize)
                {
                    objRslt.RetValue = ProcResult.EResult.AbNormal;
                    objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", "出力先の空き容量が不足しています。", string.Empty, strOutputDir, 18);
                    return objRslt;
                }

                //ファイル読み込み
                //VBでの「Read Share」相当
                try
                {
                    // FileShare.ReadWrite lets the file open even while other handles have it open
                    // for writing. The input is opened before the output is created, so a file
                    // that cannot be opened leaves no empty output behind.
                    fsInFile = new FileStream(strInputFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch
                {
                    // スキップファイルリストに記録
                    mlstSkipFile.Add(strInputFile);

                    //進捗表示
                    if (!mblnBatchMode)
                    {
                        // A file that cannot be opened is recorded in the skip list and counted as
                        // one finished step on the total bar. The result is returned with RetValue
                        // and ErrorInfo as the ProcResult constructor left them.
                        mfrmPrg.prgTotal.Value += 1;
                        mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", (mfrmPrg.prgTotal.Value) * 100 / mfrmPrg.prgTotal.Maximum);
                        Application.DoEvents();
                    }
                    return objRslt;
                }

                //ファイル出力
                fsOutFile = new FileStream(strOutputFile, FileMode.Create, FileAccess.Write);

                //共通ヘッダ+フォルダヘッダを書き込む
                bytInpData = Struct.ConvCommonHeadToBytes(cmnHeadData);
                // Both headers are written as Struct produces them, without passing through
                // GetCodeByte. They come before any data, so the encrypted chunks start right
                // after them.
                fsOutFile.Write(bytInpData, 0, bytInpData.Length);
                bytInpData = Struct.ConvFileHeadToBytes(comFileHead_Data);
                fsOutFile.Write(bytInpData, 0, bytInpData.Length);

                //ファイルサイズを取得
                lngFileSize = fsInFile.Length;

                //値初期化
                intReadSize = 0;
                intReadCount = 0;

                //残りサイズ
                lngRestSize = lngFileSize;
                intConvSize = 0;

                //バッチでなければファイルの進捗表示
                if (!mblnBatchMode)
                {
                    // ProgressBar values are int, so for files larger than int.MaxValue bytes the
                    // bar counts whole megabytes. A 3 GiB file of 3,221,225,472 bytes gets a
                    // Maximum of 3072, while smaller files are counted in single bytes.
                    if (lngFileSize > int.MaxValue)
                    {
                        // 大きいファイルサイズは縮小する
                        mfrmPrg.prgFile.Maximum = (int)(lngFileSize / 1024 / 1024);
                    }
                    else
                    {
                        mfrmPrg.prgFile.Maximum = (int)lngFileSize;
                    }

                    mfrmPrg.prgFile.Value = 0;
                    mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, 0);
                    Application.DoEvents();
                }

                //ファイルサイズがintより大きいとき修正
                while (lngRestSize > 0)
                {
                    //読込サイズを計算
                    if (lngRestSize > int.MaxValue)
                    {
                        // Clamping to int.MaxValue only stops the cast from overflowing; the
                        // Math.Min below limits every read to 1 MiB.
                        intConvSize = int.MaxValue;
                    }
                    else
                    {
                        intConvSize = (int)lngRestSize;
                    }

                    // Each chunk is at most 1,048,576 bytes, so a 2,621,440-byte file is read as
                    // 1,048,576, 1,048,576 and 524,288. If one Read returns fewer bytes than
                    // requested, EndOfStreamException is thrown, and it is handled below as an
                    // IOException.
                    intReadSize = Math.Min(1048576, intConvSize);

                    // 読み込みサイズに合わせてバッファを用意する
                    if (bytInpData == null)
                    {
                        // Each chunk is encrypted separately by GetCodeByte with the same key, and
                        // whatever length it returns is written. The output layout therefore
                        // follows the 1 MiB chunking.
                        bytInpData = new byte[intReadSize];
                    }
                    else if (bytInpData.Length != intReadSize)
                    {
                        // The array length must equal intReadSize, because GetCodeByte encrypts
                        // the whole array and not just the bytes read. bytInpData still holds the
                        // file header bytes from above, so the first chunk normally gets a new
                        // array, later full chunks reuse it, and only a shorter final chunk
                        // allocates again.
                        bytInpData = new byte[intReadSize];
                    }

                    //ファイルから読み込む
                    intReadCount = fsInFile.Read(bytInpData, 0, intReadSize);

                    //読み込み中にファイルが短くなった場合は、読み込みエラー
                    if (intReadCount != intReadSize) { throw new EndOfStreamException("ファイルの読み込み中にファイルサイズが変わりました。"); }

                    //残りサイズ
                    lngRestSize = lngRestSize - intReadCount;

                    //暗号化処理結果
                    if (DataCode.GetCodeByte(bytInpData, strKey, ref bytConvData))
                    {
                        //指定ファイルに出力
                        fsOutFile.Write(bytConvData, 0, bytConvData.Length);
                    }
                    else
                    {
                        // A failed chunk ends the method here, with the output holding the headers
                        // and the chunks written so far; finally still closes the file.
                        objRslt.RetValue = ProcResult.EResult.AbNormal;
                        objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", "メモリ不足です。", string.Empty, string.Empty, 11);
                        return objRslt;
                    }

                    //進捗処理
                    if (!mblnBatchMode)
                    {
                        if (lngFileSize > int.MaxValue)
                        {
                            // For files larger than int.MaxValue bytes, the position is also shown
                            // in megabytes, to match the Maximum chosen before the loop.
                            mfrmPrg.prgFile.Value = (int)((lngFileSize - lngRestSize) / 1024 / 1024);
                        }
                        else
                        {
                            mfrmPrg.prgFile.Value = (int)(lngFileSize - lngRestSize);
                        }

                        // The percent is computed from the processed byte count as a long before
                        // dividing, so 524,288 of 2,097,152 bytes gives 25. A zero-length file
                        // never enters the loop, so this division by lngFileSize is never reached
                        // for it.
                        mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, ((lngFileSize - lngRestSize) * 100) / lngFileSize);

                        // 処理中断
                        if (mfrmPrg.ProcCancel)
                        {
                            // ProcCancel is set by the progress form and is checked only here,
                            // once per chunk. Confirming returns Stop, and finally closes the
                            // partial output file. Declining clears the flag and continues.
                            if (MessageBox.Show("処理を中断してよろしいですか？", "セキュアセブン", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                objRslt.RetValue = ProcResult.EResult.Stop;
                                return objRslt;
                            }
                            else
                            {
                                mfrmPrg.ProcCancel = false;
                            }
                        }

                        // DoEvents lets the form repaint and register a cancel click before the
                        // next chunk is read.
                        Application.DoEvents();
                    }
                }

                if (!mblnBatchMode)
                {
                    // 進捗処理
                    mfrmPrg.prgFile.Value = mfrmPrg.prgFile.Maximum;
                    mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, 100);
                    // The total bar advances once per file, whether the file was encrypted or
                    // skipped.
                    mfrmPrg.prgTotal.Value += 1;
                    mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", (mfrmPrg.prgTotal.Value) * 100 / mfrmPrg.prgTotal.Maximum);
                    Application.DoEvents();
                }
                return objRslt;
            }
            catch (PathTooLongException exPathTooLong)
            {
                // PathTooLongException derives from IOException, so it must be caught first to be
                // reported as RangeOver instead of FileAccessErr. The exception itself is kept on
                // ErrorInfo.Ex.
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", exPathTooLong.Message, strInputFile, strOutputDir, (int)MsgCode.RangeOver);
                objRslt.ErrorInfo.Ex = exPathTooLong;
                return objRslt;
            }
            catch (IOException exIO)
            {
                // This handler also receives the EndOfStreamException thrown on a short read, as
                // well as failures when creating the output file.
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", exIO.Message, strInputFile, strOutputDir, (int)MsgCode.FileAccessErr);
                objRslt.ErrorInfo.Ex = exIO;
                return objRslt;
            }
            catch (UnauthorizedAccessException exUnautho)
            {
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", exUnautho.Message, strInputFile, strOutputDir, (int)MsgCode.FileAccessErr);
                objRslt.ErrorInfo.Ex = exUnautho;
                return objRslt;
            }
            catch (Exception ex)
            {
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("ファイル暗号処理", ex.Message, strInputFile, strOutputDir, (int)MsgCode.SystemOtherErr);
                objRslt.ErrorInfo.Ex = ex;
                return objRslt;
            }
            finally
            {
                if (fsOutFile != null)
                {
                    // Closing the output here flushes what was written, also after a cancel or an
                    // error, so a partial file stays on disk.
                    fsOutFile.Close();
                    fsOutFile.Dispose();
                    fsOutFile = null;
                }

                if (fsInFile != null)
                {
                    fsInFile.Close();
                    fsInFile.Dispose();
                    fsInFile = null;
                }

                if (bytInpData != null)
                {
                    // Setting the local arrays and the FileInfo to null only drops references the
                    // method no longer needs once it returns.
                    bytInpData = null;
                }

                if (bytConvData != null)
                {
                    bytConvData = null;
                }

                if (bytSecCodeData != null)
                {
                    bytSecCodeData = null;
                }

                if (bytSecCodeConv != null)
                {
                    bytSecCodeConv = null;
                }

                if (inf != null)
                {
                    inf = null;
                }
            }
        }

        /// <summary>
        /// フォルダ暗号処理
        /// </summary>
        /// <param name="strInputDir">入力フォルダ</param>
        /// <param name="lstInputFiles">入力ファイル一覧</param>
        /// <param name="lstEmptyDir">空フォルダ一覧</param>
        /// <param name="strOutputDir">出力先フォルダ</param>
        /// <param name="strKey">暗号キー</param>
        /// <param name="blnUpdate">上書きフラグ ref</param>
        /// <returns></returns>
        internal ProcResult DirCode(string strInputDir, List<string> lstInputFiles, List<string> lstEmptyDir, string strOutputDir, string strKey, ref bool blnUpdate)
        {
            // 戻り値
            ProcResult objRslt = new ProcResult();

            // コピー元フォルダ
            string strInDir = string.Empty;

            // コピー先フォルダ
            string strOutDir = string.Empty;

            // インデックス
            int inti = 0;

            // Files are handled first, each going into the output folder that mirrors its own
            // source folder, and empty folders are created after all files. The first result that
            // is not Normal, including Stop, ends the whole run.
            try
            {
                // 一覧分loop
                for (inti = 0; inti < lstInputFiles.Count; inti++)
                {
                    // フォルダ名をコピー
                    strInDir = Path.GetDirectoryName(lstInputFiles[inti]);
                    // The output folder comes from string replacement: C:\in\sub, with strInputDir
                    // C:\in and strOutputDir D:\out, gives D:\out\sub. Replace swaps every
                    // occurrence and compares case exactly.
                    strOutDir = strInDir.Replace(strInputDir, strOutputDir);
                    //出力先フォルダのパス制限
                    if (strOutDir.Length > 256)
                    {
                        // This 256-character limit applies only to the folder; FileCode checks the
                        // full file path again.
                        objRslt.RetValue = ProcResult.EResult.AbNormal;
                        objRslt.ErrorInfo = new ErrorInfo("フォルダ暗号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", string.Empty, strOutDir, (int)MsgCode.RangeOver);
                        return objRslt;
                    }

                    // ディレクトリチェック
                    if (!Directory.Exists(strOutDir))
                    {
                        //出力先フォルダの作成
                        try
                        {
                            // A newly created output folder takes the attributes of its source
                            // folder, while an existing folder keeps its own. A failure in either
                            // call becomes error 13.
                            Directory.CreateDirectory(strOutDir);
                            //このフォルダに元フォルダの属性コピー
                            File.SetAttributes(strOutDir, File.GetAttributes(strInDir));
                        }
                        catch
                        {
                            objRslt.RetValue = ProcResult.EResult.AbNormal;
                            objRslt.ErrorInfo = new ErrorInfo("フォルダ暗号処理", "フォルダの作成に失敗しました。", string.Empty, strOutDir, 13);
                            return objRslt;
                        }
                    }

                    // ファイルをコピー
                    objRslt = FileCode(lstInputFiles[inti], strOutDir, strKey, false, ref blnUpdate);
                    // FileCode is called with blnZip false, so each file is named with .s7f, and
                    // the shared ref flag carries an overwrite choice into every later file. Any
                    // result other than Normal, including Stop, is returned at once.
                    if (objRslt.RetValue != ProcResult.EResult.Normal)
                    {
                        return objRslt;
                    }
                }

                //空フォルダの作成
                for (inti = 0; inti < lstEmptyDir.Count; inti++)
                {
                    //出力先フォルダ名
                    strOutDir = lstEmptyDir[inti].Replace(strInputDir, strOutputDir);
                    //出力先フォルダのパス制限
                    if (strOutDir.Length > 256)
                    {
                        // Empty folders are mapped with the same replacement and checked against
                        // the same 256-character limit.
                        objRslt.RetValue = ProcResult.EResult.AbNormal;
                        objRslt.ErrorInfo = new ErrorInfo("フォルダ暗号処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", string.Empty, strOutDir, (int)MsgCode.RangeOver);
                        return objRslt;
                    }
                    // An empty folder that already exists at the target is left as it is; only
                    // newly created folders receive the source attributes.
                    if (!Directory.Exists(strOutDir))
                    {
                        try
                        {
                            Directory.CreateDirectory(strOutDir);
                            //このフォルダに元フォルダの属性コピー
                            File.SetAttributes(strOutDir, File.GetAttributes(lstEmptyDir[inti]));
                        }
                        catch
                        {
                            objRslt.RetValue = ProcResult.EResult.AbNormal;
                            objRslt.ErrorInfo = new ErrorInfo("フォルダ暗号処理", "フォルダの作成に失敗しました。", string.Empty, strOutDir, 13);
                            return objRslt;
                        }
                    }

                    //進捗表示
                    if (!mblnBatchMode)
                    {
                        // Each empty folder counts as one total step. The file bar is shown full
                        // and the label names the output folder.
                        mfrmPrg.prgFile.Value = mfrmPrg.prgFile.Maximum;
                        mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strOutDir, 100);
                        mfrmPrg.prgTotal.Value += 1;
                        mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", (mfrmPrg.prgTotal.Value) * 100 / mfrmPrg.prgTotal.Maximum);
                        Application.DoEvents();
                    }
                }
                // Empty lists fall through to here and return the fresh ProcResult unchanged.
                return objRslt;
            }
            catch (Exception ex)
            {
                // Failures outside FileCode and outside the folder-creation try, such as in
                // Path.GetDirectoryName or the list access, are reported with the whole input and
                // output folders.
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("フォルダ暗号処理", ex.Message, strInputDir, strOutputDir, (int)MsgCode.SystemOtherErr);
                objRslt.ErrorInfo.Ex = ex;
                return objRslt;
            }
        }
        /// <summary>
        /// Zipファイルを作る
        /// </summary>
        /// <param name="strInputDir">入力フォルダ</param>
        /// <param name="lstInputFiles">入力ファイル一覧</param>
        /// <param name="lstEmptyDir">空フォルダ一覧</param>
        /// <param name="strZipFile">出力Zipファイル</param>
        /// <param name="blnHighComp">高圧縮フラグ</param>
        /// <returns></returns>
        internal ProcResult CreateZip(string strInputDir, List<string> lstInputFiles, List<string> lstEmptyDir, string strZipFile, bool blnHighComp)
        {
            // 戻り値
            ProcResult objRslt = new ProcResult();
            // 共通ヘッダ
            Struct.COMMON_HEAD cmnHead_Data;
            // ZIPファイルデータ
            Struct.ZIP_FILE_DATA zipFileData;
            // ファイル属性
            FileInfo inf = null;
            // フルパス
            string strBase = string.Empty;
            // ファイル名
            string strFileName = string.Empty;
            // 相対パス
            string strRelPath = string.Empty;
            // 相対パス バイトデータ
            byte[] bytRelPath = null;
            // ヘッダデータのバイトデータ
            byte[] bytBinary = null;
            // データのバイトデータ
            byte[] bytBinData = null;
            // データのバイトデータ
            byte[] bytReadData = null;
            // 圧縮モード
            Lz4Net.Lz4Mode intCompMode = new Lz4Net.Lz4Mode();
            // 出力先ストリーム
            FileStream fsZipDest = null;
            // 入力元ストリーム
            FileStream fsZipSource = null;
            // 圧縮ストリーム
            Lz4Net.Lz4CompressionStream zipCompStream = null;
            // インデックス
            int inti = 0;
            // データ読み込みサイズ
            int intReadSize = 0;
            // データ読み込みバイト数
            int intReadCount = 0;
            // ファイルサイズ
            long lngFileSize = 0;
            // 残りサイズ
            long lngRestSize = 0;
            // 変換サイズ
            int intConvSize = 0;

            // The archive is one LZ4 compression stream over the output file. It holds a common
            // header, then for each file a record, its relative path and its raw bytes, then a
            // record and a path for each empty folder. No GetCodeByte call is made here.
            try
            {
                //出力先ファイルのパス制限
                if (strZipFile.Length > 256)
                {
                    // The archive path is limited to 256 characters, as in FileCode. An existing
                    // archive is replaced by FileMode.Create below without asking.
                    objRslt.RetValue = ProcResult.EResult.AbNormal;
                    objRslt.ErrorInfo = new ErrorInfo("圧縮処理", "パスの長さが許容範囲を超えている為、処理を行う事ができません。", strInputDir, strZipFile, (int)MsgCode.RangeOver);
                    return objRslt;
                }

                // 入力フォルダのフルパスをコピーする。
                strBase = Path.GetFullPath(strInputDir);
                //末尾が「ディレクトリセパレータ」でない場合、末尾に付加
                if (strBase[strBase.Length - 1] != Path.DirectorySeparatorChar)
                {
                    // The trailing separator makes the later Replace strip it too: with base
                    // C:\in\, the file C:\in\sub\a.txt becomes sub\a.txt, with no leading
                    // separator.
                    strBase = strBase + Path.DirectorySeparatorChar;
                }

                // 圧縮モードを選択
                if (blnHighComp)
                {
                    // The flag only picks the LZ4 mode; the data written into the stream is the
                    // same in both cases.
                    intCompMode = Lz4Mode.HighCompression;
                }
                else
                {
                    intCompMode = Lz4Mode.Fast;
                }

                //出力先ストリーム
                fsZipDest = new FileStream(strZipFile, FileMode.Create);

                //出力先ストリーム初期化
                zipCompStream = new Lz4CompressionStream(fsZipDest, 262144, intCompMode, true);

                //共通ヘッダ作成
                cmnHead_Data = new Struct.COMMON_HEAD();

                //ファイル種別
                cmnHead_Data.FileKind = "ZIP".ToCharArray();

                //バージョン
                cmnHead_Data.Ver = new byte[4];
                cmnHead_Data.Ver[0] = 2;
                cmnHead_Data.Ver[1] = 0;
                cmnHead_Data.Ver[2] = 0;
                cmnHead_Data.Ver[3] = 0;

                //共通ヘッダのデータをバイトデータに変換、そのデータを出力先に出力
                bytBinary = Struct.ConvCommonHeadToBytes(cmnHead_Data);
                // Every write, the common header included, goes through the compression stream, so
                // the output file holds only LZ4-compressed data.
                zipCompStream.Write(bytBinary, 0, bytBinary.Length);

                //ファイルを圧縮する
                for (inti = 0; inti < lstInputFiles.Count; inti++)
                {
                    //ファイルの属性を取得
                    inf = new FileInfo(lstInputFiles[inti]);

                    //ファイル名を入れる
                    strFileName = Path.GetFileName(lstInputFiles[inti]);

                    // ファイルのパスから入力フォルダのパスを削除して、相対パスを作る
                    strRelPath = Path.GetFullPath(lstInputFiles[inti]).Replace(strBase, string.Empty);

                    //バイトデータに変換
                    bytRelPath = System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(strRelPath);

                    //データ構造体を作る
                    zipFileData = new Struct.ZIP_FILE_DATA();

                    //値を入れる
                    zipFileData.FileType = "1".ToCharArray();
                    // FileNameSize is the byte length of the Shift_JIS path, not its character
                    // count; three Japanese characters give 6 bytes. It marks where the path ends
                    // and the content begins.
                    zipFileData.FileNameSize = bytRelPath.Length;
                    // DataSize and both times are taken from FileInfo. The times are stored as
                    // Windows file times, as in FileCode's header.
                    zipFileData.DataSize = inf.Length;
                    zipFileData.FileUpdTime = inf.LastWriteTime.ToFileTime();
                    zipFileData.FileCreTime = inf.CreationTime.ToFileTime();
                    zipFileData.FileAttr = (int)inf.Attributes;

                    //入力ファイル
                    try
                    {
                        // A file that cannot be opened is recorded as skipped and counted as a
                        // step. continue moves on before its record is written, so the archive has
                        // no entry for it.
                        fsZipSource = new FileStream(lstInputFiles[inti], FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    }
                    catch
                    {
                        // スキップファイルリストに記録
                        mlstSkipFile.Add(lstInputFiles[inti]);
                        //進捗表示
                        if (!mblnBatchMode)
                        {
                            mfrmPrg.prgTotal.Value += 1;
                            mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", (mfrmPrg.prgTotal.Value) * 100 / mfrmPrg.prgTotal.Maximum);
                            Application.DoEvents();
                        }
                        //次のファイルへ
                        continue;
                    }

                    //ファイルサイズを取得
                    lngFileSize = fsZipSource.Length;

                    //値初期化
                    intReadSize = 0;
                    intReadCount = 0;

                    //残りサイズと変換するサイズ初期化
                    lngRestSize = lngFileSize;
                    intConvSize = 0;

                    //バッチでなければファイルの進捗表示
                    if (!mblnBatchMode)
                    {
                        if (lngFileSize > int.MaxValue)
                        {
                            // Files larger than int.MaxValue bytes are shown in megabytes on the
                            // file bar, as in FileCode.
                            mfrmPrg.prgFile.Maximum = (int)(lngFileSize / 1024 / 1024);
                        }
                        else
                        {
                            mfrmPrg.prgFile.Maximum = (int)lngFileSize;
                        }

                        mfrmPrg.prgFile.Value = 0;
                        mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, 0);
                        Application.DoEvents();
                    }

                    //ZIPファイルごとのデータをバイトデータに変換、そのデータを出力先に出力
                    bytBinary = Struct.ConvZipDataToBytes(zipFileData);
                    // The record and the path are written only after the source has opened, so
                    // every record present is followed by its path and its content.
                    zipCompStream.Write(bytBinary, 0, bytBinary.Length);

                    //相対パスデータを出力先に出力
                    zipCompStream.Write(bytRelPath, 0, bytRelPath.Length);

                    //ファイルサイズがintより大きいとき修正
                    while (lngRestSize > 0)
                    {
                        //読込サイズを計算
                        if (lngRestSize > int.MaxValue)
                        {
                            intConvSize = int.MaxValue;
                        }
                        else
                        {
                            intConvSize = (int)lngRestSize;
                        }
                        // Chunks are at most 1 MiB, as in FileCode, but here a new array is
                        // allocated for every chunk and the bytes are written unchanged.
                        intReadSize = Math.Min(1048576, intConvSize);
                        //読み込みサイズ分のバッファを用意する
                        bytReadData = new byte[intReadSize];

                        //ファイルから読み込む
                        intReadCount = fsZipSource.Read(bytReadData, 0, intReadSize);

                        //読み込み中にファイルが短くなった場合は、読み込みエラー
                        if (intReadCount != intReadSize) { throw new EndOfStreamException("ファイルの読み込み中にファイルサイズが変わりました。"); }

                        //残りサイズ
                        lngRestSize = lngRestSize - intReadCount;

                        //指定ファイルに出力
                        zipCompStream.Write(bytReadData, 0, bytReadData.Length);

                        //進捗処理
                        if (!mblnBatchMode)
                        {
                            if (lngFileSize > int.MaxValue)
                            {
                                mfrmPrg.prgFile.Value = (int)((lngFileSize - lngRestSize) / 1024 / 1024);
                            }
                            else
                            {
                                mfrmPrg.prgFile.Value = (int)(lngFileSize - lngRestSize);
                            }

                            mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, ((lngFileSize - lngRestSize) * 100) / lngFileSize);

                            //処理中断
                            if (mfrmPrg.ProcCancel)
                            {
                                // Confirming returns mid-file. finally then closes the compression
                                // stream and the file, leaving an archive that ends partway
                                // through an entry.
                                if (MessageBox.Show("処理を中断してよろしいですか？", "セキュアセブン", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    objRslt.RetValue = ProcResult.EResult.Stop;
                                    return objRslt;
                                }
                                else
                                {
                                    mfrmPrg.ProcCancel = false;
                                }
                            }

                            Application.DoEvents();
                        }
                    }

                    if (!mblnBatchMode)
                    {
                        // 進捗処理
                        mfrmPrg.prgFile.Value = mfrmPrg.prgFile.Maximum;
                        mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, 100);
                        mfrmPrg.prgTotal.Value += 1;
                        mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", (mfrmPrg.prgTotal.Value) * 100 / mfrmPrg.prgTotal.Maximum);
                        Application.DoEvents();
                    }
                    // Each source is closed as soon as its content is written, so only one input
                    // file is open at a time.
                    fsZipSource.Close();
                    fsZipSource.Dispose();
                    fsZipSource = null;
                }

                //空フォルダがなければスキップ
                if (lstEmptyDir != null && lstEmptyDir.Count > 0)
                {
                    //空フォルダ
                    for (inti = 0; inti < lstEmptyDir.Count; inti++)
                    {
                        //フォルダ名を入れる
                        strFileName = Path.GetFileName(lstEmptyDir[inti]);

                        //相対パスを作る
                        strRelPath = Path.GetFullPath(lstEmptyDir[inti]).Replace(strBase, string.Empty);

                        //バイトデータに変換
                        bytRelPath = System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(strRelPath);

                        //データ構造体を作る
                        zipFileData = new Struct.ZIP_FILE_DATA();

                        //値を入れる
                        zipFileData.FileType = "2".ToCharArray();
                        // Empty folders use type 2 with zero size and zero times, keeping only the
                        // attribute bits, and no content follows their path.
                        zipFileData.FileNameSize = bytRelPath.Length;

                        //値を入れる
                        inf = new FileInfo(lstEmptyDir[inti]);
                        zipFileData.DataSize = 0;
                        zipFileData.FileUpdTime = 0;
                        zipFileData.FileCreTime = 0;
                        zipFileData.FileAttr = (int)inf.Attributes;

                        //バッチでなければファイルの進捗表示
                        if (!mblnBatchMode)
                        {
                            // For each empty folder, the file bar is set to a one-step scale,
                            // shown empty and then full.
                            mfrmPrg.prgFile.Maximum = 1;
                            mfrmPrg.prgFile.Value = 0;
                            mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, 0);
                            Application.DoEvents();
                        }

                        //ZIPファイルごとのデータをバイトデータに変換、そのデータを出力先に出力
                        bytBinary = Struct.ConvZipDataToBytes(zipFileData);
                        zipCompStream.Write(bytBinary, 0, bytBinary.Length);

                        //相対パスデータを出力先に出力
                        zipCompStream.Write(bytRelPath, 0, bytRelPath.Length);

                        //バッチでなければファイルの進捗表示
                        if (!mblnBatchMode)
                        {
                            // 進捗処理
                            mfrmPrg.prgFile.Value = mfrmPrg.prgFile.Maximum;
                            mfrmPrg.lblFile.Text = string.Format("{0}({1}％)", strFileName, 100);
                            mfrmPrg.prgTotal.Value += 1;
                            mfrmPrg.lblTotal.Text = string.Format("全体({0}％)", (mfrmPrg.prgTotal.Value) * 100 / mfrmPrg.prgTotal.Maximum);
                            Application.DoEvents();
                        }
                    }
                }

                // Success returns the ProcResult as constructed; the streams are closed in finally
                // after this return value is chosen.
                return objRslt;
            }
            catch (PathTooLongException exPathTooLong)
            {
                // As in FileCode, PathTooLongException is caught before IOException, which it
                // derives from.
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("圧縮処理", exPathTooLong.Message, strInputDir, strZipFile, (int)MsgCode.RangeOver);
                objRslt.ErrorInfo.Ex = exPathTooLong;
                return objRslt;
            }
            catch (IOException exIO)
            {
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("圧縮処理", exIO.Message, strInputDir, strZipFile, (int)MsgCode.FileAccessErr);
                objRslt.ErrorInfo.Ex = exIO;
                return objRslt;
            }
            catch (UnauthorizedAccessException exUnautho)
            {
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("圧縮処理", exUnautho.Message, strInputDir, strZipFile, (int)MsgCode.FileAccessErr);
                objRslt.ErrorInfo.Ex = exUnautho;
                return objRslt;
            }
            catch (Exception ex)
            {
                objRslt.RetValue = ProcResult.EResult.AbNormal;
                objRslt.ErrorInfo = new ErrorInfo("圧縮処理", ex.Message, strInputDir, strZipFile, (int)MsgCode.SystemOtherErr);
                objRslt.ErrorInfo.Ex = ex;
                return objRslt;
            }
            finally
            {
                if (fsZipSource != null)
                {
                    fsZipSource.Close();
                    fsZipSource.Dispose();
                    fsZipSource = null;
                }
                // The compression stream is closed before the file stream it writes to, so data it
                // still holds can reach the file before the file closes.
                if (zipCompStream != null)
                {
                    zipCompStream.Close();
                    zipCompStream.Dispose();
                    zipCompStream = null;
                }
                if (fsZipDest != null)
                {
                    fsZipDest.Close();
                    fsZipDest.Dispose();
                    fsZipDest = null;
                }
                if (inf != null)
                {
                    inf = null;
                }
                if (bytRelPath != null)
                {
                    bytRelPath = null;
                }
                if (bytBinary != null)
                {
                    bytBinary = null;
                }
                if (bytBinData != null)
                {
                    bytBinData = null;
                }
                if (bytReadData != null)
                {
                    bytReadData = null;
                }

                // A full garbage collection runs at the end of every call, which releases the
                // per-chunk buffers of up to 1 MiB each.
                GC.Collect();
            }
        }
    }
}
