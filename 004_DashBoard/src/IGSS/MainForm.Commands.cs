/*
 * This MainForm part carries out the dashboard file commands (close, save, save as, delete), page
 * setup, printing and print preview, and the ribbon button and combo callbacks that trigger them.
 * Each print command first stores a PRINTMODE and an optional form screenshot in shared fields,
 * then print or printPreview binds printDocument to the shared m_printSettings and m_pageSettings.
 * The BeginPrint and PrintPage handlers then lay out a header, the content and a footer page by
 * page. The fields m_curPage and m_maxPage are shared by the page loop and the footer text. Page
 * setup writes margins and printer DEVMODE/DEVNAMES blocks through reg, and initPrinter reads the
 * same keys back.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using IGSS;
using DevComponents.DotNetBar;
using System.Collections.Generic;

namespace IGSS
{
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm, IMessageFilter
    {
        /// <summary>
        /// Returns true when no dashboard is open or the open one was released. Returns false,
        /// leaving the dashboard open, when the user cancels or a requested save fails. In the
        /// switch, Yes saves under the container's current name, Cancel aborts, and any other
        /// answer drops unsaved changes.
        /// </summary>
        private bool doCloseDashboardFile()
        {
            if (m_widgetContainer != null)
            {
                switch (checkDirtyAndQuerySave())
                {
                    case DialogResult.Yes:
                        // If the save fails the method stops here, before the container is
                        // released, so the edits are not lost.
                        if (!m_dashFiles.save(m_widgetContainer, m_widgetContainer.Name, false))
                        {
                            return false;
                        }
                        break;
                    case DialogResult.Cancel:
                        return false;
                    default:
                        break;
                }

                // Delete current config and clear
                changeWidgetContainer(null);
            }

            return true;
        }

        /// <summary>
        /// Saves the open dashboard under the name chosen in the dialog and then reopens it under
        /// that name. Returns false if the dialog is not confirmed with OK or the save fails;
        /// otherwise it returns the result of the reopen.
        /// </summary>
        private bool doSaveDashboardFileAs()
        {
            FileSaveAs dlg = new FileSaveAs(m_dashFiles);

            if (DialogResult.OK != dlg.ShowDialog())
            {
                return false;
            }

            if (!m_dashFiles.save(m_widgetContainer, dlg.fileName, false))
            {
                return false;
            }

            // The design and view combos each list the dashboard files, so both are refilled after
            // a file has been written under a new name.
            m_dashFiles.populateFileCombo(comboDashDesign_DontTranslate);
            m_dashFiles.populateFileCombo(comboDashView_DontTranslate);

            return doOpenDashboardFile(dlg.fileName, false);
        }

        /// <summary>
        /// Writes the open dashboard back under its current name and passes the save result on.
        /// </summary>
        private bool doSaveDashboardFile()
        {
            return m_dashFiles.save(m_widgetContainer, m_widgetContainer.Name, false);
        }

        /// <summary>
        /// Asks for confirmation before deleting; any answer other than Yes leaves everything
        /// unchanged and returns false.
        /// </summary>
        private bool doDeleteDashboardFile()
        {
            if (m_widgetContainer == null)
            {
                return false;
            }

            if (DialogResult.Yes != MessageBox.Show(String.Format(IGSS.Properties.Resources.IDS_WARN_DELDASH, m_widgetContainer.Name), IGSS.Properties.Resources.IDS_HEAD_DELDASH,
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                return false;       // Delete canceled by user
            }

            // The name is read before the container is released, because the file is deleted only
            // after the form has dropped it and its caption has been reset.
            string dashName = m_widgetContainer.Name;
            // Delete current config and clear
            changeWidgetContainer(null);
            this.Text = m_caption;

            m_dashFiles.delete(dashName, false);
            enableControls();
            return true;
        }

        /// <summary>
        /// Shows the page setup dialog on the shared settings. On OK, it writes the margins, in
        /// hundredths of an inch, plus the printer DEVMODE and DEVNAMES blocks as binary under the
        /// keys that initPrinter reads at startup. Cancel writes nothing.
        /// </summary>
        private bool doPageSetup()
        {

            pageSetupDialog.PrinterSettings = m_printSettings;
            pageSetupDialog.PageSettings = m_pageSettings;
            if (DialogResult.OK != pageSetupDialog.ShowDialog())
            {
                return false;
            }
            Margins margins = pageSetupDialog.PageSettings.Margins;
            reg.myWritePrivateProfileInt(helpfile, "PRMARGLEFT", margins.Left, reg.REGDEST.REGFILE);
            reg.myWritePrivateProfileInt(helpfile, "PRMARGTOP", margins.Top, reg.REGDEST.REGFILE);
            reg.myWritePrivateProfileInt(helpfile, "PRMARGRIGHT", margins.Right, reg.REGDEST.REGFILE);
            reg.myWritePrivateProfileInt(helpfile, "PRMARGBOT", margins.Bottom, reg.REGDEST.REGFILE);
            // Printer settings
            IntPtr devMode = m_printSettings.GetHdevmode();
            // The dialog's page choices are copied into the printer's DEVMODE block, so the stored
            // block carries both printer and page settings.
            pageSetupDialog.PageSettings.CopyToHdevmode(devMode);
            reg.myWritePrivateProfileBinary(helpfile, "PRINTDEVMODE",
                Printer.GetHdevByteArray(devMode), reg.REGDEST.REGFILE);
            reg.myWritePrivateProfileBinary(helpfile, "PRINTDEVNAMES",
                Printer.GetHdevByteArray(m_printSettings.GetHdevnames()), reg.REGDEST.REGFILE);

            return true;
        }

        /// <summary>
        /// Selecting the view tab and pumping messages lets the form repaint before it is captured,
        /// so the dump shows the view tab rather than whatever ribbon tab was active.
        /// </summary>
        private bool doPrintScreenDump()
        {
            ribbonTabView.Select();
            Application.DoEvents();
            m_screenDump = getFormImage();
            m_printMode = PRINTMODE.SCREENDUMP;
            print();

            return true;
        }

        /// <summary>
        /// Clearing m_screenDump means only the widgets are printed; the SCREENDUMP branch in
        /// PrintPage checks the dump for null.
        /// </summary>
        private bool doPrintSelectedWidget()
        {
            m_screenDump = null;
            m_printMode = PRINTMODE.CURWIDGET;
            print();

            return true;
        }

        private bool doPrintAllWidgets()
        {
            m_screenDump = null;
            m_printMode = PRINTMODE.ALLWIDGETS;
            print();

            return true;
        }

        /// <summary>
        /// Same capture sequence as doPrintScreenDump, but the result goes to the preview window
        /// instead of the print dialog.
        /// </summary>
        private bool doPreviewScreenDump()
        {
            ribbonTabView.Select();
            Application.DoEvents();
            m_screenDump = getFormImage();
            m_printMode = PRINTMODE.SCREENDUMP;
            printPreview();

            return true;
        }

        private bool doPreviewSelectedWidget()
        {
            m_screenDump = null;
            m_printMode = PRINTMODE.CURWIDGET;
            printPreview();

            return true;
        }

        private bool doPreviewAllWidgets()
        {
            m_screenDump = null;
            m_printMode = PRINTMODE.ALLWIDGETS;
            printPreview();

            return true;
        }

        private void print()
        {
            // Both print paths attach the same shared settings objects, so choices made in the
            // print dialog also persist into later previews and page setups.
            printDocument.PrinterSettings = m_printSettings;
            printDocument.DefaultPageSettings = m_pageSettings;
            printDialog.Document = printDocument;
            // Mono's print dialog and preview wrap the document's controller and leave theirs on it
            printDocument.PrintController = new StandardPrintController();

            // Printing starts only on OK; the page content itself is produced by
            // printDocument_PrintPage.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                printDocument.Print();
            }
        }

        /// <summary>
        /// Shows the same document in a maximized preview at 100% zoom with anti-aliasing; the page
        /// handlers run again for the preview.
        /// </summary>
        private void printPreview()
        {
            printDocument.PrinterSettings = m_printSettings;
            printDocument.DefaultPageSettings = m_pageSettings;
            // A fresh controller is set here for the same reason as in print.
            printDocument.PrintController = new StandardPrintController();
            printPreviewDialog.Document = printDocument;
            printPreviewDialog.PrintPreviewControl.Zoom = 1.0;
            printPreviewDialog.UseAntiAlias = true;
            printPreviewDialog.WindowState = FormWindowState.Maximized;
            printPreviewDialog.ShowDialog();
        }

        /// <summary>
        /// Runs at the start of every print or preview job, so each job's first PrintPage call
        /// takes the page-one branches (header, widget list and page count).
        /// </summary>
        private void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            m_curPage = 1;
        }

        /// <summary>
        /// Lays out one page. The header and footer are first measured without drawing to get their
        /// heights. Widths and heights are then reduced to the printable area, for example 850 x
        /// 1100 with 38 on every side gives 774 x 1024.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Total size of page to print
            float pageWidth = e.PageBounds.Width;
            float pageHeight = e.PageBounds.Height;
            float marginLeft = e.PageSettings.Margins.Left;
            float marginRight = e.PageSettings.Margins.Right;
            float marginTop = e.PageSettings.Margins.Top;
            float marginBot = e.PageSettings.Margins.Bottom;

            // With measureOnly true nothing is drawn; only the returned heights are used, and they
            // depend only on the font size.
            float footerHeight = printFooter(e.Graphics, marginTop, marginLeft, pageHeight, pageWidth, DateTime.Now, true);
            // Measuring from y = 0 makes the returned position equal the header height: text
            // height plus the 5-unit gap.
            float headerHeight = printHeader(e.Graphics, 0.0f, marginLeft, pageWidth, true);

            float curY = marginTop;
            pageWidth -= marginLeft + marginRight;
            pageHeight -= marginTop + marginBot;
            // The title header is drawn only on page one.
            if (m_curPage == 1)
            {
                curY = printHeader(e.Graphics, curY, e.PageSettings.Margins.Left, pageWidth, false);
            }

            switch (m_printMode)
            {
                case PRINTMODE.SCREENDUMP:
                    if (m_screenDump != null)
                    {
                        printScreenDump(e.Graphics, curY, e.PageSettings.Margins.Left,
                            marginTop, pageWidth, pageHeight, footerHeight);
                        // printScreenDump forces m_curPage and m_maxPage to 1, so the check after
                        // the footer also ends the job after this single page.
                        e.HasMorePages = false;
                    }
                    break;

                case PRINTMODE.CURWIDGET:
                case PRINTMODE.ALLWIDGETS:
                    // On page one the widget list is built and the total page count is summed.
                    // Only the first widget is charged the header height, because the header
                    // appears only on page one.
                    if (m_curPage == 1)
                    {
                        // One time only
                        m_curPrintWidgets = m_widgetContainer.listWidgets(m_printMode == PRINTMODE.CURWIDGET, true);
                        m_curPrintIdx = 0;
                        m_curWidgetPage = 1;
                        m_maxPage = 0;  // Set in first iteration
                        // Check how many pages are needed
                        if (m_curPrintWidgets.Count > 0)
                        {
                            for (int index = 0; index < m_curPrintWidgets.Count; index++)
                            {
                                m_maxPage += m_curPrintWidgets[index].pagesNeeded(e, index == 0 ? headerHeight : 0.0f, footerHeight);
                            }
                        }
                    }

                    // Each page prints page m_curWidgetPage of the current widget. A false result
                    // moves to the next widget, and the counter is reset to 0 so the increment
                    // makes it 1. Example: widgets needing 2 pages and 1 page give m_maxPage 3.
                    // Page 1 prints A1, page 2 prints A2 and moves on, page 3 prints B1, and
                    // m_curPage 4 > 3 ends the job.
                    if (m_curPrintWidgets.Count > 0)
                    {
                        if (!m_curPrintWidgets[m_curPrintIdx].print(m_curWidgetPage, e, m_curPrintIdx == 0 ? headerHeight : 0.0f, footerHeight))
                        {
                            m_curPrintIdx++;
                            m_curWidgetPage = 0;
                        }
                        m_curWidgetPage++;
                    }

                    break;
            }

            // The footer is now drawn against the printable height, so it sits at the bottom
            // margin and shows page m_curPage of m_maxPage.
            printFooter(e.Graphics, marginTop, marginLeft, pageHeight, pageWidth, DateTime.Now, false);

            m_curPage++;
            // With an empty widget list m_maxPage stays 0, so the job stops after this first page.
            e.HasMorePages = m_curPage <= m_maxPage;
        }

        /// <summary>
        /// Scales the screenshot to the page while keeping its aspect ratio. Wide images are fitted
        /// to the width and tall ones to the height left between header and footer. If the result
        /// is still too tall it is shrunk to that height, and it is centred horizontally. Example:
        /// 1600 x 900 on width 774 gives 774 x 435.4.
        /// </summary>
        private void printScreenDump(Graphics gr, float curY, float marginLeft, float marginTop, float width, float height, float footerHeight)
        {
            m_curPage = m_maxPage = 1;
            float pageRatio = (float)m_screenDump.Width / (float)m_screenDump.Height;
            float imageW, imageH, availHeight;
            availHeight = height - curY - footerHeight;

            // Portrait example: a 600 x 800 image with 900 available becomes 675 x 900.
            if (m_screenDump.Width >= m_screenDump.Height)
            {
                // Landscape
                imageW = width;
                imageH = imageW / pageRatio;
            }
            else
            {
                // Portrait
                imageH = availHeight;
                imageW = imageH * pageRatio;
            }
            // By now, we have the correct ratio, calculate new size if it does not fit on page
            if (imageH > availHeight)
            {
                imageW *= availHeight / imageH;
                imageH = availHeight;
            }
            gr.DrawImage(m_screenDump, marginLeft + (width - imageW) / 2, curY, imageW, imageH);
        }

        /// <summary>
        /// Returns the y position below the header: title height plus 5. With measureOnly set it
        /// only measures, so the same code gives the reserved height and the drawn layout. The
        /// title is centred within the given width.
        /// </summary>
        private float printHeader(Graphics gr, float curY, float marginLeft, float width, bool measureOnly)
        {
            Font titleFont = new Font("Verdana", 18);
            Brush brush = new SolidBrush(Color.Black);
            Pen pen = new Pen(brush, 2);

            string header = string.Format(IGSS.Properties.Resources.IDS_SCRDUMP_HEAD, m_widgetContainer.Name);
            SizeF stringSize = gr.MeasureString(header, titleFont);
            float x = marginLeft + (width - stringSize.Width) / 2;
            if (!measureOnly)
            {
                gr.DrawString(header, titleFont, brush, new PointF(x, curY));

            }
            curY += stringSize.Height;
            if (!measureOnly)
            {
                gr.DrawLine(pen, new PointF(marginLeft, curY), new PointF(marginLeft + width, curY));
            }
            curY += 5;

            return curY;
        }

        /// <summary>
        /// Returns the footer's height, which is the date text height plus the 3-unit gap under the
        /// rule. When drawing, it places a rule, then the date and time on the left and the page
        /// counter right-aligned, all ending at the bottom of the printable area.
        /// </summary>
        private float printFooter(Graphics gr, float marginTop, float marginLeft, float height, float width, DateTime time, bool measureOnly)
        {
            string timeDate = String.Format("{0} {1}", time.ToShortDateString(), time.ToLongTimeString());
            // The counter uses m_curPage and m_maxPage as they are when the footer is drawn,
            // before PrintPage increments the page.
            string pageFoot = String.Format(IGSS.Properties.Resources.IDS_FOOT_PAGE, m_curPage, m_maxPage);
            Font miniFont = new Font("Verdana", 10);
            Brush brush = new SolidBrush(Color.Black);
            Pen pen = new Pen(brush, 2);

            SizeF timeDateSize = gr.MeasureString(timeDate, miniFont);
            SizeF pageFootSize = gr.MeasureString(pageFoot, miniFont);
            float curY = marginTop + height - timeDateSize.Height;
            if (!measureOnly)
            {
                gr.DrawLine(pen, new PointF(marginLeft, curY), new PointF(marginLeft + width, curY));
                curY += 3;
                gr.DrawString(timeDate, miniFont, brush, new PointF(marginLeft, curY));
                gr.DrawString(pageFoot, miniFont, brush, new PointF(marginLeft + width - pageFootSize.Width, curY));
            }

            return timeDateSize.Height + 3;
        }

        /// <summary>
        /// Copies the whole window, including border and title bar, into a bitmap of the form's
        /// outer size. The border offsets are derived from the gap between the outer and client
        /// sizes.
        /// </summary>
        private Bitmap getFormImage()
        {
            Graphics formGrq = this.CreateGraphics();
            Bitmap rtnMap = new Bitmap(this.Size.Width, this.Size.Height, formGrq);
            Graphics rtnMapGr = Graphics.FromImage(rtnMap);

            // The device contexts must be released again before either Graphics object can be
            // used; both releases follow the copy.
            IntPtr srcHdc = formGrq.GetHdc();
            IntPtr dstHdc = rtnMapGr.GetHdc();
            // Small screen offset outside windows borders
            int clientW = this.Width - ClientRectangle.Width;
            int clientH = this.Height - ClientRectangle.Height;
            // Half the horizontal gap is taken as one side border, and the rest of the vertical
            // gap above it as the title bar. Example: width 1000 with client width 984 gives x =
            // 8; height 800 with client height 762 gives y = 30.
            int clientX = clientW / 2;
            int clientY = clientH - clientX;
            Win32.BitBlt(dstHdc,
                0,
                0,
                ClientRectangle.Width + clientW,
                ClientRectangle.Height + clientH,
                srcHdc,
                -clientX,
                -clientY,
                Win32.TernaryRasterOperations.SRCCOPY);
            formGrq.ReleaseHdc(srcHdc);
            rtnMapGr.ReleaseHdc(dstHdc);
            return rtnMap;
        }

        /// <summary>
        /// Restores the printer state that doPageSetup saved. Stored DEVMODE and DEVNAMES blocks
        /// are loaded only when their size is positive and the read returns data. Their temporary
        /// global memory is unlocked and freed once the settings have taken it over.
        /// </summary>
        private void initPrinter()
        {
            int buffLen = reg.myGetPrivateProfileBinarySize(helpfile, "PRINTDEVMODE", reg.REGDEST.REGFILE);
            if (buffLen > 0)
            {
                byte[] devmode = reg.myGetPrivateProfileBinary(helpfile, "PRINTDEVMODE", reg.REGDEST.REGFILE);
                if (devmode != null)
                {
                    IntPtr DEVMODE = Printer.GetHdevIntPtr(devmode);
                    m_printSettings.SetHdevmode(DEVMODE);
                    m_pageSettings.SetHdevmode(DEVMODE);
                    Printer.GlobalUnlock(DEVMODE);
                    Printer.GlobalFree(DEVMODE);
                }
            }
            buffLen = reg.myGetPrivateProfileBinarySize(helpfile, "PRINTDEVNAMES", reg.REGDEST.REGFILE);
            if (buffLen > 0)
            {
                byte[] devnames = reg.myGetPrivateProfileBinary(helpfile, "PRINTDEVNAMES", reg.REGDEST.REGFILE);
                if (devnames != null)
                {
                    IntPtr DEVNAMES = Printer.GetHdevIntPtr(devnames);
                    m_printSettings.SetHdevnames(DEVNAMES);
                    Printer.GlobalUnlock(DEVNAMES);
                    Printer.GlobalFree(DEVNAMES);
                }
            }
            // Each margin falls back to 38 hundredths of an inch when its key is missing.
            m_pageSettings.Margins.Top = reg.myGetPrivateProfileInt(helpfile, "PRMARGTOP", 38, reg.REGDEST.REGFILE); ;
            m_pageSettings.Margins.Bottom = reg.myGetPrivateProfileInt(helpfile, "PRMARGBOT", 38, reg.REGDEST.REGFILE); ;
            m_pageSettings.Margins.Left = reg.myGetPrivateProfileInt(helpfile, "PRMARGLEFT", 38, reg.REGDEST.REGFILE); ;
            m_pageSettings.Margins.Right = reg.myGetPrivateProfileInt(helpfile, "PRMARGRIGHT", 38, reg.REGDEST.REGFILE); ;
        }

        #region button callbacks

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            IgssHelp.ShowMainHelp(this, helpfile);
        }

        /// <summary>
        /// This only raises the m_cancel flag; nothing in this handler stops any work directly.
        /// </summary>
        private void butCancel_Click(object sender, EventArgs e)
        {
            m_cancel = true;
        }

        private void butMenuNew_Click(object sender, EventArgs e)
        {
            doCreateNewDashboardFile();
        }

        private void buttonFileOpen_Click(object sender, EventArgs e)
        {
            this.doQueryAndOpenDashboardFile();
        }

        private void buttonFileSave_Click(object sender, EventArgs e)
        {
            doSaveDashboardFile();
        }

        private void buttonFileSaveAs_Click(object sender, EventArgs e)
        {
            doSaveDashboardFileAs();
        }

        private void butPageSetup_Click(object sender, EventArgs e)
        {
            doPageSetup();
        }

        private void butPrintImage_Click(object sender, EventArgs e)
        {
            doPrintScreenDump();
        }

        private void butPrintSelWidget_Click(object sender, EventArgs e)
        {
            doPrintSelectedWidget();
        }

        private void butPrintAllWidgets_Click(object sender, EventArgs e)
        {
            doPrintAllWidgets();
        }

        private void butPreviewScreen_Click(object sender, EventArgs e)
        {
            doPreviewScreenDump();
        }

        private void butPreviewSelWidget_Click(object sender, EventArgs e)
        {
            doPreviewSelectedWidget();
        }

        private void butPreviewAllWidgets_Click(object sender, EventArgs e)
        {
            doPreviewAllWidgets();
        }

        private void buttonViewMode_Click(object sender, EventArgs e)
        {
            switchToViewMode();
        }

        private void buttonConfigMode_Click(object sender, EventArgs e)
        {
            switchToDesignMode(true);
        }

        private void butClose_Click(object sender, System.EventArgs e)
        {
            doCloseDashboardFile();
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// MRU buttons 1 to 6 open the matching entry of the recently-used list, passing true as
        /// the second argument, as the combo handlers also do.
        /// </summary>
        private void butMRU1_Click(object sender, EventArgs e)
        {
            doOpenDashboardFile(m_dashFiles.nameFromMRU(1), true);
        }

        private void butMRU2_Click(object sender, EventArgs e)
        {
            doOpenDashboardFile(m_dashFiles.nameFromMRU(2), true);
        }

        private void butMRU3_Click(object sender, EventArgs e)
        {
            doOpenDashboardFile(m_dashFiles.nameFromMRU(3), true);
        }

        private void butMRU4_Click(object sender, EventArgs e)
        {
            doOpenDashboardFile(m_dashFiles.nameFromMRU(4), true);
        }

        private void butMRU5_Click(object sender, EventArgs e)
        {
            doOpenDashboardFile(m_dashFiles.nameFromMRU(5), true);
        }

        private void butMRU6_Click(object sender, EventArgs e)
        {
            doOpenDashboardFile(m_dashFiles.nameFromMRU(6), true);
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            doSaveDashboardFile();
        }

        private void buttonAddDash_Click(object sender, EventArgs e)
        {
            doCreateNewDashboardFile();
        }

        private void butRenameDash_Click(object sender, EventArgs e)
        {
            doRenameDashboardFile();
        }

        private void butDelDash_Click(object sender, EventArgs e)
        {
            doDeleteDashboardFile();
        }

        /// <summary>
        /// When checked, the open dashboard's name is stored as the default file; unchecking stores
        /// an empty name.
        /// </summary>
        private void checkDefault_Click(object sender, EventArgs e)
        {
            if (checkDefault.Checked)
            {
                m_dashFiles.defaultFile = m_widgetContainer.Name;
            }
            else
            {
                m_dashFiles.defaultFile = "";
            }
        }

        /// <summary>
        /// Opens the chosen dashboard only when it differs from the open one or nothing is open. If
        /// the open fails while a dashboard is still loaded, the selection is set back to that
        /// dashboard so the combo matches the form.
        /// </summary>
        private void comboDashDesign_Click(object sender, EventArgs e)
        {
            String name = (String)comboDashDesign_DontTranslate.SelectedItem;
            if (m_widgetContainer == null || name != m_widgetContainer.Name)
            {
                if (!doOpenDashboardFile(name, true) && m_widgetContainer != null)
                {
                    comboDashDesign_DontTranslate.SelectedItem = m_widgetContainer.Name;
                }
            }
        }

        private void comboDashView_Click(object sender, EventArgs e)
        {
            String name = (String)comboDashView_DontTranslate.SelectedItem;
            if (m_widgetContainer == null || name != m_widgetContainer.Name)
            {
                if (!doOpenDashboardFile(name, true) && m_widgetContainer != null)
                {
                    comboDashView_DontTranslate.SelectedItem = m_widgetContainer.Name;
                }
            }
        }

        /// <summary>
        /// The dialog works on the current server list, and its result is added only when confirmed
        /// with OK.
        /// </summary>
        private void buttonAddServer_Click(object sender, EventArgs e)
        {
            ServerEditForm form = new ServerEditForm();
            form.Servers = m_dashFiles.m_servers;
            if (form.ShowDialog() == DialogResult.OK)
            {
                m_dashFiles.addServers(form.Servers);
            }
        }

        #endregion

        private void comboServerView_DontTranslate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes made while a configuration is loading are ignored, so filling the
            // combo does not trigger a reload.
            if (m_loadingConfig)
            {
                return;
            }
            // Close the current dashboard first (which may prompt to save); keep everything as it
            // is if that does not succeed.
            if (!doCloseDashboardFile())
            {
                return;
            }
            // Save as default
            if (comboServerView_DontTranslate.SelectedItem != null)
            {
                // Order matters: close the current dashboard, store the default server, then load
                // the new server's config.
                reg.myWritePrivateProfileString(helpfile, "DefaultServer", 
                    ((ServerListItem)comboServerView_DontTranslate.SelectedItem).Server, 
                    reg.REGDEST.REGFILE);
            }
            // Load config from selected server
            loadConfig();
        }

        /// <summary>
        /// Stores the choice and shows or hides the server combo, its edit button and its label to
        /// match. Unchecking calls the selection handler directly to reload; that handler does not
        /// read its sender or event arguments, so nulls are passed.
        /// </summary>
        private void checkManualServerSelection_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            bool check = checkManualServerSelection.Checked;
            reg.myWritePrivateProfileBoolean(helpfile, "ManualServerSelection", check, reg.REGDEST.REGFILE);
            comboServerView_DontTranslate.Visible = check;
            buttonEditServer.Visible = check;
            labelItemServer.Visible = check;
            if (!check)
            {
                // Restore default
                comboServerView_DontTranslate_SelectedIndexChanged(null, null);
            }
        }

        private void ribbonControl_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the components container when called from Dispose, not from the finalizer, then
        /// lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
