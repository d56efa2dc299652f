// GrapeCity InputMan（GrapeCity.Win.Editors：市販のコントロール ライブラリで、ここでは入手できない）の代替。
// 002・004 のコントロールとデザイナが使う型とメンバーだけを、呼び出し側から書き起こしたもの。
// このファイル：列挙型、プロパティの付属設定、サイドボタン、入力系コントロールの共通基底。
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GrapeCity.Win.Editors
{
    #region 列挙型

    /// <summary>境界線の表示スタイル</summary>
    public enum FlatStyleEx { Standard, Flat, Popup }

    /// <summary>フォーカス取得時の選択範囲</summary>
    public enum HighlightText { All, Field }

    /// <summary>最大長の単位（Byte は Shift_JIS のバイト数）</summary>
    public enum LengthUnit { Byte, Char }

    /// <summary>ドロップダウン カレンダーの種類</summary>
    public enum CalendarType { Month, JapaneseEra }

    /// <summary>範囲外の値の扱い（最小値・最大値に合わせる）</summary>
    public enum MaxMinBehavior { SnapToValue }

    /// <summary>リスト列のデータ表示方法</summary>
    public enum DataDisplayType { Text }

    #endregion

    #region 付属設定（表示だけの設定は保持する）

    /// <summary>ドロップダウンの設定</summary>
    public class DropDownInfo
    {
        public bool AllowDrop { get; set; } = true;
        public bool AllowResize { get; set; } = true;
    }

    /// <summary>スピンの設定</summary>
    public class SpinInfo
    {
        public bool AllowSpin { get; set; }
        public bool SpinOnKeys { get; set; }
        public bool Wrap { get; set; }
        public decimal Increment { get; set; }
    }

    /// <summary>リスト項目の表示スタイル</summary>
    public class ItemStyle
    {
        public Color ForeColor { get; set; } = SystemColors.GrayText;
    }

    /// <summary>リストのヘッダー</summary>
    public class ListHeaderPane
    {
        public bool AutoHeight { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    /// <summary>サイドボタンの基底</summary>
    public abstract class SideButtonBase
    {
        public string Name { get; set; }
    }

    /// <summary>ドロップダウン ボタン</summary>
    public class DropDownButton : SideButtonBase
    {
    }

    /// <summary>サイドボタンの一覧</summary>
    public class SideButtonCollection : Collection<SideButtonBase>
    {
        public void AddRange(SideButtonBase[] buttons)
        {
            foreach (SideButtonBase btn in buttons) { Add(btn); }
        }
    }

    /// <summary>ドロップダウンを閉じるときのイベント データ</summary>
    public class DropDownClosingEventArgs : EventArgs
    {
    }

    #endregion

    #region ショートカット

    /// <summary>
    /// GcShortcut から呼ばれる、コントロール自身の動作（ShortcutClear など）
    /// </summary>
    internal interface IShortcutAction
    {
        /// <summary>動作を実行したら true</summary>
        bool RunShortcut(string strAction);
    }

    #endregion

    #region 入力系コントロールの共通基底

    /// <summary>
    /// テキスト入力系（GcTextBox・GcNumber・GcTimeSpan・GcDate・GcMask・GcCharMask）の共通部分
    /// </summary>
    [ToolboxItem(false)]
    public abstract class GcEditBase : TextBox, ISupportInitialize
    {
        private ContentAlignment mContentAlignment = ContentAlignment.MiddleLeft;
        private FlatStyleEx mFlatStyle = FlatStyleEx.Standard;

        /// <summary>フォーカス取得時に全体を選択するか（HighlightText から設定）</summary>
        protected bool mblnSelectAllOnEnter = false;

        protected GcEditBase()
        {
        }

        protected GcEditBase(IContainer container) : this()
        {
            // コンテナへの登録は呼び出し側（I* コントロール）が行う
        }

        /// <summary>文字の配置（水平方向を TextAlign に反映）</summary>
        public ContentAlignment ContentAlignment
        {
            get { return mContentAlignment; }
            set
            {
                mContentAlignment = value;
                const ContentAlignment right = ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight;
                const ContentAlignment center = ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter;
                // Only the horizontal part has an effect in this stub, because a TextBox has no
                // vertical alignment. InputMan's ContentAlignment also places the text vertically.
                TextAlign = (value & right) != 0 ? HorizontalAlignment.Right
                          : (value & center) != 0 ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
        }

        /// <summary>無効時の文字色（保持のみ）</summary>
        public Color DisabledForeColor { get; set; } = SystemColors.GrayText;

        /// <summary>境界線のスタイル（BorderStyle に反映）</summary>
        public FlatStyleEx FlatStyle
        {
            get { return mFlatStyle; }
            set
            {
                mFlatStyle = value;
                BorderStyle = value == FlatStyleEx.Standard ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (mblnSelectAllOnEnter) { SelectAll(); }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    #endregion
}

namespace GrapeCity.Win.Editors.Design
{
    /// <summary>ライセンス属性（ライセンスの確認はしない）</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LicenseProviderAttribute : Attribute
    {
    }
}
