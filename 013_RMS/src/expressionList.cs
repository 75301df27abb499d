/*
 * Shows the workbook's report expressions in a list, lets the user add, edit and delete them
 * through dialogs, and turns a drag of an expression onto a worksheet cell into an expression
 * report tag. initialise must run before use: it stores the Excel application, config, log and com
 * object, binds to the workbook's expression, tag and option sheets, and fills the list. Each list
 * item's Tag holds its Expression, which the handlers read back from the selection. The mouse
 * handlers share m_mouseDown and m_PrevMouseLoc to decide when a press has become a drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;

namespace RMS
{
    internal partial class expressionList : System.Windows.Forms.UserControl
    {
        private defSheet_expressions m_expressions;
        private defSheet_repTag m_tags;
        private defSheet_various m_various;
        private Microsoft.Office.Interop.Excel.Application m_xlApp;
        private RMSconfig m_conf;
        private IGSS.dbglog m_dbg;
        private IGSS.comCB com;

        /// <summary>
        /// Set on MouseDown and cleared on MouseUp; MouseMove measures the distance from
        /// m_PrevMouseLoc to decide whether to start a drag.
        /// </summary>
        bool m_mouseDown;
        System.Drawing.Point m_PrevMouseLoc;

        public expressionList()
        {
            InitializeComponent();
            m_mouseDown = false;
            // The buttons stay disabled until initialise calls enableControls, which enables Add
            // and sets Edit and Delete from the selection.
            ButExpDelete.Enabled = ButExpAdd.Enabled = ButExpEdit.Enabled = false;
        }

        public void initialise(Microsoft.Office.Interop.Excel.Application xlApp, RMSconfig conf, IGSS.dbglog dbg, IGSS.comCB com)
        {
            m_xlApp = xlApp;
            m_conf = conf;
            m_dbg = dbg;
            m_expressions = Globals.ThisWorkbook.reportExpressions;
            m_tags = Globals.ThisWorkbook.reportObjects;
            m_various = Globals.ThisWorkbook.reportOptions;
            this.com = com;

            // The list control sorts ascending, so the order of expList does not decide the
            // displayed order.
            foreach (KeyValuePair<string, Expression> expPair in m_expressions.expList)
            {
                addListItem(expPair.Value);
            }
            enableControls();
        }

        private void addListItem(Expression e)
        {
            // The Expression object itself is kept in Tag so handlers can recover it from the
            // selected item instead of looking it up by name.
            ListViewItem item = new ListViewItem(e.name);
            item.Tag = e;
            ListExpressions.Items.Add(item);
        }

        private void expressionAdd_Click(object sender, EventArgs e)
        {
            // Dialog work runs under the culture returned by SetXLculture, and the previous
            // culture is put back at the end of the handler.
            CultureInfo org = Utilities.SetXLculture();
            Expression expression = new Expression(m_conf, m_dbg);
            ExpressionEdit expEdit = new ExpressionEdit(expression, m_xlApp, m_conf, m_dbg, com);
            // Only on OK is the new expression stored in the expressions sheet and listed; on
            // cancel it is dropped.
            if (System.Windows.Forms.DialogResult.OK == expEdit.ShowDialog())
            {
                Globals.ThisWorkbook.reportExpressions.insertExpression(expression);
                addListItem(expression);
            }
            Utilities.SetCulture(org);
        }

        private void expressionEdit_Click(object sender, EventArgs e)
        {
            CultureInfo org = Utilities.SetXLculture();

            // Takes the first selected item; the Edit and Delete buttons are enabled only when
            // exactly one item is selected.
            ListViewItem item = ListExpressions.SelectedItems[0];
            Expression expression = (Expression)item.Tag;

            ExpressionEdit expEdit = new ExpressionEdit(expression, m_xlApp, m_conf, m_dbg, com);
            if (System.Windows.Forms.DialogResult.OK == expEdit.ShowDialog())
            {
                // The same object passed to the dialog is written back, and its name is read again
                // so a rename shows in the list.
                Globals.ThisWorkbook.reportExpressions.updateExpression(expression);
                item.Text = expression.name;
            }
            ListExpressions.Refresh();

            Utilities.SetCulture(org);
        }

        private void expressionDelete_Click(object sender, EventArgs e)
        {
            CultureInfo org = Utilities.SetXLculture();

            ListViewItem item = ListExpressions.SelectedItems[0];
            Expression expression = (Expression)item.Tag;

            // The descriptions of affected tags are gathered before deletion so the warning dialog
            // can show them.
            List<string> involved = listInvolvedTags(expression.expID);
            if (System.Windows.Forms.DialogResult.Yes == DeleteWarningDlg.Show(
                    RMS.Properties.Resources.IDS_MSGHEAD_EXPRESSION_DEL,
                    string.Format(RMS.Properties.Resources.IDS_MSG_DELEXP, expression.name),
                    involved))
            {
                // The expression is removed from the sheet and the list first, then every tag that
                // refers to its ID is deleted.
                m_expressions.deleteExpression(expression.expID);
                ListExpressions.Items.Remove(item);
                cleanUpTags(expression.expID);
            }

            Utilities.SetCulture(org);
        }

        /// <summary>
        /// Builds one line per expression tag with this ID whose cell can be found, giving the tag
        /// ID, sheet name, column letters followed by the row number, and a delete note; tags whose
        /// cell is not found are left out here but are still deleted by cleanUpTags.
        /// </summary>
        private List<string> listInvolvedTags(string expID)
        {
            List<string> involved = new List<string>();

            CultureInfo org = Utilities.SetXLculture();

            foreach (KeyValuePair<string, reportTag> pair in m_tags.tagList)
            {
                reportTag check = pair.Value;
                Microsoft.Office.Interop.Excel.Range tagCell = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, check.reportID, m_dbg);
                if (tagCell != null)
                {
                    if (check.tagType == TAGTYPE.EXPRESSION && check.expressionID == expID)
                    {
                        involved.Add(string.Format("{0}: {1}!{2}{3} : {4}",
                            check.reportID,
                            tagCell.Worksheet.Name,
                            Utilities.getColStrBycolNo(tagCell.Column),
                            tagCell.Row,
                            RMS.Properties.Resources.IDS_RESP_DELETE));
                    }
                }
            }

            Utilities.SetCulture(org);
            return involved;
        }

        private void cleanUpTags(string expID)
        {
            // IDs are collected first and deleted in a second loop, so tagList is not being
            // enumerated while tags are deleted.
            List<string> toBeCleaned = new List<string>();

            foreach (KeyValuePair<string, reportTag> pair in m_tags.tagList)
            {
                reportTag check = pair.Value;
                if (check.tagType == TAGTYPE.EXPRESSION && check.expressionID == expID)
                {
                    toBeCleaned.Add(check.reportID);
                }
            }

            foreach (string tagID in toBeCleaned)
            {
                // The cell lookup result is passed on as found, which may be null.
                Microsoft.Office.Interop.Excel.Range tagCell = Utilities.findReferencingCell(m_xlApp.ActiveWorkbook, tagID, m_dbg);
                m_tags.deleteReportObject(tagID, tagCell);
            }
        }

        private void expression_listView_DoubleClick(object sender, EventArgs e)
        {
            expressionEdit_Click(sender, e);
        }

        private void enableControls()
        {
            ButExpAdd.Enabled = true;
            // MultiSelect is off, so the count is 0 or 1 and these buttons follow whether anything
            // is selected.
            ButExpEdit.Enabled = (ListExpressions.SelectedItems.Count == 1);
            ButExpDelete.Enabled = (ListExpressions.SelectedItems.Count == 1);
        }

        private void expression_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void ListExpressions_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_mouseDown)
            {
                if (ListExpressions.SelectedIndices.Count == 1)
                {
                    // A drag begins only after the pointer moves more than 2 pixels on either axis
                    // from the press point; pressing at (10,10) and moving to (13,10) starts it,
                    // while (12,12) does not.
                    if (Math.Abs(e.X - m_PrevMouseLoc.X) > 2 || Math.Abs(e.Y - m_PrevMouseLoc.Y) > 2)
                    {
                        dropObject();
                    }
                }
            }
        }

        private void ListExpressions_MouseUp(object sender, MouseEventArgs e)
        {
            m_PrevMouseLoc = e.Location;
            m_mouseDown = false;
        }

        private void ListExpressions_MouseDown(object sender, MouseEventArgs e)
        {
            m_PrevMouseLoc = e.Location;
            m_mouseDown = true;
        }

        /// <summary>
        /// Drags the selected expression's ID as text, then treats the active cell as the drop
        /// target if it now shows that ID; that cell is cleared and an expression tag is set up for
        /// it through the AddDataReportTag dialog.
        /// </summary>
        private void dropObject()
        {
            if (ListExpressions.SelectedItems.Count == 1)
            {
                string data = ((Expression)ListExpressions.SelectedItems[0].Tag).expID;
                // DoDragDrop returns only when the drag operation ends, so the active cell is read
                // after the drop.
                this.DoDragDrop(data, DragDropEffects.Copy);

                Microsoft.Office.Interop.Excel.Range targetCell = m_xlApp.ActiveCell;

                CultureInfo org = Utilities.SetXLculture();

                if (targetCell.Text.ToString() == data)
                {
                    targetCell.Clear();
                    reportTag expressionTag = new reportTag(m_dbg, m_conf);
                    TARGETCELL target;
                    target = default(TARGETCELL);
                    expressionTag.tagType = TAGTYPE.EXPRESSION;
                    expressionTag.expressionID = data;
                    // A new expression tag starts with event number 1, top-to-bottom layout and
                    // the dropped cell's sheet, row and column as its target.
                    expressionTag.eventNumber = 1;
                    expressionTag.layout.direction = DIRECTION.TOP2BOTTOM;
                    target.col = targetCell.Column;
                    target.row = targetCell.Row;
                    target.sheet = targetCell.Worksheet;

                    AddDataReportTag addDataToReport = new AddDataReportTag(m_xlApp, m_conf, m_dbg, Globals.ThisWorkbook.reportObjects, 	Globals.ThisWorkbook.reportExpressions, Globals.ThisWorkbook.reportOptions, expressionTag, target, true);
                    if (System.Windows.Forms.DialogResult.OK == addDataToReport.ShowDialog())
                    {
                        // The dialog can change the target row and column, so the cell is looked
                        // up again from its result before the tag is inserted.
                        targetCell = (Microsoft.Office.Interop.Excel.Range)targetCell.Worksheet.Cells[addDataToReport.targetCell.row, addDataToReport.targetCell.col];
                        Globals.ThisWorkbook.reportObjects.insertReportObject(expressionTag, targetCell);
                    }
                }

                Utilities.SetCulture(org);
            }
        }

        private void butHelp_Click(object sender, EventArgs e)
        {
            // Opens the help page for this control, looked up by its Name with the "REPORT" key.
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
        }
    }
}
