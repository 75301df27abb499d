/*
 * Reads an event log file through a reader object and shows it in a virtual list view with
 * filters. Every parsed entry is kept in logItems; the entries that pass the filter are flattened
 * into virtualItems, one row per text line, and the list view pulls rows from there on demand.
 * Filter and source settings live in public fields. updateControls copies them into the widgets
 * while ignoreEvents is raised, and each change handler writes one field back and then rebuilds
 * the rows. initializeControl must run before the control is used, because it fills the facility
 * list and does the first read. After that, readLogs runs on refresh, on F5, or once a second from
 * the timer when auto update is on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IGSS {
	public partial class EventLogControl : UserControl {

		/// <summary>
		/// Chooses which file readLogs hands to the reader: the current event log path, the
		/// previous (backup) event log path, or the user-entered filePath.
		/// </summary>
		public enum DISPLAYSOURCE {
			EVENT_CURRENT,
			EVENT_PREVIOUS,
			FILE
		}

		////////////////////////
		#region --- fields ---
		////////////////////////

		comCB com = null;

		/// <summary>
		/// Starts with an empty path. readLogs calls setFile on every pass, and a true result is
		/// treated as a switch to another file, which clears all items.
		/// </summary>
		dbglog.Reader logReader = new dbglog.Reader("");
		/// <summary>
		/// Holds every item read from the current file, whether or not it passes the filter, so a
		/// filter change can rebuild the rows without reading the file again.
		/// </summary>
		List<EventLogItem> logItems = new List<EventLogItem>();
		/// <summary>
		/// One list view row. A log item with several text lines produces several rows, and all of
		/// them point back to the same item.
		/// </summary>
		class ItemStrings {
			public EventLogItem logItemRef;
			public string[] subItemStrings;
			internal ItemStrings(EventLogItem itemRef, string strTime,
			                     string strType, string strFacility, string strLevel, string strText) {
				logItemRef = itemRef;
				// The strings are in column order (Time, Type, Facility, Level, Text) to match the
				// header columns; RetrieveVirtualItem sets the fixed font on index 4.
				subItemStrings = new string[5];
				subItemStrings[0] = strTime;
				subItemStrings[1] = strType;
				subItemStrings[2] = strFacility;
				subItemStrings[3] = strLevel;
				subItemStrings[4] = strText;
			}
		}
		/// <summary>
		/// Row index in the list view equals index here, so VirtualListSize must be kept equal to
		/// this count.
		/// </summary>
		List<ItemStrings> virtualItems = new List<ItemStrings>();

		/// <summary>
		/// Nonzero while code is setting widget values, so change handlers skip programmatic
		/// changes. It is a counter because the calls nest: initializeControl raises it to 1,
		/// updateControls to 2, and it drops back to 1 and then 0.
		/// </summary>
		int ignoreEvents = 0;
		/// <summary>
		/// Caption from the designer without arrows; the arrows are added or removed each time the
		/// filter panel is toggled.
		/// </summary>
		string filterButtonText;
		string timeColumnText;

		// --- settings ---

		public bool showUTC = false;

		public DISPLAYSOURCE logSource = DISPLAYSOURCE.EVENT_CURRENT;
		public string filePath;
		public bool autoUpdate = false;

		// filter
		public bool filterOnType = false;	// If false, flags are ignored and true is assumed.
		/// <summary>
		/// Indexed by SEVERITY cast to int, with four bits.
		/// </summary>
		public BitSet filterTypeFlags = new BitSet(4);
		public bool filterOnFacility = false;	// If false, flags are ignored and true is assumed.
		/// <summary>
		/// Indexed by the facility value cast to int, so every facility shown in listFacility must
		/// be below 767.
		/// </summary>
		public BitSet filterFacilityFlags = new BitSet(767);
		public bool filterOnLogLevel = false;	// If false, values are ignored.
		public int filterLogLevelLow = 0;
		/// <summary>
		/// Both bounds are inclusive; the numeric controls allow values up to 10000.
		/// </summary>
		public int filterLogLevelHigh = 99;
		public bool filterOnTime = false;	// If false, values are ignored.
		/// <summary>
		/// The date handlers and initializeControl convert to UTC before storing, and
		/// doesItemMatchFilter compares these bounds with each item's timeutc.
		/// </summary>
		public DateTime filterTimeLow;	// Local or UTC depending on showUTC.
		public DateTime filterTimeHigh;	// Local or UTC depending on showUTC.
		public bool filterOnText = false;	// If false, values are ignored.
		/// <summary>
		/// Stays null until text is typed, and while it is null the text filter is skipped even
		/// when filterOnText is set.
		/// </summary>
		public Regex filterTextRegex = null;		// Compiled expression.

		/// <summary>
		/// Created on the first row retrieval and reused for every later row.
		/// </summary>
		Font fixedTextFont = null;
		/// <summary>
		/// Separate from autoUpdate: autoUpdate runs the timer, while this flag lets outside
		/// callers pause timed reads without touching the checkbox.
		/// </summary>
		bool allowAutoUpdate = true;

		#endregion
		//////////////////////////
		#region --- initialize ---
		//////////////////////////
		public EventLogControl() {
			// Raised around InitializeComponent because the designer's value assignments can fire
			// the change handlers.
			ignoreEvents++;

			InitializeComponent();

			// Captured before the arrows are appended, so later toggles never stack arrows.
			filterButtonText = buttonFilter.Text;
			buttonFilter.Text = filterButtonText + " >>";
			// Base header text; updateControls appends "(UTC)" to it when showUTC is set.
			timeColumnText = listView.Columns[0].Text;

			ignoreEvents--;
		}

		public void initializeControl(comCB com) {
			ignoreEvents++;
			this.com = com;

			// populate (as these are static) facility list
			{
				// Facilities are added in three groups: all, then the starting drivers for com,
				// then event-only. updateControls maps each entry to a flag through its facility
				// value.
				List<FacilityInfoItem> lsFacilities = dbglog.getFacilityInfoList(FACILITYTYPE.ALL);
				foreach(FacilityInfoItem fi in lsFacilities) {
					listFacility.Items.Add(fi);
				}

				lsFacilities = dbglog.getFacilityInfoListStartingDrivers(com, true);
				foreach(FacilityInfoItem fi in lsFacilities) {
					listFacility.Items.Add(fi);
				}

				lsFacilities = dbglog.getFacilityInfoList(FACILITYTYPE.EVENT_ONLY);
				foreach(FacilityInfoItem fi in lsFacilities) {
					listFacility.Items.Add(fi);
				}
			}

			filterOnType = false;
			filterTypeFlags = new BitSet(4);
			filterOnFacility = false;
			filterFacilityFlags = new BitSet(767);
			filterOnLogLevel = false;
			filterLogLevelLow = 0;
			filterLogLevelHigh = 99;
			filterOnTime = false;
			{
				// Default window is today's local midnight to 24 hours later, stored in UTC. For
				// example, at UTC+2, local midnight becomes 22:00 UTC of the previous day, and the
				// high bound becomes 22:00 UTC of the current day.
				DateTime local = DateTime.Now;
				filterTimeLow = new DateTime(local.Year, local.Month, local.Day, 0,0,0);
				filterTimeLow = filterTimeLow.ToUniversalTime();
				filterTimeHigh = filterTimeLow + new TimeSpan(24,0,0);
				filterTimeHigh = filterTimeHigh.ToUniversalTime();
			}
			filterOnText = false;

			// Runs before readLogs so that the radio buttons and the path box reflect logSource
			// before the first read.
			updateControls();

			readLogs();

			ignoreEvents--;
		}

		public void terminateControl() {
		}

		void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture) {
			buttonFilter.Text = panelFilter.Visible ? "<< " + filterButtonText : filterButtonText + " >>";
		}
		#endregion
		/////////////////////////////
		#region --- external functions ---
		/////////////////////////////
		public void enableAutoUpdate() {
			allowAutoUpdate = true;
		}

		public void disableAutoUpdate() {
			allowAutoUpdate = false;
		}

		public void updateNow() {
			readLogs();
		}
		#endregion
		///////////////////////////
		#region --- main functions ---
		///////////////////////////
		void updateControls() {
			ignoreEvents++;

			checkUTC.Checked = showUTC;
			// The header gets "(UTC)" only in UTC mode, matching how addToListView formats the
			// time column.
			listView.Columns[0].Text = timeColumnText + " " + (showUTC ? "(UTC)" : "");

			// Filter tab
			checkType.Checked = filterOnType;
			// Checkbox to severity mapping: Error is CRITICAL, Warning is WARNING, Success is
			// STATUS, and Information is INFO.
			checkError.Checked = filterTypeFlags[(int)SEVERITY.CRITICAL];
			checkWarning.Checked = filterTypeFlags[(int)SEVERITY.WARNING];
			checkSuccess.Checked = filterTypeFlags[(int)SEVERITY.STATUS];
			checkInformation.Checked = filterTypeFlags[(int)SEVERITY.INFO];
			checkError.Enabled = checkWarning.Enabled = checkSuccess.Enabled = checkInformation.Enabled = filterOnType;

			checkFacility.Checked = filterOnFacility;
			// Setting each entry's check fires ItemCheck, which ignoreEvents suppresses here.
			for(int i=0; i<listFacility.Items.Count; i++) {
				FacilityInfoItem fii = (FacilityInfoItem)(listFacility.Items[i]);
				listFacility.SetItemChecked(i, filterFacilityFlags[(int)(fii.facility)]);
			}
			listFacility.Enabled = filterOnFacility;
			buttonCheck.Enabled = filterOnFacility;
			buttonUncheck.Enabled = filterOnFacility;

			checkLevel.Checked = filterOnLogLevel;
			labelMin.Enabled = filterOnLogLevel;
			numMin.Enabled = filterOnLogLevel;
			// NumericUpDown throws if the assigned value is outside its Minimum..Maximum range, so
			// the level fields must stay inside that range.
			numMin.Value = filterLogLevelLow;
			labelMax.Enabled = filterOnLogLevel;
			numMax.Enabled = filterOnLogLevel;
			numMax.Value = filterLogLevelHigh;

			checkFilterTime.Checked = filterOnTime;
			labelLow.Enabled = filterOnTime;
			dateLow.Enabled = filterOnTime;
			// Pickers show local time unless showUTC is set; the stored values are converted back
			// in the date handlers.
			dateLow.Value = showUTC ? filterTimeLow : filterTimeLow.ToLocalTime();
			labelHigh.Enabled = filterOnTime;
			dateHigh.Enabled = filterOnTime;
			dateHigh.Value = showUTC ? filterTimeHigh : filterTimeHigh.ToLocalTime();

			checkFilterText.Checked = filterOnText;
			editFilterText.Enabled = filterOnText;
			labelWildcards.Enabled = filterOnText;

			// Open tab
			radioActive.Checked = logSource == DISPLAYSOURCE.EVENT_CURRENT;
			radioPrevious.Checked = logSource == DISPLAYSOURCE.EVENT_PREVIOUS;
			radioFile.Checked = logSource == DISPLAYSOURCE.FILE;
			textFile.Enabled = radioFile.Checked;
			// Compares the trimmed text so that a path being typed with surrounding spaces is not
			// rewritten under the user.
			if(textFile.Text.Trim() != filePath) {
				textFile.Text = filePath;
			}
			buttonBrowse.Enabled = radioFile.Checked;
			checkAuto.Checked = autoUpdate;
			autoTimer.Enabled = autoUpdate;

			ignoreEvents--;
		}

		// ------------

		bool readLogs() {
			// Is re-setting the file required??
			bool keepSelected = true;

			// setFile returning true means a different file is now open. Old rows are dropped and
			// the first row is selected after the read instead of keeping the current position.
			switch(logSource) {
			case DISPLAYSOURCE.EVENT_CURRENT:
				if(logReader.setFile(dbglog.getEventLogFilePath())) {
					logItems.Clear();
					virtualItems.Clear();
					listView.VirtualListSize = 0;
					keepSelected = false;
				}
				break;
			case DISPLAYSOURCE.EVENT_PREVIOUS:
				if(logReader.setFile(dbglog.getEventBakFilePath())) {
					logItems.Clear();
					virtualItems.Clear();
					listView.VirtualListSize = 0;
					keepSelected = false;
				}
				break;
			case DISPLAYSOURCE.FILE:
				if(logReader.setFile(filePath)) {
					logItems.Clear();
					virtualItems.Clear();
					listView.VirtualListSize = 0;
					keepSelected = false;
				}
				break;
			}

			// Nothing changed on disk, so the items and rows are left as they are and the method
			// reports that nothing new was read.
			if(!logReader.hasFileChanged()) {
				return false;
			}

			// A new file is read again from its start, with the same clearing as a file switch.
			if(logReader.isFileNew()) {
				logReader.seekToBeginning();
				logItems.Clear();
				virtualItems.Clear();
				listView.VirtualListSize = 0;
				keepSelected = false;
			}

			// Actually read the log file.
			List<EventLogItem> newItems;
			using(new WaitCursor(true)) {
				newItems = logReader.readNewEventLogItems();
				// Receives the count of items already held, so it must run before AddRange.
				// RetrieveVirtualItem shades rows by the resulting index parity.
				logReader.reIndexEventLogItems(newItems, logItems.Count);

				logItems.AddRange(newItems);

				// Merge with list view as required.
				addToListView(newItems, keepSelected);
			}
			// Returns true only when at least one entry was read, even if the filter hides all of
			// them.
			return newItems.Count > 0;
		}

		/// <summary>
		/// Appends rows for the items that match and never clears virtualItems itself. A full
		/// rebuild relies on the caller clearing it first, as updateControlsAndApplyFilter does.
		/// </summary>
		void addToListView(List<EventLogItem> newItems, bool keepSelected) {
			if(newItems.Count>0) {
				// The wait cursor is shown only for batches over 1000 items; smaller batches still
				// get the object so the finally block stays uniform.
				WaitCursor wc = new WaitCursor(newItems.Count > 1000);
				try {
					for(int i=0; i<newItems.Count; i++) {
						if(doesItemMatchFilter(newItems[i])) {
							// Time and severity on the first row only.
							int firstString = 0;
							string strTime = "";
							// Items without a timestamp show an empty time column.
							if(newItems[i].timeutc != null) {
								DateTime dt = showUTC ? newItems[i].timeutc.Value : newItems[i].timeutc.Value.ToLocalTime();
								strTime = dt.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
							}
							string strType = dbglog.getSeverityName(newItems[i].severity);
							string strFacility = dbglog.getFacilityName(newItems[i].facility);
							string strLevel = "";
							// A negative level is shown as blank.
							if(newItems[i].level >= 0) {
								strLevel = Convert.ToString(newItems[i].level);
							}
							string strText = "";
							if(newItems[i].text.Length > 0) {
								strText = newItems[i].text[0];
								firstString = 1;
							}

							ItemStrings thisItem = new ItemStrings(newItems[i], strTime, strType, strFacility, strLevel, strText);
							virtualItems.Add(thisItem);
							for(int t=firstString; t<newItems[i].text.Length; t++) {
								ItemStrings nextItem = new ItemStrings(newItems[i], "", "", "", "", newItems[i].text[t]);
								virtualItems.Add(nextItem);
							}
						}
					}

					// Checked before the list grows, so a view that was following the end keeps
					// following the newest rows.
					bool isScrolledToEnd = ListViewUtils.isSelectionAtEnd(listView);
					listView.VirtualListSize = virtualItems.Count;
					// After a file switch, selection goes to the first row when any rows exist.
					if(!keepSelected && listView.Items.Count > 0) {
						ListViewUtils.setSelectedIndex(listView, 0);
					}
					if(keepSelected) {
						if(isScrolledToEnd) {
							ListViewUtils.moveSelectionToEnd(listView);
						}
					}
					listView.Refresh();
				} finally {
					if(wc != null) {
						wc.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// An item passes only if every enabled criterion accepts it; disabled criteria are
		/// skipped. Level bounds are inclusive: with low 2 and high 5, level 5 passes and level 6
		/// fails.
		/// </summary>
		bool doesItemMatchFilter(EventLogItem logItem) {
			if(filterOnType) {
				if(!filterTypeFlags[(int)logItem.severity]) {
					return false;
				}
			}

			if(filterOnFacility) {
				if(!filterFacilityFlags[(int)logItem.facility]) {
					return false;
				}
			}

			if(filterOnLogLevel) {
				if(logItem.level < filterLogLevelLow) {
					return false;
				}
				if(filterLogLevelHigh < logItem.level) {
					return false;
				}
			}

			if(filterOnTime) {
				// timeutc is nullable, and lifted comparisons with null are false both ways, so
				// items without a time always pass the time filter.
				if(logItem.timeutc < filterTimeLow) {
					return false;
				}
				if(filterTimeHigh < logItem.timeutc) {
					return false;
				}
			}

			if(filterOnText && filterTextRegex != null) {
				bool isMatch = false;
				if(logItem.filename != null) {
					// The source location is tested first as "name (line)", for example "main.c
					// (42)"; then each text line is tested until one matches.
					string strFileLine = logItem.filename + " (" + Convert.ToString(logItem.lineno) + ")";
					if(filterTextRegex.IsMatch(strFileLine)) {
						isMatch = true;
					}
				}
				if(!isMatch) {
					for(int i=0; i<logItem.text.Length; i++) {
						if(filterTextRegex.IsMatch(logItem.text[i])) {
							isMatch = true;
							break;
						}
					}
				}
				if(!isMatch) {
					return false;
				}
			}


			return true;
		}

		/// <summary>
		/// Rebuilds every row from the full item list, keeping the scroll-to-end behaviour through
		/// keepSelected.
		/// </summary>
		void updateControlsAndApplyFilter() {
			updateControls();

			virtualItems.Clear();
			addToListView(logItems, true);
		}
		#endregion
		//////////////////////////
		#region --- control events ---
		//////////////////////////
		void checkUTC_CheckedChanged(object sender, EventArgs e) {
			// Each filter handler follows the same pattern: skip programmatic changes, store the
			// widget value, then refresh the widgets and rebuild the rows.
			if(ignoreEvents == 0) {
				showUTC = checkUTC.Checked;
				updateControlsAndApplyFilter();
			}
		}

		void checkType_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterOnType = checkType.Checked;
				updateControlsAndApplyFilter();
			}
		}

		void checkError_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterTypeFlags.setBitTo((int)SEVERITY.CRITICAL, checkError.Checked);
				updateControlsAndApplyFilter();
			}
		}

		void checkWarning_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterTypeFlags.setBitTo((int)SEVERITY.WARNING, checkWarning.Checked);
				updateControlsAndApplyFilter();
			}
		}

		void checkSuccess_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterTypeFlags.setBitTo((int)SEVERITY.STATUS, checkSuccess.Checked);
				updateControlsAndApplyFilter();
			}
		}

		void checkInformation_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterTypeFlags.setBitTo((int)SEVERITY.INFO, checkInformation.Checked);
				updateControlsAndApplyFilter();
			}
		}

		void checkFacility_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterOnFacility = checkFacility.Checked;
				updateControlsAndApplyFilter();
			}
		}

		/// <summary>
		/// ItemCheck fires before the check state changes, so the new state comes from e.NewValue
		/// rather than from the list.
		/// </summary>
		void listFacility_ItemCheck(object sender, ItemCheckEventArgs e) {
			if(ignoreEvents == 0) {
				FacilityInfoItem fii = (FacilityInfoItem)(listFacility.Items[e.Index]);
				filterFacilityFlags[(int)(fii.facility)] = (e.NewValue == CheckState.Checked);
				updateControlsAndApplyFilter();
			}
		}

		void buttonCheck_Click(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				// The list checks are updated by updateControls, which reads the flags back.
				filterFacilityFlags.setAll();
				updateControlsAndApplyFilter();
			}
		}

		void buttonUncheck_Click(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterFacilityFlags.clearAll();
				updateControlsAndApplyFilter();
			}
		}

		void checkLevel_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterOnLogLevel = checkLevel.Checked;
				updateControlsAndApplyFilter();
			}
		}

		void numMin_ValueChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterLogLevelLow = Convert.ToInt32(numMin.Value);
				updateControlsAndApplyFilter();
			}
		}

		void numMax_ValueChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterLogLevelHigh = Convert.ToInt32(numMax.Value);
				updateControlsAndApplyFilter();
			}
		}

		void checkFilterTime_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterOnTime = checkFilterTime.Checked;
				updateControlsAndApplyFilter();
			}
		}

		void dateLow_ValueChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				// In local mode the picker value is converted to UTC so that it can be compared
				// with timeutc.
				DateTime dt = dateLow.Value;
				if(!showUTC) {
					dt = dt.ToUniversalTime();
				}
				filterTimeLow = dt;
				updateControlsAndApplyFilter();
			}
		}

		void dateHigh_ValueChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				DateTime dt = dateHigh.Value;
				if(!showUTC) {
					dt = dt.ToUniversalTime();
				}
				filterTimeHigh = dt;
				updateControlsAndApplyFilter();
			}
		}

		void checkFilterText_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filterOnText = checkFilterText.Checked;
				updateControlsAndApplyFilter();
			}
		}

		void editFilterText_TextChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				// The typed wildcard text is turned into the regex that doesItemMatchFilter uses
				// on location and text lines.
				filterTextRegex = RegExUtils.wildcardToRegex(editFilterText.Text);
				updateControlsAndApplyFilter();
			}
		}

		void radioActive_CheckedChanged(object sender, EventArgs e) {
			// Fires for both the radio being unchecked and the one being checked. The logSource
			// test ensures only the newly selected source triggers a read.
			if((ignoreEvents == 0) && (logSource != DISPLAYSOURCE.EVENT_CURRENT)) {
				logSource = DISPLAYSOURCE.EVENT_CURRENT;
				updateControls();
				readLogs();
			}
		}

		void radioPrevious_CheckedChanged(object sender, EventArgs e) {
			if((ignoreEvents == 0) && (logSource != DISPLAYSOURCE.EVENT_PREVIOUS)) {
				logSource = DISPLAYSOURCE.EVENT_PREVIOUS;
				updateControls();
				readLogs();
			}
		}

		void radioFile_CheckedChanged(object sender, EventArgs e) {
			if((ignoreEvents == 0) && (logSource != DISPLAYSOURCE.FILE)) {
				logSource = DISPLAYSOURCE.FILE;
				updateControls();
				readLogs();
			}
		}

		/// <summary>
		/// Each edit of the path sets the file and reads again.
		/// </summary>
		void textFile_TextChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				filePath = textFile.Text.Trim();
				updateControls();
				readLogs();
			}
		}

		void buttonBrowse_Click(object sender, EventArgs e) {
			openFileDialog.InitialDirectory = sharedMem.getIGSSLogPath();
			if(DialogResult.OK == openFileDialog.ShowDialog()) {
				// Assigning Text fires textFile_TextChanged, which stores the path and reads the
				// file.
				textFile.Text = openFileDialog.FileName;
			}
		}

		void buttonShowInExplorer_Click(object sender, EventArgs e) {
			if((logReader.fullFileName != null) && File.Exists(logReader.fullFileName)) {
				Win32.ShowFileInExplorer(logReader.fullFileName);
			}
		}

		/// <summary>
		/// Builds each row on demand from virtualItems. Critical rows get red text and warning rows
		/// blue; items with an even index get a light background, so all rows of one item share the
		/// same shading.
		/// </summary>
		void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e) {
			try {
				e.Item = new ListViewItem(virtualItems[e.ItemIndex].subItemStrings);

				Color backColor;
				Color foreColor;
				switch(virtualItems[e.ItemIndex].logItemRef.severity) {
				case SEVERITY.CRITICAL:
					backColor = SystemColors.Window;
					foreColor = Color.FromArgb(192, 0, 0);
					break;
				case SEVERITY.WARNING:
					backColor = SystemColors.Window;
					foreColor = Color.FromArgb(0, 0, 192);
					break;
				case SEVERITY.STATUS:
				default:
					backColor = SystemColors.Window;
					foreColor = SystemColors.WindowText;
					break;
				}
				if(virtualItems[e.ItemIndex].logItemRef.index % 2 == 0) {
					backColor = Color.FromArgb(243, 249, 255);
				}
				// Needed so that the per-subitem colours and the text-column font take effect.
				e.Item.UseItemStyleForSubItems = false;
				e.Item.BackColor = backColor;
				e.Item.ForeColor = foreColor;
				foreach(ListViewItem.ListViewSubItem sub in e.Item.SubItems) {
					sub.BackColor = backColor;
					sub.ForeColor = foreColor;
				}
				if(fixedTextFont == null) {
					fixedTextFont = new Font("Lucida Console", (float)9);
				}
				e.Item.SubItems[4].Font = fixedTextFont;
			} catch {
				// Last resort - return dummy item.
				string[] columns = new string[listView.Columns.Count];
				for(int i=0; i<columns.Length; i++) {
					columns[i] = "?";
				}
				e.Item = new ListViewItem(columns);
			}
		}

		void buttonFilter_Click(object sender, EventArgs e) {
			this.SuspendLayout();
			panelFilter.Visible = !panelFilter.Visible;
			// "<< " marks the open panel and " >>" the closed one, using the same format as the
			// culture-change handler.
			buttonFilter.Text = panelFilter.Visible ? "<< " + filterButtonText : filterButtonText + " >>";
			this.ResumeLayout();
		}

		void buttonRefresh_Click(object sender, EventArgs e) {
			readLogs();
		}

		void buttonSave_Click(object sender, EventArgs e) {
			saveFileDialog.InitialDirectory = sharedMem.getIGSSLogPath();
			if(DialogResult.OK == saveFileDialog.ShowDialog()) {
				// Writes the list view cells to the chosen file as CSV.
				ListViewUtils.saveAllCellsToFileAsCSV(listView, saveFileDialog.FileName, true);
			}
		}

		public void gotoEnd() {
			ListViewUtils.moveSelectionToEnd(listView);
		}

		void buttonEnd_Click(object sender, EventArgs e) {
			gotoEnd();
			listView.Focus();
		}

		void textFind_KeyPress(object sender, KeyPressEventArgs e) {
			if(e.KeyChar == '\r') {
				if(textFind.Text != "") {
					// Searches column 4, the text column. Enter is marked handled whether or not
					// there is text.
					ListViewUtils.findNextInListViewAndSelect(listView, 4, textFind.Text);
				}
				e.Handled = true;
			}
			if(e.KeyChar == 27) { // Escape
				textFind.Text = "";
				listView.Focus();
			}
		}

		void buttonFind_Click(object sender, EventArgs e) {
			if(textFind.Text != "") {
				if(ListViewUtils.findNextInListViewAndSelect(listView, 4, textFind.Text))
					listView.Focus();
			}
		}

		void buttonPrevError_Click(object sender, EventArgs e) {
			// The predicate receives a row index into virtualItems and matches rows of critical
			// items.
			if(ListViewUtils.findPreviousInListViewAndSelect(listView, delegate(int i) { return virtualItems[i].logItemRef.severity == SEVERITY.CRITICAL; })) {
				listView.Focus();
			}
		}

		void buttonNextError_Click(object sender, EventArgs e) {
			if(ListViewUtils.findNextInListViewAndSelect(listView, delegate(int i) { return virtualItems[i].logItemRef.severity == SEVERITY.CRITICAL; })) {
				listView.Focus();
			}
		}

		void checkAuto_CheckedChanged(object sender, EventArgs e) {
			if(ignoreEvents == 0) {
				autoUpdate = checkAuto.Checked;
				updateControls();
			}
		}

		void autoTimer_Tick(object sender, EventArgs e) {
			if(allowAutoUpdate) {
				// The timer is stopped during the read so that a slow read is not re-entered, and
				// exceptions are swallowed so the timer always restarts. When allowAutoUpdate is
				// false, ticks keep coming but do nothing.
				autoTimer.Enabled = false;
				try {
					readLogs();
				} catch(Exception) {
					// Don't care!
				}
				autoTimer.Enabled = true;
			}
		}

		void listView_KeyPress(object sender, KeyPressEventArgs e) {
			// KeyChar 1 is Ctrl+A and KeyChar 3 is Ctrl+C.
			if(e.KeyChar == 1) { // control a
				ListViewUtils.selectAll(listView);
				e.Handled = true;
				return;
			}
			if(e.KeyChar == 3) { // control c
				ListViewUtils.copySelectedCellsToClipboardAsCSV(listView, true);
				e.Handled = true;
				return;
			}
			// A single word character (letter, digit or underscore) starts a find. It replaces the
			// find text, and the caret is placed after it so the user can keep typing.
			bool isText = Regex.IsMatch(Convert.ToString(e.KeyChar), @"^\w*$");
			if(isText) {
				ignoreEvents++;
				textFind.Text = Convert.ToString(e.KeyChar);
				textFind.Focus();
				textFind.Select(1, 0);
				e.Handled = true;
				ignoreEvents--;
			}
		}

		void listView_KeyDown(object sender, KeyEventArgs e) {
			// F5 without modifiers re-reads the log, the same as the refresh button.
			if(e.KeyCode == Keys.F5 && e.Modifiers == 0) {
				readLogs();
				e.Handled = true;
			}
		}
		#endregion
	}
}
