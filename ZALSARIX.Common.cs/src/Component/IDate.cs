/*
 * Extends the GrapeCity date editor into a year/month/day box shown with slashes and leading
 * zeros, with focus and error background colors and keyboard navigation. Each constructor clears
 * the editable fields, builds the display layout in InitializeComponent, then subscribes three
 * handlers. Every text change clears the error color and, when observation is on, finds the
 * top-level form through IPrsInterface and sets its IsUpdate flag. Closing the calendar sets a
 * flag that the next ValueChanged uses to rewrite Text from DisplayText. Leaving the box does the
 * same rewrite for a date whose year lies in 1900–2999.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GrapeCity.Win.Editors;
using GrapeCity.Win.Editors.Fields;
using ZALSARIX.Common.cs.Interface;

namespace ZALSARIX.Common.cs.Component
{
    //日付 
    [GrapeCity.Win.Editors.Design.LicenseProvider]
    public class IDate : GcDate
    {
        //親フォームの画面更新を管理する機能のインターフェース
        IPrsInterface IPrsInterface;

        //Enterキーで【ジャンプ】　　↑↓キーで【上下のコントロールへのジャンプ】
        GcShortcut gcShortcut;

        //I時間 プロパティ
        #region "I時間 プロパティ"

        //データ編集監視の有無 プロパティ
        [Description("データ編集監視の有無を取得または設定")]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool I_IsUpdateObserved
        {
            get { return blnIsUpdateObserved; }
            set { blnIsUpdateObserved = value; }
        }
        private bool blnIsUpdateObserved = true;

        //フォーカス時の背景色 プロパティ
        [Browsable(true)]
        [Description("フォーカス時の背景色を取得または設定")]
        public Color I_ActiveBackColor
        {
            get { return clrActiveBackColor; }
            set { clrActiveBackColor = value; }
        }
        private Color clrActiveBackColor = Color.Honeydew;

        //エラー設定時の背景色 プロパティ
        [Browsable(true)]
        [Description("エラー設定時の背景色を取得または設定")]
        public Color I_ErrorBackColor
        {
            get { return clrErrorBackColor; }
            set { clrErrorBackColor = value; }
        }
        private Color clrErrorBackColor = Color.LightPink;

        #endregion

        //エラー状態
        private Boolean blnIsError = false;

        //ドロップダウン判定用
        private Boolean blnDropDown = false;

        private System.ComponentModel.IContainer components = null;

        //初期化処理
        public IDate()
        {
            //年・月・日の表示項目をクリア
            this.Fields.Clear();

            // Runs after Fields.Clear. The slash layout built here is therefore the display the
            // control starts with.
            InitializeComponent();

            //テキスト編集イベントで日付エラーを解除
            this.TextChanged += new System.EventHandler(ITextChanged);

            //バリューチェンジで監視
            ValueChanged += new EventHandler(IValueChanged);

            //ドロップダウンを閉じたとき
            DropDownClosing += new EventHandler<DropDownClosingEventArgs>(IDropDownClosing);
        }

        //初期化処理
        public IDate(System.ComponentModel.IContainer container)
            : base(container)
        {
            ///
            /// Windows.Forms フォームデザイナ サポートに必要です。
            ///
            container.Add(this);

            //年・月・日の表示項目をクリア
            this.Fields.Clear();

            InitializeComponent();

            //テキスト編集イベントで日付エラーを解除
            this.TextChanged += new System.EventHandler(ITextChanged);

            //バリューチェンジで監視
            ValueChanged += new EventHandler(IValueChanged);

            //ドロップダウンを閉じたとき
            DropDownClosing += new EventHandler<DropDownClosingEventArgs>(IDropDownClosing);
        }

        //テキストを編集したとき
        private void ITextChanged(object sender, EventArgs e)
        {
            //エラー状態を解除
            ClearError();

            //更新監視の対象である
            if (blnIsUpdateObserved)
            {
                //親フォームがIPrsInterfaceを実装しているか
                if (IPrsInterface == null)
                {
                    // TopLevelControl is null until the control sits on a form, so a change made
                    // before then marks nothing. The lookup is tried again on each later change
                    // until it succeeds.
                    Control parentCtrl = this.TopLevelControl;
                    if (parentCtrl != null)
                    {
                        // Looks up the interface on the form's type by its full name and accepts
                        // the form only when that lookup yields this same interface type. Once
                        // found, the form is cached in the field.
                        if (parentCtrl.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(IPrsInterface))
                        {
                            IPrsInterface = (IPrsInterface)parentCtrl;
                        }
                    }
                }

                //親フォームに変更フラグをセット
                if (IPrsInterface != null)
                {
                    // Disabled or read-only boxes never mark the form as changed, even when their
                    // text is set from code.
                    if(Enabled == true && ReadOnly == false)
                    {
                        IPrsInterface.IsUpdate = true;
                    }
                }
            }
        }
        //フォーカス
        protected override void OnEnter(EventArgs e)
        {
            //エラー状態でない
            if (!blnIsError)
            {
                //入力項目に入った
                this.BackColor = this.clrActiveBackColor;
            }

            base.OnEnter(e);
        }

        //非フォーカス
        protected override void OnLeave(EventArgs e)
        {
            //データ項目があり、「0000/00/00」か「ヌル（所定の形式でないデータ文字列）」で無いこと
            if (this.Value != null && (this.Value.Value.Year >= 1900 && this.Value.Value.Year <= 2999))
            {
                //表示状態が入力状態でない（未入力か、入力済み）とき ＊＊＊ 2015/10/01 再度、DisplayTextの値で更新するように修正
                if (this.DisplayText.Replace("/", "").Replace("_", "").Replace(" ", "").Length > 0)
                {
                    // Reached only when Value holds a date with a year of 1900–2999 and
                    // DisplayText still has content after removing '/', '_' and spaces. For
                    // example, a display of only slashes and underscores strips to length 0 and is
                    // left as is. Writing DisplayText back raises TextChanged, which clears the
                    // error and may mark the form updated.
                    this.Text =this.DisplayText;
                }
                //未入力のとき自動初期化はしない
            }

            //エラー状態でない
            if (!blnIsError)
            {
                //背景色を戻す
                this.BackColor = System.Drawing.SystemColors.Window;
            }

            // Skips the base leave handling while the control is being disposed.
            if (!Disposing)
            {
                base.OnLeave(e);
            }

        }

        //エラー設定
        [Description("エラーを設定する。")]
        public void SetError()
        {
            //エラー状態をセット
            this.blnIsError = true;

            //エラー状態の色にする
            this.BackColor = this.clrErrorBackColor;
        }

        //エラー解除
        [Description("エラーを解除する。")]
        public void ClearError()
        {

            //エラー状態を解除
            this.blnIsError = false;

            //フォーカス状態でなければ背景色を戻す
            if (this.Focused)
            {
                // A focused box keeps the active color, so clearing an error while typing does not
                // drop the focus highlight.
                this.BackColor = this.clrActiveBackColor;
            }
            else
            {
                // Also runs on every text change through ITextChanged, so any edit removes the
                // error color.
                this.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        //ドロップダウンを閉じたとき
        private void IDropDownClosing(object sender, EventArgs e)
        {
            // Only records that the calendar closed. The rewrite itself waits for the value change
            // that follows.
            blnDropDown = true;
        }

        //値を編集したとき
        private void IValueChanged(object sender, EventArgs e)
        {
            // Exceptions propagate unchanged. The finally block still clears blnDropDown, so a
            // failed rewrite does not make a later keyboard edit look like a calendar pick.
            try
            {

                // カレンダーからのとき
                if (blnDropDown)
                {
                    // コントロールにデータがあるとき
                    if (this.Value != null && (this.Value.Value.Year >= 1900 && this.Value.Value.Year <= 2999))
                    {
                        // 入力項目に入っているとき
                        if (this.DisplayText.Replace("/", "").Replace("_", "").Replace(" ", "").Length > 0)
                        {
                            // Uses the same guards as OnLeave. Only a date with a year of
                            // 1900–2999, whose DisplayText has content after stripping separators,
                            // underscores and spaces, is written back.
                            this.Text = this.DisplayText;
                        }
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                blnDropDown = false;
            }

        }

        #region 年月日を非表示 プロパティ

        /// <summary>
        /// Hides the base Fields behind a property that exposes only a getter, so callers can read
        /// the collection but not assign a new one.
        /// </summary>
        [Description("日付の年・月・日の表示項目を取得します。")]
        new public DateTimeFieldCollection Fields
        {
            get
            {
                return base.Fields;
            }
        }

        /// <summary>
        /// Under the designer's ShouldSerialize convention, returning false means Fields is never
        /// written into form code. Each instance therefore keeps the layout the constructor sets.
        /// </summary>
        private bool ShouldSerializeFields()
        {
            return false; // 常に、デフォルト（標準状態）に戻す
        }

        #endregion

        #region 表示形式に拡張文字を利用 プロパティ

        //表示形式に拡張文字を利用が有効な場合は、短い年月日の既定宣言を無効にする必要がある。

        [Description("日付の表示項目を取得します。")]
        new public DateTimeDisplayFieldCollection DisplayFields
        {
            get
            {
                return base.DisplayFields;
            }
        }

        /// <summary>
        /// The same applies to DisplayFields. The slash layout from InitializeComponent is rebuilt
        /// at every construction and is never stored per form.
        /// </summary>
        private bool ShouldSerializeDisplayFields()
        {
            return false; // 常に、デフォルト（標準状態）に戻す
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is assigned in InitializeComponent, which both constructors call.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region "Windows フォーム デザイナで生成されたメソッドの参照"

        /// <summary>
        /// Year, month and day are shown with leading zeros and separated by '/' literals. Return
        /// and Down move to the next control, and Up moves to the previous one. The box starts
        /// empty with Value null and the IME disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GrapeCity.Win.Editors.Fields.DateYearDisplayField dateYearDisplayField1 = new GrapeCity.Win.Editors.Fields.DateYearDisplayField();
            GrapeCity.Win.Editors.Fields.DateLiteralDisplayField dateLiteralDisplayField1 = new GrapeCity.Win.Editors.Fields.DateLiteralDisplayField();
            GrapeCity.Win.Editors.Fields.DateMonthDisplayField dateMonthDisplayField1 = new GrapeCity.Win.Editors.Fields.DateMonthDisplayField();
            GrapeCity.Win.Editors.Fields.DateLiteralDisplayField dateLiteralDisplayField2 = new GrapeCity.Win.Editors.Fields.DateLiteralDisplayField();
            GrapeCity.Win.Editors.Fields.DateDayDisplayField dateDayDisplayField1 = new GrapeCity.Win.Editors.Fields.DateDayDisplayField();
            this.gcShortcut = new GrapeCity.Win.Editors.GcShortcut(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // IDate
            // 
            this.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.DisabledForeColor = System.Drawing.Color.DimGray;
            dateYearDisplayField1.ShowLeadingZero = true;
            dateLiteralDisplayField1.Text = "/";
            dateMonthDisplayField1.ShowLeadingZero = true;
            dateLiteralDisplayField2.Text = "/";
            dateDayDisplayField1.ShowLeadingZero = true;
            this.DisplayFields.AddRange(new GrapeCity.Win.Editors.Fields.DateDisplayField[] {
            dateYearDisplayField1,
            dateLiteralDisplayField1,
            dateMonthDisplayField1,
            dateLiteralDisplayField2,
            dateDayDisplayField1});
            this.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Flat;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.HighlightText = GrapeCity.Win.Editors.HighlightText.All;
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Padding = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.gcShortcut.SetShortcuts(this, new GrapeCity.Win.Editors.ShortcutCollection(new System.Windows.Forms.Keys[] {
            System.Windows.Forms.Keys.Return,
            System.Windows.Forms.Keys.Up,
            System.Windows.Forms.Keys.Down}, new object[] {
            this.gcShortcut,
            this.gcShortcut,
            this.gcShortcut}, new string[] {
            "NextControl",
            "PreviousControl",
            "NextControl"}));
            this.Size = new System.Drawing.Size(112, 24);
            this.Value = null;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
