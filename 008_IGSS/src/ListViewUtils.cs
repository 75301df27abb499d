/*
 * Extension methods for the WinForms ListView that select items by index or range, search items by
 * wildcard text or by a predicate with wrap-around, and export cell text as delimited lines to a
 * string, the clipboard or a file. The find-and-select methods start from the focused item, or
 * else the last selected one. They search past it, wrapping around the list, then select the match
 * and scroll a few rows beyond it. The export methods all build their text through
 * getDelimitedTextFromCells, using the current culture's list separator unless one is given. Long
 * operations show a WaitCursor, which its using block restores.
 */
using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using IGSS.Properties;

namespace IGSS {
    /// <summary>
    /// Utility methods for list views.
    /// </summary>
    public static class ListViewUtils {
        /// <summary>
        /// Set the given index as the only item selected.
        /// </summary>
        public static void setSelectedIndex(this ListView listView, int index) {
            // BeginUpdate and EndUpdate suspend repainting while the selection changes; the
            // finally keeps EndUpdate paired even when index is out of range and Items throws.
            listView.BeginUpdate();
            try {
                // Clearing first leaves index as the only selected item, and focusing it makes
                // later getSelectedAndFocusedIndex calls start from here.
                listView.SelectedIndices.Clear();
                listView.Items[index].Selected = true;
                listView.Items[index].Focused = true;
                listView.EnsureVisible(index);
            } finally {
                listView.EndUpdate();
            }
        }

        /// <summary>
        /// Clear the currently selected items, then add the items within the specified range to the list.
        /// </summary>
        public static void setSelectedIndexRange(this ListView listView, int from, int to) {
            // The range includes both ends, and the wait cursor shows only when it spans more than
            // 100 rows, for example from 0 to 150.
            using (WaitCursor waitCursor = new WaitCursor(to - from > 100)) {
                listView.BeginUpdate();
                try {
                    listView.SelectedIndices.Clear();
                    for (int index = from; index <= to; index++) {
                        listView.SelectedIndices.Add(index);
                    }
                    // Focus and scrolling go to the end of the range, so next and previous
                    // searches continue from the index in to.
                    listView.Items[to].Focused = true;
                    listView.EnsureVisible(to);
                } finally {
                    listView.EndUpdate();
                }
            }
        }

        public static void selectAll(this ListView listView) {
            // Guards the empty list, where the range would run from 0 to -1.
            if (listView.Items.Count > 0) {
                setSelectedIndexRange(listView, 0, listView.Items.Count - 1);
            }
        }

        /// <summary>
        /// Returns the first entry of SelectedIndices, or -1 when nothing is selected.
        /// </summary>
        public static int getFirstSelectedIndex(this ListView listView) {
            if (listView.SelectedIndices.Count > 0) {
                return listView.SelectedIndices[0];
            }
            return -1;
        }

        public static int getLastSelectedIndex(this ListView listView) {
            if (listView.SelectedIndices.Count > 0) {
                return listView.SelectedIndices[listView.SelectedIndices.Count - 1];
            }
            return -1;
        }

        /// <summary>
        /// Prefers the focused item, which may differ from the selection, then falls back to the
        /// last selected index, and gives -1 when neither exists; the find methods use this as
        /// their starting point.
        /// </summary>
        public static int getSelectedAndFocusedIndex(this ListView listView) {
            if (listView.FocusedItem != null) {
                return listView.FocusedItem.Index;
            }
            if (listView.SelectedIndices.Count > 0) {
                return listView.SelectedIndices[listView.SelectedIndices.Count - 1];
            }
            return -1;
        }

        /// <summary>
        /// On an empty list both sides are -1, so this returns true.
        /// </summary>
        public static Boolean isSelectionAtEnd(this ListView listView) {
            int lastIndex = getSelectedAndFocusedIndex(listView);
            return (lastIndex == listView.Items.Count - 1);
        }

