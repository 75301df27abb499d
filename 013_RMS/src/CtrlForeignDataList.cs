/*
 * Shows the workbook's foreign data sources in a list and lets the user add, edit, copy and delete
 * them. Each change is written to the workbook's source sheet and then mirrored in the list.
 * initialise must run before the control is used: it takes the source, tag and event sheets from
 * Globals.ThisWorkbook, fills the list and enables the buttons. Each list item carries its
 * ForeignDataSource in Tag, and every handler reads it back from there. Dragging a selected item
 * drops its srcID into Excel; if the active cell then holds that ID, the cell is cleared and an
 * add-tag dialog builds a report tag bound to that source.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace RMS
{
    internal partial class CtrlForeignDataList : UserControl
    {
        /// <summary>
        /// Sheet wrappers taken from Globals.ThisWorkbook in initialise; they stay null until then.
        /// </summary>
        private defSheet_sources m_sources;
        private defSheet_repTag m_tags;
        private defSheet_Events m_events;
        private Microsoft.Office.Interop.Excel.Application m_xlApp;
        private IGSS.dbglog m_dbg;
        private IGSS.comCB com;
        private RMSconfig m_conf;


        public CtrlForeignDataList()
        {
            InitializeComponent();

            // No drag can start until a MouseDown has set this flag.
            m_mouseDown = false;
          
            // The buttons stay disabled until initialise calls enableControls, so nothing can be
            // clicked before the sheets are wired up.
            SourceDelete.Enabled = SourceAdd.Enabled = SourceEdit.Enabled = false;
        }

        public void initialise(Microsoft.Office.Interop.Excel.Application xlApp,RMSconfig conf, IGSS.dbglog dbg, IGSS.comCB com)
        {
            m_xlApp = xlApp;
            this.m_sources = Globals.ThisWorkbook.reportSources;
            this.m_tags = Globals.ThisWorkbook.reportObjects;
            this.m_events = Globals.ThisWorkbook.reportEvents;
            m_dbg = dbg;
           
                m_conf = conf;
            

            this.com = com;

            // Lists every source already stored in the workbook's source sheet.
            foreach (KeyValuePair<string, ForeignDataSource> pair in this.m_sources.srcList)
            {
                addListItem( pair.Value);
            }

           

           
            enableControls();

        }
        /// <summary>
        /// Fills the name and comment columns and keeps the source object in Tag, which the edit,
        /// delete, copy and drag handlers cast back. The list sorts ascending, so a new item lands
        /// in name order rather than at the end.
        /// </summary>
        private void addListItem( ForeignDataSource ds)
        {

            System.Windows.Forms.ListViewItem item;
            String[] subitems = new String[3];
            subitems[0] = ds.name;
            subitems[1] = ds.comment;

            item = new System.Windows.Forms.ListViewItem(subitems);
            item.Tag = ds;
            Source_listView.Items.Add(item);

        }

        private void ServerAdd_Click(object sender, EventArgs e)
        {
            // The source is saved to the sheet and listed only if the dialog returns OK; on cancel
            // it is dropped.
            ForeignDataSource ds = new ForeignDataSource(m_dbg);
            ForeignDataSourceEdit dlg = new ForeignDataSourceEdit(ds,m_dbg,m_conf);
            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                // SetXLculture returns the culture in force before the call, and SetCulture
                // restores it once the sheet write is done; the same bracket surrounds every
                // workbook write in this class.
                CultureInfo cl = Utilities.SetXLculture();
                Globals.ThisWorkbook.reportSources.insertSource(ds);
                Utilities.SetCulture(cl);
                addListItem(ds);

             

              
            }
        }

        private void ServerEdit_Click(object sender, EventArgs e)
        {

            ListViewItem item = Source_listView.SelectedItems[0];
            ForeignDataSource ds = (ForeignDataSource)item.Tag;

            // The dialog gets the same object that is stored in the item's Tag, and that object is
            // then written back with updateSource and listed again.
            ForeignDataSourceEdit dlg = new ForeignDataSourceEdit(ds, m_dbg,m_conf);

            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                CultureInfo cl = Utilities.SetXLculture();
                Globals.ThisWorkbook.reportSources.updateSource(ds);
                Utilities.SetCulture(cl);

                // The old item is removed and a fresh one is added, so the row shows the new name
                // and comment and takes its sorted place again.
                Source_listView.Items.Remove(item);
                addListItem(ds);

               
            }
        }

        private void ServerDelete_Click(object sender, EventArgs e)
        {
            ListViewItem item = Source_listView.SelectedItems[0];
            ForeignDataSource ds = (ForeignDataSource)item.Tag;
            // Collects the tags that use this source so the warning dialog can show them before
            // the user confirms.
            List<string> plst = m_tags.listInvolvedTags_ForeignSrc(ds.srcID);

            if (DialogResult.Yes == DeleteWarningDlg.Show(RMS.Properties.Resources.IDS_MSGHEAD_SERVER_DEL,
                                        string.Format(RMS.Properties.Resources.IDS_MSG_DELSERVER, ds.name),plst))
            {
                CultureInfo cl = Utilities.SetXLculture();
                m_sources.deleteSource(ds.srcID);
                // The source row is removed first, then the tags that reference its srcID are
                // cleaned up, both under the same culture bracket.
                m_tags.cleanUpTags_ForeignSrc(ds.srcID);
                Utilities.SetCulture(cl);

                Source_listView.Items.Remove(item);
              

            }

           




        }



        private void butCopy_Click(object sender, EventArgs e)
        {
            // Copy acts on exactly one selection; otherwise it returns without doing anything.
            if (Source_listView.SelectedItems.Count != 1)
                return;
            ListViewItem item = Source_listView.SelectedItems[0];
            ForeignDataSource ds = new ForeignDataSource(m_dbg);
            ds.copy((ForeignDataSource)item.Tag);

            // The copy's name is built from the IDS_SRCCOPY_NAME resource format with the original
            // name as its argument. It is inserted straight away, without opening an edit dialog.
            ds.name = string.Format(RMS.Properties.Resources.IDS_SRCCOPY_NAME, ds.name);

            CultureInfo cl = Utilities.SetXLculture();
            Globals.ThisWorkbook.reportSources.insertSource(ds);
            Utilities.SetCulture(cl);
            addListItem(ds);

         
        }





        private void Source_listView_DoubleClick(object sender, EventArgs e)
        {
            ServerEdit_Click(sender, e);
        }

        /// <summary>
        /// Add is always enabled once the control is initialised. Edit and delete need exactly one
        /// selected item, which is the item their handlers read from SelectedItems[0].
        /// </summary>
        private void enableControls()
        {
            SourceAdd.Enabled = true;
            SourceEdit.Enabled = (Source_listView.SelectedItems.Count == 1);
            SourceDelete.Enabled = (Source_listView.SelectedItems.Count == 1);

        }

        private void Source_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();

        }

        private bool m_mouseDown;

        private System.Drawing.Point m_PrevMouseLoc;

        /// <summary>
        /// Ending the press clears the flag, so moving the mouse afterwards no longer starts a
        /// drag.
        /// </summary>
        private void Source_listView_MouseUp(object sender, MouseEventArgs e)
        {
            m_PrevMouseLoc = e.Location;
            m_mouseDown = false;

        }


        private void Source_listView_MouseMove(object sender, MouseEventArgs e)
        {

            if (m_mouseDown && Source_listView.SelectedIndices.Count == 1)
            {
                // The pointer must move more than 2 pixels on either axis from the press point.
                // For example, a press at (10,10) followed by a move to (13,10) starts a drag,
                // while a move to (12,12) does not.
                if ((Math.Abs(e.X - m_PrevMouseLoc.X) > 2) || Math.Abs(e.Y - m_PrevMouseLoc.Y) > 2)
                {
                    dropObject();
                }
            }
        }

        private void Source_listView_MouseDown(object sender, MouseEventArgs e)
        {
            m_PrevMouseLoc = e.Location;
            m_mouseDown = true;
        }

        /// <summary>
        /// Runs the drag and then checks the Excel active cell. A tag is built only when the cell
        /// text equals the dragged srcID, which is how the code tells that the drop landed in that
        /// cell.
        /// </summary>
        private void dropObject()
        {
            if (Source_listView.SelectedItems.Count == 1)
            {
                ForeignDataSource ds = (ForeignDataSource)Source_listView.SelectedItems[0].Tag;
                // DoDragDrop returns only after the drop ends, so the active cell read next
                // reflects where the user dropped.
                this.DoDragDrop(ds.srcID, DragDropEffects.Copy);

                Microsoft.Office.Interop.Excel.Range pCell = (m_xlApp as Microsoft.Office.Interop.Excel.Application).ActiveCell;

                CultureInfo oldCI = Utilities.SetXLculture();

                // If the cell does not hold the srcID, nothing is changed apart from switching the
                // culture and restoring it.
                if (pCell.Text.ToString() == ds.srcID)
                {

                    //タグ作成
                    pCell.Clear();

                    //タグ
                    reportTag tag = new reportTag(m_dbg,m_conf);
                    TARGETCELL tgcell = new TARGETCELL();

                    // The object address uses the SQL_FOREIGN server type with the source's config
                    // index, which is derived from its srcID.
                    tag.oan = new RMSOBJOAN(RMSSERVERTYPE.SQL_FOREIGN, 0, (IGSS.IGSSOBJOAN)ForeignDataSource.confIndexFromID(ds.srcID));  //サーバーID初期化
                    tag.objName = ds.name;
                    tag.areaName = null;
                    tag.eType = ds.fieldType;
                    tag.dataSource = ds.dataSource;
                    tag.inputReduction = 0x0;
                    tag.atom = 0;
                    tag.eventNumber = 0;
                    tag.layout.direction = DIRECTION.TOP2BOTTOM;

                    tag.almno = RMSALMNO.GetEmpty();
                    
                    // The drop cell is passed to the dialog as the starting target; the dialog may
                    // choose a different cell.
                    tgcell.col = pCell.Column;
                    tgcell.row = pCell.Row;
                    tgcell.sheet = pCell.Worksheet;


                    

                    // ONLINE sources open the online tag dialog with DATASOURCE.FOREIGN_ONLINE.
                    // HISTORICAL and any other value fall through to the historical data dialog.
                    switch (ds.dataType)
                    {
                        case FOREIGNDATATYPE.ONLINE:
                            tag.tagType = TAGTYPE.IGSSONLINE;
                            tag.dataSource = DATASOURCE.FOREIGN_ONLINE;
                            AddDataReportTagOnline dlgOnline = new AddDataReportTagOnline(m_xlApp, m_conf, m_dbg, Globals.ThisWorkbook.reportObjects, tag, tgcell, true, com);


                            if (DialogResult.OK == dlgOnline.ShowDialog())
                            {
                                // The tag is inserted at the row and column the dialog returns,
                                // not at the cell where the drop landed.
                                pCell = (pCell.Worksheet as Microsoft.Office.Interop.Excel.Worksheet).Cells[
                                        dlgOnline.targetCell.row,
                                        dlgOnline.targetCell.col] as Microsoft.Office.Interop.Excel.Range;

                                Globals.ThisWorkbook.reportObjects.insertReportObject(tag, pCell);

                            }
                        break;
                    case FOREIGNDATATYPE.HISTORICAL:
                    default:
                        tag.tagType = TAGTYPE.IGSSDATA;
                        AddDataReportTag dlgHist = new AddDataReportTag(m_xlApp, m_conf, m_dbg,
                                                            Globals.ThisWorkbook.reportObjects,
                                                            Globals.ThisWorkbook.reportExpressions,
                                                            Globals.ThisWorkbook.reportOptions, tag, tgcell, true);

                        if (DialogResult.OK == dlgHist.ShowDialog())
                       {
                            pCell = (pCell.Worksheet as Microsoft.Office.Interop.Excel.Worksheet).Cells[
                                        dlgHist.targetCell.row, 
                                        dlgHist.targetCell.col] as Microsoft.Office.Interop.Excel.Range;
                             Globals.ThisWorkbook.reportObjects.insertReportObject(tag, pCell);
                        }
                        break;
                    }



                   

                }

                // The culture is restored whether or not a tag was created.
                Utilities.SetCulture(oldCI);
            }
        }

        private void butHelp_Click(object sender, EventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
        }

        private void Server_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();
        }

 

    }
}
