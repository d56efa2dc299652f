// GrapeCity InputMan（GrapeCity.Win.Editors：市販のコントロール ライブラリで、ここでは入手できない）の代替。
// このファイル：テキスト系のコントロール GcTextBox・GcMask・GcCharMask・GcRichTextBox。
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace GrapeCity.Win.Editors
{
    /// <summary>
    /// テキストボックス。MaxLengthUnit が Byte のとき、MaxLength を Shift_JIS のバイト数で制限する。
    /// </summary>
    public class GcTextBox : GcEditBase, IShortcutAction
    {
        private static readonly Encoding mSjis = Encoding.GetEncoding(932);

        private bool mblnHighlightText = false;
        private string mstrAccepted = string.Empty;
        private bool mblnReverting = false;

        #region プロパティ

        /// <summary>フォーカス取得時に全体を選択するか</summary>
        public bool HighlightText
        {
            get { return mblnHighlightText; }
            set { mblnHighlightText = value; mblnSelectAllOnEnter = value; }
        }

        /// <summary>MaxLength の単位</summary>
        public LengthUnit MaxLengthUnit { get; set; } = LengthUnit.Char;

        /// <summary>行間（保持のみ）</summary>
        public int LineSpace { get; set; }

        #endregion

        #region バイト数の制限

        /// <summary>
        /// 入力（キー入力・貼り付け）で最大バイト数を超えたら、その入力を取り消して前の文字に戻す。
        /// コードからの設定（フォーカスがないとき）は TextBox と同じく制限しない。
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (!mblnReverting && MaxLengthUnit == LengthUnit.Byte && MaxLength > 0 && Focused
                && mSjis.GetByteCount(Text) > MaxLength)
            {
                int intCaret = Math.Max(0, SelectionStart - (Text.Length - mstrAccepted.Length));
                mblnReverting = true;
                Text = mstrAccepted;
                mblnReverting = false;
                SelectionStart = Math.Min(intCaret, Text.Length);
                return;
            }
            mstrAccepted = Text;
            base.OnTextChanged(e);
        }

        #endregion

        bool IShortcutAction.RunShortcut(string strAction)
        {
            if (strAction == "ShortcutClear")
            {
                Text = string.Empty;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// マスク入力ボックス（呼び出し側はマスクを指定しないので、書式のないテキスト入力）
    /// </summary>
    public class GcMask : GcEditBase
    {
        private HighlightText mHighlightText = Editors.HighlightText.Field;

        /// <summary>フォーカス取得時の選択範囲</summary>
        public HighlightText HighlightText
        {
            get { return mHighlightText; }
            // Only HighlightText.All sets mblnSelectAllOnEnter here. Field, the default, does
            // nothing more in this stub, whereas InputMan highlights the first field on focus.
            set { mHighlightText = value; mblnSelectAllOnEnter = value == Editors.HighlightText.All; }
        }
    }

    /// <summary>
    /// 文字マスク入力ボックス（呼び出し側は文字の種類を指定しないので、書式のないテキスト入力）
    /// </summary>
    public class GcCharMask : GcEditBase
    {
        public GcCharMask()
        {
        }

        public GcCharMask(IContainer container) : base(container)
        {
        }
    }

    /// <summary>
    /// リッチテキストボックス
    /// </summary>
    public class GcRichTextBox : RichTextBox
    {
        public GcRichTextBox()
        {
        }

        public GcRichTextBox(IContainer container) : this()
        {
            // コンテナへの登録は呼び出し側（IRichTextBox）が行う
        }
    }
}
