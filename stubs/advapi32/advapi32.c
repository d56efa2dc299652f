/*
 * advapi32.dll の LogonUser の代替（サインインのスタンドイン）。
 * Windows のサインインはここにはないため、このマシンに存在するアカウントだけを
 * 受け付け、その uid をトークンとして返す（Mono の WindowsIdentity(IntPtr) は
 * uid をトークンとして扱う）。存在しないアカウントは拒否する。
 * パスワードとドメインは照合しない。
 */
#include <pwd.h>
#include <stddef.h>
#include <stdint.h>

int LogonUser(const char *lpszUsername, const char *lpszDomain, const char *lpszPassword,
              int dwLogonType, int dwLogonProvider, intptr_t *phToken)
{
    struct passwd *pw;

    if (phToken == NULL) return 0;
    *phToken = 0;
    if (lpszUsername == NULL || lpszUsername[0] == '\0') return 0;
    pw = getpwnam(lpszUsername);
    if (pw == NULL) return 0;
    *phToken = (intptr_t)pw->pw_uid;
    return 1;
}
