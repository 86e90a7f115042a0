/*
 * Checks the translation buttons a HelpForm adds to its localizable controls: the editor gets a
 * button, and the grid's Tag gives named columns an edit button and a tag. A click opens
 * ResourcesForm tagged with the field and the record's value and id, or shows a message box when
 * the record is not saved. A timer helper reads whichever window opens and closes it.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Vision.Forms.Tests
{
	public class TranslationButtonsTests
	{
		/// <summary>
		/// A calling program's record form: a name editor and a sizes grid (id, code, caption) to translate.
		/// </summary>
		private class ProductForm : HelpForm
		{
			public UltraTextEditor txtName = new UltraTextEditor();
			public UltraGrid grdSizes = new UltraGrid();

			public ProductForm(int iMetadata)
			{
				this.txtName.Name = "txtName";
				this.txtName.Tag = "Product.Name";
				DataTable oSizes = new DataTable();
				oSizes.Columns.Add("Id", typeof(int));
				oSizes.Columns.Add("Code");
				oSizes.Columns.Add("Caption");
				oSizes.Rows.Add(5, "S", "Small");
				// The second row has a null Id, so its caption button is expected to give the
				// not-saved message even though the form's metadata id is set.
				oSizes.Rows.Add(DBNull.Value, "L", "Large");
				// Each |-separated entry gives a column index and two names. The test expects
				// columns 2 and 1 to get the tags "Size|Caption" and "Size|Code" with edit
				// buttons, and column 0 to get neither.
				this.grdSizes.Tag = "2,Size,Caption|1,Size,Code";
				this.grdSizes.DataSource = oSizes;
				this.Controls.Add(this.txtName);
				this.Controls.Add(this.grdSizes);
				this.LocalizableControls.Add(this.txtName);
				this.LocalizableControls.Add(this.grdSizes);
				this.ResourcesForm = new HelpForm();
				this.iHFIdLGMetadata = iMetadata;
			}

			/// <summary>
			/// Clicks the editor's button (row -1) or the button of a caption cell, as the user does.
			/// </summary>
			public void ClickButton(int iRow)
			{
				if (iRow < 0)
				{
					UiTest.Find<Button>(this.txtName, b => true).PerformClick();
					return;
				}
				// Raises the cell click directly, with the pointer 5 pixels inside the right edge
				// of the caption column.
				DataGridViewCellMouseEventArgs oArgs = new DataGridViewCellMouseEventArgs(2, iRow, this.grdSizes.Columns[2].Width - 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.grdSizes, new object[] { oArgs });
			}
		}

		/// <summary>
		/// Shows the form, clicks a translation button and returns what the dialog that opened showed.
		/// </summary>
		private static string Click(ProductForm oForm, int iRow)
		{
			string sShown = null;
			UiTest.WhenShown(f => f == oForm.ResourcesForm || f.GetType().Name == "FrmMessageBox", f =>
			{
				HelpForm oResources = (HelpForm)f;
				sShown = f == oForm.ResourcesForm ? oResources.Tag + " " + oResources.iHFIdLGMetadata : ((Control)UiTest.Field(f, "LblText")).Text;
				f.Close();
			});
			oForm.Show();
			Application.DoEvents();
			oForm.ClickButton(iRow);
			return sShown;
		}

		/// <summary>
		/// For the editor, the resources form's Tag is expected to be the editor's Tag and Name,
		/// with the form's metadata id 7. For row 0 it is the column tag plus the cell text,
		/// "Size|Caption|Small", with the row's Id 5.
		/// </summary>
		[Theory]
		[InlineData(-1, "Product.Name|txtName 7")]
		[InlineData(0, "Size|Caption|Small 5")]
		public void ATranslationButtonOpensTheResourcesFormWithItsTag(int iRow, string sShown)
		{
			using (ProductForm oForm = new ProductForm(7))
			{
				Assert.Equal(sShown, Click(oForm, iRow));
			}
		}

		[Fact]
		public void TheGridTagGivesEachNamedColumnAnEditButtonAndATag()
		{
			using (ProductForm oForm = new ProductForm(7))
			{
				oForm.Show();
				UltraGridColumn[] aColumns = oForm.grdSizes.DisplayLayout.Bands[0].Columns;
				Assert.Equal(new object[] { null, "Size|Code", "Size|Caption" }, Array.ConvertAll(aColumns, c => c.Tag));
				Assert.Equal(new[] { ColumnStyle.Default, ColumnStyle.EditButton, ColumnStyle.EditButton }, Array.ConvertAll(aColumns, c => c.Style));
			}
		}

		/// <summary>
		/// A form metadata id of 0 or -1, or a row whose Id is null, is expected to count as a
		/// record not yet saved.
		/// </summary>
		[Theory]
		[InlineData(0, -1)]
		[InlineData(7, 1)]
		[InlineData(-1, 0)]
		public void ARecordNotSavedYetGivesAnErrorMessage(int iMetadata, int iRow)
		{
			using (ProductForm oForm = new ProductForm(iMetadata))
			{
				Assert.Equal("The object has not been created in database, first create the object to locate", Click(oForm, iRow));
			}
		}
	}
}
