// Stand-in for DevComponents.DotNetBar.Controls (commercial control suite, not available here):
// a group panel with a caption and a progress bar, built on Panel and ProgressBar.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
	// A panel painted from its Style (gradient, border, rounded corners) whose Text is shown as a
	// caption above the child controls.
	public class GroupPanel : Panel
	{
		bool m_bDrawTitleBox = true;

		public GroupPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			Style.Changed += delegate { Invalidate(); };
		}

		public ElementStyle Style { get; } = new ElementStyle();
		/// <summary>
		/// The mouse-over and mouse-down styles are kept but never painted in this stub, whereas
		/// DotNetBar's GroupPanel switches to them while the mouse hovers over or presses the
		/// panel.
		/// </summary>
		public ElementStyle StyleMouseOver { get; } = new ElementStyle();
		public ElementStyle StyleMouseDown { get; } = new ElementStyle();
		public eDotNetBarStyle ColorSchemeStyle { get; set; }

		public Color CanvasColor
		{
			get { return BackColor; }
			set { BackColor = value; }
		}

		public bool DrawTitleBox
		{
			get { return m_bDrawTitleBox; }
			set { m_bDrawTitleBox = value; Invalidate(); }
		}

		int CaptionHeight
		{
			get { return string.IsNullOrEmpty(Text) ? 0 : Font.Height + 6; }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Padding = new Padding(Padding.Left, CaptionHeight, Padding.Right, Padding.Bottom);
			Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			Padding = new Padding(Padding.Left, CaptionHeight, Padding.Right, Padding.Bottom);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			Style.Paint(e.Graphics, ClientRectangle);
			Rectangle oCaption = new Rectangle(0, 0, Width, CaptionHeight);
			if (m_bDrawTitleBox)
			{
				StylePainter.Fill(e.Graphics, oCaption, ColorEx.SchemeColor(eColorSchemePart.PanelBackground), ColorEx.SchemeColor(eColorSchemePart.PanelBackground2), 90, false, 0);
			}
			Style.PaintText(e.Graphics, Text, Font, ForeColor, Rectangle.Inflate(oCaption, -4, 0));
		}
	}

	public class ProgressBarX : ProgressBar
	{
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();

		public eProgressItemType ProgressType
		{
			get { return Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; }
			set { Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous; }
		}
	}
}
