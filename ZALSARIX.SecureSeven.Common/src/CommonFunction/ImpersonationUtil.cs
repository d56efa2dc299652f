/*
 * Logs on a Windows account through LogonUser with an interactive logon and starts impersonating
 * it on the current thread. The caller receives the WindowsImpersonationContext and ends the
 * impersonation by disposing it or calling Undo.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace ZALSARIX.SecureSeven.CommonFunction
{
    /// <summary>
    /// なりすまし（偽装）ユーティリティクラス
    /// </summary>
    public static class ImpersonationUtil
    {
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// 指定アカウントでログオンし、なりすましを開始する（呼出し側で破棄すること）
        /// </summary>
        /// <param name="account">アカウント</param>
        /// <param name="domain">ドメイン</param>
        /// <param name="password">パスワード</param>
        /// <returns>なりすましコンテキスト</returns>
        public static WindowsImpersonationContext GetImpersonationContext(string account, string domain, string password)
        {
            IntPtr token = IntPtr.Zero;
            // A failed logon raises Win32Exception carrying the error code, which SetLastError =
            // true lets Marshal.GetLastWin32Error read right after the call.
            if (!LogonUser(account, domain, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out token))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "ログオンに失敗しました。アカウント、ドメイン、パスワードを確認して下さい。");
            }
            // Impersonation starts here, so the code after this returns runs as the logged-on
            // account until the context is undone.
            return new WindowsIdentity(token).Impersonate();
        }

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);
    }
}
