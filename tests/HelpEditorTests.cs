/*
 * Tests HelpEditor, which edits the help ids of a form's controls stored in an XML map of modules,
 * forms and control rows. WithEditor writes a map to a temporary file and builds a form named
 * Orders. It then shows the editor modally with a callback that acts on it and closes it, and
 * returns the file's text. Rows reads the editor's Controls table as Name=HelpId pairs in table
 * order. The tests cover listing, saving, renumbering, generating #define map lines, and adding a
 * module and form that the file lacks.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Vision.Forms.Tests
{
	public class HelpEditorTests
	{
		/// <summary>
		/// Module Vision.Forms (id 100) holds form Orders (500), with rows for txtCustomer (501)
		/// and pnlBottom_btnOld (502), and form Other (600) with lstItems (601). btnOld is not on
		/// the form that WithEditor builds.
		/// </summary>
		private const string Map = "<Modules HelpFile=\"main.chm\" HelpId=\"1\"><Vision.Forms HelpFile=\"forms.chm\" HelpId=\"100\"><Orders HelpId=\"500\"><Form>" +
			"<Controls><Name>txtCustomer</Name><HelpId>501</HelpId><Text /><Notes>TextBox</Notes></Controls>" +
			"<Controls><Name>pnlBottom_btnOld</Name><HelpId>502</HelpId><Text /><Notes>Button</Notes></Controls></Form></Orders>" +
			"<Other HelpId=\"600\"><Form><Controls><Name>lstItems</Name><HelpId>601</HelpId></Controls></Form></Other></Vision.Forms></Modules>";

		/// <summary>
		/// Shows the editor on a form "Orders" (a text box, and a button and aoInPanel in a panel) over
		/// the help map sXml, runs dAct on it and closes it; returns the map file as it is then.
		/// </summary>
		private static string WithEditor(string sXml, Action<Form> dAct, params Control[] aoInPanel)
		{
			string sPath = Path.GetTempFileName();
			File.WriteAllText(sPath, sXml);
			using (HelpForm oForm = new HelpForm())
			{
				oForm.Name = "Orders";
				oForm.Controls.Add(new TextBox { Name = "txtCustomer" });
				// Controls inside this panel appear in the map as panel name, underscore, control
				// name, as in pnlBottom_btnSave.
				Panel pnlBottom = new Panel { Name = "pnlBottom" };
				pnlBottom.Controls.Add(new Button { Name = "btnSave", Text = "Save" });
				pnlBottom.Controls.AddRange(aoInPanel);
				oForm.Controls.Add(pnlBottom);
				UiTest.WhenShown(f => f is HelpEditor, f =>
				{
					dAct(f);
					f.Close();
				});
				// ShowDialog blocks until the callback closes the editor, so the file is read only
				// after the callback's changes.
				new HelpEditor(oForm, sPath).ShowDialog();
			}
			return File.ReadAllText(sPath);
		}

		private static string Rows(Form oEditor)
		{
			DataTable oTable = ((DataSet)UiTest.Field(oEditor, "prvDsForm")).Tables["Controls"];
			return string.Join(" ", oTable.Rows.Cast<DataRow>().Select(r => r["Name"] + "=" + r["HelpId"]));
		}

		private static void Click(Form oEditor, string sButton)
		{
			((Button)UiTest.Field(oEditor, sButton)).PerformClick();
		}

		[Fact]
		public void TheEditorListsTheFormsControlsSavesTheEditedIdsAndShowsTheWholeFile()
		{
			string sShown = null, sAfter = null, sXmlTab = null;
			string sSaved = WithEditor(Map, f =>
			{
				sShown = Rows(f);
				DataGridView oGrid = (DataGridView)UiTest.Field(f, "grdXML");
				// Row 0 is txtCustomer; its id is changed to 777 through the grid's editing
				// control.
				oGrid.CurrentCell = oGrid.Rows[0].Cells["HelpId"];
				oGrid.BeginEdit(true);
				oGrid.EditingControl.Text = "777";
				oGrid.EndEdit();
				Click(f, "cmdSave");
				sAfter = Rows(f);
				sXmlTab = ((RichTextBox)UiTest.Field(f, "txtAllXML")).Text;
			});
			// New controls get 0, a control no longer on the form a negative id; panels get no row.
			Assert.Equal("txtCustomer=501 pnlBottom_btnOld=-502 pboxHelp=0 pnlBottom_btnSave=0", sShown);
			// Saving changes only the edited id, and the negative id and the zeros stay as they
			// were.
			Assert.Equal("txtCustomer=777 pnlBottom_btnOld=-502 pboxHelp=0 pnlBottom_btnSave=0", sAfter);
			// Line breaks and spaces are removed so that the check does not depend on how the
			// saved XML is indented.
			Assert.Contains("<Controls><Name>txtCustomer</Name><HelpId>777</HelpId>", sSaved.Replace("\r", "").Replace("\n", "").Replace(" ", ""));
			Assert.Contains("<Name>pnlBottom_btnSave</Name>", sSaved);
			// The whole-file tab is expected to show the same text as the file on disk.
			Assert.Equal(sSaved.Trim(), sXmlTab.Trim());
		}

		[Fact]
		public void UnnamedControlsUnderOneParentShareOneRow()
		{
			string sShown = null;
			WithEditor(Map, f => sShown = Rows(f), new TextBox(), new TextBox());
			// Both unnamed text boxes in pnlBottom fold into one row named pnlBottom_ with id 0.
			Assert.Equal("txtCustomer=501 pnlBottom_btnOld=-502 pboxHelp=0 pnlBottom_btnSave=0 pnlBottom_=0", sShown);
		}

		/// <summary>
		/// Counting up from form id 500 gives the rows 501 to 504 in order, and btnOld loses its
		/// minus sign. An empty or non-numeric form id leaves the rows as they were loaded.
		/// </summary>
		[Theory]
		[InlineData("500", "txtCustomer=501 pnlBottom_btnOld=502 pboxHelp=503 pnlBottom_btnSave=504")]
		[InlineData("", "txtCustomer=501 pnlBottom_btnOld=-502 pboxHelp=0 pnlBottom_btnSave=0")]
		[InlineData("5x", "txtCustomer=501 pnlBottom_btnOld=-502 pboxHelp=0 pnlBottom_btnSave=0")]
		public void RenumberingCountsUpFromTheFormsIdAndAnIdThatIsNoNumberChangesNothing(string sFormId, string sRows)
		{
			string sRenumbered = null;
			WithEditor(Map, f =>
			{
				((Control)UiTest.Field(f, "txtIdForm")).Text = sFormId;
				Click(f, "cmdRenumerar");
				sRenumbered = Rows(f);
			});
			Assert.Equal(sRows, sRenumbered);
		}

		[Fact]
		public void TheMapHasADefineLineForEachFormAndControlOfTheFormOrOfTheWholeFile()
		{
			string sForm = null, sFull = null;
			WithEditor(Map, f =>
			{
				((TabControl)UiTest.Field(f, "tabControl1")).SelectedIndex = 2;
				TextBox txtMapFile = (TextBox)UiTest.Field(f, "txtMapFile");
				Click(f, "cmdGenerateFormMap");
				sForm = txtMapFile.Text;
				Click(f, "cmdGenerateFullMap");
				sFull = txtMapFile.Text;
			});
			// Each line holds #define, a tab, the module, form and control names joined by
			// underscores with the dot in Vision.Forms also made an underscore, then a tab and the
			// id. The lines come from the file's rows, so btnOld reads 502 and rows not yet in the
			// file are absent.
			string sOrders = "#define\tVision_Forms_Orders\t500\r\n#define\tVision_Forms_Orders_txtCustomer\t501\r\n#define\tVision_Forms_Orders_pnlBottom_btnOld\t502\r\n";
			Assert.Equal(sOrders, sForm);
			// The full map adds form Other and its control after Orders.
			Assert.Equal(sOrders + "#define\tVision_Forms_Other\t600\r\n#define\tVision_Forms_Other_lstItems\t601\r\n", sFull);
		}

		[Fact]
		public void SavingAFormTheFileLacksAddsItsModuleAndFormWithTheirIds()
		{
			string sIds = null;
			string sSaved = WithEditor("<Modules HelpFile=\"main.chm\" HelpId=\"1\" />", f =>
			{
				((Control)UiTest.Field(f, "txtFileModule")).Text = "forms.chm";
				((Control)UiTest.Field(f, "txtIdModule")).Text = "100";
				((Control)UiTest.Field(f, "txtIdForm")).Text = "500";
				Click(f, "cmdRenumerar");
				Click(f, "cmdSave");
				sIds = Rows(f) + " " + ((Control)UiTest.Field(f, "txtIdForm")).Text;
			});
			// With no rows in the file, the table lists pboxHelp first; renumbering from 500 then
			// gives 501 to 503 in that order, and the form id stays 500.
			Assert.Equal("pboxHelp=501 txtCustomer=502 pnlBottom_btnSave=503 500", sIds);
			Assert.Contains("<Vision.Forms HelpFile=\"forms.chm\" HelpId=\"100\">", sSaved);
			Assert.Contains("<Orders HelpId=\"500\">", sSaved);
		}
	}
}
