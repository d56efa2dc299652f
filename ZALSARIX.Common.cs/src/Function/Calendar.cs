/*
 * Date helpers for age, the last day of a month and Japanese-era formatting. The string overload
 * of GetAge strips slashes and parses an integer. The integer overload formats that integer as
 * slash-separated text and parses a DateTime. Both end in the DateTime overload, which does the
 * arithmetic, and any input that fails to parse yields 0 rather than an exception. GetWareki
 * formats with a ja-JP culture whose calendar is switched to the Japanese calendar, so year fields
 * show the year within the era.
 */
using System;
using System.Globalization;

namespace ZALSARIX.Common.cs.Function
{
    /// <summary>
    /// カレンダー機能。
    /// </summary>
    /// <remarks>
    /// 更新履歴 : 2018/06/07 新規作成。
    /// </remarks>
    public class Calendar
    {
        /// <summary>
        /// 生年月日（年月日（西暦））より判定年月日での年齢（西暦）を取得する。
        /// </summary>
        /// <remarks>
        /// 作成日: 2012/12/13
        /// </remarks>
        /// <param name="BirthDate">生年月日</param>
        /// <param name="JudgeDate">判定年月日</param>
        /// <returns></returns>
        public static int GetAge(DateTime BirthDate, DateTime JudgeDate)
        {
            int intAnswer = 0;
            try
            {
                intAnswer = JudgeDate.Year - BirthDate.Year;
                // Month and day are packed as month*100+day and compared as numbers. A birthday of
                // Feb 29 (229) judged on Feb 28 (228) of a later year gives one less than the year
                // difference, while Mar 1 (301) counts in full.
                if ((JudgeDate.Month * 100 + JudgeDate.Day) < (BirthDate.Month * 100 + BirthDate.Day))
                {
                    intAnswer -= 1;
                }
                return intAnswer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 生年月日（年月日（西暦）Int型：20101231）より判定年月日での年齢（西暦）を取得する。
        /// </summary>
        /// <remarks>
        /// 作成日: 2012/12/13
        /// </remarks>
        /// <param name="BirthDate">生年月日</param>
        /// <param name="JudgeDate">判定年月日</param>
        /// <returns></returns>
        public static int GetAge(int BirthDate, int JudgeDate)
        {
            int intAnswer = 0;
            try
            {
                System.DateTime dtmBirthDate;
                System.DateTime dtmJudgeDate;

                // The custom numeric format puts slashes between digit groups, so 20101231 becomes
                // 2010/12/31, which is then parsed with the current culture. An impossible date
                // such as 20101332 fails TryParse and leaves the result 0.
                if (System.DateTime.TryParse(BirthDate.ToString("0000/00/00"), out dtmBirthDate) && System.DateTime.TryParse(JudgeDate.ToString("0000/00/00"), out dtmJudgeDate))
                {
                    intAnswer = Calendar.GetAge(dtmBirthDate, dtmJudgeDate);
                }

                return intAnswer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 生年月日（年月日（西暦）文字型：2001/12/31、または20010731）より判定年月日での年齢（西暦）を取得する。
        /// </summary>
        /// <remarks>
        /// 作成日: 2012/12/13
        /// </remarks>
        /// <param name="BirthDate">生年月日</param>
        /// <param name="JudgeDate">判定年月日</param>
        /// <returns></returns>
        public static int GetAge(string BirthDate, string JudgeDate)
        {
            int intAnswer = 0;
            try
            {
                // Null or empty input returns 0 without any parsing.
                if ((BirthDate != "") && (BirthDate != null))
                {
                    // Slashes are removed unless the text starts with one. With a leading slash
                    // they stay, int.TryParse fails and 0 is returned. Text without slashes is
                    // unchanged by Replace.
                    if (BirthDate.IndexOf("/") != 0)
                    {
                        BirthDate = BirthDate.Replace("/", "");
                    }
                }
                else
                {
                    return intAnswer;
                }

                if ((JudgeDate != "") && (JudgeDate != null))
                {
                    if (JudgeDate.IndexOf("/") != 0)
                    {
                        JudgeDate = JudgeDate.Replace("/", "");
                    }
                }
                else
                {
                    return intAnswer;
                }

                int intBirthDate;
                int intJudgeDate;
                // For example, 2001/12/31 becomes 20011231 and is passed to the integer overload.
                // Text with other non-digit characters yields 0.
                if (int.TryParse(BirthDate, out intBirthDate) && int.TryParse(JudgeDate, out intJudgeDate))
                {
                    intAnswer = Calendar.GetAge(intBirthDate, intJudgeDate);
                }

                return intAnswer;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定月の月末日を取得する。
        /// </summary>
        /// <param name="BaseDate">基準日</param>
        /// <returns>月末日</returns>
        public static DateTime GetMonthLastDate(DateTime BaseDate)
        {
            try
            {
                // Rebuilds the base date as day 1 of its month and drops the time of day. The
                // format and Parse both use the current culture, so the text parses back to a
                // date.
                DateTime dtmCurMonth = DateTime.Parse(BaseDate.ToString("yyyy/MM/01"));
                dtmCurMonth = dtmCurMonth.AddMonths(1);
                // Moving one month forward and one day back handles every month length and leap
                // year. For a February base date in a leap year, Mar 1 minus one day gives Feb 29.
                return dtmCurMonth.AddDays(-1);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 西暦を和暦に変換する。
        /// </summary>
        /// <param name="Type">1:2000/01/01 または 2:2000/01/01(月)</param>
        /// <param name="BaseDate">対象日</param>
        /// <returns></returns>
        public static string GetWareki(int Type, DateTime BaseDate)
        {
            string pstrWareki = string.Empty;

            System.Globalization.DateTimeFormatInfo obj = null;
            System.Globalization.CultureInfo culInfoJY = new System.Globalization.CultureInfo("ja-JP");
            System.Globalization.Calendar cal = new JapaneseCalendar();
            obj = culInfoJY.DateTimeFormat;
            // With this calendar set on the culture's format info, every ToString below that
            // passes culInfoJY prints era years instead of Gregorian years.
            obj.Calendar = cal;

            int intEra = obj.Calendar.GetEra(BaseDate);
            string strChar = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string strCharDate = "";
            // Each letter A–Z is tried as an era abbreviation. The last letter whose era number
            // equals the date's era becomes the prefix, and if none matches the prefix stays
            // empty.
            for (int i=0;i<strChar.Length;i++)
            {
                if (obj.GetEra(strChar[i].ToString()) == intEra)
                {
                    strCharDate = strChar[i].ToString();
                }
            }


            // Types 1, 2 and 5 use the letter prefix: 1 and 2 put a space before the year, and 2
            // adds the weekday in parentheses. Types 3 and 4 use the era name through gg. Any
            // other Type returns an empty string.
            switch (Type)
            {
                case 1: // 和暦(yy/MM/dd)
                    pstrWareki = strCharDate + BaseDate.ToString(" yy/MM/dd", culInfoJY);
                    break;
                case 2: // 和暦(yy/MM/dd(ddd))
                    pstrWareki = strCharDate + BaseDate.ToString(" yy/MM/dd(ddd)", culInfoJY);
                    break;
                case 3: // 和暦(gg年)
                    pstrWareki = BaseDate.ToString("ggyy年MM月dd日", culInfoJY);
                    break;
                case 4: // 和暦(gg年)
                    pstrWareki = BaseDate.ToString("ggyy年MM月dd日(ddd)", culInfoJY);
                    break;
                case 5:
                    pstrWareki = strCharDate + BaseDate.ToString("yy/MM/dd", culInfoJY);
                    break;
            }

            return pstrWareki;
        }
    }
}
