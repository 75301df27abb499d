/*
 * Runs the home tab. It fills up to eight recent-project labels from Master.MRUProjects, turns
 * clicks on them and on the open and create labels into public events, and opens help topics or
 * PDF files named in label tags. The recent list is rebuilt when the control is built, when it is
 * resized and when the MRU list raises its change event. Right-click removal relies on mouseLabel,
 * which MouseEnter sets before the context menu opens. getWebPageToShow picks a web page and
 * updateWebPageNow loads it, while a one-second timer calls updateWebPageNowIfRequired, which
 * reloads at most once an hour while the tab is visible.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Diagnostics;
using IGSS.Properties;

namespace IGSS
{
    public partial class ClientStartPageControl : ClientBaseControl
    {
        /// <summary>
        /// Carries the full project path taken from the clicked label's Tag, not the shortened text
        /// the label shows.
        /// </summary>
        public class ProjectEventArgs : System.EventArgs
        {
            public String elmFile { get; set; }
        };

        // **************
        // * Public API *
        // **************
        public event EventHandler<ProjectEventArgs>  ProjectClickedEvent;
        /// <summary>
        /// Both events are raised with empty arguments on a left click of the open and create
        /// labels; with no subscriber nothing happens.
        /// </summary>
        public event EventHandler<System.EventArgs>  OpenProjectClickedEvent;
        public event EventHandler<System.EventArgs>  CreateProjectClickedEvent;

        // ***********
        // * Private *
        // ***********
        // Constants
        private const string onlineURL = "http://www.start-portal.example/start/";
        /// <summary>
        /// Offline pages are looked up in the language folder and used only when no online page was
        /// chosen.
        /// </summary>
        private const string designOfflinePage = "design.html";
        private const string runtimeOfflinePage = "runtime.html";
        /// <summary>
        /// Fetched only to check that the server answers with a known marker text before a
        /// language-specific page is used.
        /// </summary>
        private const string testOnlinePage = "test.html";
        /// <summary>
        /// {0} receives the lower-cased current language, so a language of EN gives design-en.aspx.
        /// </summary>
        private const string designOnlinePage = "design-{0}.aspx";
        private const string runtimeOnlinePage = "runtime-{0}.aspx";

        /// <summary>
        /// Holds the title set by the designer resources, so an online page can restore it after an
        /// offline page has replaced it with "IGSS".
        /// </summary>
        private String onlineWebPanelTitle = "";
        
        /// <summary>
        /// Index i shows MRU item i. The array stays null until the constructor fills it, and
        /// updateProjectList returns early in that case.
        /// </summary>
        LabelX[] projectLabels;
        /// <summary>
        /// The last recent label the mouse entered that carries a string Tag, or null. The remove
        /// menu item uses it to know which entry to drop.
        /// </summary>
        LabelX mouseLabel;
        ToolTip projectTooltips;

        /// <summary>
        /// Both flags are read once from the registry in the constructor. With dontRefresh set,
        /// only the first page load ever navigates.
        /// </summary>
        bool dontShowWebOnStartPage;
        bool dontRefreshWebOnStartPage;
        /// <summary>
        /// The default value has Ticks 0, which the update methods treat as never loaded.
        /// </summary>
        DateTime lastWebUpdate;

        // *** Public API
        public ClientStartPageControl()
        {
            // InitializeComponent must run first because the next lines read webPanel.TitleText
            // and the designer labels.
            InitializeComponent();
            tabText = Resources.IDS_TAB_TEXT_IGSS_HOME;
            onlineWebPanelTitle = webPanel.TitleText;

            projectTooltips = new ToolTip();

            // This must be assigned before updateProjectList, or that call returns without filling
            // the labels.
            projectLabels = new LabelX[] { recentProject1Label, recentProject2Label, recentProject3Label, recentProject4Label,
                                           recentProject5Label, recentProject6Label, recentProject7Label, recentProject8Label };

            updateFromMasterMode(Master.masterMode);
            updateProjectList();

            Master.MRUProjects.ListChangedEvent += new System.EventHandler<System.EventArgs>(this.MRUProjects_ListChangedEvent);
            
            dontShowWebOnStartPage    = reg.myGetPrivateProfileBoolean("IGSS", "DontShowWebOnStartPage",    false, reg.REGDEST.AUTO);
            dontRefreshWebOnStartPage = reg.myGetPrivateProfileBoolean("IGSS", "DontRefreshWebOnStartPage", false, reg.REGDEST.AUTO);
            // When the web is disabled the browser reference is set to null, and every later
            // navigation checks for that null.
            if( dontShowWebOnStartPage )
            {
                this.Controls.Remove(webBrowser);
                webBrowser = null;
            }

            // The first tick, one second later, loads the page because lastWebUpdate is still
            // zero.
            updateTimer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing stops the long-lived MRU list from holding and calling this disposed
            // control.
            Master.MRUProjects.ListChangedEvent -= new System.EventHandler<System.EventArgs>(this.MRUProjects_ListChangedEvent);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reloads the page at once so it matches the new language, bypassing the hourly limit but
        /// not the DontRefresh setting.
        /// </summary>
        void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
        {
            tabText = Resources.IDS_TAB_TEXT_IGSS_HOME;
            if (ownerTabItem != null)
            {
                ownerTabItem.Text = tabText;
            }
            
            bool bOnline;
            String gotoURL = getWebPageToShow(out bOnline);
            updateWebPageNow(gotoURL, bOnline);
        }

        /// <summary>
        /// The tab host uses these two overrides to start or stop the timer-driven web refresh.
        /// </summary>
        public override void enableAutoUpdate()
        {
            updateTimer.Start();
        }

        public override void disableAutoUpdate()
        {
            updateTimer.Stop();
        }

        // *** Private
        private void ClientStartPageControl_Resize(object sender, EventArgs e)
        {
            updateProjectList();
        }

        private void MRUProjects_ListChangedEvent(object sender, System.EventArgs e)
        {
            updateProjectList();
        }

        public void updateFromMasterMode(MASTERMODE masterMode)
        {
            // Runtime mode hides both left columns and widens the body to the full client width.
            // Other modes place the body 6 pixels right of the recent column, so a column ending
            // at 250 gives a left edge of 256.
            if (masterMode == MASTERMODE.RUNTIME)
            {
                this.SuspendLayout();
                recentOuterPanel.Visible  = false;
                startedOuterPanel.Visible = false;
                bodyPanel.Bounds = RectangleUtils.SetLeftAndRight(bodyPanel.Bounds, 0, clientPanel.Width);
                this.ResumeLayout(true);
            }
            else
            {
                this.SuspendLayout();
                bodyPanel.Bounds = RectangleUtils.SetLeftAndRight(bodyPanel.Bounds, recentOuterPanel.Bounds.Right + 6, clientPanel.Width);
                recentOuterPanel.Visible  = true;
                startedOuterPanel.Visible = true;
                this.ResumeLayout(true);
            }
        }

        public void updateCommands()
        {
            // Recent projects can be picked only when no project is loaded, or in design mode
            // while the loaded project is stopped.
            bool bCanBeSelected = !Master.anyProjectLoaded() || (Master.isDesignMode() && Master.currentProject.starter.isStopped());
            recentInnerPanel.Enabled = bCanBeSelected;
        }

        public void updateProjectList()
        {
            if (projectLabels == null)
            {
                return;
            }

            // With 3 MRU items, labels 0 to 2 show items 0 to 2 and labels 3 to 7 are hidden with
            // a null Tag, so the click handlers ignore them. Items past the eighth are never
            // shown.
            for(int i = 0; i < projectLabels.Length; i++)
            {
                if( i < Master.MRUProjects.itemList.Count )
                {
                    // The path is shortened to fit the label's current width, which is why a
                    // resize rebuilds the list. The tooltip keeps the full path.
                    String sCompact = StringUtils.CompactString(Master.MRUProjects.itemList[i].File, projectLabels[i].Font, projectLabels[i].Width);
                    projectLabels[i].Text = sCompact;
                    projectLabels[i].Tag = Master.MRUProjects.itemList[i].File;
                    projectLabels[i].Visible = true;

                    projectTooltips.SetToolTip(projectLabels[i], Master.MRUProjects.itemList[i].File);
                }
                else
                {
                    projectLabels[i].Visible = false;
                    projectLabels[i].Text = "";
                    projectLabels[i].Tag = null;

                    projectTooltips.SetToolTip(projectLabels[i], "");
                }
            }

            updateCommands();
        }
        
        private void recentProjectLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                LabelX label = sender as LabelX;
                if (label != null && label.Tag != null && label.Tag is String)
                {
                    if (ProjectClickedEvent != null)
                    {
                        ProjectClickedEvent(this, new ProjectEventArgs() { elmFile = label.Tag as String });
                    }
                }
            }
        }

        private void recentProjectLabel_MouseEnter(object sender, System.EventArgs e)
        {
            // Resetting first means entering an empty label leaves no stale target for the remove
            // command.
            mouseLabel = null;

            LabelX label = sender as LabelX;
            if (label != null && label.Tag != null && label.Tag is String)
            {
                mouseLabel = label;
            }
        }

        private void removeFromListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if( mouseLabel != null )
            {
                String sFile = mouseLabel.Tag as String;
                // writeList saves the shortened list right after the item is removed.
                Master.MRUProjects.removeItem(sFile);
                Master.MRUProjects.writeList();
            }
        }

        private void recentOpenLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (OpenProjectClickedEvent != null)
                {
                    OpenProjectClickedEvent(this, new EventArgs());
                }
            }
        }

        private void recentCreateLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (CreateProjectClickedEvent != null)
                {
                    CreateProjectClickedEvent(this, new EventArgs());
                }
            }
        }

        private void startedHelpLabel_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                LabelX label = sender as LabelX;
                if (label != null && label.Tag != null && label.Tag is String)
                {
                    String text = label.Tag as String;

                    // Split into chm-file and topic
                    String file = StringUtils.SubStringToSpace(text, 0);
                    if ( StringUtils.IsEqualTo(file, "pdf", true) )
                    {
                        String sPdfFullFileName = text.Substring(file.Length + 1);
                        sPdfFullFileName = Lang.GetFilePathInLanguageFolder(sPdfFullFileName);
                        try
                        {
                            Process.Start(sPdfFullFileName);
                        }
                        catch (Exception)
                        {
                            MessageBoxUtils.showError(Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_OPEN_DOCUMENT, sPdfFullFileName);
                        }
                    }
                    else
                    {
                        // For any other first word, that word is the help file and the rest of the
                        // tag is the topic path inside it.
                        String topic = text.Substring(file.Length + 1);

                        // Open help on the topic
                        if (!IgssHelp.ShowContextHelp(this, topic, file))
                        { 
                            MessageBoxUtils.showError(Resources.IDS_MASTER_TITLE, Resources.IDS_ERROR_UNABLE_TO_OPEN_DOCUMENT, IgssHelp.GetHelpFile(file));
                        }
                    }
                }
            }
        }

        // *** Web
        private String getWebPageToShow(out bool bOnline)
        {
            // bOnline stays true unless the offline branch is taken, so a URL from the registry
            // also counts as online.
            bOnline = true;
            String sGotoURL = "";

            bool bDesignMode;
            if (Master.anyProjectLoaded())
            {
                // With a project loaded, the design pages are used only when isServiceLock or
                // isDemo is true, and the runtime pages otherwise. With no project, the design
                // pages are always used.
                bDesignMode = (sharedMem.isServiceLock() || sharedMem.isDemo());
            }
            else
            {
                bDesignMode = true;
            }

            // First try specific web page in registry
            if (InternetUtils.isInternetConnectionAvailable())
            {
                if (bDesignMode)
                {
                    sGotoURL = reg.myGetPrivateProfileString("IGSS", "DesignURL", "", reg.REGDEST.AUTO);
                }
                else
                {
                    sGotoURL = reg.myGetPrivateProfileString("IGSS", "RuntimeURL", "", reg.REGDEST.AUTO);
                }

                // Without a registry URL, the probe page is fetched. Only a response holding the
                // marker text leads to the language page; otherwise the code falls through to the
                // offline page.
                if (StringUtils.IsEmpty(sGotoURL))
                {
                    String result = InternetUtils.requestHTMLPageAsString(onlineURL + testOnlinePage);
                    if (result.Contains("This is just some very plain test"))
                    {
                        String sFile = bDesignMode ? designOnlinePage : runtimeOnlinePage;
                        sFile   = String.Format(sFile, Lang.GetCurrentLanguage().ToLower());
                        sGotoURL = onlineURL + sFile;
                    }
                }
            }

            // Last go to default offline page
            if (StringUtils.IsEmpty(sGotoURL))
            {
                String sFile = bDesignMode ? designOfflinePage : runtimeOfflinePage;
      
                // Resolve the page in the language folder
                sFile = Lang.GetFilePathInLanguageFolder(sFile);

                // If the offline file does not exist, the method returns an empty URL with bOnline
                // false.
                bOnline = false;
                if (System.IO.File.Exists(sFile))
                {
                    sGotoURL = "file://" + sFile;
                }
            }

            return sGotoURL;
        }

        private void updateWebPageNow(String gotoURL, bool bOnline)
        {
            if (bOnline)
            {
                webPanel.TitleText = onlineWebPanelTitle;
            }
            else
            {
                webPanel.TitleText = "IGSS";
            }

            // lastWebUpdate is stamped even when the browser was removed, so the hourly check
            // still applies.
            if (lastWebUpdate.Ticks == 0 || !dontRefreshWebOnStartPage)
            {
                if (webBrowser != null)
                {
                    webBrowser.Navigate(gotoURL);
                }
                lastWebUpdate = DateTime.Now;
            }
        }

        public void updateWebPageNow()
        {
            bool bOnline;
            String gotoURL = getWebPageToShow(out bOnline);
            updateWebPageNow(gotoURL, bOnline);
        }

        private void updateWebPageNowIfRequired()
        {
            if (isTabCurrentlyVisible())
            {
                // Reloads happen only when no project is loaded or when the starter is idle,
                // either started or stopped.
                bool bUpdateIfNeeded = (!Master.anyProjectLoaded() || Master.currentProject.starter.isStartedAndIdle() || Master.currentProject.starter.isStoppedAndIdle());
                if (bUpdateIfNeeded)
                {
                    // Only if more than an hour has passed
                    if (lastWebUpdate.Ticks > 0)
                    {
                        TimeSpan timeSpan = DateTime.Now - lastWebUpdate;
                        if (timeSpan.TotalHours < 1)
                        {
                            return;
                        }
                    }

                    bool bOnline;
                    String gotoURL = getWebPageToShow(out bOnline);
                    updateWebPageNow(gotoURL, bOnline);
                }
            }
        }

        private void updateTimer_Tick(object sender, EventArgs e)
        {
            // The timer is paused while the update runs, which may include a slow network probe,
            // so ticks don't pile up. Exceptions are ignored so the timer always restarts.
            updateTimer.Stop();
            try
            {
                updateWebPageNowIfRequired();
            }
            catch
            {
            }
            updateTimer.Start();
        }    
    }
}
