/*
 * Decimal rounding helpers. Each takes the absolute value, scales it by a power of ten, applies
 * Ceiling, Floor or midpoint-away-from-zero Round, scales back and restores the sign, so results
 * behave the same on both sides of zero.
 */
using System;

namespace ZALSARIX.Common.cs.Function
{
    /// <summary>
    /// 数値に関する機能。
    /// </summary>
    /// <remarks>
    /// 更新履歴 : 2018/06/07 新規作成。
    /// </remarks>
    public class Math
    {
        /// <summary>
        /// 指定した小数桁での端数を切り上げる。
        /// </summary>
        /// <param name="TargetNumber">対象数値</param>
        /// <param name="CalcPlaces">対象小数位置</param>
        /// <returns></returns>
        public static decimal RoundUp(decimal TargetNumber, short CalcPlaces)
        {
            try
            {
                decimal decArugument = System.Math.Abs(TargetNumber);
                // CalcPlaces 2 scales by 100, and a negative CalcPlaces rounds to tens or hundreds
                // instead. A value too large for decimal after scaling throws OverflowException.
                decArugument *= (decimal)System.Math.Pow(10, CalcPlaces);
                decArugument = System.Math.Ceiling(decArugument) / (decimal)System.Math.Pow(10, CalcPlaces);
                // RoundUp(-1.231, 2) goes 123.1 → 124 → 1.24 and is then negated to -1.24, so
                // negative values move away from zero.
                if (TargetNumber < 0)
                {
                    decArugument *= -1;
                }
                return decArugument;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 指定した小数桁での端数を切り捨てる。
        /// </summary>
        /// <param name="TargetNumber">対象数値</param>
        /// <param name="CalcPlaces">対象小数位置</param>
        /// <returns></returns>
        public static decimal RoundDown(decimal TargetNumber, short CalcPlaces)
        {
            try
            {
                decimal decArugument = System.Math.Abs(TargetNumber);
                decArugument *= (decimal)System.Math.Pow(10, CalcPlaces);
                decArugument = System.Math.Floor(decArugument) / (decimal)System.Math.Pow(10, CalcPlaces);
                // RoundDown(-1.239, 2) goes 123.9 → 123 → 1.23 → -1.23, which truncates toward
                // zero.
                if (TargetNumber < 0)
                {
                    decArugument *= -1;
                }
                return decArugument;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// 指定した小数桁でのパーセント計算書する。
        /// </summary>
        /// <param name="TargetNumber">対象数値</param>
        /// <param name="CalcPlaces">対象小数位置</param>
        /// <returns></returns>
        public static decimal Percentage(decimal TargetNumber, short CalcPlaces)
        {
            try
            {
                decimal decArugument = System.Math.Abs(TargetNumber);
                // 百分率にして指定の小数桁で四捨五入（0から遠い方へ）する。
                // 例: 0.12345、小数1桁 → 123.45 → 123 → 12.3（%）
                decArugument *= (decimal)System.Math.Pow(10, CalcPlaces + 2);
                decArugument = System.Math.Round(decArugument, MidpointRounding.AwayFromZero);
                // Dividing by 10^CalcPlaces rather than 10^(CalcPlaces+2) leaves the result in
                // percent. A midpoint such as 0.00125 with one place gives 12.5 → 13 → 1.3.
                decArugument /= (decimal)System.Math.Pow(10, CalcPlaces);

                if (TargetNumber < 0)
                {
                    // The sign is restored last, so -0.12345 with one place gives -12.3.
                    decArugument *= -1;
                }
                return decArugument;
            }
            catch
            {
                throw;
            }
        }
    }
}
