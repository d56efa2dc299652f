/*
 * Text helpers for fixed-width fields. GetByteCount counts one for each ASCII or listed half-width
 * katakana character and two for any other character. SeparateStr measures with code page 932 and
 * returns the longest leading part that fits a byte limit. IsNumeric tests whether text parses as
 * a double.
 */
using System;
using System.Globalization;
using System.Text;

namespace ZALSARIX.Common.cs.Function
{
    /// <summary>
    /// テキストの機能。
    /// </summary>
    /// <remarks>
    /// 更新履歴 : 2018/06/07 新規作成。
    /// </remarks>
    public class Text
    {
        /// <summary>
        /// テキストに含まれるバイト数を取得する。
        /// </summary>
        /// <param name="TargetString">オブジェクト</param>
        /// <returns>テキスト</returns>
        public static int GetByteCount(string TargetString)
        {
            int intAnswer = 0;
            try
            {
                // A null string throws NullReferenceException here, and an empty string returns 0.
                for (int i = 0; i < TargetString.Length; i++)
                {
                    // Only ASCII characters encode to a single UTF-8 byte. For example, "Aｱあ"
                    // counts 1 + 1 + 2 = 4.
                    if (System.Text.Encoding.GetEncoding("UTF-8").GetByteCount(TargetString.Substring(i, 1)) == 1)
                    {
                        // １バイト文字
                        intAnswer += 1;
                    }
                        // ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜｦﾝｧｨｩｪｫｯｬｭｮﾞﾟｰ｢｣｡､･
                    else if ("ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜｦﾝｧｨｩｪｫｯｬｭｮﾞﾟｰ｢｣｡､･".IndexOf(TargetString[i]) < 0)
                    {
                        // ２バイト文字
                        intAnswer += 2;
                    }
                    else
                    {
                        // 半角カタカナ
                        intAnswer += 1;
                    }
                }
                return intAnswer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した値が数値に変換できるかどうかを返す。
        /// </summary>
        public static bool IsNumeric(string pstrTarget)
        {
            // NumberStyles.Any with the current culture accepts signs, parentheses, currency
            // symbols, thousands separators, exponents and surrounding spaces. Null or empty text
            // returns false.
            return double.TryParse(pstrTarget, System.Globalization.NumberStyles.Any, null, out _);
        }

        /// <summary>
        /// 指定した文字列をバイト数を考慮して分割する。
        /// </summary>
        public static string SeparateStr(string pstrTargetString, int pintLength)
        {
            System.Text.Encoding mojiFormat = System.Text.Encoding.GetEncoding(932);
            char[] charArray = pstrTargetString.ToCharArray();
            int KensuKoumoku = charArray.Length;
            string strOutValue = null;
            int intLengthKoumoku = pintLength;

            try
            {
                for (int i = 0; i < KensuKoumoku; i++)
                {
                    // Characters are appended while the running byte count stays within
                    // pintLength. With a limit of 3, "ABあい" gives "AB", because adding あ makes 4
                    // bytes. If the text is empty or the first character already exceeds the
                    // limit, null is returned.
                    if (mojiFormat.GetByteCount(strOutValue + charArray[i]) > intLengthKoumoku)
                    {
                        return strOutValue;
                    }
                    strOutValue = strOutValue + charArray[i];
                }
                return strOutValue;
            }
            catch
            {
                throw;
            }
        }
    }
}
