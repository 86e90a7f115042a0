/*
 * Runs background work through ExecutionManager and checks what the user sees on a
 * ProgressStatusView. That covers the bar's value, message and log boxes, where the bar sits, the
 * wait cursor and disabled control box during a run, and the messages shown afterwards. Each work
 * delegate reports through IProgressStatus on the worker thread, and WaitFor pumps messages so
 * that updates and the finish delegate reach the test thread. Further tests check the adapter's
 * combined message and the observable's throttled notifications.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BizAgi.Commons.ProgressStatus;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Vision.Forms.ProgressStatus;
using Xunit;

namespace Vision.Forms.Tests
{
	public class ProgressStatusTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test runs with the context set here.
		/// </summary>
		public ProgressStatusTests()
		{
			// What Application.Run gives a calling program: worker events come back on this thread.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}

		private static Form ShownForm()
		{
			Form oForm = new Form();
			oForm.ClientSize = new Size(600, 400);
			oForm.Show();
			return oForm;
		}

		/// <summary>
		/// Reads a private field of the bar by name, such as the inner progress bar or label, and
		/// casts it to T. A name with no such field makes Field throw.
		/// </summary>
		private static T Part<T>(CtrlProgressBar oBar, string sName)
		{
			return (T)UiTest.Field(oBar, sName);
		}

		[Fact]
		public void ARunShowsTheReportedProgressAndHandsTheResultToTheFinishDelegate()
		{
			using (Form oForm = ShownForm())
			{
				ManualResetEvent oSeen = new ManualResetEvent(false);
				ProgressStatusView oView = ProgressStatusView.CreateCenteredProgressStatus(oForm);
				int iResult = 0;
				ExecutionManagerCompletedResult oDone = null;
				// The work sets its values and then blocks on oSeen, which holds the run open so
				// the test can inspect the bar midway. The argument 21 comes back doubled as 42 to
				// the finish delegate.
				ExecutionManager<int, int> oManager = new ExecutionManager<int, int>(delegate(int iArgument, IProgressStatus oStatus)
				{
					oStatus.MaximumValue = 10;
					oStatus.CurrentValue = 4;
					oStatus.CurrentMessage = "Copying";
					oStatus.IsBoardLogActive = true;
					oStatus.AddBoardLogResume("one");
					oStatus.AddBoardLogDetail("two");
					oStatus.IsInitialized = true;
					oSeen.WaitOne(5000);
					return iArgument * 2;
				}, delegate(int iCustom, ExecutionManagerCompletedResult oResult) { iResult = iCustom; oDone = oResult; }, oView);
				CtrlProgressBar oBar = oView.ProgressBarControl;

				oManager.RunWorkerAsync(21);
				// RunWorkerAsync returns at once here, before the finish delegate runs. By then
				// the form already shows the wait cursor and has its control box turned off.
				Assert.Null(oDone);
				Assert.Equal(Cursors.WaitCursor, oForm.Cursor);
				Assert.False(oForm.ControlBox);
				// WaitFor pumps messages until the worker's updates reach the bar. The expected
				// centred Left of 100 is (600 - 400) / 2, for a 400-wide bar in the 600-wide
				// client.
				Assert.True(UiTest.WaitFor(() => Part<ProgressBarX>(oBar, "ultraProgressBar").Value == 4));
				Assert.Equal(eProgressItemType.Standard, Part<ProgressBarX>(oBar, "ultraProgressBar").ProgressType);
				Assert.Equal("Copying", Part<LabelX>(oBar, "ultraLabel").Text);
				Assert.Equal("one", Part<Control>(oBar, "TxtBoardResume").Text.Trim());
				Assert.Equal("two", Part<Control>(oBar, "TxtBoardDetail").Text.Trim());
				// Centred; the form's client height changes under Mono once ControlBox is off, so only Left is checked.
				Assert.Equal(new Rectangle(100, 0, 400, 266), new Rectangle(oBar.Left, 0, oBar.Width, oBar.Height));
				// Releasing the worker lets the run end. Afterwards the cursor and control box are
				// expected back and the bar removed from the form.
				oSeen.Set();

				Assert.True(UiTest.WaitFor(() => oDone != null));
				Assert.True(oDone.Success);
				Assert.Equal(42, iResult);
				Assert.Same(oDone, oManager.Result);
				Assert.Equal(Cursors.Default, oForm.Cursor);
				Assert.True(oForm.ControlBox);
				Assert.Null(oBar.Parent);
			}
		}

		[Theory]
		[InlineData("centred")]
		[InlineData("fitted")]
		[InlineData("placed")]
		public void TheBarAppearsWhereTheViewPutsItWhileTheWorkRuns(string sPlace)
		{
			using (Form oForm = ShownForm())
			{
				Panel oPanel = new Panel();
				oPanel.SetBounds(10, 20, 300, 150);
				oForm.Controls.Add(oPanel);
				CtrlProgressBar oPlaced = new CtrlProgressBar();
				oForm.Controls.Add(oPlaced);
				// The three factories place the bar centred on the form, filling oPanel, or as the
				// bar already added to the form. The fitted case expects the panel's full 300 by
				// 150 area at (0,0); the others expect a 400-wide bar at Left 100.
				ProgressStatusView oView = sPlace == "centred" ? ProgressStatusView.CreateCenteredProgressStatus(oForm)
					: sPlace == "fitted" ? ProgressStatusView.CreateFitInControlProgressStatus(oForm, oPanel)
					: ProgressStatusView.CreateCustomProgressStatus(oPlaced);
				ManualResetEvent oSeen = new ManualResetEvent(false);
				bool bDone = false;
				ExecutionManager oManager = new ExecutionManager(delegate(IProgressStatus oStatus)
				{
					oStatus.CurrentMessage = "Working";
					oStatus.IsInitialized = true;
					oSeen.WaitOne(5000);
				}, delegate { bDone = true; }, oView);
				CtrlProgressBar oBar = oView.ProgressBarControl;

				oManager.RunWorkerAsync();
				Assert.True(UiTest.WaitFor(() => Part<LabelX>(oBar, "ultraLabel").Text == "Working"));
				Assert.True(oBar.Visible);
				Assert.Equal(sPlace == "placed", oBar == oPlaced);
				if (sPlace == "fitted")
				{
					Assert.Same(oPanel, oBar.Parent);
					Assert.Equal(new Rectangle(0, 0, 300, 150), oBar.Bounds);
				}
				else
				{
					Assert.Same(oForm, oBar.Parent);
					Assert.Equal(new Rectangle(100, 0, 400, 76), new Rectangle(oBar.Left, 0, oBar.Width, oBar.Height));
				}
				oSeen.Set();
				Assert.True(UiTest.WaitFor(() => bDone));
				// After the finish delegate has run, the bar is expected hidden in all three
				// placements.
				Assert.False(oBar.Visible);
			}
		}

		private string m_sMessage;

		/// <summary>
		/// Queues a click on OK for the next message box and keeps its text in m_sMessage. A test
		/// can then check the message shown after a run.
		/// </summary>
		private void AnswerMessageBox()
		{
			UiTest.WhenShown(f => f.GetType().Name == "FrmMessageBox", delegate(Form f)
			{
				m_sMessage = ((Control)UiTest.Field(f, "LblText")).Text;
				UiTest.Find<Button>(f, b => b.Visible && b.Text == "&OK").PerformClick();
			});
		}

		[Fact]
		public void TheModalDialogLoopsAndRunWorkerAsyncReturnsAfterTheRunAndItsSuccessMessage()
		{
			using (Form oForm = ShownForm())
			{
				// The modal view shows a progress dialog; the handler below records its owner to
				// check that it is the form given here.
				ProgressStatusView oView = ProgressStatusView.CreateModalProgressStatus(oForm);
				Form oDialog = null;
				UiTest.WhenShown(f => f is FrmProgressBar, f => oDialog = f.Owner);
				AnswerMessageBox();
				ExecutionManagerCompletedResult oDone = null;
				ExecutionManager oManager = new ExecutionManager(delegate(IProgressStatus oStatus)
				{
					oStatus.CurrentMessage = "Waiting";
					Thread.Sleep(600);
				}, delegate(ExecutionManagerCompletedResult oResult) { oDone = oResult; }, oView);

				// With the modal view, RunWorkerAsync blocks until the run and the success message
				// it asks for are over. That is why oDone is already set without WaitFor.
				oManager.RunWorkerAsync(EMessagesToShow.SuccessMessage | EMessagesToShow.ErrorMessage, true);
				Assert.True(oDone.Success);
				Assert.Same(oForm, oDialog);
				// This work never sets MaximumValue or IsInitialized, and the bar is expected in
				// marquee mode.
				Assert.Equal(eProgressItemType.Marquee, Part<ProgressBarX>(oView.ProgressBarControl, "ultraProgressBar").ProgressType);
				Assert.Equal("Waiting", Part<LabelX>(oView.ProgressBarControl, "ultraLabel").Text);
				Assert.Equal("Process terminated successfully.", m_sMessage);
			}
		}

		[Fact]
		public void AWorkThatThrowsFinishesWithoutSuccessAndShowsItsErrorWhenAsked()
		{
			using (Form oForm = ShownForm())
			{
				AnswerMessageBox();
				InvalidOperationException oError = new InvalidOperationException("Disk full");
				ExecutionManagerCompletedResult oDone = null;
				// The work throws at once. The test expects the same exception object on the
				// result and its message appended to the error text.
				ExecutionManager<string> oManager = new ExecutionManager<string>(delegate(string sFile, IProgressStatus oStatus) { throw oError; },
					delegate(ExecutionManagerCompletedResult oResult) { oDone = oResult; }, ProgressStatusView.CreateCenteredProgressStatus(oForm));

				oManager.RunWorkerAsync("a.txt", EMessagesToShow.ErrorMessage);
				Assert.True(UiTest.WaitFor(() => oDone != null));
				Assert.False(oDone.Success);
				Assert.Same(oError, oDone.ExecptionError);
				Assert.Equal("Error ocurred. Disk full", m_sMessage);
			}
		}

		[Theory]
		[InlineData("Copying", "File 2", "Copying\nFile 2")]
		[InlineData("Copying", "", "Copying")]
		[InlineData("", "File 2", "File 2")]
		public void TheFullMessageIsTheMainMessageAndTheSubMessageBelowIt(string sMessage, string sSubMessage, string sFull)
		{
			// The full message joins the two parts with a new line, and an empty part is left out
			// along with the separator. So "" and "File 2" give just "File 2".
			ProgressStatusAdapter oStatus = new ProgressStatusAdapter();
			oStatus.CurrentMessage = sMessage;
			oStatus.CurrentSubMessage = sSubMessage;
			Assert.Equal(sFull.Replace("\n", Environment.NewLine), oStatus.GetFullCurrentMessage());
		}

		private class CCounter : BizAgi.Commons.Patterns.IObserver<ProgressStatusObservable>
		{
			public int iCount;
			public void OnNext(ProgressStatusObservable value) { iCount++; }
			public void OnCompleted() { }
			public void OnError(Exception error) { }
		}

		[Fact]
		public void TheModelNotifiesAtMostOncePerIntervalWhileEnabledAndSubscribed()
		{
			// Notifications need both IsNotifyEnabled and a subscriber, and within NotifyInterval
			// only the first change notifies. Of the three changes made together only one counts;
			// a change 350 ms later, past the 300 ms interval, counts again.
			ProgressStatusObservable oStatus = new ProgressStatusObservable();
			oStatus.NotifyInterval = TimeSpan.FromMilliseconds(300);
			CCounter oCounter = new CCounter();
			IDisposable oSubscription = oStatus.Subscribe(oCounter);
			oStatus.CurrentValue = 1;
			Assert.Equal(0, oCounter.iCount);

			oStatus.IsNotifyEnabled = true;
			oStatus.CurrentValue = 2;
			oStatus.CurrentMessage = "Copying";
			oStatus.AddBoardLogDetail("one");
			Assert.Equal(1, oCounter.iCount);
			Thread.Sleep(350);
			oStatus.CurrentValue = 3;
			Assert.Equal(2, oCounter.iCount);

			// Once the subscription is disposed, a change past the interval no longer reaches the
			// counter, so the count stays at 2.
			oSubscription.Dispose();
			Thread.Sleep(350);
			oStatus.CurrentValue = 4;
			Assert.Equal(2, oCounter.iCount);
		}
	}
}
