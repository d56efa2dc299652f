/*
 * Holds one error record as settable properties: when it happened and was printed, where it
 * happened, the message, input and output file lists, a numeric code, a pool flag and an
 * exception. The two filled constructors stamp ErrorDate with the current local time. The
 * parameterless one leaves every string empty, the file arrays and exception null, the code 0 and
 * the flag false, so callers fill fields one by one. In this document ErrorMail and ErrorReport
 * read these records to build mail and print text, ErrorReport rebuilds them from CSV rows, and
 * FilePath creates them for its error log.
 */
using System;

namespace ZALSARIX.SecureSeven.AppCommon
{
    public class ErrorInfo
    {
        /// <summary>
        /// Neither constructor sets PrintDate; ErrorReport.PrintReport fills it just before
        /// printing, so it stays empty for records that are only mailed or saved.
        /// </summary>
        private string mstrPrintDate = string.Empty;
        /// <summary>
        /// エラーレポート印字時刻設定
        /// </summary>
        public string PrintDate
        {
            set { this.mstrPrintDate = value; }
            get { return this.mstrPrintDate; }
        }

        private string mstrErrorDate = string.Empty;
        /// <summary>
        /// エラー発生時刻設定
        /// </summary>
        public string ErrorDate
        {
            set { this.mstrErrorDate = value; }
            get { return this.mstrErrorDate; }
        }

        private string mstrErrorPos = string.Empty;
        /// <summary>
        /// エラー発生個所設定
        /// </summary>
        public string ErrorPos
        {
            set { this.mstrErrorPos = value; }
            get { return this.mstrErrorPos; }
        }

        private string mstrContent = string.Empty;
        /// <summary>
        ///  エラー内容設定
        /// </summary>
        public string Content
        {
            set { mstrContent = value; }
            get { return mstrContent; }
        }

        /// <summary>
        /// InputFile and OutputFile stay null until a constructor or setter fills them; readers in
        /// this document test for null, an empty array and an empty first element before printing a
        /// file section.
        /// </summary>
        private string[] mstrInputFile = null;
        /// <summary>
        /// エラーファイル情報（入力）設定
        /// </summary>
        public string[] InputFile
        {
            set { this.mstrInputFile = value; }
            get { return this.mstrInputFile; }
        }

        private string[] mstrOutputFile = null;
        /// <summary>
        /// エラーファイル情報（出力）設定
        /// </summary>
        public string[] OutputFile
        {
            set { this.mstrOutputFile = value; }
            get { return this.mstrOutputFile; }
        }

        private int mintErrorCode = 0;
        /// <summary>
        /// エラーコード設定
        /// </summary>
        public int ErrorCode
        {
            set { this.mintErrorCode = value; }
            get { return this.mintErrorCode; }
        }

        /// <summary>
        /// Neither constructor sets ErrorPool or Ex, so they keep false and null until a caller
        /// assigns them.
        /// </summary>
        private bool mblnErrorPool = false;
        /// <summary>
        /// エラープールフラグ設定
        /// </summary>
        public bool ErrorPool
        {
            set { this.mblnErrorPool = value; }
            get { return this.mblnErrorPool; }
        }

        private System.Exception mEx = null;
        /// <summary>
        /// 例外情報設定
        /// </summary>
        public System.Exception Ex
        {
            set { this.mEx = value; }
            get { return this.mEx; }
        }
        
        public ErrorInfo()
        {
        }

        /// <summary>
        /// エラー情報のコンストラクタ
        /// </summary>
        /// <param name="strErrorPos">バッチ処理名（エラー発生個所）</param>
        /// <param name="strContent">エラー内容</param>
        /// <param name="strInputFile">入力ファイル名</param>
        /// <param name="strOutputFile">出力ファイル名</param>
        /// <param name="intErrorCode">独自エラーコード</param>
        public ErrorInfo(string strErrorPos, string strContent, string strInputFile, string strOutputFile, int intErrorCode)
        {
            // The custom format gives a 24-hour, zero-padded time, so hour 3 PM prints as 15; '/'
            // in a custom .NET format is the current culture's date separator, so the text follows
            // that culture.
            this.mstrErrorDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            this.mstrErrorPos = strErrorPos;
            this.mstrContent = strContent;
            // Each single name is wrapped in a one-element array, so "" becomes {""}; readers
            // treat that as no file because they check only whether the first element is empty.
            this.mstrInputFile = new string[] { strInputFile };
            this.mstrOutputFile = new string[] { strOutputFile };
            this.mintErrorCode = intErrorCode;
        }

        /// <summary>
        /// エラー情報のコンストラクタ
        /// </summary>
        /// <param name="strErrorPos">バッチ処理名（エラー発生個所）</param>
        /// <param name="strContent">エラー内容</param>
        /// <param name="strInputFile">入力ファイル名</param>
        /// <param name="strOutputFile">出力ファイル名</param>
        /// <param name="intErrorCode">独自エラーコード</param>
        public ErrorInfo(string strErrorPos, string strContent, string[] strInputFile, string[] strOutputFile, int intErrorCode)
        {
            this.mstrErrorDate = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            this.mstrErrorPos = strErrorPos;
            this.mstrContent = strContent;
            // The caller's arrays are stored by reference, not copied, so later changes to those
            // arrays show up in this record.
            this.mstrInputFile = strInputFile;
            this.mstrOutputFile = strOutputFile;
            this.mintErrorCode = intErrorCode;
        }
    }
}
