using System;
using System.Collections.Generic;
using System.Data;
using IGSS;
using System.Windows.Forms;
using System.Runtime.Serialization;
using DevComponents.DotNetBar;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Globalization;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;


namespace DashBoard
{
    [Serializable]
    public partial class WidgetAlarmTrends : WidgetBase
    {

        /// <summary>
        /// The integer value of this enum is saved under "ViewMode", so reordering it changes how
        /// stored layouts load. The combo box uses a different order (index 2 is AlarmTop, index 3
        /// is ElementTop), so comboBoxView_SelectedIndexChanged and SetCurrentView map between the
        /// two with explicit if-chains rather than casts.
        /// </summary>
        private enum viewModes { Pie, AlarmsActive, ElementTop, AlarmTop, AlarmDuration,ElementDuration };
        /// <summary>
        /// Saved as an integer under "InitView" and cast directly from the initial-view combo's
        /// SelectedIndex, so its order must match that combo's items. getAlarmCount and
        /// getAlarmDuration also switch on it to decide how narrow their row filter is.
        /// </summary>
        private enum oType {All, Area, Diagram, Element,Alarm };
        /// <summary>
        /// Length of the comparison period. It is the window fetched into m_almAllTable, the
        /// divisor for the per-day averages in updateLabels and the top-list grids, and the span
        /// shown on the pie. The default of two days means 10 comparison alarms average 5 per day.
        /// </summary>
        private TimeSpan m_compareSpan = TimeSpan.FromTicks(TimeSpan.TicksPerDay * 2);
        /// <summary>
        /// Used only when m_compareBeforeOffset is set, to move the comparison window back from the
        /// end time. With an end at T, this 7-day offset and a 2-day span, the comparison covers
        /// T-9 days to T-7 days.
        /// </summary>
        private TimeSpan m_compareSpanOffset = TimeSpan.FromTicks(TimeSpan.TicksPerDay * 7);
        private bool m_lockView = false;
        private bool m_ignoreAreas = false;
        private bool m_hideAlarmList = false;
        private bool m_hideStatistics = false;
        private bool m_hidePie = false;
        private bool m_blinkAlarms = false;
        private bool m_pieSizeByDuration = false;
        private bool m_pieColorByDuration = false;
        private bool m_compareBeforeEndTime = false;
        private bool m_compareBeforeOffset = false;
        private oType m_initialView = oType.All;
        private string m_initialViewName = string.Empty;
        private viewModes m_viewMode = viewModes.Pie;
        private Color m_pieBackgroundColor = Color.White;
        private bool m_useBelowPriorityFilter = false;
        /// <summary>
        /// Priority ceiling used when the below filter is on. filterPriority keeps a row only when
        /// its priority is strictly less than this value, so a priority of exactly 250 is dropped.
        /// </summary>
        private int m_belowPriorityFilter = 250;
        private bool m_useAbovePriorityFilter = false;
        /// <summary>
        /// Priority floor used when the above filter is on. A row is kept only when its priority is
        /// strictly greater than this value, so with the default of 10 a priority-10 alarm is
        /// dropped and a priority-11 alarm is kept.
        /// </summary>
        private int m_abovePriorityFilter = 10;
        private bool m_useBeforeTimeFilter = false;
        /// <summary>
        /// Time-of-day limit for the before filter, which keeps alarms that begin earlier than
        /// this. Only the hour and minute parts are read by filterTime.
        /// </summary>
        private TimeSpan m_beforeTimeFilter = new TimeSpan(7, 0, 0);
        private bool m_useAfterTimeFilter = false;
        /// <summary>
        /// Time-of-day limit for the after filter, which keeps alarms that begin later than this.
        /// With both defaults on (07:00 and 16:00), filterTime keeps alarms starting before 07:00
        /// or after 16:00.
        /// </summary>
        private TimeSpan m_afterTimeFilter = new TimeSpan(16, 0, 0);

        /// <summary>
        /// Set while refreshNow or the active-alarm timer is fetching data. A second refreshNow
        /// skips the fetch while it is set, and the timer tick returns at once.
        /// </summary>
        private bool m_inRequest = false;
        private IGSSTIME m_startTime;
        private IGSSTIME m_endTime;
        /// <summary>
        /// The last range handed to refreshTime. buttonRefresh_Click reuses it with forceUpdate
        /// set, so the Refresh button reloads that same range.
        /// </summary>
        private IGSSTIME m_startTimeRefresh;
        private IGSSTIME m_endTimeRefresh;
        /// <summary>
        /// Alarm rows for the current range after the time and priority filters. Slice counts,
        /// durations and the pie-mode grid are built from it.
        /// </summary>
        private DataTable m_almTable = null;
        /// <summary>
        /// Alarm rows for the comparison period after the same filters. They supply the TotalCount
        /// and StdDuration of each dataItem and the top-alarm and top-element lists.
        /// </summary>
        private DataTable m_almAllTable = null;
        /// <summary>
        /// Currently active alarms. The in-alarm checks scan it, and both refreshNow and the timer
        /// tick replace it.
        /// </summary>
        private DataTable m_activeAlarmTable = null;
        private DataTable m_areaTable = null;
        private DataTable m_diagramTable = null;
        /// <summary>
        /// Minimum age before refreshNowIfNeeded fetches again: 12 minutes (720000 ms) plus a
        /// random number in -1000..999 multiplied by 60. That gives a value between 660000 ms and
        /// 779940 ms, roughly 11 to 13 minutes, picked once per instance.
        /// </summary>
        int m_intervalMSecs = (12 * 60000 + (new Random()).Next(-1000, 1000) * 60);
        /// <summary>
        /// Zero ticks means nothing has been requested yet, and refreshNowIfNeeded treats that as a
        /// reason to fetch at once.
        /// </summary>
        DateTime m_lastRequest = new DateTime(0);
        /// <summary>
        /// Guards the block in refreshNow that replaces the DataTable fields.
        /// </summary>
        Object m_lock = new Object();

        //Navigation Variables
        private string m_currentArea = string.Empty;
        /// <summary>
        /// Navigation context read by the filter builders. An empty string means no restriction on
        /// that column in most of the queries below.
        /// </summary>
        private string m_currentDiagram = string.Empty;
        /// <summary>
        /// The slice most recently passed to NavigateToSliceSelected. refreshTime re-navigates only
        /// when this is set, and the culture handler reuses it to refresh the panels.
        /// </summary>
        private Slice m_currentSlice = null;
        /// <summary>
        /// The level NavigateToSliceSelected builds the next time a slice is chosen. Each branch
        /// sets it to the level one step deeper.
        /// </summary>
        private PieViewModes m_nextView = PieViewModes.AreaView;
        /// <summary>
        /// Cached group lists. getAreas, getTopAlarms and getTopElements return the cached list
        /// when it is non-empty and forceUpdate is false.
        /// </summary>
        List<dataItem> Areas = new List<dataItem>();
        List<dataItem> Diagrams = new List<dataItem>();
        List<dataItem> TopAlarms = new List<dataItem>();
        List<dataItem> TopElements = new List<dataItem>();
        private bool initialViewLoaded = false;
        /// <summary>
        /// Set by refreshNow once the tables are filled. updateGridPanel does nothing until then.
        /// </summary>
        private bool dataLoaded = false;
        /// <summary>
        /// True when the last slice selection redrew the pie. It is false when the view is locked
        /// and the selection was only recorded, and updateLabels and updateGridPanel then describe
        /// the level one step below the pie.
        /// </summary>
        private bool navigatedPie = true;
        /// <summary>
        /// Re-entry guard for the two comparison radio handlers. Each of them sets the other
        /// radios' Checked property, which would raise the other handler.
        /// </summary>
        private bool imChecking = false;
        /// <summary>
        /// Set only around the re-navigation started by a center click. While it is set, the
        /// DiagramView branch of NavigateToSliceSelected returns before the panel updates.
        /// </summary>
        private bool toogleElements = false;
        /// <summary>
        /// Flipped on each center click in diagram view. It decides whether a diagram opens as a
        /// pie of objects or a pie of alarm numbers.
        /// </summary>
        private bool toogleShowElements = false;
        private int panelInfoMinimumWidth = 0;
        /// <summary>
        /// Column widths of the seven-column pie-mode grid, saved before the grid is rebuilt and
        /// restored after, so user resizing survives navigation.
        /// </summary>
        List<int> WidthsPieColumns = new List<int>();

        /// <summary>
        /// Back and forward history of the navigation steps.
        /// </summary>
        private History Navigator = new History();
        /// <summary>
        /// Marker objects placed in a column's DefaultCellStyle.Tag. dataGridAlarms_CellFormatting
        /// compares them by reference to decide whether a cell shows local time, UTC time or a
        /// readable duration.
        /// </summary>
        private object useLocalTimeTag = new object();
        private object useUTCTimeTag = new object();
        private object useDurationTag = new object();

        /// <summary>
        /// One grouped entry: an area, diagram, alarm number or object. AlmCount and Duration come
        /// from the current table, TotalCount and StdDuration from the comparison table, and
        /// AlarmActive from the active alarm table.
        /// </summary>
        public class dataItem
        {
            public string name;
            public string area;
            public string diagram;
            public TimeSpan Duration = TimeSpan.Zero;
            public TimeSpan StdDuration = TimeSpan.Zero;
            public int AlmCount;
            public int TotalCount;
            public bool AlarmActive = false;
        }


        /// <summary>
        /// One history step: the pie level, the selected name, and the area and diagram context
        /// needed to rebuild it.
        /// </summary>
        public class HistoryItem
        {
            public PieViewModes pieViewMode;
            public String Name = string.Empty;
            public String Area = string.Empty;
            public String Diagram = string.Empty;
        }

        /// <summary>
        /// A list with a cursor. BrowsedTo inserts just after the cursor without removing later
        /// entries. From [A,B,C] with the cursor moved back to A, browsing to D gives [A,D,B,C]
        /// with the cursor on D, and Forward then reaches B.
        /// </summary>
        public class History
        {
            List<HistoryItem> items = new List<HistoryItem>();
            int CurrentIndex = -1;

            /// <summary>
            /// Copies the step into a new item, advances the cursor and inserts at the cursor, so
            /// the new step becomes Current().
            /// </summary>
            public void BrowsedTo(PieViewModes Mode, String ObjectName, String CurrentArea, String CurrentDiagram)
            {
                HistoryItem item = new HistoryItem();

                item.Name = ObjectName;
                item.pieViewMode = Mode;
                item.Area = CurrentArea;
                item.Diagram = CurrentDiagram;
                CurrentIndex++;
                items.Insert(CurrentIndex, item);
            }
            /// <summary>
            /// Needs at least one BrowsedTo first. With the cursor at -1 the list indexer throws.
            /// </summary>
            public HistoryItem Current()
            {
                return items[CurrentIndex];
            }
            /// <summary>
            /// Callers check EnableBack first. From index 0 this would move to -1 and throw.
            /// </summary>
            public HistoryItem DoBrowseBack()
            {
                CurrentIndex--;
                return items[CurrentIndex];
            }
            /// <summary>
            /// Callers check EnableForward first. Past the last entry the indexer throws.
            /// </summary>
            public HistoryItem DoBrowseForward()
            {
                CurrentIndex++;
                return items[CurrentIndex];
            }
            /// <summary>
            /// Back is possible only when the cursor is past the first entry.
            /// </summary>
            public bool EnableBack()
            {
                if (CurrentIndex <= 0)
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Forward is possible when there are entries and the cursor is not on the last one.
            /// </summary>
            public bool EnableForward()
            {
                if (items.Count > 0 && CurrentIndex != items.Count - 1)
                {
                    return true;
                }
                return false;
            }
        }




        /// <summary>
        /// Builds a widget with default settings. Setting comboBoxView.SelectedIndex raises
        /// comboBoxView_SelectedIndexChanged, which reaches updateGridPanel, and that method
        /// returns at once because no data is loaded yet. setColorButtonsColors draws onto the main
        /// form's ribbon color picker, so IGSS.MainForm.app must exist before a widget is created.
        /// </summary>
        public WidgetAlarmTrends()
        {
            InitializeComponent();
            // Read right after InitializeComponent, while it still holds the designer value.
            panelInfoMinimumWidth = panelInfo.MinimumSize.Width;
            m_caption = IGSS.Properties.Resources.IDS_CAP_ALARM_TRENDS;
            m_showCaption = true;
            comboBoxView.SelectedIndex = 0;
            pieChart1.NoAlarmsText=IGSS.Properties.Resources.IDS_NO_ALARMS;
            m_viewMode = viewModes.Pie;

            setColorButtonsColors(m_pieBackgroundColor);
            InitViews();
            SetCurrentView();
        }




        /// <summary>
        /// Deserialization constructor. It reads every setting by the same keys GetObjectData
        /// writes, then pushes them into the pie chart and the panels. If the revision is unknown,
        /// only a warning is logged and the field defaults stay in place. If any read throws, the
        /// exception is logged and later fields keep their defaults, and in those failure paths
        /// InitViews and SetCurrentView are not called.
        /// </summary>
        private WidgetAlarmTrends(System.Runtime.Serialization.SerializationInfo info, StreamingContext context):base(info,context)
        {
            InitializeComponent();
            pieChart1.NoAlarmsText = IGSS.Properties.Resources.IDS_NO_ALARMS;
            try
            {
                // Only revision 0 is understood. A new or changed key needs a new revision value
                // here and in GetObjectData.
                int revision = info.GetInt32("Trend Revision");
                //Check Revision
                if (revision == 0)
                {
                    m_compareSpan = TimeSpan.FromTicks(info.GetInt64("CmpSpan"));
                    m_compareSpanOffset = TimeSpan.FromTicks(info.GetInt64("SpanOffset"));
                    m_compareBeforeEndTime = info.GetBoolean("CmpBeforeEndTime");
                    m_compareBeforeOffset = info.GetBoolean("CmpBeforeOffset");
                    m_lockView = info.GetBoolean("LockView");
                    m_pieBackgroundColor = Color.FromArgb(info.GetInt32("PieColor"));
                    m_pieSizeByDuration = info.GetBoolean("PieSizeDuration");
                    m_pieColorByDuration = info.GetBoolean("PieColorDuration");
                    m_hideAlarmList = info.GetBoolean("HideList");
                    m_hideStatistics = info.GetBoolean("HideStats");
                    m_ignoreAreas = info.GetBoolean("IgnoreAreas");
                    m_blinkAlarms = info.GetBoolean("BlinkAlarms");
                    m_initialView = (oType)info.GetInt32("InitView");
                    m_initialViewName = (string)info.GetString("InitViewName");
                    m_viewMode = (viewModes)info.GetInt32("ViewMode");
                    m_useAfterTimeFilter = info.GetBoolean("UseAfterFilter");
                    m_useBeforeTimeFilter = info.GetBoolean("UseBeforeFilter");
                    m_useAbovePriorityFilter = info.GetBoolean("UseHighFilter");
                    m_useBelowPriorityFilter = info.GetBoolean("UseLowFilter");
                    m_abovePriorityFilter = info.GetInt32("HighFilter");
                    m_belowPriorityFilter = info.GetInt32("LowFilter");
                    m_beforeTimeFilter = new TimeSpan(info.GetInt64("BeforeFilterSpan"));
                    m_afterTimeFilter = new TimeSpan(info.GetInt64("AfterFilterSpan"));
                    // Read in its own try because GetBoolean throws when the key is missing. A
                    // stream without "HidePie" then loads with the pie shown instead of aborting
                    // the remaining reads.
                    try
                    {
                        m_hidePie = info.GetBoolean("HidePie");
                    }
                    catch
                    {
                        m_hidePie = false;
                    }
                    
                    // The fields are all set first, so the control updates below and InitViews see
                    // the loaded values together.
                    this.setColorButtonsColors(m_pieBackgroundColor);
                    pieChart1.BackColor = m_pieBackgroundColor;
                    pieChart1.SizeByDuration = m_pieSizeByDuration;
                    pieChart1.ColorByDuration = m_pieColorByDuration;
                    pieChart1.NavigatePie = !m_lockView;
                    InitViews();
                    SetCurrentView();
                    // Starts or stops the active-alarm timer according to the loaded view mode and
                    // blink setting.
                    SetAlarmListTimer();
                }
                else //Revision is not known
                {
                    m_dbg.logEvent(SEVERITY.WARNING, 0, "WidgetAlarmTrends: Unexpected revision {0}", revision);
                }
            }
            catch (System.Exception exception)
            {
                m_dbg.logException(0, exception, "Failed to deserialise WidgetAlarmTrends");
            }
        }

