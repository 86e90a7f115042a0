using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Vision.Util.String
{
	/// <summary>
	/// Reads the library's localized strings for the current UI culture.
	/// </summary>
	public static class CResources
	{
		/// <summary>
		/// The library's own string resources.
		/// </summary>
		private const string LibraryResources = "Vision.Forms.Resources.TxtRsrc";

		/// <summary>
		/// Returns the library's text for the key, or sDefaultText when the library has none.
		/// </summary>
		public static string GetResourceString(string sKey, string sDefaultText)
		{
			string sText = GetResourceStringFromAssembly(sKey, LibraryResources, typeof(CResources).Assembly, false);
			return string.IsNullOrEmpty(sText) ? sDefaultText : sText;
		}

		/// <summary>
		/// Returns the text for the key from the resource sBaseName of the assembly, for the current
		/// UI culture with fallback to the neutral resources; null when the resource or key is missing.
		/// </summary>
		public static string GetResourceStringFromAssembly(string sKey, string sBaseName, Assembly oAssembly, bool bIgnoreCase)
		{
			ResourceManager oManager = new ResourceManager(sBaseName, oAssembly);
			oManager.IgnoreCase = bIgnoreCase;
			try
			{
				return oManager.GetString(sKey, CultureInfo.CurrentUICulture);
			}
			catch (MissingManifestResourceException)
			{
				return null;
			}
		}
	}
}
