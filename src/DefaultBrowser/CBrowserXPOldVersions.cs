using Microsoft.Win32;

namespace Vision.Forms.DefaultBrowser
{
    /// <summary>
    /// Reads the default Browser from the registry in older Windows versions
    /// </summary>
    public static class CBrowserXPOldVersions
    {
        /// <summary>
        /// Return the path of the default Browser
        /// </summary>
        /// <returns>path of the default Browser</returns>
        public static string GetDefaultBrowserPath()
        {
            // Reads the default value of the http open command and reduces it to the executable;
            // throws if the key or value does not exist.
            string keyPath = "http\\shell\\open\\command";
            string browserPath;
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(keyPath, false))
                browserPath = StringToPath((string)key.GetValue(null, null));
            return browserPath;
        }

        /// <summary>
        /// Extracts the first token: text up to the closing quote when quoted, otherwise up to the
        /// first space. Example: "\"C:\\a b\\x.exe\" -url" yields "C:\\a b\\x.exe".
        /// </summary>
        private static string StringToPath(string str)
        {
            char delimiter = ' ';
            int start = 0;
            if (str[0] == '"')
            {
                delimiter = '"';
                start = 1;
            }

            // Starts at 1 so an opening quote is not taken as the closing delimiter; without a
            // delimiter the whole string is returned. An empty string throws on the first
            // character check.
            for (int i = 1; i < str.Length; i++)
            {
                if (str[i] == delimiter)
                    return str.Substring(start, i - start);
            }

            return str;
        }
    }
}
