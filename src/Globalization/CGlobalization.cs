/*
 * Sets or reads the UI culture of the calling thread only, turning any exception into a false
 * result or an empty string.
 */
using System.Globalization;
using System.Threading;

namespace Vision.Forms.Globalization
{
    public sealed class CGlobalization
    {
        public CGlobalization()
        {
        }

        public static bool SetUICulture(string culture)
        {
            try
            {
                // An unknown or null culture name makes the CultureInfo constructor throw, so the
                // culture stays unchanged and false is returned.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string GetUICulture()
        {
            try
            {
                return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