        /// <summary>
        /// Returns the new last index, or -1 for an empty list, in which case the selection is left
        /// unchanged.
        /// </summary>
        public static int moveSelectionToEnd(this ListView listView) {
            int numItems = listView.Items.Count;
            if (numItems > 0) {
                listView.setSelectedIndex(numItems - 1);
            }
            return numItems - 1;
        }

        /// <summary>
        /// Matches pattern against item text using wildcards, starting after startFrom and wrapping
        /// around, and returns the first matching index or -1; an inColumn of -1 tests every
        /// subitem, any other value only that column.
        /// </summary>
        public static int findInListView(this ListView listView, int startFrom, int inColumn, String pattern) {
            // An empty pattern finds nothing.
            if (pattern.Length > 0) {
                using (WaitCursor waitCursor = new WaitCursor(listView.Items.Count > 1000)) {
                    // A pattern without * or ? is wrapped as *text*, so "pump" matches any cell
                    // that contains pump.
                    if (pattern.IndexOf('*') < 0 && pattern.IndexOf('?') < 0) {
                        pattern = String.Format("*{0}*", pattern);
                    }
                    Regex regEx = RegExUtils.wildcardToRegex(pattern);
                    // An out-of-range start becomes -1, so the scan begins at item 0.
                    if (startFrom >= listView.Items.Count) {
                        startFrom = -1;
                    }
                    // Each item is tested once, starting after startFrom. With 5 items and
                    // startFrom 3 the order is 4, 0, 1, 2, 3, so the start item is checked last.
                    // With no items the loop never runs, so the modulo never divides by zero.
                    for (int count = 0; count < listView.Items.Count; count++) {
                        int index = (count + startFrom + 1) % listView.Items.Count;
                        if (inColumn == -1) {
                            for (int i = 0; i < listView.Items[index].SubItems.Count; i++) {
                                if (regEx.IsMatch(listView.Items[index].SubItems[i].Text)) {
                                    return index;
                                }
                            }
                        } else {
                            if (regEx.IsMatch(listView.Items[index].SubItems[inColumn].Text)) {
                                return index;
                            }
                        }
                    }
                }
            }
            return -1;
        }

