/*
 * Tests HelpForm's behaviour on load and when shown from another thread, using OrderForm, a form
 * with a ButtonX inside a panel. On load the help icon is placed bottom left, DotNetBar buttons
 * get an orange colour table and accessible names are framed for balloon captions.
 * ShowDialogInParentThread, called from a worker, must show the dialog on the owner's thread and
 * set its owner.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;

namespace Vision.Forms.Tests
{
	public class HelpFormTests
	{
		/// <summary>
		/// A calling program's form: a button inside a panel, both described for balloon tips.
		/// </summary>
		public class OrderForm : HelpForm
		{
			public ButtonX btnSave = new ButtonX();
			public Panel pnlFields = new Panel();

			public OrderForm()
			{
				this.ClientSize = new Size(300, 200);
				this.btnSave.AccessibleName = "Save";
				this.pnlFields.AccessibleDescription = "The order's fields";
				this.pnlFields.Controls.Add(this.btnSave);
				this.Controls.Add(this.pnlFields);
			}

			/// <summary>
			/// Exposes the protected help icon to the assertions.
			/// </summary>
			public PictureBox HelpIcon
			{
				get { return this.pboxHelp; }
			}
		}

		[Fact]
		public void OnLoadTheHelpIconSitsBottomLeftButtonsAreRecolouredAndNamedControlsGetBalloonCaptions()
		{
			using (OrderForm oForm = new OrderForm())
			{
				oForm.Show();
				// Lets the load and layout events run before the positions are checked.
				Application.DoEvents();
				// The icon is expected 5 pixels from the left edge and 4 from the bottom edge.
				Assert.Equal(new Point(5, oForm.ClientSize.Height - oForm.HelpIcon.Height - 4), oForm.HelpIcon.Location);
				Assert.True(oForm.HelpIcon.Visible);
				Assert.Equal(eButtonColor.OrangeWithBackground, oForm.btnSave.ColorTable);
				// The layout pass frames an accessible name with dashes to 25 characters a side for its caption.
				Assert.Equal(new string('-', 21) + "  Save  " + new string('-', 21), oForm.btnSave.AccessibleName);
			}
		}

		[Fact]
		public void ShowDialogInParentThreadShowsTheFormOnItsOwnersThread()
		{
			using (Form oOwner = new Form())
			using (OrderForm oDialog = new OrderForm())
			{
				oOwner.Show();
				Thread oShownOn = null;
				oDialog.Shown += delegate
				{
					oShownOn = Thread.CurrentThread;
					// Setting DialogResult closes the dialog as soon as it is shown, so the
					// worker's call returns.
					oDialog.DialogResult = DialogResult.OK;
				};
				DialogResult eResult = DialogResult.None;
				Thread oWorker = new Thread(() => eResult = oDialog.ShowDialogInParentThread(oOwner));
				oWorker.Start();
				Assert.True(UiTest.WaitFor(() => !oWorker.IsAlive));
				Assert.Equal(DialogResult.OK, eResult);
				// The owner was created on the test thread, so the dialog must have been shown
				// there and not on the worker.
				Assert.Same(Thread.CurrentThread, oShownOn);
				Assert.Same(oOwner, oDialog.Owner);
			}
		}
	}
}
