/*
 * Carries a method's outcome: a result value from EResult and, for a failure, the ErrorInfo that
 * describes it. A new instance reports Normal with no error info, and callers change both through
 * the properties.
 */
namespace ZALSARIX.SecureSeven.AppCommon
{
    /// <summary>
    /// 処理結果を格納クラス
    /// </summary>
    public class ProcResult
    {
        /// <summary>
        /// 戻り値管理用列挙型
        /// </summary>
        public enum EResult
        {
            /// <summary>
            /// 正常終了
            /// </summary>
            Normal = 0,
            /// <summary>
            /// The values are explicit, so casting a result to int gives 0, 1 or 10.
            /// </summary>
            Stop = 1,
            /// <summary>
            /// 異常終了
            /// </summary>
            AbNormal = 10,
        }

        /// <summary>
        /// 処理結果を格納（エラー処理有り）
        /// </summary>
        private EResult mRetValue = EResult.Normal;
        public EResult RetValue
        {
            get { return mRetValue; }
            set { mRetValue = value; }
        }

        /// <summary>
        /// エラー情報を格納（エラー処理有り）
        /// </summary>
        private ErrorInfo mErrorInfo = null;
        public ErrorInfo ErrorInfo
        {
            get { return mErrorInfo; }
            set { mErrorInfo = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProcResult()
        {
            mRetValue = EResult.Normal;
            mErrorInfo = null;
        }
    }
}
