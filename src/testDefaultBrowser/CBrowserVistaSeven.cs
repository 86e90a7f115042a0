/*
 * Asks Windows, through the application-association COM interface, which handler is the effective
 * default for the http protocol and returns the identifier it reports.
 */
namespace testDefaultBrowser
{
    public static class CBrowserVistaSeven
    {
        public static string GetDefaultBrowserPath()
        {
            IApplicationAssociationRegistration pAAR = (IApplicationAssociationRegistration)new ApplicationAssociationRegistration();

            string pszPath;
            pAAR.QueryCurrentDefault(".txt", ASSOCIATIONTYPE.AT_FILEEXTENSION, ASSOCIATIONLEVEL.AL_EFFECTIVE, out pszPath);

            pAAR.QueryCurrentDefault("http", ASSOCIATIONTYPE.AT_URLPROTOCOL, ASSOCIATIONLEVEL.AL_EFFECTIVE, out pszPath);

            return pszPath;
        }

    }
}
