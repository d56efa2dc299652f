// GrapeCity InputMan（GrapeCity.Win.Editors：市販のコントロール ライブラリで、ここでは入手できない）の代替。
// このファイル：日付入力 GcDate と、その表示フィールド・和暦の書式。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using GrapeCity.Win.Editors.Fields;

namespace GrapeCity.Win.Editors.Fields
{
    #region 表示フィールド

    /// <summary>日付の表示フィールドの基底</summary>
    public abstract class DateDisplayField
    {
        /// <summary>日付をこのフィールドの文字にする</summary>
        internal abstract string Format(DateTime dtm);

        /// <summary>このフィールドが表す部分（年 'y'・月 'M'・日 'd'）</summary>
        internal abstract string Parts { get; }
    }

    /// <summary>西暦年</summary>
    public class DateYearDisplayField : DateDisplayField
    {
        public bool ShowLeadingZero { get; set; }
        internal override string Format(DateTime dtm) { return dtm.Year.ToString(ShowLeadingZero ? "0000" : "0"); }
        internal override string Parts { get { return "y"; } }
    }

    /// <summary>月</summary>
    public class DateMonthDisplayField : DateDisplayField
    {
        public bool ShowLeadingZero { get; set; }
        internal override string Format(DateTime dtm) { return dtm.Month.ToString(ShowLeadingZero ? "00" : "0"); }
        internal override string Parts { get { return "M"; } }
    }

    /// <summary>日</summary>
    public class DateDayDisplayField : DateDisplayField
    {
        public bool ShowLeadingZero { get; set; }
        internal override string Format(DateTime dtm) { return dtm.Day.ToString(ShowLeadingZero ? "00" : "0"); }
        internal override string Parts { get { return "d"; } }
    }

    /// <summary>区切り文字</summary>
    public class DateLiteralDisplayField : DateDisplayField
    {
        public string Text { get; set; } = string.Empty;
        internal override string Format(DateTime dtm) { return Text; }
        internal override string Parts { get { return string.Empty; } }
    }

    /// <summary>書式文字列（"g ee/MM/dd" など）で表すフィールド</summary>
    internal class DatePatternDisplayField : DateDisplayField
    {
        private readonly string mstrPattern;
        internal DatePatternDisplayField(string strPattern) { mstrPattern = strPattern; }
        internal override string Format(DateTime dtm) { return JapaneseEra.Format(dtm, mstrPattern); }
        internal override string Parts { get { return mstrPattern.Replace('e', 'y'); } }
    }

    /// <summary>表示フィールドの一覧</summary>
    public class DateTimeDisplayFieldCollection : Collection<DateDisplayField>
    {
        public void AddRange(DateDisplayField[] fields)
        {
            foreach (DateDisplayField fld in fields) { Add(fld); }
        }

        /// <summary>書式文字列のフィールドを加える（g：元号、e：和暦年、y：西暦年、M：月、d：日）</summary>
        public void AddRange(string pattern)
        {
            Add(new DatePatternDisplayField(pattern));
        }
    }

    /// <summary>
    /// 入力フィールドの一覧。この代替の入力は書式のないテキストなので、フィールドは持たない。
    /// </summary>
    public class DateTimeFieldCollection
    {
        /// <summary>
        /// Clear does nothing in this stub because the collection holds no fields, whereas the
        /// InputMan collection removes the input fields it holds.
        /// </summary>
        public void Clear() { }
    }

    #endregion
}

namespace GrapeCity.Win.Editors
{
    #region 和暦

    /// <summary>
    /// 和暦の書式と読み取り（元号は JapaneseCalendar による）。
    /// g：元号の英字（R）、gg：元号の 1 文字（令）、ggg：元号（令和）、e・ee：和暦年、
    /// yyyy・yyy：西暦年、yy：西暦年の下 2 桁、M・MM：月、d・dd：日（2 文字なら 0 で埋める）。
    /// </summary>
    internal static class JapaneseEra
    {
        private static readonly JapaneseCalendar mCalendar = new JapaneseCalendar();
        private static readonly DateTimeFormatInfo mDtfi;
        private static readonly Dictionary<int, char> mdicLetters = new Dictionary<int, char>();

        static JapaneseEra()
        {
            mDtfi = (DateTimeFormatInfo)new CultureInfo("ja-JP").DateTimeFormat.Clone();
            mDtfi.Calendar = mCalendar;
            for (char c = 'A'; c <= 'Z'; c++)
            {
                int intEra = mDtfi.GetEra(c.ToString());
                if (intEra > 0 && !mdicLetters.ContainsKey(intEra)) { mdicLetters[intEra] = c; }
            }
        }

