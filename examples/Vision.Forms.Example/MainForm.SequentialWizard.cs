/*
 * Runs a three-page sequential wizard and adds a collapsed advanced panel to the main window's job
 * list. ExampleWizard links a welcome page and two ExamplePage instances into a chain through
 * NextPage and PreviousPage. When the user moves forward or finishes, each ExamplePage checks its
 * field and stores the text in CommonParameters under its key. After OK, the handler reads those
 * values back from the PagesContainer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Vision.Forms.Controls;
using Vision.Forms.Wizard.SequentialWizard;

namespace Vision.Forms.Example
{
	public partial class MainForm
	{
		private void ShowSequentialWizard(object sender, EventArgs e)
		{
			ExampleWizard oWizard = new ExampleWizard();
			// Only OK counts as finished; any other result is reported as cancelled.
			if (oWizard.ShowDialog(this) == DialogResult.OK)
			{
				// These are the values Keep stored when the name and city pages were left forward.
				this.ShowResult("The pages shared: name " + oWizard.PagesContainer.CommonParameters["Name"] + ", city " + oWizard.PagesContainer.CommonParameters["City"]);
			}
			else
			{
				this.ShowResult("The wizard was cancelled");
			}
			// Disposed explicitly because a form shown with ShowDialog is not disposed when it
			// closes.
			oWizard.Dispose();
		}

		/// <summary>
		/// An advanced panel holding one option; a click on its header shows or hides it.
		/// </summary>
		private void AddAdvancedPanel()
		{
			CheckBox chkOption = new CheckBox();
			chkOption.Text = "An advanced option";
			chkOption.AutoSize = true;
			chkOption.Location = new Point(12, 8);
			UltraExpandableGroupBoxPanel pnlContents = new UltraExpandableGroupBoxPanel();
			pnlContents.Controls.Add(chkOption);
			CtrlAdvancedPanel pnlAdvanced = new CtrlAdvancedPanel();
			pnlAdvanced.Size = new Size(350, 70);
			pnlAdvanced.Controls.Add(pnlContents);
			// Starts collapsed, so the option shows only after the header is clicked.
			pnlAdvanced.Expanded = false;
			// It lands in pnlJobs between the Sequential wizard and Wizard buttons because the
			// constructor calls this method between those two AddJob calls.
			this.pnlJobs.Controls.Add(pnlAdvanced);
		}
	}

	/// <summary>
	/// Welcome, a name that must be filled (with More Info), then a city.
	/// </summary>
	internal class ExampleWizard : HelpFormSequentialWizard
	{
		public ExampleWizard()
		{
			this.Text = "Sequential wizard";
			this.ShowSteps = true;
			this.MoreInfo.Title = "More info";
			CtrlSequentialWizardPageWelcome oWelcome = new CtrlSequentialWizardPageWelcome();
			oWelcome.Title = "Welcome to the example wizard";
			oWelcome.TitleInSteps = "Welcome";
			// Each page enables only the buttons that fit its place in the chain: the welcome page
			// has no Back, and the city page has Finish in place of Next.
			oWelcome.EnabledNext = oWelcome.EnabledCancel = true;
			ExamplePage oName = new ExamplePage("Your name", "Name", true);
			oName.PanelMoreInfo.Text = "The name is shared with the next page through CommonParameters.";
			oName.EnabledBack = oName.EnabledNext = oName.EnabledCancel = true;
			ExamplePage oCity = new ExamplePage("Your city", "City", false);
			oCity.EnabledBack = oCity.EnabledFinish = oCity.EnabledCancel = true;
			// The links are set by hand in both directions, so each page knows both its
			// neighbours.
			oWelcome.NextPage = oName;
			oName.PreviousPage = oWelcome;
			oName.NextPage = oCity;
			oCity.PreviousPage = oName;
			this.PagesContainer.Controls.AddRange(new Control[] { oWelcome, oName, oCity });
		}
	}

	/// <summary>
	/// A page with one field, kept in CommonParameters under its key when the page is left forward.
	/// </summary>
	internal class ExamplePage : CtrlSequentialWizardPage
	{
		private TextBox txtValue = new TextBox();
		private string m_sKey;
		private bool m_bRequired;

		public ExamplePage(string sTitle, string sKey, bool bRequired)
		{
			this.Title = sTitle;
			this.m_sKey = sKey;
			this.m_bRequired = bRequired;
			Label lblValue = new Label();
			// The label shows the key itself, e.g. "Name (required):" on the name page and "City:"
			// on the city page.
			lblValue.Text = sKey + (bRequired ? " (required):" : ":");
			lblValue.AutoSize = true;
			lblValue.BackColor = Color.Transparent;
			lblValue.Location = new Point(16, 20);
			this.txtValue.Location = new Point(16, 44);
			this.txtValue.Width = 220;
			this.pnlPageContents.Controls.Add(lblValue);
			this.pnlPageContents.Controls.Add(this.txtValue);
		}

		public override void OnValidateNext(object sender, CancelEventArgs e)
		{
			// Next and Finish both go through Keep, so the last page stores its value too.
			this.Keep(e);
		}

		public override void OnValidateFinish(object sender, CancelEventArgs e)
		{
			this.Keep(e);
		}

		private void Keep(CancelEventArgs e)
		{
			// Only a required page rejects empty text; text made only of spaces counts as filled.
			if (this.m_bRequired && this.txtValue.Text.Length == 0)
			{
				this.ErrorProviderInfo.SetError(this.txtValue, "Please fill in the " + this.m_sKey.ToLower());
				// Setting Cancel keeps the wizard on this page, and the value is not stored.
				e.Cancel = true;
				return;
			}
			// Clearing removes an error left by an earlier failed attempt.
			this.ErrorProviderInfo.Clear();
			// Each forward pass writes the text again under the same key, so going Back and then
			// Next again stores the latest text.
			this.CommonParameters[this.m_sKey] = this.txtValue.Text;
		}
	}
}