        /// <summary>
        /// Writes every persisted setting. The keys must match the reads in the serialization
        /// constructor, and colors and spans are stored as an ARGB integer and as ticks.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The revision the constructor checks before reading anything else.
            info.AddValue("Trend Revision", 0);
            info.AddValue("CmpSpan", m_compareSpan.Ticks);
            info.AddValue("SpanOffset", m_compareSpanOffset.Ticks);
            info.AddValue("CmpBeforeEndTime", m_compareBeforeEndTime);
            info.AddValue("CmpBeforeOffset", m_compareBeforeOffset);
            info.AddValue("LockView", m_lockView);
            info.AddValue("PieColor", m_pieBackgroundColor.ToArgb());
            info.AddValue("PieSizeDuration", m_pieSizeByDuration);
            info.AddValue("PieColorDuration", m_pieColorByDuration);
            info.AddValue("HideList", m_hideAlarmList);
            info.AddValue("HideStats", m_hideStatistics);
            info.AddValue("HidePie", m_hidePie);
            info.AddValue("IgnoreAreas", m_ignoreAreas);
            info.AddValue("BlinkAlarms", m_blinkAlarms);
            info.AddValue("InitView", (int)m_initialView);
            info.AddValue("InitViewName", m_initialViewName);
            info.AddValue("ViewMode", (int)m_viewMode);
            info.AddValue("UseAfterFilter", m_useAfterTimeFilter);
            info.AddValue("UseBeforeFilter", m_useBeforeTimeFilter);
            info.AddValue("UseHighFilter", m_useAbovePriorityFilter);
            info.AddValue("UseLowFilter", m_useBelowPriorityFilter);
            info.AddValue("HighFilter", m_abovePriorityFilter);
            info.AddValue("LowFilter", m_belowPriorityFilter);
            info.AddValue("BeforeFilterSpan", m_beforeTimeFilter.Ticks);
            info.AddValue("AfterFilterSpan", m_afterTimeFilter.Ticks);
        }

