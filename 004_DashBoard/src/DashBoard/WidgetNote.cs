/*
 * Edits a memo stored as a text file in a rich text box and keeps the box and the file in step. A
 * bare file name lives in the dashboard temp folder and is shared through CGetGenFileData
 * (reserve, fetch, save), while a name with a directory is used as a plain path. Edits mark the
 * memo dirty, and a 5-second timer then saves it; a FileSystemWatcher and a 30-second poll timer
 * reload the file only when no edits are unsaved, and m_ignoreWatcherEvent keeps programmatic
 * reloads from counting as edits. Load must install the watcher before it calls setMemoFile, and
 * terminate removes the watcher before the last save. The ribbon controls for file name, lock and
 * word wrap are wired while the widget is selected, and printing splits the text over pages with
 * FormatRange.
 */
namespace DashBoard
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Text;
  using System.Windows.Forms;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Formatters.Soap;
  using System.IO;
  using IGSS;
  using DevComponents.DotNetBar;
    [Serializable]
    public partial class WidgetNote : WidgetBase
    {
        /// <summary>
        /// Delegate used to run doReadMemoFromFile on the UI thread through Invoke.
        /// </summary>
        private delegate void invokeReadMemoFromFile();
        /// <summary>
        /// Read-only state of the box; it is serialized as "Locked".
        /// </summary>
        private Boolean m_locked = false;
        private Boolean m_wordWrap = true;
        private String m_noteFile;
        /// <summary>
        /// True while the box holds edits that are not yet written; watcher events, the poll and
        /// the fetch of a newer shared copy all leave the box alone while it is set.
        /// </summary>
        private Boolean m_noteDirty = false;
        /// <summary>
        /// Index of the first character not yet laid out, carried from one print call to the next.
        /// </summary>
        private Int32 m_printFirstCharOnPage = 0;
        /// <summary>
        /// Set during reloads and when the watcher is removed; while it is set, watcher events are
        /// ignored and text changes in the box do not mark the memo dirty.
        /// </summary>
        private Boolean m_ignoreWatcherEvent = false;

        /// <summary>
        /// Watches the folder of the memo file, filtered on the file's name, once setMemoFile has
        /// set both.
        /// </summary>
        private FileSystemWatcher m_watcher = new FileSystemWatcher();

        public WidgetNote()
        : base()
        {
            InitializeComponent();
            m_caption = IGSS.Properties.Resources.IDS_CAP_MEMO;
            m_showCaption = true;
            // The default name has no directory, so it resolves to a shared file in the dashboard
            // temp folder.
            m_noteFile = "DashboardNote.txt";
            richTextBox.Text = "";
        }
        /// <summary>
        /// Noramlly ISerializable interface is not inherited, but this is a special
        /// case since the user cannot create the widget.
        /// </summary>
        private WidgetNote(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Only data revision 0 is understood. Any other revision is logged, and so is a failed
            // read; in both cases the note fields keep their initial values and the widget is
            // still built.
            InitializeComponent();
            try
            {
                Int32 dataRev = info.GetInt32("Revision_note");

                if (dataRev == 0)
                {
                    m_noteFile = info.GetString("NoteFile");
                    m_locked = info.GetBoolean("Locked");
                    m_wordWrap = info.GetBoolean("WordWrap");
                }
                else
                {
                    m_dbg.logEvent(SEVERITY.ERROR, 0,
                        "WidgetNote: Unexpected revision {0}", dataRev);
                }
            }
            catch (Exception e)
            {
                m_dbg.logException(SEVERITY.FATALERROR, e,
                    "Failed to deserialise WidgetNote");
            }
        }

        /// <summary>
        /// The order matters: the handlers and the poll timer are installed first, and then
        /// setMemoFile points the watcher at the file, reads it and turns events on.
        /// </summary>
        private void WidgetNote_Load(object sender, EventArgs e)
        {
            InitializeWatcher(true);
            // false means an absent file is not created here; if the read fails, an error text is
            // shown instead.
            setMemoFile(m_noteFile, false);
            updateControls();
        }

        /// <summary>
        /// Writes the same keys that the deserialising constructor reads, and that constructor
        /// reads them only when the revision is 0.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Revision_note", 0);
            info.AddValue("NoteFile", m_noteFile);
            info.AddValue("Locked", m_locked);
            info.AddValue("WordWrap", m_wordWrap);
        }

        /// <summary>
        /// true hooks the four watcher events, watches write and creation times and starts the
        /// 30-second poll, but leaves turning events on to setMemoFile once the path is set. false
        /// first sets the ignore flag and stops events, so events that arrive during shutdown are
        /// ignored, then unhooks the handlers and stops the poll; removing a new delegate works
        /// because delegates compare equal by target and method.
        /// </summary>
        public void InitializeWatcher(Boolean install)
        {
            if (install)
            {
                m_watcher.Changed += new FileSystemEventHandler(watcher_Changed);
                m_watcher.Created += new FileSystemEventHandler(watcher_Created);
                m_watcher.Deleted += new FileSystemEventHandler(watcher_Deleted);
                m_watcher.Renamed += new RenamedEventHandler(watcher_Renamed);
                m_watcher.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.CreationTime;
                timerPollFile.Interval = 30000;
                timerPollFile.Enabled = true;
                timerPollFile.Start();
            }
            else
            {
                m_ignoreWatcherEvent = true;
                m_watcher.EnableRaisingEvents = false;
                m_watcher.NotifyFilter = 0;
                m_watcher.Changed -= new FileSystemEventHandler(watcher_Changed);
                m_watcher.Created -= new FileSystemEventHandler(watcher_Created);
                m_watcher.Deleted -= new FileSystemEventHandler(watcher_Deleted);
                m_watcher.Renamed -= new RenamedEventHandler(watcher_Renamed);
                timerPollFile.Stop();
                timerPollFile.Enabled = false;
            }
        }

        /// <summary>
        /// The watcher is removed first, so the final save cannot trigger a reload; the save writes
        /// only if edits are pending.
        /// </summary>
        public override void terminate()
        {
            InitializeWatcher(false);
            writeMemoToFile(false);
            base.terminate();
        }

        public override void setup(WidgetContainer container)
        {
            base.setup(container);
        }

        /// <summary>
        /// Setup the Dashboard Menu
        /// </summary>
        /// <param name="selected"></param>
        internal override void setupRibbon(Boolean selected) //Overrides main
        {
            base.setupRibbon(selected);

            // Values are copied into the ribbon controls before the handlers are hooked, so these
            // assignments do not run this widget's handlers. When the widget is deselected the
            // same handlers are removed, and the shared ribbon controls stop acting on it.
            if (selected)
            {
                MainForm.app.textMemoFile_DontTranslate.Text = m_noteFile;
                MainForm.app.checkMemoLock.Checked = m_locked;
                MainForm.app.checkMemoWordWrap.Checked = m_wordWrap;
                MainForm.app.textMemoFile_DontTranslate.KeyPress +=
                    new System.Windows.Forms.KeyPressEventHandler(this.textMemoFile_KeyPress);
                MainForm.app.textMemoFile_DontTranslate.LostFocus
                    += new System.EventHandler(this.textMemoFile_LostFocus);
                MainForm.app.checkMemoLock.CheckedChanged +=
                    new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkMemoLock_CheckedChanged);
                MainForm.app.checkMemoWordWrap.CheckedChanged +=
                    new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkMemoWordWrap_CheckedChanged);
            }
            else
            {
                MainForm.app.textMemoFile_DontTranslate.KeyPress -=
                    new System.Windows.Forms.KeyPressEventHandler(this.textMemoFile_KeyPress);
                MainForm.app.textMemoFile_DontTranslate.LostFocus
                    -= new System.EventHandler(this.textMemoFile_LostFocus);
                MainForm.app.checkMemoLock.CheckedChanged -=
                    new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkMemoLock_CheckedChanged);
                MainForm.app.checkMemoWordWrap.CheckedChanged -=
                    new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkMemoWordWrap_CheckedChanged);
            }
        }


        /// <summary>
        /// Select / deselect this part
        /// </summary>
        /// <param name="sel"></param>
        public override void select(bool sel)
        {
            // After the base selection, the memo ribbon tab is shown only in edit mode and follows
            // the selection state.
            base.select(sel);

            //Make my ribbons visible.
            if (m_editMode && MainForm.app.ribbonTabMemo != null)
                MainForm.app.ribbonTabMemo.Visible = sel;
        }

        private void updateControls()
        {
            // When locked, the box is read-only, so the user can make no edits and none are saved.
            richTextBox.ReadOnly = m_locked;
            richTextBox.WordWrap = m_wordWrap;
        }

        //Get the ribbons for this widget
        internal override void getWidgetRibbons(List<RibbonTabItem> ribbonList)
        {
            // In edit mode the memo tab comes before the ribbons that the base adds.
            if (m_editMode)
                ribbonList.Add(MainForm.app.ribbonTabMemo);

            base.getWidgetRibbons(ribbonList);
        }

        /// <summary>
        /// Resolves m_noteFile to a path. A bare name such as "Notes" becomes Notes.txt in the
        /// dashboard temp folder, with localFile false. A name with a directory such as "memo\a" is
        /// made absolute against the current directory, also gets .txt, and sets localFile true. A
        /// name that already has an extension keeps it.
        /// </summary>
        private String getMemoFilePath(out Boolean localFile)
        {
            String filePath = "";
            if (Path.GetDirectoryName(m_noteFile) == "")
            {
                filePath = Path.Combine(DashFiles.getDashTempPath(), m_noteFile);
                localFile = false;
            }
            else
            {
                filePath = Path.GetFullPath(m_noteFile);
                localFile = true;
            }
            if (Path.GetExtension(filePath) == "")
                filePath = Path.ChangeExtension(filePath, ".txt");

            return filePath;
        }

        /// <summary>
        /// Switches to a new memo file and reads it with watcher events off, so the switch itself
        /// triggers no reload; events are turned back on at the end, even after a failure.
        /// </summary>
        private void setMemoFile(String newFile, Boolean createIt)
        {
            m_noteFile = newFile;
            Boolean localFile;
            String filePath = getMemoFilePath(out localFile);

            //Disable the watcher:
            m_watcher.EnableRaisingEvents = false;

            try
            {
                if (createIt)
                {
                    // For a name with a directory, an existing file is kept and only a missing one
                    // is created empty.
                    if (localFile)
                    {
                        //Create locally, e.g. local file. No file links to reality
                        if (!File.Exists(filePath))
                            File.WriteAllText(filePath, "");
                    }
                    else
                    {
                        // For a shared name the file is reserved on the server. When reserveFile
                        // reports a change, the server copy is fetched into the temp folder;
                        // otherwise a missing local copy is created empty.
                        using (CGetGenFileData dataSource = m_conf.getGenFileDataSource())
                        {
                            Boolean fileChanged = false;
                            dataSource.reserveFile(Path.GetFileName(filePath), ref fileChanged);
                            if (fileChanged)
                                dataSource.getGenFile(Path.GetFileName(filePath), DashFiles.getDashTempPath());
                            else
                            {
                                //Create locally, e.g. local file. No file links to reality
                                if (!File.Exists(filePath))
                                    File.WriteAllText(filePath, "");
                            }
                        }
                    }
                }

                // The ribbon text box shows the name as typed, not the resolved path.
                MainForm.app.textMemoFile_DontTranslate.Text = m_noteFile;
                m_watcher.Path = Path.GetDirectoryName(filePath);
                m_watcher.Filter = Path.GetFileName(filePath);

                readMemoFromFile();
            }
            catch
            {
                // Any failure puts the error message, with the resolved path, in the box in place
                // of the memo.
                richTextBox.Text = String.Format(IGSS.Properties.Resources.IDS_MEMO_FILECREATEERROR, filePath);
            }
            m_watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Watcher events can arrive on another thread, so the read is run through Invoke on the
        /// thread that owns the box, and Invoke waits for it to finish.
        /// </summary>
        private void readMemoFromFile()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new invokeReadMemoFromFile(doReadMemoFromFile));
                return;
            }
            doReadMemoFromFile();
        }
        /// <summary>
        /// The ignore flag and the disabled watcher keep the download and the text assignment below
        /// from marking the memo dirty or starting a nested reload.
        /// </summary>
        private void doReadMemoFromFile()
        {
            //Disable the watcher:
            m_ignoreWatcherEvent = true;
            m_watcher.EnableRaisingEvents = false;

            Boolean localFile;
            String filePath = getMemoFilePath(out localFile);
            try
            {
                //Get file info. Check updates.
                //Fetch the shared file again if it is newer than the local copy.
                if (!localFile)
                {
                    // For a shared file, the server copy is fetched only when its latest write
                    // time is later than the local file's UTC write time and no edits are unsaved;
                    // for example, a server time of 10:05 against a local time of 10:00 fetches
                    // the copy.
                    CGetGenFileData.FILEINFO fInfo = null; ;
                    using (CGetGenFileData dataSource = m_conf.getGenFileDataSource())
                    {
                        fInfo = dataSource.getGenFileInfo(Path.GetFileName(filePath));
                    }
                    if (fInfo != null)
                    {
                        DateTime localWriteTime = File.GetLastWriteTimeUtc(filePath);
                        if (fInfo.latestWriteTime > localWriteTime && !m_noteDirty)
                            using (CGetGenFileData dataSource = m_conf.getGenFileDataSource())
                            {
                                dataSource.getGenFile(Path.GetFileName(filePath), DashFiles.getDashTempPath());
                            }
                    }
                }

                String fileText = File.ReadAllText(filePath);
                // The box is assigned only when the file text differs, so an unchanged file leaves
                // the box as it is.
                if (fileText != richTextBox.Text)
                    richTextBox.Text = fileText;
            }
            catch
            {
                richTextBox.Text = String.Format(IGSS.Properties.Resources.IDS_MEMO_FILEREADERROR, filePath);
            }
            // After this, edits count again, the box is treated as matching the file, and watcher
            // events resume.
            m_ignoreWatcherEvent = false;
            m_noteDirty = false;
            m_watcher.EnableRaisingEvents = true;
            
        }

        /// <summary>
        /// Writes the box text only when edits are unsaved or forceIt is true. The local file is
        /// written first and, for a shared name, then uploaded with saveGenFile; the dirty flag
        /// clears only when both steps succeed.
        /// </summary>
        private void writeMemoToFile(Boolean forceIt)
        {
            if (m_noteDirty || forceIt)
            {
                Boolean localFile;
                String filePath = getMemoFilePath(out localFile);
                try
                {
                    File.WriteAllText(filePath, richTextBox.Text);
                    if (!localFile)
                    {
                        using (CGetGenFileData dataSource = m_conf.getGenFileDataSource())
                        {
                            dataSource.saveGenFile(filePath);
                        }
                    }
                    m_noteDirty = false;
                }
                catch (Exception e)
                {
                    m_dbg.logException(SEVERITY.ERROR, e,
                        "WidgetNote: Failed to save memo");
                    // Kept dirty when the write failed, so the save is tried again later.
                    m_noteDirty = true;
                    timerUpdate.Start();
                }
            }
        }

        //File system watcher stuff:
        private void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Each watcher handler reloads only outside programmatic reloads and only when no
            // edits are unsaved, so unsaved edits in the box are not replaced by the disk copy.
            if (!m_ignoreWatcherEvent && !m_noteDirty)
                readMemoFromFile();
        }

        private void watcher_Created(object sender, FileSystemEventArgs e)
        {
            if (!m_ignoreWatcherEvent && !m_noteDirty)
                readMemoFromFile();
        }

        private void watcher_Deleted(object sender, FileSystemEventArgs e)
        {
            if (!m_ignoreWatcherEvent && !m_noteDirty)
                readMemoFromFile();
        }

        //File system watcher stuff:
        private void watcher_Renamed(object sender, RenamedEventArgs e)
        {
            if (!m_ignoreWatcherEvent && !m_noteDirty)
                readMemoFromFile();
        }

        /// <summary>
        /// File name textbox on ribbon
        /// </summary>
        private void textMemoFile_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) commits a changed file name: the new file is created if needed
            // and read, the widget is marked dirty, and the key is consumed. An unchanged name
            // still consumes Enter but does nothing else.
            if (e.KeyChar == 13)
            {
                if (MainForm.app.textMemoFile_DontTranslate.Text != m_noteFile)
                {
                    setMemoFile(MainForm.app.textMemoFile_DontTranslate.Text, true);
                    setDirty();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// File name textboxon ribbon lost focus
        /// </summary>
        private void textMemoFile_LostFocus(object sender, EventArgs e)
        {
            // Leaving the text box commits a changed name in the same way as Enter.
            if (MainForm.app.textMemoFile_DontTranslate.Text != m_noteFile)
            {
                setMemoFile(MainForm.app.textMemoFile_DontTranslate.Text, true);
                setDirty();
            }
        }

        /// <summary>
        /// File lock checkbox
        /// </summary>
        private void checkMemoLock_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            // The lock state is read from the ribbon and applied to the box at once.
            m_locked = MainForm.app.checkMemoLock.Checked;
            updateControls();
            setDirty();
        }

        /// <summary>
        /// Word wrap checkbox
        /// </summary>
        private void checkMemoWordWrap_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            m_wordWrap = MainForm.app.checkMemoWordWrap.Checked;
            updateControls();
            setDirty();
        }

        /// <summary>
        /// Richtext box text has changed
        /// </summary>
        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            // Text set during a reload is ignored here. Any other change marks the memo dirty and
            // restarts the 5-second timer, so saving waits for a pause: changes at 0, 2 and 4
            // seconds lead to a single save at about 9 seconds.
            if (!m_ignoreWatcherEvent)
            {
                timerUpdate.Stop();
                m_noteDirty = true;
                timerUpdate.Interval = 5000;
                timerUpdate.Start();
            }
        }

        /// <summary>
        /// Time to save the memo.
        /// </summary>
        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes it one-shot; the next edit or a failed save starts it
            // again.
            timerUpdate.Stop();
            writeMemoToFile(false);
        }

        //Printing
        public override Boolean supportsPrint
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Counts pages by laying out the text page by page with FormatRange(true, ...), starting
        /// at character 0, until the returned index reaches the text length. The first page loses
        /// the header, footer and widget header heights, and later pages lose only the footer; with
        /// a margin height of 1000, a header of 50, a footer of 30 and a widget header of 40, that
        /// gives 880 units for the first page and 970 for the rest. The do-while counts one page
        /// even for an empty memo.
        /// </summary>
        public override Int32 pagesNeeded(System.Drawing.Printing.PrintPageEventArgs args,
                                          float headerHeight, float footerHeight)
        {
            Int32 pagesNeeded = 0;
            // The value returned by printWidgetHeader with true is used as the widget header's
            // height to shrink the first page.
            float hdrDimensions = printWidgetHeader(args.Graphics, 0,
                                                    args.MarginBounds.Left, args.MarginBounds.Width, true);

            Rectangle firstPageBounds = new Rectangle(
                args.MarginBounds.Left,
                (int)(args.MarginBounds.Top + headerHeight + footerHeight + hdrDimensions),
                args.MarginBounds.Width,
                (int)(args.MarginBounds.Height - headerHeight - footerHeight - hdrDimensions));

            Rectangle secondPageBounds = new Rectangle(
                args.MarginBounds.Left,
                (int)(args.MarginBounds.Top + footerHeight),
                args.MarginBounds.Width,
                (int)(args.MarginBounds.Height - footerHeight));

            System.Drawing.Printing.PrintPageEventArgs firstArg = new System.Drawing.Printing.PrintPageEventArgs(
                args.Graphics, firstPageBounds, args.PageBounds, args.PageSettings);

            System.Drawing.Printing.PrintPageEventArgs nextArg = new System.Drawing.Printing.PrintPageEventArgs(
               args.Graphics, secondPageBounds, args.PageBounds, args.PageSettings);

            m_printFirstCharOnPage = 0;
            System.Drawing.Printing.PrintPageEventArgs myArgs;

            do
            {
                if (m_printFirstCharOnPage == 0)
                    myArgs = firstArg;
                else
                    myArgs = nextArg;

                m_printFirstCharOnPage = richTextBox.FormatRange(true, myArgs,
                    m_printFirstCharOnPage, richTextBox.TextLength);
                pagesNeeded++;
            }
            while (m_printFirstCharOnPage < richTextBox.TextLength);

            richTextBox.FormatRangeDone();

            return pagesNeeded;
        }

        /// <summary>
        /// Prints one page and returns whether more pages follow. Page 1 resets the character index
        /// and draws the widget header; each later page continues from the index left by the
        /// previous call, so pages must be printed in order, starting at 1.
        /// </summary>
        public override Boolean print(Int32 page, System.Drawing.Printing.PrintPageEventArgs args,
                                      float headerHeight, float footerHeight)
        {
            float hdrDimensions = printWidgetHeader(args.Graphics, 0,
                                                    args.MarginBounds.Left,
                                                    args.MarginBounds.Width, true);

            Rectangle firstPageBounds = new Rectangle(
                args.MarginBounds.Left,
                (int)(args.MarginBounds.Top + headerHeight + hdrDimensions),
                args.MarginBounds.Width,
                (int)(args.MarginBounds.Height - headerHeight - footerHeight - hdrDimensions));

            Rectangle secondPageBounds = new Rectangle(
                args.MarginBounds.Left,
                (int)(args.MarginBounds.Top),
                args.MarginBounds.Width,
                (int)(args.MarginBounds.Height - footerHeight));

            System.Drawing.Printing.PrintPageEventArgs firstArg = new System.Drawing.Printing.PrintPageEventArgs(
                args.Graphics, firstPageBounds, args.PageBounds, args.PageSettings);

            System.Drawing.Printing.PrintPageEventArgs nextArg = new System.Drawing.Printing.PrintPageEventArgs(
                args.Graphics, secondPageBounds, args.PageBounds, args.PageSettings);

            // yPos starts at the top margin and, on page 1, moves below the page header before the
            // widget header is drawn.
            float yPos = args.MarginBounds.Top;

            System.Drawing.Printing.PrintPageEventArgs myArgs;

            if (1 == page)
            {
                m_printFirstCharOnPage = 0;
                yPos += headerHeight;
                yPos = printWidgetHeader(args.Graphics, yPos,
                    firstArg.MarginBounds.Left, firstArg.PageBounds.Width, false);
                myArgs = firstArg;
            }
            else
                myArgs = nextArg;

            m_printFirstCharOnPage = richTextBox.FormatRange(false, myArgs,
                m_printFirstCharOnPage,
                richTextBox.TextLength);

            // Once the last character is printed, FormatRangeDone ends the layout and the false
            // result stops printing.
            Boolean hasMorePages = m_printFirstCharOnPage < richTextBox.TextLength;
            if (!hasMorePages)
            {
                richTextBox.FormatRangeDone();
            };

            return hasMorePages;
        }

        /// <summary>
        /// Every 30 seconds the file is read again unless edits are pending, which also picks up a
        /// newer shared copy through doReadMemoFromFile. The timer is stopped during the read so
        /// ticks do not pile up, errors are swallowed, and the timer is always restarted.
        /// </summary>
        private void timerPollFile_Tick(object sender, EventArgs e)
        {
            timerPollFile.Stop();
            try
            {
                if (!m_noteDirty)
                    readMemoFromFile();
            }
            catch { }
            timerPollFile.Start();
        }
    }
}
