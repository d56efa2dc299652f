// GrapeCity InputMan（GrapeCity.Win.Editors：市販のコントロール ライブラリで、ここでは入手できない）の代替。
// このファイル：数値入力 GcNumber と、その書式（整数部・小数部）。
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace GrapeCity.Win.Editors
{
    /// <summary>整数部・小数部の桁の書式</summary>
    public class NumberPart
    {
        public int MinDigits { get; set; }
        public int MaxDigits { get; set; } = 9;
        /// <summary>桁区切りの桁数（0 なら区切らない）</summary>
        public int[] GroupSizes { get; set; } = new int[] { 3 };
    }

    /// <summary>数値の書式</summary>
    public class NumberFields
    {
        public NumberPart IntegerPart { get; } = new NumberPart { MinDigits = 1 };
        public NumberPart DecimalPart { get; } = new NumberPart { MaxDigits = 2 };
    }

    /// <summary>
    /// 数値入力。Value（decimal?）を書式に従って表示し、MinValue～MaxValue の範囲に収める。
    /// キー入力中は文字から値を読み、フォーカスを失うと値の書式で表示し直す。
    /// </summary>
    public class GcNumber : GcEditBase, IShortcutAction
    {
        private decimal? mdecValue = null;
        private decimal mdecMinValue = decimal.MinValue;
        private decimal mdecMaxValue = decimal.MaxValue;
        private bool mblnHighlightText = false;
        private bool mblnFormatting = false;

        public GcNumber()
        {
        }

        public GcNumber(IContainer container) : base(container)
        {
        }

        #region プロパティ

        /// <summary>値（未入力は null）</summary>
        public decimal? Value
        {
            get { return mdecValue; }
            set
            {
                mdecValue = Snap(value);
                ShowValue();
            }
        }

        public decimal MinValue
        {
            get { return mdecMinValue; }
            set { mdecMinValue = value; if (mdecValue != null) { Value = mdecValue; } }
        }

        public decimal MaxValue
        {
            get { return mdecMaxValue; }
            set { mdecMaxValue = value; if (mdecValue != null) { Value = mdecValue; } }
        }

        /// <summary>範囲外の値の扱い（常に最小値・最大値に合わせる）</summary>
        public MaxMinBehavior MaxMinBehavior { get; set; } = MaxMinBehavior.SnapToValue;

        public NumberFields Fields { get; } = new NumberFields();

        public DropDownInfo DropDown { get; } = new DropDownInfo();

        public SpinInfo Spin { get; } = new SpinInfo();

        /// <summary>フォーカス取得時に全体を選択するか</summary>
        public bool HighlightText
        {
            get { return mblnHighlightText; }
            set { mblnHighlightText = value; mblnSelectAllOnEnter = value; }
        }

        #endregion

        #region 値と表示

        /// <summary>範囲に収める</summary>
        private decimal? Snap(decimal? decValue)
        {
            if (decValue == null) { return null; }
            // Snap always clamps to MinValue and MaxValue. This stub never reads MaxMinBehavior,
            // while InputMan applies the behavior that property selects to out-of-range values.
            return Math.Min(mdecMaxValue, Math.Max(mdecMinValue, decValue.Value));
        }

        /// <summary>値の書式（例：小数 1 桁 → "0.#"、桁区切り → "#,0"）。未入力は空文字</summary>
        private string FormatValue(decimal? decValue)
        {
            if (decValue == null) { return string.Empty; }
            NumberPart ip = Fields.IntegerPart;
            NumberPart dp = Fields.DecimalPart;
            NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            bool blnGroup = ip.GroupSizes != null && ip.GroupSizes.Length > 0 && ip.GroupSizes[0] > 0;
            if (blnGroup) { nfi.NumberGroupSizes = ip.GroupSizes; }
            // IntegerPart.MaxDigits and DecimalPart.MinDigits are never read here. With
            // DecimalPart.MinDigits set to 2, 1.5 still shows as 1.5 (format "0.##"), whereas
            // InputMan pads the decimal part with zeros up to MinDigits and limits the integer
            // digits to MaxDigits.
            string strFormat = (blnGroup ? "#," : string.Empty) + new string('0', Math.Max(1, ip.MinDigits))
                             + (dp.MaxDigits > 0 ? "." + new string('#', dp.MaxDigits) : string.Empty);
            return decValue.Value.ToString(strFormat, nfi);
        }

        /// <summary>値を表示する</summary>
        private void ShowValue()
        {
            mblnFormatting = true;
            Text = FormatValue(mdecValue);
            mblnFormatting = false;
        }

        /// <summary>キー入力された文字から値を読む（読めなければ未入力）</summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!mblnFormatting)
            {
                decimal decValue;
                mdecValue = decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out decValue)
                          ? Snap(decValue) : null;
            }
            base.OnTextChanged(e);
        }

        /// <summary>数字・符号・小数点のほかは受け付けない</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        /// <summary>フォーカスを失うとき、範囲に収めた値の書式で表示し直す</summary>
        protected override void OnLeave(EventArgs e)
        {
            if (Text != FormatValue(mdecValue)) { ShowValue(); }
            base.OnLeave(e);
        }

        #endregion

        bool IShortcutAction.RunShortcut(string strAction)
        {
            switch (strAction)
            {
                case "SetZero":
                    Value = 0;
                    return true;
                case "SwitchSign":
                    if (mdecValue != null) { Value = -mdecValue.Value; }
                    return true;
                case "ApplyRecommendedValue":
                    // 推奨値：今の値（未入力は 0）に最も近い、範囲内の値
                    Value = mdecValue ?? 0;
                    return true;
            }
            return false;
        }
    }
}
