/*
 * Date box built on GcDate that shows a year and month in "yyyy/MM" form, with focus colors, an
 * error state and form update marking. Every text change clears the error and, when observing is
 * on, sets IsUpdate on the top-level form, which is found once through IPrsInterface and then
 * cached. On leave, and on the value change after the calendar closes, Text is reset from
 * DisplayText. This happens when Value holds a year from 1900 through 2999 and the shown text
 * still has characters other than '/', '_' and space. blnDropDown is set by IDropDownClosing and
 * cleared by IValueChanged, which limits that second case to calendar picks.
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
    /// IDateYM
    /// </summary>
    [LicenseProvider(typeof(LicenseProvider))]
    public class IDateYM : GcDate
    {
        #region 変数宣言

        /// <summary>
        /// Cached host form. It stays null until a top-level control implementing IPrsInterface is
        /// found, so the lookup repeats on later text changes.
        /// </summary>
        private IPrsInterface IPrsInterface;
        private GrapeCity.Win.Editors.GcShortcut gcShortcut;
        /// <summary>
        /// Switches the form update marking in ITextChanged on or off.
        /// </summary>
        private bool blnIsUpdateObserved = true;
        private Color clrActiveBackColor = Color.Honeydew;
        private Color clrErrorBackColor = Color.LightPink;

        /// <summary>
        /// While true, OnEnter and OnLeave keep the error color instead of switching it.
        /// </summary>
        private bool blnIsError = false;

        /// <summary>
        /// Set by IDropDownClosing. IValueChanged acts only while it is set and resets it in
        /// finally.
        /// </summary>
        private bool blnDropDown = false;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IDateYM()
        {
            //フィールドをクリアしておかないと、自動生成ポップアップ時にエラーとなる為。
            this.Fields.Clear();
            this.DisplayFields.Clear();

            InitializeComponent();
            // The pattern has no day part, but Value is still read as a full DateTime in OnLeave
            // and IValueChanged.
            this.DisplayFields.AddRange("yyyy/MM");
            
            // There is no blnIsChange guard in this class, so the Text assignments in OnLeave and
            // IValueChanged can reach these handlers.
            this.TextChanged += new EventHandler(ITextChanged);
            this.ValueChanged += new EventHandler(IValueChanged);

            this.DropDownClosing += new EventHandler<DropDownClosingEventArgs>(IDropDownClosing);
        }

        public IDateYM(System.ComponentModel.IContainer container)
            : base(container)
        {
            // Adds itself to the designer container. The rest matches the parameterless
            // constructor.
            container.Add(this);
            //フィールドをクリアしておかないと、自動生成ポップアップ時にエラーとなる為。
            this.Fields.Clear();
            this.DisplayFields.Clear();
            InitializeComponent();
            this.DisplayFields.AddRange("yyyy/MM");
            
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
            // Clears the error on every text change, including the DisplayText reassignments in
            // OnLeave and IValueChanged when they change the text.
            ClearError();
            #region 更新監視
            if (blnIsUpdateObserved)
            {
                #region IPrsインターフェースの生成
                if (IPrsInterface == null)
                {
                    Control trlControl = this.TopLevelControl;
                    if (trlControl != null)
                    {
                        // Matched by full name, then compared with the compiled interface type.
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
                    // Only an enabled, editable box marks the form as updated.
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

        #region OnEnterメソッド

        /// <summary>
        /// OnEnterメソッド
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs</param>
        protected override void OnEnter(EventArgs e)
        {
            // Entering keeps the error color if SetError was called.
            if (!blnIsError)
            {
                this.BackColor = clrActiveBackColor;
            }
            base.OnEnter(e);
        }

        #endregion

        #region OnLeaveメソッド

        /// <summary>
        /// OnLeaveメソッド
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs</param>
        protected override void OnLeave(EventArgs e)
        {
            //Textに値がある時は、DisplayTextを再設定(元に戻す)
            //Textは1900/01/01ではないけど、DisplayTextには編集した値が入っている時に、全ての数値を削除した為、Textと画面が異なるケースへの対策
            if (this.Value != null && ((DateTime)this.Value).Year >= 1900 && ((DateTime)this.Value).Year < 3000)
            {
                // Strips the separators, '_' and spaces. A shown text such as "____/__" gives
                // length 0 and is left alone, while "2024/05" gives "202405" and Text is reset.
                if (DisplayText.Replace("/", "").Replace("_", "").Replace(" ", "").Length > 0)
                {
                    // Writes the shown text back so Text matches the display.
                    this.Text = DisplayText;
                }
            }

            // Leaving keeps an error color set by SetError.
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
            // Stays until ClearError, which the next text change also calls.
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
            // Focus decides which color replaces the error color.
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
            // Sets up IValueChanged for the next value change.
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
                    //Textに値がある時は、DisplayTextを再設定(元に戻す)
                    //Textは1900/01/01ではないけど、DisplayTextには編集した値が入っている時に、全ての数値を削除した為、Textと画面が異なるケースへの対策
                    if (this.Value != null && ((DateTime)this.Value).Year >= 1900 && ((DateTime)this.Value).Year < 3000)
                    {
                        // Same check as OnLeave. It runs right after a calendar pick, so the text
                        // is normalized without waiting for focus to leave.
                        if (DisplayText.Replace("/", "").Replace("_", "").Replace(" ", "").Length > 0)
                        {
                            this.Text = DisplayText;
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
                // Reset even if the body throws, so a later typed change is not handled as a pick.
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

        #region DateYMプロパティの非表示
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
        /// False keeps the designer from writing Fields into form code. The constructor sets them
        /// up.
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
        /// Same for DisplayFields, whose "yyyy/MM" pattern comes from the constructor.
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
            // Releases the container that owns gcShortcut, then the base control.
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
            this.DropDownCalendar.HeaderFormat = "yyy年 M月";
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
            this.Size = new System.Drawing.Size(112, 24);
            this.Value = null;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
