namespace ZALSARIX.SecureSeven.AppCommon
{
    /// <summary>
    /// システム定数クラス
    /// </summary>
    public static class SysConst
    {
        #region 定数
        /// <summary>
        /// アプリケーション名（メッセージボックスのタイトル）
        /// </summary>
        public const string APP_NAME = "セキュアセブン";
        /// <summary>
        /// 設定キーの登録数
        /// </summary>
        public const int cKeyNum = 99;
        /// <summary>
        /// 設定キー1のレジストリ値名
        /// </summary>
        public const string cKey = "DefaultKey";
        /// <summary>
        /// 設定キー2以降のレジストリ値名（{0}にキー番号）
        /// </summary>
        public const string cSubKey = "DefaultKey{0}";
        /// <summary>
        /// 設定キー備考のレジストリ値名（{0}にキー番号）
        /// </summary>
        public const string cKeyBikou = "KeyBikou{0:00}";
        /// <summary>
        /// 環境設定のレジストリキー
        /// </summary>
        public const string cEnvKeyName = @"SOFTWARE\ZalsarixSoft\Env";
        #endregion

        #region 列挙型
        /// <summary>
        /// レジストリのルートキー
        /// </summary>
        public enum EBaseKey
        {
            LOCAL_MACHINE,  // HKEY_LOCAL_MACHINE
            HKCU            // HKEY_CURRENT_USER
        }

        /// <summary>
        /// 上書き確認ダイアログ等の戻り値
        /// </summary>
        public enum EMSG_Return
        {
            OK,             // ＯＫ
            clsReNm,        // 別名で保存
            clsNo,          // 処理中止（このファイルを飛ばす）
            clsUpdateAll,   // すべて上書き
            clsCancel       // キャンセル
        }
        #endregion
    }
}
