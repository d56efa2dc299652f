/*
 * Strings and byte arrays are turned into buffers for two native entry points, one that encrypts
 * and one that decrypts. Each call passes the input, an output buffer of the same length, the key
 * as a StringBuilder, the input length and the key's character count. String encryption encodes
 * with Shift_JIS, string decryption reads its input as ASCII, and decryption to a string decodes
 * the result with Shift_JIS. No state is shared between calls, so each method stands alone.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace ZALSARIX.SecureSeven.CommonFunction
{
    /// <summary>
    /// This is a thin wrapper over the native C4Custom.dll. Every method returns false instead of
    /// throwing, and any native return code other than 0 counts as failure.
    /// </summary>
    public static class DataCode
    {
        // 文字列の暗号化
        // 引数
        //  strWord : 暗号化対象文字列
        //  strKey  : 暗号化キー
        //  bytRet  : 暗号化された結果を格納するbyte[]配列
        // 戻り値
        //  変換の成功・失敗
        public static bool GetCodeWords(string strWord, string strKey, ref byte[] bytRet)
        {
            int iRet = 0;
            byte[] bytIn = null;
            byte[] bytOut = null;
            StringBuilder lpcKey = null;

            // Any exception in this block, such as a null word, a null key or a missing
            // C4Custom.dll, lands in the catch and gives false with bytRet set to null.
            try
            {
                // 入力値を
                // C4Custom_Encryptionへ引き渡せる形に実施する。
                // （復号側の GetRecodeByte と同じ Shift_JIS で、日本語も失わない）
                bytIn = Encoding.GetEncoding("Shift_JIS").GetBytes(strWord);

                // 出力値を格納するbyte[]配列を準備する。
                bytOut = new byte[bytIn.Length];

                // C4Custom_Encryptionへ引き渡せる形に実施する。
                lpcKey = new StringBuilder(strKey);

                // C4Custom_Encryptionをコール
                iRet = C4Custom_Encryption(bytIn, bytOut, lpcKey, bytIn.Length, strKey.Length);
                
                // Only code 0 hands out bytOut. The output has the input's length, so "暗号", which
                // is 4 Shift_JIS bytes, encrypts to 4 bytes.
                if(iRet == 0)
                {
                    // 正常終了
                    bytRet = bytOut;
                    return true;
                }
                else
                {
                    // 異常終了
                    bytRet = null;
                    return false;
                }
            }
            catch
            {
                // 発生事象無しなんで、返却値だけ設定して終了
                bytRet = null;
                return false;
            }
            finally
            {
                // 使い終わったのでデータ削除処理を実施
                if (bytIn != null) { bytIn = null; }
                if (bytOut != null) { bytOut = null; }
                // Clear empties the managed copy of the key once the native call is done.
                if (lpcKey != null) { lpcKey.Clear(); lpcKey = null; }
            }
        }

        // バイト配列の暗号化
        // 引数
        //  bytData : 暗号化対象バイト配列
        //  strKey  : 暗号化キー
        //  bytRet  : 暗号化された結果を格納するbyte[]配列
        // 戻り値
        //  変換の成功・失敗
        public static bool GetCodeByte(byte[] bytData, string strKey, ref byte[] bytRet)
        {
            int iRet = 0;
            StringBuilder lpcKey = null;

            // Once bytData is read, bytRet is replaced with a new buffer of the input's length.
            // After a non-zero code the caller therefore holds that buffer, not null, and only the
            // return value tells success.
            try
            {
                // 出力値を格納するbyte[]配列を準備する。
                bytRet = new byte[bytData.Length];

                // C4Custom_Encryptionへ引き渡せる形に実施する。
                lpcKey = new StringBuilder(strKey);

                // C4Custom_Encryptionをコール
                iRet = C4Custom_Encryption(bytData, bytRet, lpcKey, bytData.Length, strKey.Length);

                if (iRet == 0)
                {
                    // 正常終了
                    return true;
                }
                else
                {
                    // 異常終了
                    return false;
                }
            }
            catch
            {
                // 発生事象無しなんで、返却値だけ設定して終了
                return false;
            }
            finally
            {
                // 使い終わったのでデータ削除処理を実施
                if (lpcKey != null) { lpcKey.Clear(); lpcKey = null; }
            }
        }


        // 文字列の復号化
        // 引数
        //  strWord : 復号化対象文字列
        //  strKey  : 暗号化キー
        //  bytRet  : 復号化された結果を格納するbyte[]配列
        // 戻り値
        //  復号化の成功・失敗
        public static bool GetRecodeWords(string strWord, string strKey, ref byte[] bytRet)
        {
            int iRet = 0;
            byte[] bytIn = null;
            byte[] bytOut = null;
            StringBuilder lpcKey = null;

            // The text is read as ASCII bytes, so each character outside ASCII becomes one '?'
            // byte. "AB" gives 2 bytes in and 2 bytes out.
            try
            {
                // 入力値を
                // C4Custom_Decryptionへ引き渡せる形に実施する。
                bytIn = Encoding.ASCII.GetBytes(strWord);

                // 出力値を格納するbyte[]配列を準備する。
                bytOut = new byte[bytIn.Length];

                // C4Custom_Decryptionへ引き渡せる形に実施する。
                lpcKey = new StringBuilder(strKey);

                // C4Custom_Decryptionをコール
                iRet = C4Custom_Decryption(bytIn, bytOut, lpcKey, bytIn.Length, strKey.Length);

                if (iRet == 0)
                {
                    // 正常終了
                    bytRet = bytOut;
                    return true;
                }
                else
                {
                    // 異常終了
                    bytRet = null;
                    return false;
                }
            }
            catch
            {
                // 発生事象無しなんで、返却値だけ設定して終了
                bytRet = null;
                return false;
            }
            finally
            {
                // 使い終わったのでデータ削除処理を実施
                if (bytIn != null) { bytIn = null; }
                if (bytOut != null) { bytOut = null; }
                if (lpcKey != null) { lpcKey.Clear(); lpcKey = null; }
            }
        }

        // バイト配列の復号化
        // 引数
        //  bytData : 復号化対象バイト配列
        //  strKey  : 暗号化キー
        //  bytRet  : 復号化された結果を格納するbyte[]配列
        // 戻り値
        //  復号化の成功・失敗
        public static bool GetRecodeByte(byte[] bytData, string strKey, ref byte[] bytRet)
        {
            int iRet = 0;
            StringBuilder lpcKey = null;

            // As in GetCodeByte, bytRet is replaced before decryption, so after a failed native
            // call it holds a buffer of the input's length rather than null.
            try
            {
                // 出力値を格納するbyte[]配列を準備する。
                bytRet = new byte[bytData.Length];

                // C4Custom_Decryptionへ引き渡せる形に実施する。
                lpcKey = new StringBuilder(strKey);

                // C4Custom_Decryptionをコール
                iRet = C4Custom_Decryption(bytData, bytRet, lpcKey, bytData.Length, strKey.Length);

                if (iRet == 0)
                {
                    // 正常終了
                    return true;
                }
                else
                {
                    // 異常終了
                    return false;
                }
            }
            catch
            {
                // 発生事象無しなんで、返却値だけ設定して終了
                return false;
            }
            finally
            {
                // 使い終わったのでデータ削除処理を実施
                if (lpcKey != null) { lpcKey.Clear(); lpcKey = null; }
            }
        }

        // バイト配列の復号化し、文字列としての結果を得る。
        // 引数
        //  bytData : 復号化対象バイト配列
        //  strKey  : 暗号化キー
        //  strRet  : 復号化された結果を格納する文字列
        // 戻り値
        //  復号化の成功・失敗
        public static bool GetRecodeByte(byte[] bytData, string strKey, ref string strRet)
        {
            int iRet = 0;
            byte[] bytWork = null;
            StringBuilder lpcKey = null;

            // Decryption goes into a local buffer, and strRet is set only from it: the decoded
            // text on code 0, an empty string on a non-zero code or an exception.
            try
            {
                // 出力値を格納するbyte[]配列を準備する。
                bytWork = new byte[bytData.Length];

                // C4Custom_Decryptionへ引き渡せる形に実施する。
                lpcKey = new StringBuilder(strKey);

                // C4Custom_Decryptionをコール
                iRet = C4Custom_Decryption(bytData, bytWork, lpcKey, bytData.Length, strKey.Length);

                // The whole buffer is decoded as Shift_JIS, so the character count can differ from
                // the byte count. The 4 bytes of "暗号" decode to 2 characters.
                if (iRet == 0)
                {
                    // 正常終了
                    // 文字列に変換して格納する。
                    strRet = Encoding.GetEncoding("Shift_JIS").GetString(bytWork);
                    return true;
                }
                else
                {
                    // 異常終了
                    strRet = string.Empty;
                    return false;
                }
            }
            catch
            {
                // 発生事象無しなんで、返却値だけ設定して終了
                strRet = string.Empty;
                return false;
            }
            finally
            {
                // 使い終わったのでデータ削除処理を実施
                if (lpcKey != null) { lpcKey.Clear(); lpcKey = null; }
                if (bytWork != null) { bytWork = null; }
            }
        }

        // バイト配列を暗号化するWindowsサイドのDLLエンドポイントを提供する。
        [DllImport("C4Custom.dll", EntryPoint = "C4Custom_Encryption")]
        private static extern int C4Custom_Encryption(byte[] input, byte[] output, StringBuilder lpcKey, int dupSize, int lpcKeyLen);
        // バイト配列を復号化するWindowsサイドのDLLエンドポイントを提供する。
        [DllImport("C4Custom.dll", EntryPoint = "C4Custom_Decryption")]
        private static extern int C4Custom_Decryption(byte[] input, byte[] output, StringBuilder lpcKey, int dupSize, int lpcKeyLen);
    }
}
