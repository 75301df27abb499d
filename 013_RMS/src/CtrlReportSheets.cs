/*
 * Shows the active workbook's worksheets, except design sheets, in a sorted checked list. Each
 * entry carries a SHEET definition, and save writes those definitions back to the workbook's
 * report options. initialize must run first because it fetches the shared reportOptions and
 * reportEvents that populateList, fmtListItem and save use. m_dirty is raised by check changes,
 * new sheets, property edits and sheets with no stored definition, and save only rewrites storage
 * while it is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Data.SqlClient;

namespace RMS
{
    internal partial class CtrlReportSheets : System.Windows.Forms.UserControl
    {
        Microsoft.Office.Interop.Excel.Application m_xlApp;
        defSheet_various m_sheets;
        defSheet_Events m_event;
        /// <summary>
        /// initialize clears this flag before populateList, which can raise it again; a completed
        /// save clears it.
        /// </summary>
        bool m_dirty;

        public CtrlReportSheets()
        {
            InitializeComponent();
            m_dirty = false;
            enableControls();
        }

        public void initialize(Microsoft.Office.Interop.Excel.Application xlApp)
        {
            m_xlApp = xlApp;

            m_sheets = Globals.ThisWorkbook.reportOptions;
            m_event = Globals.ThisWorkbook.reportEvents;
            CultureInfo oldCI = Utilities.SetXLculture();
            m_dirty = false;
            populateList();
            enableControls();
            Utilities.SetCulture(oldCI);
        }

        public void newSheet(Microsoft.Office.Interop.Excel.Worksheet sh)
        {
            SHEET nsh = new SHEET();
            nsh.name = sh.Name;
            comboItem oi = new comboItem(nsh.name, nsh);
            // The new entry is added unchecked and marks the list dirty so the next save stores
            // it.
            ListSheets.Items.Add(oi, false);
            m_dirty = true;
        }

        void populateList()
        {
            ListSheets.Items.Clear();

            List<SHEET> sheets = m_sheets.getSheets();
            int nsheet = m_xlApp.ActiveWorkbook.Worksheets.Count;
            for (int index = 1; index <= nsheet; index++)
            {
                Microsoft.Office.Interop.Excel.Worksheet sh = (Microsoft.Office.Interop.Excel.Worksheet)m_xlApp.ActiveWorkbook.Worksheets[index];
                if (!Utilities.isDesignSheet(sh))
                {
                    SHEET match = null;
                    // The loop does not stop at the first hit, so if two stored definitions share
                    // a name, the last one is used.
                    foreach (SHEET def in sheets)
                    {
                        if (sh.Name == def.name)
                        {
                            match = def;
                        }
                    }
                    comboItem oi;
                    if (match != null)
                    {
                        oi = new comboItem(fmtListItem(match), match);
                    }
                    else
                    {
                        // A worksheet with no stored definition gets a fresh SHEET carrying only
                        // its name.
                        match = new SHEET();
                        match.name = sh.Name;
                        oi = new comboItem(match.name, match);
                        m_dirty = true; //force init db
                    }
                    ListSheets.Items.Add(oi, match.check);
                }
            }
        }

        string fmtListItem(SHEET sh)
        {
            Event evt = null;
            // The null test skips the lookup for a sheet with no event, and an ID missing from
            // evtList leaves evt null, so only the name is shown. For a sheet Daily whose event is
            // named Shift, the entry reads "Daily: <resource text>: Shift".
            if (sh.evtID != null) m_event.evtList.TryGetValue(sh.evtID, out evt);
            if (evt != null)
            {
                return string.Format("{0}: {1}: {2}", sh.name, Properties.Resources.IDS_SHEETLIST_EVT, evt.name);
            }
            else return sh.name;
        }

        private void ListSheets_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            m_dirty = true;
        }

        public void onActivate()
        {
            CultureInfo oldCI = Utilities.SetXLculture();
            populateList();
            Utilities.SetCulture(oldCI);			
        }

        public void save()
        {
            if (m_dirty)
            {
                CultureInfo oldCI = Utilities.SetXLculture();
                // Storage is emptied and refilled from the list, so a stored definition whose
                // worksheet is not in the list is dropped here. The same index i reads Items and
                // GetItemChecked, which keeps each SHEET paired with its own box in the sorted
                // list.
                m_sheets.deleteAllSheets();
                for (int i = 0; i < ListSheets.Items.Count; i++)
                {
                    SHEET sh = (SHEET)((comboItem)ListSheets.Items[i]).Value;
                    sh.check = ListSheets.GetItemChecked(i);
                    m_sheets.insertSheet(sh);
                }
                m_dirty = false;
                Utilities.SetCulture(oldCI);
            }
        }

        void enableControls()
        {
            // SelectedIndex is -1 when nothing is selected, and the properties button needs a
            // selected entry.
            butProp.Enabled = ListSheets.SelectedIndex >= 0;
        }

        private void ListSheets_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void butProp_Click(object sender, EventArgs e)
        {
            if (ListSheets.SelectedIndex >= 0)
            {
                SHEET sh = (SHEET)((comboItem)ListSheets.SelectedItem).Value;
                sheetPropDlg dlg = new sheetPropDlg(sh);
                if (DialogResult.OK == dlg.ShowDialog())
                {
                    // The box and text are set again from the edited SHEET, and Refresh repaints
                    // the list so the new text shows.
                    ListSheets.SetItemChecked(ListSheets.SelectedIndex, sh.check);
                    ((comboItem)ListSheets.SelectedItem).Text = fmtListItem(sh);
                    ((comboItem)ListSheets.SelectedItem).Value = sh;
                    ListSheets.Refresh();
                    m_dirty = true;
                }
            }
        }

        private void butHelp_Click(object sender, EventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
        }
    }
}
