// Stand-in for the Windows shell's application association query (a COM class on Windows).
// Mono has no COM, so this plain class answers a URL protocol query with this machine's default
// browser as the BROWSER environment variable names it (the Unix convention: a colon-separated
// list, the first entry preferred), and nothing for other queries or when BROWSER is not set.
using System;

namespace testDefaultBrowser
{
	public interface IApplicationAssociationRegistration
	{
		void QueryCurrentDefault(string pszQuery, Enum atQueryType, Enum alQueryLevel, out string ppszAssociation);
	}

	public class ApplicationAssociationRegistration : IApplicationAssociationRegistration
	{
		public void QueryCurrentDefault(string pszQuery, Enum atQueryType, Enum alQueryLevel, out string ppszAssociation)
		{
			ppszAssociation = null;
			string sBrowser = Environment.GetEnvironmentVariable("BROWSER");
			if (atQueryType.ToString() == "AT_URLPROTOCOL" && !string.IsNullOrEmpty(sBrowser))
			{
				ppszAssociation = sBrowser.Split(':')[0];
			}
		}
	}
}
