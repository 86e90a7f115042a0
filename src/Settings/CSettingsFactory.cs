using System.Collections.Specialized;
using System.Configuration;

namespace Vision.Settings
{
	/// <summary>
	/// The calling program's settings: the appSettings of its configuration file. A missing key
	/// reads as null.
	/// </summary>
	public static class CSettingsFactory
	{
		public static NameValueCollection Settings
		{
			get { return ConfigurationManager.AppSettings; }
		}
	}
}
