/*
 * Tests the container windows that host HelpForms as tabs. ShowInContainer groups forms under a
 * key that is also the window's title, and a repeated id reselects the existing tab. The Save menu
 * item follows whether the selected tab has a save handler, and closing the last tab closes the
 * window. Container finds a window by type name and title among Application.OpenForms, and private
 * members are reached by field name through UiTest.Field. Further tests cover a container
 * requested from a worker thread and the shared container of CFormContainerManager.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace Vision.Forms.Tests
{
	public class FormContainerTests
	{
		private static HelpForm NewForm(string sText)
		{
			HelpForm oForm = new HelpForm();
			oForm.Text = sText;
			return oForm;
		}

		private static Form Container(string sKey)
		{
			// Disposed windows are skipped, so a closed container with the same title is not found
			// again.
			return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FrmFormContainer" && f.Text == sKey && !f.IsDisposed);
		}

		private static UltraTabControl Tabs(Form oContainer)
		{
			return UiTest.Find<UltraTabControl>(oContainer, t => true);
		}

		private static bool SaveEnabled(Form oContainer)
		{
			object oMenu = UiTest.Field(UiTest.Field(oContainer, "CtrlTabContainer"), "m_oTabContextMenu");
			return ((ContextMenuStrip)UiTest.Field(oMenu, "m_oMenu")).Items["CK_Save"].Enabled;
		}

		[Fact]
		public void FormsOpenAsTabsOfTheKeysWindowAndARepeatedIdReselectsItsTab()
		{
			NewForm("Customer 1").ShowInContainer("Customers", "1");
			NewForm("Customer 2").ShowInContainer("Customers", "2");
			Form oContainer = Container("Customers");
			UltraTabControl oTabs = Tabs(oContainer);
			Assert.Equal(new[] { "Customer 1", "Customer 2" }, oTabs.Tabs.Select(t => t.Text));
			Assert.Equal("Customer 2", oTabs.SelectedTab.Text);

			HelpForm oAgain = NewForm("Customer 1 again");
			// Id 1 is already open, so no tab is added and the first tab is reselected; the new
			// form is not hosted and the test disposes it.
			oAgain.ShowInContainer("Customers", "1");
			Assert.Equal(2, oTabs.Tabs.Count);
			Assert.Equal("Customer 1", oTabs.SelectedTab.Text);
			oAgain.Dispose();
			oContainer.Close();
		}

		[Fact]
		public void SaveIsEnabledOnlyForATabWithASaveHandler()
		{
			HelpForm oSaved = NewForm("With save");
			oSaved.ShowInContainer("Save rule", "1", delegate { }, null);
			NewForm("Without save").ShowInContainer("Save rule", "2");
			Form oContainer = Container("Save rule");
			// The second tab, which has no save handler, is the one selected after opening.
			Assert.False(SaveEnabled(oContainer));
			Tabs(oContainer).SelectedTab = Tabs(oContainer).Tabs[0];
			Assert.True(SaveEnabled(oContainer));
			oContainer.Close();
		}

		[Fact]
		public void TheCloseHandlerRunsBeforeDisposalAndTheWindowClosesWithItsLastTab()
		{
			HelpForm oForm = NewForm("Invoice");
			bool bDisposedInHandler = true;
			// Records whether the form was already disposed when its close handler ran.
			oForm.ShowInContainer("Close rule", "1", null, delegate(object sender, EventArgs e) { bDisposedInHandler = ((Form)sender).IsDisposed; });
			Form oContainer = Container("Close rule");
			oForm.Close();
			Assert.False(bDisposedInHandler);
			Assert.True(oForm.IsDisposed);
			// Closing the only tab is expected to close the container as well.
			Assert.True(oContainer.IsDisposed);

			NewForm("Invoice").ShowInContainer("Close rule", "1");
			// After the old window was disposed, the same key gets a new window.
			Assert.NotSame(oContainer, Container("Close rule"));
			Container("Close rule").Close();
		}

		[Fact]
		public void AWindowShownFromAWorkerThreadIsMadeAndShownOnTheUiThread()
		{
			using (Form oMain = new Form())
			{
				oMain.Show();
				Thread oWorker = new Thread(() => CFormContainerManager2.Show("From a worker"));
				oWorker.Start();
				Assert.True(UiTest.WaitFor(() => !oWorker.IsAlive));
				Form oContainer = Container("From a worker");
				// InvokeRequired is false on the test thread, which shows that the window's handle
				// was created on the UI thread and not on the worker.
				Assert.False(oContainer.InvokeRequired);
				Assert.True(oContainer.Visible);
				oContainer.Close();
			}
		}

		[Fact]
		public void TheSharedContainerHostsFormsAddedThroughTheFirstManager()
		{
			HelpForm oForm = NewForm("Shared");
			CFormContainerManager.AddForm(oForm);
			CFormContainerManager.Show();
			// The form's parent lies inside the shared container, so FindForm climbs to it.
			Form oContainer = oForm.Parent.FindForm();
			Assert.Equal("FrmFormContainer", oContainer.GetType().Name);
			Assert.True(oContainer.Visible);
			Assert.Equal("Shared", Tabs(oContainer).SelectedTab.Text);
			oContainer.Close();
		}
	}
}
