/*
 * Lists the runtime values that can be placed in a report, one ListView row per TAGTYPE kept in
 * the row's Tag, and lets the user drag a row into the Excel sheet. After the drop, the handler
 * compares the active cell's text with the dragged name. On a match, it replaces that text with a
 * report tag configured through a dialog chosen by tag type. initialise must run before any drag,
 * since it stores the Excel application, log and configuration the handler uses and fills the
 * list.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using System.Data.SqlClient;

namespace RMS
{
    internal partial class CtrlRuntimeInformations : System.Windows.Forms.UserControl
    {
        Microsoft.Office.Interop.Excel.Application m_xlApp;
        IGSS.dbglog m_dbg;
        RMSconfig m_conf;

        public CtrlRuntimeInformations()
        {
            InitializeComponent();
        }

        public void initialise(Microsoft.Office.Interop.Excel.Application xlApp, IGSS.dbglog dbg, RMSconfig conf)
        {
            m_xlApp = xlApp;
            m_dbg = dbg;
            m_conf = conf;

            //start/stop time
            addListItem(Utilities.getTagTypeText(TAGTYPE.RUNTIME_STARTTIME), TAGTYPE.RUNTIME_STARTTIME);
            addListItem(Utilities.getTagTypeText(TAGTYPE.RUNTIME_STOPTIME), TAGTYPE.RUNTIME_STOPTIME);

            //title
            addListItem(Utilities.getTagTypeText(TAGTYPE.RUNTIME_TITLE1), TAGTYPE.RUNTIME_TITLE1);
            addListItem(Utilities.getTagTypeText(TAGTYPE.RUNTIME_TITLE2), TAGTYPE.RUNTIME_TITLE2);

            //report template
            addListItem(Utilities.getTagTypeText(TAGTYPE.RUNTIME_TIT0_PATH), TAGTYPE.RUNTIME_TIT0_PATH);
            addListItem(Utilities.getTagTypeText(TAGTYPE.RUNTIME_TIT0_PIC), TAGTYPE.RUNTIME_TIT0_PIC);

            //cmdline args
            addListItem(Utilities.getTagTypeText(TAGTYPE.RUNTIME_CMDARG), TAGTYPE.RUNTIME_CMDARG);

            //exec-time
            addListItem(Utilities.getTagTypeText(TAGTYPE.RUNTIME_EXETIME), TAGTYPE.RUNTIME_EXETIME);
        }

        /// <summary>
        /// The TAGTYPE kept in Tag is what the mouse handler reads back to pick the tag and its
        /// dialog.
        /// </summary>
        void addListItem(string text, TAGTYPE type)
        {
            ListViewItem lvi = new ListViewItem(text);
            lvi.Tag = type;
            ListInfos.Items.Add(lvi);
        }

        private void ListInfos_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTest gives a null Item when the press lands on empty space, and then nothing is
            // dragged.
            ListViewHitTestInfo ht = ListInfos.HitTest(e.Location);
            if (ht.Item != null)
            {
                //start drag
                TAGTYPE tt = (TAGTYPE)ht.Item.Tag;
                // DoDragDrop blocks until the drop ends, and the payload is the enum name as plain
                // text. The code relies on a drop into Excel writing that name into the cell,
                // which becomes the active cell.
                DoDragDrop(tt.ToString(), DragDropEffects.Copy);
                //paste to report if translation succeed
                Microsoft.Office.Interop.Excel.Range rg = m_xlApp.ActiveCell;
                //rg languague culture isn't the same as curent culture, so compare just strings
                CultureInfo oldCI = Utilities.SetXLculture();
                // A mismatch means the drag ended elsewhere or was cancelled, and the cell is left
                // untouched.
                if (rg.Text.ToString() == tt.ToString())
                {
                    // The placeholder name is cleared before the dialog, so the cell stays empty
                    // if the dialog is cancelled.
                    rg.Clear();
                    Form dlg = null;

                    reportTag tag = new reportTag(m_dbg, m_conf);
                    tag.tagType = tt;
                    switch (tt)
                    {
                        case TAGTYPE.RUNTIME_STARTTIME:
                        case TAGTYPE.RUNTIME_STOPTIME:
                        case TAGTYPE.RUNTIME_EXETIME:
                        case TAGTYPE.RUNTIME_TITLE1:
                        case TAGTYPE.RUNTIME_TITLE2:
                        case TAGTYPE.RUNTIME_TIT0_PATH:
                            dlg = new AddRuntimeInfoReportTag(tag);
                            break;

                        case TAGTYPE.RUNTIME_TIT0_PIC:
                            // Pictures start at 50 by 50 before the dialog lets the user change
                            // the size.
                            tag.picW = tag.picH = 50;
                            dlg = new AddRuntimeInfoReportTagPic(tag);
                            break;

                        case TAGTYPE.RUNTIME_CMDARG:
                            dlg = new AddRuntimeInfoReportTagArg(tag);
                            break;
                    }
                    // Every TAGTYPE added in initialise has a case above, so dlg is set for any
                    // row dragged from this list.
                    if (DialogResult.OK == dlg.ShowDialog())
                    {
                        Globals.ThisWorkbook.reportObjects.insertReportObject(tag, rg);
                    }
                }
                Utilities.SetCulture(oldCI);
            }
        }

        private void butHelp_Click(object sender, EventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
        }
    }
}
