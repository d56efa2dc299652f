/*
 * Panel that draws a one-pixel rectangle along its client edges in BorderColor before the normal
 * painting runs. It replaces the built-in border, which InitializeComponent turns off. Setting
 * SetBorderBolor to false skips the drawing and leaves the panel borderless.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace ZALSARIX.Common.cs.Component
{
    [LicenseProvider(typeof(LicenseProvider))]
	public class IPanel : Panel
	{
		/// <summary>
		/// These public fields back the two properties below. Setting either one does not repaint
		/// the panel, so a change shows at the next paint.
		/// </summary>
		public Color mclrBorder = Color.DarkGray;
		public bool mblnSetBorder = true;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 枠線の色（デフォルト：DarkGray灰色）
        /// </summary>
        [Description("枠線の色を設定")]
		[Browsable(true)]
		public Color BorderColor
		{
			set
			{
				mclrBorder = value;
			}
			get
			{
				return mclrBorder;
			}
		}

        /// <summary>
        /// 枠線の有無（デフォルト：true）
        /// </summary>
        [Description("枠線の有無を設定(true:枠線の設定する/false:枠線無し)")]
		[Browsable(true)]
		public bool SetBorderBolor
		{
			set
			{
				mblnSetBorder = value;
			}
			get
			{
				return mblnSetBorder;
			}
		}

		public IPanel()
		{
			InitializeComponent();
		}

		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Drawing.Pen.#ctor(System.Drawing.Color)")]
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Drawing.Color.FromArgb(System.Int32,System.Int32,System.Int32)")]
		protected override void OnPaint(PaintEventArgs e)
		{
			if (mblnSetBorder == true)
			{
				Graphics g;
				Pen p;
				int intRight;
				int intBottom;
				g = this.CreateGraphics();
				// ClientRectangle's Right and Bottom are one past the last pixel, so subtracting 1
				// keeps the lines visible. For a 100x50 client area the box runs from (0,0) to
				// (99,49).
				intRight = this.ClientRectangle.Right - 1;
				intBottom = this.ClientRectangle.Bottom - 1;

				p = new Pen(mclrBorder);
				g.DrawLine(p, 0, 0, intRight, 0);
				g.DrawLine(p, 0, 0, 0, intBottom);
				g.DrawLine(p, intRight, 0, intRight, intBottom);
				g.DrawLine(p, 0, intBottom, intRight, intBottom);
				p.Dispose();
				g.Dispose();
			}
			// Base painting runs after the border, so Paint event handlers draw on top of it.
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
		}
	}

}
