/*
 * Lists the workbook's report events and lets the user add, edit, delete or drag them. initialise
 * must be called first: it stores the Excel application, configuration, log and command interface
 * that the handlers pass on, and it fills the list from the workbook's event collection. Every
 * list item carries its Event object in Tag, so edits change that object in place and then update
 * the workbook. Add, edit, delete and the drop handling all switch to the Excel culture and
 * restore the previous culture at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace RMS
{
    /// <summary>
    /// The report's events, a pane of the workbook customization: add and edit through EventEdit;
    /// delete after the user has seen the tags that use the event (data tags lose the event,
    /// event-info tags are deleted); drag an event onto a cell for an event-info tag.
    /// </summary>
    internal class CtrlEventList : UserControl
    {
        private ListView ListEvents;
        private Button ButEvtAdd, ButEvtEdit, ButEvtDelete;
        private Microsoft.Office.Interop.Excel.Application m_xlApp;
        private RMSconfig m_conf;
        private IGSS.dbglog m_dbg;
        private IGSS.comCB com;
        /// <summary>
        /// The press point and flag form the drag state. MouseDown sets them, while MouseUp or a
        /// started drag clears the flag.
        /// </summary>
        private Point m_pressedAt;
        private bool m_pressed;

        public CtrlEventList()
        {
            ListEvents = new ListView { Name = "ListEvents", View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false,
                                        Location = new Point(6, 6), Size = new Size(290, 260), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            ListEvents.Columns.Add(Properties.Resources.IDS_SHEETLIST_EVT, 270);
            ButEvtAdd = new Button { Name = "ButEvtAdd", Text = "Add", Location = new Point(6, 272), Size = new Size(75, 25) };
            ButEvtEdit = new Button { Name = "ButEvtEdit", Text = "Edit", Location = new Point(87, 272), Size = new Size(75, 25) };
            ButEvtDelete = new Button { Name = "ButEvtDelete", Text = Properties.Resources.IDS_MENU_DELETE, Location = new Point(168, 272), Size = new Size(75, 25) };
            ListEvents.SelectedIndexChanged += delegate { enableControls(); };
            ListEvents.DoubleClick += ButEvtEdit_Click;
            ListEvents.MouseDown += (s, e) => { m_pressedAt = e.Location; m_pressed = true; };
            ListEvents.MouseUp += delegate { m_pressed = false; };
            ListEvents.MouseMove += ListEvents_MouseMove;
            ButEvtAdd.Click += ButEvtAdd_Click;
            ButEvtEdit.Click += ButEvtEdit_Click;
            ButEvtDelete.Click += ButEvtDelete_Click;
            Controls.AddRange(new Control[] { ListEvents, ButEvtAdd, ButEvtEdit, ButEvtDelete });
            Size = new Size(302, 305);
        }

        public void initialise(Microsoft.Office.Interop.Excel.Application xlApp, RMSconfig conf, IGSS.dbglog dbg, IGSS.comCB com)
        {
            m_xlApp = xlApp;
            m_conf = conf;
            m_dbg = dbg;
            this.com = com;
            // Only the events present at initialisation are listed; later changes go through the
            // handlers below, which keep the list and the workbook in step.
            foreach (Event evt in Globals.ThisWorkbook.reportEvents.evtList.Values)
                addListItem(evt);
            enableControls();
        }

        private void addListItem(Event evt)
        {
            ListViewItem item = new ListViewItem(evt.name);
            // Tag holds the Event itself, so the edit, delete and drag handlers work on the same
            // object that the workbook collection holds.
            item.Tag = evt;
            ListEvents.Items.Add(item);
        }

        private void enableControls()
        {
            // Edit and delete need exactly one selected item; the delete handler relies on this.
            ButEvtEdit.Enabled = ButEvtDelete.Enabled = ListEvents.SelectedItems.Count == 1;
        }

        /// <summary>
        /// A drag starts once the pressed pointer moves more than 2 pixels (a double-click still
        /// edits); a drop writes the event's ID into the cell, which then gets the event-info tag
        /// that the dialog describes, as the runtime-info pane places its tags.
        /// </summary>
        private void ListEvents_MouseMove(object sender, MouseEventArgs e)
        {
            // With a press at (10, 10), a move to (12, 11) is ignored, while a move to (12, 13)
            // starts a drag because the Y distance of 3 is more than 2.
            if (!m_pressed || ListEvents.SelectedItems.Count != 1 || (Math.Abs(e.X - m_pressedAt.X) <= 2 && Math.Abs(e.Y - m_pressedAt.Y) <= 2))
                return;
            // Clearing the flag first means one press can start at most one drag.
            m_pressed = false;
            Event evt = (Event)ListEvents.SelectedItems[0].Tag;
            // DoDragDrop returns only when the drag ends, so the active cell read next is the cell
            // after the drop.
            DoDragDrop(evt.eventID, DragDropEffects.Copy);
            Microsoft.Office.Interop.Excel.Range rg = m_xlApp.ActiveCell;
            CultureInfo org = Utilities.SetXLculture();
            // The tag is created only when the active cell shows exactly the event ID. A drop
            // elsewhere, or a cancelled drag, leaves the sheet alone.
            if (rg.Text.ToString() == evt.eventID)
            {
                // The ID is cleared before the dialog opens, so a cancelled dialog leaves the cell
                // empty.
                rg.Clear();
                reportTag tag = new reportTag(m_dbg, m_conf);
                tag.eventID = evt.eventID;
                if (DialogResult.OK == new AddEventReportTag(tag).ShowDialog())
                    Globals.ThisWorkbook.reportObjects.insertReportObject(tag, rg);
            }
            Utilities.SetCulture(org);
        }

        private void ButEvtAdd_Click(object sender, EventArgs e)
        {
            CultureInfo org = Utilities.SetXLculture();
            Event evt = new Event(m_dbg);
            // A new Event reaches the workbook and the list only when the dialog returns OK.
            if (DialogResult.OK == new EventEdit(evt, m_xlApp, m_conf, m_dbg, com).ShowDialog())
            {
                Globals.ThisWorkbook.reportEvents.insertEvent(evt);
                addListItem(evt);
            }
            Utilities.SetCulture(org);
        }

        private void ButEvtEdit_Click(object sender, EventArgs e)
        {
            // Guards the double-click path, which can fire with nothing selected.
            if (ListEvents.SelectedItems.Count != 1)
                return;
            CultureInfo org = Utilities.SetXLculture();
            ListViewItem item = ListEvents.SelectedItems[0];
            Event evt = (Event)item.Tag;
            if (DialogResult.OK == new EventEdit(evt, m_xlApp, m_conf, m_dbg, com).ShowDialog())
            {
                // The object was already changed by the dialog; updateEvent stores it in the
                // workbook, and the item text is refreshed to match a new name.
                Globals.ThisWorkbook.reportEvents.updateEvent(evt);
                item.Text = evt.name;
            }
            Utilities.SetCulture(org);
        }

        private void ButEvtDelete_Click(object sender, EventArgs e)
        {
            CultureInfo org = Utilities.SetXLculture();
            // Assumes exactly one selection, which the enabled state of the delete button ensures.
            ListViewItem item = ListEvents.SelectedItems[0];
            Event evt = (Event)item.Tag;
            List<string> involved = Globals.ThisWorkbook.reportObjects.listInvolvedTags_Event(evt.eventID);
            if (DialogResult.Yes == DeleteWarningDlg.Show(Properties.Resources.IDS_MSGHEAD_EVENT_DEL, Properties.Resources.IDS_MSG_DELEVT + ": " + evt.name, involved))
            {
                // Tags that use the event are cleaned up first, and the event is removed only
                // afterwards.
                Globals.ThisWorkbook.reportObjects.cleanUpTags_Event(evt.eventID);
                Globals.ThisWorkbook.reportEvents.deleteEvent(evt.eventID);
                ListEvents.Items.Remove(item);
            }
            Utilities.SetCulture(org);
        }
    }
}
