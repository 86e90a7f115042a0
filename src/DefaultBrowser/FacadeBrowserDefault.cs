using System;


namespace Vision.Forms.DefaultBrowser
{
    /// <summary>
    /// Determine what is the Default Browser in the computer
    /// </summary>
    public static class FacadeBrowserDefault
    {
        /// <summary>
        /// Return the path of the default Browser
        /// </summary>
        /// <returns>path of the default Browsers</returns>
        public static string GetDefaultBrowserPath()
        {
            // Major version 5 uses the registry command, 6 and above use the COM query; any other
            // version keeps the empty result.
            string browser = "";
            if (Environment.OSVersion.Version.Major == 5)
                browser = CBrowserXPOldVersions.GetDefaultBrowserPath();
            else if (Environment.OSVersion.Version.Major >= 6)
                browser = testDefaultBrowser.CBrowserVistaSeven.GetDefaultBrowserPath();

            // Known handler identifiers are mapped to plain executable names; anything else is
            // returned as found.
            if (browser.Contains("IE.HTTP"))
                browser = "iexplore.exe";
            else
                if (browser.Contains("Firefox"))
                    browser = "firefox.exe";

            return browser;
        }
    }
}