        internal static string Format(DateTime dtm, string strPattern)
        {
            bool blnEra = dtm >= mCalendar.MinSupportedDateTime;
            int intEra = blnEra ? mCalendar.GetEra(dtm) : 0;
            int intEraYear = blnEra ? mCalendar.GetYear(dtm) : dtm.Year;
            string strEraName = blnEra ? mDtfi.GetEraName(intEra) : string.Empty;

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < strPattern.Length;)
            {
                char c = strPattern[i];
                int intLen = 1;
                while (i + intLen < strPattern.Length && strPattern[i + intLen] == c) { intLen++; }
                string strPad = intLen >= 2 ? "00" : "0";
                switch (c)
                {
                    case 'g':
                        if (!blnEra) { break; }
                        if (intLen == 1) { sb.Append(mdicLetters.ContainsKey(intEra) ? mdicLetters[intEra].ToString() : string.Empty); }
                        else if (intLen == 2) { sb.Append(strEraName.Substring(0, 1)); }
                        else { sb.Append(strEraName); }
                        break;
                    case 'e': sb.Append(intEraYear.ToString(strPad)); break;
                    case 'y': sb.Append(intLen >= 3 ? dtm.Year.ToString("0000") : intLen == 2 ? (dtm.Year % 100).ToString("00") : dtm.Year.ToString()); break;
                    case 'M': sb.Append(dtm.Month.ToString(strPad)); break;
                    case 'd': sb.Append(dtm.Day.ToString(strPad)); break;
                    default: sb.Append(c, intLen); break;
                }
                i += intLen;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 文字を日付として読む。元号（英字・1 文字・元号名）があれば和暦年、なければ西暦年。
        /// 年/月/日 のうち strParts にない部分は省略でき、1 とする（例："g ee" なら "R 05" で 2023/01/01）。
        /// </summary>
        internal static DateTime? Parse(string strText, string strParts)
        {
            string str = (strText ?? string.Empty).Trim();
            if (str.Length == 0) { return null; }

            int intEra = 0;
            if (str[0] < 0x80 && char.IsLetter(str[0]))
            {
                intEra = mDtfi.GetEra(str[0].ToString().ToUpperInvariant());
                if (intEra <= 0) { return null; }
                str = str.Substring(1);
            }
            else if (!char.IsDigit(str[0]))
            {
                foreach (int e in mCalendar.Eras)
                {
                    string strName = mDtfi.GetEraName(e);
                    if (str.StartsWith(strName)) { intEra = e; str = str.Substring(strName.Length); break; }
                    if (str[0] == strName[0]) { intEra = e; str = str.Substring(1); break; }
                }
                if (intEra == 0) { return null; }
            }

            string[] parts = str.Split('/');
            int[] nums = new int[] { 0, 1, 1 };
            if (parts.Length > 3
                || (parts.Length < 2 && strParts.IndexOf('M') >= 0)
                || (parts.Length < 3 && strParts.IndexOf('d') >= 0))
            {
                return null;
            }
            for (int i = 0; i < parts.Length; i++)
            {
                string strNum = parts[i].Trim();
                if (strNum.Length == 0 || strNum.Length > 4 || !int.TryParse(strNum, NumberStyles.None, CultureInfo.InvariantCulture, out nums[i]))
                {
                    return null;
                }
            }

            try
            {
                return intEra > 0 ? mCalendar.ToDateTime(nums[0], nums[1], nums[2], 0, 0, 0, 0, intEra)
                                  : new DateTime(nums[0], nums[1], nums[2]);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }
    }

    #endregion

    /// <summary>ドロップダウン カレンダーの設定（保持のみ）</summary>
    public class DropDownCalendarInfo
    {
        public CalendarType CalendarType { get; set; } = CalendarType.Month;
        public string HeaderFormat { get; set; } = string.Empty;
    }

    /// <summary>
    /// 日付入力。Value（DateTime?）を DisplayFields に従って表示する（DisplayText）。
    /// 文字を設定・入力すると、その文字を日付として読んで Value にする（読めなければ null）。
    /// F4・Alt+↓ でカレンダーを開き、選んだ日付を値にする。
    /// </summary>
    public class GcDate : GcEditBase
    {
        private DateTime? mdtmValue = null;
        private bool mblnSetting = false;
        private HighlightText mHighlightText = Editors.HighlightText.Field;

        public GcDate()
        {
        }

        public GcDate(IContainer container) : base(container)
        {
        }

        #region イベント

        /// <summary>値が変わった</summary>
        public event EventHandler ValueChanged;

        /// <summary>カレンダーで日付を選んで閉じる（この後に値が変わる）</summary>
        public event EventHandler<DropDownClosingEventArgs> DropDownClosing;

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null) { ValueChanged(this, e); }
        }

