/*
 * Drives the library's message box through its Show methods while a timer-based helper acts as the
 * user on the dialog once it opens, so each call returns as if a button had been pressed. The
 * tests check the returned DialogResult, which button has focus, the captions of each button set,
 * the thread the box runs on, and when the icon and help panels appear.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Vision.Forms.Tests
{
	public class MessageBoxTests
	{
		[Fact]
		public void ShowReturnsTheButtonPressedAndTheDefaultButtonHasTheFocus()
		{
			// The handler is queued before Show because Show blocks in its modal loop. The timer
			// fires inside that loop and clicks whichever control has focus, which the test
			// expects to be the second button, No.
			UiTest.WhenShown(f => f.GetType().Name == "FrmMessageBox", f => ((Button)f.ActiveControl).PerformClick());
			Assert.Equal(DialogResult.No, MessageBoxVision.Show("Save the changes?", "Example", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));
		}

		[Fact]
		public void ShowInParentThreadShowsTheBoxOnTheOwnersThread()
		{
			using (Form oOwner = new Form())
			{
				oOwner.Show();
				UiTest.ClickWhenShown("FrmMessageBox", "&Retry");
				DialogResult eResult = DialogResult.None;
				// ShowInParentThread is called from a worker thread. The test thread keeps pumping
				// messages in WaitFor, so its timer can click Retry in the box shown on the
				// owner's thread, and the worker ends once the call returns.
				System.Threading.Thread oWorker = new System.Threading.Thread(() => eResult = MessageBoxVision.ShowInParentThread(oOwner, "Connection lost", "Example", MessageBoxButtons.RetryCancel));
				oWorker.Start();
				Assert.True(UiTest.WaitFor(() => !oWorker.IsAlive));
				Assert.Equal(DialogResult.Retry, eResult);
			}
		}

		[Theory]
		[InlineData(MessageBoxButtons.OK, "&OK")]
		[InlineData(MessageBoxButtons.OKCancel, "&OK &Cancel")]
		[InlineData(MessageBoxButtons.YesNo, "&Yes &No")]
		[InlineData(MessageBoxButtons.YesNoCancel, "&Yes &No &Cancel")]
		[InlineData(MessageBoxButtons.RetryCancel, "&Retry &Cancel")]
		[InlineData(MessageBoxButtons.AbortRetryIgnore, "&Abort &Retry &Ignore")]
		public void EachButtonSetShowsItsButtonsAndReturnsWhatEachMeans(MessageBoxButtons eButtons, string sCaptions)
		{
			string sShown = null;
			UiTest.WhenShown(f => f.GetType().Name == "FrmMessageBox", f =>
			{
				// The buttons sit two container levels below the form, so the query flattens those
				// levels, keeps the visible buttons and sorts them left to right. For YesNoCancel
				// that gives "&Yes &No &Cancel", and clicking the last must return Cancel.
				Button[] aButtons = f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).SelectMany(c => c.Controls.OfType<Button>())
					.Where(b => b.Visible).OrderBy(b => b.Left).ToArray();
				sShown = string.Join(" ", aButtons.Select(b => b.Text));
				aButtons.Last().PerformClick();
			});
			DialogResult eResult = MessageBoxVision.Show("Text", "Caption", eButtons);
			Assert.Equal(sCaptions, sShown);
			Assert.Equal(sCaptions.Split(' ').Last().TrimStart('&'), eResult.ToString());
		}

		[Fact]
		public void TheIconAndTheHelpIconShowOnlyWhenAsked()
		{
			bool[] aShown = null;
			UiTest.WhenShown(f => f.GetType().Name == "FrmMessageBox", f =>
			{
				// PnlLeft and pboxHelp are private fields read by reflection. With an icon and a
				// help page both are expected visible; with MessageBoxIcon.None and no help page,
				// neither is.
				aShown = new[] { ((Control)UiTest.Field(f, "PnlLeft")).Visible, ((Control)UiTest.Field(f, "pboxHelp")).Visible };
				f.Close();
			});
			MessageBoxVision.Show("Text", "Caption", MessageBoxButtons.OK, MessageBoxIcon.Error, "Some.Help.Page");
			Assert.Equal(new[] { true, true }, aShown);

			UiTest.WhenShown(f => f.GetType().Name == "FrmMessageBox", f =>
			{
				aShown = new[] { ((Control)UiTest.Field(f, "PnlLeft")).Visible, ((Control)UiTest.Field(f, "pboxHelp")).Visible };
				f.Close();
			});
			MessageBoxVision.Show("Text", "Caption", MessageBoxButtons.OK, MessageBoxIcon.None);
			Assert.Equal(new[] { false, false }, aShown);
		}
	}
}
