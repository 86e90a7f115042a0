/*
 * Three job handlers. The first opens the help-id editor on this window with the help map from the
 * program folder. The second builds a form whose fields a TextBoxValidator checks. The third shows
 * a grid of sample orders in the default style's colours. AddField stacks label-and-field pairs in
 * rows, using the form's control count to find the next row, and registers each field's data type,
 * display name and range with the validator. ShowValidatedFields then adds per-field rules and a
 * Check button that shows the validator's summary.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;

namespace Vision.Forms.Example
{
	public partial class MainForm
	{
		private void ShowHelpEditor(object sender, EventArgs e)
		{
			// The map is looked up next to the executable, not in the current directory.
			string sMap = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelpMap.xml");
			using (HelpEditor oEditor = new HelpEditor(this, sMap))
			{
				oEditor.ShowDialog(this);
			}
			// Reported after the editor closes, whatever happened in it.
			this.ShowResult("Help map: " + sMap);
		}

		private void ShowValidatedFields(object sender, EventArgs e)
		{
			HelpForm oForm = new HelpForm();
			oForm.Text = "Validated fields";
			oForm.ClientSize = new Size(360, 280);
			TextBoxValidator oValidator = new TextBoxValidator();
			oValidator.ErrorProvider = new ErrorProvider();

			Control txtName = this.AddField(oForm, oValidator, new TextBox(), "Name", DataTypeConstants.NameType, "", "");
			oValidator.SetValRequired(txtName, true);
			this.AddField(oForm, oValidator, new UltraTextEditor(), "Age", DataTypeConstants.Int32Type, "18", "120");
			this.AddField(oForm, oValidator, new TextBox(), "Price", DataTypeConstants.MoneyType, "0", "");
			Control cboCode = this.AddField(oForm, oValidator, new ComboBox(), "Code (AAA-999)", DataTypeConstants.StringType, "", "");
			oValidator.SetValRegularExpression(cboCode, "[A-Z]{3}-[0-9]{3}");

			Label lblSummary = new Label();
			lblSummary.SetBounds(20, 160, 320, 80);
			Button btnCheck = new Button();
			btnCheck.Text = "Check";
			btnCheck.SetBounds(40, 246, 80, 26);
			btnCheck.Click += delegate
			{
				string sSummary = oValidator.ValidationSummary;
				// An empty summary means no field has an error; otherwise the validator's summary
				// text is shown as is.
				lblSummary.Text = sSummary.Length == 0 ? "All fields are valid." : sSummary;
			};
			oForm.Controls.Add(lblSummary);
			oForm.Controls.Add(btnCheck);
			oForm.ShowDialog(this);
		}

		private Control AddField(Form oForm, TextBoxValidator oValidator, Control oField, string sCaption, DataTypeConstants eType, string sMin, string sMax)
		{
			// Each field adds two controls, so half the control count is the row index: with 4
			// controls already on the form, the third row starts at 20 + 2 * 34 = 88. This holds
			// only while the form holds nothing but label-field pairs, which is why the summary
			// label and button are added after all fields.
			int iTop = 20 + oForm.Controls.Count / 2 * 34;
			Label oLabel = new Label();
			oLabel.Text = sCaption;
			oLabel.SetBounds(20, iTop + 3, 110, 20);
			oField.SetBounds(130, iTop, 180, 22);
			oForm.Controls.Add(oLabel);
			oForm.Controls.Add(oField);
			oValidator.SetValDataType(oField, eType);
			oValidator.SetValDisplayName(oField, sCaption);
			oValidator.SetValMinValue(oField, sMin);
			oValidator.SetValMaxValue(oField, sMax);
			return oField;
		}

		private void ShowStyledGrid(object sender, EventArgs e)
		{
			DataTable oTable = new DataTable("Orders");
			oTable.Columns.Add("Order", typeof(int));
			oTable.Columns.Add("Customer");
			oTable.Columns.Add("Total", typeof(decimal));
			oTable.Rows.Add(1001, "North Traders", 250.00m);
			oTable.Rows.Add(1002, "Blue Harbour", 99.90m);
			oTable.Rows.Add(1003, "Hill and Sons", 1200.50m);

			Form oForm = new Form();
			oForm.Text = "Styled grid";
			oForm.ClientSize = new Size(420, 200);
			oForm.StartPosition = FormStartPosition.CenterScreen;
			// The form and the grid take their colours from the same default style, so the grid
			// matches the form's background.
			oForm.BackColor = VisualStylesSupport.DefaultStyle.FormBackColor;
			UltraGrid oGrid = new UltraGrid();
			oGrid.SetBounds(10, 10, 400, 180);
			oGrid.DataSource = oTable;
			VisualStylesSupport.DefaultStyle.SetUltraGridColors(oGrid);
			oForm.Controls.Add(oGrid);
			// Shown modeless with this window as owner, so the handler returns at once and the
			// grid stays open beside the main window.
			oForm.Show(this);
		}
	}
}
