namespace ZALSARIX.SecureSeven.Secure7
{
    /// <summary>
    /// 設定キー情報（環境設定画面で 1 キー分を保持する）
    /// </summary>
    internal class SettingKeyInfo
    {
        /// <summary>設定キー</summary>
        internal string KeyData { get; set; }
        /// <summary>設定キー（確認）</summary>
        internal string KeyCheck { get; set; }
        /// <summary>備考</summary>
        internal string Bikou { get; set; }
        /// <summary>更新フラグ</summary>
        internal bool Update { get; set; }
    }
}
