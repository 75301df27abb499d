/*
 * Shows driver debug log entries in a virtual-mode list view, read from the selected driver's
 * current log, its previous log, or a chosen file. readLogs asks the shared reader to switch files
 * and read only new entries, which are appended to logItems. addToListView then turns each entry
 * that passes doesItemMatchFilter into one row per text line in virtualItems, and the list view
 * fetches those rows on demand. Display and filter settings live in public fields: updateControls
 * copies them into the controls while events are suppressed, and each change handler writes one
 * field back and rebuilds the rows from logItems. initializeControl must run with the comCB before
 * anything is read; a one-second timer rereads while both autoUpdate and allowAutoUpdate allow it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IGSS
{
    public class DriverLogControl : UserControl
    {
        // =================================================================================================

        private comCB com;                          // The comCB object used to work with IGSS
        /// <summary>
        /// This is a counter rather than a flag, so nested suppressed sections (updateControls
        /// called inside initializeControl) re-enable the handlers only when the outermost section
        /// brings it back to zero.
        /// </summary>
        private int ignoreEvents = 0;               // Used to inhibit recursive event handling
        /// <summary>
        /// Holds the untranslated base text, so the arrow prefix or suffix is rebuilt from it each
        /// time instead of being appended again.
        /// </summary>
        private string filterButtonText;            // Text used in the filter button
        /// <summary>
        /// Holds the base header text that updateControls appends " (UTC)" to.
        /// </summary>
        private string timeColumnText;              // Text used in the time column header of the list view
        private Font fixedTextFont = null;          // A fixed width font to be used in the text column
        /// <summary>
        /// Created with an empty path; readLogs points it at the real file through setFile before
        /// each read.
        /// </summary>
        private dbglog.Reader logReader = new dbglog.Reader("");  // Used to open and read log files
        /// <summary>
        /// Keeps every entry read from the current file, unfiltered and in read order, so a filter
        /// change can rebuild the rows without rereading the file.
        /// </summary>
        private List<DriverLogItem> logItems = new List<DriverLogItem>();  // The list of log items
        /// <summary>
        /// Holds one entry per displayed row; a log entry with three text lines contributes three
        /// rows. VirtualListSize is set from its count.
        /// </summary>
        private List<ItemStrings> virtualItems = new List<ItemStrings>();  // Items retrieved by ListView
        /// <summary>
        /// Only gates the timer tick; the timer itself still runs while this is false.
        /// </summary>
        private bool allowAutoUpdate = true;        // Used to avoid excessive auto updating

        // =================================================================================================

        public DriverLogControl()
        {
            // InitializeComponent assigns values such as numMax.Value, which raise change events.
            // With the counter raised, those handlers do nothing while com and the fields are not
            // yet set up.
            ++ignoreEvents;
            InitializeComponent();
            filterButtonText = buttonFilter_DontTranslate.Text;
            this.buttonFilter_DontTranslate.Text = filterButtonText + " >>";
            timeColumnText = this.listView.Columns[0].Text;
            --ignoreEvents;
        }

        /// <summary>
        /// Resets the filters to defaults: level 0 to 99, and a time window from local midnight
        /// today to the next midnight, stored as UTC. For example, in a UTC+2 zone the window runs
        /// from 22:00 UTC on the previous day to 22:00 UTC today.
        /// </summary>
        public void initializeControl(comCB com)
        {
            ++ignoreEvents;
            this.com = com;
            filterOnLogLevel = false;
            filterLogLevelLow = 0;
            filterLogLevelHigh = 99;
            filterOnTime = false;
            DateTime today = DateTime.Now;
            filterTimeLow = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
            filterTimeLow = filterTimeLow.ToUniversalTime();
            filterTimeHigh = filterTimeLow + new TimeSpan(24, 0, 0);
            filterTimeHigh = filterTimeHigh.ToUniversalTime();
            filterOnText = false;
            // The combo must be filled before driverID is read from its selection; if no driver is
            // listed, driverID becomes 0.
            fillDriverCombo();
            driverID = getSelectedDriverID();
            updateControls();
            updateNow();
            --ignoreEvents;
        }

        public void terminateControl()
        {
        }

        /// <summary>
        /// Rebuilds the filter button text from the cached base text to match the panel's
        /// visibility, then reapplies the field values to the controls.
        /// </summary>
        void cultureManager_UICultureChanged(CultureInfo newCulture)
        {
            this.buttonFilter_DontTranslate.Text = panelFilter.Visible ? "<< " + filterButtonText : filterButtonText + " >>";
            updateControls();
        }

        /// <summary>
        /// Re-enables timer-driven reads. It does not start the timer; the timer follows
        /// autoUpdate.
        /// </summary>
        public void enableAutoUpdate()
        {
            allowAutoUpdate = true;
        }

        public void disableAutoUpdate()
        {
            allowAutoUpdate = false;
        }

        /// <summary>
        /// Reads only what changed since the last read, the same as Refresh and F5.
        /// </summary>
        public void updateNow()
        {
            readLogs();
        }

        /// <summary>
        /// Keeps the previously chosen driverID selected if it is still listed, and otherwise
        /// selects the first entry. An empty list leaves nothing selected.
        /// </summary>
        private void fillDriverCombo()
        {
            ComboDriver selectedDriver = null;
            this.comboDriver.Items.Clear();
            List<DRVID> startingIDs = sharedMem.listStartingDrivers(com, true);
            foreach (DRVID drvid in startingIDs)
            {
                ComboDriver comboDriver = new ComboDriver();
                comboDriver.driverID = drvid;
                comboDriver.driverName = sharedMem.getDriverLongName(drvid);
                this.comboDriver.Items.Add(comboDriver);
                if (drvid == this.driverID)
                    selectedDriver = comboDriver;
            }
            if (this.comboDriver.Items.Count > 0)
            {
                if (selectedDriver != null)
                    this.comboDriver.SelectedItem = selectedDriver;
                else
                    this.comboDriver.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns 0 when nothing is selected or the selection is not a ComboDriver.
        /// </summary>
        private DRVID getSelectedDriverID()
        {
            DRVID drvid = 0;
            ComboDriver comboDriver = this.comboDriver.SelectedItem as ComboDriver;
            if (comboDriver != null)
                drvid = comboDriver.driverID;
            return drvid;
        }

        /// <summary>
        /// Copies the option fields into the controls. The counter is raised so that setting
        /// Checked, Value or Text does not run handlers that would write back to the fields and
        /// refilter.
        /// </summary>
        private void updateControls()
        {
            ++ignoreEvents;

            this.checkUTC.Checked = showUTC;
            // Adds a trailing space and then either "(UTC)" or nothing, for example "Time (UTC)".
            this.listView.Columns[0].Text = timeColumnText + " " + (showUTC ? "(UTC)" : "");

            this.checkLevel.Checked = filterOnLogLevel;
            this.labelMin.Enabled = filterOnLogLevel;
            this.numMin.Enabled = filterOnLogLevel;
            // A NumericUpDown throws when given a value outside its Minimum and Maximum, so the
            // level fields must stay within the range of the level controls.
            this.numMin.Value = (decimal)filterLogLevelLow;
            this.labelMax.Enabled = filterOnLogLevel;
            this.numMax.Enabled = filterOnLogLevel;
            this.numMax.Value = (decimal)filterLogLevelHigh;

            this.checkFilterTime.Checked = filterOnTime;
            this.labelLow.Enabled = filterOnTime;
            this.dateLow.Enabled = filterOnTime;
            // The time fields hold UTC values; the pickers show local time unless showUTC is set.
            if (!showUTC)
                this.dateLow.Value = filterTimeLow.ToLocalTime();
            else
                this.dateLow.Value = filterTimeLow;

            this.labelHigh.Enabled = filterOnTime;
            this.dateHigh.Enabled = filterOnTime;
            if (!showUTC)
                this.dateHigh.Value = filterTimeHigh.ToLocalTime();
            else
                this.dateHigh.Value = filterTimeHigh;

            this.checkFilterText.Checked = filterOnText;
            this.editFilterText.Enabled = filterOnText;
            this.labelWildcards.Enabled = filterOnText;

            this.radioActive.Checked = logSource == DISPLAYSOURCE.DRIVER_CURRENT;
            this.radioPrevious.Checked = logSource == DISPLAYSOURCE.DRIVER_PREVIOUS;
            this.radioFile.Checked = logSource == DISPLAYSOURCE.FILE;
            this.textFile.Enabled = this.radioFile.Checked;
            // The text is written only when it differs from the trimmed box contents, so a path
            // the user is typing is not overwritten just for its surrounding spaces.
            if (this.textFile.Text.Trim() != filePath)
                this.textFile.Text = filePath;
            this.buttonBrowse.Enabled = this.radioFile.Checked;

            // The driver combo is shown only for the two driver sources; the read-only header
            // shows the path when the source is a file.
            this.comboDriver.Visible = logSource == DISPLAYSOURCE.DRIVER_CURRENT || logSource == DISPLAYSOURCE.DRIVER_PREVIOUS;
            this.textHeader.Text = this.filePath;
            this.textHeader.Visible = logSource == DISPLAYSOURCE.FILE;

            this.checkAuto.Checked = autoUpdate;
            this.autoTimer.Enabled = autoUpdate;

            --ignoreEvents;
        }

        /// <summary>
        /// Walks driver slots 1 to N (the index passed is 1-based) and skips ids of 0 and drivers
        /// with no owning application. It keeps a driver when its registry activation condition
        /// contains the single-user flag in single-user backup mode, or the multi-user flag
        /// otherwise. A missing condition defaults to both flags. For example, a driver marked
        /// multi-user only is left out in backup mode.
        /// </summary>
        private List<DRVID> listStartingDrivers()
        {
            List<DRVID> ids = new List<DRVID>();
            int drivers = sharedMem.iGetNumberOfDrivers();
            for (int i = 0; i < drivers; ++i)
            {
                DRVID drvid = sharedMem.getDriverId(i + 1);
                if (drvid != 0)
                {
                    IGSSAPPID appid = sharedMem.findAppForDriver(drvid);
                    if (appid != 0)
                    {
                        string drvKey = String.Format("CommDrv\\DrvDataBase\\Driver{0}", drvid);
                        string drvName = reg.myGetPrivateProfileString(drvKey, "DrvShortName", "", reg.REGDEST.REG_GLOBALE);
                        ACTVATION_CONDITION actCond = (ACTVATION_CONDITION)reg.myGetPrivateProfileInt(drvName, "activationcondition", (int)(ACTVATION_CONDITION.APPISSINGLEUSER | ACTVATION_CONDITION.APPISMULTIUSER), reg.REGDEST.REG_GLOBALE);
                        if (com.bStartAsSingleUserBackup && (actCond & ACTVATION_CONDITION.APPISSINGLEUSER) == ACTVATION_CONDITION.APPISSINGLEUSER)
                            ids.Add(drvid);
                        else if (!com.bStartAsSingleUserBackup && (actCond & ACTVATION_CONDITION.APPISMULTIUSER) == ACTVATION_CONDITION.APPISMULTIUSER)
                            ids.Add(drvid);
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// Returns true only when new entries were read. A true result from setFile is treated as a
        /// switch to another file: all rows are dropped and sameFile becomes false, so the first
        /// row is selected afterwards instead of keeping the selection.
        /// </summary>
        private bool readLogs()
        {
            bool sameFile = true;

            switch (logSource)
            {
                case DISPLAYSOURCE.DRIVER_CURRENT:
                    if (logReader.setFile(dbglog.getDriverLogFilePath(driverID)))
                    {
                        logItems.Clear();
                        virtualItems.Clear();
                        listView.VirtualListSize = 0;
                        sameFile = false;
                    }
                    break;
                case DISPLAYSOURCE.DRIVER_PREVIOUS:
                    if (logReader.setFile(dbglog.getDriverBakFilePath(driverID)))
                    {
                        logItems.Clear();
                        virtualItems.Clear();
                        listView.VirtualListSize = 0;
                        sameFile = false;
                    }
                    break;
                case DISPLAYSOURCE.FILE:
                    if (logReader.setFile(filePath))
                    {
                        logItems.Clear();
                        virtualItems.Clear();
                        listView.VirtualListSize = 0;
                        sameFile = false;
                    }
                    break;
            }

            // If nothing changed, the list is left as it is.
            if (!logReader.hasFileChanged())
                return false;

            // When the reader reports the file as new, reading restarts at the beginning and the
            // old rows are discarded, so entries are not shown twice.
            if (logReader.isFileNew())
            {
                logReader.seekToBeginning();
                logItems.Clear();
                virtualItems.Clear();
                listView.VirtualListSize = 0;
                sameFile = false;
            }

            List<DriverLogItem> newItems;
            using (WaitCursor waitCursor = new WaitCursor(true))
            {
                newItems = logReader.readNewDriverLogItems();
                // Passes the number of entries already held as the starting offset; each entry's
                // index parity later chooses its row colour.
                logReader.reIndexDriverLogItems(newItems, logItems.Count);
                logItems.AddRange(newItems);
                addToListView(newItems, sameFile);
            }
            return newItems.Count > 0;  // Return true if there's any new items
        }

        /// <summary>
        /// Appends rows only for the entries that pass the filter. Callers that rebuild the list
        /// must clear virtualItems first. With keepSelected, a selection on the last row follows
        /// the new end, and any other selection stays where it is. Without keepSelected, the first
        /// row is selected. The wait cursor is shown only for more than 1000 entries.
        /// </summary>
        private void addToListView(List<DriverLogItem> newItems, bool keepSelected)
        {
            if (newItems.Count > 0)
            {
                using (WaitCursor waitCursor = new WaitCursor(newItems.Count > 1000))
                {
                    for (int i = 0; i < newItems.Count; ++i)
                    {
                        if (!doesItemMatchFilter(newItems[i]))
                            continue;
                        string strTime = "";
                        // A null time gives a blank time cell. The invariant culture keeps the "/"
                        // and ":" separators fixed regardless of the user's locale, and the
                        // milliseconds follow a colon.
                        if (newItems[i].timeutc != null)
                        {
                            DateTime dt = !showUTC ? newItems[i].timeutc.Value.ToLocalTime() : newItems[i].timeutc.Value;
                            strTime = dt.ToString("yyyy/MM/dd HH:mm:ss:fff", CultureInfo.InvariantCulture);
                        }
                        string strLevel = "";
                        // A negative level is shown as a blank cell.
                        if (newItems[i].level >= 0)
                            strLevel = Convert.ToString(newItems[i].level);
                        string strText = "";
                        // An entry with no text still gets one row. Each extra line becomes a
                        // continuation row with blank time and level that refers to the same
                        // entry, so it shares that entry's colour.
                        if (newItems[i].text.Length > 0)
                            strText = newItems[i].text[0];
                        ItemStrings itemStr = new ItemStrings(newItems[i], strTime, strLevel, strText);
                        virtualItems.Add(itemStr);
                        for (int j = 1; j < newItems[i].text.Length; ++j)
                        {
                            ItemStrings txtItemStr = new ItemStrings(newItems[i], "", "", newItems[i].text[j]);
                            virtualItems.Add(txtItemStr);
                        }
                    }
                    // This must be checked before VirtualListSize grows, because afterwards the
                    // old last row is no longer last.
                    bool selectionIsAtEnd = ListViewUtils.isSelectionAtEnd(listView);
                    listView.VirtualListSize = virtualItems.Count;
                    if (!keepSelected && this.listView.Items.Count > 0)
                        ListViewUtils.setSelectedIndex(listView, 0);
                    if (keepSelected)
                    {
                        if (selectionIsAtEnd)
                            ListViewUtils.moveSelectionToEnd(listView);
                    }
                    this.listView.Refresh();
                }
            }
        }

        /// <summary>
        /// Every enabled criterion must pass, and the bounds are inclusive: with levels 2 to 5,
        /// level 5 passes and level 6 fails. Comparisons on a null timeutc are false in C#, so an
        /// entry without a time passes the time filter.
        /// </summary>
        private bool doesItemMatchFilter(DriverLogItem logItem)
        {
            if (filterOnLogLevel)
            {
                if (logItem.level < filterLogLevelLow || filterLogLevelHigh < logItem.level)
                    return false;
            }
            if (filterOnTime)
            {
                if (logItem.timeutc < filterTimeLow || filterTimeHigh < logItem.timeutc)
                    return false;
            }
            // With no regex, the text filter is skipped even when enabled. A match on any one line
            // is enough.
            if (filterOnText && filterTextRegex != null)
            {
                bool matches = false;
                for (int i = 0; i < logItem.text.Length; ++i)
                {
                    if (filterTextRegex.IsMatch(logItem.text[i]))
                    {
                        matches = true;
                        break;
                    }
                }
                if (!matches)
                    return false;
            }
            return true;    // The item matches the filter criterias so return true
        }

        /// <summary>
        /// Rebuilds the rows from all stored entries without rereading the file, keeping a
        /// selection that sits at the end.
        /// </summary>
        private void updateControlsAndApplyFilter()
        {
            updateControls();
            virtualItems.Clear();
            addToListView(logItems, true);
        }

        // =================================================================================================
        // Handling events

        private void checkUTC_CheckedChanged(object sender, EventArgs e)
        {
            // Each handler acts only when the counter is zero, so the handlers stay silent while
            // the code itself is setting control values.
            if (ignoreEvents == 0)
            {
                showUTC = checkUTC.Checked;
                updateControlsAndApplyFilter();
            }
        }

        private void checkFilterTime_CheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                filterOnTime = checkFilterTime.Checked;
                updateControlsAndApplyFilter();
            }
        }

        private void dateLow_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                // The picker shows local time unless showUTC is set, so its value is converted
                // back to UTC before it is stored.
                DateTime newLowTime = this.dateLow.Value;
                if (!showUTC)
                    newLowTime = newLowTime.ToUniversalTime();
                filterTimeLow = newLowTime;
                updateControlsAndApplyFilter();
            }
        }

        private void dateHigh_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                DateTime newHighTime = this.dateHigh.Value;
                if (!showUTC)
                    newHighTime = newHighTime.ToUniversalTime();
                filterTimeHigh = newHighTime;
                updateControlsAndApplyFilter();
            }
        }

        private void checkLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                filterOnLogLevel = checkLevel.Checked;
                updateControlsAndApplyFilter();
            }
        }

        private void numMin_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                filterLogLevelLow = Convert.ToInt32(numMin.Value);
                updateControlsAndApplyFilter();
            }
        }

        private void numMax_ValueChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                filterLogLevelHigh = Convert.ToInt32(numMax.Value);
                updateControlsAndApplyFilter();
            }
        }

        private void checkFilterText_CheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                filterOnText = checkFilterText.Checked;
                updateControlsAndApplyFilter();
            }
        }

        private void editFilterText_TextChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                // The wildcard text is turned into a regex on every keystroke; the regex is used
                // only while filterOnText is set.
                filterTextRegex = RegExUtils.wildcardToRegex(editFilterText.Text);
                updateControlsAndApplyFilter();
            }
        }

        private void radioActive_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when the source actually changes, then rereads from the newly chosen file.
            if (ignoreEvents == 0 && logSource != DISPLAYSOURCE.DRIVER_CURRENT)
            {
                logSource = DISPLAYSOURCE.DRIVER_CURRENT;
                updateControls();
                readLogs();
            }
        }

        private void radioPrevious_CheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0 && logSource != DISPLAYSOURCE.DRIVER_PREVIOUS)
            {
                logSource = DISPLAYSOURCE.DRIVER_PREVIOUS;
                updateControls();
                readLogs();
            }
        }

        private void radioFile_CheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0 && logSource != DISPLAYSOURCE.FILE)
            {
                logSource = DISPLAYSOURCE.FILE;
                updateControls();
                readLogs();
            }
        }

        private void textFile_TextChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                // Every edit of the path triggers a reread attempt with the trimmed text.
                filePath = textFile.Text.Trim();
                updateControls();
                readLogs();
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // Setting textFile.Text raises textFile_TextChanged, which loads the chosen file.
            openFileDialog.InitialDirectory = sharedMem.getIGSSLogPath();
            if (DialogResult.OK == openFileDialog.ShowDialog())
                textFile.Text = openFileDialog.FileName;
        }

        private void buttonShowInExplorer_Click(object sender, EventArgs e)
        {
            if (logReader.fullFileName != null)
            {
                if (File.Exists(logReader.fullFileName))
                    Win32.ShowFileInExplorer(logReader.fullFileName);
            }
        }

        /// <summary>
        /// Builds each row from its cached strings when the list view asks for it. If that fails,
        /// for example because an index lies beyond virtualItems, a row of "?" cells is returned so
        /// the list view still gets an item.
        /// </summary>
        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            Color backColor, foreColor;
            try
            {
                e.Item = new ListViewItem(virtualItems[e.ItemIndex].subItemStrings);
                foreColor = SystemColors.WindowText;
                // Parity comes from the log entry's index, not the row index, so the continuation
                // lines of one entry share its background.
                if (virtualItems[e.ItemIndex].logItemRef.index % 2 == 0)
                    backColor = Color.FromArgb(243, 249, 255);
                else
                    backColor = SystemColors.Window;
                // This must be false for the sub-item font below to apply; it is also why the
                // colours are set on every sub-item.
                e.Item.UseItemStyleForSubItems = false;
                e.Item.BackColor = backColor;
                e.Item.ForeColor = foreColor;
                foreach (ListViewItem.ListViewSubItem subItem in e.Item.SubItems)
                {
                    subItem.BackColor = backColor;
                    subItem.ForeColor = foreColor;
                }
                // The fixed-width font is created once and reused for every row after that.
                if (fixedTextFont == null)
                    fixedTextFont = new Font("Lucida Console", 9);
                // Sub-item 2 is the text column.
                e.Item.SubItems[2].Font = fixedTextFont;
            }
            catch
            {
                string[] substitutes = new string[listView.Columns.Count];
                for (int i = 0; i < substitutes.Length; ++i)
                    substitutes[i] = "?";
                e.Item = new ListViewItem(substitutes);
            }
        }

        private void comboDriver_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                // Rereads from the newly selected driver's log; setFile sees a different path and
                // clears the old rows.
                driverID = getSelectedDriverID();
                updateControls();
                readLogs();
            }
        }

        private void buttonFilter_Click(object sender, EventArgs e)
        {
            // Shows or hides the filter panel, with the arrows pointing the way the next click
            // moves it.
            panelFilter.Visible = !panelFilter.Visible;
            this.buttonFilter_DontTranslate.Text = panelFilter.Visible ? "<< " + filterButtonText : filterButtonText + " >>";
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            readLogs();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Exports the list view's cells as CSV through ListViewUtils.
            saveFileDialog.InitialDirectory = sharedMem.getIGSSLogPath();
            if (DialogResult.OK == saveFileDialog.ShowDialog())
                ListViewUtils.saveAllCellsToFileAsCSV(listView, saveFileDialog.FileName, true);
        }

        public void gotoEnd()
        {
            ListViewUtils.moveSelectionToEnd(listView);
        }

        private void buttonEnd_Click(object sender, EventArgs e)
        {
            gotoEnd();
            listView.Focus();
        }

        private void textFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter searches forward in the text column, and Escape clears the find box and
            // returns focus to the list.
            if (e.KeyChar == '\x0D')
            {
                if (textFind.Text != "")
                    ListViewUtils.findNextInListViewAndSelect(listView, 2 /* column */, textFind.Text);
                e.Handled = true;
            }
            else if (e.KeyChar == '\x1B')
            {
                textFind.Text = "";
                listView.Focus();
            }
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            if (textFind.Text != "")
            {
                if (ListViewUtils.findNextInListViewAndSelect(listView, 2 /* column */, textFind.Text))
                    listView.Focus();
            }
        }

        /// <summary>
        /// Only records the choice; updateControls then enables or disables the timer to match it.
        /// </summary>
        private void checkAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (ignoreEvents == 0)
            {
                autoUpdate = checkAuto.Checked;
                updateControls();
            }
        }

        /// <summary>
        /// The timer is disabled during the read so that another tick cannot start a second read
        /// before this one ends. Exceptions are swallowed so the timer is always re-enabled.
        /// </summary>
        private void autoTimer_Tick(object sender, EventArgs e)
        {
            if (allowAutoUpdate)
            {
                this.autoTimer.Enabled = false; // Ensure that we cannot reenter this
                try
                {
                    readLogs();
                }
                catch
                {
                    // Ignore any exeptions and just continue
                }
                this.autoTimer.Enabled = true;  // Ok, reenable the timer...
            }
        }

        private void listView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ctrl+A arrives as character 1 and selects all rows; Ctrl+C arrives as character 3
            // and copies the selected cells as CSV.
            if (e.KeyChar == (char)1)
            {
                ListViewUtils.selectAll(listView);
                e.Handled = true;
            }
            else if (e.KeyChar == (char)3)
            {
                ListViewUtils.copySelectedCellsToClipboardAsCSV(listView, true);
                e.Handled = true;
            }
            else
            {
                // If the user typed a word character, start a search with it in the find box
                bool regexIsValid = Regex.IsMatch(Convert.ToString(e.KeyChar), @"^\w*$");
                // A letter, digit or underscore starts a search: it moves to the find box as its
                // first character, with the caret placed after it so further typing appends.
                if (regexIsValid)
                {
                    ++ignoreEvents;
                    this.textFind.Text = Convert.ToString(e.KeyChar);
                    this.textFind.Focus();
                    this.textFind.Select(1, 0);
                    e.Handled = true;
                    --ignoreEvents;
                }
            }
        }

        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // Only a plain F5 rereads; F5 with any modifier key is ignored.
                if ((e.Modifiers & Keys.Modifiers) == Keys.None)
                {
                    readLogs();
                    e.Handled = true;
                }
            }
        }

        // =================================================================================================
        // Options handled (get/set) by this control

        public enum DISPLAYSOURCE { DRIVER_CURRENT, DRIVER_PREVIOUS, FILE };
        /// <summary>
        /// These public options are read and set by the host. Changes take effect on the next
        /// updateControls or readLogs.
        /// </summary>
        public bool showUTC = false;
        public DISPLAYSOURCE logSource = DISPLAYSOURCE.DRIVER_CURRENT;
        public DRVID driverID = 0;
        public string filePath = "";
        public bool autoUpdate = false;
        public bool filterOnLogLevel = false;
        public int filterLogLevelLow = 0;
        /// <summary>
        /// initializeControl replaces this with 99.
        /// </summary>
        public int filterLogLevelHigh = 0;
        public bool filterOnTime = false;
        /// <summary>
        /// initializeControl replaces both bounds with today's window.
        /// </summary>
        public DateTime filterTimeLow = DateTime.MinValue;
        public DateTime filterTimeHigh = DateTime.MaxValue;
        public bool filterOnText = false;
        /// <summary>
        /// Null means no text filtering, even while filterOnText is set.
        /// </summary>
        public Regex filterTextRegex = null;

        // =================================================================================================
        // Defining helper classes

        private class ItemStrings
        {
            /// <summary>
            /// Kept for its index, which sets the row colour.
            /// </summary>
            public DriverLogItem logItemRef;
            public string[] subItemStrings;
            internal ItemStrings(DriverLogItem itemRef, string strTime, string strLevel, string strText)
            {
                this.logItemRef = itemRef;
                // The three strings follow the column order: time, level, text.
                this.subItemStrings = new string[3];
                this.subItemStrings[0] = strTime;
                this.subItemStrings[1] = strLevel;
                this.subItemStrings[2] = strText;
            }
        }

        // =================================================================================================

        private class ComboDriver
        {
            public DRVID driverID;
            public string driverName;
            /// <summary>
            /// The combo box shows the text returned here.
            /// </summary>
            public override string ToString()
            {
                return driverName;
            }
        }

        // =================================================================================================
        // Component designer code

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the resources supply localised text and positions. Handlers wired here
        /// can fire during this call, which the constructor guards against. The numMax value of 10
        /// set here is overwritten by updateControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverLogControl));
            this.panelClient = new System.Windows.Forms.Panel();
            this.panelLog = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.checkAuto = new System.Windows.Forms.CheckBox();
            this.buttonFilter_DontTranslate = new System.Windows.Forms.Button();
            this.comboDriver = new System.Windows.Forms.ComboBox();
            this.textHeader = new System.Windows.Forms.TextBox();
            this.listView = new ListViewNoFlicker();
            this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLevel = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderText = new System.Windows.Forms.ColumnHeader();
            this.buttonEnd = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.textFind = new System.Windows.Forms.TextBox();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.groupDisplayFormat = new System.Windows.Forms.GroupBox();
            this.checkUTC = new System.Windows.Forms.CheckBox();
            this.groupTime = new System.Windows.Forms.GroupBox();
            this.labelHigh = new System.Windows.Forms.Label();
            this.labelLow = new System.Windows.Forms.Label();
            this.dateHigh = new System.Windows.Forms.DateTimePicker();
            this.dateLow = new System.Windows.Forms.DateTimePicker();
            this.checkFilterTime = new System.Windows.Forms.CheckBox();
            this.groupLevel = new System.Windows.Forms.GroupBox();
            this.checkLevel = new System.Windows.Forms.CheckBox();
            this.labelMin = new System.Windows.Forms.Label();
            this.numMin = new System.Windows.Forms.NumericUpDown();
            this.labelMax = new System.Windows.Forms.Label();
            this.numMax = new System.Windows.Forms.NumericUpDown();
            this.groupFilterText = new System.Windows.Forms.GroupBox();
            this.labelWildcards = new System.Windows.Forms.Label();
            this.editFilterText = new System.Windows.Forms.TextBox();
            this.checkFilterText = new System.Windows.Forms.CheckBox();
            this.groupEventSource = new System.Windows.Forms.GroupBox();
            this.buttonShowInExplorer = new System.Windows.Forms.Button();
            this.radioPrevious = new System.Windows.Forms.RadioButton();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textFile = new System.Windows.Forms.TextBox();
            this.radioFile = new System.Windows.Forms.RadioButton();
            this.radioActive = new System.Windows.Forms.RadioButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.autoTimer = new System.Windows.Forms.Timer(this.components);
            this.cultureManager = new CultureManager(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelClient.SuspendLayout();
            this.panelLog.SuspendLayout();
            this.panelFilter.SuspendLayout();
            this.groupDisplayFormat.SuspendLayout();
            this.groupTime.SuspendLayout();
            this.groupLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).BeginInit();
            this.groupFilterText.SuspendLayout();
            this.groupEventSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelClient
            // 
            this.panelClient.Controls.Add(this.panelLog);
            this.panelClient.Controls.Add(this.panelFilter);
            resources.ApplyResources(this.panelClient, "panelClient");
            this.panelClient.Name = "panelClient";
            // 
            // panelLog
            // 
            this.panelLog.Controls.Add(this.buttonSave);
            this.panelLog.Controls.Add(this.checkAuto);
            this.panelLog.Controls.Add(this.buttonFilter_DontTranslate);
            this.panelLog.Controls.Add(this.comboDriver);
            this.panelLog.Controls.Add(this.textHeader);
            this.panelLog.Controls.Add(this.listView);
            this.panelLog.Controls.Add(this.buttonEnd);
            this.panelLog.Controls.Add(this.buttonFind);
            this.panelLog.Controls.Add(this.textFind);
            this.panelLog.Controls.Add(this.buttonRefresh);
            resources.ApplyResources(this.panelLog, "panelLog");
            this.panelLog.Name = "panelLog";
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // checkAuto
            // 
            resources.ApplyResources(this.checkAuto, "checkAuto");
            this.checkAuto.Name = "checkAuto";
            this.checkAuto.UseVisualStyleBackColor = true;
            this.checkAuto.CheckedChanged += new System.EventHandler(this.checkAuto_CheckedChanged);
            // 
            // buttonFilter_DontTranslate
            // 
            resources.ApplyResources(this.buttonFilter_DontTranslate, "buttonFilter_DontTranslate");
            this.buttonFilter_DontTranslate.Name = "buttonFilter_DontTranslate";
            this.buttonFilter_DontTranslate.UseVisualStyleBackColor = true;
            this.buttonFilter_DontTranslate.Click += new System.EventHandler(this.buttonFilter_Click);
            // 
            // comboDriver
            // 
            resources.ApplyResources(this.comboDriver, "comboDriver");
            this.comboDriver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDriver.FormattingEnabled = true;
            this.comboDriver.Name = "comboDriver";
            this.comboDriver.SelectedIndexChanged += new System.EventHandler(this.comboDriver_SelectedIndexChanged);
            // 
            // textHeader
            // 
            resources.ApplyResources(this.textHeader, "textHeader");
            this.textHeader.Name = "textHeader";
            this.textHeader.ReadOnly = true;
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTime,
            this.columnHeaderLevel,
            this.columnHeaderText});
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Name = "listView";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.VirtualMode = true;
            this.listView.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
            this.listView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView_KeyPress);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // columnHeaderTime
            // 
            resources.ApplyResources(this.columnHeaderTime, "columnHeaderTime");
            // 
            // columnHeaderLevel
            // 
            resources.ApplyResources(this.columnHeaderLevel, "columnHeaderLevel");
            // 
            // columnHeaderText
            // 
            resources.ApplyResources(this.columnHeaderText, "columnHeaderText");
            // 
            // buttonEnd
            // 
            resources.ApplyResources(this.buttonEnd, "buttonEnd");
            this.buttonEnd.Name = "buttonEnd";
            this.buttonEnd.UseVisualStyleBackColor = true;
            this.buttonEnd.Click += new System.EventHandler(this.buttonEnd_Click);
            // 
            // buttonFind
            // 
            resources.ApplyResources(this.buttonFind, "buttonFind");
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            // 
            // textFind
            // 
            resources.ApplyResources(this.textFind, "textFind");
            this.textFind.Name = "textFind";
            this.textFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textFind_KeyPress);
            // 
            // buttonRefresh
            // 
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // panelFilter
            // 
            this.panelFilter.Controls.Add(this.groupDisplayFormat);
            this.panelFilter.Controls.Add(this.groupTime);
            this.panelFilter.Controls.Add(this.groupLevel);
            this.panelFilter.Controls.Add(this.groupFilterText);
            this.panelFilter.Controls.Add(this.groupEventSource);
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Name = "panelFilter";
            // 
            // groupDisplayFormat
            // 
            this.groupDisplayFormat.Controls.Add(this.checkUTC);
            resources.ApplyResources(this.groupDisplayFormat, "groupDisplayFormat");
            this.groupDisplayFormat.Name = "groupDisplayFormat";
            this.groupDisplayFormat.TabStop = false;
            // 
            // checkUTC
            // 
            resources.ApplyResources(this.checkUTC, "checkUTC");
            this.checkUTC.Name = "checkUTC";
            this.checkUTC.UseVisualStyleBackColor = true;
            this.checkUTC.CheckedChanged += new System.EventHandler(this.checkUTC_CheckedChanged);
            // 
            // groupTime
            // 
            this.groupTime.Controls.Add(this.labelHigh);
            this.groupTime.Controls.Add(this.labelLow);
            this.groupTime.Controls.Add(this.dateHigh);
            this.groupTime.Controls.Add(this.dateLow);
            this.groupTime.Controls.Add(this.checkFilterTime);
            resources.ApplyResources(this.groupTime, "groupTime");
            this.groupTime.Name = "groupTime";
            this.groupTime.TabStop = false;
            // 
            // labelHigh
            // 
            resources.ApplyResources(this.labelHigh, "labelHigh");
            this.labelHigh.Name = "labelHigh";
            // 
            // labelLow
            // 
            resources.ApplyResources(this.labelLow, "labelLow");
            this.labelLow.Name = "labelLow";
            // 
            // dateHigh
            // 
            resources.ApplyResources(this.dateHigh, "dateHigh");
            this.dateHigh.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateHigh.Name = "dateHigh";
            this.dateHigh.ValueChanged += new System.EventHandler(this.dateHigh_ValueChanged);
            // 
            // dateLow
            // 
            resources.ApplyResources(this.dateLow, "dateLow");
            this.dateLow.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateLow.Name = "dateLow";
            this.dateLow.ValueChanged += new System.EventHandler(this.dateLow_ValueChanged);
            // 
            // checkFilterTime
            // 
            resources.ApplyResources(this.checkFilterTime, "checkFilterTime");
            this.checkFilterTime.Name = "checkFilterTime";
            this.checkFilterTime.UseVisualStyleBackColor = true;
            this.checkFilterTime.CheckedChanged += new System.EventHandler(this.checkFilterTime_CheckedChanged);
            // 
            // groupLevel
            // 
            this.groupLevel.Controls.Add(this.checkLevel);
            this.groupLevel.Controls.Add(this.labelMin);
            this.groupLevel.Controls.Add(this.numMin);
            this.groupLevel.Controls.Add(this.labelMax);
            this.groupLevel.Controls.Add(this.numMax);
            resources.ApplyResources(this.groupLevel, "groupLevel");
            this.groupLevel.Name = "groupLevel";
            this.groupLevel.TabStop = false;
            // 
            // checkLevel
            // 
            resources.ApplyResources(this.checkLevel, "checkLevel");
            this.checkLevel.Name = "checkLevel";
            this.checkLevel.UseVisualStyleBackColor = true;
            this.checkLevel.CheckedChanged += new System.EventHandler(this.checkLevel_CheckedChanged);
            // 
            // labelMin
            // 
            resources.ApplyResources(this.labelMin, "labelMin");
            this.labelMin.Name = "labelMin";
            // 
            // numMin
            // 
            resources.ApplyResources(this.numMin, "numMin");
            this.numMin.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMin.Name = "numMin";
            this.numMin.ValueChanged += new System.EventHandler(this.numMin_ValueChanged);
            // 
            // labelMax
            // 
            resources.ApplyResources(this.labelMax, "labelMax");
            this.labelMax.Name = "labelMax";
            // 
            // numMax
            // 
            resources.ApplyResources(this.numMax, "numMax");
            this.numMax.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numMax.Name = "numMax";
            this.numMax.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numMax.ValueChanged += new System.EventHandler(this.numMax_ValueChanged);
            // 
            // groupFilterText
            // 
            this.groupFilterText.Controls.Add(this.labelWildcards);
            this.groupFilterText.Controls.Add(this.editFilterText);
            this.groupFilterText.Controls.Add(this.checkFilterText);
            resources.ApplyResources(this.groupFilterText, "groupFilterText");
            this.groupFilterText.Name = "groupFilterText";
            this.groupFilterText.TabStop = false;
            // 
            // labelWildcards
            // 
            resources.ApplyResources(this.labelWildcards, "labelWildcards");
            this.labelWildcards.Name = "labelWildcards";
            // 
            // editFilterText
            // 
            resources.ApplyResources(this.editFilterText, "editFilterText");
            this.editFilterText.Name = "editFilterText";
            this.editFilterText.TextChanged += new System.EventHandler(this.editFilterText_TextChanged);
            // 
            // checkFilterText
            // 
            resources.ApplyResources(this.checkFilterText, "checkFilterText");
            this.checkFilterText.Name = "checkFilterText";
            this.checkFilterText.UseVisualStyleBackColor = true;
            this.checkFilterText.CheckedChanged += new System.EventHandler(this.checkFilterText_CheckedChanged);
            // 
            // groupEventSource
            // 
            this.groupEventSource.Controls.Add(this.buttonShowInExplorer);
            this.groupEventSource.Controls.Add(this.radioPrevious);
            this.groupEventSource.Controls.Add(this.buttonBrowse);
            this.groupEventSource.Controls.Add(this.textFile);
            this.groupEventSource.Controls.Add(this.radioFile);
            this.groupEventSource.Controls.Add(this.radioActive);
            resources.ApplyResources(this.groupEventSource, "groupEventSource");
            this.groupEventSource.Name = "groupEventSource";
            this.groupEventSource.TabStop = false;
            // 
            // buttonShowInExplorer
            // 
            resources.ApplyResources(this.buttonShowInExplorer, "buttonShowInExplorer");
            this.buttonShowInExplorer.Name = "buttonShowInExplorer";
            this.buttonShowInExplorer.UseVisualStyleBackColor = true;
            this.buttonShowInExplorer.Click += new System.EventHandler(this.buttonShowInExplorer_Click);
            // 
            // radioPrevious
            // 
            resources.ApplyResources(this.radioPrevious, "radioPrevious");
            this.radioPrevious.Name = "radioPrevious";
            this.radioPrevious.TabStop = true;
            this.radioPrevious.UseVisualStyleBackColor = true;
            this.radioPrevious.CheckedChanged += new System.EventHandler(this.radioPrevious_CheckedChanged);
            // 
            // buttonBrowse
            // 
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textFile
            // 
            resources.ApplyResources(this.textFile, "textFile");
            this.textFile.Name = "textFile";
            this.textFile.TextChanged += new System.EventHandler(this.textFile_TextChanged);
            // 
            // radioFile
            // 
            resources.ApplyResources(this.radioFile, "radioFile");
            this.radioFile.Name = "radioFile";
            this.radioFile.TabStop = true;
            this.radioFile.UseVisualStyleBackColor = true;
            this.radioFile.CheckedChanged += new System.EventHandler(this.radioFile_CheckedChanged);
            // 
            // radioActive
            // 
            resources.ApplyResources(this.radioActive, "radioActive");
            this.radioActive.Name = "radioActive";
            this.radioActive.TabStop = true;
            this.radioActive.UseVisualStyleBackColor = true;
            this.radioActive.CheckedChanged += new System.EventHandler(this.radioActive_CheckedChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "log";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.ShowReadOnly = true;
            // 
            // autoTimer
            // 
            this.autoTimer.Interval = 1000;
            this.autoTimer.Tick += new System.EventHandler(this.autoTimer_Tick);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // DriverLogControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelClient);
            this.Name = "DriverLogControl";
            this.panelClient.ResumeLayout(false);
            this.panelLog.ResumeLayout(false);
            this.panelLog.PerformLayout();
            this.panelFilter.ResumeLayout(false);
            this.groupDisplayFormat.ResumeLayout(false);
            this.groupDisplayFormat.PerformLayout();
            this.groupTime.ResumeLayout(false);
            this.groupTime.PerformLayout();
            this.groupLevel.ResumeLayout(false);
            this.groupLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMax)).EndInit();
            this.groupFilterText.ResumeLayout(false);
            this.groupFilterText.PerformLayout();
            this.groupEventSource.ResumeLayout(false);
            this.groupEventSource.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelClient;
        private System.Windows.Forms.Panel panelLog;
        private System.Windows.Forms.Button buttonFilter_DontTranslate;
        private System.Windows.Forms.ComboBox comboDriver;
        private System.Windows.Forms.TextBox textHeader;
        private ListViewNoFlicker listView;
        private System.Windows.Forms.Button buttonEnd;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.TextBox textFind;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.GroupBox groupEventSource;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textFile;
        private System.Windows.Forms.RadioButton radioFile;
        private System.Windows.Forms.RadioButton radioActive;
        private System.Windows.Forms.GroupBox groupTime;
        private System.Windows.Forms.Label labelHigh;
        private System.Windows.Forms.Label labelLow;
        private System.Windows.Forms.DateTimePicker dateHigh;
        private System.Windows.Forms.DateTimePicker dateLow;
        private System.Windows.Forms.CheckBox checkFilterTime;
        private System.Windows.Forms.GroupBox groupDisplayFormat;
        private System.Windows.Forms.CheckBox checkUTC;
        private System.Windows.Forms.GroupBox groupFilterText;
        private System.Windows.Forms.Label labelWildcards;
        private System.Windows.Forms.TextBox editFilterText;
        private System.Windows.Forms.CheckBox checkFilterText;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.RadioButton radioPrevious;
        private System.Windows.Forms.ColumnHeader columnHeaderTime;
        private System.Windows.Forms.ColumnHeader columnHeaderLevel;
        private System.Windows.Forms.ColumnHeader columnHeaderText;
        private System.Windows.Forms.GroupBox groupLevel;
        private System.Windows.Forms.CheckBox checkLevel;
        private System.Windows.Forms.Label labelMin;
        private System.Windows.Forms.NumericUpDown numMin;
        private System.Windows.Forms.Label labelMax;
        private System.Windows.Forms.NumericUpDown numMax;
        private System.Windows.Forms.CheckBox checkAuto;
        private System.Windows.Forms.Timer autoTimer;
        private System.Windows.Forms.Button buttonShowInExplorer;
        private CultureManager cultureManager;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