        #endregion

        #region プロパティ

        /// <summary>値（未入力・日付として読めない文字は null）</summary>
        public DateTime? Value
        {
            get { return mdtmValue; }
            set
            {
                bool blnChanged = mdtmValue != value;
                mdtmValue = value;
                mblnSetting = true;
                try { base.Text = DisplayText; }
                finally { mblnSetting = false; }
                if (blnChanged) { OnValueChanged(EventArgs.Empty); }
            }
        }

        /// <summary>文字を設定すると、日付として読んで Value にする</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                SyncValue();
            }
        }

        /// <summary>値を表示フィールドに従って表した文字（値がなければ空）</summary>
        public string DisplayText
        {
            get
            {
                if (mdtmValue == null) { return string.Empty; }
                if (DisplayFields.Count == 0) { return JapaneseEra.Format(mdtmValue.Value, "yyyy/MM/dd"); }
                StringBuilder sb = new StringBuilder();
                foreach (DateDisplayField fld in DisplayFields) { sb.Append(fld.Format(mdtmValue.Value)); }
                return sb.ToString();
            }
        }

        public DateTimeFieldCollection Fields { get; } = new DateTimeFieldCollection();

        public DateTimeDisplayFieldCollection DisplayFields { get; } = new DateTimeDisplayFieldCollection();

        public DropDownInfo DropDown { get; } = new DropDownInfo();

        public DropDownCalendarInfo DropDownCalendar { get; } = new DropDownCalendarInfo();

        public SpinInfo Spin { get; } = new SpinInfo();

        /// <summary>フォーカス取得時の選択範囲</summary>
        public HighlightText HighlightText
        {
            get { return mHighlightText; }
            // Only HighlightText.All sets mblnSelectAllOnEnter here. Field, the default, does
            // nothing more in this stub, whereas InputMan highlights the first field when the
            // control gets focus.
            set { mHighlightText = value; mblnSelectAllOnEnter = value == Editors.HighlightText.All; }
        }

        #endregion

        #region 文字から値へ

        /// <summary>表示フィールドが表す部分（なければ年月日）</summary>
        private string DisplayParts
        {
            get
            {
                if (DisplayFields.Count == 0) { return "yMd"; }
                StringBuilder sb = new StringBuilder();
                foreach (DateDisplayField fld in DisplayFields) { sb.Append(fld.Parts); }
                return sb.ToString();
            }
        }

        /// <summary>今の文字を日付として読み、変わっていれば Value を更新する</summary>
        private void SyncValue()
        {
            if (mblnSetting) { return; }
            DateTime? dtm = JapaneseEra.Parse(base.Text, DisplayParts);
            if (dtm != mdtmValue)
            {
                mdtmValue = dtm;
                OnValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            SyncValue();
            base.OnTextChanged(e);
        }

        #endregion

        #region カレンダー

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!e.Handled && DropDown.AllowDrop && !ReadOnly
                && (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Modifiers == Keys.Alt)))
            {
                ShowCalendar();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        /// <summary>カレンダーを開く。日付を選ぶと DropDownClosing の後に値を変えて閉じる</summary>
        private void ShowCalendar()
        {
            // The drop-down is a plain MonthCalendar that never reads DropDownCalendar, so its
            // CalendarType and HeaderFormat have no effect in this stub, whereas InputMan applies
            // them to its own drop-down calendar.
            MonthCalendar cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (mdtmValue != null) { cal.SetDate(mdtmValue.Value); }
            ToolStripDropDown drop = new ToolStripDropDown { Padding = Padding.Empty };
            drop.Items.Add(new ToolStripControlHost(cal) { Margin = Padding.Empty, Padding = Padding.Empty });
            cal.DateSelected += (sender, e) =>
            {
                if (DropDownClosing != null) { DropDownClosing(this, new DropDownClosingEventArgs()); }
                Value = e.Start.Date;
                drop.Close();
            };
            drop.Closed += (sender, e) => drop.Dispose();
            drop.Show(this, new Point(0, Height));
        }

        #endregion
    }
}
