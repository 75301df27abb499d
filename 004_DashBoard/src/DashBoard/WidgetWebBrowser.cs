/*
 * Shows a web page inside a dashboard widget, with two sets of settings: URL, refresh interval in
 * seconds and hidden scroll bars. Set 2 is used only while the widget is maximized and alternate
 * settings are on, and set 1 is used in every other case. When the widget is selected, setupRibbon
 * loads the fields into the ribbon controls and attaches handlers that write edits back, mark the
 * layout dirty and reapply the active set. refreshTime calls refreshNowIfNeeded, which navigates
 * on the first call or when forced and otherwise reloads the page once the active interval has
 * passed. The fields are saved by GetObjectData and read back by the deserialization constructor,
 * keyed by a revision number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;
using IGSS;

using DevComponents.DotNetBar;

using System.Runtime.Serialization;

namespace DashBoard
{
    [Serializable()]
    public class WidgetWebBrowser : WidgetBase
    {
        //
        // Note that when the instance parameters are changed by the user through the ribbon,
        // the parameters stored in the control for the minimized and maximized states are
        // updated simultaneously. The values used are the ones for the normal state.
        //
        private String m_URL1; // URL used when not alternate or when minimized and alternate.
        private String m_URL2; // URL used when maximized and alternate.
        /// <summary>
        /// URL last sent to the browser; SetURL compares against it so that an unchanged URL is not
        /// loaded again unless forced.
        /// </summary>
        private String m_CurrentURL;
        private int m_RefreshInterval1; // Refresh interval for URL1 (in seconds).
        private int m_RefreshInterval2; // Refresh interval for URL2 (in seconds).
        private bool m_NoScrollBars1; // True if scroll bards should be hidden for normal and minimized state.
        private bool m_NoScrollBars2; // True if scroll bards should be hidden for the maximized state.
        /// <summary>
        /// Scroll bar state last applied; SetNoScrollBars compares against it the same way.
        /// </summary>
        private bool m_CurrentNoScrollBars;
        private bool m_AlternateSettings; // True if alternate settings.
        /// <summary>
        /// A zero tick count means nothing has been loaded yet, which makes refreshNowIfNeeded do a
        /// full SetAll.
        /// </summary>
        private DateTime m_LastRequest = new DateTime(0); // Time of last page refresh.
        private bool m_InRequest; // True if we are "inside" of issuing a browser request.
        /// <summary>
        /// Held around every Navigate and Refresh call, so only one of them runs at a time.
        /// </summary>
        private Object m_Lock = new Object();
        private System.ComponentModel.IContainer components = null;
        private WebBrowserEx webBrowser;
        private System.Windows.Forms.Panel panelBorder;
        private CultureManager cultureManager;

        /// <summary>
        /// Defaults for a new widget. The intervals are 30 * 60 = 1800 seconds, which the ribbon
        /// shows as "30" minutes.
        /// </summary>
        public WidgetWebBrowser()
        {
            InitializeComponent();

            m_caption = IGSS.Properties.Resources.IDS_CAP_WEB_BROWSER;
            m_showCaption = true;
            m_URL1 = "http://www.scada-portal.example";
            m_URL2 = "http://www.scada-portal.example";
            m_RefreshInterval1 = 30 * 60;
            m_RefreshInterval2 = 30 * 60;
            m_NoScrollBars1 = false;
            m_NoScrollBars2 = false;
            m_AlternateSettings = false;
        }

        /// <summary>
        /// Only revision 0 is read. For any other revision, or when a key is missing and the read
        /// throws, the event is logged and the fields not yet read keep their type defaults (null,
        /// 0, false), because this constructor does not assign the values set by the public
        /// constructor.
        /// </summary>
        private WidgetWebBrowser(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            InitializeComponent();

            try
            {
                int revision = info.GetInt32("Revision_webbrowser");
                if (revision == 0)
                {
                    m_URL1 = info.GetString("URL");
                    m_URL2 = info.GetString("AlternateURL");
                    m_RefreshInterval1 = info.GetInt32("RefreshInterval");
                    m_RefreshInterval2 = info.GetInt32("AlternateRefreshInterval");
                    m_NoScrollBars1 = info.GetBoolean("NoScrollBars");
                    m_NoScrollBars2 = info.GetBoolean("AlternateNoScrollBars");
                    m_AlternateSettings = info.GetBoolean("AlternateSettings");
                }
                else
                {
                    // This is unexpected.
                    m_dbg.logEvent(SEVERITY.LOG_FATAL, 0, "WidgetWebBrowser: Unexpected revision {0}", revision);
                }
            }
            catch (Exception x)
            {
                m_dbg.logException(0, x, "Failed to deserialise WidgetWebBrowser");
            }
        }

        /// <summary>
        /// The keys and the revision written here must match the ones the deserialization
        /// constructor reads.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Revision_webbrowser", 0);

            info.AddValue("URL", m_URL1);
            info.AddValue("AlternateURL", m_URL2);
            info.AddValue("RefreshInterval", m_RefreshInterval1);
            info.AddValue("AlternateRefreshInterval", m_RefreshInterval2);
            info.AddValue("NoScrollBars", m_NoScrollBars1);
            info.AddValue("AlternateNoScrollBars", m_NoScrollBars2);
            info.AddValue("AlternateSettings", m_AlternateSettings);
        }

        /// <summary>
        /// On selection it fills the ribbon controls with this widget's values and attaches its
        /// handlers; on deselection it detaches them. Removal works with new delegate instances
        /// because delegates compare equal by target and method, so only the selected widget reacts
        /// to ribbon edits.
        /// </summary>
        internal override void setupRibbon(bool selected)
        {
            base.setupRibbon(selected);

            if (selected)
            {
                // When selected, set up the Web Browser Ribbon controls to reflect my parameters
                // and add event handlers to change them.
                MainForm.app.comboWebBrowserRefresh1.Items.Clear();
                // The refresh choices are in minutes; the handlers convert them to seconds.
                MainForm.app.comboWebBrowserRefresh1.Items.Add("0");
                MainForm.app.comboWebBrowserRefresh1.Items.Add("1");
                MainForm.app.comboWebBrowserRefresh1.Items.Add("2");
                MainForm.app.comboWebBrowserRefresh1.Items.Add("5");
                MainForm.app.comboWebBrowserRefresh1.Items.Add("10");
                MainForm.app.comboWebBrowserRefresh1.Items.Add("15");
                MainForm.app.comboWebBrowserRefresh1.Items.Add("30");
                MainForm.app.comboWebBrowserRefresh1.Items.Add("60");

                MainForm.app.comboWebBrowserRefresh2.Items.Clear();
                MainForm.app.comboWebBrowserRefresh2.Items.Add("0");
                MainForm.app.comboWebBrowserRefresh2.Items.Add("1");
                MainForm.app.comboWebBrowserRefresh2.Items.Add("2");
                MainForm.app.comboWebBrowserRefresh2.Items.Add("5");
                MainForm.app.comboWebBrowserRefresh2.Items.Add("10");
                MainForm.app.comboWebBrowserRefresh2.Items.Add("15");
                MainForm.app.comboWebBrowserRefresh2.Items.Add("30");
                MainForm.app.comboWebBrowserRefresh2.Items.Add("60");

                MainForm.app.textWebBrowserURL1_DontTranslate.Text = m_URL1;
                MainForm.app.textWebBrowserURL2_DontTranslate.Text = m_URL2;
                // Seconds are shown as whole minutes by integer division, for example 1800 shows
                // as "30".
                MainForm.app.comboWebBrowserRefresh1.Text = Convert.ToString(m_RefreshInterval1 / 60);
                MainForm.app.comboWebBrowserRefresh2.Text = Convert.ToString(m_RefreshInterval2 / 60);
                MainForm.app.checkWebBrowserNoScroll2.Checked = m_NoScrollBars2;
                MainForm.app.checkWebBrowserNoScroll1.Checked = m_NoScrollBars1;
                MainForm.app.checkWebBrowserAlternate.Checked = m_AlternateSettings;

                MainForm.app.textWebBrowserURL1_DontTranslate.LostFocus += new System.EventHandler(this.textWebBrowserURL1_LostFocus);
                MainForm.app.textWebBrowserURL2_DontTranslate.LostFocus += new System.EventHandler(this.textWebBrowserURL2_LostFocus);
                MainForm.app.textWebBrowserURL1_DontTranslate.KeyPress += new KeyPressEventHandler(this.textWebBrowserURL1_KeyPress);
                MainForm.app.textWebBrowserURL2_DontTranslate.KeyPress += new KeyPressEventHandler(this.textWebBrowserURL2_KeyPress);
                MainForm.app.comboWebBrowserRefresh1.ComboBoxTextChanged += new System.EventHandler(this.comboWebBrowserRefresh1_ComboBoxTextChanged);
                MainForm.app.comboWebBrowserRefresh2.ComboBoxTextChanged += new System.EventHandler(this.comboWebBrowserRefresh2_ComboBoxTextChanged);
                MainForm.app.checkWebBrowserNoScroll1.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkWebBrowserNoScroll1_CheckedChanged);
                MainForm.app.checkWebBrowserNoScroll2.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkWebBrowserNoScroll2_CheckedChanged);
                MainForm.app.checkWebBrowserAlternate.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkWebBrowserAlternate_CheckedChanged);

                UpdateAlternateControls();
            }
            else
            {
                MainForm.app.textWebBrowserURL1_DontTranslate.LostFocus -= new System.EventHandler(this.textWebBrowserURL1_LostFocus);
                MainForm.app.textWebBrowserURL2_DontTranslate.LostFocus -= new System.EventHandler(this.textWebBrowserURL2_LostFocus);
                MainForm.app.textWebBrowserURL1_DontTranslate.KeyPress -= new KeyPressEventHandler(this.textWebBrowserURL1_KeyPress);
                MainForm.app.textWebBrowserURL2_DontTranslate.KeyPress -= new KeyPressEventHandler(this.textWebBrowserURL2_KeyPress);
                MainForm.app.comboWebBrowserRefresh1.ComboBoxTextChanged -= new System.EventHandler(this.comboWebBrowserRefresh1_ComboBoxTextChanged);
                MainForm.app.comboWebBrowserRefresh2.ComboBoxTextChanged -= new System.EventHandler(this.comboWebBrowserRefresh2_ComboBoxTextChanged);
                MainForm.app.checkWebBrowserNoScroll1.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkWebBrowserNoScroll1_CheckedChanged);
                MainForm.app.checkWebBrowserNoScroll2.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkWebBrowserNoScroll2_CheckedChanged);
                MainForm.app.checkWebBrowserAlternate.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.checkWebBrowserAlternate_CheckedChanged);
            }
        }

        /// <summary>
        /// The web browser ribbon tab is offered only in edit mode.
        /// </summary>
        internal override void getWidgetRibbons(List<RibbonTabItem> ribbonList)
        {
            if (m_editMode)
            {
                ribbonList.Add(MainForm.app.ribbonTabWebBrowser);
            }

            base.getWidgetRibbons(ribbonList);
        }

        public override void select(bool sel)
        {
            base.select(sel);

            if (m_editMode && MainForm.app.ribbonTabWebBrowser != null)
            {
                MainForm.app.ribbonTabWebBrowser.Visible = sel;
            }
        }

        /// <summary>
        /// A change of window state can switch between the two setting sets, so with alternate
        /// settings the page and scroll bars are reapplied by force. Without them, set 1 stays
        /// active and nothing reloads.
        /// </summary>
        protected override void minimize()
        {
            base.minimize();

            if (m_AlternateSettings)
            {
                SetAll();
            }
        }

        protected override void maximize()
        {
            base.maximize();

            if (m_AlternateSettings)
            {
                SetAll();
            }
        }


        /// <summary>
        /// Applies the active set unconditionally: the scroll bars first, then a new navigation
        /// even if the URL is unchanged.
        /// </summary>
        private void SetAll()
        {
            SetNoScrollBars(true);
            SetURL(true);
        }
        /// <summary>
        /// The set-2 controls are editable only while alternate settings are on.
        /// </summary>
        private void UpdateAlternateControls()
        {
            bool enable = m_AlternateSettings;
            MainForm.app.ribbonBarWebBrowserAlternateSettings.Enabled = enable;
            MainForm.app.labelWebBrowserURL2.Enabled = enable;
            MainForm.app.textWebBrowserURL2_DontTranslate.Enabled = enable;
            MainForm.app.labelWebBrowserRefresh2a.Enabled = enable;
            MainForm.app.comboWebBrowserRefresh2.Enabled = enable;
            MainForm.app.labelWebBrowserRefresh2b.Enabled = enable;
            MainForm.app.checkWebBrowserNoScroll2.Enabled = enable;
        }

        /// <summary>
        /// Picks the URL for the current state and navigates when forced or when it differs from
        /// m_CurrentURL. The timestamp and m_CurrentURL are updated even if navigation is skipped
        /// because a request is already running. Errors are swallowed and the flag is cleared
        /// afterwards.
        /// </summary>
        private void SetURL(bool forceIt)
        {
            String newURL = (isMaximized() && m_AlternateSettings ? m_URL2 : m_URL1);
            if (forceIt || newURL != m_CurrentURL)
            {
                m_CurrentURL = newURL;
                m_LastRequest = System.DateTime.Now;

                if (!m_InRequest) // Avoid recursive calls to Navigate or Refresh (this could be caused by an "alert" in html).
                {
                    m_InRequest = true;
                    try
                    {
                        lock (m_Lock)
                        {
                            // First navigate to "about:blank" to both ensure the system recognises a change and to
                            // clear up any resources currently used by the current URL.
                            webBrowser.Navigate("about:blank");

                            webBrowser.Navigate(newURL);
                        }
                    }
                    catch
                    {
                        // Ignore errors. They could for instance occur if the control has not yet been fully constructed.
                    }
                    m_InRequest = false;
                }
            }
        }

        /// <summary>
        /// Applies the scroll bar choice of the active set, inverted because the browser property
        /// enables scroll bars rather than hiding them.
        /// </summary>
        private void SetNoScrollBars(bool forceIt)
        {
            bool newNoScrollBars = (isMaximized() && m_AlternateSettings ? m_NoScrollBars2 : m_NoScrollBars1);
            if (forceIt || newNoScrollBars != m_CurrentNoScrollBars)
            {
                m_CurrentNoScrollBars = newNoScrollBars;
                webBrowser.ScrollBarsEnabled = !newNoScrollBars;
            }
        }

        /// <summary>
        /// Example: with an active interval of 900 seconds and a last request at 10:00:00, a call
        /// at 10:15:00 finds 900 seconds elapsed and reloads. An interval of 0 never reloads on its
        /// own. Refresh reloads the current page without re-choosing the URL.
        /// </summary>
        public void refreshNowIfNeeded(bool forceUpdate)
        {
            if (forceUpdate || (m_LastRequest.Ticks == 0))
            {
                SetAll();
            }
            else
            {
                int interval = (isMaximized() && m_AlternateSettings ? m_RefreshInterval2 : m_RefreshInterval1);
                TimeSpan elapsed = System.DateTime.Now - m_LastRequest;
                if (interval > 0 && elapsed.TotalSeconds >= interval)
                {
                    // The timestamp is reset before the reload, so the next interval counts from
                    // here even when the reload is skipped.
                    m_LastRequest = System.DateTime.Now;

                    if (!m_InRequest) // Avoid recursive calls to Navigate or Refresh (this could be caused by an "alert" in html).
                    {
                        m_InRequest = true;
                        try
                        {
                            lock (m_Lock)
                            {
                                webBrowser.Refresh();
                            }
                        }
                        finally
                        {
                            // Unlike SetURL, exceptions from Refresh are not caught; finally only
                            // makes sure the flag is cleared as they propagate.
                            m_InRequest = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The time range itself is handled by the base class; this widget uses the call only as a
        /// clock for page refreshes.
        /// </summary>
        public override void refreshTime(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate)
        {
            base.refreshTime(itStart, itEnd, forceUpdate);
            refreshNowIfNeeded(forceUpdate);
        }


        /** URL 1 Ribbon Events **/

        private void SetURL1(String newURL)
        {
            // Only a real change marks the layout dirty. SetURL(false) then navigates only if the
            // URL in effect changes, so editing URL1 while set 2 is active just stores it.
            if (newURL != m_URL1)
            {
                m_URL1 = newURL;
                setDirty();
                SetURL(false);
            }
        }

        private void textWebBrowserURL1_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Enter commits the text, and marking the key handled stops the text box from
            // processing it further.
            if (e.KeyChar == '\r')
            {
                SetURL1(MainForm.app.textWebBrowserURL1_DontTranslate.Text);
                e.Handled = true;
            }
        }

        private void textWebBrowserURL1_LostFocus(Object sender, System.EventArgs e)
        {
            // Losing focus also commits the text; after an Enter, the equality check in SetURL1
            // makes this second commit do nothing.
            SetURL1(MainForm.app.textWebBrowserURL1_DontTranslate.Text);
        }

        private void comboWebBrowserRefresh1_ComboBoxTextChanged(Object sender, System.EventArgs e)
        {
            // An empty text means 0 (no refresh). Text that is not numeric is ignored. The value
            // is stored as minutes times 60, for example "15" becomes 900
            // seconds.
            int value;
            if (!Int32.TryParse(MainForm.app.comboWebBrowserRefresh1.Text == "" ? "0" : MainForm.app.comboWebBrowserRefresh1.Text, out value))
                return;
            // Writing the text back normalizes it, for example "07" becomes 420 seconds and shows
            // as "7". If that write raises the event again, the second pass finds no change. The
            // new interval takes effect at the next refreshNowIfNeeded call, without an immediate
            // reload.
            if (value * 60 != m_RefreshInterval1)
            {
                m_RefreshInterval1 = value * 60;
                setDirty();
                MainForm.app.comboWebBrowserRefresh1.Text = Convert.ToString(m_RefreshInterval1 / 60);
            }
        }

        private void checkWebBrowserNoScroll1_CheckedChanged(Object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            // The field is updated only on a real change; SetNoScrollBars(false) then applies it
            // only if set 1 is the active set.
            if (m_NoScrollBars1 != MainForm.app.checkWebBrowserNoScroll1.Checked)
            {
                m_NoScrollBars1 = MainForm.app.checkWebBrowserNoScroll1.Checked;
                setDirty();
                SetNoScrollBars(false);
            }
        }



        /** URL 2 Ribbon Events **/

        private void SetURL2(String newURL)
        {
            // Same as SetURL1 for set 2; a change navigates at once only while the widget is
            // maximized with alternate settings on.
            if (newURL != m_URL2)
            {
                m_URL2 = newURL;
                setDirty();
                SetURL(false);
            }
        }

        private void textWebBrowserURL2_KeyPress(Object sender, KeyPressEventArgs e)
        {
            // Enter commits the set-2 URL, and the key is marked handled.
            if (e.KeyChar == '\r')
            {
                SetURL2(MainForm.app.textWebBrowserURL2_DontTranslate.Text);
                e.Handled = true;
            }
        }

        private void textWebBrowserURL2_LostFocus(Object sender, System.EventArgs e)
        {
            SetURL2(MainForm.app.textWebBrowserURL2_DontTranslate.Text);
        }

        private void comboWebBrowserRefresh2_ComboBoxTextChanged(Object sender, System.EventArgs e)
        {
            int value;
            // Same parsing as for set 1: empty text counts as 0, non-numeric text is ignored and
            // minutes are stored as seconds.
            if (!Int32.TryParse(MainForm.app.comboWebBrowserRefresh2.Text == "" ? "0" : MainForm.app.comboWebBrowserRefresh2.Text, out value))
                return;
            if (value * 60 != m_RefreshInterval2)
            {
                m_RefreshInterval2 = value * 60;
                setDirty();
                MainForm.app.comboWebBrowserRefresh2.Text = Convert.ToString(m_RefreshInterval2 / 60);
            }
        }

        private void checkWebBrowserNoScroll2_CheckedChanged(Object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            // The stored value changes only on a real change; the browser is affected only while
            // set 2 is active.
            if (m_NoScrollBars2 != MainForm.app.checkWebBrowserNoScroll2.Checked)
            {
                m_NoScrollBars2 = MainForm.app.checkWebBrowserNoScroll2.Checked;
                setDirty();
                SetNoScrollBars(false);
            }
        }



        /** Alternate Settings Ribbon Events **/

        private void checkWebBrowserAlternate_CheckedChanged(Object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            // There is no equality check here, so every toggle enables or disables the set-2
            // controls, marks the layout dirty and reloads the page by force.
            m_AlternateSettings = MainForm.app.checkWebBrowserAlternate.Checked;
            UpdateAlternateControls();
            setDirty();
            SetAll();
        }


        /** WebBrowser Events **/
        private void webBrowser_ProgressChanged(object sender, WebBrowserProgressChangedEventArgs e)
        {
            String progressText;

            // Loading progress is passed to the main form; any value below the maximum shows the
            // loading text and anything else shows the done text.
            if (e.CurrentProgress < e.MaximumProgress)
            {
                progressText = IGSS.Properties.Resources.IDS_WEB_BEGIN_PROGRESS;
            }
            else
            {
                progressText = IGSS.Properties.Resources.IDS_PGRS_DONE;
            }

            MainForm.app.showProgress(Convert.ToInt32(e.MaximumProgress), Convert.ToInt32(e.CurrentProgress), progressText, false, false);
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A click handler is attached to each completed document, so a click inside the page
            // selects the widget.
            webBrowser.Document.Click += new HtmlElementEventHandler(this.webBrowser_DocumentClick);
        }

        private void webBrowser_DocumentClick(object sender, HtmlElementEventArgs e)
        {
            makeWidgetSelected(webBrowser);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before the base class disposes the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the browser sits inside a bordered panel, with drag-drop, the context
        /// menu and shortcuts turned off and script errors suppressed. The panel is placed at child
        /// index 0, the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetWebBrowser));
            this.webBrowser = new WebBrowserEx();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.panelBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.webBrowser_ProgressChanged);
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // panelBorder
            // 
            this.panelBorder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBorder.Controls.Add(this.webBrowser);
            resources.ApplyResources(this.panelBorder, "panelBorder");
            this.panelBorder.Name = "panelBorder";
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // WidgetWebBrowser
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelBorder);
            this.Name = "WidgetWebBrowser";
            this.Controls.SetChildIndex(this.panelBorder, 0);
            this.panelBorder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
