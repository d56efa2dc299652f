// GrapeCity InputMan（GrapeCity.Win.Editors：市販のコントロール ライブラリで、ここでは入手できない）の代替。
// このファイル：キーに動作を割り当てる GcShortcut と、その割り当て一覧 ShortcutCollection。
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace GrapeCity.Win.Editors
{
    /// <summary>
    /// キーと、そのキーで実行する対象・動作の一覧
    /// </summary>
    public class ShortcutCollection
    {
        internal readonly Keys[] mKeys;
        internal readonly object[] mTargets;
        internal readonly string[] mstrActions;

        public ShortcutCollection(Keys[] keys, object[] targets, string[] actions)
        {
            mKeys = keys;
            mTargets = targets;
            mstrActions = actions;
        }
    }

    /// <summary>
    /// コントロールのキー入力で動作を実行する。
    /// 対象が GcShortcut 自身なら NextControl・PreviousControl（フォーカス移動）、
    /// 対象がコントロールならその動作（ShortcutClear・ApplyRecommendedValue・SwitchSign・SetZero）。
    /// </summary>
    public class GcShortcut : Component
    {
        private readonly Dictionary<Control, ShortcutCollection> mdicShortcuts = new Dictionary<Control, ShortcutCollection>();

        public GcShortcut(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// コントロールにショートカットを設定する（同じコントロールへの再設定は置き換え）
        /// </summary>
        public void SetShortcuts(Control control, ShortcutCollection value)
        {
            if (!mdicShortcuts.ContainsKey(control))
            {
                control.PreviewKeyDown += Control_PreviewKeyDown;
                control.KeyDown += Control_KeyDown;
            }
            mdicShortcuts[control] = value;
        }

        /// <summary>割り当てたキーの位置（なければ -1）</summary>
        private int IndexOf(Control control, Keys keyData)
        {
            ShortcutCollection sc;
            if (mdicShortcuts.TryGetValue(control, out sc))
            {
                return System.Array.IndexOf(sc.mKeys, keyData);
            }
            return -1;
        }

        private void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // 割り当てたキー（Enter・矢印など）はダイアログ キーとして処理させず、KeyDown に届ける
            if (IndexOf((Control)sender, e.KeyData) >= 0)
            {
                e.IsInputKey = true;
            }
        }

        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            Control ctl = (Control)sender;
            int intIndex = IndexOf(ctl, e.KeyData);
            if (e.Handled || intIndex < 0)
            {
                return;
            }

            ShortcutCollection sc = mdicShortcuts[ctl];
            if (Run(ctl, sc.mTargets[intIndex], sc.mstrActions[intIndex]))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>動作を実行する（実行したら true）</summary>
        private static bool Run(Control ctl, object objTarget, string strAction)
        {
            if (objTarget is GcShortcut)
            {
                if (strAction == "NextControl" || strAction == "PreviousControl")
                {
                    Control ctlTop = ctl.TopLevelControl ?? ctl.Parent;
                    if (ctlTop != null)
                    {
                        ctlTop.SelectNextControl(ctl, strAction == "NextControl", true, true, true);
                    }
                    return true;
                }
                return false;
            }

            IShortcutAction action = objTarget as IShortcutAction;
            return action != null && action.RunShortcut(strAction);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control ctl in mdicShortcuts.Keys)
                {
                    ctl.PreviewKeyDown -= Control_PreviewKeyDown;
                    ctl.KeyDown -= Control_KeyDown;
                }
                mdicShortcuts.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
