/*
 * Reads, writes and deletes single registry values under HKCU or HKLM, chosen by
 * SysConst.EBaseKey. Reads and deletes treat a missing subkey as nothing to do, while writes
 * create the key path and report any failure as false. Each call opens and closes its own key, so
 * nothing is cached between calls.
 */
using System;
using Microsoft.Win32;
using ZALSARIX.SecureSeven.AppCommon;

namespace ZALSARIX.SecureSeven.CommonFunction
{
    /// <summary>
    /// レジストリアクセスクラス
    /// </summary>
    public static class RegAcc
    {
        #region パブリックメソッド
        /// <summary>
        /// レジストリ値を取得する（キー・値がない場合はデフォルト値）
        /// </summary>
        public static object EntryGet(SysConst.EBaseKey baseKey, string subKey, string valueName, object defaultValue)
        {
            using (RegistryKey rk = GetBaseKey(baseKey).OpenSubKey(subKey))
            {
                // A missing subkey gives defaultValue, just as a missing value does.
                if (rk == null) { return defaultValue; }
                // Access errors are not caught here and reach the caller.
                return rk.GetValue(valueName, defaultValue);
            }
        }

        /// <summary>
        /// レジストリ値を設定する
        /// </summary>
        /// <returns>設定成功時はTRUE、失敗時はFALSE</returns>
        public static bool EntrySet(SysConst.EBaseKey baseKey, string subKey, string valueName, object value)
        {
            try
            {
                // Null is refused before any key is created, and the method returns false.
                if (value == null) { return false; }
                // CreateSubKey opens the key for writing and creates any missing levels.
                using (RegistryKey rk = GetBaseKey(baseKey).CreateSubKey(subKey))
                {
                    // The stored registry type follows the value's .NET type; an int becomes a
                    // DWORD and a string a string value.
                    rk.SetValue(valueName, value);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// レジストリ値を削除する（値がない場合は何もしない）
        /// </summary>
        public static void EntryDelete(SysConst.EBaseKey baseKey, string subKey, string valueName)
        {
            // Opened writable because DeleteValue needs write access; unlike EntrySet, access
            // errors here are not caught.
            using (RegistryKey rk = GetBaseKey(baseKey).OpenSubKey(subKey, true))
            {
                // Passing false makes a missing value no error.
                if (rk != null) { rk.DeleteValue(valueName, false); }
            }
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// ルートキーを取得する
        /// </summary>
        private static RegistryKey GetBaseKey(SysConst.EBaseKey baseKey)
        {
            // Every value other than HKCU maps to HKLM.
            return (baseKey == SysConst.EBaseKey.HKCU) ? Registry.CurrentUser : Registry.LocalMachine;
        }
        #endregion
    }
}
