/*
 * Builds the example's main window: a flow panel of job buttons filling the form and a result
 * label docked at the bottom. Each AddJob call adds one button wired to a handler; most handlers
 * are defined in other parts of this partial class. The handlers report what happened through
 * ShowResult, which overwrites the label. The two handlers defined here show the library's message
 * box and open two forms in a container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Vision.Forms.Example
{
	/// <summary>
	/// The example's main window: a HelpForm with one button per job of the library.
	/// </summary>
	public partial class MainForm : HelpForm
	{
		private FlowLayoutPanel pnlJobs = new FlowLayoutPanel();
		private Label lblResult = new Label();

		public MainForm()
		{
			this.Name = "MainForm";
			this.Text = "Vision.Forms example";
			this.ClientSize = new Size(560, 420);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.pnlJobs.Name = "pnlJobs";
			this.pnlJobs.Dock = DockStyle.Fill;
			this.pnlJobs.Padding = new Padding(8);
			this.lblResult.Name = "lblResult";
			this.lblResult.Dock = DockStyle.Bottom;
			this.lblResult.Height = 60;
			this.lblResult.Padding = new Padding(32, 0, 8, 0);
			// pnlJobs is added before lblResult; the last-added docked control claims its edge
			// first, so the label takes the bottom 60 pixels and the panel fills the rest.
			this.Controls.Add(this.pnlJobs);
			this.Controls.Add(this.lblResult);

			// Buttons flow into pnlJobs in the order of these calls.
			this.AddJob("Message box", "Asks Yes, No or Cancel with a help icon, and shows the answer", this.ShowMessageBox);
			this.AddJob("Forms in a container", "Opens two small forms as tabs of one container window", this.ShowFormsInContainer);
			this.AddJob("Constant in a dialog", "Edits a text or number constant in a dialog with OK, Cancel and a Clear button", this.EditConstant);
			this.AddJob("Translation buttons", "Opens a form whose text box and grid column have buttons that open the translations form", this.ShowTranslationButtons);
			this.AddJob("Help-ID editor", "Edits the help ids of this window's controls in the help map the example ships", this.ShowHelpEditor);
			this.AddJob("Validated fields", "Opens a small form whose fields are checked as you type, and shows the summary of what is wrong", this.ShowValidatedFields);
			this.AddJob("Styled grid", "Shows a grid in the colours of the current Office 2007 scheme", this.ShowStyledGrid);
			this.AddJob("Progress over the window", "Copies files in the background with a progress panel over this window, then shows the result", this.RunCenteredProgress);
			this.AddJob("Progress dialog", "The same copy with its progress in a modal dialog", this.RunModalProgress);
			this.AddJob("Sequential wizard", "Three pages: a welcome, a required name with More Info, a city; shows what the pages shared", this.ShowSequentialWizard);
			// The advanced panel sits between the two wizard buttons because it is added at this
			// point in the sequence.
			this.AddAdvancedPanel();
			this.AddJob("Wizard", "Runs a two-page order wizard with a finish viewer and a summary page", this.ShowWizard);
		}

		private void AddJob(string sText, string sDescription, EventHandler dClick)
		{
			ButtonX oButton = new ButtonX();
			// \W removes every non-word character: "Help-ID editor" gives the name
			// btnHelpIDeditor.
			oButton.Name = "btn" + System.Text.RegularExpressions.Regex.Replace(sText, @"\W", "");
			oButton.Text = sText;
			// The description goes only into AccessibleDescription; the button itself shows sText.
			oButton.AccessibleDescription = sDescription;
			oButton.Size = new Size(170, 40);
			oButton.Click += dClick;
			this.pnlJobs.Controls.Add(oButton);
		}

		private void ShowResult(string sText)
		{
			// Each result replaces the previous text; earlier results are not kept.
			this.lblResult.Text = sText;
		}

		private void ShowMessageBox(object sender, EventArgs e)
		{
			// Button2 makes No the default answer.
			DialogResult eResult = MessageBoxVision.Show(this, "Save the changes before closing?", "Message box",
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, "Vision.Forms.MessageBoxVision");
			this.ShowResult("The message box returned " + eResult);
		}

		private void ShowFormsInContainer(object sender, EventArgs e)
		{
			for (int i = 1; i <= 2; i++)
			{
				HelpForm oForm = new HelpForm();
				oForm.Text = "Form " + i;
				Label oLabel = new Label();
				oLabel.Text = "The form with id " + i + " in a tab. Right-click the tab for its menu.";
				oLabel.AutoSize = true;
				oLabel.Location = new Point(20, 20);
				oForm.Controls.Add(oLabel);
				// Copied into a variable scoped to each pass, so each delegate keeps its own id;
				// capturing i instead would give 3 to both delegates once the loop ends.
				int iId = i;
				// Both forms are given the same container title, with ids "1" and "2".
				oForm.ShowInContainer("Example container", iId.ToString(),
					delegate { this.ShowResult("Saved form " + iId); },
					delegate { this.ShowResult("Closed form " + iId); });
			}
		}
	}
}
