/*
 * Exercises the wizard form end to end by driving a small test controller through its buttons and
 * controller calls. The Controller builds three Page views, each of which creates its own Step;
 * the steps are chained First, Second, Third through their Next fields. Pages and the controller
 * log into the shared Controller.Log, and each page copies its title into the shared Model. Tests
 * open a HelpFormWizard, press buttons found by their captions, answer message boxes through
 * Answer, and check the current page, the log, the model and the form's DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Vision.Forms.Controls;
using Vision.Forms.Wizard;
using Vision.Forms.Wizard.Controller;
using Vision.Forms.Wizard.View;
using Xunit;

namespace Vision.Forms.Tests
{
	public class WizardTests
	{
		public class Model : IModel
		{
			/// <summary>
			/// Holds page titles in the order SetResponseToModel ran, so a test can see which pages
			/// were accepted and in what order.
			/// </summary>
			public List<string> Copied = new List<string>();
		}

		public class Facade : IBusinessFacade
		{
			/// <summary>
			/// A non-null value makes every Step.ValidateNext refuse and become the reason shown;
			/// null lets steps pass.
			/// </summary>
			public string Refusal;
		}

		/// <summary>
		/// A calling program's controller over three pages, each going on to the next.
		/// </summary>
		public class Controller : WizardControllerComplex<HelpFormWizard>
		{
			public Model Model = new Model();
			public Facade Facade = new Facade();
			public List<string> Log = new List<string>();
			public Page[] Pages;
			/// <summary>
			/// Runs inside OnFinish; the default does nothing, and tests replace it to report
			/// progress, add summary lines or block.
			/// </summary>
			public Action Work = delegate { };

			public Controller()
			{
				// Third keeps a null Step.Next and shows Finish instead of Next.
				Pages = new[] { new Page(this, "First"), new Page(this, "Second"), new Page(this, "Third") };
				Pages[0].Step.Next = Pages[1];
				Pages[1].Step.Next = Pages[2];
				Pages[2].VisibledNext = false;
				Pages[2].EnabledFinish = true;
			}

			public override IWizardStepView GetFirstStepView()
			{
				return Pages[0];
			}

			public override void OnFinish()
			{
				Log.Add("finish");
				Work();
			}

			public override void OnCancel()
			{
				Log.Add("controller cancel");
				// Logged before the base call, so the tests can expect "page cancel" followed by
				// "controller cancel".
				base.OnCancel();
			}
		}

		public class Step : WizardStepControllerAdapter<Controller, Model, Facade>, IWizardStepController<Model, Facade>
		{
			public Page Next;

			public Step(Controller oController)
				: base(oController, oController.Model, oController.Facade)
			{
			}

			public override IWizardStepView GetNextStepView()
			{
				return Next;
			}

			public override bool ValidateNext(out string reason)
			{
				// Checked after the page's own ValidateNext and its copy into the model, which is
				// why a facade refusal still leaves one title in Model.Copied.
				reason = BusinessFacade.Refusal;
				return reason == null;
			}
		}

		public class Page : CtrlWizardPageComplexAdapter<Model, Facade>, IWizardStepViewComplex<Model, Facade>
		{
			public string Refusal;
			private Controller m_oController;

			public Page(Controller oController, string sTitle)
				: base(new Step(oController), oController.Model, oController.Facade)
			{
				m_oController = oController;
				Title = sTitle;
				EnabledCancel = true;
			}

			public Step Step
			{
				get { return (Step)StepController; }
			}

			public void OnLoadPage()
			{
			}

			public void SetResponseToModel()
			{
				// Called as the wizard leaves the page forward or finishes, so Copied ends as
				// First, Second, Third after a full run.
				Model.Copied.Add(Title);
			}

			public override bool ValidateNext(out string reason)
			{
				reason = Refusal;
				return reason == null;
			}

			public override void OnCancel()
			{
				m_oController.Log.Add("page cancel");
			}
		}

		/// <summary>
		/// Text of the last message box answered by Answer; xUnit builds a new test-class instance
		/// per test, so it starts null in each test.
		/// </summary>
		private string m_sAsked;

		private static HelpFormWizard Open(Controller oController)
		{
			HelpFormWizard oForm = new HelpFormWizard(oController);
			oForm.Show();
			return oForm;
		}

		private static Button Btn(Form oForm, string sText)
		{
			// Matches the exact caption, mnemonic ampersand included, as "&OK" and "&Yes" show.
			return UiTest.Find<Button>(oForm, b => b.Text == sText);
		}

		private static string Text(Control oPage, string sField)
		{
			// Reads a named field of the page or form through UiTest.Field and returns the text of
			// that control.
			return ((Control)UiTest.Field(oPage, sField)).Text;
		}

		/// <summary>
		/// Answers the next message box with sButton and keeps its text.
		/// </summary>
		private void Answer(string sButton)
		{
			// Registered before the click that shows the box, so the handler is in place when the
			// box appears.
			UiTest.WhenShown(f => f.GetType().Name == "FrmMessageBox", f =>
			{
				m_sAsked = Text(f, "LblText");
				Btn(f, sButton).PerformClick();
			});
		}

		[Fact]
		public void NextCopiesEachPageIntoTheModelAndFinishRunsTheControllerAndClosesWithOk()
		{
			Controller oController = new Controller();
			HelpFormWizard oForm = Open(oController);
			Assert.Same(oController.Pages[0], oForm.WizardControl.CurrentStepPage);
			Assert.False(Btn(oForm, "< Back").Visible);
			Btn(oForm, "Next >").PerformClick();
			Btn(oForm, "Next >").PerformClick();
			Assert.Same(oController.Pages[2], oForm.WizardControl.CurrentStepPage);
			Assert.True(Btn(oForm, "< Back").Visible);
			Assert.False(Btn(oForm, "Next >").Visible);

			Btn(oForm, "Finish").PerformClick();
			// Finish copies the last page as well, giving three titles for two Next clicks.
			Assert.Equal(new[] { "First", "Second", "Third" }, oController.Model.Copied);
			Assert.Equal(new[] { "finish" }, oController.Log);
			Assert.True(oForm.IsDisposed);
			// A normal finish, with no finish viewer or summary page, closes the form with OK.
			Assert.Equal(DialogResult.OK, oForm.DialogResult);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void ARefusedNextStaysOnThePageAndShowsTheReason(bool bPageRefuses)
		{
			Controller oController = new Controller();
			HelpFormWizard oForm = Open(oController);
			if (bPageRefuses)
				oController.Pages[0].Refusal = "Enter a name";
			else
				oController.Facade.Refusal = "Enter a name";
			Answer("&OK");
			Btn(oForm, "Next >").PerformClick();
			// The refusal text from either source is what the message box shows.
			Assert.Equal("Enter a name", m_sAsked);
			Assert.Same(oController.Pages[0], oForm.WizardControl.CurrentStepPage);
			// The page is copied into the model only after its own check passed.
			Assert.Equal(bPageRefuses ? 0 : 1, oController.Model.Copied.Count);
			oForm.Close();
		}

		[Fact]
		public void BackReturnsAlongTheVisitedPages()
		{
			Controller oController = new Controller();
			// First is chained straight to Third, so Back must follow the pages actually visited
			// rather than the chain.
			oController.Pages[0].Step.Next = oController.Pages[2];
			HelpFormWizard oForm = Open(oController);
			oController.DoNext();
			oController.DoBack();
			Assert.Same(oController.Pages[0], oForm.WizardControl.CurrentStepPage);

			oController.Pages[0].Step.Next = oController.Pages[1];
			oController.DoNext();
			oController.DoNext();
			oController.DoBack();
			Assert.Same(oController.Pages[1], oForm.WizardControl.CurrentStepPage);
			oController.DoBack();
			Assert.Same(oController.Pages[0], oForm.WizardControl.CurrentStepPage);
			oForm.Close();
		}

		[Fact]
		public void CancelCallsThePageThenTheControllerAndClosesWithCancel()
		{
			Controller oController = new Controller();
			HelpFormWizard oForm = Open(oController);
			Btn(oForm, "Cancel").PerformClick();
			// The page's OnCancel runs before the controller's.
			Assert.Equal(new[] { "page cancel", "controller cancel" }, oController.Log);
			Assert.True(oForm.IsDisposed);
			Assert.Equal(DialogResult.Cancel, oForm.DialogResult);
		}

		[Fact]
		public void CancelWithItsQuestionAsksOnceAndYesClosesWithCancel()
		{
			Controller oController = new Controller();
			HelpFormWizard oForm = Open(oController);
			oForm.WizardControl.ShowCancelMessage = true;
			oForm.WizardControl.CancelMessage = "Leave the wizard?";
			// Answers every question Yes, so that a second one cannot hang the test.
			int iAsked = 0;
			// A WinForms timer ticks on the UI thread through the message loop, which keeps
			// running while the message box is open, so its handler can press Yes.
			System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();
			oTimer.Interval = 50;
			oTimer.Tick += delegate
			{
				Form oBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "FrmMessageBox");
				if (oBox != null)
				{
					iAsked++;
					Btn(oBox, "&Yes").PerformClick();
				}
			};
			oTimer.Start();
			Btn(oForm, "Cancel").PerformClick();
			// Disposed right after the click so no later tick can press a button in another test.
			oTimer.Dispose();
			Assert.Equal(1, iAsked);
			Assert.Equal(new[] { "page cancel", "controller cancel" }, oController.Log);
			Assert.True(oForm.IsDisposed);
			Assert.Equal(DialogResult.Cancel, oForm.DialogResult);
		}

		[Fact]
		public void CancelIsRefusedWhenItsQuestionIsDeclinedAndWhileDisabled()
		{
			Controller oController = new Controller();
			HelpFormWizard oForm = Open(oController);
			oForm.WizardControl.ShowCancelMessage = true;
			oForm.WizardControl.CancelMessage = "Leave the wizard?";
			Answer("&No");
			Btn(oForm, "Cancel").PerformClick();
			Assert.Equal("Leave the wizard?", m_sAsked);
			// Answering No leaves both OnCancel methods uncalled and the form open.
			Assert.Empty(oController.Log);
			Assert.False(oForm.IsDisposed);

			oForm.WizardControl.ShowCancelMessage = false;
			oController.Pages[0].EnabledCancel = false;
			// Cancel is hidden once the current page disables it.
			Assert.False(Btn(oForm, "Cancel").Visible);
			oForm.Close();
			// Close is refused as well while the page disables cancel.
			Assert.False(oForm.IsDisposed);
			// ESC, confirmed.
			Answer("&Yes");
			Btn(oForm, "CancelButton").PerformClick();
			// Even a Yes answer does not close the form while cancel is disabled.
			Assert.False(oForm.IsDisposed);

			oController.Pages[0].EnabledCancel = true;
			oForm.Close();
			// With cancel enabled again and no question, Close goes through.
			Assert.True(oForm.IsDisposed);
		}

		[Theory]
		[InlineData("&No", false)]
		[InlineData("&Yes", true)]
		public void FinishAsksTheFinalMessageAndFinishesOnlyOnYes(string sAnswer, bool bFinished)
		{
			Controller oController = new Controller();
			HelpFormWizard oForm = Open(oController);
			oForm.WizardControl.ShowFinalMessage = true;
			oForm.WizardControl.FinalMessage = "Send the order?";
			oController.DoNext();
			oController.DoNext();
			Answer(sAnswer);
			Btn(oForm, "Finish").PerformClick();
			Assert.Equal("Send the order?", m_sAsked);
			// On No, OnFinish is not called and the form stays open; on Yes, both happen.
			Assert.Equal(bFinished, oController.Log.Contains("finish"));
			Assert.Equal(bFinished, oForm.IsDisposed);
			oForm.Close();
		}

		[Fact]
		public void TheMoreInfoPanelsControlsCanBeUsed()
		{
			// Checks that controls placed in PanelMoreInfo of both page types remain enabled.
			TextBox txtNote = new TextBox(), txtSequentialNote = new TextBox();
			new CtrlWizardPage().PanelMoreInfo.Controls.Add(txtNote);
			new Vision.Forms.Wizard.SequentialWizard.CtrlSequentialWizardPage().PanelMoreInfo.Controls.Add(txtSequentialNote);
			Assert.True(txtNote.Enabled);
			Assert.True(txtSequentialNote.Enabled);
		}

		[Theory]
		[InlineData(true, false)]
		[InlineData(true, true)]
		[InlineData(false, false)]
		public void TheFinishViewerShowsTheWorksProgressThenOffersCloseAndTheSummary(bool bSummary, bool bSummaryFirst)
		{
			Controller oController = new Controller();
			// UseSummaryPage is set both before and after UseFinishViewer, so the case (false,
			// true) shows that only the last value decides whether Summary is offered.
			oController.UseSummaryPage = bSummaryFirst;
			oController.UseFinishViewer = true;
			oController.UseSummaryPage = bSummary;
			ManualResetEvent oGo = new ManualResetEvent(false);
			oController.Work = delegate
			{
				oController.ReportProgress(40, "Copying", "file 2", "a.txt", "2 of 5");
				oController.AddSummaryMessage("5 files copied", MessageBoxIcon.Information);
				// Blocks the work until the test has checked the progress page, so DoFinish has to
				// return while the work is still running.
				oGo.WaitOne();
			};
			HelpFormWizard oForm = Open(oController);
			oController.DoNext();
			oController.DoNext();
			oController.DoFinish();
			CtrlProgressShower oShower = Assert.IsType<CtrlProgressShower>(oForm.WizardControl.CurrentStepPage);
			Assert.False(Btn(oForm, "Close").Visible);
			// The label shows the first two progress texts joined by "\n"; WaitFor polls because
			// the work reports progress asynchronously.
			Assert.True(UiTest.WaitFor(() => Text(oShower, "ultraLabel") == "Copying\nfile 2"));
			Assert.Equal(40, ((ProgressBar)UiTest.Field(oShower, "ultraProgressBar")).Value);
			Assert.Equal("a.txt", Text(oShower, "TxtBoardDetail"));
			Assert.True(((Control)UiTest.Field(oShower, "PnlOtherMessage")).Visible);

			oGo.Set();
			// Close only appears after the work ends, which oGo.Set allows.
			Assert.True(UiTest.WaitFor(() => Btn(oForm, "Close").Visible));
			Assert.Equal(bSummary, Btn(oForm, "Summary").Visible);
			if (bSummary)
			{
				Btn(oForm, "Summary").PerformClick();
				Assert.Equal("5 files copied", Text(oForm.WizardControl.CurrentStepPage, "uiTxtSummary"));
			}
			Btn(oForm, "Close").PerformClick();
			Assert.True(oForm.IsDisposed);
			Assert.Equal(DialogResult.OK, oForm.DialogResult);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void TheSummaryPageShowsTheLinesAfterFinishAndCloseClosesOrRestartsEmpty(bool bGoToFirst)
		{
			Controller oController = new Controller();
			oController.UseSummaryPage = true;
			oController.UseFinishViewer = false;
			// When true, Close returns to the first page instead of closing the form.
			oController.GoToFirst = bGoToFirst;
			int iRun = 0;
			oController.Work = delegate
			{
				iRun++;
				oController.AddSummaryMessage("Run " + iRun, MessageBoxIcon.Information);
				oController.AddSummaryMessage("Done", MessageBoxIcon.Information);
			};
			HelpFormWizard oForm = Open(oController);
			oController.DoNext();
			oController.DoNext();
			Btn(oForm, "Finish").PerformClick();
			Assert.IsType<CtrlResultSummaryPageDefault>(oForm.WizardControl.CurrentStepPage);
			// Summary lines are joined with "\r\n" in the order they were added.
			Assert.Equal("Run 1\r\nDone", Text(oForm.WizardControl.CurrentStepPage, "uiTxtSummary"));
			Btn(oForm, "Close").PerformClick();
			Assert.Equal(!bGoToFirst, oForm.IsDisposed);
			if (bGoToFirst)
			{
				Assert.Same(oController.Pages[0], oForm.WizardControl.CurrentStepPage);
				oController.DoNext();
				oController.DoNext();
				oController.DoFinish();
				// The second run shows only "Run 2" and "Done", so the summary starts empty after
				// going back to the first page.
				Assert.Equal("Run 2\r\nDone", Text(oForm.WizardControl.CurrentStepPage, "uiTxtSummary"));
				oController.DoClose();
				Assert.True(oForm.IsDisposed);
			}
		}
	}
}
