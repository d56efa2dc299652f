/*
 * Date box built on GcDate that holds a year and month shown in an era-based form, and sets the
 * day to the 1st when focus leaves or a calendar date is picked. Every text change clears the
 * error highlight and, when observing is on, marks the hosting top-level form as updated through
 * IPrsInterface, which is looked up once and then cached. The back color has three states: the
 * active color on enter, the window color on leave, and the error color from SetError, which enter
 * and leave keep while the error flag is up. The control's own Text rewrites set blnIsChange
 * around the assignment, so OnTextChanged and OnValueChanged skip their base calls, and the update
 * marking and error clearing do not run for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GrapeCity.Win.Editors;
using GrapeCity.Win.Editors.Fields;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using ZALSARIX.Common.cs.Interface;

namespace ZALSARIX.Common.cs.Component
{
    /// <summary>
    /// IDateJpnYM
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class IDateJpnYM : GcDate
    {
        #region 変数宣言

        /// <summary>
        /// Host form cached after the first successful lookup in ITextChanged. It stays null while
        /// the top-level control does not implement IPrsInterface, so the lookup is tried again on
        /// each text change.
        /// </summary>
        private IPrsInterface IPrsInterface;
        GrapeCity.Win.Editors.GcShortcut gcShortcut;
        /// <summary>
        /// When false, ITextChanged only clears the error and never looks up or marks the form.
        /// Exposed as I_IsUpdateObserved.
        /// </summary>
        private bool blnIsUpdateObserved = true;

        Color clrActiveBackColor = Color.Honeydew;
        Color clrErrorBackColor = Color.LightPink;

        /// <summary>
        /// When false, OnKeyDown swallows F4 and Alt+Down so the keyboard cannot open the calendar.
        /// </summary>
        private bool blnCanDispDropDown = true;

        /// <summary>
        /// Set by SetError and cleared by ClearError. While it is true, OnEnter and OnLeave leave
        /// the error back color in place.
        /// </summary>
        bool blnIsError = false;

        /// <summary>
        /// Set by IDropDownClosing and reset in the finally block of IValueChanged, so only the
        /// value change right after the calendar closes gets the day padding.
        /// </summary>
        bool blnDropDown = false;
        /// <summary>
        /// True only around Text assignments made by this class. OnTextChanged and OnValueChanged
        /// check it to skip raising their events for those assignments.
        /// </summary>
        bool blnIsChange = false;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IDateJpnYM()
        {
            //フィールドをクリアしておかないと、自動生成ポップアップ時にエラーとなる為。
            this.Fields.Clear();
            this.DisplayFields.Clear();

            InitializeComponent();
            // The pattern has no day part, so the day is supplied by the "/01" padding in OnLeave
            // and IValueChanged.
            this.DisplayFields.AddRange("g ee/MM");
            
            // These handlers hang on the events, not on the overrides. Because OnTextChanged and
            // OnValueChanged skip the base call while blnIsChange is set, the handlers do not run
            // for the control's own rewrites.
            this.TextChanged += new EventHandler(ITextChanged);
            this.ValueChanged += new EventHandler(IValueChanged);

            // IDropDownClosing only sets blnDropDown. The padding itself happens in IValueChanged
            // on the next value change.
            this.DropDownClosing += new EventHandler<DropDownClosingEventArgs>(IDropDownClosing);
        }

        public IDateJpnYM(System.ComponentModel.IContainer container)
            : base(container)
        {
            // Registers with the designer container that is passed in. The remaining setup repeats
            // the parameterless constructor.
            container.Add(this);
            //フィールドをクリアしておかないと、自動生成ポップアップ時にエラーとなる為。
            this.Fields.Clear();
            this.DisplayFields.Clear();
            InitializeComponent();
            this.DisplayFields.AddRange("g ee/MM");
            
            this.TextChanged += new EventHandler(ITextChanged);
            this.ValueChanged += new EventHandler(IValueChanged);

            this.DropDownClosing += new EventHandler<DropDownClosingEventArgs>(IDropDownClosing);
        }
        #endregion

        #region Textプロパティの変更

        /// <summary>
        /// TextChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ITextChanged(object sender, EventArgs e)
        {
            // Any edit that is not wrapped in blnIsChange drops the error state first, whether it
            // was typed or set in code.
            ClearError();
            #region 更新監視
            if (blnIsUpdateObserved)
            {
                #region IPrsインターフェースの生成
                if (IPrsInterface == null)
                {
                    // TopLevelControl is null until the control sits on a form. Early text changes
                    // therefore set no flag, and the lookup is retried later.
                    Control trlControl = this.TopLevelControl;
                    if (trlControl != null)
                    {
                        // The interface is found by its full name and then compared with the
                        // compiled type, so a same-named interface from another assembly does not
                        // match.
                        if (trlControl.GetType().GetInterface("ZALSARIX.Common.cs.Interface.IPrsInterface") == typeof(IPrsInterface))
                        {
                            IPrsInterface = (IPrsInterface)trlControl;
                        }
                    }
                }
                #endregion
                #region データ変更を検出
                if (IPrsInterface != null)
                {
                    // Disabled or read-only boxes never mark the form as updated.
                    if (this.Enabled && !(this.ReadOnly))
                    {
                        IPrsInterface.IsUpdate = true;
                    }
                }
                #endregion
            }
            #endregion
        }

        #endregion

        #region OnKeyDownメソッド

        /// <summary>
        /// OnKeyDownメソッド
        /// </summary>
        /// <param name="e">イベント データを格納している System.Windows.Forms.KeyEventArgs</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            #region カレンダー表示
            // Only F4, and Down with Alt as the sole modifier, are caught. Other keys and other
            // modifier combinations pass through.
            if(blnCanDispDropDown == false)
            {
                /* カレンダーを表示させない */
                if ((e.KeyCode == Keys.F4) ||
                    (e.KeyCode == Keys.Down && e.Modifiers == Keys.Alt))
                {
                    // Marked as handled before the base call, so the base handler receives it as
                    // already processed.
                    e.Handled = true;
                }
            }
            #endregion
            base.OnKeyDown(e);
        }

        #endregion

        #region OnEnterメソッド

        /// <summary>
        /// OnEnterメソッド
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs</param>
        protected override void OnEnter(EventArgs e)
        {
            bool error = false;
            Color backColor = SystemColors.Window;

            // Empty text skips the rewrite, so a blank box gets only the color change.
            if (this.Text != null && this.Text.Length > 0)
            {
                // The error flag and color are saved because the Text assignment below could
                // change them. They are put back afterwards, so an error set before focus survives
                // entering.
                error = blnIsError;
                backColor = this.BackColor;
                blnIsChange = true;
                // Reassigning Text from DisplayText makes the stored text match what is shown.
                // blnIsChange keeps this from raising the change events.
                this.Text = DisplayText;
                blnIsChange = false;
                blnIsError = error;
                this.BackColor = backColor;
            }
            
            if (!blnIsError)
            {
                this.BackColor = clrActiveBackColor;
            }

            base.OnEnter(e);
        }

        #endregion

        #region OnTextChangedメソッド

        /// <summary>
        /// OnTextChangedメソッド
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Skipping the base call keeps internal Text rewrites away from ITextChanged,
            // ClearError and the form's update flag.
            if (blnIsChange)
            {
                //変更時は処理しない
            }
            else
            {
                base.OnTextChanged(e);
            }
        }

        #endregion

        #region OnValueChangedメソッド

        /// <summary>
        /// OnValueChangedメソッド
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs</param>
        protected override void OnValueChanged(EventArgs e)
        {

            // In the same way, value changes caused by internal rewrites stay hidden from
            // IValueChanged and other ValueChanged subscribers.
            if (blnIsChange)
            {
                //変更時は処理しない
            }
            else
            {
                base.OnValueChanged(e);
            }
            
        }

        #endregion
 
        #region OnLeaveメソッド

        /// <summary>
        /// OnLeaveメソッド
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs</param>
        protected override void OnLeave(EventArgs e)
        {
            if (this.Text != null && this.Text.Length > 0)
            {
                // Counts the '/' characters in the current text to judge how much of the date is
                // missing.
                int cntchar = Array.FindAll(this.Text.ToCharArray(), x => x == '/').Length;

                // One slash means only year and month are present. For example, "X/Y" becomes
                // "X/Y/01".
                if(cntchar == 1)
                {
                    blnIsChange = true;
                    Text = this.Text + "/01";
                    blnIsChange = false;
                }
                // Two slashes with a trailing one means the day is empty. For example, "X/Y/"
                // becomes "X/Y/01".
                if (cntchar == 2 && this.Text.Substring(this.Text.Length - 1, 1).Equals("/"))
                {
                    blnIsChange = true;
                    Text = this.Text + "01";
                    blnIsChange = false;
                }
                // This runs for any non-empty text, after the two cases above. Text is rebuilt
                // from DisplayText with "/01" appended, so the stored day is the 1st. All three
                // rewrites are wrapped in blnIsChange, so leaving does not run ITextChanged or
                // IValueChanged.
                blnIsChange = true;
                Text = DisplayText+ "/01";
                blnIsChange = false;
            }

            // An error color set while the box is focused stays after focus leaves.
            if (!blnIsError)
            {
                this.BackColor = SystemColors.Window;
            }
            // The base leave handling is skipped while the control is being disposed.
            if (!this.Disposing)
            {
                base.OnLeave(e);
            }
        }

        #endregion

        #region エラー設定

        /// <summary>
        /// エラーを設定する。
        /// </summary>
        [Description("エラーを設定する。")]
        public void SetError()
        {
            // The error color stays until ClearError. Any text change outside blnIsChange also
            // calls ClearError.
            blnIsError = true;
            this.BackColor = clrErrorBackColor;
        }

        #endregion

        #region エラー解除

        /// <summary>
        /// エラーを解除する。
        /// </summary>
        [Description("エラーを解除する。")]
        public void ClearError()
        {
            blnIsError = false;
            // The color is chosen by focus, so clearing an error while editing restores the active
            // color rather than the window color.
            if (this.Focused)
            {
                this.BackColor = clrActiveBackColor;
            }
            else
            {
                this.BackColor = SystemColors.Window;
            }
        }

        #endregion

        #region IDropDownClosing
        /// <summary>
        /// IDropDownClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IDropDownClosing(object sender, EventArgs e)
        {
            blnDropDown = true;
            
        }
        #endregion

        #region IValueChanged
        /// <summary>
        /// IValueChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IValueChanged(object sender, EventArgs e)
        {
            try
            {
                //ドロップダウン選択時の処理
                if (blnDropDown == true)
                {
                    //Textが入っていたら、年月を表示
                    if (this.Text != null && this.Text.Length > 0)
                    {
                        // Same padding as OnLeave but without blnIsChange, so these assignments go
                        // through the normal change events.
                        int cntchar = Array.FindAll(this.Text.ToCharArray(), x => x == '/').Length;

                        if (cntchar == 1)
                        {

                            this.Text = this.Text + "/01";
                        }
                        if (cntchar == 2 && this.Text.Substring(this.Text.Length - 1, 1).Equals("/"))
                        {
                            this.Text = this.Text + "01";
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
                // Reset even when the padding throws, so a later typed change is not taken for a
                // calendar pick.
                blnDropDown = false;
            }
        }
        #endregion

        #region プロパティ

        #region データ編集監視

        /// <summary>
        /// データ編集監視の有無を取得または設定
        /// </summary>
        [Description("データ編集監視の有無を取得または設定")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool I_IsUpdateObserved
        {
            get { return blnIsUpdateObserved; }
            set { blnIsUpdateObserved = value; }
        }
        #endregion

        #region 選択時の背景色

        /// <summary>
        /// フォーカス時の背景色を取得または設定
        /// </summary>
        [Description("フォーカス時の背景色を取得または設定")]
        [Browsable(true)]
        public Color I_ActiveBackColor
        {
            get { return clrActiveBackColor; }
            set { clrActiveBackColor = value; }
        }
        #endregion

        #region エラー時の背景色

        /// <summary>
        /// エラー設定時の背景色を取得または設定
        /// </summary>
        [Description("エラー設定時の背景色を取得または設定")]
        [Browsable(true)]
        public Color I_ErrorBackColor
        {
            get { return clrErrorBackColor; }
            set { clrErrorBackColor = value; }
        }
        #endregion

        #region ドロップダウン

        /// <summary>
        /// ドロップダウンでカレンダーを表示するかどうか設定
        /// </summary>
        [Description("ドロップダウンでカレンダーを表示するかどうか設定")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool I_CanDispDropDown
        {
            // Read only by OnKeyDown in this class.
            get { return blnCanDispDropDown; }
            set { blnCanDispDropDown = value; }
        }
        #endregion

        #region DateJpnプロパティの非表示
        /// <summary>
        /// プロパティの非表示
        /// </summary>
        public DateTimeFieldCollection Fields
        {
            get
            {
                return base.Fields;
            }
        }

        /// <summary>
        /// Returning false keeps the designer from writing Fields into form code, so form code does
        /// not carry its own copy of the fields set up in the constructor.
        /// </summary>
        private bool ShouldSerializeFields()
        {
            return false;
        }

        /// <summary>
        /// プロパティの非表示
        /// </summary>
        public DateTimeDisplayFieldCollection DisplayFields
        {
            get
            {
                return base.DisplayFields;
            }
        }

        /// <summary>
        /// Same for DisplayFields: the "g ee/MM" pattern comes from the constructor, not from
        /// serialized form code.
        /// </summary>
        private bool ShouldSerializeDisplayFields()
        {
            return false;
        }
        #endregion

        #endregion

        #region Dispose
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns gcShortcut, then the base control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcShortcut = new GrapeCity.Win.Editors.GcShortcut(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gcDate
            // 
            this.ContentAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.DisabledForeColor = System.Drawing.Color.DimGray;
            this.DropDownCalendar.CalendarType = GrapeCity.Win.Editors.CalendarType.JapaneseEra;
            this.DropDownCalendar.HeaderFormat = "ggg e年 M月";
            this.FlatStyle = GrapeCity.Win.Editors.FlatStyleEx.Popup;
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.HighlightText = GrapeCity.Win.Editors.HighlightText.Field;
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
            this.Size = new System.Drawing.Size(84, 24);
            this.Spin.SpinOnKeys = false;
            this.Value = null;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
