/*
 * String helpers: compacting text to a pixel width with TextRenderer, substring and trimming
 * helpers, parsing with fallback values, delimiter-aware appending, and a join and split that
 * honour a qualifier such as a quote. It also compares lists and formats a remaining time as
 * readable text. Several helpers build on each other. The qualifier Split trims with RemoveLeft
 * and RemoveRight, and AppendWithListSeparator delegates to AppendWithDelimiter. getDueTimeHuman
 * picks singular or plural unit names through the private Pluralize, which matches on resource
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;

namespace IGSS {


    public static class StringUtils {

        /// <summary>
        /// Each member maps one-to-one onto a TextFormatFlags ellipsis flag in CompactString.
        /// </summary>
        public enum CompactStringStyle {
            PathEllipsis,
            EndEllipsis,
            WordEllipsis
        }

        #region CompactString
        /// <summary>
        /// Compacts a string to specified width using "End Ellipsis"
        /// ... usually when text gets cut off it's due to a
        /// space character, resulting in text such as:
        /// 
        ///      "Test string that... i"
        /// 
        /// Since end is obviously not visible it's desirable
        /// that the text gets cut off during spaces and the
        /// ellipses get appended right after:
        /// 
        ///      "Test string that..."
        ///
        /// </summary>
        /// <param name="str"></param>
        /// <param name="font"></param>
        /// <param name="width"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static string CompactString(this string str, Font font, int width, CompactStringStyle style = CompactStringStyle.EndEllipsis) {

            // Default remains only for a value outside the three members, and then MeasureText
            // gets no ellipsis flag.
            TextFormatFlags ellipsePosition = TextFormatFlags.Default;
            switch(style) {
                case CompactStringStyle.EndEllipsis:
                    ellipsePosition = TextFormatFlags.EndEllipsis;
                    break;
                case CompactStringStyle.PathEllipsis:
                    ellipsePosition = TextFormatFlags.PathEllipsis;
                    break;
                case CompactStringStyle.WordEllipsis:
                    ellipsePosition = TextFormatFlags.WordEllipsis;
                    break;
            }

            StringBuilder strBuilder = new StringBuilder(str, str.Length + 512);
            string strCompacted = strBuilder.ToString();
            Size normalSize = new Size(width, 0);
            // The returned Size is discarded. The result comes from ModifyString, which rewrites
            // strCompacted with the shortened, ellipsized text. The zero height leaves width as
            // the only constraint.
            TextRenderer.MeasureText(
                                        strCompacted,
                                        font,
                                        normalSize,
                                        ellipsePosition |
                                        TextFormatFlags.ModifyString);
            // Shortened text ends with a '\0', so everything from the first '\0' on is cut off. If
            // there is none, the string is returned whole.
            int terminator = strCompacted.IndexOf('\0');
            if (terminator >= 0)
                strCompacted = strCompacted.Substring(0, terminator);
            return strCompacted;
        }
        #endregion     

        #region SubString
        /// <summary>
        /// Copies characters from index up to, but not including, the first occurrence of
        /// character, or to the end if it never occurs. "ab cd" from 0 with ' ' gives "ab". An
        /// index at or past the end gives "".
        /// </summary>
        public static string SubStringToCharacter(this string str, int index, char character) {
            string outString = "";

            for (int i = index; i < str.Length; i++) {

                if (str[i] == character)
                    break;

                outString += str[i];
            }

            return outString;
        }

        public static string SubStringToSpace(this string str, int index) {
            return SubStringToCharacter(str, index, ' ');
        }
        #endregion

        #region First, last and removeal
        /// <summary>
        /// Returns '\0' for an empty string instead of throwing. LastChar follows the same rule.
        /// </summary>
        public static char FirstChar(this string str) {
            char theChar = Convert.ToChar(0);
            if (str.Length > 0)
                theChar = str[0];

            return theChar;
        }

        public static char LastChar(this string str) {
            char theChar = Convert.ToChar(0);
            if (str.Length > 0)
                theChar = str[str.Length - 1];

            return theChar;

        }

        public static string RemoveRight(this string str, int count) {
            // String.Remove throws ArgumentOutOfRangeException when count exceeds the length or is
            // negative. RemoveLeft below behaves the same way.
            string theString = str.Remove(str.Length - count);
            return theString;
        }

        public static string RemoveLeft(this string str, int count) {
            string theString = str.Remove(0, count);
            return theString;
        }
        #endregion

        #region Empty tests, comparison
        public static bool IsEmpty(this string str) {
            return str.Length == 0;
        }

        public static bool IsEqualTo(this string str, string compareTo, bool ignoreCase) {
            // String.Compare with a bool compares using the current culture.
            return String.Compare(str, compareTo, ignoreCase) == 0;
        }

        public static bool NotEmpty(this string str) {
            return !IsEmpty(str);
        }
        #endregion

        #region Default conversions
        public static int ToInt32Def(this string str, int defValue) {
            // Any conversion failure, such as a bad format or overflow, returns defValue. A null
            // string gives 0 from Convert rather than defValue. ToUInt32Def follows the same
            // pattern.
            try {
                return Convert.ToInt32(str);
            } catch {
                return defValue;
            }
        }

        public static uint ToUInt32Def(this string str, uint defValue) {
            try {
                return Convert.ToUInt32(str);
            } catch {
                return defValue;
            }
        }

        public static object ToEnumeratedDef(this string str, Type theType, object defValue) {
            try {
                // Enum.Parse here is case-sensitive and also accepts numeric strings.
                return Enum.Parse(theType, str);
            } catch {
                return defValue;
            }
        }
        #endregion

        #region Append with delimiters
        /// <summary>
        /// The delimiter goes in only when both sides are non-empty. If the delimiter or toAdd is
        /// null, str comes back unchanged. "a" with ", " and "b" gives "a, b", and "" with ", " and
        /// "b" gives "b".
        /// </summary>
        public static string AppendWithDelimiter(this string str, string theDelimiter, string toAdd) {
            string outString = str;
            if (theDelimiter != null && toAdd != null) {
                if (str.NotEmpty() && toAdd.NotEmpty()) {
                    outString += theDelimiter;
                }
                outString += toAdd;
            }

            return outString;
        }

        public static string AppendWithListSeparator(this string str, string toAdd) {
            // Uses the current UI culture's list separator followed by a space, so "," gives ", ".
            return str.AppendWithDelimiter(System.Globalization.CultureInfo.CurrentUICulture.TextInfo.ListSeparator + " ", toAdd);
        }
        #endregion

        #region Joining with qualifier
        /// <summary>
        /// Elements that contain the delimiter are wrapped in the qualifier: {"a", "b,c"} with ","
        /// and a double quote gives a,"b,c". A delimiter is added only once outString is non-empty,
        /// so {"", "x"} gives "x".
        /// </summary>
        public static string Join(string[] elements, string delimiter, string qualifier) {
            string outString = "";
            for (int i = 0; i < elements.Length; i++) {
                if (elements[i].Contains(delimiter)) {
                    if (outString.Length > 0) {
                        outString += delimiter;
                    }
                    outString += qualifier + elements[i] + qualifier;
                } else {
                    if (outString.Length > 0) {
                        outString += delimiter;
                    }
                    outString += elements[i];
                }
            }
            return outString;
        }
        #endregion

        #region split with options
        public static string[] Split(this string str, string separator, StringSplitOptions options) {
            return str.Split(new string[] { separator }, options);
        }
        #endregion

        #region Split with multiple delimiters and optional qualifiers
        /// <summary>
        /// Split the string based on delimiter considering qualifiers
        /// from stack oveflow
        /// http://stackoverflow.com/questions/1515554/filter-out-comma-separated-values-occurring-inside-quotes-using-c-sharp
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="delimiter"></param>
        /// <param name="qualifier"></param>
        /// <returns></returns>
        public static string[] Split(this string expression, string delimiter, string qualifier) {
            // Matches the delimiter only where an even number of qualifiers follows it up to the
            // end of the text, which means outside any qualified section. For a,"b,c",d the middle
            // comma is not a split point.
            string pattern = string.Format("{0}(?=(?:[^{1}]*{1}[^{1}]*{1})*(?![^{1}]*{1}))", Regex.Escape(delimiter), Regex.Escape(qualifier));
            RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled;
            Regex reg = new Regex(pattern, options);
            string[] split = reg.Split(expression);

            string[] elements = new string[] { };
            for (int i = 0; i < split.Length; i++) {
                // Each piece is trimmed, loses one leading and one trailing qualifier, and is
                // trimmed again. Pieces that end up empty are dropped, so ` a , "b,c" ,, d` gives
                // ["a", "b,c", "d"].
                string element = split[i].Trim();
                if (element.StartsWith(qualifier)) element = element.RemoveLeft(qualifier.Length);
                if (element.EndsWith(qualifier)) element = element.RemoveRight(qualifier.Length);
                element = element.Trim();
                if (element.Trim().Length > 0) {
                    // The array grows by one slot for each kept element.
                    Array.Resize(ref elements, elements.Length + 1);
                    elements[elements.Length - 1] = element;
                }
            }
            return elements;
        }
        #endregion

        #region String array test
        public static bool StringArraysEqual(string[] A, string[] B) {
            // Compares element by element with ordinal equality. A null array throws here, while
            // StringListsEqual below treats two nulls as equal and a single null as unequal.
            if (A.Length != B.Length) return false;
            for (int i = 0; i < A.Length; i++) {
                if (A[i] != B[i]) return false;
            }
            return true;
        }

        public static bool StringListsEqual(List<string> A, List<string> B) {
            if (A == null && B == null) return true;
            if (A == null || B == null) return false;
            if (A.Count != B.Count) return false;
            for (int i = 0; i < A.Count; i++) {
                if (A[i] != B[i]) return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Convert a duetime in seconds to a human readable string
        /// </summary>
        /// <param name="RemainingSecs"></param>
        /// <returns></returns>
        public static string getDueTimeHuman(double RemainingSecs, bool showSecs) {
            // x now | x min | x hours+x min | x hours+x days | x days
            // format variables
            if (RemainingSecs == (double)0) {
                // Exactly zero seconds reads as "now".
                return Properties.Resources .IDS_NOW;
            } else {
                string secsAdd = "";
                if (showSecs) secsAdd = Properties.Resources.IDS_SECS;
                // -1 and positive infinity mean no known due time and are shown as " - ".
                if (RemainingSecs == -1 || RemainingSecs == double.PositiveInfinity) {
                    return " - ";
                }

                // From here the branches pick the largest non-zero unit among Days, Hours (0-23)
                // and Minutes (0-59).
                TimeSpan x = TimeSpan.FromSeconds(RemainingSecs);

                if (showSecs) {
                    secsAdd = " " + x.Seconds + " " + Properties.Resources.IDS_SECS;
                }
                // Under a minute, the result is the seconds text when showSecs is set, otherwise
                // "now".
                if (x.Minutes == 0 && x.Hours == 0 && x.Days == 0) {
                    if (showSecs) return secsAdd;
                    else return Properties.Resources.IDS_NOW;
                } else if (x.Hours == 0 && x.Days == 0) {
                    // Seconds are appended only up to 4 minutes. 125 s with showSecs gives 2
                    // minutes followed by " 5" and the seconds label.
                    if (x.Minutes <= 4) {
                        return x.Minutes + " " + x.Minutes.Pluralize(Properties.Resources.IDS_MIN) + secsAdd;
                    } else {
                        return x.Minutes + " " + x.Minutes.Pluralize(Properties.Resources.IDS_MIN);
                    }
                } else if (x.Days == 0 && x.Minutes != 0) {
                    return x.Hours + " " + x.Hours.Pluralize(Properties.Resources.IDS_HOUR) + " " + x.Minutes + " " + x.Minutes.Pluralize(Properties.Resources.IDS_MIN);
                } else if (x.Days == 0 && x.Minutes == 0) {
                    return x.Hours + " " + x.Hours.Pluralize(Properties.Resources.IDS_HOUR);
                } else if (x.Days >= 365) {
                    // From 365 days, TotalDays/365 is shown with at most one decimal. "#.#" drops
                    // a trailing zero, so 730 days gives "2".
                    double yrs = x.TotalDays / 365;
                    return yrs.ToString("#.#") + " " + Properties.Resources.IDS_YEARS;
                } else if (x.Days > 60) {
                    // 61 to 364 days are shown as 30-day months plus remaining days, so 95 days
                    // gives 3 months 5 days. The months label is never pluralized.
                    return x.Days / 30 + " " + Properties.Resources.IDS_MONTHS +
                            " " + (x.Days % 30).ToString() + " " + (x.Days % 30).Pluralize(Properties.Resources.IDS_DAY1);
                } else if (x.Days > 13) {
                    // 14 to 60 days are shown as weeks plus remaining days, so 20 days gives 2
                    // weeks 6 days. A zero remainder still prints "0" with the plural day label.
                    return x.Days / 7 + " " + Properties.Resources.IDS_WEEKS +
                            " " + (x.Days % 7).ToString() + " " + (x.Days % 7).Pluralize(Properties.Resources.IDS_DAY1);
                } else if (x.Days != 0 && x.Hours == 0) {
                    // From 1 to 13 days, hours follow only when non-zero, and minutes are dropped.
                    return x.Days + " " + x.Days.Pluralize(Properties.Resources.IDS_DAY1);
                } else {
                    return x.Days + " " + x.Days.Pluralize(Properties.Resources.IDS_DAY1) +
                            " " + x.Hours + " " + x.Hours.Pluralize(Properties.Resources.IDS_HOUR);
                }
            }
        }

        #region Pluralize unit
        /// <summary>
        /// Picks the form by comparing unit against the singular resource strings. n equal to 1
        /// gives the singular and any other n, including 0, gives the plural. A unit that matches
        /// none of the three gives an empty string.
        /// </summary>
        private static string Pluralize(this int n, string unit) {
            //min || mins
            if (unit == Properties.Resources.IDS_MIN) {
                if (n == 1)
                    return Properties.Resources.IDS_MIN;
                else
                    return Properties.Resources.IDS_MINS;
            } //hour || hours
            else if (unit == Properties.Resources.IDS_HOUR) {
                if (n == 1)
                    return Properties.Resources.IDS_HOUR;
                else
                    return Properties.Resources.IDS_HOURS;
            } //day || days
            else if (unit == Properties.Resources.IDS_DAY1) {
                if (n == 1)
                    return Properties.Resources.IDS_DAY1;
                else
                    return Properties.Resources.IDS_DAYS1;
            }

            return string.Empty;
        }
        #endregion
    }


}
