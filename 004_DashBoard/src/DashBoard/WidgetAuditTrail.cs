/*
 * A dashboard widget that lists audit trail records in a grid and filters them with named views
 * kept in a shared filter file. On load it downloads that file from the data server into a local
 * temporary folder, reads it, and applies the configured default view. A 30-second timer checks
 * whether the server copy has changed, and if so downloads it and refreshes both view combo boxes.
 * In edit mode the settings are edited through ribbon controls on the main form, whose handlers
 * are attached and detached as the widget is selected. The settings are saved through
 * ISerializable. The grid stays hidden unless two profile settings enable the audit trail.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IGSS;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DashBoard;


namespace DashBoard
{
    /// <summary>
    /// The widget's settings are written and read under named keys by GetObjectData and the
    /// protected deserialisation constructor. Runtime state such as the loaded filter file and the
    /// active filter is rebuilt in the Load handler and is not saved.
    /// </summary>
    [Serializable]
    public class WidgetAuditTrail : WidgetBase
    {
        /// <summary>
        /// Has the same signature as handleFilterFileChanged, so filterFileChanged can pass that
        /// method to Control.Invoke with the new filter file as its single argument.
        /// </summary>
        public delegate void invokeFilterFileChanged(AuditTrailFilterFile newFile);

        // some properties; edited in dialog box
        private string m_defaultFilter;
        /// <summary>
        /// When true, refreshNow replaces the active filter's period with the dashboard container's
        /// period before the grid is filled. When false, the view keeps its own period from the
        /// filter file, which is only recalculated.
        /// </summary>
        private bool m_alignWithPeriod;
        /// <summary>
        /// Shows or hides topLeftPanel, which holds the add-note button. updateUserControls applies
        /// it.
        /// </summary>
        private bool m_canAddNote;
        /// <summary>
        /// Shows or hides topRightPanel, which holds the view label and combo box.
        /// updateUserControls applies it.
        /// </summary>
        private bool m_canChangeView;
        /// <summary>
        /// When true, the top panel with the note and view controls is hidden while the widget is
        /// not maximized, whatever the other two user flags say.
        /// </summary>
        private bool m_canMaximizedOnly;
        /// <summary>
        /// One flag per grid column, used by updateAllColumnsVisible while the widget is minimized.
        /// The maximized set below is independent, so each column can be shown in one state and
        /// hidden in the other.
        /// </summary>
        private bool m_minimizedShowDate, m_minimizedShowType, m_minimizedShowSubtype;
        private bool m_minimizedShowStation, m_minimizedShowUser, m_minimizedShowArea;
        private bool m_minimizedShowObject, m_minimizedShowAtom, m_minimizedShowValue;
        private bool m_minimizedShowString, m_minimizedShowNote, m_minimizedShowComments;
        private bool m_minimizedShowApprovedBy;
        /// <summary>
        /// The column flags used while the widget is not minimized. They pair one to one with the
        /// minimized flags above and map to the same column indexes.
        /// </summary>
        private bool m_maximizedShowDate, m_maximizedShowType, m_maximizedShowSubtype;
        private bool m_maximizedShowStation, m_maximizedShowUser, m_maximizedShowArea;
        private bool m_maximizedShowObject, m_maximizedShowAtom, m_maximizedShowValue;
        private bool m_maximizedShowString, m_maximizedShowNote, m_maximizedShowComments;
        private bool m_maximizedShowApprovedBy;

        // modified at runtime
        private string m_fileName;
        /// <summary>
        /// The filter last applied to the grid. Its m_filterName is compared with combo box
        /// selections so that picking the view already shown does not reload it. It is always
        /// changed with copyFrom and never replaced, so other code holding it sees updates.
        /// </summary>
        private AuditTrailFilter m_activeFilter;
        /// <summary>
        /// The parsed filter file. handleFilterFileChanged replaces it when the timer finds a newer
        /// server copy. It is null until the Load handler runs, which the editMode setter checks.
        /// </summary>
        private AuditTrailFilterFile m_filterFile;
        /// <summary>
        /// Forces the first refreshTime call to fill the grid even when forceUpdate is false and
        /// the database reports no change. It is cleared after that first fill.
        /// </summary>
        private bool m_initialUpdate = true;

        // designer
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Grid control that connects to the audit database, is filled from a filter, and shares
        /// bottomPanel with textException. Only one of the two is shown at a time.
        /// </summary>
        private AuditTrailDataGrid auditDataGrid;
        private System.Windows.Forms.Panel clientPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.ComboBox viewCombo;
        private System.Windows.Forms.Label viewLabel;
        private System.Windows.Forms.Panel topRightPanel;
        private System.Windows.Forms.Panel topLeftPanel;
        private CultureManager cultureManager;
        /// <summary>
        /// Polls the server copy of the filter file. The Load handler sets its interval and starts
        /// it, and terminate stops it.
        /// </summary>
        private System.Windows.Forms.Timer timerPollFile;
        private DevComponents.DotNetBar.LabelX noAuditTrailLabel;
        /// <summary>
        /// Read-only box that shows the failure text from a failed grid fill or note insert while
        /// the grid is hidden.
        /// </summary>
        private TextBox textException;

        // constructor
        public WidgetAuditTrail()
        {
            // Controls must exist before anything else runs, because later steps set the caption
            // and the Load handler uses the grid and panels.
            InitializeComponent();

            // set properties
            m_defaultFilter = "";   // default for the initial default
            // Defaults for a new widget: alignment to the dashboard period and both user controls
            // are on. Minimized shows only date, user and note, and maximized shows every column.
            m_alignWithPeriod = true;
            m_canAddNote = true;
            m_canChangeView = true;
            m_canMaximizedOnly = false;
            m_minimizedShowDate = true;
            m_minimizedShowType = false;
            m_minimizedShowSubtype = false;
            m_minimizedShowStation = false;
            m_minimizedShowUser = true;
            m_minimizedShowArea = false;
            m_minimizedShowObject = false;
            m_minimizedShowAtom = false;
            m_minimizedShowValue = false;
            m_minimizedShowString = false;
            m_minimizedShowNote = true;
            m_minimizedShowComments = false;
            m_minimizedShowApprovedBy = false;
            m_maximizedShowDate = true;
            m_maximizedShowType = true;
            m_maximizedShowSubtype = true;
            m_maximizedShowStation = true;
            m_maximizedShowUser = true;
            m_maximizedShowArea = true;
            m_maximizedShowObject = true;
            m_maximizedShowAtom = true;
            m_maximizedShowValue = true;
            m_maximizedShowString = true;
            m_maximizedShowNote = true;
            m_maximizedShowComments = true;
            m_maximizedShowApprovedBy = true;

            // Caption text comes from the localized resources, so a new widget is captioned in the
            // current UI language.
            m_caption = IGSS.Properties.Resources.IDS_CAP_AUDITTRAIL;
            m_showCaption = true;
        }

        // deserialisation constructor
        protected WidgetAuditTrail(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Only InitializeComponent runs here, not the parameterless constructor. Any setting
            // that is not read below keeps its field default: false for the flags and null for
            // m_defaultFilter. m_initialUpdate is still true because of its initializer.
            InitializeComponent();

            try
            {
                // Revision key written by GetObjectData. A missing key throws and is handled by
                // the catch below, which leaves every setting at its field default.
                int rev = info.GetInt32("Revision_audit");
                switch (rev)
                {
                    // An unknown revision is logged as a warning and no settings are read. The
                    // position of this case before case 0 has no effect in C#.
                    default:
                        {
                            m_dbg.logEvent(SEVERITY.SEV_WARNING, 0, "WidgetAuditTrail: Unexpected revision {0}", rev);
                            break;
                        }
                    // Revision 0 reads every setting. The key strings must match GetObjectData
                    // exactly, because GetString and GetBoolean throw on a missing key.
                    case 0:
                        {
                            m_defaultFilter = info.GetString("defaultFilter");
                            m_alignWithPeriod = info.GetBoolean("alignWithPeriod");
                            m_canAddNote = info.GetBoolean("canAddNote");
                            m_canChangeView = info.GetBoolean("canChangeView");
                            m_canMaximizedOnly = info.GetBoolean("canMaximizedOnly");
                            m_minimizedShowDate = info.GetBoolean("minimizedShowDate");
                            m_minimizedShowType = info.GetBoolean("minimizedShowType");
                            m_minimizedShowSubtype = info.GetBoolean("minimizedShowSubtype");
                            m_minimizedShowStation = info.GetBoolean("minimizedShowStation");
                            m_minimizedShowUser = info.GetBoolean("minimizedShowUser");
                            m_minimizedShowArea = info.GetBoolean("minimizedShowArea");
                            m_minimizedShowObject = info.GetBoolean("minimizedShowObject");
                            m_minimizedShowAtom = info.GetBoolean("minimizedShowAtom");
                            m_minimizedShowValue = info.GetBoolean("minimizedShowValue");
                            m_minimizedShowString = info.GetBoolean("minimizedShowString");
                            m_minimizedShowNote = info.GetBoolean("minimizedShowNote");
                            m_minimizedShowComments = info.GetBoolean("minimizedShowComments");
                            m_minimizedShowApprovedBy = info.GetBoolean("minimizedShowApprovedBy");
                            m_maximizedShowDate = info.GetBoolean("maximizedShowDate");
                            m_maximizedShowType = info.GetBoolean("maximizedShowType");
                            m_maximizedShowSubtype = info.GetBoolean("maximizedShowSubtype");
                            m_maximizedShowStation = info.GetBoolean("maximizedShowStation");
                            m_maximizedShowUser = info.GetBoolean("maximizedShowUser");
                            m_maximizedShowArea = info.GetBoolean("maximizedShowArea");
                            m_maximizedShowObject = info.GetBoolean("maximizedShowObject");
                            m_maximizedShowAtom = info.GetBoolean("maximizedShowAtom");
                            m_maximizedShowValue = info.GetBoolean("maximizedShowValue");
                            m_maximizedShowString = info.GetBoolean("maximizedShowString");
                            m_maximizedShowNote = info.GetBoolean("maximizedShowNote");
                            m_maximizedShowComments = info.GetBoolean("maximizedShowComments");
                            m_maximizedShowApprovedBy = info.GetBoolean("maximizedShowApprovedBy");
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Settings read before the failing key keep their values and later ones stay at
                // field defaults. The widget is still constructed, so a damaged entry loses
                // settings but does not stop loading.
                m_dbg.logException(0, e, "Failed to deserialise WidgetAuditTrail");
            }
        }

        // serialisation function
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context); // Important! Will save the common widget properties.

            // Bump this and add a matching case in the deserialisation constructor when keys are
            // added, so older saved widgets can still be read under the old case.
            info.AddValue("Revision_audit", 0);     // revision of file

            // The 31 keys written here are the same ones, in the same order, that the revision 0
            // case reads back.
            info.AddValue("defaultFilter", m_defaultFilter);
            info.AddValue("alignWithPeriod", m_alignWithPeriod);
            info.AddValue("canAddNote", m_canAddNote);
            info.AddValue("canChangeView", m_canChangeView);
            info.AddValue("canMaximizedOnly", m_canMaximizedOnly);
            info.AddValue("minimizedShowDate", m_minimizedShowDate);
            info.AddValue("minimizedShowType", m_minimizedShowType);
            info.AddValue("minimizedShowSubtype", m_minimizedShowSubtype);
            info.AddValue("minimizedShowStation", m_minimizedShowStation);
            info.AddValue("minimizedShowUser", m_minimizedShowUser);
            info.AddValue("minimizedShowArea", m_minimizedShowArea);
            info.AddValue("minimizedShowObject", m_minimizedShowObject);
            info.AddValue("minimizedShowAtom", m_minimizedShowAtom);
            info.AddValue("minimizedShowValue", m_minimizedShowValue);
            info.AddValue("minimizedShowString", m_minimizedShowString);
            info.AddValue("minimizedShowNote", m_minimizedShowNote);
            info.AddValue("minimizedShowComments", m_minimizedShowComments);
            info.AddValue("minimizedShowApprovedBy", m_minimizedShowApprovedBy);
            info.AddValue("maximizedShowDate", m_maximizedShowDate);
            info.AddValue("maximizedShowType", m_maximizedShowType);
            info.AddValue("maximizedShowSubtype", m_maximizedShowSubtype);
            info.AddValue("maximizedShowStation", m_maximizedShowStation);
            info.AddValue("maximizedShowUser", m_maximizedShowUser);
            info.AddValue("maximizedShowArea", m_maximizedShowArea);
            info.AddValue("maximizedShowObject", m_maximizedShowObject);
            info.AddValue("maximizedShowAtom", m_maximizedShowAtom);
            info.AddValue("maximizedShowValue", m_maximizedShowValue);
            info.AddValue("maximizedShowString", m_maximizedShowString);
            info.AddValue("maximizedShowNote", m_maximizedShowNote);
            info.AddValue("maximizedShowComments", m_maximizedShowComments);
            info.AddValue("maximizedShowApprovedBy", m_maximizedShowApprovedBy);
        }

        /// <summary>
        /// Builds the runtime state in the order the later steps need it. First the filter file is
        /// fetched and parsed, then the active filter is created, the poll timer is started and the
        /// column flags are applied. After that the panels are switched on or off, the default view
        /// is chosen, and the combo boxes are filled.
        /// </summary>
        private void WidgetAuditTrail_Load(object sender, EventArgs e)
        {
            sharedMem.getReportPath();
            // Local path of the filter file, for example the temporary filter folder combined with
            // AuditTrail.FILTERS. timerPollFile_Tick compares against this same file's write time.
            m_fileName = System.IO.Path.Combine(AuditTrailFilterFile.getFilterTempPath(), "AuditTrail.FILTERS");
            m_filterFile = new AuditTrailFilterFile(m_fileName);
            int failureCode;
            // The download result and failureCode are not used here. loadFromFile runs either way
            // and reads whatever copy is at m_fileName.
            m_filterFile.getFilterFileFromDataServer(m_conf, m_dbg, out failureCode);
            m_filterFile.loadFromFile();

            // Starts as an empty filter named with the localized none entry. It stays that way if
            // the default view below is not found in the file.
            m_activeFilter = new AuditTrailFilter();
            m_activeFilter.m_filterName = IGSS.Properties.Resources.IDS_AUDIT_VIEW_NONE;

            // 30 * 1000 ms gives one check of the server file every 30 seconds.
            timerPollFile.Interval = 30 * 1000;   // milliseconds
            timerPollFile.Enabled = true;
            timerPollFile.Start();

            // Applies the minimized or maximized column flags before any data arrives, so the
            // first fill already shows the right columns.
            updateAllColumnsVisible();

            // With the audit trail enabled, the note, view and grid panels are shown and the grid
            // connects. Otherwise only the explanatory label is shown and no connection is made.
            if (ShouldUseAuditTrail())
            {
                SuspendLayout();

                noAuditTrailLabel.Visible = false;
                topPanel.Visible = true;
                bottomPanel.Visible = true;

                ResumeLayout(true);
                // The same profile value ShouldUseAuditTrail has just checked to be non-empty,
                // read again here to open the grid's database connection.
                string connectString = reg.myGetPrivateProfileString("ENVIRONMENT", "SqlServerAuditConnectString", "", reg.AUDITTRAIL_CONNECTSTRING_DEST);
                auditDataGrid.connectToDB(connectString);
            }
            else
            {
                SuspendLayout();
                topPanel.Visible = false;
                bottomPanel.Visible = false;
                noAuditTrailLabel.Visible = true;
                ResumeLayout(true);
            }

            // An empty, null or unknown default name gives no match. In that case the active
            // filter keeps the none entry and its empty filter.
            AuditTrailFilter filter = m_filterFile.getFilterByName(m_defaultFilter);
            if (filter != null)
            {
                m_activeFilter.copyFrom(filter);
            }

            // Both combo boxes are filled from the file before updateFilterControls reads the
            // ribbon combo box's selection.
            populateFilterControls();
            updateFilterControls();
        }

        public override void terminate()
        {
            // Stops polling before the base class tears the widget down, so no tick runs against a
            // terminated widget.
            timerPollFile.Stop();
            base.terminate();
        }

        internal override void setupRibbon(bool selected)
        {
            // When the widget is selected, the ribbon controls, which the main form shares among
            // widgets, are loaded with this widget's settings and its handlers are attached. When
            // it is deselected, those handlers are removed.
            base.setupRibbon(selected);
            if (selected)
            {
                // The ribbon combo box is refilled from this widget's filter file, because another
                // widget may have filled it last.
                populateFilterControls();
                updateFilterControls();
                updateUserControls();

                // ok, now, set up the settings
                MainForm.app.comboAuditInitialView_DontTranslate.SelectedItem = m_activeFilter.m_filterName;
                // All Checked values are set before the handlers are attached further down, so
                // filling the controls here does not run this widget's handlers or mark it dirty.
                MainForm.app.checkAuditViewAlign.Checked = m_alignWithPeriod;
                MainForm.app.checkAuditUserAddNote.Checked = m_canAddNote;
                MainForm.app.checkAuditUserChangeView.Checked = m_canChangeView;
                MainForm.app.checkAuditUserOnlyMaximized.Checked = m_canMaximizedOnly;
                MainForm.app.checkAuditMinimizedDate.Checked = m_minimizedShowDate;
                MainForm.app.checkAuditMinimizedType.Checked = m_minimizedShowType;
                MainForm.app.checkAuditMinimizedSubtype.Checked = m_minimizedShowSubtype;
                MainForm.app.checkAuditMinimizedStation.Checked = m_minimizedShowStation;
                MainForm.app.checkAuditMinimizedUser.Checked = m_minimizedShowUser;
                MainForm.app.checkAuditMinimizedArea.Checked = m_minimizedShowArea;
                MainForm.app.checkAuditMinimizedObject.Checked = m_minimizedShowObject;
                MainForm.app.checkAuditMinimizedAtom.Checked = m_minimizedShowAtom;
                MainForm.app.checkAuditMinimizedValue.Checked = m_minimizedShowValue;
                MainForm.app.checkAuditMinimizedString.Checked = m_minimizedShowString;
                MainForm.app.checkAuditMinimizedNote.Checked = m_minimizedShowNote;
                MainForm.app.checkAuditMinimizedComments.Checked = m_minimizedShowComments;
                MainForm.app.checkAuditMinimizedApprovedBy.Checked = m_minimizedShowApprovedBy;
                MainForm.app.checkAuditMaximizedDate.Checked = m_maximizedShowDate;
                MainForm.app.checkAuditMaximizedType.Checked = m_maximizedShowType;
                MainForm.app.checkAuditMaximizedSubtype.Checked = m_maximizedShowSubtype;
                MainForm.app.checkAuditMaximizedStation.Checked = m_maximizedShowStation;
                MainForm.app.checkAuditMaximizedUser.Checked = m_maximizedShowUser;
                MainForm.app.checkAuditMaximizedArea.Checked = m_maximizedShowArea;
                MainForm.app.checkAuditMaximizedObject.Checked = m_maximizedShowObject;
                MainForm.app.checkAuditMaximizedAtom.Checked = m_maximizedShowAtom;
                MainForm.app.checkAuditMaximizedValue.Checked = m_maximizedShowValue;
                MainForm.app.checkAuditMaximizedString.Checked = m_maximizedShowString;
                MainForm.app.checkAuditMaximizedNote.Checked = m_maximizedShowNote;
                MainForm.app.checkAuditMaximizedComments.Checked = m_maximizedShowComments;
                MainForm.app.checkAuditMaximizedApprovedBy.Checked = m_maximizedShowApprovedBy;

                // One handler per ribbon control. Each copies the control's value into its field
                // and marks the widget dirty.
                MainForm.app.comboAuditInitialView_DontTranslate.SelectedIndexChanged += new EventHandler(comboAuditInitialView_SelectedIndexChanged);
                MainForm.app.checkAuditViewAlign.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditViewAlign_CheckedChanged);
                MainForm.app.checkAuditUserAddNote.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditUserAddNote_CheckedChanged);
                MainForm.app.checkAuditUserChangeView.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditUserChangeView_CheckedChanged);
                MainForm.app.checkAuditUserOnlyMaximized.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditUserOnlyMaximized_CheckedChanged);
                MainForm.app.checkAuditMinimizedDate.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedDate_CheckedChanged);
                MainForm.app.checkAuditMinimizedType.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedType_CheckedChanged);
                MainForm.app.checkAuditMinimizedSubtype.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedSubtype_CheckedChanged);
                MainForm.app.checkAuditMinimizedStation.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedStation_CheckedChanged);
                MainForm.app.checkAuditMinimizedUser.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedUser_CheckedChanged);
                MainForm.app.checkAuditMinimizedArea.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedArea_CheckedChanged);
                MainForm.app.checkAuditMinimizedObject.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedObject_CheckedChanged);
                MainForm.app.checkAuditMinimizedAtom.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedAtom_CheckedChanged);
                MainForm.app.checkAuditMinimizedValue.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedValue_CheckedChanged);
                MainForm.app.checkAuditMinimizedString.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedString_CheckedChanged);
                MainForm.app.checkAuditMinimizedNote.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedNote_CheckedChanged);
                MainForm.app.checkAuditMinimizedComments.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedComments_CheckedChanged);
                MainForm.app.checkAuditMinimizedApprovedBy.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedApprovedBy_CheckedChanged);
                MainForm.app.checkAuditMaximizedDate.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedDate_CheckedChanged);
                MainForm.app.checkAuditMaximizedType.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedType_CheckedChanged);
                MainForm.app.checkAuditMaximizedSubtype.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedSubtype_CheckedChanged);
                MainForm.app.checkAuditMaximizedStation.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedStation_CheckedChanged);
                MainForm.app.checkAuditMaximizedUser.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedUser_CheckedChanged);
                MainForm.app.checkAuditMaximizedArea.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedArea_CheckedChanged);
                MainForm.app.checkAuditMaximizedObject.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedObject_CheckedChanged);
                MainForm.app.checkAuditMaximizedAtom.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedAtom_CheckedChanged);
                MainForm.app.checkAuditMaximizedValue.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedValue_CheckedChanged);
                MainForm.app.checkAuditMaximizedString.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedString_CheckedChanged);
                MainForm.app.checkAuditMaximizedNote.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedNote_CheckedChanged);
                MainForm.app.checkAuditMaximizedComments.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedComments_CheckedChanged);
                MainForm.app.checkAuditMaximizedApprovedBy.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedApprovedBy_CheckedChanged);
            }
            else
            {
                // remove event handlers
                MainForm.app.comboAuditInitialView_DontTranslate.SelectedIndexChanged -= new System.EventHandler(comboAuditInitialView_SelectedIndexChanged);
                // A -= with a newly created delegate removes the earlier subscription, because
                // delegates compare equal by method and target. Each += above needs its -= here,
                // or a deselected widget would keep reacting to ribbon edits made for another
                // widget.
                MainForm.app.checkAuditViewAlign.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditViewAlign_CheckedChanged);
                MainForm.app.checkAuditUserAddNote.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditUserAddNote_CheckedChanged);
                MainForm.app.checkAuditUserChangeView.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditUserChangeView_CheckedChanged);
                MainForm.app.checkAuditUserOnlyMaximized.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditUserOnlyMaximized_CheckedChanged);
                MainForm.app.checkAuditMinimizedDate.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedDate_CheckedChanged);
                MainForm.app.checkAuditMinimizedType.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedType_CheckedChanged);
                MainForm.app.checkAuditMinimizedSubtype.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedSubtype_CheckedChanged);
                MainForm.app.checkAuditMinimizedStation.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedStation_CheckedChanged);
                MainForm.app.checkAuditMinimizedUser.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedUser_CheckedChanged);
                MainForm.app.checkAuditMinimizedArea.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedArea_CheckedChanged);
                MainForm.app.checkAuditMinimizedObject.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedObject_CheckedChanged);
                MainForm.app.checkAuditMinimizedAtom.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedAtom_CheckedChanged);
                MainForm.app.checkAuditMinimizedValue.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedValue_CheckedChanged);
                MainForm.app.checkAuditMinimizedString.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedString_CheckedChanged);
                MainForm.app.checkAuditMinimizedNote.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedNote_CheckedChanged);
                MainForm.app.checkAuditMinimizedComments.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedComments_CheckedChanged);
                MainForm.app.checkAuditMinimizedApprovedBy.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMinimizedApprovedBy_CheckedChanged);
                MainForm.app.checkAuditMaximizedDate.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedDate_CheckedChanged);
                MainForm.app.checkAuditMaximizedType.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedType_CheckedChanged);
                MainForm.app.checkAuditMaximizedSubtype.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedSubtype_CheckedChanged);
                MainForm.app.checkAuditMaximizedStation.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedStation_CheckedChanged);
                MainForm.app.checkAuditMaximizedUser.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedUser_CheckedChanged);
                MainForm.app.checkAuditMaximizedArea.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedArea_CheckedChanged);
                MainForm.app.checkAuditMaximizedObject.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedObject_CheckedChanged);
                MainForm.app.checkAuditMaximizedAtom.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedAtom_CheckedChanged);
                MainForm.app.checkAuditMaximizedValue.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedValue_CheckedChanged);
                MainForm.app.checkAuditMaximizedString.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedString_CheckedChanged);
                MainForm.app.checkAuditMaximizedNote.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedNote_CheckedChanged);
                MainForm.app.checkAuditMaximizedComments.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedComments_CheckedChanged);
                MainForm.app.checkAuditMaximizedApprovedBy.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAuditMaximizedApprovedBy_CheckedChanged);
            }
        }

        /// <summary>
        /// The audit trail ribbon tab is offered only in edit mode and is placed ahead of the tabs
        /// the base class adds.
        /// </summary>
        override internal void getWidgetRibbons(List<DevComponents.DotNetBar.RibbonTabItem> ribbonList)
        {
            if (m_editMode)
            {
                ribbonList.Add(MainForm.app.ribbonTabAuditTrail);
            }
            base.getWidgetRibbons(ribbonList);
        }

        public override void select(bool sel)
        {
            base.select(sel);

            // Tab visibility follows selection only in edit mode, and only once the main form has
            // created the tab.
            if (m_editMode && (MainForm.app.ribbonTabAuditTrail != null))
            {
                MainForm.app.ribbonTabAuditTrail.Visible = sel;
            }
        }

        protected override void minimize()
        {
            // Runs after the base call, so updateUserControls and updateAllColumnsVisible read
            // whatever minimized state base.minimize leaves.
            base.minimize();

            updateUserControls();
            updateAllColumnsVisible();
        }

        protected override void maximize()
        {
            // Same as minimize: the top panel and the column set are recomputed for the maximized
            // state after the base call.
            base.maximize();

            updateUserControls();
            updateAllColumnsVisible();
        }

        /// <summary>
        /// Looks up a view by name and either applies it to the grid at once (doRefresh) or only
        /// stores it as the active filter. A name not in the file, such as the none entry, gives a
        /// fresh filter named none with a today period.
        /// </summary>
        private void setFilterByName(String theName, bool doRefresh)
        {
            // load filter by name from file.
            AuditTrailFilter newFilter = new AuditTrailFilter();
            // A fresh filter is built and filled by copy, so aligning its period later cannot
            // change the entry held in m_filterFile.
            AuditTrailFilter filter = m_filterFile.getFilterByName(theName);
            if (filter == null)
            {
                newFilter.m_filterName = IGSS.Properties.Resources.IDS_AUDIT_VIEW_NONE;
                newFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_TODAY;
            }
            else
            {
                newFilter.copyFrom(filter);
            }

            // Refreshing goes through refreshNow, which aligns the period, stores the filter and
            // fills the grid. The other branch stores the filter without aligning it or touching
            // the grid, as the editMode setter needs.
            if (doRefresh)
            {
                // then refresh
                refreshNow(newFilter);
            }
            else
            {
                m_activeFilter.copyFrom(newFilter);
            }
        }

        /// <summary>
        /// Changes theFilter's period in place. With alignment on, the dashboard container's period
        /// type is translated to the matching audit period type. With alignment off, the filter's
        /// own period is only recalculated.
        /// </summary>
        private void updateFilterWithPeriod(AuditTrailFilter theFilter)
        {
            if (m_alignWithPeriod)
            {
                // Every assignment in the switch happens between beginUpdate and endUpdate, so a
                // new case must stay inside this pair.
                theFilter.m_auditPeriod.beginUpdate();
                // Relative period kinds copy only the type, and the audit period works out its own
                // times. Fixed kinds also copy the times they need from the container.
                switch (m_container.m_period.periodType)
                {
                    // A first-selected period copies both UTC bounds, for example start 08:00 and
                    // end 16:00 become the audit period's start and end unchanged.
                    case DashPeriod.PERIODTYPE.FIRST_PERIOD:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_FIRST_SELECTED_PERIOD;
                            theFilter.m_auditPeriod.periodStartUTC = m_container.m_period.periodStartUTC;
                            theFilter.m_auditPeriod.periodEndUTC = m_container.m_period.periodEndUTC;
                            break;
                        }
                    // Start-plus-span copies the start and the span but not the end. For example,
                    // start 08:00 with a 2-hour span gives PERIOD_FIXED_TIMESPAN from 08:00
                    // lasting 2 hours.
                    case DashPeriod.PERIODTYPE.START_TIME_AND_TIME_SPAN:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_FIXED_TIMESPAN;
                            theFilter.m_auditPeriod.periodStartUTC = m_container.m_period.periodStartUTC;
                            theFilter.m_auditPeriod.periodTimeSpan = m_container.m_period.periodTimeSpan;
                            break;
                        }
                    // End-plus-span is the mirror case: the end and the span are copied and the
                    // start is left as it was.
                    case DashPeriod.PERIODTYPE.END_TIME_AND_TIME_SPAN:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_FIXED_END_TIMESPAN;
                            theFilter.m_auditPeriod.periodEndUTC = m_container.m_period.periodEndUTC;
                            theFilter.m_auditPeriod.periodTimeSpan = m_container.m_period.periodTimeSpan;
                            break;
                        }
                    // From here down each dashboard type maps to the audit type of the same name
                    // with no times copied.
                    case DashPeriod.PERIODTYPE.THIS_HOUR:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_THIS_HOUR;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.LAST_HOUR:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_LAST_HOUR;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.ONE_HOUR_BACK:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_ONE_HOUR_BACK;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.TWO_HOURS_BACK:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_TWO_HOURS_BACK;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.TODAY:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_TODAY;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.YESTERDAY:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_YESTERDAY;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.TWENTYFOUR_HOURS_BACK:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_TWENTYFOUR_HOURS_BACK;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.THIS_WEEK:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_THIS_WEEK;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.LAST_WEEK:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_LAST_WEEK;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.THIS_MONTH:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_THIS_MONTH;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.LAST_MONTH:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_LAST_MONTH;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.THIS_YEAR:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_THIS_YEAR;
                            break;
                        }
                    case DashPeriod.PERIODTYPE.LAST_YEAR:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_LAST_YEAR;
                            break;
                        }
                    // Any dashboard type not listed falls back to a fixed period built from this
                    // widget's own m_dtStart and m_dtEnd.
                    default:
                        {
                            theFilter.m_auditPeriod.periodType = AuditTrailPeriod.PERIODTYPE.PERIOD_FIRST_SELECTED_PERIOD;
                            theFilter.m_auditPeriod.periodStartUTC = m_dtStart;
                            theFilter.m_auditPeriod.periodEndUTC = m_dtEnd;
                            break;
                        }
                }
                theFilter.m_auditPeriod.endUpdate();
            }
            else
            {
                // trigger a re-evaluation in case it depends on dynamic keywords
                theFilter.m_auditPeriod.calculatePeriod();
            }
        }
        /// <summary>
        /// Applies a filter to the grid. The period is aligned first, then the result is copied
        /// into m_activeFilter, and the grid is filled from that copy. The active filter changes
        /// even when the audit trail is disabled and no fill happens.
        /// </summary>
        private void refreshNow(AuditTrailFilter theFilter)
        {
            // This must run before the copy, because the aligned period is what m_activeFilter and
            // the grid receive.
            updateFilterWithPeriod(theFilter);
            m_activeFilter.copyFrom(theFilter);

            if (ShouldUseAuditTrail())
            {
                string failureReason = "";

                // failureReason is passed by ref and holds the reason text when the fill returns
                // false.
                bool ok = auditDataGrid.fillUsingFilter(m_activeFilter, true, "", false, ref failureReason);
                if (!ok)
                {
                    // On failure the grid is hidden and the reason is shown in its place. A later
                    // successful fill swaps them back through clearError.
                    reportError(failureReason);
                }
                else
                {
                    clearError();
                }
            }
        }

        /// <summary>
        /// Called on each dashboard time update. The grid is refilled only on the first call, when
        /// forceUpdate is set, or when the grid reports that the database has changed, so ordinary
        /// ticks cost one change check.
        /// </summary>
        public override void refreshTime(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate)
        {
            base.refreshTime(itStart, itEnd, forceUpdate);

            // refresh datagrid
            if (ShouldUseAuditTrail())
            {
                // Conditions are evaluated left to right, so hasDatabaseChanged is not called on
                // the first update or on a forced one.
                if (m_initialUpdate || forceUpdate || auditDataGrid.hasDatabaseChanged())
                {
                    // Cleared before the refresh, so a fill that fails is not retried as an
                    // initial update on the next call.
                    m_initialUpdate = false;
                    refreshNow(m_activeFilter);
                }
            }

            // Runs whether or not the audit trail is enabled, although updateUserControls itself
            // does nothing when it is disabled.
            updateUserControls();
        }

        public override bool editMode
        {
            set
            {
                // The base setter updates m_editMode first, so the checks below see the new mode.
                base.editMode = value;

                // pop into 'the designer/filter' setting when opening dialog box
                if ((m_editMode) && (m_defaultFilter != null) && (m_filterFile != null))
                {
                    // Entering edit mode resets the active filter to the saved default view
                    // without refilling the grid. m_filterFile is null before the Load handler, so
                    // this step is skipped then.
                    setFilterByName(m_defaultFilter, false);
                    // viewCombo_SelectedIndexChanged ignores changes while m_editMode is set, so
                    // this selection does not load the view a second time.
                    viewCombo.SelectedItem = m_defaultFilter;
                }

                // The note button and view controls are disabled while editing and re-enabled when
                // edit mode ends.
                updateUserControls();
            }
        }

        /// <summary>
        /// Shows or hides grid columns 1, 2 and 4 to 14 from the flag set for the current state.
        /// Columns 0 and 3 are not touched here, so their visibility stays as the grid sets it.
        /// </summary>
        void updateAllColumnsVisible()
        {
            // Any state that is not minimized, including normal size, uses the maximized flags.
            if (isMinimized())
            {
                auditDataGrid.dataGridView.Columns[1].Visible = m_minimizedShowDate;
                auditDataGrid.dataGridView.Columns[2].Visible = m_minimizedShowType;
                auditDataGrid.dataGridView.Columns[4].Visible = m_minimizedShowSubtype;
                auditDataGrid.dataGridView.Columns[5].Visible = m_minimizedShowStation;
                auditDataGrid.dataGridView.Columns[6].Visible = m_minimizedShowUser;
                auditDataGrid.dataGridView.Columns[7].Visible = m_minimizedShowArea;
                auditDataGrid.dataGridView.Columns[8].Visible = m_minimizedShowObject;
                auditDataGrid.dataGridView.Columns[9].Visible = m_minimizedShowAtom;
                auditDataGrid.dataGridView.Columns[10].Visible = m_minimizedShowValue;
                auditDataGrid.dataGridView.Columns[11].Visible = m_minimizedShowString;
                auditDataGrid.dataGridView.Columns[12].Visible = m_minimizedShowNote;
                auditDataGrid.dataGridView.Columns[13].Visible = m_minimizedShowComments;
                auditDataGrid.dataGridView.Columns[14].Visible = m_minimizedShowApprovedBy;
            }
            else
            {
                auditDataGrid.dataGridView.Columns[1].Visible = m_maximizedShowDate;
                auditDataGrid.dataGridView.Columns[2].Visible = m_maximizedShowType;
                auditDataGrid.dataGridView.Columns[4].Visible = m_maximizedShowSubtype;
                auditDataGrid.dataGridView.Columns[5].Visible = m_maximizedShowStation;
                auditDataGrid.dataGridView.Columns[6].Visible = m_maximizedShowUser;
                auditDataGrid.dataGridView.Columns[7].Visible = m_maximizedShowArea;
                auditDataGrid.dataGridView.Columns[8].Visible = m_maximizedShowObject;
                auditDataGrid.dataGridView.Columns[9].Visible = m_maximizedShowAtom;
                auditDataGrid.dataGridView.Columns[10].Visible = m_maximizedShowValue;
                auditDataGrid.dataGridView.Columns[11].Visible = m_maximizedShowString;
                auditDataGrid.dataGridView.Columns[12].Visible = m_maximizedShowNote;
                auditDataGrid.dataGridView.Columns[13].Visible = m_maximizedShowComments;
                auditDataGrid.dataGridView.Columns[14].Visible = m_maximizedShowApprovedBy;
            }

            // Sorting is redone after each visibility change, because the first visible column can
            // differ. For example, hiding the date column makes the next visible column the
            // descending sort key.
            auditDataGrid.sortByFirstVisibleColumn(SortOrder.Descending);
        }

        /// <summary>
        /// Both view combo boxes are rebuilt the same way. The localized none entry is always item
        /// 0, followed by the views from the filter file. cultureManager_UICultureChanged relies on
        /// that index 0.
        /// </summary>
        void populateFilterControls()
        {
            MainForm.app.comboAuditInitialView_DontTranslate.Items.Clear();
            MainForm.app.comboAuditInitialView_DontTranslate.Items.Add(IGSS.Properties.Resources.IDS_AUDIT_VIEW_NONE);
            m_filterFile.populateToCombobox(MainForm.app.comboAuditInitialView_DontTranslate, m_activeFilter, false);

            // viewCombo is the in-widget selector used outside edit mode. The ribbon combo box
            // above sets the saved default view.
            viewCombo.Items.Clear();
            viewCombo.Items.Add(IGSS.Properties.Resources.IDS_AUDIT_VIEW_NONE);
            m_filterFile.populateToCombobox(viewCombo, m_activeFilter, false);
        }

        /// <summary>
        /// Ties the align check box to the ribbon's default-view selection. Alignment can only be
        /// switched off when a real view is chosen.
        /// </summary>
        void updateFilterControls()
        {
            // set enabled baesd on if none is selected
            String selection = MainForm.app.comboAuditInitialView_DontTranslate.SelectedItem as String;
            // An empty string or the localized none entry counts as no selection. The as cast
            // gives null for a non-string item, and null differs from both, so it counts as a
            // selection.
            bool hasSelection = (selection != "") && (selection != IGSS.Properties.Resources.IDS_AUDIT_VIEW_NONE);
            // With no view chosen, alignment is forced on in both the field and the ribbon check
            // box, so a none view always follows the dashboard period.
            if (!hasSelection)
            {
                m_alignWithPeriod = true;
                MainForm.app.checkAuditViewAlign.Checked = true;
            }
            // Disabling the check box keeps the forced value from being cleared while no view is
            // chosen.
            MainForm.app.checkAuditViewAlign.Enabled = hasSelection;
        }

        /// <summary>
        /// Works out which top-panel controls show. Does nothing when the audit trail is disabled,
        /// so the Load handler's hidden panels stay hidden.
        /// </summary>
        void updateUserControls()
        {
            if (ShouldUseAuditTrail())
            {
                // The note button and view controls are usable only outside edit mode, so
                // designing the widget cannot add notes or switch views.
                addButton.Enabled = !m_editMode;
                viewLabel.Enabled = !m_editMode;
                viewCombo.Enabled = !m_editMode;
                bool hideMainPanel;
                // hideMainPanel ends up true when topPanel is to be shown. For example, with
                // m_canMaximizedOnly set and the widget minimized it is false and the top panel
                // hides. Maximized with only m_canAddNote set, it is true.
                if (m_canMaximizedOnly && !isMaximized())
                {
                    hideMainPanel = false;
                }
                else
                {
                    // With neither user control allowed there is nothing to show, so the top panel
                    // is hidden even when maximized.
                    hideMainPanel = m_canAddNote || m_canChangeView;
                }
                // The two halves are shown or hidden on their own, so one can stay visible while
                // the other is hidden.
                topLeftPanel.Visible = m_canAddNote;
                topRightPanel.Visible = m_canChangeView;
                topPanel.Visible = hideMainPanel;

            }
        }

        /// <summary>
        /// A change to the ribbon default-view combo box saves the new default and, when it differs
        /// from what is shown, switches the widget to that view at once.
        /// </summary>
        private void comboAuditInitialView_SelectedIndexChanged(object sender, EventArgs e)
        {
            String selection = MainForm.app.comboAuditInitialView_DontTranslate.SelectedItem as String;

            // The dirty mark is set only when the value really changes, so re-selecting the same
            // item does not mark the dashboard as modified.
            if (selection != m_defaultFilter)
            {
                m_defaultFilter = selection;
                setDirty();
            }

            // Skips the reload when the chosen view is already the active one, for example when
            // setupRibbon selects the active filter's name.
            if (selection != m_activeFilter.m_filterName)
            {
                // Keeps viewCombo showing the same view. Its own handler ignores the change,
                // because the ribbon is only offered in edit mode.
                viewCombo.SelectedItem = selection;

                // then refresh
                updateFilterControls();
                // Alignment is settled by updateFilterControls before the view is loaded, so a
                // none selection loads with alignment forced on.
                setFilterByName(selection, true);
            }
        }

        /// <summary>
        /// Toggling alignment reloads the view currently chosen in the ribbon combo box, so the
        /// grid switches between the dashboard period and the view's own period at once.
        /// </summary>
        private void checkAuditViewAlign_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_alignWithPeriod = MainForm.app.checkAuditViewAlign.Checked;

            setDirty();

            // then refresh
            String selection = MainForm.app.comboAuditInitialView_DontTranslate.SelectedItem as String;
            // The view is reloaded by name from the file rather than from m_activeFilter, because
            // the active copy already holds the aligned period from the last refresh.
            setFilterByName(selection, true);
        }

        /// <summary>
        /// Each of the three user-control handlers stores its flag, marks the widget dirty and
        /// re-runs updateUserControls so the top panel updates at once.
        /// </summary>
        private void checkAuditUserAddNote_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_canAddNote = MainForm.app.checkAuditUserAddNote.Checked;

            setDirty();
            updateUserControls();
        }

        private void checkAuditUserChangeView_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_canChangeView = MainForm.app.checkAuditUserChangeView.Checked;

            setDirty();
            updateUserControls();
        }

        private void checkAuditUserOnlyMaximized_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_canMaximizedOnly = MainForm.app.checkAuditUserOnlyMaximized.Checked;

            setDirty();
            updateUserControls();
        }

        /// <summary>
        /// This and each following column handler store one flag, mark the widget dirty and
        /// re-apply every column flag for the current state. A minimized flag changed while
        /// maximized is stored but has no visible effect until the widget is minimized.
        /// </summary>
        private void checkAuditMinimizedDate_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowDate = MainForm.app.checkAuditMinimizedDate.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedType_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowType = MainForm.app.checkAuditMinimizedType.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedSubtype_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowSubtype = MainForm.app.checkAuditMinimizedSubtype.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedStation_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowStation = MainForm.app.checkAuditMinimizedStation.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedUser_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowUser = MainForm.app.checkAuditMinimizedUser.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedArea_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowArea = MainForm.app.checkAuditMinimizedArea.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedObject_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowObject = MainForm.app.checkAuditMinimizedObject.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedAtom_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowAtom = MainForm.app.checkAuditMinimizedAtom.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedValue_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowValue = MainForm.app.checkAuditMinimizedValue.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedString_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowString = MainForm.app.checkAuditMinimizedString.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedNote_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowNote = MainForm.app.checkAuditMinimizedNote.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedComments_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowComments = MainForm.app.checkAuditMinimizedComments.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMinimizedApprovedBy_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_minimizedShowApprovedBy = MainForm.app.checkAuditMinimizedApprovedBy.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        /// <summary>
        /// The maximized column handlers work like the minimized ones and take effect at once when
        /// the widget is not minimized.
        /// </summary>
        private void checkAuditMaximizedDate_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowDate = MainForm.app.checkAuditMaximizedDate.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedType_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowType = MainForm.app.checkAuditMaximizedType.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedSubtype_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowSubtype = MainForm.app.checkAuditMaximizedSubtype.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedStation_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowStation = MainForm.app.checkAuditMaximizedStation.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedUser_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowUser = MainForm.app.checkAuditMaximizedUser.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedArea_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowArea = MainForm.app.checkAuditMaximizedArea.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedObject_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowObject = MainForm.app.checkAuditMaximizedObject.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedAtom_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowAtom = MainForm.app.checkAuditMaximizedAtom.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedValue_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowValue = MainForm.app.checkAuditMaximizedValue.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedString_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowString = MainForm.app.checkAuditMaximizedString.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedNote_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowNote = MainForm.app.checkAuditMaximizedNote.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedComments_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowComments = MainForm.app.checkAuditMaximizedComments.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        private void checkAuditMaximizedApprovedBy_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            m_maximizedShowApprovedBy = MainForm.app.checkAuditMaximizedApprovedBy.Checked;

            setDirty();
            updateAllColumnsVisible();
        }

        /// <summary>
        /// The grid is hidden and the text box takes its place in bottomPanel showing the reason.
        /// The grid's data is left as it was.
        /// </summary>
        private void reportError(string exceptionText)
        {
            auditDataGrid.Visible = false;
            textException.Text = exceptionText;
        }

        /// <summary>
        /// Reverses reportError: the grid reappears and the reason text is emptied.
        /// </summary>
        private void clearError()
        {
            auditDataGrid.Visible = true;
            textException.Text = "";
        }

        /// <summary>
        /// Asks the user to log in and enter a note, which the grid adds to the audit trail. A
        /// failure replaces the grid with the reason text, and success restores the grid.
        /// </summary>
        void addButton_Click(object sender, EventArgs e)
        {
            if (ShouldUseAuditTrail())
            {
                string failureReason = "";

                bool ok = auditDataGrid.promptUserLoginQueryAndAddUserNote(MainForm.app, MainForm.app.m_com, MainForm.app.m_sc, "Dashboard", ref failureReason);
                if (!ok)
                {
                    reportError(failureReason);
                }
                else
                {
                    clearError();
                }
            }
        }

        /// <summary>
        /// The in-widget view selector. Outside edit mode, picking a different view loads it and
        /// refreshes the grid. In edit mode the change is ignored, because the ribbon combo box
        /// drives the view then.
        /// </summary>
        private void viewCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_editMode)
            {
                String selection = viewCombo.SelectedItem as String;

                // Selecting the view already active, as happens when the list is refilled, does
                // not reload it.
                if (selection != m_activeFilter.m_filterName)
                {
                    setFilterByName(selection, true);
                }
            }
        }

        /// <summary>
        /// Replaces the filter file and refills both combo boxes and the align check box state. The
        /// active filter is left as it was, even if its view has changed in the new file.
        /// </summary>
        public void handleFilterFileChanged(AuditTrailFilterFile newFile)
        {
            m_filterFile = newFile;

            populateFilterControls();
            updateFilterControls();
        }

        /// <summary>
        /// Reads the local copy into a new object and passes it on only if it parsed and differs
        /// from the file in use. Otherwise the current file is kept.
        /// </summary>
        private void filterFileChanged()
        {
            AuditTrailFilterFile filterFile = new AuditTrailFilterFile(m_fileName);
            if (filterFile.loadFromFile() && !(filterFile.isEqual(m_filterFile)))
            {
                // Control.Invoke runs handleFilterFileChanged on the thread that owns the widget
                // when this is called from another thread. Invoke waits for it to finish before
                // returning.
                if (this.InvokeRequired)
                {
                    this.Invoke(new invokeFilterFileChanged(handleFilterFileChanged), filterFile);
                }
                else
                {
                    handleFilterFileChanged(filterFile);
                }
            }
        }
        /// <summary>
        /// On each tick the write time of the server's filter file is compared with the local
        /// copy's. Only a newer server copy is downloaded and reloaded.
        /// </summary>
        private void timerPollFile_Tick(object sender, EventArgs e)
        {
            try
            {
                CGetGenFileData.FILEINFO fileInfo = null;
                // The data source is disposed as soon as the file info has been read, before any
                // download starts.
                using (CGetGenFileData cgen = m_conf.getGenFileDataSource())
                {
                    // A null result means there is no file info, and the tick does nothing.
                    fileInfo = cgen.getGenFileInfo("AuditTrail.FILTERS");
                }

                if (fileInfo != null)
                {
                    String tempFile = System.IO.Path.Combine(AuditTrailFilterFile.getFilterTempPath(), "AuditTrail.FILTERS");
                    // For a missing local file this returns the earliest file time, so any server
                    // time is newer and the file is downloaded.
                    DateTime localWriteTime = System.IO.File.GetLastWriteTimeUtc(tempFile);
                    // Example: a server write at 10:05 UTC against a local copy from 10:00 UTC
                    // triggers a download. Equal or older server times do nothing.
                    if (fileInfo.latestWriteTime > localWriteTime)
                    {
                        int failureCode;
                        // filterFileChanged runs only after a successful download, so a failed
                        // download never replaces the filters in use.
                        if (m_filterFile.getFilterFileFromDataServer(m_conf, m_dbg, out failureCode))
                        {
                            filterFileChanged();
                        }
                    }
                }
            }
            catch
            {
                //don't do anything - file hasn't been loaded yet
            }
        }


        /// <summary>
        /// After a UI language change, the none entry at index 0 of the ribbon combo box is
        /// replaced with the newly translated text. The selected index is saved first and restored
        /// afterwards, because removing the item changes the selection.
        /// </summary>
        private void cultureManager_UICultureChanged(System.Globalization.CultureInfo newCulture)
        {
            // update the combobox.
            // keep the same selection

            String text = IGSS.Properties.Resources.IDS_AUDIT_VIEW_NONE;
            // The index is captured before RemoveAt, because removing item 0 moves or clears the
            // selection.
            int index = MainForm.app.comboAuditInitialView_DontTranslate.SelectedIndex;
            MainForm.app.comboAuditInitialView_DontTranslate.Items.RemoveAt(0);
            MainForm.app.comboAuditInitialView_DontTranslate.Items.Insert(0, text);
            // Restoring by index works because the rest of the list keeps its order. If nothing
            // was selected, the saved index is -1, which leaves nothing selected.
            MainForm.app.comboAuditInitialView_DontTranslate.SelectedIndex = index;
        }

        /// <summary>
        /// The audit trail is used only when both profile settings allow it. Each call reads them
        /// afresh, so a change shows up on the next refresh without reloading the widget.
        /// </summary>
        bool ShouldUseAuditTrail()
        {
            // An AuditTrail value of 0, or a missing value, which defaults to 0, turns the feature
            // off.
            if (reg.myGetPrivateProfileInt("Accctrl", "AuditTrail", 0, reg.ACTRL_AUDITTRAIL_DEST) == 0)
            {
                return false;
            }
            // An empty or missing connect string also turns it off, since the grid would have
            // nothing to connect to.
            if (reg.myGetPrivateProfileString("ENVIRONMENT", "SqlServerAuditConnectString", "", reg.AUDITTRAIL_CONNECTSTRING_DEST) == "")
            {
                return false;
            }
            return true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the culture manager and the poll timer, so disposing it disposes
            // them as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetAuditTrail));
            this.auditDataGrid = new IGSS.AuditTrailDataGrid();
            this.clientPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.textException = new System.Windows.Forms.TextBox();
            this.topPanel = new System.Windows.Forms.Panel();
            this.topRightPanel = new System.Windows.Forms.Panel();
            this.viewLabel = new System.Windows.Forms.Label();
            this.viewCombo = new System.Windows.Forms.ComboBox();
            this.topLeftPanel = new System.Windows.Forms.Panel();
            this.addButton = new System.Windows.Forms.Button();
            this.noAuditTrailLabel = new DevComponents.DotNetBar.LabelX();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.timerPollFile = new System.Windows.Forms.Timer(this.components);
            this.clientPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.topRightPanel.SuspendLayout();
            this.topLeftPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // auditDataGrid
            // 
            resources.ApplyResources(this.auditDataGrid, "auditDataGrid");
            this.auditDataGrid.Name = "auditDataGrid";
            // 
            // clientPanel
            // 
            this.clientPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.clientPanel.Controls.Add(this.bottomPanel);
            this.clientPanel.Controls.Add(this.topPanel);
            this.clientPanel.Controls.Add(this.noAuditTrailLabel);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.auditDataGrid);
            this.bottomPanel.Controls.Add(this.textException);
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Name = "bottomPanel";
            // 
            // textException
            // 
            resources.ApplyResources(this.textException, "textException");
            this.textException.Name = "textException";
            this.textException.ReadOnly = true;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.topRightPanel);
            this.topPanel.Controls.Add(this.topLeftPanel);
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.Name = "topPanel";
            // 
            // topRightPanel
            // 
            this.topRightPanel.Controls.Add(this.viewLabel);
            this.topRightPanel.Controls.Add(this.viewCombo);
            resources.ApplyResources(this.topRightPanel, "topRightPanel");
            this.topRightPanel.Name = "topRightPanel";
            // 
            // viewLabel
            // 
            resources.ApplyResources(this.viewLabel, "viewLabel");
            this.viewLabel.Name = "viewLabel";
            // 
            // viewCombo
            // 
            resources.ApplyResources(this.viewCombo, "viewCombo");
            this.viewCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.viewCombo.FormattingEnabled = true;
            this.viewCombo.Name = "viewCombo";
            this.viewCombo.SelectedIndexChanged += new System.EventHandler(this.viewCombo_SelectedIndexChanged);
            // 
            // topLeftPanel
            // 
            this.topLeftPanel.Controls.Add(this.addButton);
            resources.ApplyResources(this.topLeftPanel, "topLeftPanel");
            this.topLeftPanel.Name = "topLeftPanel";
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // noAuditTrailLabel
            // 
            this.noAuditTrailLabel.BackgroundStyle.Class = "";
            this.noAuditTrailLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.noAuditTrailLabel, "noAuditTrailLabel");
            this.noAuditTrailLabel.Name = "noAuditTrailLabel";
            this.noAuditTrailLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            this.noAuditTrailLabel.UseMnemonic = false;
            this.noAuditTrailLabel.WordWrap = true;
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new IGSS.CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // timerPollFile
            // 
            this.timerPollFile.Tick += new System.EventHandler(this.timerPollFile_Tick);
            // 
            // WidgetAuditTrail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.clientPanel);
            this.Name = "WidgetAuditTrail";
            this.Load += new System.EventHandler(this.WidgetAuditTrail_Load);
            this.Controls.SetChildIndex(this.clientPanel, 0);
            this.clientPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.topRightPanel.ResumeLayout(false);
            this.topRightPanel.PerformLayout();
            this.topLeftPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
