// Stand-in for DevComponents.DotNetBar (commercial control suite, not available here): the style
// objects of its panels and items (colours with alpha and colour-scheme parts, borders, corners,
// gradients, text alignment) and the drawing they do with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace DevComponents.DotNetBar
{
	// Holds property values by name and raises Changed on each set, so the owner can repaint.
	public abstract class StyleBase
	{
		readonly Dictionary<string, object> m_oValues = new Dictionary<string, object>();

		internal event EventHandler Changed;

		protected T Get<T>(T tDefault, [CallerMemberName] string sName = null)
		{
			object oValue;
			return m_oValues.TryGetValue(sName, out oValue) ? (T)oValue : tDefault;
		}

		protected void Set(object oValue, [CallerMemberName] string sName = null)
		{
			m_oValues[sName] = oValue;
			OnChanged(this, EventArgs.Empty);
		}

		protected void OnChanged(object sender, EventArgs e)
		{
			if (Changed != null)
			{
				Changed(this, e);
			}
		}
	}

	// A colour given either directly or as a part of the Office 2007 colour scheme, with an alpha.
	public class ColorEx : StyleBase
	{
		public Color Color
		{
			get { return ColorSchemePart != eColorSchemePart.None ? SchemeColor(ColorSchemePart) : Get(Color.Empty); }
			set { Set(eColorSchemePart.None, nameof(ColorSchemePart)); Set(value); }
		}
		public byte Alpha { get { return Get((byte)255); } set { Set(value); } }
		public eColorSchemePart ColorSchemePart { get { return Get(eColorSchemePart.None); } set { Set(value); } }

		internal Color Value
		{
			get
			{
				Color oColor = Color;
				return oColor.IsEmpty ? oColor : Color.FromArgb(Alpha * oColor.A / 255, oColor);
			}
		}

		/// <summary>
		/// The Office 2007 blue colours are fixed here whatever style is active. DotNetBar resolves
		/// a colour scheme part from its current colour scheme instead.
		/// </summary>
		internal static Color SchemeColor(eColorSchemePart ePart)
		{
			switch (ePart)
			{
				case eColorSchemePart.Border:
				case eColorSchemePart.PanelBorder:
					return Color.FromArgb(101, 147, 207);
				case eColorSchemePart.PanelBackground:
					return Color.FromArgb(227, 239, 255);
				case eColorSchemePart.PanelBackground2:
					return Color.FromArgb(175, 210, 255);
				case eColorSchemePart.PanelText:
					return Color.FromArgb(21, 66, 139);
			}
			return Color.Empty;
		}
	}

	// Style of a PanelEx.
	public class ItemStyle : StyleBase
	{
		public ItemStyle()
		{
			foreach (ColorEx oColor in new[] { BackColor1, BackColor2, BorderColor, ForeColor })
			{
				oColor.Changed += OnChanged;
			}
		}

		public ColorEx BackColor1 { get; } = new ColorEx();
		public ColorEx BackColor2 { get; } = new ColorEx();
		public ColorEx BorderColor { get; } = new ColorEx();
		public ColorEx ForeColor { get; } = new ColorEx();
		public int GradientAngle { get { return Get(0); } set { Set(value); } }
		public eBorderType Border { get { return Get(eBorderType.None); } set { Set(value); } }
		public eBorderSide BorderSide { get { return Get(eBorderSide.All); } set { Set(value); } }
		public eCornerType CornerType { get { return Get(eCornerType.Square); } set { Set(value); } }
		public StringAlignment Alignment { get { return Get(StringAlignment.Near); } set { Set(value); } }
		public StringAlignment LineAlignment { get { return Get(StringAlignment.Center); } set { Set(value); } }
		public bool WordWrap { get { return Get(false); } set { Set(value); } }
		public Font Font { get { return Get<Font>(null); } set { Set(value); } }
		public Image BackgroundImage { get { return Get<Image>(null); } set { Set(value); } }
		public eBackgroundImagePosition BackgroundImagePosition { get { return Get(eBackgroundImagePosition.Tile); } set { Set(value); } }

		internal void Paint(Graphics oGraphics, Rectangle oRect)
		{
			bool bRounded = CornerType == eCornerType.Rounded;
			StylePainter.Fill(oGraphics, oRect, BackColor1.Value, BackColor2.Value, GradientAngle, bRounded, 4);
			Image oImage = BackgroundImage;
			if (oImage != null && BackgroundImagePosition == eBackgroundImagePosition.Tile)
			{
				using (TextureBrush oBrush = new TextureBrush(oImage))
				{
					oGraphics.FillRectangle(oBrush, oRect);
				}
			}
			else if (oImage != null)
			{
				oGraphics.DrawImage(oImage, oRect.X + (oRect.Width - oImage.Width) / 2, oRect.Y + (oRect.Height - oImage.Height) / 2, oImage.Width, oImage.Height);
			}
			if (Border != eBorderType.None && BorderSide != eBorderSide.None)
			{
				StylePainter.Border(oGraphics, oRect, BorderColor.Value, 1, bRounded, 4);
			}
		}
	}

	// Style of a GroupPanel, of the background of an ItemPanel, LabelX or ProgressBarX, and of the
	// parts of an explorer bar group.
	public class ElementStyle : StyleBase
	{
		public string Class { get { return Get<string>(null); } set { Set(value); } }
		public Color BackColor { get { return Get(Color.Empty); } set { Set(value); } }
		public Color BackColor2 { get { return Get(Color.Empty); } set { Set(value); } }
		public int BackColorGradientAngle { get { return Get(0); } set { Set(value); } }
		public eStyleBorderType Border { get { return Get(eStyleBorderType.Solid); } set { Set(value); } }
		public eStyleBorderType BorderLeft { get { return Get(eStyleBorderType.Solid); } set { Set(value); } }
		public eStyleBorderType BorderRight { get { return Get(eStyleBorderType.Solid); } set { Set(value); } }
		public eStyleBorderType BorderTop { get { return Get(eStyleBorderType.Solid); } set { Set(value); } }
		public eStyleBorderType BorderBottom { get { return Get(eStyleBorderType.Solid); } set { Set(value); } }
		public int BorderLeftWidth { get { return Get(0); } set { Set(value); } }
		public int BorderRightWidth { get { return Get(0); } set { Set(value); } }
		public int BorderTopWidth { get { return Get(0); } set { Set(value); } }
		public int BorderBottomWidth { get { return Get(0); } set { Set(value); } }
		public Color BorderColor { get { return Get(Color.Empty); } set { Set(value); } }
		public eColorSchemePart BorderColorSchemePart { get { return Get(eColorSchemePart.None); } set { Set(value); } }
		public eCornerType CornerType { get { return Get(eCornerType.Square); } set { Set(value); } }
		public int CornerDiameter { get { return Get(4); } set { Set(value); } }
		public int PaddingLeft { get { return Get(0); } set { Set(value); } }
		public int PaddingRight { get { return Get(0); } set { Set(value); } }
		public int PaddingTop { get { return Get(0); } set { Set(value); } }
		public int PaddingBottom { get { return Get(0); } set { Set(value); } }
		public eStyleTextAlignment TextAlignment { get { return Get(eStyleTextAlignment.Near); } set { Set(value); } }
		public eStyleTextAlignment TextLineAlignment { get { return Get(eStyleTextAlignment.Center); } set { Set(value); } }
		public Color TextColor { get { return Get(Color.Empty); } set { Set(value); } }
		public eColorSchemePart TextColorSchemePart { get { return Get(eColorSchemePart.None); } set { Set(value); } }
		public Color TextShadowColor { get { return Get(Color.Empty); } set { Set(value); } }

		/// <summary>
		/// Only Border is checked, and a single border as wide as the widest side is drawn all
		/// round, so BorderLeft, BorderRight, BorderTop and BorderBottom are ignored. DotNetBar
		/// draws each side with its own border type and width.
		/// </summary>
		internal int BorderWidth
		{
			get { return Border == eStyleBorderType.None ? 0 : Math.Max(Math.Max(BorderLeftWidth, BorderRightWidth), Math.Max(BorderTopWidth, BorderBottomWidth)); }
		}

		internal Color TextColorOr(Color oDefault)
		{
			Color oColor = TextColor.IsEmpty ? ColorEx.SchemeColor(TextColorSchemePart) : TextColor;
			return oColor.IsEmpty ? oDefault : oColor;
		}

		internal void Paint(Graphics oGraphics, Rectangle oRect)
		{
			bool bRounded = CornerType == eCornerType.Rounded;
			StylePainter.Fill(oGraphics, oRect, BackColor, BackColor2, BackColorGradientAngle, bRounded, CornerDiameter);
			StylePainter.Border(oGraphics, oRect, BorderColor.IsEmpty ? ColorEx.SchemeColor(BorderColorSchemePart) : BorderColor, BorderWidth, bRounded, CornerDiameter);
		}

		/// <summary>
		/// TextShadowColor is never read, so no text shadow is drawn in this stub, unlike
		/// DotNetBar's ElementStyle, which draws one when it is set.
		/// </summary>
		internal void PaintText(Graphics oGraphics, string sText, Font oFont, Color oDefaultColor, Rectangle oRect)
		{
			StylePainter.Text(oGraphics, sText, oFont, TextColorOr(oDefaultColor), oRect, (StringAlignment)TextAlignment, (StringAlignment)TextLineAlignment, true);
		}
	}

	internal static class StylePainter
	{
		static GraphicsPath Shape(Rectangle oRect, bool bRounded, int iDiameter)
		{
			GraphicsPath oPath = new GraphicsPath();
			if (bRounded && iDiameter > 0 && oRect.Width > iDiameter && oRect.Height > iDiameter)
			{
				oPath.AddArc(oRect.X, oRect.Y, iDiameter, iDiameter, 180, 90);
				oPath.AddArc(oRect.Right - iDiameter, oRect.Y, iDiameter, iDiameter, 270, 90);
				oPath.AddArc(oRect.Right - iDiameter, oRect.Bottom - iDiameter, iDiameter, iDiameter, 0, 90);
				oPath.AddArc(oRect.X, oRect.Bottom - iDiameter, iDiameter, iDiameter, 90, 90);
				oPath.CloseFigure();
			}
			else
			{
				oPath.AddRectangle(oRect);
			}
			return oPath;
		}

		// Fills with a gradient from oColor1 to oColor2; an empty colour takes the other one.
		internal static void Fill(Graphics oGraphics, Rectangle oRect, Color oColor1, Color oColor2, int iAngle, bool bRounded, int iDiameter)
		{
			if (oRect.Width <= 0 || oRect.Height <= 0 || (oColor1.A == 0 && oColor2.A == 0))
			{
				return;
			}
			SmoothingMode eMode = oGraphics.SmoothingMode;
			oGraphics.SmoothingMode = bRounded ? SmoothingMode.AntiAlias : eMode;
			using (GraphicsPath oPath = Shape(oRect, bRounded, iDiameter))
			using (Brush oBrush = new LinearGradientBrush(oRect, oColor1.IsEmpty ? oColor2 : oColor1, oColor2.IsEmpty ? oColor1 : oColor2, iAngle))
			{
				oGraphics.FillPath(oBrush, oPath);
			}
			oGraphics.SmoothingMode = eMode;
		}

		internal static void Border(Graphics oGraphics, Rectangle oRect, Color oColor, int iWidth, bool bRounded, int iDiameter)
		{
			if (oColor.A == 0 || iWidth <= 0 || oRect.Width <= iWidth || oRect.Height <= iWidth)
			{
				return;
			}
			SmoothingMode eMode = oGraphics.SmoothingMode;
			oGraphics.SmoothingMode = bRounded ? SmoothingMode.AntiAlias : eMode;
			using (GraphicsPath oPath = Shape(new Rectangle(oRect.X + iWidth / 2, oRect.Y + iWidth / 2, oRect.Width - iWidth, oRect.Height - iWidth), bRounded, iDiameter))
			using (Pen oPen = new Pen(oColor, iWidth))
			{
				oGraphics.DrawPath(oPen, oPath);
			}
			oGraphics.SmoothingMode = eMode;
		}

		internal static void Text(Graphics oGraphics, string sText, Font oFont, Color oColor, Rectangle oRect, StringAlignment eAlignment, StringAlignment eLineAlignment, bool bWrap)
		{
			if (string.IsNullOrEmpty(sText) || oColor.A == 0)
			{
				return;
			}
			using (StringFormat oFormat = new StringFormat(bWrap ? 0 : StringFormatFlags.NoWrap))
			using (Brush oBrush = new SolidBrush(oColor))
			{
				oFormat.Alignment = eAlignment;
				oFormat.LineAlignment = eLineAlignment;
				oFormat.Trimming = StringTrimming.EllipsisCharacter;
				oGraphics.DrawString(sText, oFont, oBrush, oRect, oFormat);
			}
		}
	}
}
