// Stand-in for DevComponents.DotNetBar (commercial control suite, not available here): its items
// (labels, buttons, explorer bar groups) and the two controls that list them, ItemPanel and
// ExplorerBar, drawn as plain lists with Windows Forms painting.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
	public class BaseItem
	{
		string m_sText;
		internal SubItemsCollection Parent;

		public string Name { get; set; }

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; Changed(); }
		}

		protected void Changed()
		{
			if (Parent != null)
			{
				Parent.OnChanged();
			}
		}
	}

	public class LabelItem : BaseItem
	{
		int m_iImageIndex = -1;

		public int ImageIndex
		{
			get { return m_iImageIndex; }
			set { m_iImageIndex = value; Changed(); }
		}
	}

	public class ButtonItem : BaseItem
	{
		Color m_oForeColor;

		public Color ForeColor
		{
			get { return m_oForeColor; }
			set { m_oForeColor = value; Changed(); }
		}
		/// <summary>
		/// HotForeColor is stored but never read here, because this stub does no hover tracking,
		/// whereas DotNetBar uses it for a button item under the mouse.
		/// </summary>
		public Color HotForeColor { get; set; }
	}

	public class ExplorerBarGroupItem : BaseItem
	{
		public ExplorerBarGroupItem()
		{
			SubItems = new SubItemsCollection(Changed);
			BackStyle.Changed += delegate { Changed(); };
			TitleStyle.Changed += delegate { Changed(); };
		}

		public SubItemsCollection SubItems { get; }
		public ElementStyle BackStyle { get; } = new ElementStyle();
		public ElementStyle TitleStyle { get; } = new ElementStyle();
		public ElementStyle TitleHotStyle { get; } = new ElementStyle();
		public Color ExpandBackColor { get; set; }
		public Color ExpandBorderColor { get; set; }
		public Color ExpandForeColor { get; set; }
		public Color ExpandHotBackColor { get; set; }
		public Color ExpandHotBorderColor { get; set; }
		public Color ExpandHotForeColor { get; set; }
	}

	// Items of a control or group; any change to the list or to an item calls back its owner.
	public class SubItemsCollection : Collection<BaseItem>
	{
		readonly Action m_dChanged;

		internal SubItemsCollection(Action dChanged)
		{
			m_dChanged = dChanged;
		}

		public void AddRange(BaseItem[] aItems)
		{
			foreach (BaseItem oItem in aItems)
			{
				Add(oItem);
			}
		}

		internal void OnChanged()
		{
			m_dChanged();
		}

		protected override void InsertItem(int index, BaseItem item)
		{
			item.Parent = this;
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnChanged();
		}
	}

	// Lists its items, each with its image from Images and its text, one under the other
	// (Vertical) or side by side, wrapping when MultiLine (Horizontal).
	public class ItemPanel : Control
	{
		ImageList m_oImages;
		int m_iItemSpacing;
		eOrientation m_eLayoutOrientation;

		public ItemPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			Items = new SubItemsCollection(Invalidate);
			BackgroundStyle.Changed += delegate { Invalidate(); };
		}

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public SubItemsCollection Items { get; }
		public bool ContainerControlProcessDialogKey { get; set; }
		public string LicenseKey { get; set; }
		public bool ResizeItemsToFit { get; set; }

		public ImageList Images
		{
			get { return m_oImages; }
			set { m_oImages = value; Invalidate(); }
		}

		public int ItemSpacing
		{
			get { return m_iItemSpacing; }
			set { m_iItemSpacing = value; Invalidate(); }
		}

		public eOrientation LayoutOrientation
		{
			get { return m_eLayoutOrientation; }
			set { m_eLayoutOrientation = value; Invalidate(); }
		}

		public bool MultiLine { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ElementStyle oStyle = BackgroundStyle;
			oStyle.Paint(e.Graphics, ClientRectangle);
			int iBorder = oStyle.BorderWidth;
			Rectangle oArea = Rectangle.FromLTRB(iBorder + oStyle.PaddingLeft, iBorder + oStyle.PaddingTop, Width - iBorder - oStyle.PaddingRight, Height - iBorder - oStyle.PaddingBottom);
			Point oAt = oArea.Location;
			foreach (BaseItem oItem in Items)
			{
				LabelItem oLabel = oItem as LabelItem;
				Image oImage = oLabel != null && m_oImages != null && oLabel.ImageIndex >= 0 && oLabel.ImageIndex < m_oImages.Images.Count ? m_oImages.Images[oLabel.ImageIndex] : null;
				Size oText = TextRenderer.MeasureText(oItem.Text ?? string.Empty, Font);
				int iImageWidth = oImage == null ? 0 : oImage.Width + 4;
				Size oSize = new Size(iImageWidth + oText.Width, Math.Max(oText.Height, oImage == null ? 0 : oImage.Height));
				if (m_eLayoutOrientation == eOrientation.Horizontal && MultiLine && oAt.X > oArea.X && oAt.X + oSize.Width > oArea.Right)
				{
					oAt = new Point(oArea.X, oAt.Y + oSize.Height + m_iItemSpacing);
				}
				if (oImage != null)
				{
					e.Graphics.DrawImage(oImage, oAt.X, oAt.Y + (oSize.Height - oImage.Height) / 2, oImage.Width, oImage.Height);
				}
				TextRenderer.DrawText(e.Graphics, oItem.Text, Font, new Point(oAt.X + iImageWidth, oAt.Y + (oSize.Height - oText.Height) / 2), oStyle.TextColorOr(ForeColor));
				oAt = m_eLayoutOrientation == eOrientation.Vertical ? new Point(oAt.X, oAt.Y + oSize.Height + m_iItemSpacing) : new Point(oAt.X + oSize.Width + m_iItemSpacing, oAt.Y);
			}
		}
	}

	public class ColorScheme
	{
		public Color ExplorerBarBackground { get; set; }
		public Color ExplorerBarBackground2 { get; set; }
		public int ExplorerBarBackgroundGradientAngle { get; set; }
	}

	// Shows its groups one under the other: a title bar painted from TitleStyle, then a body
	// painted from BackStyle listing the group's items in their colours.
	public class ExplorerBar : Control
	{
		public ExplorerBar()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			Groups = new SubItemsCollection(Invalidate);
		}

		public SubItemsCollection Groups { get; }
		public ColorScheme ColorScheme { get; } = new ColorScheme();
		public eExplorerBarStockStyle StockStyle { get; set; }
		public bool ThemeAware { get; set; }

		/// <summary>
		/// Every group is painted open, with no expand button and no title hot state, so
		/// TitleHotStyle and the Expand colours go unused. DotNetBar's explorer bar instead lets a
		/// group be collapsed and expanded from its title.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics oGraphics = e.Graphics;
			StylePainter.Fill(oGraphics, ClientRectangle, ColorScheme.ExplorerBarBackground, ColorScheme.ExplorerBarBackground2, ColorScheme.ExplorerBarBackgroundGradientAngle, false, 0);
			int iLine = Font.Height + 6;
			int iTop = 8;
			using (Font oBold = new Font(Font, FontStyle.Bold))
			{
				foreach (BaseItem oItem in Groups)
				{
					ExplorerBarGroupItem oGroup = oItem as ExplorerBarGroupItem;
					if (oGroup == null)
					{
						continue;
					}
					Rectangle oTitle = new Rectangle(8, iTop, Width - 16, iLine);
					oGroup.TitleStyle.Paint(oGraphics, oTitle);
					StylePainter.Text(oGraphics, oGroup.Text, oBold, oGroup.TitleStyle.TextColorOr(ForeColor), Rectangle.Inflate(oTitle, -6, 0), StringAlignment.Near, StringAlignment.Center, false);
					Rectangle oBody = new Rectangle(8, oTitle.Bottom, Width - 16, oGroup.SubItems.Count * iLine + 8);
					oGroup.BackStyle.Paint(oGraphics, oBody);
					int iItemTop = oBody.Y + 4;
					foreach (BaseItem oSubItem in oGroup.SubItems)
					{
						ButtonItem oButton = oSubItem as ButtonItem;
						Color oColor = oButton != null && !oButton.ForeColor.IsEmpty ? oButton.ForeColor : oGroup.BackStyle.TextColorOr(ForeColor);
						StylePainter.Text(oGraphics, oSubItem.Text, Font, oColor, new Rectangle(oBody.X + 8, iItemTop, oBody.Width - 16, iLine), StringAlignment.Near, StringAlignment.Center, false);
						iItemTop += iLine;
					}
					iTop = oBody.Bottom + 12;
				}
			}
		}
	}
}
