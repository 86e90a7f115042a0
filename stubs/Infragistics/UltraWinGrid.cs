// Stand-in for Infragistics.Win.UltraWinGrid (commercial control suite, not available here):
// UltraGrid on DataGridView with DisplayLayout (override, band 0, columns), rows, cells, PerformAction and
// ClickCellButton for columns styled ColumnStyle.EditButton.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	public enum UpdateMode { Default, OnCellChange }
	public enum RowSelectorHeaderStyle { Default, ColumnChooserButton }
	public enum ColumnStyle { Default, EditButton }
	public enum UltraGridAction { ExitEditMode, EnterEditMode, PrevRow, NextRow, PrevCell, NextCell }

	public delegate void CellEventHandler(object sender, CellEventArgs e);

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; }
	}

	public class UltraGrid : DataGridView
	{
		internal const int ButtonWidth = 20;
		readonly Dictionary<string, UltraGridColumn> columns = new Dictionary<string, UltraGridColumn>();

		public UltraGrid()
		{
			AllowUserToAddRows = false;
			EnableHeadersVisualStyles = false;
			DisplayLayout = new UltraGridLayout(this);
		}

		public UltraGridLayout DisplayLayout { get; }
		/// <summary>
		/// Stored only, as is UseFlatMode: nothing here reads either, whereas Infragistics draws
		/// the grid themed or flat by them.
		/// </summary>
		public DefaultableBoolean UseOsThemes { get; set; }
		public DefaultableBoolean UseFlatMode { get; set; }
		public UpdateMode UpdateMode { get; set; }
		public event CellEventHandler ClickCellButton;

		// A DataSet without DataMember shows its first table (set after the source: Mono's DataSource setter clears DataMember).
		public new object DataSource
		{
			get => base.DataSource;
			set
			{
				DataSet ds = value as DataSet;
				base.DataSource = null;
				base.DataSource = value;
				DataMember = ds != null && ds.Tables.Count > 0 ? ds.Tables[0].TableName : "";
			}
		}

		public void PerformAction(UltraGridAction action)
		{
			DataGridViewCell cell = CurrentCell;
			if (action == UltraGridAction.ExitEditMode)
			{
				EndEdit();
			}
			else if (action == UltraGridAction.EnterEditMode)
			{
				BeginEdit(true);
			}
			else if (cell != null)
			{
				int r = cell.RowIndex, c = cell.ColumnIndex;
				int step = action == UltraGridAction.PrevRow || action == UltraGridAction.PrevCell ? -1 : 1;
				if (action == UltraGridAction.PrevRow || action == UltraGridAction.NextRow)
				{
					r += step;
				}
				else
				{
					do
					{
						c += step;
						if (c < 0 || c >= ColumnCount)
						{
							c = c < 0 ? ColumnCount - 1 : 0;
							r += step;
						}
					}
					while (!Columns[c].Visible && c != cell.ColumnIndex);
				}
				if (r >= 0 && r < RowCount)
				{
					CurrentCell = this[c, r];
				}
			}
		}

		// Raised also for arrow keys while a cell is edited; a handler that sets Handled stops the grid's own move.
		public new event KeyEventHandler KeyDown;

		protected override void OnKeyDown(KeyEventArgs e)
		{
			KeyDown?.Invoke(this, e);
			if (!e.Handled)
			{
				base.OnKeyDown(e);
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (IsCurrentCellInEditMode && (keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right))
			{
				KeyEventArgs e = new KeyEventArgs(keyData);
				KeyDown?.Invoke(this, e);
				if (e.Handled)
				{
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
		{
			base.OnCurrentCellDirtyStateChanged(e);
			if (UpdateMode == UpdateMode.OnCellChange && IsCurrentCellDirty)
			{
				CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}

		// Column settings are kept by column name, so they survive the regeneration of bound columns.
		internal UltraGridColumn Column(DataGridViewColumn c)
		{
			UltraGridColumn u;
			if (!columns.TryGetValue(c.Name, out u))
			{
				columns[c.Name] = u = new UltraGridColumn(this, c.Name);
			}
			return u;
		}

		protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
		{
			base.OnColumnAdded(e);
			UltraGridColumn u;
			if (columns.TryGetValue(e.Column.Name, out u))
			{
				u.Refresh();
			}
		}

		UltraGridColumn ButtonColumn(int column)
		{
			UltraGridColumn c = null;
			return column >= 0 && columns.TryGetValue(Columns[column].Name, out c) && c.Style == ColumnStyle.EditButton ? c : null;
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			UltraGridColumn c = ButtonColumn(e.ColumnIndex);
			if (e.Handled || e.RowIndex < 0 || c == null)
			{
				return;
			}
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			Rectangle r = new Rectangle(e.CellBounds.Right - ButtonWidth - 1, e.CellBounds.Y + 1, ButtonWidth, e.CellBounds.Height - 3);
			ControlPaint.DrawButton(e.Graphics, r, ButtonState.Normal);
			Image img = c.CellButtonAppearance.Image as Image;
			if (img != null)
			{
				int s = Math.Min(Math.Min(img.Width, img.Height), r.Height - 2);
				e.Graphics.DrawImage(img, r.X + (r.Width - s) / 2, r.Y + (r.Height - s) / 2, s, s);
			}
			else
			{
				TextRenderer.DrawText(e.Graphics, "...", Font, r, ForeColor);
			}
			e.Handled = true;
		}

		protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
		{
			base.OnCellMouseClick(e);
			if (e.RowIndex >= 0 && ButtonColumn(e.ColumnIndex) != null && e.X >= Columns[e.ColumnIndex].Width - ButtonWidth - 1)
			{
				ClickCellButton?.Invoke(this, new CellEventArgs(new UltraGridCell(this[e.ColumnIndex, e.RowIndex])));
			}
		}
	}

	public class UltraGridLayout
	{
		readonly UltraGrid g;
		readonly AppearanceMap m;

		internal UltraGridLayout(UltraGrid g)
		{
			this.g = g;
			m = new AppearanceMap(Apply);
			Override = new UltraGridOverride(Apply);
			// Exactly one band exists here, showing the top-level rows; Infragistics adds a band
			// for each level of hierarchical data.
			Bands = new[] { new UltraGridBand(g) };
		}

		public UltraGridOverride Override { get; }
		public UltraGridBand[] Bands { get; }
		/// <summary>
		/// Nothing here reads these three settings, whereas the Infragistics grid lays out and
		/// styles its add-new box, group-by box and scroll bars with them.
		/// </summary>
		public AddNewBox AddNewBox { get; } = new AddNewBox();
		public GroupByBox GroupByBox { get; } = new GroupByBox();
		public ScrollBarLook ScrollBarLook { get; } = new ScrollBarLook();
		public Appearance Appearance { get => m.G(); set => m.S(value); }
		/// <summary>
		/// CaptionAppearance is never applied by Apply, whereas Infragistics styles the grid
		/// caption with it.
		/// </summary>
		public Appearance CaptionAppearance { get => m.G(); set => m.S(value); }

		static void Style(DataGridViewCellStyle s, Appearance a)
		{
			if (a.BackColor.A == 255)
			{
				s.BackColor = a.BackColor;
			}
			if (!a.ForeColor.IsEmpty)
			{
				s.ForeColor = a.ForeColor;
			}
		}

		// Copies the appearances that DataGridView has a counterpart for.
		void Apply()
		{
			UltraGridOverride o = Override;
			if (Appearance.BackColor.A == 255)
			{
				g.BackgroundColor = Appearance.BackColor;
			}
			Style(g.DefaultCellStyle, Appearance);
			Style(g.DefaultCellStyle, o.CellAppearance);
			Style(g.RowsDefaultCellStyle, o.RowAppearance);
			Style(g.AlternatingRowsDefaultCellStyle, o.RowAlternateAppearance);
			Style(g.ColumnHeadersDefaultCellStyle, o.HeaderAppearance);
			Style(g.RowHeadersDefaultCellStyle, o.RowSelectorAppearance);
			Appearance sel = o.SelectedRowAppearance;
			Color back = sel.BackColor;
			Bitmap bmp = sel.ImageBackground as Bitmap;
			if (back.IsEmpty && bmp != null)
			{
				back = bmp.GetPixel(bmp.Width / 2, bmp.Height / 2);
			}
			if (back.A == 255)
			{
				g.DefaultCellStyle.SelectionBackColor = g.RowsDefaultCellStyle.SelectionBackColor = back;
			}
			if (!sel.ForeColor.IsEmpty)
			{
				g.DefaultCellStyle.SelectionForeColor = g.RowsDefaultCellStyle.SelectionForeColor = sel.ForeColor;
			}
			if (o.CellAppearance.BorderColor.A == 255)
			{
				g.GridColor = o.CellAppearance.BorderColor;
			}
			if (o.NullText != null)
			{
				g.DefaultCellStyle.NullValue = o.NullText;
			}
		}
	}

	public class UltraGridOverride
	{
		readonly AppearanceMap m;
		readonly Action changed;
		string nullText;

		internal UltraGridOverride(Action changed)
		{
			this.changed = changed;
			m = new AppearanceMap(changed);
		}

		/// <summary>
		/// These four style settings are stored only. Apply also skips the edit-cell, active-row,
		/// hot-track, card-caption and row-selector-header appearances, which the Infragistics grid
		/// uses when drawing.
		/// </summary>
		public UIElementButtonStyle ButtonStyle { get; set; }
		public HeaderStyle HeaderStyle { get; set; }
		public HeaderStyle RowSelectorStyle { get; set; }
		public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
		public string NullText { get => nullText; set { nullText = value; changed(); } }
		public Appearance CardCaptionAppearance { get => m.G(); set => m.S(value); }
		public Appearance SelectedCardCaptionAppearance { get => m.G(); set => m.S(value); }
		public Appearance CellAppearance { get => m.G(); set => m.S(value); }
		public Appearance EditCellAppearance { get => m.G(); set => m.S(value); }
		public Appearance HeaderAppearance { get => m.G(); set => m.S(value); }
		public Appearance HotTrackHeaderAppearance { get => m.G(); set => m.S(value); }
		public Appearance RowAppearance { get => m.G(); set => m.S(value); }
		public Appearance RowAlternateAppearance { get => m.G(); set => m.S(value); }
		public Appearance SelectedRowAppearance { get => m.G(); set => m.S(value); }
		public Appearance ActiveRowAppearance { get => m.G(); set => m.S(value); }
		public Appearance RowSelectorAppearance { get => m.G(); set => m.S(value); }
		public Appearance HotTrackRowSelectorAppearance { get => m.G(); set => m.S(value); }
		public Appearance RowSelectorHeaderAppearance { get => m.G(); set => m.S(value); }
	}

	public class AddNewBox
	{
		public string Prompt { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public Appearance ButtonAppearance { get; set; } = new Appearance();
	}

	public class GroupByBox
	{
		public string Prompt { get; set; }
		public Appearance Appearance { get; set; } = new Appearance();
		public Appearance PromptAppearance { get; set; } = new Appearance();
	}

	public class BandHeader
	{
		public Appearance Appearance { get; set; } = new Appearance();
	}

	public class UltraGridBand
	{
		readonly UltraGrid g;

		internal UltraGridBand(UltraGrid g)
		{
			this.g = g;
		}

		public BandHeader Header { get; } = new BandHeader();
		/// <summary>
		/// An array, so columns can be reached only by position and not by key as in the
		/// Infragistics columns collection. The band header appearance above is never drawn.
		/// </summary>
		public UltraGridColumn[] Columns => g.Columns.Cast<DataGridViewColumn>().Select(g.Column).ToArray();
	}

	// Settings of the grid column of that name.
	public class UltraGridColumn
	{
		readonly UltraGrid g;
		readonly string name;
		readonly AppearanceMap m;
		ColumnStyle style;

		internal UltraGridColumn(UltraGrid g, string name)
		{
			this.g = g;
			this.name = name;
			m = new AppearanceMap(g.Invalidate);
		}

		public object Tag { get; set; }
		public Appearance CellButtonAppearance { get => m.G(); set => m.S(value); }

		public ColumnStyle Style
		{
			get => style;
			set
			{
				style = value;
				Refresh();
			}
		}

		// An edit button keeps the cell text editable and reserves room for the button at the right.
		internal void Refresh()
		{
			DataGridViewColumn c = g.Columns[name];
			if (c != null)
			{
				c.DefaultCellStyle.Padding = new Padding(0, 0, style == ColumnStyle.EditButton ? UltraGrid.ButtonWidth + 2 : 0, 0);
				g.InvalidateColumn(c.Index);
			}
		}
	}

	public class UltraGridRow
	{
		readonly DataGridViewRow row;

		internal UltraGridRow(DataGridViewRow row)
		{
			this.row = row;
		}

		public UltraGridCell[] Cells => row.Cells.Cast<DataGridViewCell>().Select(c => new UltraGridCell(c)).ToArray();
	}

	public class UltraGridCell
	{
		readonly DataGridViewCell cell;

		internal UltraGridCell(DataGridViewCell cell)
		{
			this.cell = cell;
		}

		public UltraGridRow Row => new UltraGridRow(cell.OwningRow);
		public UltraGridColumn Column => ((UltraGrid)cell.DataGridView).Column(cell.OwningColumn);
		public object Value { get => cell.Value; set => cell.Value = value; }
	}
}
