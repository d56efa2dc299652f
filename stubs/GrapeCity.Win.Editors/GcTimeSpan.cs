// GrapeCity InputMan（GrapeCity.Win.Editors：市販のコントロール ライブラリで、ここでは入手できない）の代替。
// このファイル：時間入力 GcTimeSpan と、その入力フィールド。
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using GrapeCity.Win.Editors.Fields;

namespace GrapeCity.Win.Editors.Fields
{
    /// <summary>時間の入力フィールドの基底</summary>
    public abstract class TimeSpanField
    {
        /// <summary>書式の一部（時 'H'・分 'm' の並び、または区切り文字）</summary>
        internal abstract string Pattern { get; }
    }

    /// <summary>時</summary>
    public class TimeSpanHourField : TimeSpanField
    {
        public int Digits { get; set; } = 2;
        internal override string Pattern { get { return new string('H', Digits); } }
    }

    /// <summary>分</summary>
    public class TimeSpanMinuteField : TimeSpanField
    {
        public int Digits { get; set; } = 2;
        internal override string Pattern { get { return new string('m', Digits); } }
    }

    /// <summary>区切り文字</summary>
    public class TimeSpanLiteralField : TimeSpanField
    {
        public string Text { get; set; } = string.Empty;
        internal override string Pattern { get { return Text; } }
    }

    /// <summary>時間の入力フィールドの一覧</summary>
    public class TimeSpanFieldCollection : Collection<TimeSpanField>
    {
        public void AddRange(TimeSpanField[] fields)
        {
            foreach (TimeSpanField fld in fields) { Add(fld); }
        }
    }
}

namespace GrapeCity.Win.Editors
{
    /// <summary>
    /// 時間入力。Value（TimeSpan?）を "HH:mm"（Fields があればその並び）で表示し、
    /// 入力されていない桁は '_' で表す。キー入力は桁を上書きし、'_' が残る間の値は null。
    /// </summary>
    public class GcTimeSpan : GcEditBase, IShortcutAction
    {
        private const char PROMPT = '_';

        private TimeSpan? mtsValue = null;
        private HighlightText mHighlightText = Editors.HighlightText.Field;
        private bool mblnFormatting = false;

        public GcTimeSpan()
        {
            ShowValue();
        }

        public GcTimeSpan(IContainer container) : base(container)
        {
            ShowValue();
        }

        #region プロパティ

        /// <summary>値（未入力・入力途中は null）</summary>
        public TimeSpan? Value
        {
            get { return mtsValue; }
            set { mtsValue = value; ShowValue(); }
        }

        public TimeSpanFieldCollection Fields { get; } = new TimeSpanFieldCollection();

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

        #region 書式

        /// <summary>書式（Fields がなければ "HH:mm"）</summary>
        private string Pattern
        {
            get
            {
                if (Fields.Count == 0) { return "HH:mm"; }
                StringBuilder sb = new StringBuilder();
                foreach (TimeSpanField fld in Fields) { sb.Append(fld.Pattern); }
                return sb.ToString();
            }
        }

        private static bool IsDigitPlace(char c)
        {
            return c == 'H' || c == 'm';
        }

        /// <summary>値を書式で表示する（null は桁を '_' にする）</summary>
        private void ShowValue()
        {
            string strPattern = Pattern;
            StringBuilder sb = new StringBuilder();
            if (mtsValue != null && mtsValue.Value < TimeSpan.Zero) { sb.Append('-'); }
            TimeSpan ts = mtsValue != null ? mtsValue.Value.Duration() : TimeSpan.Zero;
            for (int i = 0; i < strPattern.Length;)
            {
                char c = strPattern[i];
                int intLen = 1;
                while (i + intLen < strPattern.Length && strPattern[i + intLen] == c) { intLen++; }
                if (!IsDigitPlace(c)) { sb.Append(strPattern, i, intLen); }
                else if (mtsValue == null) { sb.Append(PROMPT, intLen); }
                else { sb.Append((c == 'H' ? (int)ts.TotalHours : ts.Minutes).ToString(new string('0', intLen))); }
                i += intLen;
            }
            mblnFormatting = true;
            Text = sb.ToString();
            mblnFormatting = false;
        }

        /// <summary>文字から値を読む（'_' が残る・読めないときは null）</summary>
        private TimeSpan? ParseText(string strText)
        {
            bool blnMinus = strText.StartsWith("-");
            if (blnMinus) { strText = strText.Substring(1); }
            string strPattern = Pattern;
            if (strText.Length != strPattern.Length || strText.IndexOf(PROMPT) >= 0) { return null; }
            int intHour = 0, intMinute = 0;
            for (int i = 0; i < strPattern.Length; i++)
            {
                if (!IsDigitPlace(strPattern[i])) { continue; }
                if (!char.IsDigit(strText[i])) { return null; }
                int intDigit = strText[i] - '0';
                if (strPattern[i] == 'H') { intHour = intHour * 10 + intDigit; }
                else { intMinute = intMinute * 10 + intDigit; }
            }
            if (intMinute > 59) { return null; }
            TimeSpan ts = new TimeSpan(intHour, intMinute, 0);
            return blnMinus ? ts.Negate() : ts;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!mblnFormatting) { mtsValue = ParseText(Text); }
            base.OnTextChanged(e);
        }

        #endregion

        #region キー入力（桁の上書き）

        /// <summary>数字は次の桁を上書きし、BackSpace は前の桁を '_' に戻す。ほかの文字は受け付けない</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || ReadOnly) { return; }
            e.Handled = true;

            string strPattern = Pattern;
            int intOffset = Text.StartsWith("-") ? 1 : 0;
            if (Text.Length - intOffset != strPattern.Length)
            {
                // 書式に合わない文字は未入力に戻してから入力する
                Value = null;
                intOffset = 0;
            }
            char[] chars = Text.ToCharArray();
            int intPos = Math.Max(SelectionStart, intOffset);
            if (char.IsDigit(e.KeyChar))
            {
                // 全体が選択されていれば、全桁を消してから先頭に入れる
                if (SelectionLength > 0 && SelectionLength >= Text.Length - intOffset)
                {
                    for (int i = 0; i < strPattern.Length; i++) { if (IsDigitPlace(strPattern[i])) { chars[i + intOffset] = PROMPT; } }
                    intPos = intOffset;
                }
                while (intPos - intOffset < strPattern.Length && !IsDigitPlace(strPattern[intPos - intOffset])) { intPos++; }
                if (intPos - intOffset >= strPattern.Length) { return; }
                chars[intPos] = e.KeyChar;
                SetTextKeepCaret(new string(chars), intPos + 1);
            }
            else if (e.KeyChar == '\b')
            {
                intPos--;
                while (intPos >= intOffset && !IsDigitPlace(strPattern[intPos - intOffset])) { intPos--; }
                if (intPos < intOffset) { return; }
                chars[intPos] = PROMPT;
                SetTextKeepCaret(new string(chars), intPos);
            }
        }

        private void SetTextKeepCaret(string strText, int intCaret)
        {
            Text = strText;
            SelectionStart = intCaret;
            SelectionLength = 0;
        }

        #endregion

        bool IShortcutAction.RunShortcut(string strAction)
        {
            switch (strAction)
            {
                case "ShortcutClear":
                    Value = null;
                    return true;
                case "SwitchSign":
                    if (mtsValue != null) { Value = mtsValue.Value.Negate(); }
                    return true;
                case "ApplyRecommendedValue":
                    // 推奨値：未入力なら 0 時間
                    if (mtsValue == null) { Value = TimeSpan.Zero; }
                    return true;
            }
            return false;
        }
    }
}
