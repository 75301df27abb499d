/*
 * Hosts a dashboard's WidgetBase controls and keeps them in step with one shared time period and
 * the main form's ribbon. Ribbon buttons and period pickers on MainForm.app are wired to this
 * container by setupRibbon, and each edit goes through DashPeriod, back into the pickers via
 * updatePeriodControls, and out to every widget via refresh and refreshTime. Two timers drive
 * refreshes: a one-shot start timer, then a self-rearming one-second timer. Selection, edit mode,
 * auto-update, time zone and maximize state are pushed from here to each child widget. The
 * container and its widgets are saved and restored through ISerializable under fixed key names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using DevComponents.DotNetBar;

using IGSS;

namespace DashBoard
{
    [Serializable]
    public class WidgetContainer : UserControl, ISerializable
    {
        /// <summary>
        /// Grid step in pixels used by alignPointToGrid.
        /// </summary>
        private const int GRIDSIZE = 5;
        /// <summary>
        /// Each auto-placed widget is put this far right of the previous one; NEWWIDGETOFFSETY does
        /// the same downward, so new widgets cascade diagonally.
        /// </summary>
        private const int NEWWIDGETOFFSETX = 10;
        private const int NEWWIDGETOFFSETY = 10;
        /// <summary>
        /// Default size given to auto-placed widgets; addWidget also uses it to decide when the
        /// cascade no longer fits and must restart at the origin.
        /// </summary>
        private const int NEWWIDGETSIZEX = 250;
        private const int NEWWIDGETSIZEY = 200;

        // Instance variables
        public event EventHandler<selChgEventArg> selectionChanged;
        /// <summary>
        /// Raised by setDirty on every call, whether the flag changes or not.
        /// </summary>
        public event EventHandler<EventArgs> dirtyChanged;
        /// <summary>
        /// These initializers read MainForm.app, so the main form must exist before any
        /// WidgetContainer is constructed, by either constructor.
        /// </summary>
        private dbglog m_dbg = MainForm.app.m_dbg; 
        private DashConfig m_conf = MainForm.app.m_conf;
        private bool m_editMode = false;
        private bool m_autoUpdate = true;
        private bool m_dirty = false;
        /// <summary>
        /// Only saved and restored here; nothing in this class acts on it.
        /// </summary>
        private bool m_autoStart;
        /// <summary>
        /// Position for the next auto-placed widget; addWidget advances it and wraps it back to
        /// (0,0).
        /// </summary>
        private Point m_posNewWidget = new Point(0, 0);
		/// <summary>
		/// The widget selected most recently through changeSelection, or null; other widgets may
		/// also carry isSelected.
		/// </summary>
		private WidgetBase m_selectedWidget = null;
		
		// Used to handle comboboxes and such that adjusts themselves and
		// thus raises events (for example SelectedIndexChanged) when we don't
		// want them so
		private int m_ignorePeriodEvents = 0;
		/// <summary>
		/// Single period shared by all widgets in this container; the ribbon pickers show it and
		/// refresh converts it to IGSSTIME bounds.
		/// </summary>
		public DashPeriod m_period = new DashPeriod();

        // Designer components
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Re-arming refresh timer, started only after timerStart has fired once.
        /// </summary>
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.Timer timerStart;
        private CultureManager cultureManager;

        // Constructors
        public WidgetContainer()
        {
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();            
            
            // Setup the period
            MainForm.app.comboDashPeriod_DontTranslate.Enabled = true;
            // Fill and select the shared period combobox first, so its displayed type matches
            // m_period before the other pickers are updated.
            m_period.fillComboboxWithDisplayItems( MainForm.app.comboDashPeriod_DontTranslate );
            m_period.selectDisplayItemInCombobox( MainForm.app.comboDashPeriod_DontTranslate, m_period.periodType );
			// The period bounds are computed here once so updatePeriodControls shows real start
			// and end values.
			m_period.calculatePeriod();
            updatePeriodControls();
        }

		// Constructor, for deserialization
		private WidgetContainer(SerializationInfo info, StreamingContext context)
		{
			// Required for Windows.Forms Class Composition Designer support
			InitializeComponent();            
            
			// Re-read the configuration before the fields below are restored.
			m_conf = MainForm.app.m_conf;

			// Any failure is logged and swallowed, so the container is still created but keeps
			// only what was restored before the exception.
			try
			{
			    // What revision are we?
                int iRevision = info.GetInt32("Revision_container");
                // Only revision 0 is understood; any other value is logged and the container is
                // left with its default period and no widgets.
                if (iRevision == 0)
                {
		            // Need to use these hard coded names since they are hard coded in the serialize too,
		            // or else deserialize will fail
		            m_autoStart = info.GetBoolean("AutoStart");
			        // The period fields are set between beginUpdate and endUpdate so DashPeriod
			        // sees them as one change.
			        m_period.beginUpdate();
		            string sTemp = info.GetString("PeriodType");
			        // The type is stored by enum name, so renaming a PERIODTYPE member makes old
			        // saved dashboards fail here.
			        m_period.periodType = (DashPeriod.PERIODTYPE)Enum.Parse(m_period.periodType.GetType(), sTemp);	
                    // Rebuilt from separate year to second fields, so any sub-second part is not
                    // kept across a save and load.
                    m_period.periodStartUTC = new DateTime(info.GetInt32("StartDate_Y"),
				                    info.GetInt32("StartDate_M"),
				                    info.GetInt32("StartDate_D"),
				                    info.GetInt32("StartDate_H"),
				                    info.GetInt32("StartDate_N"),
				                    info.GetInt32("StartDate_S"));
                    m_period.periodEndUTC = new DateTime(info.GetInt32("EndDate_Y"),
				                    info.GetInt32("EndDate_M"),
				                    info.GetInt32("EndDate_D"),
				                    info.GetInt32("EndDate_H"),
				                    info.GetInt32("EndDate_N"),
				                    info.GetInt32("EndDate_S"));
			        // Stored as raw ticks, so the time span round-trips exactly.
			        m_period.periodTimeSpan = new TimeSpan(info.GetInt64("Periode"));
			        m_period.periodEndNow = info.GetBoolean("EndTimeNow");
			        m_period.showUTC = info.GetBoolean("UTC");
                    m_period.endUpdate();

                    // These can only be done after the endUpdate()
                    MainForm.app.comboDashPeriod_DontTranslate.Enabled = true;
                    // The combobox is refilled after endUpdate so it shows the restored period
                    // type, not the default.
                    m_period.fillComboboxWithDisplayItems( MainForm.app.comboDashPeriod_DontTranslate );
                    m_period.selectDisplayItemInCombobox( MainForm.app.comboDashPeriod_DontTranslate, m_period.periodType );
		
                    updatePeriodControls();
	
			        // Recreate all widgets
		            int iWidgetCount = info.GetInt32("WidgetCount");
			        // Widgets are restored in key order Widget_0 upward. Each addWidget brings the
			        // widget to the front, so the last key restored ends on top. Since
			        // GetObjectData numbers the back-most control 0, the original stacking order
			        // is rebuilt.
			        for (int i = 0; i < iWidgetCount; i++)
			        {
				        // Each widget is deserialized through its own serialization support before
				        // it is attached here.
				        WidgetBase wb = (WidgetBase)info.GetValue(string.Format("Widget_{0}", i), typeof(WidgetBase));
				        // No forced edit mode, no selection and no auto-placement, so the saved
				        // location and size are kept.
				        addWidget(wb, false, false, false);
			        }
			        // Set after all widgets exist so the property setter passes the saved value on
			        // to each of them.
			        autoUpdate = info.GetBoolean("AutoUpdate");
                }
                else
                {
                    // The exception path below never runs for this case; the unknown revision is
                    // only logged.
                    m_dbg.logEvent(SEVERITY.MAJOR_ERROR, 0, "WidgetContainer: Unexpected revision {0}", iRevision);
                }
			}
			catch (Exception ex)
			{
				m_dbg.logException(0, ex, "Failed to deserialise WidgetContainer");	
			}
		}

        // Functions
		public void terminate()
		{
			// Stop refreshing before widgets are torn down, so no tick reaches a terminated
			// widget.
			timerRefresh.Stop();
			
			// Avoid "for each" since we do delete the element
			for (int i = Controls.Count - 1; i >= 0; i--)
			{
				// Controls can hold non-widget controls; only WidgetBase children are terminated
				// and removed.
				WidgetBase wb = Controls[i] as WidgetBase;
				if (null != wb)
				{
					wb.terminate();
					Controls.Remove(wb);
				}
			}

            // Disposes the designer components, which include both timers, before the base
            // control.
            Dispose(true);
		}

		/// <summary>
		/// Key names and value types here must match the deserialization constructor exactly, or
		/// loading fails.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // Counts only WidgetBase children, so the Widget_n keys are numbered without gaps even
            // when other controls are present.
            int iWidgetCount = 0;
            info.AddValue("Revision_container", 0);
            info.AddValue("AutoStart", m_autoStart);
            // The period type is written by enum name, not number, to match Enum.Parse on load.
            string sTemp = Enum.GetName(m_period.periodType.GetType(), m_period.periodType);
            info.AddValue("PeriodType", sTemp);
            // Dates are split into integer parts; milliseconds are dropped.
            info.AddValue("StartDate_Y", m_period.periodStartUTC.Year);
            info.AddValue("StartDate_M", m_period.periodStartUTC.Month);
            info.AddValue("StartDate_D", m_period.periodStartUTC.Day);
            info.AddValue("StartDate_H", m_period.periodStartUTC.Hour);
            info.AddValue("StartDate_N", m_period.periodStartUTC.Minute);
            info.AddValue("StartDate_S", m_period.periodStartUTC.Second);
            info.AddValue("EndDate_Y", m_period.periodEndUTC.Year);
            info.AddValue("EndDate_M", m_period.periodEndUTC.Month);
            info.AddValue("EndDate_D", m_period.periodEndUTC.Day);
            info.AddValue("EndDate_H", m_period.periodEndUTC.Hour);
            info.AddValue("EndDate_N", m_period.periodEndUTC.Minute);
            info.AddValue("EndDate_S", m_period.periodEndUTC.Second);
            info.AddValue("Periode", m_period.periodTimeSpan.Ticks);
            info.AddValue("EndTimeNow", m_period.periodEndNow);
            info.AddValue("AutoUpdate", autoUpdate);
            info.AddValue("UTC", m_period.showUTC);

			// Ask each widget to make a copy of itself
			for (int i = Controls.Count - 1; i >= 0; i--)
			{
				Control ctrl = Controls[i];
				WidgetBase wb = ctrl as WidgetBase;
				if (null != wb)
				{
					// The widget object itself is stored; the formatter serializes it through its
					// own serialization support.
					info.AddValue(string.Format("Widget_{0}", iWidgetCount), wb);
					iWidgetCount++;
				}
			}
			
			// Written after the loop because the count is only known then; load reads it before
			// fetching widgets.
			info.AddValue("WidgetCount", iWidgetCount);

			// Saving clears the dirty flag and raises dirtyChanged.
			setDirty(false);
		}

        /// <summary>
        /// Runs when the control is first loaded: every widget already present is set up against
        /// this container.
        /// </summary>
        private void WidgetContainer_Load(object sender, EventArgs e)
        {
            // Call setup for all WidgetBase
            foreach (Control ctrl in Controls)
            {
                WidgetBase wb = ctrl as WidgetBase;
                if (null != wb)
                {
                    wb.setup(this);
                }
            }

			// Setting up widgets can mark the container dirty, so the flag is cleared afterwards.
			setDirty(false);
            // The first refresh is deferred by half a second rather than done during Load.
            timerStart.Interval = 500; // Avoid the program to become uncontrollable (use the timer once after start)
            timerStart.Start();
        }

        /// <summary>
        /// Subscribes to (true) or unsubscribes from (false) the shared ribbon controls on
        /// MainForm.app, so only the container whose tab is active reacts to them. Calls must
        /// alternate: two true calls in a row would attach each handler twice and run it twice per
        /// event.
        /// </summary>
        public void setupRibbon(bool selected)
        {
			if (null != MainForm.app)
			{
				if (selected)
				{
                    // Ribbon actions: freeze, refresh and delete.
                    MainForm.app.checkFreeze.CheckedChanged += new CheckBoxChangeEventHandler(
                        checkFreeze_CheckedChanged);
                    MainForm.app.butRefresh.Click += new EventHandler(butRefresh_Click);
                    MainForm.app.butDelete.Click += new EventHandler(butDelete_Click);

                    // Period
                    MainForm.app.comboDashPeriod_DontTranslate.SelectedIndexChanged += new EventHandler(comboDashPeriod_SelectedIndexChanged);
                    MainForm.app.checkUTC.CheckedChanged += new CheckBoxChangeEventHandler(checkUTC_CheckedChanged);
                    MainForm.app.dtpStartDate.ValueChanged += new EventHandler(dtpStartDate_ValueChanged);
                    MainForm.app.dtpStartTime.ValueChanged += new EventHandler(dtpStartTime_ValueChanged);
                    MainForm.app.dtpEndDate.ValueChanged += new EventHandler(dtpEndDate_ValueChanged);
                    MainForm.app.dtpEndTime.ValueChanged += new EventHandler(dtpEndTime_ValueChanged);
                    MainForm.app.checkNow.CheckedChanged += new CheckBoxChangeEventHandler(checkNow_CheckedChanged);
                    MainForm.app.timeSpanPicker_DontTranslate.ValueChanged += new EventHandler(timeSpanPicker_ValueChanged);
                    MainForm.app.butResetTimeSpan.Click += new EventHandler(butResetTimeSpan_Click);

                    // Each button creates one widget type and adds it through addWidget.
                    MainForm.app.butMemoWidget.Click += new EventHandler(butMemoWidget_Click);
                    MainForm.app.butLogWidget.Click += new EventHandler(butLogWidget_Click);
					MainForm.app.butRedDataWidget.Click += new EventHandler(butRedDataWidget_Click);
					MainForm.app.butOnlineWidget.Click += new EventHandler(butOnlineWidget_Click);
					MainForm.app.butGraphWidget.Click += new EventHandler(butGraphWidget_Click);
					MainForm.app.butWebBrowserWidget.Click += new EventHandler(butWebBrowserWidget_Click);
					MainForm.app.butAuditTrailWidget.Click += new EventHandler(butAuditTrailWidget_Click);
					MainForm.app.butAlarmTrendWidget.Click += new EventHandler(butAlarmTrendWidget_Click);
                }
				else
				{
                    // Removal with a new delegate works because delegates to the same method on
                    // the same instance compare equal.
                    MainForm.app.checkFreeze.CheckedChanged -= new CheckBoxChangeEventHandler(
                        checkFreeze_CheckedChanged);
                    MainForm.app.butRefresh.Click -= new EventHandler(butRefresh_Click);
                    MainForm.app.butDelete.Click -= new EventHandler(butDelete_Click);

                    // Period
                    MainForm.app.comboDashPeriod_DontTranslate.SelectedIndexChanged -= new EventHandler(comboDashPeriod_SelectedIndexChanged);
                    MainForm.app.checkUTC.CheckedChanged -= new CheckBoxChangeEventHandler(checkUTC_CheckedChanged);
                    MainForm.app.dtpStartDate.ValueChanged -= new EventHandler(dtpStartDate_ValueChanged);
                    MainForm.app.dtpStartTime.ValueChanged -= new EventHandler(dtpStartTime_ValueChanged);
                    MainForm.app.dtpEndDate.ValueChanged -= new EventHandler(dtpEndDate_ValueChanged);
                    MainForm.app.dtpEndTime.ValueChanged -= new EventHandler(dtpEndTime_ValueChanged);
                    MainForm.app.checkNow.CheckedChanged -= new CheckBoxChangeEventHandler(checkNow_CheckedChanged);
                    MainForm.app.timeSpanPicker_DontTranslate.ValueChanged -= new EventHandler(timeSpanPicker_ValueChanged);
                    MainForm.app.butResetTimeSpan.Click -= new EventHandler(butResetTimeSpan_Click);

                    MainForm.app.butMemoWidget.Click -= new EventHandler(butMemoWidget_Click);
                    MainForm.app.butLogWidget.Click -= new EventHandler(butLogWidget_Click);
					MainForm.app.butGraphWidget.Click -= new EventHandler(butGraphWidget_Click);
					MainForm.app.butWebBrowserWidget.Click -= new EventHandler(butWebBrowserWidget_Click);
					MainForm.app.butRedDataWidget.Click -= new EventHandler(butRedDataWidget_Click);
					MainForm.app.butOnlineWidget.Click -= new EventHandler(butOnlineWidget_Click);
					MainForm.app.butAuditTrailWidget.Click -= new EventHandler(butAuditTrailWidget_Click);
					MainForm.app.butAlarmTrendWidget.Click -= new EventHandler(butAlarmTrendWidget_Click);
				}
			}
        }

        /// <summary>
        /// Deletes every selected widget after a confirmation dialog.
        /// </summary>
        private void butDelete_Click(object sender, EventArgs e)
        {
            deleteSelectedWidget();
        }

        /// <summary>
        /// Each add-widget handler gives the widget a default name, then adds it with edit mode
        /// forced on, selected, and auto-placed in the cascade.
        /// </summary>
        private void butLogWidget_Click(object sender, EventArgs e)
        {
            WidgetLog wb = new WidgetLog();
            wb.Name = "Log widget";
            addWidget(wb, true, true, true);
        }

		private void butRedDataWidget_Click( object sender, EventArgs e )
		{
			WidgetRedData wb = new WidgetRedData();
			wb.Name = "Reduced Data widget";
			addWidget( wb, true, true, true );
		}

        private void butMemoWidget_Click( object sender, EventArgs e )
		{
			WidgetNote wb = new WidgetNote();
			wb.Name = "Note widget";
			addWidget( wb, true, true, true );
		}

        private void butOnlineWidget_Click(object sender, EventArgs e)
        {
            WidgetOnline wb = new WidgetOnline();
            wb.Name = "Online widget";
            addWidget(wb, true, true, true);
        }

        private void butGraphWidget_Click(object sender, EventArgs e)
        {
            WidgetGraph wb = new WidgetGraph();
            wb.Name = "Graph widget";
            addWidget(wb, true, true, true);
        }

        private void butWebBrowserWidget_Click(object sender, EventArgs e)
        {
            WidgetWebBrowser wb = new WidgetWebBrowser();
            wb.Name = "Web browser widget";
            addWidget(wb, true, true, true);
        }

        private void butAuditTrailWidget_Click(object sender, EventArgs e)
        {
        	WidgetAuditTrail wb = new WidgetAuditTrail();
            wb.Name = "Audit Trail widget";
            addWidget(wb, true, true, true);
        }

        private void butAlarmTrendWidget_Click(object sender, EventArgs e)
        {
        	WidgetAlarmTrends wb = new WidgetAlarmTrends();
            wb.Name = "Alarm Trends widget";
            addWidget(wb, true, true, true);
        }

        /// <summary>
        /// Passes the online refresh to every widget.
        /// </summary>
        public void refreshOnline()
        {
            foreach (Control ctrl in Controls)
            {
                WidgetBase wb = ctrl as WidgetBase;
                if (null != wb)
                {
                    wb.refreshOnline();    
                }
            }
        }

        /// <summary>
        /// Copies the period state into the ribbon pickers and sets which of them are enabled.
        /// m_ignorePeriodEvents is raised for the duration so the ValueChanged handlers triggered
        /// by these assignments don't write the values straight back into m_period. The finally
        /// block restores the count even if a setter throws; otherwise all later date, time and
        /// span edits would be ignored.
        /// </summary>
        private void updatePeriodControls()
        {
            m_ignorePeriodEvents++;
            try
            {
                MainForm.app.ribbonViewPeriod.Enabled = true;
                // The displayed values are adjusted for the UTC setting; the stored period stays
                // in UTC.
                DateTime tempStart = m_period.getPeriodStartWithUTCAdjust();
                DateTime tempEnd = m_period.getPeriodEndWithUTCAdjust();
                
                // Start time
                MainForm.app.ribbonViewStartTime.Enabled = m_period.shouldPeriodStartBeEnabled();
                MainForm.app.dtpStartDate.Value = tempStart;
                MainForm.app.dtpStartDate.Enabled = m_period.shouldPeriodStartBeEnabled();
                MainForm.app.dtpStartTime.Value = tempStart;
                MainForm.app.dtpStartTime.Enabled = m_period.shouldPeriodStartBeEnabled();

                // Timespan
                MainForm.app.ribbonViewTimeSpan.Enabled = m_period.shouldPeriodTimeSpanBeEnabled();
                MainForm.app.timeSpanPicker_DontTranslate.Value = m_period.periodTimeSpan;
                MainForm.app.timeSpanPicker_DontTranslate.Enabled = m_period.shouldPeriodTimeSpanBeEnabled();
                MainForm.app.butResetTimeSpan.Enabled = m_period.shouldPeriodTimeSpanBeEnabled();

                // End time
                MainForm.app.ribbonViewEndTime.Enabled = (m_period.shouldPeriodEndBeEnabled() || m_period.shouldPeriodEndNowBeEnabled());
                MainForm.app.dtpEndDate.Value = tempEnd;
                MainForm.app.dtpEndDate.Enabled = m_period.shouldPeriodEndBeEnabled();
                MainForm.app.dtpEndTime.Value = tempEnd;
                MainForm.app.dtpEndTime.Enabled = m_period.shouldPeriodEndBeEnabled();

                MainForm.app.checkNow.Checked = m_period.doesPeriodEndNow();
                MainForm.app.checkNow.Enabled = m_period.shouldPeriodEndNowBeEnabled();

                // UTC checkbox
                MainForm.app.checkUTC.Checked = m_period.showUTC;
            }
            finally
            {
                m_ignorePeriodEvents--;
            }
        }

        /// <summary>
        /// Changing the period type applies it, refreshes the pickers and, unless frozen, refreshes
        /// all widgets. The m_ignorePeriodEvents counter is not checked here; the comparison with
        /// the current type stops a programmatic reselection from looping.
        /// </summary>
        private void comboDashPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            DashPeriod.TypeDisplayItem item = MainForm.app.comboDashPeriod_DontTranslate.SelectedItem as DashPeriod.TypeDisplayItem;
            
            if (null != item && item.periodType != m_period.periodType)
            {
                // DELIMITER is a separator entry in the combobox, not a real period type, so
                // choosing it reselects the current type.
                if (item.periodType == DashPeriod.PERIODTYPE.DELIMITER)
                {
                    // Force it back to what it was
                    m_period.selectDisplayItemInCombobox( MainForm.app.comboDashPeriod_DontTranslate, m_period.periodType );
                }
                else
                {
                    m_period.periodType = item.periodType;
                    setDirty(true);

                    updatePeriodControls();

                    if (autoUpdate)
                    {
                        refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the start time from two pickers: the calendar day from the date picker plus the
        /// time of day from the time picker. Example: date picker at day D 00:00 and time picker at
        /// any day 14:30:00 give day D 14:30:00.
        /// </summary>
        private void getStartDateAndTime()
        {
            // Edits are ignored while the current period type does not use an explicit start.
            if (m_period.shouldPeriodStartBeEnabled())
            {
                DateTime complete = MainForm.app.dtpStartDate.Value.Date +
                   ( MainForm.app.dtpStartTime.Value - MainForm.app.dtpStartTime.Value.Date );

                // Only a start that DashPeriod reports as changed marks the dashboard dirty and
                // triggers a refresh.
                if (m_period.setPeriodStartWithUTCAdjust(complete))
                {
                    setDirty(true);

                    // Re-syncs the pickers, since DashPeriod may adjust other fields when the
                    // start changes.
                    updatePeriodControls();

                    if (autoUpdate)
                    {
                        refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// Both start pickers share one handler path; the counter check skips changes made by
        /// updatePeriodControls.
        /// </summary>
        private void dtpStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (0 == m_ignorePeriodEvents)
            {
                getStartDateAndTime();
            }
        }

        private void dtpStartTime_ValueChanged(object sender, EventArgs e)
        {
            if (0 == m_ignorePeriodEvents)
            {
                getStartDateAndTime();
            }
        }

        /// <summary>
        /// Same as getStartDateAndTime but for the end: day from the end date picker plus time of
        /// day from the end time picker.
        /// </summary>
        private void getEndDateAndTime()
        {
            if (m_period.shouldPeriodEndBeEnabled())
            {
                DateTime complete = MainForm.app.dtpEndDate.Value.Date +
                   (MainForm.app.dtpEndTime.Value - MainForm.app.dtpEndTime.Value.Date);

                // Only a change DashPeriod reports as real leads to dirty, resync and refresh.
                if (m_period.setPeriodEndWithUTCAdjust(complete))
                {
                    setDirty(true);

                    updatePeriodControls();

                    if (autoUpdate)
                    {
                        refresh(true);
                    }
                }
            }
        }

        private void dtpEndDate_ValueChanged(object sender, EventArgs e)
        {
            if (0 == m_ignorePeriodEvents)
            {
                getEndDateAndTime();
            }
        }

        private void dtpEndTime_ValueChanged(object sender, EventArgs e)
        {
            if (0 == m_ignorePeriodEvents)
            {
                getEndDateAndTime();
            }
        }

        /// <summary>
        /// Applies the "end now" checkbox only when the current period type allows it, the change
        /// came from the user, and it differs from the period's state.
        /// </summary>
        private void checkNow_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (0 == m_ignorePeriodEvents &&
                m_period.shouldPeriodEndNowBeEnabled() &&
                MainForm.app.checkNow.Checked != m_period.doesPeriodEndNow())
            {
                m_period.periodEndNow = MainForm.app.checkNow.Checked;

                setDirty(true);

                updatePeriodControls();

                if (autoUpdate)
                {
                    refresh(true);
                }
            }
        }

        /// <summary>
        /// Applies a new time span only when the type uses one and the value differs from the
        /// stored span, so writing the same value back does nothing.
        /// </summary>
        private void timeSpanPicker_ValueChanged(object sender, EventArgs e)
        {
            if (0 == m_ignorePeriodEvents &&
                m_period.shouldPeriodTimeSpanBeEnabled() &&
                MainForm.app.timeSpanPicker_DontTranslate.Value != m_period.periodTimeSpan )
            {
                m_period.periodTimeSpan = MainForm.app.timeSpanPicker_DontTranslate.Value;

                setDirty(true);

                updatePeriodControls();

                if (autoUpdate)
                {
                    refresh(true);
                }
            }
        }

        /// <summary>
        /// Only sets the picker to zero; the period changes through timeSpanPicker_ValueChanged
        /// when the picker reports it.
        /// </summary>
        private void butResetTimeSpan_Click( object sender, EventArgs e )
        {
            if (m_period.shouldPeriodTimeSpanBeEnabled())
            {
                MainForm.app.timeSpanPicker_DontTranslate.Value = new TimeSpan(0);
            }
        }

        /// <summary>
        /// Switches between UTC and local display. The comparison keeps updatePeriodControls, which
        /// writes this checkbox, from re-entering the change.
        /// </summary>
        private void checkUTC_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (m_period.showUTC != MainForm.app.checkUTC.Checked)
            {
                setDirty(true);

                m_period.showUTC = MainForm.app.checkUTC.Checked;
                // Sets the global IGSSTIME display mode before the pickers are redrawn with the
                // adjusted values.
                IGSSTIME.bSetShowUTCTime(m_period.showUTC);
                updatePeriodControls();

                // Each widget adjusts its own time zone; no data refresh is started here.
                foreach (Control ctrl in Controls)
                {
                    WidgetBase wb = ctrl as WidgetBase;
                    if (null != wb)
                    {
                        wb.setupTimeZone(m_period.showUTC);
                    }
                }
            }
        }

        /// <summary>
        /// Freezing turns auto-update off for the container and all widgets. Unfreezing refreshes
        /// first, only if it was frozen, so the widgets catch up at once instead of waiting for the
        /// next timer tick.
        /// </summary>
        private void checkFreeze_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            if (MainForm.app.checkFreeze.Checked)
            {
                autoUpdate = false;
            }
            else
            {
                if (false == autoUpdate)
                {
                    // When going from freeze to non-freeze, refresh
                    refresh(true);
                }

                autoUpdate = true;
            }
            MainForm.app.updateCaption();
            // The auto-update state is part of the saved dashboard, so toggling freeze marks it
            // dirty.
            setDirty(true);
        }

        /// <summary>
        /// Manual refresh always forces an update, even while frozen.
        /// </summary>
        private void butRefresh_Click(object sender, EventArgs e)
        {
            refresh(true);
        }

        public bool dirty
        {
            get
            {
                return m_dirty;
            }
        }

        /// <summary>
        /// Sets the flag and raises dirtyChanged on every call, including when the value is
        /// unchanged.
        /// </summary>
        public void setDirty(bool dirty)
        {
            m_dirty = dirty;
            
            if (null != dirtyChanged)
            {
                dirtyChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Filters widgets by two optional conditions. Since &amp;&amp; binds tighter than ||,
        /// selected=false lets every widget through the first test and selected=true keeps only
        /// selected ones; printable works the same way with supportsPrint. Example: (true, false)
        /// returns all selected widgets, printable or not.
        /// </summary>
        public List<WidgetBase> listWidgets(bool selected, bool printable)
        {
            List<WidgetBase> list = new List<WidgetBase>();
            foreach (Control ctrl in Controls)
            {
                WidgetBase wb = ctrl as WidgetBase;
                if (null != wb)
                {
                    if (wb.isSelected && selected || !selected)
                    {
                        if (wb.supportsPrint && printable || !printable)
                        {
                            list.Add(wb);
                        }
                    }
                }
            }

            return list;
        }
		
        /// <summary>
        /// Forwards the period bounds to each widget in z-order. A cancelExeption from any widget
        /// stops the loop, so the widgets after it are not refreshed, and the progress display
        /// shows the canceled message.
        /// </summary>
        public void refreshTime(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate)
        {
			WidgetBase wb = null;
			try
			{
				foreach (Control ctrl in Controls)
				{
					wb = ctrl as WidgetBase;
					if (null != wb)
					{
						wb.refreshTime(itStart, itEnd, forceUpdate);
					}
				}
			}
			catch (cancelExeption)
			{
				MainForm.app.showProgress(0, 0, IGSS.Properties.Resources.IDS_PGRS_CANCELED,true,false);	
			}
        }


        /// <summary>
        /// Attaches a widget: optional cascade placement, setup, state copied from the container,
        /// topmost placement, dirty flag, then optional edit mode and selection. Example of
        /// placement in a 400-pixel-high container: positions go (0,0), (10,10) and so on; at
        /// (210,210), 210+200 exceeds 400, so the widget is placed at (0,0) instead.
        /// </summary>
        public void addWidget(WidgetBase wb, bool forceEdit, bool makeSelected, bool autoPlace)
        {
			// The tab order follows the order of addition.
			wb.TabIndex = Controls.Count;
			
			if (autoPlace)
			{
				if (m_posNewWidget.X + NEWWIDGETSIZEX > Width || m_posNewWidget.Y + NEWWIDGETSIZEY > Height)
				{
					m_posNewWidget = new Point(0, 0);
				}
				wb.Location = m_posNewWidget;
				wb.Size = new Size(NEWWIDGETSIZEX, NEWWIDGETSIZEY);
				m_posNewWidget = new Point(m_posNewWidget.X + NEWWIDGETOFFSETX, m_posNewWidget.Y + NEWWIDGETOFFSETY);
			}

            // Setup runs before the widget is added to Controls, and edit mode and auto-update are
            // copied so a new widget matches the container's state.
            wb.setup(this);
            wb.editMode = editMode;
            wb.autoUpdate = autoUpdate;

            this.Controls.Add(wb);
            // Newly added widgets always end up on top of the stack.
            wb.BringToFront();

			setDirty(true);
			
			if (forceEdit)
			{
				// Turning edit mode on through the property also puts every other widget into edit
				// mode.
				editMode = true;
				MainForm.app.enableControls();
			}
			
			if (makeSelected)
			{
				// Holding Shift keeps the existing selection visible and makes the new widget the
				// current one without forcing the ribbon tab.
				bool addToSelection = (ModifierKeys & Keys.Shift) != 0;
				changeSelection(wb, !addToSelection, wb);
			}
        }

        public bool doesWidgetHaveFocus(WidgetBase wb)
        {
            bool retVal = FormUtils.doesControlOrChildHaveFocus(wb);
            return retVal;
        }

        /// <summary>
        /// Checks only the first selected widget found in z-order; further selected widgets are not
        /// examined.
        /// </summary>
        public bool doesSelectedWidgetHaveFocus()
        {
            foreach (Control ctrl in Controls)
            {
                WidgetBase wb = ctrl as WidgetBase;
                if (null != wb)
                {
                    if (wb.isSelected)
                    {
                        return doesWidgetHaveFocus(wb);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Selected widgets are collected first and removed afterwards, because removing from
        /// Controls while enumerating it would break the enumeration.
        /// </summary>
        public void deleteSelectedWidget()
        {
            List<WidgetBase> widgetsToBeDeleted = new List<WidgetBase>();
            foreach (Control ctrl in Controls)
            {
                WidgetBase wb = ctrl as WidgetBase;
                if (null != wb)
                {
                    if (wb.isSelected)
                    {
                        widgetsToBeDeleted.Add(wb);
                    }
                }
            }

			// The confirmation dialog is only shown when at least one widget is selected;
			// answering No leaves everything unchanged.
			if (   widgetsToBeDeleted.Count > 0 
				&& DialogResult.Yes == MessageBox.Show(IGSS.Properties.Resources.IDS_WARN_DELWIDGET,
													   IGSS.Properties.Resources.IDS_HEAD_DELWIDGET, 
													   MessageBoxButtons.YesNo, 
													   MessageBoxIcon.Question))
			{
				// Deselect all widget first, so that they will not cause our selection to change 
				changeSelection(null, true, null);
				
				// Now, delete the widgets
				foreach (WidgetBase wb in widgetsToBeDeleted)
				{
					// Each widget is unselected and terminated before removal so it releases its
					// own resources while still attached.
					wb.select(false);
					wb.terminate();
					Controls.Remove(wb);
				}

                // Marked dirty only when widgets were actually deleted.
                setDirty(true);
            }
        }

        /// <summary>
        /// A maximized widget hides every other widget; un-maximizing shows them all again,
        /// including ones that were hidden before.
        /// </summary>
        public void widget_maximizeChanged(WidgetBase sender, bool maximized)
        {
			foreach (Control ctrl in Controls)
			{
				WidgetBase wb = ctrl as WidgetBase;
				if (null != wb && wb != sender)
				{
					// If a widget is maxmimized, hide all others, and restore when un-maximized
					wb.Visible = !maximized;
				}
            }
        }

        /// <summary>
        /// Called by widgets when their own content changes, so the dashboard as a whole becomes
        /// dirty.
        /// </summary>
        public void widget_dirtyChanged()
        {
            setDirty(true);
        }

        /// <summary>
        /// Setting edit mode updates the container flag and passes it on to every current widget;
        /// widgets added later get it in addWidget.
        /// </summary>
        public bool editMode
        {
            get
            {
                return m_editMode;
            }
            
            set
            {
                m_editMode = value;
                foreach (Control ctrl in Controls)
                {
                    WidgetBase wb = ctrl as WidgetBase;
                    if (null != wb)
                    {
                        wb.editMode = value;
                    }
                }
            }
        }

        /// <summary>
        /// Setting auto-update passes the value to every current widget; the timer tick checks only
        /// the container flag.
        /// </summary>
        public bool autoUpdate
        {
            get
            {
                return m_autoUpdate;
            }
            set
            {
                m_autoUpdate = value;
                foreach (Control ctrl in Controls)
                {
                    WidgetBase wb = ctrl as WidgetBase;
                    if (null != wb)
                    {
                        wb.autoUpdate = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first widget in Controls order whose bounds contain the point; since index 0
        /// is the front-most control, overlapping widgets resolve to the topmost one.
        /// </summary>
        private WidgetBase hitTest(Point pt)
        {
            foreach (Control ctrl in Controls)
            {
                WidgetBase wb = ctrl as WidgetBase;
                if (null != wb)
                {
                    Rectangle r = new Rectangle(wb.Location, wb.Size);
                    if (r.Contains(pt))
                    {
                        return wb;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Makes newSelection the only selected widget (null clears all) and returns whether any
        /// select state was set. If a tab of the old widget's ribbons was open and the new widget
        /// shows that same tab, it stays open; otherwise, or when forceRibbon is true, the first
        /// visible tab of the new widget is opened. Reselecting the current widget only brings it
        /// to the front and returns false.
        /// </summary>
        public bool changeSelection(WidgetBase newSelection, bool forceRibbon, Control giveFocus)
        {
            bool changed = false;
            if (null != newSelection && newSelection == m_selectedWidget)
            {
                // It is the same, just bring it to the front
                newSelection.BringToFront();
            }
            else
            {
                // First, find the ribbon that is selected (prior to selection change)
                RibbonTabItem currRibbon = null;
                List<RibbonTabItem> newRibbons = new List<RibbonTabItem>();
                List<RibbonTabItem> oldRibbons = new List<RibbonTabItem>();

				// The open tab of the old widget is found before any select state changes.
				if (null != m_selectedWidget)
				{
					m_selectedWidget.getWidgetRibbons(oldRibbons);
					foreach (RibbonTabItem rti in oldRibbons)
					{
						if (rti.Checked)
						{
							currRibbon = rti;
							break;
						}
					}
				}

                // Unselect all
                foreach (Control ctrl in Controls)
                {
                    // Every widget is unselected, so changed becomes true as soon as any widget
                    // exists, even if none was selected.
                    WidgetBase wb = ctrl as WidgetBase;
                    if (null != wb)
                    {
                        wb.select(false);
                        changed = true;
                    }
                }

                if (null != newSelection)
                {
                    // Select the new one
                    newSelection.getWidgetRibbons(newRibbons);

                    newSelection.select(true);
                    newSelection.BringToFront();
                    changed = true;
                }

                // Stored even when null, so the next call finds no old ribbons to compare.
                m_selectedWidget = newSelection;

                if (changed && null != selectionChanged)
                {
                    // The event argument tells listeners whether a widget is now selected.
                    selectionChanged(this, new selChgEventArg(null != newSelection));
                }

                // An open tab of the old widget overrides the caller's forceRibbon: the tab switch
                // is forced unless the new widget shows that same tab visibly.
                if (null != currRibbon)
                {
                    forceRibbon = true;
                    foreach (RibbonTabItem rti in newRibbons)
                    {
                        if (rti.Visible && rti == currRibbon)
                        {
                            forceRibbon = false;
                            break;
                        }
                    }
                }

                if (forceRibbon && null != newRibbons)
                {
                    foreach (RibbonTabItem rti in newRibbons)
                    {
                        if (rti.Visible)
                        {
                            rti.Select();
                            break;
                        }
                    }
                }
            }

            // Focus is given even when the selection was unchanged.
            if (null != giveFocus)
            {
                giveFocus.Focus();
            }

            return changed;
        }

        /// <summary>
        /// Tests a point against the container's own client area starting at (0,0).
        /// </summary>
        private bool isPointInMe(Point pt)
        {
            Rectangle r = new Rectangle(new Point(0,0), this.Size);
            return r.Contains(pt);
        }

        /// <summary>
        /// Recalculates the period (this can move a relative period forward) and updates the
        /// pickers only when DashPeriod reports a change, then sends the UTC bounds to every
        /// widget. forceUpdate is passed through to refreshTime unchanged.
        /// </summary>
        private void refresh(bool forceUpdate)
        {
			if (m_period.calculatePeriod())
			{
				updatePeriodControls();
			}
			
			IGSSTIME itStart = (IGSSTIME)m_period.periodStartUTC;
			IGSSTIME itEnd = (IGSSTIME)m_period.periodEndUTC;
			
			refreshTime(itStart, itEnd, forceUpdate);
        }

        /// <summary>
        /// One-shot: stops itself, does a forced first refresh, then starts the one-second refresh
        /// timer. Errors are ignored so the periodic refresh still starts.
        /// </summary>
        private void timerStart_Tick(object sender, EventArgs e)
        {
			timerStart.Stop();
			
			try
			{
				refresh(true);
            }
			catch
			{
				// Ignore err
			}
			timerRefresh.Interval = 1000;
			timerRefresh.Start();
		}

		/// <summary>
		/// The timer is stopped during the refresh and restarted afterwards, so a slow refresh
		/// cannot overlap with the next tick. Errors are swallowed so the timer always re-arms.
		/// While frozen, ticks still occur but do nothing.
		/// </summary>
		private void timerRefresh_Tick(object sender, EventArgs e)
		{
			timerRefresh.Stop();
			
			try
			{
				if (autoUpdate)
				{
					refresh(false);
				}
			}
			catch
			{
				// Ignore err
			}
			
			timerRefresh.Start();
		}

        /// <summary>
        /// Returning DisplayRectangle.Location keeps the current scroll offset instead of moving to
        /// the focused control.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            // This is needed, because when scrolling a widget into view, which is currently not in view,
            // the StackPanel will scroll it self so that the widget will be pushed all the way into view.
            // While this normally is not a problem, this causes the Bottom-Right widget to be shown
            // top-left corner, when deserializing.
            // This is because the UserControl receives the focus when loaded, and then uses the ScrollToControl
            // to ensure the active control is in view.
            // This function will stop this from happening, BUT it may give rise to a problem elsewhere, this
            // we have to wait-and-see.
            return DisplayRectangle.Location;
        }

        /// <summary>
        /// Converts a client point into a position in the scrolled content. AutoScrollPosition is
        /// negative when scrolled, so with a scroll of 100 down (Y = -100), client Y 20 becomes
        /// content Y 120.
        /// </summary>
        public Point widgetLocationToContainerLocation(Point thePoint)
		{
			Point retVal = thePoint;
			
			retVal.X = retVal.X - AutoScrollPosition.X;
			retVal.Y = retVal.Y - AutoScrollPosition.Y;
			
			return retVal;
		}

		/// <summary>
		/// Reverse of widgetLocationToContainerLocation: content Y 120 with AutoScrollPosition.Y =
		/// -100 gives client Y 20.
		/// </summary>
		public Point containerLocationToWidgetLocation(Point thePoint)
		{
			Point retVal = thePoint;
			
			retVal.X = retVal.X + AutoScrollPosition.X;
			retVal.Y = retVal.Y + AutoScrollPosition.Y;
			
			return retVal;
		}

        /// <summary>
        /// Child client point to screen, then to this container's client area, then into scrolled
        /// content coordinates.
        /// </summary>
        public Point childPointToContainerPoint(Control theChild, Point childPoint)
        {
            Point retVal = new Point(childPoint.X, childPoint.Y);
            retVal = theChild.PointToScreen(retVal);
            retVal = PointToClient(retVal);
            retVal = widgetLocationToContainerLocation(retVal);
            return retVal;
        }

        /// <summary>
        /// The exact reverse path of childPointToContainerPoint, applied in opposite order.
        /// </summary>
        public Point containerPointToChildPoint(Control theChild, Point containerPoint)
        {
            Point retVal = new Point(containerPoint.X, containerPoint.Y);
            retVal = containerLocationToWidgetLocation(retVal);
            retVal = PointToScreen(retVal);
            retVal = theChild.PointToClient( retVal );
            return retVal;
        }

        /// <summary>
        /// Snaps down to the grid by integer division. Example: (13, 27) becomes (10, 25). Negative
        /// values truncate toward zero, so (-3, 7) becomes (0, 5).
        /// </summary>
        public Point alignPointToGrid(Point thePoint)
		{
			Point retVal = new Point(thePoint.X, thePoint.Y);
			
			int x = (retVal.X / GRIDSIZE) * GRIDSIZE;
			int y = (retVal.Y / GRIDSIZE) * GRIDSIZE;
			
			retVal = new Point(x, y);
			
			return retVal;
		}
		
        /// <summary>
        /// Asks every widget to cancel its current mode and returns true if any did. The loop does
        /// not stop early, so each widget gets the call.
        /// </summary>
        public bool cancelMode()
		{
			bool listenerCanceled = false;
			foreach (Control ctrl in Controls)
			{
				WidgetBase wb = ctrl as WidgetBase;
				if (null != wb && wb.cancelMode())
				{
					listenerCanceled = true;
				}
			}

            return listenerCanceled;
        }

		/// <summary>
		/// A click on empty container space clears the selection without forcing a ribbon change.
		/// </summary>
		private void WidgetContainer_MouseDown(object sender, MouseEventArgs e)
		{
		    // Always deselect all
			changeSelection(null, false, null);
		}

        /// <summary>
        /// The timers and culture manager belong to components, so disposing it stops and releases
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: both timers and the culture manager are created in components, and the
        /// Tick, Load and MouseDown handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetContainer));
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.timerStart = new System.Windows.Forms.Timer(this.components);
            this.cultureManager = new CultureManager(this.components);
            this.SuspendLayout();
            // 
            // timerRefresh
            // 
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // timerStart
            // 
            this.timerStart.Tick += new System.EventHandler(this.timerStart_Tick);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // WidgetContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "WidgetContainer";
            this.Load += new System.EventHandler(this.WidgetContainer_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WidgetContainer_MouseDown);
            this.ResumeLayout(false);
        }
    }
}
