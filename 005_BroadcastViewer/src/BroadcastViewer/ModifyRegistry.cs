using Microsoft.Win32;

namespace BroadcastViewer
{
    public static class ModifyRegistry
    {
        /// <summary>
        /// Attempt to get the current system language 
        /// </summary>
        /// <returns>If system language could be read from registry returns a two letter culture name else "en".</returns>
        public static string getLanguage()
        {
            // Read from the current user's hive, so each user can get a different interface
            // language.
            string key = "Software\\dalroRa\\IGSS32\\V9.00.00\\ENVIRONMENT_HKLM\\";
            string lang = "ENG";
            string primaryKey = "PrimaryLanguage";
            string secondaryKey = "SecondaryLanguage";
            
            RegistryKey baseRegistryKey = Registry.CurrentUser;
            RegistryKey tempRegistryKey = baseRegistryKey.OpenSubKey(key);
            if (tempRegistryKey != null)
            {
                lang = (string)tempRegistryKey.GetValue(primaryKey);
                if(lang == null || lang.Length < 2)
                    lang = (string)tempRegistryKey.GetValue(secondaryKey);
                tempRegistryKey.Close();
            }
            // Values shorter than two characters are rejected here because the Substring below
            // needs at least two.
            if (lang == null || lang.Length < 2)
                lang = "ENG";
            lang = lang.Substring(0, 2);
            // Only the first two letters are kept, so a "po" prefix is mapped to "pl"; every other
            // prefix is used as is.
            if (lang.ToLower() == "po")
                lang = "pl";
            return lang.ToLower();
        }
    }
}