        /// <summary>
        /// Linear scan of the active alarm table for a row with ALMSTATE "3" whose ENAME equals the
        /// name exactly. It returns false on an empty table, and m_activeAlarmTable must already be
        /// loaded.
        /// </summary>
        private bool isObjectInAlarm(string ObjectName)
        {
            if (m_activeAlarmTable.Rows.Count == 0)
            {
                return false;
            }

            foreach (DataRow dr in m_activeAlarmTable.Rows)
            {
                if (dr["ALMSTATE"].ToString() == "3")
                {
                    if (dr["ENAME"].ToString() == ObjectName)
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Same scan as isObjectInAlarm, but matches the AREA column, so an area counts as in alarm
        /// when any of its rows qualifies.
        /// </summary>
        private bool isAreaInAlarm(string AreaName)
        {
            if (m_activeAlarmTable.Rows.Count == 0)
            {
                return false;
            }
            foreach (DataRow dr in m_activeAlarmTable.Rows)
            {
                if (dr["ALMSTATE"].ToString() == "3")
                {
                    if (dr["AREA"].ToString() == AreaName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sums the Duration of every item. For items of 5 and 7 minutes it returns 12 minutes, and
        /// an empty list gives zero.
        /// </summary>
        private TimeSpan getDuration(List<dataItem> list)
        {
            TimeSpan dur = new TimeSpan(0);
            foreach (dataItem item in list)
            {
                dur = dur.Add(item.Duration);
            }

            return dur;

        }
        /// <summary>
        /// Groups the comparison-period rows by alarm number. Each entry counts its rows and adds
        /// up their durations through the string overload of getDuration. Find is a linear search,
        /// so the work grows with rows times distinct alarm numbers.
        /// </summary>
        private List<dataItem> getTopAlarms(bool forceUpdate)
        {
            if (TopAlarms.Count > 0 && !forceUpdate)
            {
                return this.TopAlarms;
            }
            TopAlarms.Clear();
            foreach (DataRow row in m_almAllTable.Rows)
            {
                dataItem item = new dataItem();
                item.name = row["ALMNO"].ToString();
                // The anonymous method captures the current row, so each pass compares against
                // this row's ALMNO.
                dataItem temp = TopAlarms.Find(delegate(dataItem d) { return d.name == row["ALMNO"].ToString(); });
                if (temp == null)
                {
                    item.AlmCount = 1;
                    item.Duration = getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString());
                    this.TopAlarms.Add(item);
                    continue;
                }
                temp.Duration = temp.Duration.Add(getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                temp.AlmCount++;
                continue;
            }
            return this.TopAlarms;
        }

        /// <summary>
        /// Groups the comparison-period rows by element. The stored name comes from column 1 while
        /// matching uses the ENAME column, so rows merge into one entry only when those two are the
        /// same column.
        /// </summary>
        private List<dataItem> getTopElements(bool forceUpdate)
        {
            if (TopElements.Count > 0 && !forceUpdate)
            {
                return this.TopElements;
            }
            TopElements.Clear();
            foreach (DataRow row in m_almAllTable.Rows)
            {
                dataItem item = new dataItem();
                item.name = row[1].ToString();
                dataItem temp = TopElements.Find(delegate(dataItem d) { return d.name == row["ENAME"].ToString(); });
                if (temp == null)
                {
                    item.AlmCount = 1;
                    item.Duration = getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString());
                    this.TopElements.Add(item);
                    continue;
                }
                temp.Duration = temp.Duration.Add(getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                temp.AlmCount++;
                continue;
            }
            return this.TopElements;
        }

        /// <summary>
        /// Builds one entry per row of the area table, named from column 0. An area is kept only if
        /// it has at least one row in the current table, and its comparison figures come from
        /// m_almAllTable.
        /// </summary>
        private List<dataItem> getAreas(bool forceUpdate)
        {
            if (Areas.Count > 0 && !forceUpdate)
            {
                return this.Areas;
            }

            Areas.Clear();

            foreach (DataRow row in m_areaTable.Rows)
            {
                dataItem item = new dataItem();
                item.name = row[0].ToString();
                item.area = row[0].ToString();
                item.AlmCount = getAlarmCount(item.name, oType.Area, m_almTable);
                if (item.AlmCount > 0)
                {
                    item.AlarmActive = isAreaInAlarm(item.name);
                    item.Duration = getAlarmDuration(item.name, oType.Area, m_almTable);
                    item.StdDuration = getAlarmDuration(item.name, oType.Area, m_almAllTable);
                    item.TotalCount = getAlarmCount(item.name, oType.Area, m_almAllTable);
                    this.Areas.Add(item);
                }
            }
            return this.Areas;
        }
        /// <summary>
        /// Lists the distinct diagram names (column 2) of the current alarm rows, limited to one
        /// area when AreaName is given. An empty AreaName leaves the filter empty, and
        /// DataTable.Select then returns all rows. The count and duration queries filter by
        /// m_currentArea rather than AreaName, so callers set m_currentArea to the same area first,
        /// as the AreaView branch of NavigateToSliceSelected does.
        /// </summary>
        private List<dataItem> getDiagrams(String AreaName, bool forceupdate)
        {
            List<dataItem> result = new List<dataItem>();
            List<string> names = new List<string>();
            String qry = string.Empty;
            if (AreaName.Length > 0)
            {
                qry = "AREA = '" + AreaName + "'";
            }
            DataRow[] diagRows = m_diagramTable.Select(qry);
            DataRow[] almRows = m_almTable.Select(qry);
            for (int i = 0; i < almRows.Length; i++)
            {
                if (!names.Contains(almRows[i].ItemArray[2].ToString()))
                {
                    names.Add(almRows[i].ItemArray[2].ToString());
                }
            }

            foreach (string item in names)
            {
                dataItem dt = new dataItem();
                dt.name = item;
                dt.area = AreaName;
                dt.AlmCount = getAlarmCount(dt.name, oType.Diagram, m_almTable);

                if (dt.AlmCount > 0)
                {
                    dt.AlarmActive = isDiagramInAlarm(dt.name);
                    dt.Duration = getAlarmDuration(dt.name, oType.Diagram, m_almTable);
                    dt.StdDuration = getAlarmDuration(dt.name, oType.Diagram, m_almAllTable);
                    dt.TotalCount = getAlarmCount(dt.name, oType.Diagram, m_almAllTable);
                    result.Add(dt);
                }
            }
            return result;

        }

        /// <summary>
        /// Builds a DataTable.Select expression for the level and counts the matching rows. For a
        /// diagram D1 inside area A1 the filter is "AREA = 'A1' AND DIAGRAM = 'D1'". ALMNO is
        /// compared unquoted as a number, and oType.All selects every row. The Diagram, Alarm and
        /// Element cases take their area and diagram from the navigation fields.
        /// </summary>
        private int getAlarmCount(string Name, oType otype, DataTable table)
        {
            string filter = string.Empty;
            switch (otype)
            {
                case oType.All:
                    {
                        filter = "";
                        break;
                    }
                case oType.Area:
                    {
                        filter = "AREA = '" + Name + "'";
                        break;
                    }
                case oType.Diagram:
                    {
                        if (this.m_currentArea.Length > 0)
                        {
                            filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + Name + "'";
                        }
                        else
                        {
                            filter = "DIAGRAM = '" + Name + "'";
                        }
                        break;
                    }
                case oType.Alarm:
                    {
                        filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + this.m_currentDiagram + "' AND ALMNO= " + Name;
                        break;
                    }
                case oType.Element:
                    {
                        filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + this.m_currentDiagram + "' AND ENAME= '" + Name + "'";
                        break;
                    }
            }
            DataRow[] rows = table.Select(filter);
            return rows.Length;
        }

        /// <summary>
        /// A diagram counts as in alarm when any element with a current-period row in it is
        /// currently in alarm. That means one active-table scan for each matching row.
        /// </summary>
        private bool isDiagramInAlarm(String DiagramName)
        {

            string qry = "AREA = '" + m_currentArea + "' AND DIAGRAM = '" + DiagramName + "'";
            if (m_currentArea.Length == 0)
            {
                qry = "DIAGRAM = '" + DiagramName + "'";
            }
            DataRow[] dr = m_almTable.Select(qry);
            foreach (DataRow item in dr)
            {
                if (isObjectInAlarm(item["ENAME"].ToString()))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same filters as getAlarmCount and adds up the durations of the matching rows,
        /// so both figures cover exactly the same set of rows.
        /// </summary>
        private TimeSpan getAlarmDuration(string Name, oType otype, DataTable table)
        {
            TimeSpan ts = new TimeSpan(0);
            string filter = string.Empty;
            switch (otype)
            {
                case oType.All:
                    {
                        filter = "";
                        break;
                    }
                case oType.Area:
                    {
                        filter = "AREA = '" + Name + "'";
                        break;
                    }
                case oType.Diagram:
                    {
                        if (this.m_currentArea.Length > 0)
                        {
                            filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + Name + "'";
                        }
                        else
                        {
                            filter = "DIAGRAM = '" + Name + "'";
                        }
                        break;
                    }
                case oType.Alarm:
                    {
                        filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + this.m_currentDiagram + "' AND ALMNO= " + Name;
                        break;
                    }
                case oType.Element:
                    {
                        filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + this.m_currentDiagram + "' AND ENAME= '" + Name + "'";
                        break;
                    }
            }
            DataRow[] rows = table.Select(filter);
            foreach (DataRow row in rows)
            {
                ts = ts.Add(this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
            }

            return ts;
        }

        /// <summary>
        /// Adds the counts and durations of all items into one slice named by the caption, for use
        /// as the pie's center. Items with counts 3 and 2 give a center count of 5, and an empty
        /// list gives all zeros.
        /// </summary>
        private Slice getTotalSliceFromDataTable(List<dataItem> datalist, String name)
        {
            Slice result = new Slice(name, 0, TimeSpan.FromTicks(0), 0, TimeSpan.FromTicks(0), false);
            foreach (dataItem row in datalist)
            {
                result.count += row.AlmCount;
                result.duration = result.duration.Add(row.Duration);
                result.standardCount += row.TotalCount;
                result.standardDuration = result.standardDuration.Add(row.StdDuration);
            }
            return result;
        }
        /// <summary>
        /// Parses both times with DateTime.Parse under the current culture. An end time in or
        /// before year 2000 is treated as no end, so the duration runs up to DateTime.Now. A start
        /// at 10:00 with an end at 10:45 gives 45 minutes.
        /// </summary>
        private TimeSpan getDuration(string startTime, string endTime)
        {
            TimeSpan dur = TimeSpan.Zero;
            DateTime end = DateTime.Parse(endTime);
            DateTime start = DateTime.Parse(startTime);
            if (end.Year > 2000)
            {
                dur = dur.Add(end - start);
            }
            else
            {
                dur = dur.Add(DateTime.Now - start);
            }
            return dur;
        }

        /// <summary>
        /// Groups the current rows carrying one alarm number by element, then adds
        /// comparison-period rows only to elements already present, so an element with no current
        /// rows is left out. A number that fails to parse becomes 0. The area and diagram are added
        /// to the filter only when both are set.
        /// </summary>
        private List<dataItem> getObjectsWithAlarm(String AlmNo, DataTable table)
        {
            List<dataItem> result = new List<dataItem>();
            int almNo;
            Int32.TryParse(AlmNo, out almNo);
            string filter = string.Empty;
            if (this.m_currentArea.Length > 0 && this.m_currentDiagram.Length > 0)
            {
                filter = "AREA = '" + m_currentArea + "' AND DIAGRAM = '" + m_currentDiagram + "' AND ALMNO = " + almNo;
            }
            else
            {
                filter = "ALMNO = " + almNo;
            }
            DataRow[] dr = table.Select(filter);
            DataRow[] drAll = this.m_almAllTable.Select(filter);

            foreach (DataRow row in dr)
            {
                // A linear search for an entry with this element name. The first row for a name
                // creates the entry and later rows add to it.
                dataItem list = result.Find(delegate(dataItem d) { return d.name == row["ENAME"].ToString(); });
                if (list != null)
                {
                    list.AlmCount++;

                    list.Duration = list.Duration.Add(this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                }
                else
                {
                    dataItem item = new dataItem();
                    item.AlmCount = 1;
                    item.Duration = this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString());
                    item.name = row["ENAME"].ToString();
                    item.AlarmActive = this.isObjectInAlarm(row["ENAME"].ToString());
                    result.Add(item);
                }
            }
            foreach (DataRow row in drAll)
            {
                dataItem list = result.Find(delegate(dataItem d) { return d.name == row["ENAME"].ToString(); });
                if (list != null)
                {
                    list.TotalCount++;
                    list.StdDuration = list.StdDuration.Add(this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                }

            }

            return result;
        }

        /// <summary>
        /// Groups the current rows of one element by alarm number, then adds comparison-period
        /// figures to the numbers already found. AlarmActive reflects whether the element is in
        /// alarm, not the single alarm number.
        /// </summary>
        private List<dataItem> getAlarmsForObject(String ObjName, DataTable table)
        {
            List<dataItem> result = new List<dataItem>();

            string filter = string.Empty;
            if (this.m_currentArea.Length > 0 && this.m_currentDiagram.Length > 0)
            {
                filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + m_currentDiagram + "' AND ENAME = '" + ObjName + "'";
            }
            else
            {
                filter = "ENAME = '" + ObjName + "'";
            }
            DataRow[] dr = table.Select(filter);
            DataRow[] drAll = this.m_almAllTable.Select(filter);
            foreach (DataRow row in dr)
            {
                dataItem list = result.Find(delegate(dataItem d) { return d.name == row["ALMNO"].ToString(); });
                if (list != null)
                {
                    list.AlmCount++;
                    list.Duration = list.Duration.Add(this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                }
                else
                {
                    dataItem item = new dataItem();
                    item.AlmCount = 1;
                    item.Duration = this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString());
                    item.name = row["ALMNO"].ToString();
                    item.AlarmActive = this.isObjectInAlarm(row["ENAME"].ToString());
                    result.Add(item);
                }
            }
            foreach (DataRow row in drAll)
            {
                dataItem list = result.Find(delegate(dataItem d) { return d.name == row["ALMNO"].ToString(); });
                if (list != null)
                {
                    list.TotalCount++;
                    list.StdDuration = list.StdDuration.Add(this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                }
            }
            return result;
        }

        /// <summary>
        /// Groups a diagram's current rows by element, then adds comparison figures to those
        /// elements. The filter includes the area only when m_currentArea is set.
        /// </summary>
        private List<dataItem> getObjectsInDiagram(String Diagram, DataTable table)
        {
            List<dataItem> result = new List<dataItem>();
            string filter;
            if (this.m_currentArea.Length > 0)
            {
                filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + Diagram + "'";

            }
            else
            {
                filter = "DIAGRAM = '" + Diagram + "'";
            }

            DataRow[] dr = table.Select(filter);
            DataRow[] drAll = this.m_almAllTable.Select(filter);

            foreach (DataRow row in dr)
            {
                dataItem list = result.Find(delegate(dataItem d) { return d.name == row["ENAME"].ToString(); });
                if (list != null)
                {
                    list.AlmCount++;
                    list.Duration = list.Duration.Add(getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                }
                else
                {
                    dataItem item = new dataItem();
                    item.AlmCount = 1;
                    item.Duration = getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString());
                    item.name = row["ENAME"].ToString();
                    item.AlarmActive = isObjectInAlarm(row["ENAME"].ToString());
                    result.Add(item);

                }
            }
            foreach (DataRow row in drAll)
            {
                dataItem list = result.Find(delegate(dataItem d) { return d.name == row["ENAME"].ToString(); });
                if (list != null)
                {
                    list.TotalCount++;
                    list.StdDuration = list.StdDuration.Add(getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                }
            }
            return result;
        }
        /// <summary>
        /// Same as getObjectsInDiagram, but groups by alarm number.
        /// </summary>
        private List<dataItem> getAlarmsInDiagram(String Diagram, DataTable table)
        {
            List<dataItem> result = new List<dataItem>();
            string filter;
            if (this.m_currentArea.Length > 0)
            {
                filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + Diagram + "'";

            }
            else
            {
                filter = "DIAGRAM = '" + Diagram + "'";
            }
            DataRow[] dr = table.Select(filter);
            DataRow[] drAll = this.m_almAllTable.Select(filter);
            foreach (DataRow row in dr)
            {
                dataItem list = result.Find(delegate(dataItem d) { return d.name == row["ALMNO"].ToString(); });
                if (list != null)
                {
                    list.AlmCount++;
                    list.Duration = list.Duration.Add(this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                }
                else
                {
                    dataItem item = new dataItem();
                    item.AlmCount = 1;
                    item.Duration = this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString());
                    item.name = row["ALMNO"].ToString();
                    item.AlarmActive = this.isObjectInAlarm(row["ENAME"].ToString());
                    result.Add(item);
                }

            }
            foreach (DataRow row in drAll)
            {
                dataItem list = result.Find(delegate(dataItem d) { return d.name == row["ALMNO"].ToString(); });
                if (list != null)
                {
                    list.TotalCount++;
                    list.StdDuration = list.StdDuration.Add(this.getDuration(row["BEG_TIME"].ToString(), row["END_TIME"].ToString()));
                }


            }
            return result;
        }
        /// <summary>
        /// Looks through the diagram table, where column 0 holds the diagram and column 1 its area,
        /// and returns the area of the first match. It returns an empty string when none matches.
        /// </summary>
        private String getAreaFromDiagram(String DiagramName)
        {
            foreach (DataRow row in m_diagramTable.Rows)
            {
                if (row[0].ToString() == DiagramName)
                {
                    return row[1].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Applies fixed gradient colors to the top, info and grid panels and to the heading label.
        /// </summary>
        private void setTheme()
        {
            panelTop.Style.BackColor1.Color = Color.FromArgb(89, 135, 214); panelTop.Style.BackColor2.Color = Color.FromArgb(209, 223, 240);
            this.labelX1.BackColor = Color.FromArgb(196, 215, 236);
            this.panelInfo.Style.BackColor1.Color = Color.FromArgb(219, 230, 243); this.panelInfo.Style.BackColor2.Color = Color.White;
            this.panelGrid.Style.BackColor1.Color = Color.White; this.panelGrid.Style.BackColor2.Color = Color.FromArgb(89, 135, 214);

        }

        public override void setup(WidgetContainer container)
        {
            base.setup(container);
            this.setTheme();
        }

        /// <summary>
        /// The ribbon controls live on the main form. While this widget is selected its handlers
        /// are attached to them, and on deselection they are removed again. Removing with a new
        /// delegate works because delegates compare equal when target and method match.
        /// </summary>
        internal override void setupRibbon(bool selected)
        {
            base.setupRibbon(selected);
            if (selected == true)
            {
                initControls();
                // Lets the comparison span and offset pickers accept any non-negative span.
                IGSS.MainForm.app.timeSpanTrend_DontTranslate.MaxValue = TimeSpan.MaxValue;
                IGSS.MainForm.app.timeSpanTrend_DontTranslate.MinValue = TimeSpan.Zero;
                IGSS.MainForm.app.timeSpanTrendOffset_DontTranslate.MaxValue = TimeSpan.MaxValue;
                IGSS.MainForm.app.timeSpanTrendOffset_DontTranslate.MinValue = TimeSpan.Zero;
                IGSS.MainForm.app.timeSpanTrend_DontTranslate.ValueChanged += new System.EventHandler(this.timeSpanTrend_ValueChanged);
                IGSS.MainForm.app.timeSpanTrendOffset_DontTranslate.ValueChanged += new System.EventHandler(this.timeSpanTrendOffset_ValueChanged);
                IGSS.MainForm.app.colorPickerTrendPieBack.SelectedColorChanged += new System.EventHandler(this.colorPickerTrendPieBack_SelectedColorChanged);
                IGSS.MainForm.app.comboTrendInitialView_DontTranslate.SelectedIndexChanged += new System.EventHandler(this.comboTrendInitialView_SelectedIndexChanged);
                IGSS.MainForm.app.textTrendInitialView_DontTranslate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textTrendInitialView_KeyUp);
                IGSS.MainForm.app.checkTrendLockView.CheckedChanged += new CheckBoxChangeEventHandler(this.checkTrendLockView_CheckedChanged);
                IGSS.MainForm.app.checkTrendHideList.CheckedChanged += new CheckBoxChangeEventHandler(this.checkTrendHideList_CheckedChanged);
                IGSS.MainForm.app.checkTrendHideStats.CheckedChanged += new CheckBoxChangeEventHandler(this.checkTrendHideStats_CheckedChanged);
                IGSS.MainForm.app.checkTrendHidePie.CheckedChanged += new CheckBoxChangeEventHandler(this.checkTrendHidePie_CheckedChanged);
                IGSS.MainForm.app.checkTrendExcludeAreas.CheckedChanged += new CheckBoxChangeEventHandler(this.checkTrendExcludeAreas_CheckedChanged);
                IGSS.MainForm.app.checkTrendBlinkAlarm.CheckedChanged += new CheckBoxChangeEventHandler(this.checkTrendBlinkAlarm_CheckedChanged);
                IGSS.MainForm.app.radioTrendPieSizeByCount.CheckedChanged += new CheckBoxChangeEventHandler(this.radioTrendPieSizeByCount_CheckedChanged);
                IGSS.MainForm.app.radioTrendPieColorByCount.CheckedChanged += new CheckBoxChangeEventHandler(this.radioTrendPieColorByCount_CheckedChanged);
                // Both the start and end radios use one handler, which reads the state of both.
                IGSS.MainForm.app.radioTrendBeforeTimeStart.CheckedChanged += new CheckBoxChangeEventHandler(this.radioTrendBeforeTime_CheckedChanged);
                IGSS.MainForm.app.radioTrendBeforeEndTime.CheckedChanged += new CheckBoxChangeEventHandler(this.radioTrendBeforeTime_CheckedChanged);
                IGSS.MainForm.app.radioTrendBeforeTimeOffset.CheckedChanged += new CheckBoxChangeEventHandler(this.radioTrendBeforeOffset_CheckedChanged);
                IGSS.MainForm.app.checkTrendFilterAbove.CheckedChanged += new CheckBoxChangeEventHandler(this.checkTrendFilterAbove_CheckedChanged);
                IGSS.MainForm.app.checkTrendFilterBelow.CheckedChanged += new CheckBoxChangeEventHandler(this.checkTrendFilterBelow_CheckedChanged);
                IGSS.MainForm.app.numTrendFilterAbove.ValueChanged += new System.EventHandler(this.numTrendFilterAbove_ValueChanged);
                IGSS.MainForm.app.numTrendFilterBelow.ValueChanged += new System.EventHandler(this.numTrendFilterBelow_ValueChanged);
                IGSS.MainForm.app.timeTrendFilterBefore.ValueChanged += new System.EventHandler(this.timeTrendFilterBefore_ValueChanged);
                IGSS.MainForm.app.timeTrendFilterAfter.ValueChanged += new System.EventHandler(this.timeTrendFilterAfter_ValueChanged);
            }
            else
            {
                IGSS.MainForm.app.timeSpanTrend_DontTranslate.ValueChanged -= new System.EventHandler(this.timeSpanTrend_ValueChanged);
                IGSS.MainForm.app.timeSpanTrendOffset_DontTranslate.ValueChanged -= new System.EventHandler(this.timeSpanTrendOffset_ValueChanged);
                IGSS.MainForm.app.colorPickerTrendPieBack.SelectedColorChanged -= new System.EventHandler(this.colorPickerTrendPieBack_SelectedColorChanged);
                IGSS.MainForm.app.comboTrendInitialView_DontTranslate.SelectedIndexChanged -= new System.EventHandler(this.comboTrendInitialView_SelectedIndexChanged);
                IGSS.MainForm.app.textTrendInitialView_DontTranslate.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.textTrendInitialView_KeyUp);
                IGSS.MainForm.app.checkTrendLockView.CheckedChanged -= new CheckBoxChangeEventHandler(this.checkTrendLockView_CheckedChanged);
                IGSS.MainForm.app.checkTrendHideList.CheckedChanged -= new CheckBoxChangeEventHandler(this.checkTrendHideList_CheckedChanged);
                IGSS.MainForm.app.checkTrendHideStats.CheckedChanged -= new CheckBoxChangeEventHandler(this.checkTrendHideStats_CheckedChanged);
                IGSS.MainForm.app.checkTrendHidePie.CheckedChanged -= new CheckBoxChangeEventHandler(this.checkTrendHidePie_CheckedChanged);
                IGSS.MainForm.app.checkTrendExcludeAreas.CheckedChanged -= new CheckBoxChangeEventHandler(this.checkTrendExcludeAreas_CheckedChanged);
                IGSS.MainForm.app.checkTrendBlinkAlarm.CheckedChanged -= new CheckBoxChangeEventHandler(this.checkTrendBlinkAlarm_CheckedChanged);
                IGSS.MainForm.app.radioTrendPieSizeByCount.CheckedChanged -= new CheckBoxChangeEventHandler(this.radioTrendPieSizeByCount_CheckedChanged);
                IGSS.MainForm.app.radioTrendPieColorByCount.CheckedChanged -= new CheckBoxChangeEventHandler(this.radioTrendPieColorByCount_CheckedChanged);
                IGSS.MainForm.app.radioTrendBeforeTimeStart.CheckedChanged -= new CheckBoxChangeEventHandler(this.radioTrendBeforeTime_CheckedChanged);
                IGSS.MainForm.app.radioTrendBeforeEndTime.CheckedChanged -= new CheckBoxChangeEventHandler(this.radioTrendBeforeTime_CheckedChanged);
                IGSS.MainForm.app.radioTrendBeforeTimeOffset.CheckedChanged -= new CheckBoxChangeEventHandler(this.radioTrendBeforeOffset_CheckedChanged);
                IGSS.MainForm.app.checkTrendFilterAbove.CheckedChanged -= new CheckBoxChangeEventHandler(this.checkTrendFilterAbove_CheckedChanged);
                IGSS.MainForm.app.checkTrendFilterBelow.CheckedChanged -= new CheckBoxChangeEventHandler(this.checkTrendFilterBelow_CheckedChanged);
                IGSS.MainForm.app.numTrendFilterAbove.ValueChanged -= new System.EventHandler(this.numTrendFilterAbove_ValueChanged);
                IGSS.MainForm.app.numTrendFilterBelow.ValueChanged -= new System.EventHandler(this.numTrendFilterBelow_ValueChanged);
                IGSS.MainForm.app.timeTrendFilterBefore.ValueChanged -= new System.EventHandler(this.timeTrendFilterBefore_ValueChanged);
                IGSS.MainForm.app.timeTrendFilterAfter.ValueChanged -= new System.EventHandler(this.timeTrendFilterAfter_ValueChanged);

            }
        }

        /// <summary>
        /// Re-runs the view-mode handler to rebuild the grid, so the time columns get the local or
        /// UTC formatting tag again.
        /// </summary>
        public override void setupTimeZone(bool utc)
        {
            comboBoxView_SelectedIndexChanged(null, null);//Whatever is in the selection
        }

        /// <summary>
        /// In edit mode this shows the trend ribbon tab only while the widget is selected, and on
        /// selection copies every stored setting into the ribbon controls.
        /// </summary>
        public override void select(bool sel)
        {
            base.select(sel);
            if (m_editMode)
            {
                if (IGSS.MainForm.app.ribbonTabAlarmTrend != null)
                {
                    IGSS.MainForm.app.ribbonTabAlarmTrend.Visible = sel;
                }
                if (sel)
                {

                    IGSS.MainForm.app.checkTrendLockView.Checked = m_lockView;
                    IGSS.MainForm.app.comboTrendInitialView_DontTranslate.SelectedIndex = (int)m_initialView;
                    IGSS.MainForm.app.textTrendInitialView_DontTranslate.Text = m_initialViewName;
                    IGSS.MainForm.app.checkTrendHideList.Checked = m_hideAlarmList;
                    IGSS.MainForm.app.checkTrendHideStats.Checked = m_hideStatistics;
                    IGSS.MainForm.app.checkTrendHidePie.Checked = m_hidePie;
                    IGSS.MainForm.app.checkTrendExcludeAreas.Checked = m_ignoreAreas;
                    IGSS.MainForm.app.checkTrendBlinkAlarm.Checked = m_blinkAlarms;

                    IGSS.MainForm.app.colorPickerTrendPieBack.SelectedColor = m_pieBackgroundColor;
                    IGSS.MainForm.app.radioTrendPieSizeByDuration.Checked = m_pieSizeByDuration;
                    IGSS.MainForm.app.radioTrendPieSizeByCount.Checked = !m_pieSizeByDuration;
                    IGSS.MainForm.app.radioTrendPieColorByDuration.Checked = m_pieColorByDuration;
                    IGSS.MainForm.app.radioTrendPieColorByCount.Checked = !m_pieColorByDuration;

                    IGSS.MainForm.app.timeSpanTrend_DontTranslate.Value = m_compareSpan;

                    IGSS.MainForm.app.timeSpanTrendOffset_DontTranslate.Value = m_compareSpanOffset;
                    IGSS.MainForm.app.radioTrendBeforeEndTime.Checked = m_compareBeforeEndTime;
                    // The start-time radio is checked when neither the end-time option nor the
                    // offset option is set.
                    IGSS.MainForm.app.radioTrendBeforeTimeStart.Checked = !(m_compareBeforeEndTime || m_compareBeforeOffset);
                    IGSS.MainForm.app.radioTrendBeforeTimeOffset.Checked = m_compareBeforeOffset;

                    IGSS.MainForm.app.checkTrendFilterAbove.Checked = m_useAbovePriorityFilter;
                    IGSS.MainForm.app.checkTrendFilterBelow.Checked = m_useBelowPriorityFilter;
                    IGSS.MainForm.app.numTrendFilterAbove.Value = m_abovePriorityFilter;
                    IGSS.MainForm.app.numTrendFilterBelow.Value = m_belowPriorityFilter;

                    IGSS.MainForm.app.timeTrendFilterBefore.Checked = m_useBeforeTimeFilter;
                    IGSS.MainForm.app.timeTrendFilterAfter.Checked = m_useAfterTimeFilter;
                    // The pickers take a DateTime, so the stored time of day is added to today's
                    // date. Only its time part is read back.
                    IGSS.MainForm.app.timeTrendFilterBefore.Value = DateTime.Today.Date.Add(m_beforeTimeFilter);
                    IGSS.MainForm.app.timeTrendFilterAfter.Value = DateTime.Today.Date.Add(m_afterTimeFilter);
                   

                    //Update the Compare Settings colors:

                    this.setColorButtonsColors(m_pieBackgroundColor);


                }
            }
        }

        internal override void getWidgetRibbons(List<RibbonTabItem> ribbonList)
        {
            if (m_editMode)
                ribbonList.Add(IGSS.MainForm.app.ribbonTabAlarmTrend);
            base.getWidgetRibbons(ribbonList);
        }

        private void initControls()
        {

        }

        /// <summary>
        /// Removes rows from the table in place, keeping those whose BEG_TIME time of day passes
        /// the filters. With both filters on and before later than after (for example after 08:00,
        /// before 17:00), a row is kept when 08:00 &lt;= t &lt; 17:00. Otherwise each enabled
        /// filter keeps rows by itself: t earlier than before, or t later than after, both strict,
        /// so with after 16:00 a row at 16:00 is removed and one at 16:01 kept.
        /// </summary>
        private void filterTime(DataTable table)
        {
            List<int> removed = new List<int>();
            DateTime date = DateTime.MinValue;
            bool add = false;
            int beforeHour = this.m_beforeTimeFilter.Hours;
            int beforeMin = this.m_beforeTimeFilter.Minutes;
            int afterHour = this.m_afterTimeFilter.Hours;
            int afterMin = this.m_afterTimeFilter.Minutes;
            int i = 0;
            bool doubleFilter = (this.m_useBeforeTimeFilter
                && this.m_useAfterTimeFilter
                && this.m_beforeTimeFilter.TotalSeconds > this.m_afterTimeFilter.TotalSeconds);
            // When UTC display is off, both filter hours are shifted back by the local offset from
            // UTC and wrapped into 0..23. With an offset of +2, 07:00 becomes 05:00. With -5,
            // 16:00 becomes 21:00 and 22:00 becomes 27, wrapped to 03. Only the Hours part of the
            // offset is used.
            if (!IGSSTIME.bGetShowUTCTime())
            {
                //Convert Utc to local
                DateTime now = DateTime.Now;
                DateTime localnow = now.ToLocalTime();
                int offsetToUtcAdd = TimeSpan.FromTicks(localnow.Ticks - DateTime.Now.ToUniversalTime().Ticks).Hours;
                afterHour -= offsetToUtcAdd;
                beforeHour -= offsetToUtcAdd;
                if(afterHour < 0)
                {
                    afterHour+=24;
                }
                if (beforeHour < 0)
                {
                    beforeHour += 24;
                }
                if (afterHour > 23)
                {
                    afterHour -= 24;
                }
                if (beforeHour > 23)
                {
                    beforeHour -= 24;
                }
            }
            // After conversion, the window may cross midnight (after later than before).
            bool wrappedWindow = (afterHour * 60 + afterMin) > (beforeHour * 60 + beforeMin);
            foreach (DataRow item in table.Rows)
            {
                date = DateTime.Parse(item["BEG_TIME"].ToString());
                // This should only be used in case of doubleFilter presence
                if (doubleFilter)
                {
                    bool beforeOk = true;
                    bool afterOk = true;
                    if (date.Hour > beforeHour || (date.Hour == beforeHour && date.Minute >= beforeMin))
                    {
                        beforeOk = false;
                    }
                    if (date.Hour < afterHour || (date.Hour == afterHour && date.Minute < afterMin))
                    {
                        afterOk = false;
                    }
                    add = wrappedWindow ? (beforeOk || afterOk) : (beforeOk && afterOk);
                }
                else
                {
                    if (this.m_useBeforeTimeFilter)
                    {
                        if (date.Hour < beforeHour || (date.Hour == beforeHour && date.Minute < beforeMin))
                        {
                            add = true;
                        }
                    }
                    if (this.m_useAfterTimeFilter && !add)
                    {
                        if (date.Hour > afterHour || (date.Hour == afterHour && date.Minute > afterMin))
                        {
                            add = true;
                        }
                    }
                }
                if (!add)
                {
                    removed.Add(i);
                }
                add = false;
                i++;
            }
            
            // Removes from the highest index down, so removing one row does not shift the indexes
            // still waiting. Saved indexes 1 and 4 are removed as 4 and then 1.
            for(i = removed.Count-1;i>=0;i--)
            {
                table.Rows.RemoveAt(removed[i]);
            }
        }

        /// <summary>
        /// Returns a new table with the same schema (Clone copies no rows) that holds only the rows
        /// passing the enabled priority filters. The priority comes from the alarm text for the
        /// row's ALMNO, and a missing text counts as priority 0. With the defaults, priority 100 is
        /// kept and priority 5 or 250 is dropped. The cast expects the ALMNO column to hold int
        /// values.
        /// </summary>
        private DataTable filterPriority(DataTable table)
        {
            // Keeps the alarms whose priority (from the alarm texts) is above and/or below the
            // ribbon's limits, as far as those filters are switched on.
            DataTable newTable = table.Clone();
            foreach (DataRow row in table.Rows)
            {
                ALTEXT text = m_conf.atexts[(IGSSALMNO)(int)row["ALMNO"]];
                int prio = text == null ? 0 : text.prio;
                if ((!m_useAbovePriorityFilter || prio > m_abovePriorityFilter) &&
                    (!m_useBelowPriorityFilter || prio < m_belowPriorityFilter))
                {
                    newTable.ImportRow(row);
                }
            }
            return newTable;
        }

        /// <summary>
        /// Fetches all data for the range: active alarms, areas, diagram-to-area pairs, current
        /// alarms and comparison alarms, then applies the time filter and after it the priority
        /// filter. m_lastRequest is set before the fetch check, so even a call skipped because
        /// another request is running counts as the latest request. The finally clears the busy
        /// flag whether or not a fetch throws.
        /// </summary>
        private void refreshNow(IGSSTIME itStart, IGSSTIME itEnd)
        {
            m_lastRequest = DateTime.Now;
            if (m_inRequest == false)
            {
                m_inRequest = true;
                buttonRefresh.Enabled = false;
                try
                {
                    lock (m_lock)
                    {
                        m_activeAlarmTable = m_conf.getActiveAlarmData();
                        m_areaTable = m_conf.getAreas();
                        m_diagramTable = m_conf.getDiagramArea();
                        m_almTable = m_conf.getAlarmData(itStart, itEnd);
                        // Chooses the comparison window. With a range of 10:00 to 12:00 and a
                        // 2-day span, the default ends at 10:00 two days after it starts, the
                        // end-time option covers the 2 days before 12:00, and the offset option
                        // ends the offset before 12:00.
                        if (this.m_compareBeforeOffset)
                        {
                            m_almAllTable = m_conf.getAlarmData(itEnd.addIGSSTimeSec( - (int)m_compareSpanOffset.TotalSeconds-(int)m_compareSpan.TotalSeconds), itEnd.addIGSSTimeSec(- (int)m_compareSpanOffset.TotalSeconds));
                        }
                        else if (this.m_compareBeforeEndTime)
                        {
                            m_almAllTable = m_conf.getAlarmData(itEnd.addIGSSTimeSec(- (int)m_compareSpan.TotalSeconds), itEnd);
                        }
                        else
                        {
                            m_almAllTable = m_conf.getAlarmData(itStart.addIGSSTimeSec(- (int)m_compareSpan.TotalSeconds), itStart);
                        }
                        if (this.m_useBeforeTimeFilter || this.m_useAfterTimeFilter)
                        {
                            // Both tables get the same filters, so current and comparison figures
                            // are measured alike.
                            filterTime(m_almAllTable);
                            filterTime(m_almTable);
                        }
                        if (this.m_useAbovePriorityFilter || this.m_useBelowPriorityFilter)
                        {
                            // filterPriority returns a new table, so the fields are replaced
                            // rather than edited.
                            m_almAllTable = filterPriority(m_almAllTable);
                            m_almTable = filterPriority(m_almTable);
                        }

                        m_startTime = itStart;
                        m_endTime = itEnd;
                        this.dataLoaded = true;
                    }
                }
                finally
                {
                    m_inRequest = false;
                }
            }
            buttonRefresh.Enabled = true;
            clientPanel.Invalidate();

            // The initial view is built once, after the first load. Later refreshes keep the
            // user's position and are re-navigated by refreshTime.
            if (!initialViewLoaded)
            {
                LoadInitialView();
            }
            this.initialViewLoaded = true;
        }

        /// <summary>
        /// Fetches when forced, on the first call, or when the last request is at least
        /// m_intervalMSecs old. With a 12-minute interval, a call 5 minutes after the last one
        /// returns false and fetches nothing. The return value tells refreshTime whether data
        /// changed.
        /// </summary>
        private bool refreshNowIfNeeded(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate)
        {
            if ((forceUpdate) || (m_lastRequest.Ticks == 0))
            {
                refreshNow(itStart, itEnd);
                return (true);
            }

            TimeSpan age = DateTime.Now - m_lastRequest;
            if ((m_intervalMSecs > 0) && (age.TotalMilliseconds >= m_intervalMSecs))
            {
                refreshNow(itStart, itEnd);
                return (true);
            }

            return (false);
        }


        /// <summary>
        /// Records the range for the Refresh button and passes it on to refreshNowIfNeeded. When
        /// data was fetched, it updates the pie's span figures and the spike timeline and rebuilds
        /// the view at the current history step.
        /// </summary>
        public override void refreshTime(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate)
        {
            base.refreshTime(itStart, itEnd, forceUpdate);
            m_startTimeRefresh = itStart;
            m_endTimeRefresh = itEnd;
            if (refreshNowIfNeeded(itStart, itEnd, forceUpdate))
            {
                m_startTime = itStart;
                m_endTime = itEnd;
                pieChart1.CompareSpan = m_compareSpan;
                // The current range length. A range from 08:00 to 20:00 gives 12 hours.
                pieChart1.CurrentSpan = ((DateTime)m_endTime - (DateTime)m_startTime);
                alarmSpiker.setTimes((DateTime)m_startTime, (DateTime)m_endTime);
                // m_currentSlice is set by any navigation, so after the first load
                // Navigator.Current() holds at least the entry added by LoadInitialView.
                if (this.m_currentSlice != null)
                {
                    NavigateToView(Navigator.Current());
                }
            }
        }




        /// <summary>
        /// Refuses all drops onto this widget.
        /// </summary>
        private void WidgetAlarmTrends_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        private void WidgetAlarmTrends_DragDrop(object sender, DragEventArgs e)
        {

        }
        public override bool supportsPrint
        {
            get
            {
                return true;
            }
        }

        public override int pagesNeeded(PrintPageEventArgs args, float headerHeight, float footerHeight)
        {
            return 1;
        }

        /// <summary>
        /// Prints the widget header at the top margin and returns false after that single page.
        /// </summary>
        public override bool print(int page, PrintPageEventArgs args, float headerHeight, float footerHeight)
        {
            float y = args.MarginBounds.Top + headerHeight;
            float x = args.MarginBounds.Left;
            float used;

            used = printWidgetHeader(args.Graphics, y, x, args.MarginBounds.Width, false);
            y += used;

            return false;
        }

        private void pieChart1_Resize(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Relies on Browsed having disabled the button at the first entry, so DoBrowseBack never
        /// moves before index 0.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            HistoryItem item = Navigator.DoBrowseBack();
            this.Browsed();
            NavigateToView(item);

        }

        private void buttonForward_Click(object sender, EventArgs e)
        {
            HistoryItem item = Navigator.DoBrowseForward();
            this.Browsed();
            NavigateToView(item);
        }

        /// <summary>
        /// Navigates first, so pieChart1.View and CenterText describe the new view when the history
        /// entry is recorded. The area and diagram set during navigation are stored with it.
        /// </summary>
        private void pieChart1_sliceSelected(object sender, EventArgs e)
        {
            NavigateToSliceSelected(sender, e);
            Navigator.BrowsedTo(pieChart1.View, pieChart1.CenterText, m_currentArea, m_currentDiagram);
            this.Browsed();
        }

        /// <summary>
        /// Sets the enabled state of Back and Forward from the history cursor after each history
        /// change.
        /// </summary>
        private void Browsed()
        {
            buttonBack.Enabled = Navigator.EnableBack();
            buttonForward.Enabled = Navigator.EnableForward();
        }

        /// <summary>
        /// Rebuilds the pie for the slice chosen. The level built is m_nextView, and each branch
        /// moves m_nextView one step deeper: overview to area (or straight to diagram when areas
        /// are ignored), area to diagram, diagram to alarms or objects, and then alarm and object
        /// views alternate. The sender must be a Slice. Afterwards the info and grid panels are
        /// updated with the same slice.
        /// </summary>
        private void NavigateToSliceSelected(object sender, EventArgs e)
        {
            Slice s = (Slice)sender;
            string name = s.text;
            m_currentSlice = s;
            // Code paths pass EventArgs.Empty, so they always redraw. Only a call with null event
            // args while the view is locked takes the record-only branch below.
            if ((e != null) || (!m_lockView))
            {
                this.navigatedPie = true;
                pieChart1.clearSlices();
                pieChart1.CenterText = name;
                List<dataItem> list = new List<dataItem>();
                switch (m_nextView)
                {
                    case PieViewModes.OverView:
                        {
                            // With areas ignored, the overview shows every diagram, since an empty
                            // area name selects all rows.
                            if (m_ignoreAreas)
                            {
                                list = getDiagrams(string.Empty, false);

                            }
                            else
                            {
                                list = getAreas(false);
                            }
                            foreach (dataItem item in list)
                            {
                                pieChart1.addSlice(new Slice(item.name, item.AlmCount, item.Duration, item.TotalCount, item.StdDuration, item.AlarmActive, item.area));
                            }
                            pieChart1.View = PieViewModes.OverView;
                            if (m_ignoreAreas)
                            {
                                m_nextView = PieViewModes.DiagramView;
                            }
                            else
                            {
                                m_nextView = PieViewModes.AreaView;
                            }
                            break;

                        }
                    case PieViewModes.AreaView:
                        {
                            // Set before getDiagrams, because its count and duration queries
                            // filter by m_currentArea.
                            this.m_currentArea = name;
                            list = getDiagrams(name, false);
                            foreach (dataItem item in list)
                            {
                                pieChart1.addSlice(new Slice(item.name, item.AlmCount, item.Duration, item.TotalCount, item.StdDuration, item.AlarmActive, item.area));
                            }
                            pieChart1.View = PieViewModes.AreaView;
                            m_nextView = PieViewModes.DiagramView;
                            break;
                        }
                    case PieViewModes.DiagramView:
                        {
                            this.m_currentDiagram = name;
                            // A diagram chosen from an overview that ignores areas has no area
                            // yet. It is taken from the slice when the slice carries one,
                            // otherwise looked up in the diagram table.
                            if (m_currentArea.Length == 0)
                            {
                                if (s.area != null && s.area.Length > 0)
                                {
                                    this.m_currentArea = s.area;
                                }
                                else
                                {
                                    this.m_currentArea = getAreaFromDiagram(name);
                                }
                            }
                            if (this.toogleShowElements)
                            {
                                list = getObjectsInDiagram(name, m_almTable);
                                m_nextView = PieViewModes.ObjectView;
                            }
                            else
                            {
                                list = getAlarmsInDiagram(name, m_almTable);
                                m_nextView = PieViewModes.AlarmView;
                            }
                            foreach (dataItem item in list)
                            {
                                pieChart1.addSlice(new Slice(item.name, item.AlmCount, item.Duration, item.TotalCount, item.StdDuration, item.AlarmActive));
                            }
                            pieChart1.View = PieViewModes.DiagramView;
                            // During a center-click toggle, centerSelected has already updated the
                            // panels, so this branch returns and skips the updates and resize
                            // below.
                            if (this.toogleElements)
                            {
                                return;
                            }
                            break;
                        }
                    case PieViewModes.AlarmView:
                        {
                            list = getObjectsWithAlarm(name, m_almTable);
                            foreach (dataItem item in list)
                            {
                                pieChart1.addSlice(new Slice(item.name, item.AlmCount, item.Duration, item.TotalCount, item.StdDuration, item.AlarmActive));
                            }
                            // Only the alarm view computes its own center totals here. The other
                            // levels keep the center slice the caller set.
                            pieChart1.CenterSlice = this.getTotalSliceFromDataTable(list, pieChart1.CenterText);
                            pieChart1.View = PieViewModes.AlarmView;
                            m_nextView = PieViewModes.ObjectView;
                            break;
                        }
                    case PieViewModes.ObjectView:
                        {
                            list = getAlarmsForObject(name, m_almTable);

                            foreach (dataItem item in list)
                            {
                                pieChart1.addSlice(new Slice(item.name, item.AlmCount, item.Duration, item.TotalCount, item.StdDuration, item.AlarmActive));
                            }
                            pieChart1.View = PieViewModes.ObjectView;
                            m_nextView = PieViewModes.AlarmView;
                            break;
                        }
                }
            }
            else
            {
                // Locked view: the pie stays as it is and the choice is only stored in the
                // navigation fields, so the grid and labels can follow it.
                this.navigatedPie = false;
                if (m_nextView == PieViewModes.AreaView)
                {
                    this.m_currentArea = name;
                }
                else if (m_nextView == PieViewModes.DiagramView)
                {
                    this.m_currentDiagram = name;
                }
                
            }
            if (panelInfo.Visible == true)
            {
                this.updateInfoPanel(sender, false);
            }
            if (panelGrid.Visible == true)
            {
                // In the list modes the grid is rebuilt only when empty, so the top lists are not
                // recalculated on every slice click.
                if (m_viewMode == viewModes.Pie || dataGridAlarms.Rows.Count==0)
                {
                    this.updateGridPanel(sender, false);
                }
            }
            this.WidgetAlarmTrends_Resize(null, null);
            pieChart1.Invalidate();
        }

        /// <summary>
        /// Shows the center slice's figures in the panels. In diagram view, each center click also
        /// re-enters DiagramView with the objects/alarms toggle flipped, switching the pie between
        /// the two groupings of the same diagram.
        /// </summary>
        private void pieChart1_centerSelected(object sender, EventArgs e)
        {
            if (panelInfo.Visible == true)
            {
                this.updateInfoPanel(sender, true);
            }
            if (panelGrid.Visible == true)
            {
                if (m_viewMode == viewModes.Pie )
                {
                    this.updateGridPanel(sender, true);
                }
            }
            if (pieChart1.View == PieViewModes.DiagramView)
            {
                m_nextView = PieViewModes.DiagramView;
                this.toogleElements = true;
                toogleShowElements = !toogleShowElements;
                NavigateToSliceSelected(sender, e);
                this.toogleElements = false;
            }
        }

        /// <summary>
        /// A null sender leaves the labels unchanged.
        /// </summary>
        private void updateInfoPanel(object sender, bool centerClick)
        {
            if (sender != null)
            {
                Slice s = (Slice)sender;
                updateLabels(s, centerClick);
            }
        }

        /// <summary>
        /// Fills the statistics labels for one slice. Per-day rate is count * 1440 / range minutes:
        /// 6 alarms over 12 hours (720 minutes) gives 12 a day, and 10 over the 2-day comparison
        /// gives 5 a day. The change is 100 * (12 - 5) / 5 = 140 %, which reads as rising. Average
        /// duration is total duration divided by count, or zero when the count is zero.
        /// </summary>
        private void updateLabels(Slice slice, bool centerClick)
        {
            int myAlarmCount = slice.count;
            TimeSpan myDuration = slice.duration;
            int priorAlarmCount = slice.standardCount;
            TimeSpan priorDuration = slice.standardDuration;
            TimeSpan myTimeSpan = ((DateTime)m_endTime - (DateTime)m_startTime);
            TimeSpan priorTimeSpan = m_compareSpan;

            TimeSpan dayTime = TimeSpan.FromDays(1);

            double myAlarmCountAverage = ((double)myAlarmCount * dayTime.TotalMinutes) / myTimeSpan.TotalMinutes;
            double priorAlarmCountAverage = ((double)priorAlarmCount * dayTime.TotalMinutes) / priorTimeSpan.TotalMinutes;

            TimeSpan priorDurationAverage = TimeSpan.Zero;
            TimeSpan myDurationAverage = TimeSpan.Zero;


            if (priorAlarmCount > 0)
            {
                priorDurationAverage = TimeSpan.FromTicks(priorDuration.Ticks / priorAlarmCount);
            }
            if (myAlarmCount > 0)
            {
                myDurationAverage = TimeSpan.FromTicks(myDuration.Ticks / myAlarmCount);
            }
            string alarmState = "~" + IGSS.Properties.Resources.IDS_TREND_NO_CHANGE;
            string durationState = "~" + IGSS.Properties.Resources.IDS_TREND_NO_CHANGE;
            // With a zero prior average these double divisions give infinity or NaN instead of
            // throwing. The labels below then leave the percentage out.
            double durationChangePCT = 100d * (myDurationAverage.TotalSeconds - priorDurationAverage.TotalSeconds) / priorDurationAverage.TotalSeconds;
            double alarmChangePCT = 100d * (myAlarmCountAverage - priorAlarmCountAverage) / priorAlarmCountAverage;
            // Changes smaller than 2 % in either direction keep the no-change text. Otherwise the
            // bands are below -10, -10..-5, -5..-2, 2..5, 5..10 and above 10.
            if (Math.Abs(alarmChangePCT) >= 2)
            {
                if (alarmChangePCT < -10)
                {
                    alarmState = IGSS.Properties.Resources.IDS_TREND_FALLING;
                }
                else if (alarmChangePCT <= -5)
                {
                    alarmState = IGSS.Properties.Resources.IDS_TREND_SLOWLY_FALLING;
                }
                else if (alarmChangePCT <= -2)
                {
                    alarmState = IGSS.Properties.Resources.IDS_TREND_MINOR_FALL;
                }
                else if (alarmChangePCT > 10)
                {
                    alarmState = IGSS.Properties.Resources.IDS_TREND_RISING;
                }
                else if (alarmChangePCT >= 5)
                {
                    alarmState = IGSS.Properties.Resources.IDS_TREND_SLOWLY_RISING;
                }
                else if (alarmChangePCT >= 2)
                {
                    alarmState = IGSS.Properties.Resources.IDS_TREND_MINOR_RISE;
                }
            }
            if (Math.Abs(durationChangePCT) >= 2)
            {
                if (durationChangePCT < -10)
                {
                    durationState = IGSS.Properties.Resources.IDS_TREND_FALLING;
                }
                else if (durationChangePCT <= -5)
                {
                    durationState = IGSS.Properties.Resources.IDS_TREND_SLOWLY_FALLING;
                }
                else if (durationChangePCT <= -2)
                {
                    durationState = IGSS.Properties.Resources.IDS_TREND_MINOR_FALL;
                }
                else if (durationChangePCT > 10)
                {
                    durationState = IGSS.Properties.Resources.IDS_TREND_RISING;
                }
                else if (durationChangePCT > 5)
                {
                    durationState = IGSS.Properties.Resources.IDS_TREND_SLOWLY_RISING;
                }
                else if (durationChangePCT >= 2)
                {
                    durationState = IGSS.Properties.Resources.IDS_TREND_MINOR_RISE;
                }
            }
            string fontBoldStart = "<b>";
            string fontBoldEnd = "</b>";
            string fontBlackStart = "<font color='green'>";
            string fontBlackEnd = "</font>";
            string fontRedStart = "<font color='red'>";
            string fontRedEnd = "</font>";
            string realType = ": ";
            string Percent = "%";
            string realSpace = "&nbsp;&nbsp;";
            // After a real navigation or a center click, the heading names the pie's own level.
            // After a locked selection it names the level one step below, so in the overview a
            // locked click on slice A1 reads as an area heading for A1.
            if (this.navigatedPie || centerClick)
            {
                if (pieChart1.View == PieViewModes.OverView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_OVERVIEW;
                }
                else if (pieChart1.View == PieViewModes.AreaView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_BRHEAD_AREA + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
                else if (pieChart1.View == PieViewModes.DiagramView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_DIAGRAM + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
                else if (pieChart1.View == PieViewModes.AlarmView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_ALARM + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
                else if (pieChart1.View == PieViewModes.ObjectView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_BRHEAD_OBJECT + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
            }
            else
            {
                if (pieChart1.View == PieViewModes.OverView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_BRHEAD_AREA + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
                else if (pieChart1.View == PieViewModes.AreaView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_DIAGRAM + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
                else if (pieChart1.View == PieViewModes.DiagramView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_ALARM + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
                else if (pieChart1.View == PieViewModes.AlarmView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_BRHEAD_OBJECT + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
                else if (pieChart1.View == PieViewModes.ObjectView)
                {
                    labelX1.Text = IGSS.Properties.Resources.IDS_ALARM + realType + fontBoldStart + (slice.text) + fontBoldEnd;
                }
            }
            if (priorAlarmCountAverage != 0)
            {
                // A positive change is shown with a plus sign inside the red markup, and zero or
                // negative changes inside the green markup.
                string changePCT = this.ToDigit(alarmChangePCT);
                if (alarmChangePCT > 0)
                {
                    this.labelX2.Text = realSpace + IGSS.Properties.Resources.IDS_TREND_ALARMS + realType + fontBoldStart + alarmState + fontRedStart + " +" + changePCT + fontRedEnd + fontBoldEnd + Percent;
                }
                else
                {
                    this.labelX2.Text = realSpace + IGSS.Properties.Resources.IDS_TREND_ALARMS + realType + fontBoldStart + alarmState + fontBlackStart + " " + changePCT + fontBlackEnd + fontBoldEnd + Percent;
                }
            }
            else
            {
                this.labelX2.Text = realSpace + IGSS.Properties.Resources.IDS_TREND_ALARMS + realType + fontBoldStart + alarmState + fontBoldEnd;
            }

            if (priorDurationAverage.TotalSeconds != 0)
            {
                string changePCT = this.ToDigit(durationChangePCT);
                if (durationChangePCT > 0)
                {
                    this.labelX3.Text = realSpace + IGSS.Properties.Resources.IDS_TREND_DURATION + realType + fontBoldStart + durationState + fontRedStart + " +" + changePCT + fontRedEnd + fontBoldEnd + Percent;
                }
                else
                {
                    this.labelX3.Text = realSpace + IGSS.Properties.Resources.IDS_TREND_DURATION + realType + fontBoldStart + durationState + fontBlackStart + " " + changePCT + fontBlackEnd + fontBoldEnd + Percent;
                }
            }
            else
            {
                this.labelX3.Text = realSpace + IGSS.Properties.Resources.IDS_TREND_DURATION + realType + fontBoldStart + durationState + fontBoldEnd;
            }

            this.labelX4.Text = IGSS.Properties.Resources.IDS_TREND_MOVING_AVERAGES;
            this.labelX5.Text = "  " + IGSS.Properties.Resources.IDS_TREND_CURRENT_PERIOD;
            if (myAlarmCountAverage != 0)
            {
                // The "#.##" format prints an empty string for zero, so zero gets an explicit "0"
                // in the else branch.
                this.labelX6.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARMS + realType + fontBoldStart + (myAlarmCountAverage.ToString("#.##")) + fontBoldEnd + " " + IGSS.Properties.Resources.IDS_TREND_PER_DAY + ".";
            }
            else
            {
                this.labelX6.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARMS + realType + fontBoldStart + "0" + fontBoldEnd + " " + IGSS.Properties.Resources.IDS_TREND_PER_DAY + ".";
            }
            this.labelX7.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARM_DURATION + realType + fontBoldStart + this.getHumanTimeSpan(myDurationAverage) + fontBoldEnd;

            this.labelX8.Text = "  " + IGSS.Properties.Resources.IDS_TREND_COMPARE_PERIOD;
            if (priorAlarmCountAverage != 0)
            {
                this.labelX9.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARMS + realType + fontBoldStart + (priorAlarmCountAverage.ToString("#.##")) + fontBoldEnd + " " + IGSS.Properties.Resources.IDS_TREND_PER_DAY + ".";
            }
            else
            {
                this.labelX9.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARMS + realType + fontBoldStart + "0" + fontBoldEnd + " " + IGSS.Properties.Resources.IDS_TREND_PER_DAY + ".";
            }
            this.labelX10.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARM_DURATION + realType + fontBoldStart + this.getHumanTimeSpan(priorDurationAverage) + fontBoldEnd;

            this.labelX11.Text = IGSS.Properties.Resources.IDS_TREND_RUNNNING_TOTALS;
            this.labelX12.Text = "  " + IGSS.Properties.Resources.IDS_TREND_CURRENT_PERIOD + " (" + this.getHumanTimeSpan(myTimeSpan) + ")";
            this.labelX13.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARMS + realType + fontBoldStart + (myAlarmCount) + fontBoldEnd;
            this.labelX14.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARM_DURATION + realType + fontBoldStart + this.getHumanTimeSpan(myDuration) + fontBoldEnd;
            this.labelX15.Text = "  " + IGSS.Properties.Resources.IDS_TREND_COMPARE_PERIOD + " (" + this.getHumanTimeSpan(priorTimeSpan) + ")";
            this.labelX16.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARMS + realType + fontBoldStart + (priorAlarmCount) + fontBoldEnd;
            this.labelX17.Text = realSpace + realSpace + IGSS.Properties.Resources.IDS_ALARM_DURATION + realType + fontBoldStart + this.getHumanTimeSpan(priorDuration) + fontBoldEnd;

        }

        /// <summary>
        /// Rebuilds the grid for the current view mode. In pie mode it binds a BindingSource over
        /// m_almTable, filtered to the slice's level. In the list modes it fills unbound rows from
        /// getTopAlarms or getTopElements, and in active mode it binds the active alarm table. A
        /// null sender uses the pie's center slice. It does nothing until data has loaded.
        /// </summary>
        private void updateGridPanel(object sender, bool centerClick)
        {
            if (!this.dataLoaded)
            {
                return;
            }
            
            // Seven columns means the pie-mode layout is on screen, so the user's widths are saved
            // before the columns are cleared.
            if (this.dataGridAlarms.Columns.Count == 7)
            {
                this.WidthsPieColumns.Clear();
                foreach (DataGridViewColumn col in this.dataGridAlarms.Columns)
                {
                    this.WidthsPieColumns.Add(col.Width);
                }
            }
            this.tabControlAlarmGrid.Visible = true;
            this.dataGridAlarms.DataSource = null;
            this.dataGridAlarms.Columns.Clear();
            
            Slice s = (Slice)sender;
            if (sender == null)
            {
                s = pieChart1.CenterSlice;
            }
            
            PieViewModes vMode = pieChart1.View;
            // After a locked selection the pie still shows the parent level, so the grid filter
            // moves one level deeper to match the recorded choice.
            if (!this.navigatedPie && !centerClick)
            {
                if (vMode == PieViewModes.OverView)
                {
                    if (m_ignoreAreas)
                    {
                        vMode = PieViewModes.DiagramView;
                    }
                    else
                    {
                        vMode = PieViewModes.AreaView;
                    }

                }
                else if (vMode == PieViewModes.AreaView)
                {
                    vMode = PieViewModes.DiagramView;
                }
                else if (vMode == PieViewModes.DiagramView)
                {
                    vMode = PieViewModes.AlarmView;
                }
                else if (vMode == PieViewModes.AlarmView)
                {
                    vMode = PieViewModes.ObjectView;
                }
                else if (vMode == PieViewModes.ObjectView)
                {
                    vMode = PieViewModes.AlarmView;

                }

            }
            // A slice carrying an area sets the context. Otherwise a missing area is looked up
            // from the current diagram.
            if (s.area.Length != 0)
            {
                this.m_currentArea = s.area;
            }
            else
            {
                if (this.m_currentArea.Length == 0)
                {
                    this.m_currentArea = this.getAreaFromDiagram(this.m_currentDiagram);
                }
            }


            if (m_viewMode == viewModes.Pie)
            {
                BindingSource bs = new BindingSource(this.m_almTable, "");
                if (vMode == PieViewModes.OverView)
                {
                    bs.Filter = "";
                    this.dataGridAlarms.DataSource = bs;
                }
                else if (vMode == PieViewModes.AreaView)
                {
                    bs.Filter = "AREA = '" + this.m_currentArea + "'";
                    this.dataGridAlarms.DataSource = bs;
                }
                else if (vMode == PieViewModes.DiagramView)
                {
                    bs.Filter = "AREA = '" + this.m_currentArea + "' AND DIAGRAM = '" + this.m_currentDiagram + "'";
                    this.dataGridAlarms.DataSource = bs;
                }
                else if (vMode == PieViewModes.AlarmView)
                {
                    // With no area set, a locked selection also filters by the pie's center text.
                    // In the alarm view that is the object name, so the grid shows that object's
                    // rows for this alarm number.
                    if (this.m_currentArea.Length != 0)
                    {
                        bs.Filter = "AREA = '" + this.m_currentArea + "' AND ALMNO = " + s.text;
                    }
                    else
                    {
                        if (!this.navigatedPie)
                        {
                            bs.Filter = "ALMNO = " + s.text + " AND ENAME = '" + pieChart1.CenterText + "'";
                        }
                        else
                        {
                            bs.Filter = "ALMNO = " + s.text;
                        }
                    }
                    this.dataGridAlarms.DataSource = bs;
                }
                else if (vMode == PieViewModes.ObjectView)
                {
                    if (this.m_currentArea.Length != 0)
                    {
                        bs.Filter = "AREA = '" + this.m_currentArea + "' AND ENAME = '" + s.text + "'";

                    }
                    else
                    {
                        if (!this.navigatedPie)
                        {
                            bs.Filter = "ENAME = '" + s.text + "' AND ALMNO = " + pieChart1.CenterText;
                        }
                        else
                        {
                            bs.Filter = "ENAME = '" + s.text + "'";
                        }
                    }
                    this.dataGridAlarms.DataSource = bs;
                }

                // Feeds the spike timeline from the rows that pass the filter. The label joins
                // columns 0, 1 and 2, and the time comes from column 4, which must hold a
                // DateTime.
                alarmSpiker.clearSpikes();
                for (int i = 0; i < bs.Count; i++)
                {
                    DataRowView row = (DataRowView)bs[i];
                    String text = row.Row[0].ToString() + " - " + row.Row[1].ToString() + "@" + row.Row[2].ToString();
                    DateTime time = (DateTime)row.Row[4];
                    alarmSpiker.addSpike(time, text);
                }
                alarmSpiker.Invalidate();
                if (this.dataGridAlarms.Columns.Count == 7)
                {
                    this.dataGridAlarms.Columns[0].HeaderText = IGSS.Properties.Resources.IDS_ALARM_NO;//"No";
                    this.dataGridAlarms.Columns[1].HeaderText = IGSS.Properties.Resources.IDS_BRHEAD_OBJECT;//"Object";
                    this.dataGridAlarms.Columns[2].HeaderText = IGSS.Properties.Resources.IDS_DIAGRAM;//"Diagram";
                    this.dataGridAlarms.Columns[3].HeaderText = IGSS.Properties.Resources.IDS_BRHEAD_AREA;//"Area";
                    this.dataGridAlarms.Columns[4].HeaderText = IGSS.Properties.Resources.IDS_ALARM_STARTED;//"Started";
                    this.dataGridAlarms.Columns[5].HeaderText = IGSS.Properties.Resources.IDS_ALARM_ENDED;//"Ended";
                    this.dataGridAlarms.Columns[6].HeaderText = IGSS.Properties.Resources.IDS_ALARM_ACKNOWLEDGED;//"Ack";

                    // Restores saved widths when all seven were saved. Otherwise the widths are
                    // split by fractions of the grid width that add up to 1.0 (0.1 + 0.2 + 0.12 +
                    // 0.12 + 0.17 + 0.17 + 0.12).
                    if (WidthsPieColumns.Count == 7)
                    {
                        for (int i = 0; i < this.dataGridAlarms.Columns.Count; i++)
                        {
                            this.dataGridAlarms.Columns[i].Width = WidthsPieColumns[i];
                        }
                    }
                    else
                    {
                        double width = this.dataGridAlarms.Width;
                        this.dataGridAlarms.Columns[0].Width = (int)(width * 0.1);
                        this.dataGridAlarms.Columns[1].Width = (int)(width * 0.2);
                        this.dataGridAlarms.Columns[2].Width = (int)(width * 0.12);
                        this.dataGridAlarms.Columns[3].Width = (int)(width * 0.12);
                        this.dataGridAlarms.Columns[4].Width = (int)(width * 0.17);
                        this.dataGridAlarms.Columns[5].Width = (int)(width * 0.17);
                        this.dataGridAlarms.Columns[6].Width = (int)(width * 0.12);
                    }
                    this.dataGridAlarms.Columns[4].DefaultCellStyle.Format = "G";
                    this.dataGridAlarms.Columns[5].DefaultCellStyle.Format = "G";
                    this.dataGridAlarms.Columns[6].DefaultCellStyle.Format = "G";
                    // Tags the three time columns so CellFormatting shows them in local time or in
                    // UTC, according to the current display setting.
                    if (!IGSSTIME.bGetShowUTCTime())
                    {
                        this.dataGridAlarms.Columns[4].DefaultCellStyle.Tag = this.useLocalTimeTag;
                        this.dataGridAlarms.Columns[5].DefaultCellStyle.Tag = this.useLocalTimeTag;
                        this.dataGridAlarms.Columns[6].DefaultCellStyle.Tag = this.useLocalTimeTag;
                    }
                    else
                    {
                        this.dataGridAlarms.Columns[4].DefaultCellStyle.Tag = this.useUTCTimeTag;
                        this.dataGridAlarms.Columns[5].DefaultCellStyle.Tag = this.useUTCTimeTag;
                        this.dataGridAlarms.Columns[6].DefaultCellStyle.Tag = this.useUTCTimeTag;
                    }

                }
            }
            else if (m_viewMode == viewModes.AlarmTop || m_viewMode==viewModes.AlarmDuration)
            {
                // Rebuilt with forceUpdate every time, so the list follows the latest comparison
                // table.
                List<dataItem> list = getTopAlarms(true);
                dataGridAlarms.Columns.Add("c1", IGSS.Properties.Resources.IDS_ALARM_NO);
                dataGridAlarms.Columns.Add("c2", IGSS.Properties.Resources.IDS_ALARM_COUNT);
                dataGridAlarms.Columns.Add("c3", IGSS.Properties.Resources.IDS_ALARM_DAILY_AVR);
                dataGridAlarms.Columns.Add("c4", IGSS.Properties.Resources.IDS_ALARM_DURATION);
                dataGridAlarms.Columns.Add("c5", IGSS.Properties.Resources.IDS_ALARM_AVR_DURATION);
                dataGridAlarms.Columns.Add("c6", "sort");
                // These columns hold durations as Int64 ticks, so sorting is numeric and
                // CellFormatting turns them into readable text.
                dataGridAlarms.Columns[3].DefaultCellStyle.Tag = this.useDurationTag;
                dataGridAlarms.Columns[4].DefaultCellStyle.Tag = this.useDurationTag;
                if (list.Count > 0)
                {
                    dataGridAlarms.Rows.Add(list.Count);
                }

                int j = 0;
                foreach (dataItem row in list)
                {
                    dataGridAlarms.Rows[j].Cells[0].Value = row.name;
                    dataGridAlarms.Rows[j].Cells[1].Value = row.AlmCount;
                    dataGridAlarms.Rows[j].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // Daily average over the comparison span: 10 alarms over 2 days shows as 5.0.
                    dataGridAlarms.Rows[j].Cells[2].Value = ((double)row.AlmCount) / m_compareSpan.TotalDays;
                    dataGridAlarms.Rows[j].Cells[2].Style.Format = "0.0";
                    dataGridAlarms.Rows[j].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridAlarms.Rows[j].Cells[3].Value = row.Duration.Ticks;
                    dataGridAlarms.Rows[j].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // Each list entry starts with AlmCount 1, so this division never divides by
                    // zero.
                    dataGridAlarms.Rows[j].Cells[4].Value = row.Duration.Ticks / row.AlmCount;
                    dataGridAlarms.Rows[j].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // A hidden TimeSpan column used only as the sort key for the duration modes.
                    dataGridAlarms.Rows[j].Cells[5].Value = row.Duration;

                    j++;

                }
                if (dataGridAlarms.Columns.Count > 5)
                {
                    dataGridAlarms.Columns[0].Width = 40;
                    dataGridAlarms.Columns[1].Width = 40;
                    dataGridAlarms.Columns[2].Width = 60;
                    dataGridAlarms.Columns[3].Width = 80;
                    dataGridAlarms.Columns[4].Width = 80;

                    dataGridAlarms.Columns[5].Visible = false;
                }
                // The count modes sort by column 1, and the duration modes by the hidden TimeSpan
                // column, both descending.
                if (m_viewMode == viewModes.AlarmTop)
                {
                    dataGridAlarms.Sort(dataGridAlarms.Columns[1], ListSortDirection.Descending);
                }
                else
                {
                    dataGridAlarms.Sort(dataGridAlarms.Columns[5], ListSortDirection.Descending);
                }
            }
            else if (m_viewMode == viewModes.ElementTop || m_viewMode == viewModes.ElementDuration)
            {
                List<dataItem> list = getTopElements(true);
                dataGridAlarms.Columns.Add("c1", IGSS.Properties.Resources.IDS_BRHEAD_OBJECT);
                dataGridAlarms.Columns.Add("c2", IGSS.Properties.Resources.IDS_ALARM_COUNT);
                dataGridAlarms.Columns.Add("c3",IGSS.Properties.Resources.IDS_ALARM_DAILY_AVR);
                dataGridAlarms.Columns.Add("c4",IGSS.Properties.Resources.IDS_ALARM_DURATION);
                dataGridAlarms.Columns.Add("c5",IGSS.Properties.Resources.IDS_ALARM_AVR_DURATION);
                dataGridAlarms.Columns.Add("c6", "Hide");
                dataGridAlarms.Columns[3].DefaultCellStyle.Tag = this.useDurationTag;
                dataGridAlarms.Columns[4].DefaultCellStyle.Tag = this.useDurationTag;
                if (list.Count > 0)
                {
                    dataGridAlarms.Rows.Add(list.Count);
                }

                int j = 0;
                foreach (dataItem row in list)
                {
                    dataGridAlarms.Rows[j].Cells[0].Value = row.name;
                    dataGridAlarms.Rows[j].Cells[1].Value = row.AlmCount;
                    dataGridAlarms.Rows[j].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridAlarms.Rows[j].Cells[2].Value = ((double)row.AlmCount) / m_compareSpan.TotalDays;
                    dataGridAlarms.Rows[j].Cells[2].Style.Format = "0.0";
                    dataGridAlarms.Rows[j].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridAlarms.Rows[j].Cells[3].Value = row.Duration.Ticks;
                    dataGridAlarms.Rows[j].Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridAlarms.Rows[j].Cells[4].Value = row.Duration.Ticks / row.AlmCount;
                    dataGridAlarms.Rows[j].Cells[4].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridAlarms.Rows[j].Cells[5].Value = row.Duration;

                    j++;

                }
                if (dataGridAlarms.Columns.Count > 5)
                {
                    dataGridAlarms.Columns[0].Width = 90;
                    dataGridAlarms.Columns[1].Width = 30;
                    dataGridAlarms.Columns[2].Width = 50;
                    dataGridAlarms.Columns[3].Width = 80;
                    dataGridAlarms.Columns[4].Width = 80;
                    dataGridAlarms.Columns[5].Visible = false;
                }
                if (m_viewMode == viewModes.ElementTop)
                {
                    dataGridAlarms.Sort(dataGridAlarms.Columns[1], ListSortDirection.Descending);
                }
                else
                {
                    dataGridAlarms.Sort(dataGridAlarms.Columns[5], ListSortDirection.Descending);
                }
            }
            else if (this.m_viewMode == viewModes.AlarmsActive)
            {
                BindingSource bs = new BindingSource(m_activeAlarmTable, "");
                bs.Filter = "";
                dataGridAlarms.DataSource = bs;
                // Rows whose column 7 reads "3" are painted red. Column 7 is hidden below.
                foreach (DataGridViewRow row in dataGridAlarms.Rows)
                {
                    if (row.Cells[7].Value.ToString() == "3")
                    {
                        DataGridViewCellCollection cells = row.Cells;
                        foreach (DataGridViewCell cell in cells)
                        {
                            cell.Style.ForeColor = Color.Red;
                        }
                    }
                    row.Cells[3].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    row.Cells[3].Style.Format = "0.0";
                }
                if (dataGridAlarms.Columns.Count > 7)
                {
                    double width = this.dataGridAlarms.Width;
                    this.dataGridAlarms.Columns[0].HeaderText = IGSS.Properties.Resources.IDS_ALARM_NO;
                    this.dataGridAlarms.Columns[0].Width = (int)(width * 0.1);
                    this.dataGridAlarms.Columns[1].HeaderText = IGSS.Properties.Resources.IDS_BRHEAD_OBJECT;
                    this.dataGridAlarms.Columns[1].Width = (int)(width * 0.2);
                    this.dataGridAlarms.Columns[2].HeaderText = IGSS.Properties.Resources.IDS_BRHEAD_AREA;
                    this.dataGridAlarms.Columns[2].Width = (int)(width * 0.12);
                    this.dataGridAlarms.Columns[3].HeaderText = IGSS.Properties.Resources.IDS_ALARM_WORST;
                    this.dataGridAlarms.Columns[3].Width = (int)(width * 0.1);
                    this.dataGridAlarms.Columns[4].HeaderText = IGSS.Properties.Resources.IDS_ALARM_STARTED;
                    this.dataGridAlarms.Columns[4].Width = (int)(width * 0.18);
                    this.dataGridAlarms.Columns[5].HeaderText = IGSS.Properties.Resources.IDS_ALARM_ENDED;
                    this.dataGridAlarms.Columns[5].Width = (int)(width * 0.18);
                    this.dataGridAlarms.Columns[6].HeaderText = IGSS.Properties.Resources.IDS_ALARM_ACKNOWLEDGED;
                    this.dataGridAlarms.Columns[6].Width = (int)(width * 0.12);
                    // The fractional width would exceed 30 pixels on most grids, so the alarm
                    // number column is capped at 30.
                    if (this.dataGridAlarms.Columns[0].Width > 30)
                    {
                        this.dataGridAlarms.Columns[0].Width = 30;
                    }
                    this.dataGridAlarms.Columns[7].Visible = false;
                    this.dataGridAlarms.Columns[4].DefaultCellStyle.Format = "G";
                    this.dataGridAlarms.Columns[5].DefaultCellStyle.Format = "G";
                    this.dataGridAlarms.Columns[6].DefaultCellStyle.Format = "G";
                    if (!IGSSTIME.bGetShowUTCTime())
                    {
                        this.dataGridAlarms.Columns[4].DefaultCellStyle.Tag = this.useLocalTimeTag;
                        this.dataGridAlarms.Columns[5].DefaultCellStyle.Tag = this.useLocalTimeTag;
                        this.dataGridAlarms.Columns[6].DefaultCellStyle.Tag = this.useLocalTimeTag;
                    }
                    else
                    {
                        this.dataGridAlarms.Columns[4].DefaultCellStyle.Tag = this.useUTCTimeTag;
                        this.dataGridAlarms.Columns[5].DefaultCellStyle.Tag = this.useUTCTimeTag;
                        this.dataGridAlarms.Columns[6].DefaultCellStyle.Tag = this.useUTCTimeTag;
                    }
                }

            }
            // The list modes build six columns, so this block applies to the bound pie and active
            // layouts. Pie mode shows the end and acknowledge columns at their current widths, and
            // active mode also fixes them at 94 pixels.
            if (this.dataGridAlarms.Columns.Count > 6)
            {
                if (m_viewMode != viewModes.Pie && m_viewMode != viewModes.AlarmsActive)
                {
                    this.dataGridAlarms.Columns[5].Visible = false;
                    this.dataGridAlarms.Columns[5].Width = 0;
                    this.dataGridAlarms.Columns[6].Visible = false;
                    this.dataGridAlarms.Columns[6].Width = 0;
                }
                else
                {
                    if (m_viewMode == viewModes.Pie)
                    {
                        this.dataGridAlarms.Columns[5].Visible = true;
                        this.dataGridAlarms.Columns[6].Visible = true;
                    }
                    else
                    {
                        this.dataGridAlarms.Columns[5].Width = 94;
                        this.dataGridAlarms.Columns[5].Visible = true;
                        this.dataGridAlarms.Columns[6].Width = 94;
                        this.dataGridAlarms.Columns[6].Visible = true;
                    }
                    
                }
            }
        }


        /// <summary>
        /// Returns to the configured start view. LoadInitialView clears the area and diagram
        /// context and adds a new history entry.
        /// </summary>
        private void buttonHome_Click(object sender, EventArgs e)
        {
            this.LoadInitialView();
        }

        /// <summary>
        /// Rebuilds the view for a history or grid entry. It restores the area and diagram context,
        /// computes the center totals for that level, and sets m_nextView to the entry's own level,
        /// so NavigateToSliceSelected rebuilds that level with the center slice as the chosen
        /// slice. EventArgs.Empty makes the rebuild happen even when the view is locked.
        /// </summary>
        private void NavigateToView(HistoryItem item)
        {
            Slice s = null;
            m_currentDiagram = item.Diagram;
            m_currentArea = item.Area;
            List<dataItem> list;
            if (item.pieViewMode == PieViewModes.OverView)
            {
                m_nextView = PieViewModes.OverView;
                if (!m_ignoreAreas)
                {
                    list = getAreas(true);
                    s = getTotalSliceFromDataTable(list, IGSS.Properties.Resources.IDS_AREAS);
                }
                else
                {
                    list = getAreas(true);
                    s = getTotalSliceFromDataTable(list, IGSS.Properties.Resources.IDS_DIAGRAMS);
                }
            }
            else if (item.pieViewMode == PieViewModes.AreaView)
            {
                m_nextView = PieViewModes.AreaView;
                list = getDiagrams(item.Name, true);
                s = getTotalSliceFromDataTable(list, item.Name);
            }

            else if (item.pieViewMode == PieViewModes.DiagramView)
            {
                m_nextView = PieViewModes.DiagramView;
                list = getAlarmsInDiagram(item.Name, m_almTable);
                s = getTotalSliceFromDataTable(list, item.Name);
            }
            else if (item.pieViewMode == PieViewModes.AlarmView)
            {
                m_nextView = PieViewModes.AlarmView;
                list = getObjectsWithAlarm(item.Name, m_almTable);
                s = getTotalSliceFromDataTable(list, item.Name);
            }
            else if (item.pieViewMode == PieViewModes.ObjectView)
            {
                m_nextView = PieViewModes.ObjectView;
                list = getAlarmsForObject(item.Name, m_almTable);
                s = getTotalSliceFromDataTable(list, item.Name);
            }
            pieChart1.CenterSlice = s;
            NavigateToSliceSelected(s, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds the current pie level, with m_initialViewName as the object name and the
        /// current slice's text as the center caption, then re-navigates at the same level. Every
        /// level other than the overview needs m_currentSlice to be set.
        /// </summary>
        private void refreshCurrentView()
        {
            Slice s = null;
            List<dataItem> list;
            if (pieChart1.View == PieViewModes.OverView)
            {
               
                if (!m_ignoreAreas)
                {
                    list = getAreas(true);
                    s = getTotalSliceFromDataTable(list, IGSS.Properties.Resources.IDS_AREAS);
                }
                else
                {
                    list = getAreas(true);
                    s = getTotalSliceFromDataTable(list, IGSS.Properties.Resources.IDS_DIAGRAMS);
                }
            }
            else if (pieChart1.View == PieViewModes.AreaView)
            {

                list = getDiagrams(m_initialViewName, true);
                s = getTotalSliceFromDataTable(list, m_currentSlice.text);
            }

            else if (pieChart1.View == PieViewModes.DiagramView)
            {

                list = getAlarmsInDiagram(m_initialViewName, m_almTable);
                s = getTotalSliceFromDataTable(list, m_currentSlice.text);
            }
            else if (pieChart1.View == PieViewModes.AlarmView)
            {

                list = getObjectsWithAlarm(m_initialViewName, m_almTable);
                s = getTotalSliceFromDataTable(list, m_currentSlice.text);
            }
            else if (pieChart1.View == PieViewModes.ObjectView)
            {

                list = getAlarmsForObject(m_initialViewName, m_almTable);
                s = getTotalSliceFromDataTable(list, m_currentSlice.text);
            }
            // Staying at the current level means NavigateToSliceSelected rebuilds this view
            // instead of drilling into the center slice.
            m_nextView = pieChart1.View;
            pieChart1.CenterSlice = s;
            NavigateToSliceSelected(s, EventArgs.Empty);
        

        }
        /// <summary>
        /// Builds the start view chosen in the ribbon. The navigation context is cleared, so a
        /// start diagram D1 totals its alarms across all areas. The step is recorded in history
        /// with empty area and diagram, then navigated, and refreshNow calls this once after the
        /// first load.
        /// </summary>
        private void LoadInitialView()
        {
            Slice s = null;
            this.m_currentArea = "";
            this.m_currentDiagram = "";
            List<dataItem> list;
            if (m_initialView == oType.All)
            {
                m_nextView = PieViewModes.OverView;
                if (!m_ignoreAreas)
                {
                    list = getAreas(true);
                    s = getTotalSliceFromDataTable(list, IGSS.Properties.Resources.IDS_AREAS);
                }
                else
                {
                    list = getAreas(true);
                    s = getTotalSliceFromDataTable(list, IGSS.Properties.Resources.IDS_DIAGRAMS);
                }
            }
            else if (m_initialView == oType.Area)
            {
                m_nextView = PieViewModes.AreaView;
                list = getDiagrams(m_initialViewName, true);
                s = getTotalSliceFromDataTable(list, m_initialViewName);
            }

            else if (m_initialView == oType.Diagram)
            {
                m_nextView = PieViewModes.DiagramView;
                list = getAlarmsInDiagram(m_initialViewName, m_almTable);
                s = getTotalSliceFromDataTable(list, m_initialViewName);
            }
            else if (m_initialView == oType.Alarm)
            {
                m_nextView = PieViewModes.AlarmView;
                list = getObjectsWithAlarm(m_initialViewName, m_almTable);
                s = getTotalSliceFromDataTable(list, m_initialViewName);
            }
            else if (m_initialView == oType.Element)
            {
                m_nextView = PieViewModes.ObjectView;
                list = getAlarmsForObject(m_initialViewName, m_almTable);
                s = getTotalSliceFromDataTable(list, m_initialViewName);
            }
            pieChart1.CenterSlice = s;
            // Recorded before navigating, so this entry is the one Back returns to.
            Navigator.BrowsedTo(m_nextView, m_initialViewName, "", "");
            NavigateToSliceSelected(s, EventArgs.Empty);
        }

        /// <summary>
        /// Turns a span into text made of day, hour and minute parts, with singular or plural unit
        /// names from the resources. Seconds are added only when there are no days, or when nothing
        /// else was written. So 1 day 2 hours 3 minutes 4 seconds shows days, hours and minutes, 45
        /// seconds shows only seconds, and zero shows "0" with the seconds unit.
        /// </summary>
        private String getHumanTimeSpan(TimeSpan span)
        {
            //we start with the days
            String result = string.Empty;
            String and = " ";
            if (span.Days > 0)
            {
                if (span.Days == 1)
                {
                    result = span.Days + and + IGSS.Properties.Resources.IDS_TIME_DAY + and;
                }
                else
                {
                    result = span.Days + and + IGSS.Properties.Resources.IDS_TIME_DAYS + and;
                }
            }
            if (span.Hours > 0)
            {
                if (span.Hours == 1)
                {
                    result += span.Hours + and + IGSS.Properties.Resources.IDS_TIME_HOUR + and;
                }
                else
                {
                    result += span.Hours + and + IGSS.Properties.Resources.IDS_TIME_HOURS + and;
                }
            }
            if (span.Minutes > 0)
            {
                if (span.Minutes == 1)
                {
                    result += span.Minutes + and + IGSS.Properties.Resources.IDS_TIME_MINUTE + and;
                }
                else
                {
                    result += span.Minutes + and + IGSS.Properties.Resources.IDS_TIME_MIN + and;
                }
            }
            //I'll only show seconds if there are no days involved.
            if ((span.Seconds > 0 && span.Days == 0) || (string.IsNullOrEmpty(result)))
            {
                result += span.Seconds + and + IGSS.Properties.Resources.IDS_TIME_SEC;
            }
            // Each part ends with a space, so the last one is trimmed.
            return (result.TrimEnd());
        }

        private void WidgetAlarmTrends_Resize(object sender, EventArgs e)
        {
            this.UpdateSizes();
        }

        /// <summary>
        /// Goes through the Back button, so a right click takes the same history step as clicking
        /// Back.
        /// </summary>
        private void pieChart1_rightClick(object sender, EventArgs e)
        {
            buttonBack.PerformClick();
        }


        /// <summary>
        /// Maps the combo index to a view mode with explicit checks, because the enum order differs
        /// from the item order. It then rebuilds the grid unless the list is hidden, shows the
        /// spike timeline only in pie mode, and updates the active-alarm timer.
        /// </summary>
        private void comboBoxView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.tabGridHeader.Text = comboBoxView.Text;
            if (comboBoxView.SelectedIndex == 0)
            {
                m_viewMode = viewModes.Pie;
            }
            else if (comboBoxView.SelectedIndex == 1)
            {
                m_viewMode = viewModes.AlarmsActive;
            }
            else if (comboBoxView.SelectedIndex == 2)
            {
                m_viewMode = viewModes.AlarmTop;
            }
            else if (comboBoxView.SelectedIndex == 3)
            {
                m_viewMode = viewModes.ElementTop;
            }
            else if (comboBoxView.SelectedIndex == 4)
            {
                m_viewMode = viewModes.AlarmDuration;
            }
            else if (comboBoxView.SelectedIndex == 5)
            {
                m_viewMode = viewModes.ElementDuration;
            }
            if (!m_hideAlarmList)
            {
                updateGridPanel(null, false);
                alarmSpiker.Visible = (m_viewMode == viewModes.Pie);
            }
            SetAlarmListTimer();
        }
        /// <summary>
        /// The reverse mapping from view mode to combo index. Setting the index raises
        /// comboBoxView_SelectedIndexChanged, which applies the mode.
        /// </summary>
        private void SetCurrentView()
        {
            if (m_viewMode == viewModes.Pie)
            {
                comboBoxView.SelectedIndex = 0;
            }
            else if (m_viewMode == viewModes.AlarmsActive)
            {
                comboBoxView.SelectedIndex = 1;
            }
            else if (m_viewMode == viewModes.AlarmTop)
            {
                comboBoxView.SelectedIndex = 2;
            }
            else if (m_viewMode == viewModes.ElementTop)
            {
                comboBoxView.SelectedIndex = 3;
            }
            else if (m_viewMode == viewModes.AlarmDuration)
            {
                comboBoxView.SelectedIndex = 4;
            }
            else if (m_viewMode == viewModes.ElementDuration)
            {
                comboBoxView.SelectedIndex = 5;
            }
        }

        private void InitViews()
        {
            UpdateViews();
        }

        /// <summary>
        /// Sets panel visibility from the lock and hide settings. When both the statistics and the
        /// pie are hidden, their panel is hidden and the grid fills the widget. Otherwise the grid
        /// docks at the bottom.
        /// </summary>
        private void UpdateViews()
        {
            panelNavigator.Visible = !m_lockView;
            comboBoxView.Enabled = !m_lockView;
            panelViewSelect.Visible = !m_hideAlarmList;
            if (m_lockView)
            {
                panelTop.Visible = false;
            }
            else
            {
                panelTop.Visible = true;
            }

            panelInfo.Visible = !m_hideStatistics;
            panelLeftBack.Visible = !m_hideStatistics;
            pieChart1.Dock = DockStyle.Fill;
            pieChart1.Visible = !m_hidePie;
            pieChart1.NavigatePie = !m_lockView;
            panelGrid.Visible = !m_hideAlarmList;
            panelGridHeader.Visible = !m_hideAlarmList;
            if (m_hideStatistics && m_hidePie)
            {
                panelInfoAndPie.Visible = false;
                panelGrid.Dock = DockStyle.Fill;
            }
            else
            {
                panelInfoAndPie.Visible = true;
                panelGrid.Dock = DockStyle.Bottom;
            }

            UpdateSizes();
        }

        /// <summary>
        /// Gives the pie and the left panel half the widget width each, when the pie is wider than
        /// tall or narrower than the left panel and the half stays above the panel's minimum width.
        /// The grid height is width-dependent. At 900 x 500 with a 30-pixel navigator and a
        /// 240-pixel info panel, the limit is 900 - 43 - 30 - 178 = 649 and the height is 900 - (80
        /// + 30 + 500 - 240 - 12) = 542. Heights under 126 leave the grid unchanged.
        /// </summary>
        private void UpdateSizes()
        {
            if (pieChart1.Width >= this.panelLeftBack.Width && pieChart1.Height < pieChart1.Width)
            {
                int newWidth = this.Width / 2;
                if (newWidth > panelLeftBack.MinimumSize.Width)
                {
                    pieChart1.Width = newWidth;
                    this.panelLeftBack.Width = newWidth;
                }
            }
            else if (pieChart1.Width < this.panelLeftBack.Width)
            {
                if (this.panelLeftBack.Width > panelLeftBack.MinimumSize.Width)
                {
                    int newWidth = this.Width / 2;
                    if (newWidth > panelLeftBack.MinimumSize.Width)
                    {
                        pieChart1.Width = newWidth;
                        this.panelLeftBack.Width = newWidth;
                    }

                }
            }
            int curHeight = this.Height;
            int minHeightLists = this.Height - 43 - (panelNavigator.Height) - 178;
            int otherWidth = 80 + (panelNavigator.Height) + this.Width - this.panelInfo.Width - 12;
            curHeight = curHeight - otherWidth;
            if (curHeight > minHeightLists)
            {
                curHeight = minHeightLists;
            }
            if (curHeight >= 126)
            {
                // The width of 0 is left to docking, and only the height counts.
                panelGrid.Size = new Size(0, curHeight);
            }
        }

        /// <summary>
        /// The timer runs when the active-alarm list is on screen, or whenever blinking is on,
        /// since the pie then needs fresh active states.
        /// </summary>
        private void SetAlarmListTimer()
        {
            if ((m_viewMode == viewModes.AlarmsActive && m_hideAlarmList == false) || m_blinkAlarms)
            {
                timerRefreshActiveAlarms.Enabled = true;
            }
            else
            {
                timerRefreshActiveAlarms.Enabled = false;
            }
        }

        /// <summary>
        /// Draws a 16 x 16 swatch for the ribbon color button. It lays a white fill, the chosen
        /// color, a translucent gray gradient for the border and an inner square of the chosen
        /// color, then two light lines along the top and left edges. Color.Empty leaves the current
        /// image unchanged.
        /// </summary>
        private void setColorButtonsColors(Color backColor)
        {
            Rectangle rect1;
            Bitmap bitMap1;
            Graphics graphic;
            SolidBrush brush;
            LinearGradientBrush brush2;
            if (backColor != Color.Empty)
            {
                rect1 = new Rectangle(1, 1, 14, 14);

                bitMap1 = new Bitmap(16, 16);
                graphic = Graphics.FromImage(bitMap1);
                using (brush = new SolidBrush(Color.White))
                {
                    graphic.FillRectangle(brush, rect1);
                }
                using (brush = new SolidBrush(backColor))
                {
                    graphic.FillRectangle(brush, rect1);
                }
                using (brush2 = new LinearGradientBrush(rect1,
                    Color.FromArgb(130, 150, 150, 150),
                    Color.FromArgb(130, 80, 80, 80),
                    LinearGradientMode.ForwardDiagonal))
                {
                    graphic.FillRectangle(brush2, rect1);
                }
                // Shrinks the square by one pixel on each side, so the gradient stays visible only
                // as a one-pixel border.
                rect1.Inflate(-1, -1);
                using (brush = new SolidBrush(backColor))
                {
                    graphic.FillRectangle(brush, rect1);
                }
                graphic.DrawLine(new Pen(Color.FromArgb(125, Color.White)), 3, 2, 13, 2);
                graphic.DrawLine(new Pen(Color.FromArgb(125, Color.White)), 2, 2, 2, 13);
                IGSS.MainForm.app.colorPickerTrendPieBack.Image = bitMap1;
               
                graphic.Dispose();
            }
        }

        #region Ribbons
        private void timeSpanTrend_ValueChanged(object sender, EventArgs e)
        {
            // Each ribbon handler below copies its control's value into a setting and calls
            // setDirty, so the change is saved with the layout.
            m_compareSpan = IGSS.MainForm.app.timeSpanTrend_DontTranslate.Value;
            this.setDirty();
        }


        private void timeSpanTrendOffset_ValueChanged(object sender, EventArgs e)
        {
            m_compareSpanOffset = IGSS.MainForm.app.timeSpanTrendOffset_DontTranslate.Value;
            this.setDirty();
        }

        private void colorPickerTrendPieBack_SelectedColorChanged(object sender, EventArgs e)
        {
            m_pieBackgroundColor = IGSS.MainForm.app.colorPickerTrendPieBack.SelectedColor;
            this.setColorButtonsColors(m_pieBackgroundColor);
            pieChart1.BackColor = m_pieBackgroundColor;
            this.setDirty();
        }

        private void comboTrendInitialView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A direct cast from the index, which is why the item order of the initial-view combo
            // must match oType.
            m_initialView = (oType)IGSS.MainForm.app.comboTrendInitialView_DontTranslate.SelectedIndex;

            if (m_initialView == oType.Area)
            {
                // An area start view needs areas, so ignoring areas is switched off and locked
                // while it is selected.
                IGSS.MainForm.app.checkTrendExcludeAreas.Checked = false;
                IGSS.MainForm.app.checkTrendExcludeAreas.Enabled = false;

            }
            else
            {
                IGSS.MainForm.app.checkTrendExcludeAreas.Enabled = true;
            }

            // Every start view except the overview needs a name, so the name label and box are
            // shown only then.
            if (m_initialView != oType.All)
            {
                IGSS.MainForm.app.labelTrendView.Text = IGSS.MainForm.app.comboTrendInitialView_DontTranslate.SelectedItem.ToString() + " name:";
                IGSS.MainForm.app.labelTrendView.Visible = true;
                IGSS.MainForm.app.textTrendInitialView_DontTranslate.Visible = true;
                IGSS.MainForm.app.invalidateCurrentRibbon();
            }
            else
            {
                IGSS.MainForm.app.textTrendInitialView_DontTranslate.Visible = false;
                IGSS.MainForm.app.labelTrendView.Visible = false;
                IGSS.MainForm.app.invalidateCurrentRibbon();
            }
            this.setDirty();
        }

        private void textTrendInitialView_KeyUp(object sender, EventArgs e)
        {
            // Stored trimmed, and used as given in the filter strings and slice names.
            m_initialViewName = IGSS.MainForm.app.textTrendInitialView_DontTranslate.Text.Trim();
            this.setDirty();
        }

        private void checkTrendLockView_CheckedChanged(object sender, EventArgs e)
        {
            m_lockView = IGSS.MainForm.app.checkTrendLockView.Checked;
            this.UpdateViews();
            this.setDirty();
        }

        private void checkTrendHideList_CheckedChanged(object sender, EventArgs e)
        {
            m_hideAlarmList = IGSS.MainForm.app.checkTrendHideList.Checked;
            this.UpdateViews();
            this.setDirty();
        }

        private void checkTrendHideStats_CheckedChanged(object sender, EventArgs e)
        {
            m_hideStatistics = IGSS.MainForm.app.checkTrendHideStats.Checked;
            this.UpdateViews();
            this.setDirty();
        }

        private void checkTrendHidePie_CheckedChanged(object sender, EventArgs e)
        {
            m_hidePie = IGSS.MainForm.app.checkTrendHidePie.Checked;
            this.UpdateViews();
            this.setDirty();
        }

        private void checkTrendExcludeAreas_CheckedChanged(object sender, EventArgs e)
        {
            m_ignoreAreas = IGSS.MainForm.app.checkTrendExcludeAreas.Checked;
            this.setDirty();
        }

        private void checkTrendBlinkAlarm_CheckedChanged(object sender, EventArgs e)
        {
            m_blinkAlarms = IGSS.MainForm.app.checkTrendBlinkAlarm.Checked;
            pieChart1.BlinkAlarms = m_blinkAlarms;
            SetAlarmListTimer();
            pieChart1.Invalidate();
            this.setDirty();
        }

        private void radioTrendPieSizeByCount_CheckedChanged(object sender, EventArgs e)
        {
            // Attached only to the count radio but reads the duration radio, so it relies on the
            // two radios changing state together.
            m_pieSizeByDuration = IGSS.MainForm.app.radioTrendPieSizeByDuration.Checked;
            pieChart1.SizeByDuration = m_pieSizeByDuration;
            this.setDirty();
        }

        private void radioTrendPieColorByCount_CheckedChanged(object sender, EventArgs e)
        {
            m_pieColorByDuration = IGSS.MainForm.app.radioTrendPieColorByDuration.Checked;
            pieChart1.ColorByDuration = m_pieColorByDuration;
            this.setDirty();
        }

        /// <summary>
        /// Handles both the start and end radios. Choosing either clears the offset option and
        /// disables the offset picker, and the guard keeps the offset handler from reacting to that
        /// change.
        /// </summary>
        private void radioTrendBeforeTime_CheckedChanged(object sender, EventArgs e)
        {
            if (imChecking == true)
            {
                return;
            }
            else
            {
                imChecking = true;
                m_compareBeforeEndTime = IGSS.MainForm.app.radioTrendBeforeEndTime.Checked;
                if (IGSS.MainForm.app.radioTrendBeforeEndTime.Checked ||
                    IGSS.MainForm.app.radioTrendBeforeTimeStart.Checked)
                {
                    IGSS.MainForm.app.radioTrendBeforeTimeOffset.Checked = false;
                    m_compareBeforeOffset = false;
                    IGSS.MainForm.app.timeSpanTrendOffset_DontTranslate.Enabled = false;
                }
            }
            imChecking = false;
            this.setDirty();
        }

        /// <summary>
        /// Choosing the offset option clears the start and end radios, and the offset picker is
        /// enabled only while this option is on. The guard makes the start/end handler ignore those
        /// changes.
        /// </summary>
        private void radioTrendBeforeOffset_CheckedChanged(object sender, EventArgs e)
        {
            if (imChecking == true)
            {
                return;
            }
            else
            {
                imChecking = true;
                m_compareBeforeOffset = IGSS.MainForm.app.radioTrendBeforeTimeOffset.Checked;
                if (m_compareBeforeOffset == true)
                {
                    IGSS.MainForm.app.radioTrendBeforeEndTime.Checked = false;
                    IGSS.MainForm.app.radioTrendBeforeTimeStart.Checked = false;
                    m_compareBeforeEndTime = false;
                }
                IGSS.MainForm.app.timeSpanTrendOffset_DontTranslate.Enabled = m_compareBeforeOffset;
            }
            imChecking = false;
            this.setDirty();
        }

        private void checkTrendFilterAbove_CheckedChanged(object sender, EventArgs e)
        {
            m_useAbovePriorityFilter = IGSS.MainForm.app.checkTrendFilterAbove.Checked;
            IGSS.MainForm.app.numTrendFilterAbove.Enabled = m_useAbovePriorityFilter;
            this.setDirty();
        }

        private void checkTrendFilterBelow_CheckedChanged(object sender, EventArgs e)
        {
            m_useBelowPriorityFilter = IGSS.MainForm.app.checkTrendFilterBelow.Checked;
            IGSS.MainForm.app.numTrendFilterBelow.Enabled = m_useBelowPriorityFilter;
            this.setDirty();
        }

        private void numTrendFilterAbove_ValueChanged(object sender, EventArgs e)
        {
            m_abovePriorityFilter = (int)IGSS.MainForm.app.numTrendFilterAbove.Value;
            this.setDirty();
        }

        private void numTrendFilterBelow_ValueChanged(object sender, EventArgs e)
        {
            m_belowPriorityFilter = (int)IGSS.MainForm.app.numTrendFilterBelow.Value;
            this.setDirty();
        }

        private void timeTrendFilterBefore_ValueChanged(object sender, EventArgs e)
        {
            m_useBeforeTimeFilter = IGSS.MainForm.app.timeTrendFilterBefore.Checked;
            // Only the hour and minute of the picker are kept. The picker's check box turns the
            // filter on and off.
            m_beforeTimeFilter = TimeSpan.FromHours(IGSS.MainForm.app.timeTrendFilterBefore.Value.Hour).Add(TimeSpan.FromMinutes(IGSS.MainForm.app.timeTrendFilterBefore.Value.Minute));
            this.setDirty();
        }

        private void timeTrendFilterAfter_ValueChanged(object sender, EventArgs e)
        {
            m_useAfterTimeFilter = IGSS.MainForm.app.timeTrendFilterAfter.Checked;
            m_afterTimeFilter = TimeSpan.FromHours(IGSS.MainForm.app.timeTrendFilterAfter.Value.Hour).Add(TimeSpan.FromMinutes(IGSS.MainForm.app.timeTrendFilterAfter.Value.Minute));
            this.setDirty();
        }

        #endregion


        /// <summary>
        /// Runs once a minute, as set in the designer. It skips the tick while a request is
        /// running, or when neither blinking nor a visible active list needs fresh data. The timer
        /// is stopped during the fetch and restarted in the finally, so slow fetches do not pile
        /// up, and only the active view's grid is rebuilt.
        /// </summary>
        private void timerRefreshActiveAlarms_Tick(object sender, EventArgs e)
        {
            if (m_inRequest)
            {
                return;
            }
            if (!m_blinkAlarms && m_viewMode != viewModes.AlarmsActive)
            {
                return;
            }
            if (!m_blinkAlarms && m_hideAlarmList)
            {
                return;
            }
            this.timerRefreshActiveAlarms.Stop();
            this.m_inRequest = true;
            
            try
            {
                m_activeAlarmTable = m_conf.getActiveAlarmData();
            }
            finally
            {
                this.m_inRequest = false;
                this.timerRefreshActiveAlarms.Start();
            }
            if (m_viewMode == viewModes.AlarmsActive)
            {
                updateGridPanel(null, false);
            }

        }

        /// <summary>
        /// Jumps the pie to the alarm number, object, diagram or area in the clicked cell, using
        /// the current grid layout to tell which column is which. Clicks on other columns, on
        /// headers, or while the view is locked are ignored. The new step is recorded in history
        /// before navigating.
        /// </summary>
        private void dataGridAlarms_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (m_lockView)
            {
                return;
            }
            if (e.ColumnIndex > 3 || e.ColumnIndex < 0)
            {
                return;
            }
            if (e.RowIndex < 0 || e.RowIndex > dataGridAlarms.Rows.Count - 1)
            {
                return;
            }
            HistoryItem item = new HistoryItem();
            
            switch (m_viewMode)
            {
                case viewModes.Pie:
                    {
                        // Pie-mode layout: column 0 is the alarm number, 1 the object, 2 the
                        // diagram and 3 the area, so the area and diagram of the row are kept as
                        // context.
                        item.Name = dataGridAlarms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        item.Area = dataGridAlarms.Rows[e.RowIndex].Cells[3].Value.ToString();
                        item.Diagram = dataGridAlarms.Rows[e.RowIndex].Cells[2].Value.ToString();
                        if (e.ColumnIndex == 0)
                        {
                            item.pieViewMode = PieViewModes.AlarmView;
                        }
                        else if (e.ColumnIndex == 1)
                        {
                            item.pieViewMode = PieViewModes.ObjectView;
                        }
                        else if (e.ColumnIndex == 2)
                        {
                            item.pieViewMode = PieViewModes.DiagramView;
                        }
                        else if (e.ColumnIndex == 3)
                        {
                            item.pieViewMode = PieViewModes.AreaView;
                        }
                        else
                        {
                            return;
                        }

                        break;
                    }
                case viewModes.AlarmsActive:
                    {
                        // Active-mode layout: column 2 is the area, and column 3 passes the range
                        // check but is not navigable.
                        item.Name = dataGridAlarms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                        item.Area = dataGridAlarms.Rows[e.RowIndex].Cells[2].Value.ToString();

                        if (e.ColumnIndex == 0)
                        {
                            item.pieViewMode = PieViewModes.AlarmView;
                        }
                        else if (e.ColumnIndex == 1)
                        {
                            item.pieViewMode = PieViewModes.ObjectView;
                        }
                        else if (e.ColumnIndex == 2)
                        {
                            item.pieViewMode = PieViewModes.AreaView;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    }
                case viewModes.AlarmTop:
                case viewModes.AlarmDuration:
                    {
                        if (e.ColumnIndex == 0)
                        {
                            item.Name = dataGridAlarms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            item.pieViewMode = PieViewModes.AlarmView;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    }
                case viewModes.ElementTop:
                case viewModes.ElementDuration:
                    {
                        if (e.ColumnIndex == 0)
                        {
                            item.Name = dataGridAlarms.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                            item.pieViewMode = PieViewModes.ObjectView;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    }
            }
            Navigator.BrowsedTo(item.pieViewMode, item.Name, item.Area, item.Diagram);
            this.Browsed();
            NavigateToView(item);
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
           // Forces a reload of the last range given to refreshTime, bypassing the minimum age.
           this.refreshTime(this.m_startTimeRefresh, this.m_endTimeRefresh, true);
        }

        /// <summary>
        /// Formats cells by their column's marker tag. Local-time cells are converted with
        /// ToLocalTime, and time cells in or before year 2000 are shown blank. Duration cells hold
        /// Int64 ticks and are shown as readable spans.
        /// </summary>
        private void dataGridAlarms_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.CellStyle.Tag==this.useLocalTimeTag && e.Value.ToString().Length>0)
            {
                DateTime tVal = DateTime.Parse(e.Value.ToString()).ToLocalTime();
                if (tVal.Year > 2000)
                {
                    e.Value = tVal;
                }
                else
                {
                    e.Value="";
                }

            }
            else if (e.CellStyle.Tag==this.useUTCTimeTag  && e.Value.ToString().Length>0)
            {
                DateTime tVal = DateTime.Parse(e.Value.ToString());
                if (tVal.Year > 2000)
                {
                    e.Value = tVal;
                }
                else
                {
                    e.Value="";
                }
            }
            else if (e.CellStyle.Tag == this.useDurationTag)
            {
                e.Value = this.getHumanTimeSpan(TimeSpan.FromTicks((Int64)e.Value));
            }
        }
        /// <summary>
        /// Formats a value with one decimal and puts back a leading zero that "#.#" leaves out. For
        /// example, 0.04 becomes "0", 0.5 goes from ".5" to "0.5", -0.5 goes from "-.5" to "-0.5",
        /// and 12.34 becomes "12.3". Commas are checked too, for cultures that use a comma as the
        /// decimal separator.
        /// </summary>
        public string ToDigit(double value)
        {
            string numberString = value.ToString("#.#");
            if (numberString.Length == 0)
            {
                return "0";
            }
            if(numberString.Length==2)
            {
                if (numberString.StartsWith(".") || numberString.StartsWith(","))
                {
                    numberString ="0"+numberString;
                }
            }
            if (numberString.Length == 3)
            {
                if (numberString.StartsWith("-.") || numberString.StartsWith("-,"))
                {
                    numberString = "-0" + numberString.Substring(1);
                }
            }
            return numberString;
        }

        /// <summary>
        /// After a UI language change, refreshes the labels and grid for the current slice and
        /// reloads the view combo items from the resources. The change handler is detached while
        /// the items are cleared and refilled, so the grid is not rebuilt in between, and the old
        /// index is restored before it is attached again.
        /// </summary>
        private void cultureManager_UICultureChanged(CultureInfo newCulture)
        {
            if (panelInfo.Visible == true)
            {
                this.updateInfoPanel(this.m_currentSlice, false);
            }
            if (panelGrid.Visible == true)
            {
                this.updateGridPanel(this.m_currentSlice, false);
            }
            this.comboBoxView.SelectedIndexChanged -= new EventHandler(this.comboBoxView_SelectedIndexChanged);
            int index = comboBoxView.SelectedIndex;
            this.comboBoxView.Items.Clear();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetAlarmTrends));
            this.comboBoxView.Items.AddRange(new object[] {
            resources.GetString("comboBoxView.Items"), 
            resources.GetString("comboBoxView.Items1"), 
            resources.GetString("comboBoxView.Items2"), 
            resources.GetString("comboBoxView.Items3"), 
            resources.GetString("comboBoxView.Items4"), 
            resources.GetString("comboBoxView.Items5") });
            this.comboBoxView.Name = "comboBoxView";
            comboBoxView.SelectedIndex = index;
            this.comboBoxView.SelectedIndexChanged += new EventHandler(this.comboBoxView_SelectedIndexChanged);
        }
    }
}