        public static Boolean findNextInListViewAndSelect(this ListView listView, int inColumn, String pattern) {
            int startFromSelectedIndex = getSelectedAndFocusedIndex(listView);
            int foundIndex = findInListView(listView, startFromSelectedIndex, inColumn, pattern);
            // Returns false when nothing matches or when the only match is the current item
            // itself, leaving the selection unchanged.
            if (foundIndex >= 0 && foundIndex != startFromSelectedIndex) {
                listView.setSelectedIndex(foundIndex);
                // Scrolls to up to three rows past the match, clamped to the last item, so some
                // following rows are visible too.
                int ensureVisibleIndex = Math.Min(listView.Items.Count - 1, foundIndex + 3);
                listView.EnsureVisible(ensureVisibleIndex);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Find the first item in list that satifies the delegate "matchIndex".
        /// </summary>
        /// <param name="listView">The IGSS list view to act on.</param>
        /// <param name="startFrom">Start search at this index position.</param>
        /// <param name="deltaValue">How to increment index for next test position.</param>
        /// <param name="matchIndex">The index that needs testing. Returns true if this index should end the search.</param>
        /// <returns>-1 if no match found. Otherwise a valid index where matchIndex(index) is true.</returns>
        public static int findInListView(this ListView listView, int startFrom, int deltaValue, Predicate<int> matchIndex) {
            // Unlike the pattern overload, testing starts at startFrom itself. After each miss the
            // index moves by deltaValue, wrapping to 0 past the end or to the last item below 0.
            // With 4 items, startFrom 2 and deltaValue -1, the order is 2, 1, 0, 3. At most
            // Items.Count indices are tested, and an empty list returns -1 without calling
            // matchIndex.
            using (WaitCursor waitCursor = new WaitCursor(listView.Items.Count > 1000)) {
                int index = startFrom;
                for (int count = 0; count < listView.Items.Count; count++) {
                    if (matchIndex(index)) {
                        return index;
                    }
                    index += deltaValue;
                    if (index >= listView.Items.Count) {
                        index = 0;
                    }
                    if (index < 0) {
                        index = listView.Items.Count - 1;
                    }
                }
            }
            return -1;
        }

        public static Boolean findNextInListViewAndSelect(this ListView listView, Predicate<int> matchIndex) {
            int startFromSelectedIndex = getSelectedAndFocusedIndex(listView);
            int startFromIndex;
            // With no current item the search starts at 0, and from the last item it wraps to 0;
            // otherwise it starts at the next item.
            if (startFromSelectedIndex < 0) {
                startFromIndex = 0;
            } else if (startFromSelectedIndex == listView.Items.Count - 1) {
                startFromIndex = 0;
            } else {
                startFromIndex = startFromSelectedIndex + 1;
            }
            int foundIndex = findInListView(listView, startFromIndex, +1, matchIndex);
            // A match equal to the current item means the search came back round to where it
            // began, and that is not reported as a new find.
            if (foundIndex >= 0 && foundIndex != startFromSelectedIndex) {
                listView.setSelectedIndex(foundIndex);
                int ensureVisibleIndex = Math.Min(listView.Items.Count - 1, foundIndex + 3);
                listView.EnsureVisible(ensureVisibleIndex);
                return true;
            }
            return false;
        }

        public static Boolean findPreviousInListViewAndSelect(this ListView listView, Predicate<int> matchIndex) {
            int startFromSelectedIndex = getSelectedAndFocusedIndex(listView);
            int startFromIndex;
            // Covers both no current item (-1) and the first item; either way the search starts
            // from the last item.
            if (startFromSelectedIndex <= 0) {
                startFromIndex = listView.Items.Count - 1;
            } else {
                startFromIndex = startFromSelectedIndex - 1;
            }
            int foundIndex = findInListView(listView, startFromIndex, -1, matchIndex);
            if (foundIndex >= 0 && foundIndex != startFromSelectedIndex) {
                listView.setSelectedIndex(foundIndex);
                // Mirrors the forward search by showing up to three rows before the match, clamped
                // at 0.
                int ensureVisibleIndex = Math.Max(0, foundIndex - 3);
                listView.EnsureVisible(ensureVisibleIndex);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Row filter for getDelimitedTextFromCells; returning false skips the row.
        /// </summary>
        private delegate Boolean includeThisIndex(int index);

        /// <summary>
        /// Builds one line per row from from to to, both included. Each line joins the text of the
        /// first Columns.Count subitems with delimiterText and ends with CRLF, the last line
        /// included. A null iti includes every row, and cell text goes in unchanged. With cells A
        /// and B and delimiter ";", a row becomes "A;B\r\n".
        /// </summary>
        private static String getDelimitedTextFromCells(this ListView listView, String delimiterText, int from, int to, includeThisIndex iti) {
            String text = "";
            using (WaitCursor waitCursor = new WaitCursor(to - from > 1000)) {
                for (int i = from; i <= to; i++) {
                    if (iti != null && iti(i) == false) {
                        continue;
                    }
                    String s = "";
                    for (int j = 0; j < listView.Columns.Count; j++) {
                        if (j > 0) {
                            s += delimiterText;
                        }
                        s += listView.Items[i].SubItems[j].Text;
                    }
                    text += s + "\r\n";
                }
            }
            return text;
        }

        public static String getCSVTextFromSelectedCells(this ListView listView, String listSeparator) {
            int from = getFirstSelectedIndex(listView);
            int to = getLastSelectedIndex(listView);
            // The span from the first to the last selected index may include unselected rows, so
            // the filter keeps only rows that are Selected.
            String text = getDelimitedTextFromCells(listView, listSeparator, from, to, (int index) => { return listView.Items[index].Selected; });
            return text;
        }

        public static String getCSVTextFromSelectedCells(this ListView listView) {
            // Uses the current culture's list separator, such as a comma in en-US.
            String text = listView.getCSVTextFromSelectedCells(CultureInfo.CurrentCulture.TextInfo.ListSeparator);
            return text;
        }

        public static String getCSVTextFromAllCells(this ListView listView, String listSeparator) {
            int from = 0;
            // For an empty list, to is -1, the loop is skipped and the text is empty.
            int to = listView.Items.Count - 1;
            String text = getDelimitedTextFromCells(listView, listSeparator, from, to, null);
            return text;
        }

        public static String getCSVTextFromAllCells(this ListView listView) {
            String text = listView.getCSVTextFromAllCells(CultureInfo.CurrentCulture.TextInfo.ListSeparator);
            return text;
        }

        public static Boolean copySelectedCellsToClipboardAsCSV(this ListView listView, String listSeparator, Boolean showMessages) {
            try {
                using (WaitCursor waitCursor = new WaitCursor(listView.SelectedIndices.Count > 1000)) {
                    String text = listView.getCSVTextFromSelectedCells(listSeparator);
                    Clipboard.SetText(text);
                }
            } catch {
                if (showMessages) {
                    MessageBoxUtils.showError(Resources.IDS_POPUP_ERROR, Resources.IDS_CLIPBOARD_COPY_ERROR);
                }
                return false;
            }
            return true;
        }

        public static Boolean copySelectedCellsToClipboardAsCSV(this ListView listView, Boolean showMessages) {
            Boolean ret = listView.copySelectedCellsToClipboardAsCSV(CultureInfo.CurrentCulture.TextInfo.ListSeparator, showMessages);
            return ret;
        }

        public static Boolean copyAllCellsToClipboardAsCSV(this ListView listView, String listSeparator, Boolean showMessages) {
            try {
                using (WaitCursor waitCursor = new WaitCursor(listView.Items.Count > 1000)) {
                    String text = listView.getCSVTextFromAllCells(listSeparator);
                    Clipboard.SetText(text);
                }
            } catch {
                if (showMessages) {
                    MessageBoxUtils.showError(Resources.IDS_POPUP_ERROR, Resources.IDS_CLIPBOARD_COPY_ERROR);
                }
                return false;
            }
            return true;
        }

        public static Boolean copyAllCellsToClipboardAsCSV(this ListView listView, Boolean showMessages) {
            Boolean ret = listView.copyAllCellsToClipboardAsCSV(CultureInfo.CurrentCulture.TextInfo.ListSeparator, showMessages);
            return ret;
        }

        public static Boolean saveAllCellsToFileAsCSV(this ListView listView, String listSeparator, String filePath, Boolean showMessages) {
            // The wait cursor stays up until the method returns, including while an error box is
            // open.
            using (WaitCursor waitCursor = new WaitCursor(listView.Items.Count > 1000)) {
                try {
                    String text = listView.getCSVTextFromAllCells(listSeparator);
                    // File.WriteAllText creates filePath or overwrites it.
                    File.WriteAllText(filePath, text);
                } catch(Exception ex) {
                    if (showMessages) {
                        // The error box lists the exception chain, and filePath is the format
                        // argument of the resource message.
                        MessageBoxUtils.showException(Resources.IDS_POPUP_ERROR, ex, Resources.IDS_WRITE_FILE_ERROR, filePath);
                    }
                    return false;
                }
            }
            return true;
        }
        public static Boolean saveAllCellsToFileAsCSV(this ListView listView, String filePath, Boolean showMessages) {
            Boolean ret = listView.saveAllCellsToFileAsCSV(CultureInfo.CurrentCulture.TextInfo.ListSeparator, filePath, showMessages);
            return ret;
        }

        public static void autoResizeAllColumns(this ListView listView) {
            for (int i = 0; i < listView.Columns.Count; i++) {
                // ColumnContent sizes each column to its widest cell text, without regard to the
                // header.
                listView.AutoResizeColumn(i, ColumnHeaderAutoResizeStyle.ColumnContent);
            }
        }
    }
}
