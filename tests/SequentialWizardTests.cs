/*
 * Builds a three-page wizard from test subclasses that log each page and wizard callback, then
 * clicks its buttons through the control tree. The tests check the order of events, the parameters
 * pages share, which buttons are enabled, the step list, the more-info panel, and how finish and
 * cancel can be refused. Further tests cover the advanced panel's header, the error provider and
 * the transparent controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Vision.Forms.Controls;
using Vision.Forms.Wizard.SequentialWizard;
using Xunit;

namespace Vision.Forms.Tests
{
	public class SequentialWizardTests
	{
		/// <summary>
		/// A page whose flags decide whether next, finish or cancel validation refuses. Refusing
		/// next also sets an error on the page; accepting it stores the title's length under the
		/// title in the shared parameters.
		/// </summary>
		private class Page : CtrlSequentialWizardPageWelcome
		{
			public List<string> Log = new List<string>();
			public bool RefuseNext, RefuseFinish, RefuseCancel;

			public Page(string sTitle)
			{
				this.Title = sTitle;
				this.EnabledBack = this.EnabledNext = this.EnabledFinish = this.EnabledCancel = true;
			}

			/// <summary>
			/// Reads back the error the page set on itself through its error provider.
			/// </summary>
			public string Error
			{
				get { return this.ErrorProviderInfo.GetError(this); }
			}

			public override void OnLoadPage(object sender, EventArgs e) { this.Log.Add("Load"); }
			public override void OnShowPage(object sender, EventArgs e) { this.Log.Add("Show"); }
			public override void OnHidePage(object sender, EventArgs e) { this.Log.Add("Hide"); }
			public override void OnValidateFinish(object sender, CancelEventArgs e) { e.Cancel = this.RefuseFinish; }
			public override void OnValidateCancel(object sender, CancelEventArgs e) { e.Cancel = this.RefuseCancel; }

			public override void OnValidateNext(object sender, CancelEventArgs e)
			{
				e.Cancel = this.RefuseNext;
				if (this.RefuseNext)
					this.ErrorProviderInfo.SetError(this, "Fill it in");
				else
					this.CommonParameters[this.Title] = this.Title.Length;
			}
		}

		private class Wizard : HelpFormSequentialWizard
		{
			public List<string> Log = new List<string>();
			public Page[] Pages = { new Page("One"), new Page("Two"), new Page("Three") };
			public bool RefuseFinish;

			/// <summary>
			/// Links each page to its neighbours both ways before adding them to the container, so
			/// One leads to Two and Two to Three. The first page has no previous page and the last
			/// has no next page.
			/// </summary>
			public Wizard()
			{
				for (int i = 1; i < this.Pages.Length; i++)
				{
					this.Pages[i].PreviousPage = this.Pages[i - 1];
					this.Pages[i - 1].NextPage = this.Pages[i];
				}
				this.PagesContainer.Controls.AddRange(this.Pages);
			}

			protected override void OnNext() { this.Log.Add("Next"); }
			protected override void OnBack() { this.Log.Add("Back"); }
			protected override void OnFinish() { this.Log.Add("Finish"); }
			protected override void OnValidateFinish(CancelEventArgs e) { e.Cancel = this.RefuseFinish; }
			protected override void OnPageChanged(PageChangeEventArgs e) { this.Log.Add(e.CurrentPage.Title); }

			/// <summary>
			/// Finds a button by caption, such as "Next &gt;" or "&lt; Back", anywhere under the
			/// wizard and clicks it. A caption with no match makes Find return null and the call
			/// throw.
			/// </summary>
			public void Click(string sText)
			{
				UiTest.Find<ButtonX>(this, b => b.Text == sText).PerformClick();
			}

			public bool Enabled(string sText)
			{
				return UiTest.Find<ButtonX>(this, b => b.Text == sText).Enabled;
			}
		}

		/// <summary>
		/// Runs dSetUp before Show so that flags set there are in place when the first page loads.
		/// It then pumps messages once so the form finishes showing.
		/// </summary>
		private static Wizard Shown(Action<Wizard> dSetUp = null)
		{
			Wizard oWizard = new Wizard();
			if (dSetUp != null)
				dSetUp(oWizard);
			oWizard.Show();
			Application.DoEvents();
			return oWizard;
		}

		[Fact]
		public void TheWizardGoesThroughItsPagesSharingTheirParametersAndClosesOnFinish()
		{
			Wizard oWizard = new Wizard();
			// The clicks are queued before ShowDialog, which blocks. The page-change log records
			// "One" on showing, then each Next logs the new page's title before "Next". The wizard
			// log therefore reads One, Two, Next, Three, Next, Finish.
			UiTest.WhenShown(f => f == oWizard, f => { oWizard.Click("Next >"); oWizard.Click("Next >"); oWizard.Click("Finish"); });
			Assert.Equal(DialogResult.OK, oWizard.ShowDialog());
			Assert.Equal(new[] { "One", "Two", "Next", "Three", "Next", "Finish" }, oWizard.Log);
			// Only One and Two stored parameters, because next validation is not run on the last
			// page before Finish.
			Assert.Equal(new[] { "One", "Two" }, oWizard.PagesContainer.CommonParameters.Keys);
			oWizard.Dispose();
		}

		[Fact]
		public void APageRefusingNextStaysWithItsError()
		{
			using (Wizard oWizard = Shown())
			{
				oWizard.Pages[0].RefuseNext = true;
				oWizard.Click("Next >");
				Assert.Same(oWizard.Pages[0], oWizard.PagesContainer.CurrentPage);
				Assert.Equal("Fill it in", oWizard.Pages[0].Error);
				Assert.DoesNotContain("Next", oWizard.Log);
			}
		}

		[Fact]
		public void APageLoadsOnceThenShowsAndHidesAsItIsEnteredAndLeft()
		{
			using (Wizard oWizard = Shown())
			{
				oWizard.Click("Next >");
				oWizard.Click("< Back");
				oWizard.Click("Next >");
				// The first page loads, hides on Next, shows on Back and hides again on the second
				// Next. The second page gets Load on its first entry and Show only when entered
				// again.
				Assert.Equal(new[] { "Load", "Hide", "Show", "Hide" }, oWizard.Pages[0].Log);
				Assert.Equal(new[] { "Load", "Hide", "Show" }, oWizard.Pages[1].Log);
				Assert.Equal(new[] { "One", "Two", "Next", "One", "Back", "Two", "Next" }, oWizard.Log);
				Assert.Equal(1, oWizard.PagesContainer.CurrentPageIndex);
			}
		}

		[Fact]
		public void TheButtonsFollowTheFlagsOfThePageShownAlsoWhenItIsShownAgain()
		{
			using (Wizard oWizard = Shown(w => { w.Pages[0].EnabledFinish = false; w.Pages[1].EnabledNext = false; }))
			{
				oWizard.Click("Next >");
				// The second page turned Next off. Going back must restore the first page's Next
				// and keep its Finish off, so the buttons follow whichever page is shown.
				Assert.False(oWizard.Enabled("Next >"));
				oWizard.Click("< Back");
				Assert.True(oWizard.Enabled("Next >"));
				Assert.False(oWizard.Enabled("Finish"));
			}
		}

		[Fact]
		public void TheStepsListTheFirstTitleOfEachLinkedPage()
		{
			using (Wizard oWizard = Shown())
			{
				// The rename happens after the pages are built, and the steps are expected to keep
				// "Two".
				oWizard.Pages[1].Title = "Two, renamed";
				oWizard.ShowSteps = true;
				oWizard.Click("Next >");
				ItemPanel oSteps = (ItemPanel)UiTest.Field(oWizard.PagesContainer, "uiPnlItemSteps");
				Assert.Equal(new[] { "One", "Two", "Three" }, oSteps.Items.Select(i => i.Text));
				Assert.True(oSteps.Visible);
				oWizard.ShowSteps = false;
				Assert.False(oSteps.Visible);
			}
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void FinishRefusedByThePageOrTheFormKeepsTheWizardOpen(bool bPage)
		{
			using (Wizard oWizard = Shown())
			{
				oWizard.Pages[0].RefuseFinish = bPage;
				// In each case exactly one of the page and the form refuses finish. Either one
				// alone keeps the wizard open, and OnFinish is not called.
				oWizard.RefuseFinish = !bPage;
				oWizard.Click("Finish");
				Assert.True(oWizard.Visible);
				Assert.DoesNotContain("Finish", oWizard.Log);
			}
		}

		[Theory]
		[InlineData("&No", false, true)]
		[InlineData("&Yes", true, true)]
		[InlineData("&Yes", false, false)]
		public void EscapeAsksAndCancelsUnlessTheAnswerOrThePageRefuses(string sAnswer, bool bRefuse, bool bOpen)
		{
			using (Wizard oWizard = Shown())
			{
				oWizard.Pages[0].RefuseCancel = bRefuse;
				// Cancel asks for confirmation in a message box. Only Yes, with a page that does
				// not refuse, closes the wizard with DialogResult.Cancel; otherwise DialogResult
				// stays None.
				UiTest.ClickWhenShown("FrmMessageBox", sAnswer);
				((Button)oWizard.CancelButton).PerformClick();
				Application.DoEvents();
				Assert.Equal(bOpen, oWizard.Visible);
				Assert.Equal(bOpen ? DialogResult.None : DialogResult.Cancel, oWizard.DialogResult);
			}
		}

		[Fact]
		public void TheMoreInfoPanelShowsOnlyForAPageThatFillsItAndExpandsToItsText()
		{
			// Only the second page fills its more-info text, so the panel is hidden on the first
			// page. When expanded, its caption is expected to be that text.
			using (Wizard oWizard = Shown(w => w.Pages[1].PanelMoreInfo.Text = "About two"))
			{
				Assert.False(oWizard.MoreInfo.Visible);
				oWizard.Click("Next >");
				Assert.True(oWizard.MoreInfo.Visible);
				oWizard.MoreInfo.ToggleCollapse();
				Assert.Equal("About two", oWizard.MoreInfo.Caption);
				oWizard.MoreInfo.ToggleCollapse();
				oWizard.Click("< Back");
				Assert.False(oWizard.MoreInfo.Visible);
			}
		}

		[Fact]
		public void TheAdvancedPanelHeaderReadsAdvancedWhenCollapsedAndHideWhenExpanded()
		{
			using (Form oForm = new Form())
			{
				CtrlAdvancedPanel oPanel = new CtrlAdvancedPanel();
				oForm.Controls.Add(oPanel);
				oForm.Show();
				Assert.Equal("Hide", oPanel.Text);
				oPanel.Expanded = false;
				Assert.Equal("Advanced", oPanel.Text);
				oPanel.AdvancedText = "More";
				Assert.Equal("More", oPanel.Text);
			}
		}

		[Theory]
		[InlineData(EErrorProviderAlert.Ballon)]
		[InlineData(EErrorProviderAlert.Blink)]
		public void TheErrorProviderShowsTheErrorAgainstTheControl(EErrorProviderAlert eMode)
		{
			using (TextBox oText = new TextBox())
			using (CtrlErrorProviderInfo oErrors = new CtrlErrorProviderInfo())
			{
				oErrors.AlertMode = eMode;
				oErrors.SetError(oText, "Required");
				Assert.Equal("Required", oErrors.GetError(oText));
				oErrors.SetError(oText, "");
				Assert.Equal("", oErrors.GetError(oText));
			}
		}

		[Fact]
		public void TransparentControlsLeaveTheirParentVisible()
		{
			using (Form oForm = new Form())
			{
				oForm.BackColor = Color.Red;
				CTransparentPanelEx oPanel = new CTransparentPanelEx();
				CtrlTransparentControl oControl = new CtrlTransparentControl();
				oForm.Controls.Add(oPanel);
				oForm.Controls.Add(oControl);
				oForm.Show();
				// The panel is expected to show the form's red at its centre pixel. The control is
				// expected to draw a fully transparent centre pixel, with alpha 0.
				Assert.Equal(Color.Red.ToArgb(), Pixel(oPanel).ToArgb());
				Assert.Equal(0, Pixel(oControl).A);
			}
		}

		private static Color Pixel(Control oControl)
		{
			using (Bitmap oImage = new Bitmap(oControl.Width, oControl.Height))
			{
				oControl.DrawToBitmap(oImage, new Rectangle(Point.Empty, oImage.Size));
				return oImage.GetPixel(oImage.Width / 2, oImage.Height / 2);
			}
		}
	}
}
