// Stand-in for Infragistics.Win and Infragistics.Win.UltraWinScrollBar (commercial control suite, not available here):
// Appearance, the Office 2007 colour table, ValueListItem, the draw filter interface and the shared enums.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum UIElementButtonStyle { Default, FlatBorderless, WindowsVista }
	public enum UIElementBorderStyle { Default, None, Solid, Etched }
	public enum HeaderStyle { Default, Standard, XPThemed }
	public enum GradientStyle { Default, None, Vertical, ForwardDiagonal, Rectangular }
	public enum BackHatchStyle { Default, None }
	public enum ImageBackgroundStyle { Default, Stretched }
	public enum HAlign { Default, Left, Right }
	public enum EmbeddableElementDisplayStyle { Default, Office2007, VisualStudio2005 }
	public enum GlyphStyle { Default, Flat16X16 }
	public enum Office2007ColorScheme { Black, Silver }
	[Flags]
	public enum DrawPhase { BeforeDrawFocus = 1 }

	/// <summary>
	/// Empty here, so a draw filter gets nothing to draw with; the Infragistics struct carries the
	/// element and the graphics being drawn.
	/// </summary>
	public struct UIElementDrawParams
	{
	}

	public interface IUIElementDrawFilter
	{
		bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
		DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
	}

	public class ImageBackgroundStretchMargins
	{
		/// <summary>
		/// The four margins are ignored; Infragistics keeps them so that the edges of a stretched
		/// background image stay unstretched.
		/// </summary>
		public ImageBackgroundStretchMargins(int left, int top, int right, int bottom)
		{
		}
	}

	public class ValueListItem
	{
		public object DataValue { get; set; }
		// Set by the designer's resources (ApplyResources); the option set shows it.
		public string DisplayText { get; set; }
	}

	// Style values of an element; unset colours are Color.Empty. Owners re-apply on Changed.
	public class Appearance
	{
		readonly Dictionary<string, object> v = new Dictionary<string, object>();
		internal event Action Changed;

		T G<T>([CallerMemberName] string n = null)
		{
			object o;
			return v.TryGetValue(n, out o) ? (T)o : default(T);
		}

		void S(object o, [CallerMemberName] string n = null)
		{
			v[n] = o;
			Changed?.Invoke();
		}

		public Color BackColor { get => G<Color>(); set => S(value); }
		public Color BackColor2 { get => G<Color>(); set => S(value); }
		/// <summary>
		/// Gradient and hatch settings are stored only: ApplyTo and the grid never draw them,
		/// whereas Infragistics paints them.
		/// </summary>
		public GradientStyle BackGradientStyle { get => G<GradientStyle>(); set => S(value); }
		public BackHatchStyle BackHatchStyle { get => G<BackHatchStyle>(); set => S(value); }
		public Color BorderColor { get => G<Color>(); set => S(value); }
		public Color BorderColor2 { get => G<Color>(); set => S(value); }
		public Color BorderColor3DBase { get => G<Color>(); set => S(value); }
		public Color ForeColor { get => G<Color>(); set => S(value); }
		public object Image { get => G<object>(); set => S(value); }
		public Image ImageBackground { get => G<Image>(); set => S(value); }
		public ImageBackgroundStyle ImageBackgroundStyle { get => G<ImageBackgroundStyle>(); set => S(value); }
		public ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get => G<ImageBackgroundStretchMargins>(); set => S(value); }
		public HAlign TextHAlign { get => G<HAlign>(); set => S(value); }
		public string TextHAlignAsString { get => TextHAlign.ToString(); set => TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); }
		public string TextVAlignAsString { get => G<string>(); set => S(value); }

		// Copies what the WinForms control has a counterpart for.
		internal void ApplyTo(Control c)
		{
			try
			{
				if (!BackColor.IsEmpty)
				{
					c.BackColor = BackColor;
				}
			}
			catch (ArgumentException)
			{
				// Transparent colour on a control that does not support it.
			}
			if (!ForeColor.IsEmpty)
			{
				c.ForeColor = ForeColor;
			}
			Image img = Image as Image;
			if (c is Label l)
			{
				l.Image = img ?? l.Image;
				l.TextAlign = (ContentAlignment)(1 << ((TextHAlign == HAlign.Right ? 2 : 0) + (TextVAlignAsString == "Middle" ? 4 : 0)));
			}
			else if (c is ButtonBase b && img != null)
			{
				b.Image = img;
			}
		}
	}

	// Named Appearance properties of one owner, created on first read; any change calls the owner back.
	internal class AppearanceMap
	{
		readonly Dictionary<string, Appearance> d = new Dictionary<string, Appearance>();
		readonly Action changed;

		internal AppearanceMap(Action changed)
		{
			this.changed = changed;
		}

		internal Appearance G([CallerMemberName] string n = null)
		{
			Appearance a;
			if (!d.TryGetValue(n, out a))
			{
				d[n] = a = Hook(new Appearance());
			}
			return a;
		}

		internal void S(Appearance a, [CallerMemberName] string n = null)
		{
			d[n] = Hook(a ?? new Appearance());
			changed?.Invoke();
		}

		Appearance Hook(Appearance a)
		{
			if (changed != null)
			{
				a.Changed += changed;
			}
			return a;
		}

		internal static BorderStyle Border(UIElementBorderStyle s)
		{
			return s == UIElementBorderStyle.None ? BorderStyle.None : s == UIElementBorderStyle.Solid ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
		}
	}

	public static class Office2007ColorTable
	{
		static readonly ColorSet black = new ColorSet(0x000000, 0x3C3C3C, 0xFFD38A, 0x8B7654, 0xC2A878, 0xE1E1E1, 0x4C4C4C, 0x8A8A8A, 0xD2D5DA,
			0xF2F2F2, 0xD5D8DD, 0x898C95, 0x000000, 0xFFFFFF, 0xEFF0F2, 0xC7CBD1, 0xFFD754, 0xFFF9D9, 0xF29536, 0xFFE294, 0xC9CDD3, 0x000000,
			0xE9EAEE, 0xC5C9CF, 0xDCDFE4, 0xA3A8B0, 0x9199A4);
		static readonly ColorSet silver = new ColorSet(0x4C535C, 0x15428B, 0xFFD38A, 0x8B7654, 0xC2A878, 0xFFFFFF, 0xA0A6B0, 0xC8CCD4, 0xEBEDF0,
			0xFAFAFB, 0xE7E9EE, 0xA5ACB5, 0x000000, 0xFFFFFF, 0xF4F5F7, 0xDDE1E7, 0xFFD754, 0xFFF9D9, 0xF29536, 0xFFE294, 0xDADDE3, 0x4C535C,
			0xF2F3F5, 0xD6DAE0, 0xE8EAEE, 0xBBC1CA, 0xB2B8C2);

		public static Office2007ColorScheme ColorScheme { get; set; }

		public static ColorSet Colors => ColorScheme == Office2007ColorScheme.Silver ? silver : black;

		public class ColorSet
		{
			readonly int[] c;

			internal ColorSet(params int[] c)
			{
				this.c = c;
			}

			Color C(int i) => Color.FromArgb(255, Color.FromArgb(c[i]));

			public Color ButtonForeColor => C(0);
			public Color ButtonForeColorHighlight => C(1);
			public Color PopupRibbonGroupButtonPressedGradientLight => C(2);
			public Color PopupRibbonGroupButtonPressedBorderColor => C(3);
			public Color PopupRibbonGroupButtonPressedBorderColor2 => C(4);
			public Color ButtonGroupBorderInner => C(5);
			public Color RoundedFormBorderOuterInactive => C(6);
			public Color ApplicationMenuFooterToolGradientDark => C(7);
			public Color ApplicationMenuSideStripGradientLight => C(8);
			public Color GroupBoxContentAreaGradientLight => C(9);
			public Color GroupBoxContentAreaGradientDark => C(10);
			public Color EditorBorder => C(11);
			public Color EditorForeColor => C(12);
			public Color EditorActiveBackColor => C(13);
			public Color EditorBackColor => C(14);
			public Color ScrollBarThumbHorizontalBackColor => C(15);
			public Color PagerButtonHotTrackedGradientDark => C(16);
			public Color PagerButtonHotTrackedGradientLight => C(17);
			public Color ColorBoxHotTrackedBorder1 => C(18);
			public Color ColorBoxHotTrackedBorder2 => C(19);
			public Color DockManagerCaptionInactiveGradientDark => C(20);
			public Color MainMenuToolForecolor => C(21);
			public Color MenuIconAreaExpandedGradientLight => C(22);
			public Color MenuIconAreaExpandedGradientDark => C(23);
			public Color MenuExpandButtonGradientLight => C(24);
			public Color MenuExpandButtonGradientDark => C(25);
			public Color PopupMenuScrollItemBorder => C(26);
		}
	}
}

namespace Infragistics.Win.UltraWinScrollBar
{
	public enum ScrollBarViewStyle { Default, Office2007 }

	public class ScrollBarLook
	{
		/// <summary>
		/// Stored only: scroll bars keep the system look, unlike Infragistics, which draws them in
		/// the chosen style.
		/// </summary>
		public ScrollBarViewStyle ViewStyle { get; set; }
	}
}
