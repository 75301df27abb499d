using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IGSS.Properties;

namespace IGSS {
    /// <summary>
    /// Utility methods for data grid views (the counterpart of ListViewUtils).
    /// </summary>
    public static class DataGridViewUtils {
        /// <summary>
        /// The visible columns in the order they are shown.
        /// </summary>
        public static List<DataGridViewColumn> getVisibleColumns(this DataGridView grid) {
            return grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
        }

        /// <summary>
        /// One line for each row, the visible cells as they are shown (formatted), joined by the
        /// delimiter and ended by CRLF. Rows that are hidden, and the new row, are left out.
        /// </summary>
        public static String getCSVTextFromAllCells(this DataGridView grid, String listSeparator) {
            List<DataGridViewColumn> columns = grid.getVisibleColumns();
            StringBuilder text = new StringBuilder();
            foreach (DataGridViewRow row in grid.Rows) {
                if (row.IsNewRow || !row.Visible) {
                    continue;
                }
                for (int j = 0; j < columns.Count; j++) {
                    if (j > 0) {
                        text.Append(listSeparator);
                    }
                    text.Append(Convert.ToString(row.Cells[columns[j].Index].FormattedValue));
                }
                text.Append("\r\n");
            }
            return text.ToString();
        }

        public static Boolean saveAllCellsToFileAsCSV(this DataGridView grid, String filePath, Boolean showMessages) {
            using (WaitCursor waitCursor = new WaitCursor(grid.Rows.Count > 1000)) {
                try {
                    File.WriteAllText(filePath, grid.getCSVTextFromAllCells(CultureInfo.CurrentCulture.TextInfo.ListSeparator));
                } catch (Exception ex) {
                    if (showMessages) {
                        MessageBoxUtils.showException(Resources.IDS_POPUP_ERROR, ex, Resources.IDS_WRITE_FILE_ERROR, filePath);
                    }
                    return false;
                }
            }
            return true;
        }
    }
}
