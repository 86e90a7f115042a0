// Stand-in for DevComponents.DotNetBar (commercial control suite, not available here): its form,
// button, panel, label and balloon tip, each built on the nearest Windows Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
	public class Office2007Form : Form
	{
		public string TitleText
		{
			get { return Text; }
			set { Text = value; }
		}

		// Radius of each rounded corner. The only caller sets 0, square corners, which is what this
		// stand-in's form always has.
		public int TopLeftCornerSize { get; set; }
		public int TopRightCornerSize { get; set; }
		public int BottomLeftCornerSize { get; set; }
		public int BottomRightCornerSize { get; set; }
	}

	public static class RibbonPredefinedColorSchemes
	{
		// Gives the control the form colour of the global Office 2007 colour table.
		public static void ApplyOffice2007ColorTable(Control oControl)
		{
			Office2007Renderer oRenderer = GlobalManager.Renderer as Office2007Renderer;
			if (oRenderer != null)
			{
				oControl.BackColor = oRenderer.ColorTable.Form.BackColor;
			}
		}
	}

	public class ButtonX : Button
	{
		eButtonColor m_eColorTable;
		string m_sTooltip;
		ToolTip m_oToolTip;

		// Flat is a flat system-coloured button; the orange tables are flat buttons on an Office
		// blue (Orange) or light orange (OrangeWithBackground) face that turn orange under the mouse.
		public eButtonColor ColorTable
		{
			get { return m_eColorTable; }
			set
			{
				m_eColorTable = value;
				bool bOrange = value != eButtonColor.Flat;
				FlatStyle = FlatStyle.Flat;
				BackColor = value == eButtonColor.OrangeWithBackground ? Color.FromArgb(255, 231, 162) : bOrange ? Color.FromArgb(221, 236, 254) : SystemColors.Control;
				FlatAppearance.BorderColor = bOrange ? Color.FromArgb(141, 178, 227) : SystemColors.ControlDark;
				FlatAppearance.MouseOverBackColor = bOrange ? Color.FromArgb(255, 213, 105) : SystemColors.ControlLight;
				FlatAppearance.MouseDownBackColor = bOrange ? Color.FromArgb(251, 170, 80) : SystemColors.ControlDark;
			}
		}

		public string Tooltip
		{
			get { return m_sTooltip; }
			set
			{
				m_sTooltip = value;
				if (m_oToolTip == null)
				{
					m_oToolTip = new ToolTip { ShowAlways = true };
				}
				m_oToolTip.SetToolTip(this, value);
			}
		}

		bool m_bHot;
		bool m_bDown;

		protected override void OnMouseEnter(EventArgs e)
		{
			m_bHot = true;
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			m_bHot = false;
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			m_bDown = true;
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			m_bDown = false;
			base.OnMouseUp(e);
		}

		// The face and its text are painted here: Mono draws no text on a button lower than its font
		// needs, and the library's dialogs scale their buttons to about 20 px.
		protected override void OnPaint(PaintEventArgs e)
		{
			Color oBack = m_bDown ? FlatAppearance.MouseDownBackColor : m_bHot ? FlatAppearance.MouseOverBackColor : Color.Empty;
			Color oBorder = Focused ? SystemColors.Highlight : FlatAppearance.BorderColor;
			e.Graphics.Clear(oBack.IsEmpty ? BackColor : oBack);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, oBorder.IsEmpty ? SystemColors.ControlDark : oBorder, ButtonBorderStyle.Solid);
			using (StringFormat oFormat = new StringFormat(StringFormatFlags.NoClip | StringFormatFlags.NoWrap))
			using (SolidBrush oBrush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
			{
				oFormat.Alignment = oFormat.LineAlignment = StringAlignment.Center;
				oFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				e.Graphics.DrawString(Text, Font, oBrush, ClientRectangle, oFormat);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_oToolTip != null)
			{
				m_oToolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	// A panel painted from its Style: gradient background with alpha, background image, border,
	// square or rounded corners, and its Text aligned in it.
	public class PanelEx : Panel
	{
		public PanelEx()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			Style.Changed += delegate { Invalidate(); };
		}

		public ItemStyle Style { get; } = new ItemStyle();
		public eDotNetBarStyle ColorSchemeStyle { get; set; }

		// The colour seen outside the rounded corners, that is the panel's own BackColor.
		public Color CanvasColor
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			Style.Paint(e.Graphics, ClientRectangle);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Color oColor = Style.ForeColor.Value;
			StylePainter.Text(e.Graphics, Text, Style.Font ?? Font, oColor.IsEmpty ? ForeColor : oColor, Rectangle.Inflate(ClientRectangle, -3, -3), Style.Alignment, Style.LineAlignment, Style.WordWrap);
		}
	}

	public class LabelX : Label
	{
		public LabelX()
		{
			TextAlign = ContentAlignment.MiddleLeft;
		}

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public bool WordWrap { get; set; }

		// ContentAlignment keeps one bit per cell: rows Top, Middle, Bottom are 4 bits apart.
		public StringAlignment TextLineAlignment
		{
			get
			{
				int iAlign = (int)TextAlign;
				return iAlign < 0x10 ? StringAlignment.Near : iAlign < 0x100 ? StringAlignment.Center : StringAlignment.Far;
			}
			set
			{
				int iColumn = (int)TextAlign >> (4 * (int)TextLineAlignment);
				TextAlign = (ContentAlignment)(iColumn << (4 * (int)value));
			}
		}
	}

	// Shows a caption and a text for each control in a balloon tool tip when the mouse rests on it,
	// also while its form is not the active one.
	public class BalloonTip : Component
	{
		readonly ToolTip m_oToolTip = new ToolTip { IsBalloon = true, ShowAlways = true };
		readonly Dictionary<Control, string[]> m_oTexts = new Dictionary<Control, string[]>();

		public int DefaultBalloonWidth { get; set; }

		public void SetBalloonCaption(Control oControl, string sCaption)
		{
			Update(oControl, 0, sCaption);
		}

		public void SetBalloonText(Control oControl, string sText)
		{
			Update(oControl, 1, sText);
		}

		public void RemoveAll()
		{
			m_oToolTip.RemoveAll();
			m_oTexts.Clear();
		}

		void Update(Control oControl, int iIndex, string sValue)
		{
			string[] aTexts;
			if (!m_oTexts.TryGetValue(oControl, out aTexts))
			{
				m_oTexts[oControl] = aTexts = new string[2];
			}
			aTexts[iIndex] = sValue;
			m_oToolTip.SetToolTip(oControl, string.Join(Environment.NewLine, Array.FindAll(aTexts, s => !string.IsNullOrEmpty(s))));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_oToolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
