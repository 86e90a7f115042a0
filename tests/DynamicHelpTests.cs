using System;
using Vision.Forms.DefaultBrowser;
using Xunit;

// Windows Forms under Mono is driven from one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Vision.Forms.Tests
{
	public class DynamicHelpTests
	{
		[Fact]
		public void DefaultBrowserIsTheOneTheMachineNamesAndKnownHandlersMapToTheirExecutables()
		{
			string sBrowser = Environment.GetEnvironmentVariable("BROWSER");
			try
			{
				Environment.SetEnvironmentVariable("BROWSER", "/usr/bin/chromium");
				Assert.Equal("/usr/bin/chromium", FacadeBrowserDefault.GetDefaultBrowserPath());
				Environment.SetEnvironmentVariable("BROWSER", "/opt/Firefox/firefox:/usr/bin/chromium");
				Assert.Equal("firefox.exe", FacadeBrowserDefault.GetDefaultBrowserPath());
			}
			finally
			{
				Environment.SetEnvironmentVariable("BROWSER", sBrowser);
			}
		}
	}
}
