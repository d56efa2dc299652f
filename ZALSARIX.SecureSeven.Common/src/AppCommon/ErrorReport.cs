/*
 * Stores error records in a Shift_JIS comma-separated file and prints them as A4 reports.
 * SaveTmpFile appends one row per ErrorInfo and writes a header first when the file is new.
 * PrintReportFile reads such a file back, skips the header, rebuilds an ErrorInfo for each row and
 * passes it to PrintReport. PrintReport renders the text through CreatePrintText into
 * mstrPrintText and starts a PrintDocument whose PrintPage handler measures, wraps and pages that
 * text. The handler keeps its reading position across pages in the StringReader msr, which it
 * creates on the first page and closes after the last page or on an error.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Drawing.Printing;
using System.IO;
using System.Text;

namespace ZALSARIX.SecureSeven.AppCommon
{
    public class ErrorReport : IDisposable
    {
        /// <summary>
        /// SEP is both the column separator that SaveTmpFile writes and the delimiter given to
        /// TextFieldParser, so the two sides stay in step; file lists inside a field are joined
        /// with a literal ",".
        /// </summary>
        private const string SEP = @",";
        private const char LINE_BREAK_1 = '\r';
        private const char LINE_BREAK_2 = '\n';


        /// <summary>
        /// mstrPrintText and msr carry state from PrintReport into the PrintPage handler across
        /// page events; when msr is null, the next PrintPage call starts from the top of the text.
        /// </summary>
        private string mstrPrintText = null;
        private StringReader msr = null;

        public ErrorReport()
        {
        }

        public void Dispose()
        {
        }

        public void SaveTmpFile(string strFileNM, ErrorInfo errInfo)
        {
            // 新規作成フラグ
            bool blnCreate = false;
            System.Text.StringBuilder sb = null;

            // Existence is checked before the StreamWriter opens the file, because opening in
            // append mode creates the file, after which a new file could no longer be told apart
            // from an old one.
            if (!System.IO.File.Exists(strFileNM)) { blnCreate = true; }

            // Append mode keeps earlier rows, so repeated calls build up one file with a single
            // header.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(strFileNM, true, System.Text.Encoding.GetEncoding("Shift_JIS")))
            {
                if (blnCreate)
                {
                    sb = new System.Text.StringBuilder();
                    sb.Append("エラー発生時刻" + SEP);
                    sb.Append("エラー発生個所" + SEP);
                    sb.Append("エラー内容" + SEP);
                    sb.Append("エラーファイル情報(入力)" + SEP);
                    sb.Append("エラーファイル情報(出力)" + SEP);
                    sb.Append("詳細エラーコード");
                    sw.WriteLine(sb.ToString());
                }

                sb = new System.Text.StringBuilder();

                // Row order matches the header: date, place, quoted content, quoted input list,
                // quoted output list, code.
                sb.Append(errInfo.ErrorDate + SEP);
                sb.Append(errInfo.ErrorPos + SEP);
                // Content and the joined file lists are wrapped in quotes so the commas inside
                // them stay in one field. A '"' inside a value is doubled, as TextFieldParser
                // expects inside a quoted field.
                sb.Append(@"""" + errInfo.Content.Replace(@"""", @"""""") + @""",");
                // Example: InputFile {"a.csv", "b.csv"} is written as "a.csv,b.csv" inside quotes,
                // and PrintReportFile splits it back into the two names. A null list writes an
                // empty quoted field, which reads back as {""}, so the printed report omits that
                // section.
                sb.Append(@"""");
                if (errInfo.InputFile != null) { sb.Append(string.Join(",", errInfo.InputFile).Replace(@"""", @"""""")); }
                sb.Append(@""",");
                sb.Append(@"""");
                if (errInfo.OutputFile != null) { sb.Append(string.Join(",", errInfo.OutputFile).Replace(@"""", @"""""")); }
                sb.Append(@""",");
                // The code is written as a bare integer so that int.Parse can read it back in
                // PrintReportFile.
                sb.Append(errInfo.ErrorCode);
                sw.WriteLine(sb.ToString());
            }
        }

        /// <summary>
        /// Prints each data row as its own print job, in file order.
        /// </summary>
        public void PrintReportFile(string strFileNM, string strPrinter)
        {
            string[] strLineBuf = null;
            ErrorInfo errInfo = null;

            // Shift_JISで書かれたファイルを読み込む
            using (var tfp = new Microsoft.VisualBasic.FileIO.TextFieldParser(
                    strFileNM, Encoding.GetEncoding("Shift_JIS")))
            {
                // フィールドが区切り文字で区切られているに設定
                tfp.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                // 区切り文字はコンマ
                tfp.SetDelimiters(SEP);

                // The first ReadFields discards the header row that SaveTmpFile writes.
                tfp.ReadFields();
                // 末尾まで繰り返す
                while (!tfp.EndOfData)
                {
                    // フィールドを読み込む
                    strLineBuf = tfp.ReadFields();

                    errInfo = new ErrorInfo();
                    errInfo.ErrorDate = strLineBuf[0];
                    errInfo.ErrorPos = strLineBuf[1];
                    errInfo.Content = strLineBuf[2];
                    // Splitting on ',' undoes the join made in SaveTmpFile, so a file name that
                    // itself contains a comma comes back as two entries.
                    errInfo.InputFile = strLineBuf[3].Split(',');
                    errInfo.OutputFile = strLineBuf[4].Split(',');
                    // int.Parse throws on a non-numeric code column; the exception leaves the
                    // loop, and any later rows are not printed.
                    errInfo.ErrorCode = int.Parse(strLineBuf[5]);


                    // 印刷
                    this.PrintReport(errInfo, strPrinter);
                }
            }
        }

        public void PrintReport(ErrorInfo errInfo, string strPrinter)
        {
            // PrintDate is stamped here, so the report shows when it was printed, not when the row
            // was saved.
            errInfo.PrintDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            // The text is kept in a field because the PrintPage handler gets only the event
            // arguments; it reads the text through msr.
            mstrPrintText = this.CreatePrintText(errInfo);

            using (System.Drawing.Printing.PrintDocument pdErrorReport = new System.Drawing.Printing.PrintDocument())
            {
                //ページ印刷時、pdErrorReport_PrintPageが呼び出されるように設定
                pdErrorReport.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pdErrorReport_PrintPage);

                //プリンタの選択、条件付け。
                pdErrorReport.PrinterSettings.PrinterName = strPrinter;
                // StandardPrintController prints without the page-progress dialog that the default
                // controller shows.
                pdErrorReport.PrintController = new StandardPrintController();

                //印刷処理にかかる各種設定を行う。
                pdErrorReport.DocumentName = @"セキュアセブン - エラー票";

                //余白の設定
                pdErrorReport.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(30, 30, 30, 30);

                // A4に指定
                foreach (PaperSize size in pdErrorReport.PrinterSettings.PaperSizes)
                {
                    // Takes the first A4 entry in the printer's list; if the printer lists no A4
                    // size, the default paper size stays.
                    if (size.Kind == PaperKind.A4)
                    {
                        pdErrorReport.DefaultPageSettings.PaperSize = size;
                        break;
                    }
                }

                //印刷処理を行う。
                pdErrorReport.Print();
            }
        }

        /// <summary>
        /// Builds the same layout as the mail body in ErrorMail, with a title line and the print
        /// time added at the top, and the same rules for when the file sections appear.
        /// </summary>
        private string CreatePrintText(ErrorInfo errInfo)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            sb.AppendLine("               ★★★★ バッチ処理 エラー報告書 ★★★★");
            sb.AppendLine("");
            sb.AppendLine("");
            sb.AppendLine("バッチ処理中に下記のエラーとなりました。");
            sb.AppendLine("-------------------------------------------------------");
            sb.AppendLine("");
            sb.AppendLine("■ エラー報告書出力時刻");
            sb.AppendLine("　" + errInfo.PrintDate);
            sb.AppendLine("");
            sb.AppendLine("■ エラー発生時刻");
            sb.AppendLine("　" + errInfo.ErrorDate);
            sb.AppendLine("");
            sb.AppendLine("■ 端末名");
            sb.AppendLine("　" + System.Environment.MachineName);
            sb.AppendLine("");
            sb.AppendLine("■ エラー発生個所");
            sb.AppendLine("　" + errInfo.ErrorPos);
            sb.AppendLine("");
            sb.AppendLine("■ エラー内容");
            sb.AppendLine("　" + errInfo.Content);
            sb.AppendLine("");

            if (errInfo.InputFile != null && errInfo.InputFile.Length > 0 && !string.IsNullOrEmpty(errInfo.InputFile[0]))
            {
                sb.AppendLine("■ エラーファイル情報（入力）");
                for (int i = 0; i < errInfo.InputFile.Length; ++i)
                {
                    sb.AppendLine("　" + errInfo.InputFile[i]);
                }
                sb.AppendLine("");
            }

            if (errInfo.OutputFile != null && errInfo.OutputFile.Length > 0 && !string.IsNullOrEmpty(errInfo.OutputFile[0]))
            {
                sb.AppendLine("■ エラーファイル情報（出力）");
                for (int i = 0; i < errInfo.OutputFile.Length; ++i)
                {
                    sb.AppendLine("　" + errInfo.OutputFile[i]);
                }
                sb.AppendLine("");
            }

            sb.AppendLine("■ エラーコード");
            sb.AppendLine("　" + errInfo.ErrorCode);
            return sb.ToString();
        }
        /// <summary>
        /// PrintDocument calls this handler once per page. Each pass of the outer loop builds one
        /// line: characters are appended while the measured width of the line plus the next
        /// character fits within MarginBounds.Width, and a CR, LF or CRLF ends the line and is
        /// consumed. A line is drawn unless it is an empty remainder at the very end of the text.
        /// Then the top position moves down by one line height, and a new page is requested once
        /// the next line would pass MarginBounds.Height.
        /// </summary>
        private void pdErrorReport_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            System.Drawing.Font fontObject = null;
            float fltLineHeight = 0;
            float fltLeftrMergin = 0;
            float fltTopMergin = 0;

            StringBuilder sbLig = null;

            try
            {
                // 初回印字時のみ実施
                if (this.msr == null)
                {
                    // The reader is created only when msr is null and is kept between page calls,
                    // so the second page continues where the first one stopped.
                    this.msr = new StringReader(this.mstrPrintText);
                }

                //文字フォント、サイズ
                fontObject = new System.Drawing.Font(@"ＭＳ ゴシック", 12);

                //行の高さを計算
                fltLineHeight = fontObject.GetHeight(e.Graphics);
                //余白を取得：左
                fltLeftrMergin = e.MarginBounds.Left;
                //余白を取得：上
                fltTopMergin = e.MarginBounds.Top;

                //印刷する各ページ
                while (msr.Peek() > -1)
                {
                    // １行の文字列初期化
                    sbLig = new StringBuilder();

                    //１行の文字列中に入る文字列を取得
                    while (this.msr.Peek() > -1)
                    {
                        // With CRLF, the else branch reads the CR, sees the LF and reads it too,
                        // so the pair counts as one line break; a lone LF also ends the line.
                        if (this.msr.Peek() != LINE_BREAK_1 && this.msr.Peek() != LINE_BREAK_2)
                        {
                            //文字列の幅を計算
                            var width = e.Graphics.MeasureString(sbLig.ToString() + (char)this.msr.Peek(), fontObject).Width;

                            //１行の幅を超えた場合、それを最後の文字列として行の処理を終える
                            if (width > e.MarginBounds.Width)
                            {
                                // Breaking here leaves the character that did not fit unread, so
                                // it starts the next line.
                                break;
                            }
                            else
                            {
                                //１文字追加
                                sbLig.Append((char)this.msr.Read());
                            }
                        }
                        else
                        {
                            // 改行コードの制御
                            this.msr.Read();
                            if (this.msr.Peek() == LINE_BREAK_2)
                            {
                                this.msr.Read();
                            }
                            break;
                        }
                    }

                    //文字列長が０かつ残りの文字が無い場合は行印刷の必要なし
                    if (sbLig.Length != 0 || msr.Peek() != -1)
                    {
                        // 行を印刷
                        e.Graphics.DrawString(
                            sbLig.ToString(),
                            fontObject,
                            System.Drawing.Brushes.Black,
                            fltLeftrMergin,
                            fltTopMergin);

                        //印刷の高さを更新
                        fltTopMergin = fltTopMergin + fltLineHeight;

                        // 印字する文字があるかどうか
                        if (this.msr.Peek() > -1)
                        {
                            //高さチェック
                            if ((fltTopMergin + fltLineHeight) > e.MarginBounds.Height)
                            {
                                //次のページがある場合
                                e.HasMorePages = true;
                                // With HasMorePages set, PrintDocument calls the handler again for
                                // the next page, and msr is left open to continue from the same
                                // position.
                                break;
                            }
                        }
                    }
                }

                //次ページチェック
                if (!e.HasMorePages)
                {
                    // After the last page, the reader is closed and cleared, so the next
                    // PrintReport starts from a fresh reader.
                    if (this.msr != null)
                    {
                        msr.Close();
                        msr.Dispose();
                        msr = null;
                    }
                }
            }
            catch
            {
                // On any error, the reader is also cleared, so a later print does not resume
                // partway through the failed text; the exception is then rethrown to the caller.
                if (this.msr != null)
                {
                    msr.Close();
                    msr.Dispose();
                    msr = null;
                }
                throw;
            }
            finally
            {
                // ページごとに作るフォントを解放
                if (fontObject != null) { fontObject.Dispose(); }
            }
        }
    }
}
