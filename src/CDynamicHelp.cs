namespace Vision.Forms
{
    using System.Diagnostics;
    using System.Windows.Forms;
    using Vision.Forms.Globalization;
    using Vision.Settings;
    using Vision.Util.String;

    /// <summary>
    /// Includes a wide collection of behaviors that launches dynamic resource browsers
    /// </summary>
    public abstract class CDynamicHelp
    {
        /// <summary>
        /// Launches a new dynamic help explorer.
        /// </summary>
        /// <param name="sNameSpace">The s name space.</param>
        /// <param name="iLanguage">The i language.</param>
        /// <param name="bState">if set to <c>true</c> [b state].</param>
        public static void LaunchExplorer(string sNameSpace, int iLanguage, bool bState)
        {
            try
            {
                if (bState)
                {
                    // The key is the MD5 of the form's full type name, the same hash Ctrl+Shift+F5
                    // copies in HelpForm, so a given form always maps to the same help page.
                    string sKey = CAsymmetric.GetMd5(sNameSpace);
                    string sLanguage = iLanguage.ToString();
                    // A non-empty "PrireNorHelp" setting overrides the base help URL; a null or
                    // empty value keeps the built-in one.
                    string sWikiUrl = CSettingsFactory.Settings["PrireNorHelp"];

                    // By default will use the help url 
                    if (string.IsNullOrEmpty(sWikiUrl))
                    {
                        sWikiUrl = "http://help.example/help/RedirectWiki.aspx";
                    }

                    // With language 2 this yields "<base>?Key=<hash>&Language=2". '?' is appended
                    // directly, so the base URL is expected to carry no query string of its own.
                    string sFinalUrl = sWikiUrl + "?Key=" + sKey + "&Language=" + sLanguage;
                    CDynamicHelp.LaunchExplorer(sFinalUrl);
                }
                else
                {
                    CDynamicHelp.LaunchExplorer("http://help.example/en");
                }
            }
            catch
            {
                // Any failure while building the keyed URL still opens the general page.
                CDynamicHelp.LaunchExplorer("http://help.example/en");
            }
        }

        /// <summary>
        /// Launches the default browser execution.
        /// </summary>
        /// <param name="URL">The URL.</param>
        public static void LaunchExplorer(string URL)
        {
            try
            {
                Process myProcess = new Process();

                // It will take the default browser
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // The URL is passed as a command-line argument to the browser executable.
                myProcess.StartInfo.FileName = Vision.Forms.DefaultBrowser.FacadeBrowserDefault.GetDefaultBrowserPath();
                myProcess.StartInfo.Arguments = URL;
                myProcess.Start();
            }
            catch
            {
                // This fallback opens the fixed general page rather than the requested URL, and it
                // lets the shell pick the handler. An exception from this second Start is not
                // caught and reaches the caller.
                Process myProcess = new Process();

                // Default URL
                myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                myProcess.StartInfo.FileName = "http://help.example/en";
                myProcess.Start();
            }
        }

        /// <summary>
        /// Show the dynamic help.
        /// </summary>
        /// <param name="sPath">Path form name</param>
        public static void ShowDynamicHelp(string sPath)
        {
            string language = CGlobalization.GetUICulture();

            // Defaul language spanish
            int languageId = 1;

            // Only "EN" maps to 2; "ES" and every other culture map to 1.
            switch (language.ToUpper())
            {
                case "EN":
                    languageId = 2;
                    break;
                case "ES":
                    languageId = 1;
                    break;
                default:
                    languageId = 1;
                    break;
            }

            // If the keyed launch throws, retry with bState false to open the general page.
            try
            {
                LaunchExplorer(sPath, languageId, true);
            }
            catch
            {
                LaunchExplorer(sPath, languageId, false);
            }
        }
    }
}
