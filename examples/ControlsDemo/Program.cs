/*
 * Runs the controls example. It first checks the optional --close-after argument. It then prints
 * sample results of the library's Calendar, Math, Text and Environment functions to standard
 * output and shows frmControlsDemo until it closes. The exit code is 2 for a bad argument and 0
 * after the form closes.
 */
using System;
using System.Windows.Forms;
using ZALSARIX.Common.cs.Function;

namespace ControlsDemo
{
    /// <summary>
    /// コントロール ライブラリ（ZALSARIX.Common.cs）の例。
    /// Function の結果を標準出力に書き、Secure7 が使わないコントロールを並べた画面を開く。
    /// 使い方：mono ControlsDemo.exe [--close-after 秒]（秒を指定すると、その秒数で画面を閉じる）
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            int intCloseAfter = 0;
            int intIndex = Array.IndexOf(args, "--close-after");
            // The option is rejected when it is last, not an integer, or below 1. Both
            // "--close-after 0" and "--close-after x" print usage and return 2, while leaving the
            // option out keeps 0 and the form stays open.
            if (intIndex >= 0 && (intIndex + 1 >= args.Length || !int.TryParse(args[intIndex + 1], out intCloseAfter) || intCloseAfter < 1))
            {
                Console.Error.WriteLine("usage: ControlsDemo.exe [--close-after SECONDS]");
                return 2;
            }

            // Printed before the form opens, so the output is complete even when the form closes
            // itself.
            PrintFunctions();

            Application.EnableVisualStyles();
            Application.Run(new frmControlsDemo(intCloseAfter));
            return 0;
        }

        /// <summary>Function の各機能の結果を書く</summary>
        private static void PrintFunctions()
        {
            Console.WriteLine("[Function.Calendar]");
            // The two end dates fall one day before and on the birthday, given once as strings and
            // once as integers.
            Console.WriteLine("GetAge(\"2000/03/15\", \"2024/03/14\") = " + Calendar.GetAge("2000/03/15", "2024/03/14"));
            Console.WriteLine("GetAge(20000315, 20240315)         = " + Calendar.GetAge(20000315, 20240315));
            Console.WriteLine("GetMonthLastDate(2024/02/10)       = " + Calendar.GetMonthLastDate(new DateTime(2024, 2, 10)).ToString("yyyy/MM/dd"));
            // The dates sit on either side of the 2019/05/01 era change and at the 1989/01/08 era
            // start.
            Console.WriteLine("GetWareki(1, 2019/04/30)           = " + Calendar.GetWareki(1, new DateTime(2019, 4, 30)));
            Console.WriteLine("GetWareki(2, 2019/05/01)           = " + Calendar.GetWareki(2, new DateTime(2019, 5, 1)));
            Console.WriteLine("GetWareki(3, 1989/01/08)           = " + Calendar.GetWareki(3, new DateTime(1989, 1, 8)));

            Console.WriteLine("[Function.Math]");
            // Written in full because System.Math is also in scope; the same applies to
            // Environment below. Negative inputs show which way each rounding goes.
            Console.WriteLine("RoundUp(-1.21, 1)    = " + ZALSARIX.Common.cs.Function.Math.RoundUp(-1.21m, 1));
            Console.WriteLine("RoundDown(-1.29, 1)  = " + ZALSARIX.Common.cs.Function.Math.RoundDown(-1.29m, 1));
            Console.WriteLine("Percentage(0.12345, 1) = " + ZALSARIX.Common.cs.Function.Math.Percentage(0.12345m, 1));

            Console.WriteLine("[Function.Text]");
            Console.WriteLine("GetByteCount(\"ｾｷｭｱ7 暗号\") = " + Text.GetByteCount("ｾｷｭｱ7 暗号"));
            Console.WriteLine("IsNumeric(\"1,234.5\")       = " + Text.IsNumeric("1,234.5"));
            Console.WriteLine("IsNumeric(\"12a\")           = " + Text.IsNumeric("12a"));
            Console.WriteLine("SeparateStr(\"暗号化ファイル\", 7) = " + Text.SeparateStr("暗号化ファイル", 7));

            Console.WriteLine("[Function.Environment]");
            // Only this call is guarded; on an exception its type name is printed and the program
            // still goes on to the form.
            try
            {
                Console.WriteLine("GetIPAddress() = " + ZALSARIX.Common.cs.Function.Environment.GetIPAddress());
            }
            catch (Exception ex)
            {
                Console.WriteLine("GetIPAddress() : " + ex.GetType().Name);
            }
        }
    }
}
