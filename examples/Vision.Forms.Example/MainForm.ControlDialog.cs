/*
 * Two job handlers of the main window. One edits a constant in a dialog that has an extra button
 * and reports the dialog's result, the constant's text and its mode. The other opens a record
 * form. ProductForm places a tagged name editor and a tagged sizes grid on itself and registers
 * both in LocalizableControls. It then gives its HelpForm base a ResourcesForm and a metadata id.
 * ResourcesForm displays whatever Tag and iHFIdLGMetadata it holds each time its visibility
 * changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Vision.Forms.Controls;

namespace Vision.Forms.Example
{
	public partial class MainForm
	{
		private void EditConstant(object sender, EventArgs e)
		{
			CTConstantFunction oConstant = new CTConstantFunction("\"Hello\"");
			// The fourth and fifth arguments are the extra button's caption and description; its
			// delegate empties the constant's text box.
			DialogResult eResult = ControlDialogForm.ShowDialog("Constant", oConstant, "Clear", "Empties the value",
				delegate { oConstant.txtConstant.Text = string.Empty; });
			// Only index 0 reads as text; any other index, including one for no checked option,
			// reads as number.
			string sMode = oConstant.optConstant.CheckedIndex == 0 ? "text" : "number";
			this.ShowResult("The dialog returned " + eResult + "; the constant is " + oConstant.txtConstant.Text + " (" + sMode + ")");
		}

		private void ShowTranslationButtons(object sender, EventArgs e)
		{
			// The using block disposes the modal form and its controls once ShowDialog returns.
			using (ProductForm oForm = new ProductForm())
			{
				oForm.ShowDialog(this);
			}
		}

		/// <summary>
		/// A record form whose name editor and sizes grid get translation buttons.
		/// </summary>
		private class ProductForm : HelpForm
		{
			public ProductForm()
			{
				this.Text = "Product";
				this.ClientSize = new Size(360, 230);
				UltraTextEditor txtName = new UltraTextEditor();
				txtName.Name = "txtName";
				txtName.Tag = "Product.Name";
				txtName.Text = "Chair";
				txtName.SetBounds(12, 12, 250, 21);
				DataTable oSizes = new DataTable();
				oSizes.Columns.Add("Id", typeof(int));
				oSizes.Columns.Add("Caption");
				oSizes.Rows.Add(1, "Small");
				// This row has no Id (DBNull) and a caption saying it is not saved, so the grid
				// shows one saved and one unsaved row.
				oSizes.Rows.Add(DBNull.Value, "Large (not saved)");
				UltraGrid grdSizes = new UltraGrid();
				grdSizes.Tag = "1,Size,Caption";
				grdSizes.DataSource = oSizes;
				grdSizes.SetBounds(12, 45, 336, 140);
				this.Controls.Add(txtName);
				this.Controls.Add(grdSizes);
				this.LocalizableControls.Add(txtName);
				this.LocalizableControls.Add(grdSizes);
				this.ResourcesForm = new ResourcesForm();
				this.iHFIdLGMetadata = 7;
			}
		}

		/// <summary>
		/// Shows the Tag and metadata id it was given.
		/// </summary>
		private class ResourcesForm : HelpForm
		{
			private Label lblTag = new Label();

			public ResourcesForm()
			{
				this.Text = "Translations";
				this.lblTag.SetBounds(12, 12, 300, 40);
				this.Controls.Add(this.lblTag);
			}

			protected override void OnVisibleChanged(EventArgs e)
			{
				base.OnVisibleChanged(e);
				// The text is rebuilt on every visibility change, hiding included, so it shows the
				// Tag and metadata id held at the moment the form appears.
				this.lblTag.Text = "Tag: " + this.Tag + "\nMetadata id: " + this.iHFIdLGMetadata;
			}
		}
	}
}
