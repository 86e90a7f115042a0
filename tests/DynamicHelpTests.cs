/*
 * Tests help launching. F1 on a HelpForm opens the help URL for the form's key in the default
 * browser, and Ctrl+Shift+F5 copies that key, which is the MD5 of the form's full type name. The
 * URL's Language parameter is 2 for English cultures and 1 otherwise. The base URL comes from the
 * configuration file or from a built-in value, and a keyed launch that fails opens the general
 * page. The BROWSER variable and the UI culture are saved when each test's instance is created and
 * restored in Dispose, because xUnit builds a new instance for every test.
 */
using System;
using System.Windows.Forms;
using Vision.Forms.DefaultBrowser;
using Vision.Forms.Globalization;
using Vision.Util.String;
using Xunit;

// Windows Forms under Mono is driven from one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Vision.Forms.Tests
{
	public class DynamicHelpTests : IDisposable
	{
		/// <summary>
		/// The help base that the test program's configuration file sets.
		/// </summary>
		private const string SettingHelp = "http://localhost/help/page.aspx";

		/// <summary>
		/// A calling program's form; F1 and Ctrl+Shift+F5 are sent as the form receives them.
		/// </summary>
		public class CustomerForm : HelpForm
		{
			public bool Press(Keys eKeys)
			{
				Message oMessage = new Message();
				return this.ProcessCmdKey(ref oMessage, eKeys);
			}
		}

		/// <summary>
		/// Captured for each test, so that tests which swap in a recording browser leave the
		/// variable as they found it.
		/// </summary>
		private readonly string m_sBrowser = Environment.GetEnvironmentVariable("BROWSER");
		private readonly string m_sCulture = CGlobalization.GetUICulture();

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("BROWSER", m_sBrowser);
			CGlobalization.SetUICulture(m_sCulture);
		}

		[Fact]
		public void F1OpensTheDefaultBrowserOnTheFormsHelpPage()
		{
			string sLog = UiTest.UseRecordingBrowser();
			// en-US is expected to give Language=2 in the URL.
			CGlobalization.SetUICulture("en-US");
			using (CustomerForm oForm = new CustomerForm())
			{
				Assert.True(oForm.Press(Keys.F1));
			}
			string sKey = CAsymmetric.GetMd5(typeof(CustomerForm).FullName);
			Assert.Equal(SettingHelp + "?Key=" + sKey + "&Language=2", UiTest.RecordedUrl(sLog));
		}

		[Fact]
		public void CtrlShiftF5CopiesTheFormsHelpKey()
		{
			using (CustomerForm oForm = new CustomerForm())
			{
				Assert.True(oForm.Press(Keys.F5 | Keys.Shift | Keys.Control));
			}
			Assert.Equal(CAsymmetric.GetMd5(typeof(CustomerForm).FullName), Clipboard.GetText());
		}

		[Theory]
		[InlineData("es-ES", "1")]
		[InlineData("fr-FR", "1")]
		[InlineData("en-GB", "2")]
		public void HelpLanguageIsTwoForEnglishAndOneOtherwise(string sCulture, string sLanguage)
		{
			string sLog = UiTest.UseRecordingBrowser();
			CGlobalization.SetUICulture(sCulture);
			CDynamicHelp.ShowDynamicHelp("Some.Form");
			Assert.EndsWith("&Language=" + sLanguage, UiTest.RecordedUrl(sLog));
		}

		[Fact]
		public void WithoutTheHelpSettingTheBuiltInBaseUrlIsUsed()
		{
			string sLog = UiTest.UseRecordingBrowser();
			AppDomainSetup oSetup = new AppDomainSetup();
			oSetup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			oSetup.ConfigurationFile = "none.config";
			// A separate app domain whose configuration file lacks the help setting makes the
			// launcher fall back to its built-in base.
			AppDomain oProgram = AppDomain.CreateDomain("ProgramWithoutSettings", null, oSetup);
			try
			{
				oProgram.DoCallBack(LaunchSomeFormHelp);
			}
			finally
			{
				AppDomain.Unload(oProgram);
			}
			Assert.Equal("http://help.example/help/RedirectWiki.aspx?Key=" + CAsymmetric.GetMd5("Some.Form") + "&Language=1", UiTest.RecordedUrl(sLog));
		}

		private static void LaunchSomeFormHelp()
		{
			// Called in the other app domain; key Some.Form and language 1 give the URL asserted
			// in the test.
			CDynamicHelp.LaunchExplorer("Some.Form", 1, true);
		}

		[Fact]
		public void AFailedKeyedLaunchOpensTheGeneralHelpPage()
		{
			string sLog = UiTest.UseRecordingBrowser();
			// A null key makes the keyed launch fail, so the general help page opens instead.
			CDynamicHelp.LaunchExplorer(null, 1, true);
			Assert.Equal("http://help.example/en", UiTest.RecordedUrl(sLog));
		}

		[Fact]
		public void DefaultBrowserIsTheOneTheMachineNamesAndKnownHandlersMapToTheirExecutables()
		{
			Environment.SetEnvironmentVariable("BROWSER", "/usr/bin/chromium");
			Assert.Equal("/usr/bin/chromium", FacadeBrowserDefault.GetDefaultBrowserPath());
			// Of a colon-separated list only the first entry counts, and a known browser's path is
			// reported as its executable name.
			Environment.SetEnvironmentVariable("BROWSER", "/opt/Firefox/firefox:/usr/bin/chromium");
			Assert.Equal("firefox.exe", FacadeBrowserDefault.GetDefaultBrowserPath());
		}
	}
}
