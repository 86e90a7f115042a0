/*
 * Checks VisualStylesSupport.DefaultStyle against the active Office 2007 colour tables. The grid,
 * button, list view and tree setters must copy particular entries of the Infragistics colour
 * table. Form and explorer bar colours must instead come from the DotNetBar renderer's table.
 * Further tests check that the colour schema id changes only on a real schema change, and that
 * CGlobalization.SetUICulture accepts known culture names and refuses others. Tests that change
 * the shared colour scheme or the thread's UI culture restore it in a finally block.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Vision.Forms.Globalization;
using Xunit;
using Colors = Infragistics.Win.Office2007ColorTable;

namespace Vision.Forms.Tests
{
	public class ColourAndCultureTests
	{
		/// <summary>
		/// A renderer of another kind than the Office 2007 one, used to reach the fallback colour
		/// of GetFormBackColor.
		/// </summary>
		private class PlainRenderer : BaseRenderer
		{
		}

		[Theory]
		[InlineData(Office2007ColorScheme.Black, false)]
		[InlineData(Office2007ColorScheme.Silver, true)]
		public void SetUltraGridColorsGivesTheGridTheSchemesColoursAndCanKeepItsAlternateRows(Office2007ColorScheme eScheme, bool bOmmitAlternateRow)
		{
			// Colors aliases the Infragistics Office2007ColorTable, whose scheme is static, so
			// every Colors.Colors read below follows this setting.
			Colors.ColorScheme = eScheme;
			try
			{
				using (UltraGrid oGrid = new UltraGrid())
				{
					// Red is a marker: it can only survive when the setter leaves the alternate
					// row colour alone.
					oGrid.DisplayLayout.Override.RowAlternateAppearance.BackColor = Color.Red;
					VisualStylesSupport.DefaultStyle.SetUltraGridColors(oGrid, bOmmitAlternateRow);
					Assert.Equal(Colors.Colors.EditorBackColor, oGrid.BackgroundColor);
					Assert.Equal(Colors.Colors.EditorActiveBackColor, oGrid.ColumnHeadersDefaultCellStyle.BackColor);
					// The row header colour depends on the scheme: Silver takes the application
					// menu footer dark gradient, Black the side strip light gradient.
					Assert.Equal(eScheme == Office2007ColorScheme.Silver ? Colors.Colors.ApplicationMenuFooterToolGradientDark : Colors.Colors.ApplicationMenuSideStripGradientLight,
						oGrid.RowHeadersDefaultCellStyle.BackColor);
					Assert.Equal(Colors.Colors.EditorForeColor, oGrid.DefaultCellStyle.SelectionForeColor);
					// With bOmmitAlternateRow false the red marker is expected to be replaced by
					// white.
					Assert.Equal(bOmmitAlternateRow ? Color.Red : Color.White, oGrid.AlternatingRowsDefaultCellStyle.BackColor);
				}
			}
			finally
			{
				// Puts back Black, so that other tests read the colour table as before.
				Colors.ColorScheme = Office2007ColorScheme.Black;
			}
		}

		[Fact]
		public void TheFormAndExplorerBarColoursComeFromTheDotNetBarRenderer()
		{
			VisualStylesSupport oStyle = VisualStylesSupport.DefaultStyle;
			DevComponents.DotNetBar.Rendering.Office2007ColorTable oTable = oStyle.GetDotNetBarColorTable();
			Assert.Equal(oTable.Form.BackColor, oStyle.FormBackColor);
			// A null renderer is expected to give the same colour as the Office 2007 table, while
			// any other renderer gives SystemColors.Control.
			Assert.Equal(oTable.Form.BackColor, oStyle.GetFormBackColor(null));
			Assert.Equal(SystemColors.Control, oStyle.GetFormBackColor(new PlainRenderer()));

			ExplorerBar oBar = new ExplorerBar();
			ExplorerBarGroupItem oGroup = new ExplorerBarGroupItem();
			ButtonItem oItem = new ButtonItem();
			oGroup.SubItems.Add(oItem);
			oBar.Groups.Add(oGroup);
			oStyle.SetExplorerBarColors(oBar);
			Assert.Equal(oTable.TabControl.TabBackground.Start, oBar.ColorScheme.ExplorerBarBackground);
			Assert.Equal(oTable.TabControl.Selected.TopBackground.Start, oGroup.BackStyle.BackColor);
			// The item's text colour comes from the first entry of the table's button item
			// colours.
			Assert.Equal(oTable.ButtonItemColors[0].Default.Text, oItem.ForeColor);
		}

		[Fact]
		public void ButtonsListViewsAndTreesTakeTheSchemesColours()
		{
			VisualStylesSupport oStyle = VisualStylesSupport.DefaultStyle;
			UltraButton oButton = new UltraButton();
			oStyle.SetUltraButtonColors(oButton);
			Assert.Equal(Colors.Colors.PopupRibbonGroupButtonPressedGradientLight, oButton.Appearance.BackColor2);
			Assert.Equal(Colors.Colors.PopupRibbonGroupButtonPressedBorderColor, oButton.Appearance.BorderColor);

			UltraListView oList = new UltraListView();
			oStyle.SetUltraListViewColors(oList);
			Assert.True(oList.FullRowSelect);
			Assert.Equal(Colors.Colors.MenuExpandButtonGradientLight, oList.ViewSettingsDetails.ColumnHeaderAppearance.BackColor);
			Assert.Equal(Colors.Colors.EditorForeColor, oList.ItemSettings.SelectedAppearance.ForeColor);

			UltraTree oTree = new UltraTree();
			oStyle.SetUltraTreeColors(oTree);
			Assert.True(oTree.HotTracking);
			Assert.Equal(Colors.Colors.MenuExpandButtonGradientLight, oTree.ColumnSettings.ColumnHeaderAppearance.BackColor);
			Assert.Equal(Colors.Colors.EditorForeColor, oTree.Override.SelectedNodeAppearance.ForeColor);
		}

		[Fact]
		public void TheSchemaIdChangesOnlyWhenAnotherSchemaIsSet()
		{
			VisualStylesSupport oStyle = VisualStylesSupport.DefaultStyle;
			Office2007ColorScheme eScheme = oStyle.CurrentColorSchema;
			Guid oId = oStyle.CurrentColorSchemaId;
			// Setting the schema already in use must keep the same id.
			oStyle.CurrentColorSchema = eScheme;
			Assert.Equal(oId, oStyle.CurrentColorSchemaId);
			oStyle.CurrentColorSchema = Office2007ColorScheme.Silver;
			Assert.Equal(Office2007ColorScheme.Silver, oStyle.CurrentColorSchema);
			Assert.NotEqual(oId, oStyle.CurrentColorSchemaId);
			// Restores the schema that was current before the test.
			oStyle.CurrentColorSchema = eScheme;
		}

		[Theory]
		[InlineData("fr-FR", true, "fr")]
		[InlineData("es", true, "es")]
		[InlineData("no-such-culture", false, "de")]
		[InlineData(null, false, "de")]
		public void SetUICultureChangesTheThreadsUICultureAndRefusesAnUnknownName(string sCulture, bool bSet, string sLanguage)
		{
			// The UI culture is held per thread, so it is saved here and restored in the finally
			// block.
			CultureInfo oCulture = Thread.CurrentThread.CurrentUICulture;
			try
			{
				// Starting from de-DE makes a refused name visible: GetUICulture then still
				// reports de.
				Assert.True(CGlobalization.SetUICulture("de-DE"));
				// An unknown name and null are both expected to return false and leave the culture
				// as it was. GetUICulture reports only the two-letter language, so fr-FR reads
				// back as fr.
				Assert.Equal(bSet, CGlobalization.SetUICulture(sCulture));
				Assert.Equal(sLanguage, CGlobalization.GetUICulture());
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = oCulture;
			}
		}
	}
}
