/*
 * Status-bar panel that shows the current date or time and keeps it current with its own Windows
 * Forms timer. The constructor starts a 100 ms timer. Each tick formats DateTime.Now with the
 * Format string and writes the result to the panel Text. Dispose stops and releases that timer
 * before the base panel is disposed.
 */
using System;
using System.Windows.Forms;

namespace ZALSARIX.Common.cs.BasicForm
{
    /// <summary>
    /// DateTimePanel の概要の説明です。
    /// </summary>
    public class DateTimePanel : StatusBarPanel
    {
        /// <summary>
        /// Created and started in the constructor; Dispose stops and disposes whichever timer this
        /// field holds at that moment.
        /// </summary>
        private Timer tmrTimePanel;
        private string strFormat = null;

        /// <summary>
        /// タイマーを取得する。
        /// </summary>
        public Timer TimePanel
        {
            get
            {
                return tmrTimePanel;
            }
            set
            {
                tmrTimePanel = value;
            }
        }

        /// <summary>
        /// 表示フォーマットを取得する。
        /// </summary>
        public string Format
        {
            get
            {
                return strFormat;
            }
            set
            {
                strFormat = value;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public DateTimePanel()
            : base()
        {
            AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            // "t" is the standard short time pattern, so by default only hours and minutes are
            // shown; hosts such as frmBasicApp replace it through Format.
            strFormat = "t";
            tmrTimePanel = new Timer();
            // A 100 ms interval means a new minute appears on the panel at most about a tenth of a
            // second late.
            tmrTimePanel.Interval = 100;
            tmrTimePanel.Tick += new EventHandler(Timer_Tick);
            tmrTimePanel.Enabled = true;
        }

        /// <summary>
        /// タイマー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Tick(Object sender, EventArgs e)
        {
            string strTimeNow = DateTime.Now.ToString(strFormat);
            // Comparing first means Text is reassigned only when the formatted string changes,
            // e.g. once a minute for a minutes-only format instead of ten times a second.
            if (Text != strTimeNow) Text = strTimeNow;
        }

        /// <summary>
        /// リソースの破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (tmrTimePanel != null)
            {
                // Disabling before Dispose stops further ticks from writing to a panel that is
                // being torn down.
                tmrTimePanel.Enabled = false;
                tmrTimePanel.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
