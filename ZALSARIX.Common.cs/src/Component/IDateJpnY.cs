/*
 * Extends the GrapeCity date editor into a Japanese-era year-only box shown as "g ee", with a
 * month-type dropdown calendar, focus and error colors, keyboard navigation and an option to block
 * the dropdown keys. Because the display holds only era and year, "/01/01" is appended to the text
 * on leave and after a calendar pick. On enter and on leave, Text is rewritten while blnIsChange
 * is set. During those rewrites, the OnTextChanged and OnValueChanged overrides skip their base
 * calls. They then raise no events, so the handler that clears errors and marks the form's
 * IsUpdate through IPrsInterface does not run.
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
    //和暦(年)
    [GrapeCity.Win.Editors.Design.LicenseProvider]
    public class IDateJpnY : GcDate
    {
        //親フォームの画面更新を管理する機能のインターフェース
        IPrsInterface IPrsInterface;

        //Enterキーで【ジャンプ】　　↑↓キーで【上下のコントロールへのジャンプ】
        GcShortcut gcShortcut;

        #region "I和暦 プロパティ"
        //データ編集監視の有無 プロパティ
        [Description("データ編集監視の有無を取得または設定")]
        [Browsable(true)]
        [DefaultValue(true)]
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

        //ドロップダウンでカレンダーを表示するかどうか
        [Browsable(true)]
        [Description("ドロップダウンでカレンダーを表示するかどうか設定")]
        [DefaultValue(true)]
        public Boolean I_CanDispDropDown
        {
            get { return blnCanDispDropDown; }
            set { blnCanDispDropDown = value; }
        }
        /// <summary>
        /// When false, OnKeyDown marks F4 and Alt+Down as handled.
        /// </summary>
        private Boolean blnCanDispDropDown = true;


        #endregion

        //エラー状態
        private Boolean blnIsError = false;

        //ドロップダウン判定用
        private Boolean blnDropDown = false;

        /// <summary>
        /// While true, OnTextChanged and OnValueChanged skip their base calls. Text can then be
        /// rewritten without TextChanged or ValueChanged reaching any subscriber, ITextChanged
        /// included.
        /// </summary>
        private Boolean blnIsChange = false;

        private System.ComponentModel.IContainer components = null;

        //初期化処理
        public IDateJpnY()
        {
            //年・月・日の表示項目をクリア
            this.Fields.Clear();
            // Cleared before InitializeComponent, which adds no display fields in this class. The
            // "g ee" pattern added below is therefore the only layout.
            this.DisplayFields.Clear();

            InitializeComponent();

            #region 表示形式は、g eeを追加

            // Shows era and year only. ShouldSerializeDisplayFields returning false keeps the
            // designer from saving a different layout.
            this.DisplayFields.AddRange("g ee");

            #endregion

            //テキスト編集イベントで日付エラーを解除
            this.TextChanged += new System.EventHandler(ITextChanged);

            //バリューチェンジで監視
            ValueChanged += new EventHandler(IValueChanged);

            //ドロップダウンを閉じたとき
            DropDownClosing += new EventHandler<DropDownClosingEventArgs>(IDropDownClosing);
        }


        //初期化処理
        public IDateJpnY(System.ComponentModel.IContainer container)
            : base(container)
        {
            ///
            /// Windows.Forms フォームデザイナ サポートに必要です。
            ///
            container.Add(this);

            //年・月・日の表示項目をクリア
            this.Fields.Clear();
            this.DisplayFields.Clear();

            InitializeComponent();

            #region 表示形式は、g eeを追加

            this.DisplayFields.AddRange("g ee");

            #endregion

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
                    // TopLevelControl is null until the control is placed on a form. The lookup
                    // repeats on later changes until a form is found.
                    Control parentCtrl = this.TopLevelControl;
                    if (parentCtrl != null)
                    {
                        // Matches the interface by full name and caches the form only when the
                        // result is this same interface type.
                        if (parentCtrl.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(IPrsInterface))
                        {
                            IPrsInterface = (IPrsInterface)parentCtrl;
                        }
                    }
                }

                //親フォームに変更フラグをセット
                if (IPrsInterface != null)
                {
                    // Disabled or read-only boxes never mark the form as changed.
                    if (Enabled == true && ReadOnly == false)
                    {
                        IPrsInterface.IsUpdate = true;
                    }
                }
            }
        }

        //キーが押されたとき
        protected override void OnKeyDown(KeyEventArgs e)
        {
            //ドロップダウン表示禁止コントロールならキーを止める
            if (!blnCanDispDropDown)
            {
                // Modifiers must equal Alt exactly, so Alt+Down is caught but Shift+Alt+Down is
                // not. F4 is caught with any modifiers.
                if (e.KeyCode == Keys.F4 || (e.KeyCode == Keys.Down && e.Modifiers == Keys.Alt))
                {
                    // Set before base.OnKeyDown, so the base receives the key already marked
                    // handled.
                    e.Handled = true;
                }
            }

            base.OnKeyDown(e);
        }

        //フォーカス
        protected override void OnEnter(EventArgs e)
        {

            // Default saved state. It is used only when there is text to refresh.
            Boolean bln = false;
            Color colBackColor = System.Drawing.SystemColors.Window;
            if (this.Text != null && this.Text.Length >0)
            {
                // Saves the error flag and the current color before the rewrite and restores them
                // afterwards, so refreshing the text on entry leaves an error marking as it was.
                bln = this.blnIsError;
                colBackColor = this.BackColor;

                blnIsChange = true;
                // Refreshes Text from DisplayText with both change events suppressed.
                this.Text = this.DisplayText;
                blnIsChange = false;

                this.blnIsError = bln;
                this.BackColor = colBackColor;
            }


            //エラー状態でない
            if (!blnIsError)
            {
                //入力項目に入った
                this.BackColor = this.clrActiveBackColor;
            }

            base.OnEnter(e);
        }

        /// <summary>
        /// With blnIsChange false this behaves like the base. Only the rewrites made in OnEnter and
        /// OnLeave are silenced.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            if (blnIsChange)
            {
            }
            else
            {
                base.OnTextChanged(e);
            }
                
        }

        /// <summary>
        /// Suppresses ValueChanged under the same flag, so IValueChanged does not run during those
        /// rewrites either.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            if (blnIsChange)
            {
            }
            else
            {
                base.OnValueChanged(e);
            }

        }

        //非フォーカス
        protected override void OnLeave(EventArgs e)
        {
            //入力項目がある
            if(this.Text != null && this.Text.Length >0)
            {
                //年（月年）入力状態で単月表示にした場合の対応（年月日が含まれているため、月年が取得できない）
                blnIsChange = true;
                // Appends month and day, so "<era> 05" becomes "<era> 05/01/01". The next
                // assignment rebuilds the text from DisplayText plus the same suffix. Both
                // assignments run with events suppressed, so leaving neither clears an error nor
                // marks the form updated.
                this.Text = this.Text + "/01/01";
                this.Text = this.DisplayText + "/01/01";

                // Cleared right after the rewrite, so user edits raise events normally again.
                blnIsChange = false;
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
                // A focused box keeps the active color, so clearing an error while typing keeps
                // the focus highlight.
                this.BackColor = this.clrActiveBackColor;
            }
            else
            {
                // Also runs on every text change that reaches ITextChanged, so a user edit removes
                // the error color.
                this.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        //ドロップダウンを閉じたとき
        private void IDropDownClosing(object sender, EventArgs e)
        {
            // Only records that the calendar closed. IValueChanged acts on the next value change.
            blnDropDown = true;
        }

        //値を編集したとき
        private void IValueChanged(object sender, EventArgs e)
        {
            // After a calendar pick, "/01/01" is appended to non-empty text without setting
            // blnIsChange. That rewrite therefore raises TextChanged, which clears the error and
            // may mark the form updated.
            try
            {

                //カレンダーからのとき
                if (blnDropDown)
                {
                    //データがあるとき
                    if (this.Text != null && this.Text.Length != 0)
                    {
                        //年（月年）カレンダー　月表示にした場合の対応（年月日が含まれているため、月年が取得できない）
                        //invalidだったのでtextで判定
                        this.Text = this.Text + "/01/01";
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs whether or not the text was rewritten, so one calendar close affects at
                // most one value change.
                blnDropDown = false;
            }

        }

        #region 年月日を非表示 プロパティ

        /// <summary>
        /// Exposes only a getter over the base collection, so callers cannot assign a new one.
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
        /// Under the designer's ShouldSerialize convention, returning false keeps Fields out of
        /// form code.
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
        /// Keeps DisplayFields out of form code, so the "g ee" pattern from the constructor is
        /// always used.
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
        /// Sets the dropdown calendar to the Month type with an era-and-month header, and turns off
        /// AllowDrop and key spinning. Return and Down move to the next control and Up to the
        /// previous one. The box starts empty with the IME disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcShortcut = new GrapeCity.Win.Editors.GcShortcut(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // IDateJpnY
            // 
            this.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.DisabledForeColor = System.Drawing.Color.DimGray;
            this.DropDown.AllowDrop = false;
            this.DropDownCalendar.CalendarType = GrapeCity.Win.Editors.CalendarType.Month;
            this.DropDownCalendar.HeaderFormat = "ggg e年 M月";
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
            this.Spin.SpinOnKeys = false;
            this.Value = null;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
