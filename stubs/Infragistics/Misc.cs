// Stand-in for Infragistics.Win.Misc (commercial control suite, not available here):
// UltraLabel on Label, UltraButton on Button (painting the gradient its appearance asks for), UltraExpandableGroupBox (header that collapses/expands) with its panel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public enum GroupBoxBorderStyle { Default, FormCompleteOffice }
	public enum GroupBoxHeaderPosition { Default, TopLeft }
	public enum GroupBoxHeaderClickAction { Default, ToggleExpansionIndicator }

	public class UltraLabel : Label
	{
		readonly AppearanceMap m;
		UIElementBorderStyle inner;

		public UltraLabel()
		{
			m = new AppearanceMap(() => Appearance.ApplyTo(this));
		}

		public Appearance Appearance { get => m.G(); set => m.S(value); }
		public bool WrapText { get; set; }
		public UIElementBorderStyle BorderStyleInner { get => inner; set { inner = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (inner == UIElementBorderStyle.Etched)
			{
				ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Etched);
			}
			else if (inner == UIElementBorderStyle.Solid)
			{
				ControlPaint.DrawBorder(e.Graphics, ClientRectangle, ForeColor, ButtonBorderStyle.Solid);
			}
		}
	}

	public class UltraButton : Button
	{
		readonly AppearanceMap m;

		public UltraButton()
		{
			m = new AppearanceMap(() => Appearance.ApplyTo(this));
		}

		public Appearance Appearance { get => m.G(); set => m.S(value); }

		// A vertical gradient runs from BackColor to Appearance.BackColor2 inside a border in Appearance.BorderColor.
		protected override void OnPaint(PaintEventArgs e)
		{
			Appearance a = Appearance;
			if (a.BackGradientStyle != GradientStyle.Vertical || a.BackColor2.IsEmpty)
			{
				base.OnPaint(e);
				return;
			}
			Rectangle r = ClientRectangle;
			using (LinearGradientBrush b = new LinearGradientBrush(r, BackColor, a.BackColor2, LinearGradientMode.Vertical))
			{
				e.Graphics.FillRectangle(b, r);
			}
			ControlPaint.DrawBorder(e.Graphics, r, a.BorderColor.IsEmpty ? SystemColors.ControlDark : a.BorderColor, ButtonBorderStyle.Solid);
			TextRenderer.DrawText(e.Graphics, Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText);
		}
	}

	public class UltraExpandableGroupBoxPanel : Panel
	{
		public UltraExpandableGroupBoxPanel()
		{
			BackColor = Color.Transparent;
		}
	}

	// A header line (indicator image + text) over a panel; a header click toggles Expanded.
	public class UltraExpandableGroupBox : Control, ISupportInitialize
	{
		readonly AppearanceMap m;
		UltraExpandableGroupBoxPanel panel = new UltraExpandableGroupBoxPanel();
		bool expanded = true, initialized, hot;
		int fullHeight;

		public UltraExpandableGroupBox()
		{
			m = new AppearanceMap(() => { Appearance.ApplyTo(this); Invalidate(); });
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.UserPaint
				| ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			panel.Dock = DockStyle.Fill;
			Controls.Add(panel);
		}

		public Appearance Appearance { get => m.G(); set => m.S(value); }
		public Appearance HeaderAppearance { get => m.G(); set => m.S(value); }
		public Appearance HeaderHotTrackingAppearance { get => m.G(); set => m.S(value); }
		public Image ExpansionIndicatorCollapsed { get; set; }
		public Image ExpansionIndicatorExpanded { get; set; }
		public GroupBoxBorderStyle BorderStyle { get; set; }
		public GroupBoxHeaderPosition HeaderPosition { get; set; }
		public UIElementBorderStyle HeaderBorderStyle { get; set; }
		public GroupBoxHeaderClickAction HeaderClickAction { get; set; }
		public DefaultableBoolean UseHotTracking { get; set; }
		public Size ExpandedSize { get; set; }
		public IUIElementDrawFilter DrawFilter { get; set; }
		public event EventHandler ExpandedStateChanged;

		public bool Expanded
		{
			get => expanded;
			set
			{
				if (value == expanded)
				{
					return;
				}
				expanded = value;
				if (!value)
				{
					fullHeight = Height;
				}
				panel.Visible = value;
				Height = value ? fullHeight : HeaderHeight + 1;
				Invalidate();
				ExpandedStateChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		Image Indicator => expanded ? ExpansionIndicatorExpanded : ExpansionIndicatorCollapsed;

		int HeaderHeight => Math.Max(Font.Height, Indicator?.Height ?? 0) + 6;

		public override Rectangle DisplayRectangle
		{
			get
			{
				int h = HeaderHeight;
				return new Rectangle(1, h, Math.Max(0, Width - 2), Math.Max(0, Height - h - 1));
			}
		}

		protected virtual void OnPanelInitialized()
		{
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (!initialized)
			{
				initialized = true;
				OnPanelInitialized();
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			UltraExpandableGroupBoxPanel p = e.Control as UltraExpandableGroupBoxPanel;
			if (p != null && p != panel)
			{
				Controls.Remove(panel);
				panel = p;
				p.Dock = DockStyle.Fill;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button == MouseButtons.Left && e.Y < HeaderHeight)
			{
				Focus();
				Expanded = !Expanded;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SetHot(e.Y < HeaderHeight);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetHot(false);
		}

		void SetHot(bool value)
		{
			if (hot != value)
			{
				hot = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int h = HeaderHeight, x = 2;
			Image img = Indicator;
			if (img != null)
			{
				g.DrawImage(img, x, (h - img.Height) / 2, img.Width, img.Height);
				x += img.Width + 4;
			}
			else
			{
				ControlPaint.DrawScrollButton(g, x, (h - 14) / 2, 14, 14, expanded ? ScrollButton.Up : ScrollButton.Down, ButtonState.Flat);
				x += 18;
			}
			Color fore = hot && UseHotTracking == DefaultableBoolean.True ? HeaderHotTrackingAppearance.ForeColor : Color.Empty;
			fore = fore.IsEmpty ? HeaderAppearance.ForeColor : fore;
			Rectangle text = new Rectangle(x, 0, Math.Max(0, Width - x), h);
			TextRenderer.DrawText(g, Text, Font, text, fore.IsEmpty ? ForeColor : fore, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			if (expanded)
			{
				ControlPaint.DrawBorder(g, new Rectangle(0, h - 1, Width, Height - h + 1), SystemColors.ControlDark, ButtonBorderStyle.Solid);
			}
			// Only the BeforeDrawFocus phase is offered to DrawFilter, and the draw params it gets
			// are empty, so a filter can only suppress the focus rectangle. Infragistics calls a
			// draw filter for each UI element and phase, with params that describe that element.
			UIElementDrawParams p = new UIElementDrawParams();
			bool filtered = DrawFilter != null && (DrawFilter.GetPhasesToFilter(ref p) & DrawPhase.BeforeDrawFocus) != 0
				&& DrawFilter.DrawElement(DrawPhase.BeforeDrawFocus, ref p);
			if (Focused && !filtered)
			{
				ControlPaint.DrawFocusRectangle(g, text);
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
