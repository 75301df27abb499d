/*
 * Turns a wildcard pattern into an anchored, case-insensitive Regex in which * matches any run of
 * characters and ? matches one character. Both ends are padded with *, so the pattern matches
 * anywhere in the text: "abc" matches "xabcx".
 */
using System;
using System.Text.RegularExpressions;

namespace IGSS {
    public class RegExUtils {
        public static Regex wildcardToRegex(string pattern) {

            if (!pattern.StartsWith("*"))
                pattern = "*" + pattern;

            if (!pattern.EndsWith("*"))
                pattern = pattern + "*"; 

            // Escape turns * into \* and ? into \?, and the Replace calls turn those back into
            // wildcards. Every other character stays literal.
            string rPattern = "^" + Regex.Escape(pattern).
               Replace("\\*", ".*").
               Replace("\\?", ".") + "$";

            return new Regex(rPattern, RegexOptions.IgnoreCase);
        }
    }
}
