/*
 * Tests ControlDialogForm, which hosts a caller's control in a dialog with accept, cancel and
 * auxiliary buttons. It also tests CTConstantFunction, a control for entering either a quoted text
 * or a number. Each dialog is answered by a callback registered with UiTest.WhenShown before
 * ShowDialog is called, because ShowDialog blocks until the form closes. The tests cover the
 * sizing and docking of the hosted control and the refusal of OK while that control is invalid.
 * They also cover the auxiliary button's answer, which comes from an IDialogControl or from a
 * handler, and the help keys.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vision.Forms.Controls;
using Vision.Util.String;
using Xunit;

namespace Vision.Forms.Tests
{
	public class ControlDialogTests
	{
		/// <summary>
		/// A calling program's dialog control whose auxiliary button answers as told.
		/// </summary>
		private class AnswerControl : UserControl, IDialogControl
		{
			/// <summary>
			/// The result AuxiliaryButtonClicked returns; None leaves the dialog open.
			/// </summary>
			public DialogResult eAnswer;

			public bool ValidateControl()
			{
				return true;
			}

			public DialogResult AuxiliaryButtonClicked()
			{
				return this.eAnswer;
			}
		}

		private class KeyDialog : ControlDialogForm
		{
			public bool Press(Keys eKeys)
			{
				// An empty message is enough here, because the key travels in the keyData
				// argument.
				Message oMessage = new Message();
				return this.ProcessCmdKey(ref oMessage, eKeys);
			}
		}

		private static bool IsDialog(Form oForm)
		{
			return oForm is ControlDialogForm;
		}

		private static void Click(Form oForm, string sField)
		{
			((Button)UiTest.Field(oForm, sField)).PerformClick();
		}

		[Fact]
		public void ShowDialogFitsTheFormToTheControlAndShowsTheAuxiliaryButton()
		{
			Panel oPanel = new Panel();
			oPanel.Size = new Size(500, 250);
			Size oHosted = Size.Empty;
			// Starts at -1 so that the check against 0 fails if the callback never ran.
			int iHiddenGap = -1;
			ControlDialogForm oShown = null;
			UiTest.WhenShown(IsDialog, f =>
			{
				oShown = (ControlDialogForm)f;
				Control oMain = (Control)UiTest.Field(f, "panMain");
				oHosted = oMain.Size;
				// With the button bar hidden, the main panel must reach the bottom of the client
				// area; the gap is measured before the bar is shown again.
				oShown.HideButtonsBar();
				iHiddenGap = f.ClientSize.Height - oMain.Bottom;
				oShown.ShowButtonsBar();
				Click(f, "btnAccept");
			});
			bool bAuxiliaryClosed;
			Assert.Equal(DialogResult.OK, ControlDialogForm.ShowDialog("Order", oPanel, "More", "More options", true, out bAuxiliaryClosed));
			Assert.False(bAuxiliaryClosed);
			// The form is expected to be fitted around the hosted panel so that the panel keeps
			// its 500 by 250 size.
			Assert.Equal(new Size(500, 250), oHosted);
			Assert.Equal(0, iHiddenGap);
			Assert.Equal(DockStyle.Fill, oPanel.Dock);
			Assert.Equal(new object[] { "Order", true, "More", "More options", FormBorderStyle.Sizable },
				new object[] { oShown.TitleText, oShown.AuxiliaryButtonVisible, oShown.AuxiliaryButtonText, oShown.AuxiliaryButtonTooltip, oShown.FormBorderStyle });
		}

		[Fact]
		public void OkIsRefusedWhileTheConstantIsInvalidAndAcceptedOnceItIsValid()
		{
			// 12x is not a number, so the first click on accept must not close the dialog.
			CTConstantFunction oConstant = new CTConstantFunction("12x");
			bool bStayedOpen = false;
			UiTest.WhenShown(IsDialog, f =>
			{
				Click(f, "btnAccept");
				// Runs only once the refused dialog is still up; it corrects the text to 12 and
				// accepts again.
				UiTest.WhenShown(IsDialog, g =>
				{
					bStayedOpen = true;
					oConstant.txtConstant.Text = "12";
					Click(g, "btnAccept");
				});
			});
			Assert.Equal(DialogResult.OK, ControlDialogForm.ShowDialog("Constant", oConstant));
			Assert.True(bStayedOpen);
			// Index 1 is the numeric option, as the theory rows below also show.
			Assert.Equal(1, oConstant.optConstant.CheckedIndex);
		}

		/// <summary>
		/// Surrounding quotes select text mode 0 and are stripped from the text. An empty quoted
		/// text, or a non-number in numeric mode, sets the error shown. -1.5 is accepted as a
		/// number.
		/// </summary>
		[Theory]
		[InlineData("\"abc\"", 0, "abc", "")]
		[InlineData("\"\"", 0, "", "Value requiered")]
		[InlineData("abc", 1, "abc", "Entry is not numeric")]
		[InlineData("-1.5", 1, "-1.5", "")]
		public void AQuoteSelectsTextAndNumbersMustParse(string sValue, int iMode, string sText, string sError)
		{
			using (CTConstantFunction oConstant = new CTConstantFunction(sValue))
			{
				Assert.Equal(sError == "", oConstant.ValidateControl());
				Assert.Equal(iMode, oConstant.optConstant.CheckedIndex);
				Assert.Equal(sText, oConstant.txtConstant.Text);
				Assert.Equal(sError, ((ErrorProvider)UiTest.Field(oConstant, "errorProvider")).GetError(oConstant.txtConstant));
			}
		}

		[Theory]
		[InlineData(true, DialogResult.OK, DialogResult.OK)]
		[InlineData(true, DialogResult.None, DialogResult.Cancel)]
		[InlineData(false, false, DialogResult.OK)]
		[InlineData(false, true, DialogResult.Cancel)]
		public void TheAuxiliaryButtonAsksTheDialogControlOrElseTheHandler(bool bDialogControl, object oAnswer, DialogResult eExpected)
		{
			bool bAuxiliaryClosed = false;
			UiTest.WhenShown(IsDialog, f =>
			{
				Click(f, "btnAuxiliary");
				// When the answer keeps the dialog open, Cancel closes it so that ShowDialog can
				// return.
				if (f.DialogResult == DialogResult.None)
				{
					Click(f, "btnCancel");
				}
			});
			// The dialog-control path reports bAuxiliaryClosed; on the handler path the dialog
			// closes with OK unless the handler sets e.Cancel.
			DialogResult eResult = bDialogControl
				? ControlDialogForm.ShowDialog("Aux", new AnswerControl { eAnswer = (DialogResult)oAnswer }, "More", "", out bAuxiliaryClosed)
				: ControlDialogForm.ShowDialog("Aux", new TextBox(), "More", "", (s, e) => e.Cancel = (bool)oAnswer);
			Assert.Equal(eExpected, eResult);
			// bAuxiliaryClosed is expected to be true only when the dialog control's answer closed
			// the dialog with OK.
			Assert.Equal(bDialogControl && eResult == DialogResult.OK, bAuxiliaryClosed);
		}

		[Fact]
		public void F1AndCtrlShiftF5UseTheContainedControlsType()
		{
			string sBrowser = Environment.GetEnvironmentVariable("BROWSER");
			string sLog = UiTest.UseRecordingBrowser();
			// The help key is the MD5 of the contained control's full type name, not that of the
			// dialog's own type.
			string sKey = CAsymmetric.GetMd5(typeof(CTConstantFunction).FullName);
			using (KeyDialog oDialog = new KeyDialog())
			{
				oDialog.ContainedControl = new CTConstantFunction();
				Assert.True(oDialog.Press(Keys.F1));
				Assert.True(oDialog.Press(Keys.F5 | Keys.Shift | Keys.Control));
			}
			Assert.Contains("?Key=" + sKey + "&", UiTest.RecordedUrl(sLog));
			// Restores the BROWSER value saved at the start of the test.
			Environment.SetEnvironmentVariable("BROWSER", sBrowser);
			Assert.Equal(sKey, Clipboard.GetText());
		}
	}
}
