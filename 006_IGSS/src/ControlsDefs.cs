// Missing types that only this library's files name (written from their callers).
using System.Text.RegularExpressions;

namespace IGSS
{
    /// <summary>
    /// The "activationcondition" flags of a driver's settings: in which start mode of the station
    /// (single-user backup or multi-user) the driver runs (DriverLogControl lists them by it).
    /// </summary>
    [System.Flags]
    public enum ACTVATION_CONDITION
    {
        APPISSINGLEUSER = 0x1,
        APPISMULTIUSER = 0x2,
    }

    /// <summary>String helpers of the object browser.</summary>
    public static class ut
    {
        /// <summary>
        /// Whether the whole text matches the pattern, ignoring case: '*' stands for any run of
        /// characters, '?' for one character, every other character for itself.
        /// </summary>
        public static bool wildStrCmp(string pattern, string text)
        {
            string regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(text ?? "", regex, RegexOptions.IgnoreCase);
        }
    }
}
