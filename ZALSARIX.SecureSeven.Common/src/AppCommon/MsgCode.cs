/*
 * Defines integer error codes for failed file, folder and path operations, with one general system
 * error code.
 */
namespace ZALSARIX.SecureSeven.AppCommon
{
    /// <summary>
    /// メッセージ（エラー）コード
    /// </summary>
    public enum MsgCode
    {
        /// <summary>
        /// The explicit values leave gaps (11, 13 and 14), so casting those integers to MsgCode
        /// gives values with no name.
        /// </summary>
        FolderNotExist = 10,    // 指定されたファイル・フォルダが存在しない為、処理を中断致しました。
        FileAccessErr = 12,     // ファイルアクセス中にエラーとなりました。
        HiddenDirPath = 15,     // 指定パスに処理禁止フォルダを含んでいる為、処理を行うことができません。
        NotDirPath = 16,        // 出力先には、フォルダ名を指定して下さい。
        SharedPath = 17,        // ネットワーク上の共有フォルダは指定できません。
        NotMadeDir = 18,        // フォルダの作成に失敗しました。
        RangeOver = 19,         // パスの長さが許容範囲を超えている為、処理を行う事ができません。
        FileNotKeyFormat = 20,  // 指定されたファイルは暗号ファイルではありません。
        SystemOtherErr = 99     // システムエラー
    }
}
