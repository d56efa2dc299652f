/*
 * C4Custom.dll の代替（スタンドイン）。
 * 本来の C4Custom.dll はネイティブの暗号 DLL で、ここでは入手できない。
 * DataCode.cs が呼ぶ 2 つのエントリポイントだけを持ち、鍵から作る
 * 鍵ストリーム（RC4 型の状態表）でバイト列を長さを変えずに変換する。
 * Decryption は同じ鍵の Encryption を元に戻し、別の鍵では別のバイト列になる。
 * 戻り値：0 = 正常、0 以外 = 引数が空、または長さが不正。
 */
#include <string.h>

static int c4_transform(const unsigned char *input, unsigned char *output,
                        const char *lpcKey, int dupSize, int lpcKeyLen, int sign)
{
    unsigned char s[256];
    int i, j, n, keyBytes;
    unsigned char t;

    if (input == NULL || output == NULL || lpcKey == NULL) return 1;
    if (dupSize <= 0 || lpcKeyLen <= 0) return 2;
    keyBytes = (int)strlen(lpcKey);
    if (keyBytes < lpcKeyLen) return 3;

    /* 鍵による状態表の初期化 */
    for (i = 0; i < 256; i++) s[i] = (unsigned char)i;
    for (i = 0, j = 0; i < 256; i++) {
        j = (j + s[i] + (unsigned char)lpcKey[i % keyBytes]) & 0xFF;
        t = s[i]; s[i] = s[j]; s[j] = t;
    }
    /* 鍵ストリームを加算（暗号）または減算（復号） */
    for (n = 0, i = 0, j = 0; n < dupSize; n++) {
        i = (i + 1) & 0xFF;
        j = (j + s[i]) & 0xFF;
        t = s[i]; s[i] = s[j]; s[j] = t;
        output[n] = (unsigned char)(input[n] + sign * s[(s[i] + s[j]) & 0xFF]);
    }
    return 0;
}

int C4Custom_Encryption(const unsigned char *input, unsigned char *output,
                        const char *lpcKey, int dupSize, int lpcKeyLen)
{
    return c4_transform(input, output, lpcKey, dupSize, lpcKeyLen, 1);
}

int C4Custom_Decryption(const unsigned char *input, unsigned char *output,
                        const char *lpcKey, int dupSize, int lpcKeyLen)
{
    return c4_transform(input, output, lpcKey, dupSize, lpcKeyLen, -1);
}
