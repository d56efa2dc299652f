// GrapeCity InputMan（GrapeCity.Win.Editors：市販のコントロール ライブラリで、ここでは入手できない）の代替。
// このファイル：複数列のコンボボックス GcComboBox とその項目・列、リストボックス GcListBox。
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GrapeCity.Win.Editors
{
    #region 項目と列

    /// <summary>項目の 1 列分の値</summary>
    public class SubItem
    {
        public object Value { get; set; }
    }

    /// <summary>列の既定の値</summary>
    public class DefaultSubItem : SubItem
    {
    }

    /// <summary>項目の列の値の一覧</summary>
    public class SubItemCollection : Collection<SubItem>
    {
        public void AddRange(SubItem[] subItems)
        {
            foreach (SubItem s in subItems) { Add(s); }
        }
    }

    /// <summary>
    /// コンボボックスの項目。表示する文字は、所属するコンボボックスの TextSubItemIndex 列の値。
    /// </summary>
    public class ListItem
    {
        internal GcComboBox mOwner;

        public SubItemCollection SubItems { get; } = new SubItemCollection();

        public override string ToString()
        {
            int intIndex = mOwner != null ? mOwner.TextSubItemIndex : 0;
            if (intIndex < 0 || intIndex >= SubItems.Count || SubItems[intIndex].Value == null)
            {
                return string.Empty;
            }
            return SubItems[intIndex].Value.ToString();
        }
    }

    /// <summary>リストの列（幅と表示有無は保持のみ）</summary>
    public class ListColumn
    {
        public ListColumn(DataDisplayType dataDisplayType, DefaultSubItem defaultSubItem, int width, bool visible)
        {
            DataDisplayType = dataDisplayType;
            DefaultSubItem = defaultSubItem;
            Width = width;
            Visible = visible;
        }

        public DataDisplayType DataDisplayType { get; }
        public DefaultSubItem DefaultSubItem { get; }
        public int Width { get; }
        public bool Visible { get; }
    }

    /// <summary>列の一覧</summary>
    public class ListColumnCollection : Collection<ListColumn>
    {
        public void AddRange(ListColumn[] columns)
        {
            foreach (ListColumn c in columns) { Add(c); }
        }
    }

    /// <summary>
    /// コンボボックスの項目の一覧（ComboBox 本来の項目と同期する）
    /// </summary>
    public class ListItemCollection : Collection<ListItem>
    {
        private readonly GcComboBox mOwner;

        internal ListItemCollection(GcComboBox owner)
        {
            mOwner = owner;
        }

        private ComboBox.ObjectCollection BaseItems
        {
            get { return ((ComboBox)mOwner).Items; }
        }

        public void AddRange(ListItem[] items)
        {
            foreach (ListItem item in items) { Add(item); }
        }

        protected override void InsertItem(int index, ListItem item)
        {
            item.mOwner = mOwner;
            base.InsertItem(index, item);
            BaseItems.Insert(index, item);
        }

        protected override void SetItem(int index, ListItem item)
        {
            item.mOwner = mOwner;
            base.SetItem(index, item);
            BaseItems[index] = item;
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            BaseItems.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            BaseItems.Clear();
        }
    }

    #endregion

    /// <summary>
    /// 複数列のコンボボックス。項目（ListItem）を TextSubItemIndex 列の値で表示し、
    /// SelectedItem で選択項目を、SelectedValue でその先頭列（SubItems[0]）の値を返す。
    /// </summary>
    public class GcComboBox : ComboBox, ISupportInitialize, IShortcutAction
    {
        private int mintTextSubItemIndex = 0;
        private FlatStyleEx mFlatStyle = FlatStyleEx.Standard;

        public GcComboBox()
        {
            Items = new ListItemCollection(this);
        }

        public GcComboBox(IContainer container) : this()
        {
            // コンテナへの登録は呼び出し側（IComboBox）が行う
        }

        #region 項目

        public new ListItemCollection Items { get; }

        public ListColumnCollection ListColumns { get; } = new ListColumnCollection();

        /// <summary>表示する列の位置</summary>
        public int TextSubItemIndex
        {
            get { return mintTextSubItemIndex; }
            set
            {
                mintTextSubItemIndex = value;
                // 表示の文字が変わるので、選択を保ったまま項目を入れ直す
                int intSelected = SelectedIndex;
                ListItem[] items = new ListItem[Items.Count];
                Items.CopyTo(items, 0);
                BeginUpdate();
                base.Items.Clear();
                base.Items.AddRange(items);
                SelectedIndex = intSelected;
                EndUpdate();
            }
        }

        /// <summary>選択している項目（なければ null）</summary>
        public new ListItem SelectedItem
        {
            get { return base.SelectedItem as ListItem; }
        }

        /// <summary>選択している項目の先頭列の値（なければ null）</summary>
        public new object SelectedValue
        {
            get
            {
                ListItem item = SelectedItem;
                return item != null && item.SubItems.Count > 0 ? item.SubItems[0].Value : null;
            }
        }

        #endregion

        #region 表示の設定

        /// <summary>
        /// Only stored in this stub and never applied to the text. In InputMan, GcComboBox aligns
        /// its text by this property.
        /// </summary>
        public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleLeft;

        public Color DisabledForeColor { get; set; } = SystemColors.GrayText;

        /// <summary>境界線のスタイル（ComboBox の FlatStyle に反映）</summary>
        public new FlatStyleEx FlatStyle
        {
            get { return mFlatStyle; }
            set
            {
                mFlatStyle = value;
                base.FlatStyle = value == FlatStyleEx.Flat ? System.Windows.Forms.FlatStyle.Flat
                               : value == FlatStyleEx.Popup ? System.Windows.Forms.FlatStyle.Popup : System.Windows.Forms.FlatStyle.Standard;
            }
        }

        /// <summary>
        /// Stored only; this stub never selects text when focus enters, unlike InputMan, where this
        /// setting controls the selection on entry.
        /// </summary>
        public bool HighlightText { get; set; }

        public ItemStyle ListDisabledItemStyle { get; } = new ItemStyle();

        public ListHeaderPane ListHeaderPane { get; } = new ListHeaderPane();

        /// <summary>
        /// Stored only; no length limit is enforced by it in this stub.
        /// </summary>
        public LengthUnit MaxLengthUnit { get; set; } = LengthUnit.Char;

        /// <summary>
        /// Kept but not applied in this stub: setting AllowDrop to false still lets the list open,
        /// and AllowResize has no effect.
        /// </summary>
        public DropDownInfo DropDown { get; } = new DropDownInfo();

        public SideButtonCollection SideButtons { get; } = new SideButtonCollection();

        /// <summary>
        /// Kept but not applied in this stub: no spinning happens whatever AllowSpin or SpinOnKeys
        /// say, unlike InputMan, where these enable it.
        /// </summary>
        public SpinInfo Spin { get; } = new SpinInfo();

        #endregion

        bool IShortcutAction.RunShortcut(string strAction)
        {
            switch (strAction)
            {
                case "ShortcutClear":
                    SelectedIndex = -1;
                    return true;
                case "ApplyRecommendedValue":
                    // 推奨値：入力中の文字で始まる項目（なければ先頭の項目）
                    if (Items.Count > 0)
                    {
                        int intIndex = string.IsNullOrEmpty(Text) ? -1 : FindString(Text);
                        SelectedIndex = intIndex >= 0 ? intIndex : 0;
                    }
                    return true;
            }
            return false;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>
    /// リストボックス
    /// </summary>
    public class GcListBox : ListBox, ISupportInitialize
    {
        private System.Windows.Forms.FlatStyle mFlatStyle = System.Windows.Forms.FlatStyle.Standard;

        public ItemStyle DisabledItemStyle { get; } = new ItemStyle();

        public ListHeaderPane ListHeaderPane { get; } = new ListHeaderPane();

        /// <summary>境界線のスタイル（BorderStyle に反映）</summary>
        public System.Windows.Forms.FlatStyle FlatStyle
        {
            get { return mFlatStyle; }
            set
            {
                mFlatStyle = value;
                BorderStyle = value == System.Windows.Forms.FlatStyle.Standard ? BorderStyle.Fixed3D : BorderStyle.FixedSingle;
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
