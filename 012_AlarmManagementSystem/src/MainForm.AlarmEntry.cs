/*
 * Handles events raised from the IGSS side and draws the overview tab of the main form. Incoming
 * alarms go through the global filters (only while SuperFilterActive is set), then through the
 * sending station's filter and filter group. Survivors are merged into the shared AMSAlarms
 * collection; a new alarm is also appended as a row to dataGridAlarms. Calendar-setup requests
 * switch currentCalendarSetup and flag the engine. The three event handlers re-post themselves
 * with BeginInvoke when called off the form's thread, so grid, log and control updates run on the
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using IGSS;

using Calendar;


namespace AlarmManagementSystem
{
    public partial class MainForm : Office2007RibbonForm
    {
        private List<Operator> AMSOperators;
        /// <summary>
        /// Together with AMSOperators, the count sets how many ring positions the overview paint
        /// handler lays out.
        /// </summary>
        private List<IGSSServer> IGSS_Servers;
        private List<CalendarSetup> AMSCalendarSets;
        private Configuration AMSConfig;
        private Engine AMSEngine;
        private static dbglog AMSLog;
        private DoubleBufferPanel panelOverview;
        private PanelEx panelObjectAMS;
        private DataGridViewX dataGridAlarms;

        /// <summary>
        /// The sender is the alarm record itself. AddAlarm's result decides the branch: an index of
        /// zero or more refreshes that entry in the alarm log, and -1 adds a grid row. Any other
        /// negative value takes neither branch.
        /// </summary>
        public void addAlarmEntry(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                // BeginInvoke is asynchronous, so the raising thread returns before the alarm is
                // filtered or stored.
                BeginInvoke(new EventHandler(addAlarmEntry), new Object[] { sender, e });
                return;
            }

            ALREC_AMS alarm = (ALREC_AMS)sender;

            if (alarm == null)
                return;

            // The filter checks below run with the static CurrentAlarms pointing at this form's
            // alarm collection. It is assigned again just before AddAlarm.
            Calendar.Filter.CurrentAlarms = AMSAlarms;

            int insertIndex = -1;
            bool filtered = false;

            if (AMSConfig.LogLevel == LOGLEVEL.VERBOSE)
                addLogEntry(Properties.Resources.AlarmReceived + ": " + Properties.Resources.Number_ + alarm.alno + " " + Properties.Resources.ObjectName_ + ": " + alarm.objectname, null);

            AMSLog.logEvent(SEVERITY.INFO, 0, "Alarm received : alno: " + alarm.alno + " object name: " + alarm.objectname);

            //Check to see if alarm is filtered
            if (AMSConfig.SuperFilterActive)
            {
                // The global filter is tested before the global filter group. The first match logs
                // and returns, so station filters are never consulted for that alarm.
                if (AMSConfig.GlobalFilter != null && AMSConfig.GlobalFilter.isAlarmFiltered(alarm))
                {
                    addLogEntry(Properties.Resources.GlobalFilter_ + AMSConfig.GlobalFilter.Name + Properties.Resources._filtersAlarm_ + alarm.alno + " - " + alarm.objectname + Properties.Resources._in_ + alarm.areaname, null);
                    AMSLog.logEvent(SEVERITY.INFO, 0, "Global filter: " + AMSConfig.GlobalFilter.Name + " filters alarm: " + alarm.alno + " - " + alarm.objectname + " in " + alarm.areaname);
                    return;
                }
                else if (AMSConfig.GlobalFilterGroup != null && AMSConfig.GlobalFilterGroup.isAlarmFiltered(alarm))
                {
                    addLogEntry(Properties.Resources.GlobalFilterGroup_ + AMSConfig.GlobalFilterGroup.Name + Properties.Resources._filtersAlarm_ + alarm.alno + " - " + alarm.objectname + Properties.Resources._in_ + alarm.areaname, null);
                    AMSLog.logEvent(SEVERITY.INFO, 0, "Global filter group: " + AMSConfig.GlobalFilterGroup.Name + " filters alarm: " + alarm.alno + " - " + alarm.objectname + " in " + alarm.areaname);
                    return;
                }
            }


            Filter localfilter = null;
            FilterGroup localfiltergroup = null;
            // If no server matches the station name, both locals stay null and the alarm is not
            // station-filtered.
            if (getServerByName(alarm.stationname) != null)
            {
                localfilter = this.getServerByName(alarm.stationname).Filter;
                localfiltergroup = this.getServerByName(alarm.stationname).FilterGroup;
            }

            if (localfilter != null)
            {
                // The server's filter is swapped for the one found by the same name. If that name
                // is not found, the filter is skipped.
                localfilter = getFilterByName(localfilter.Name);
                if (localfilter != null)
                {
                    filtered = localfilter.isAlarmFiltered(alarm);
                }
            }

            // The OR means a match by either the filter or the group is enough to drop the alarm.
            if (localfiltergroup != null)
                filtered |= localfiltergroup.isAlarmFiltered(alarm);
                
            //Igss server is not filtered regular filter and regular filtergroup are used
            if (filtered)
            {
                addLogEntry(Properties.Resources.Station_ + alarm.stationname + Properties.Resources._filtersAlarm_ + alarm.alno + " - " + alarm.objectname + Properties.Resources._in_ + alarm.areaname, null);
                AMSLog.logEvent(SEVERITY.INFO, 0, "Station: " + alarm.stationname + " filters alarm: " + alarm.alno + " - " + alarm.objectname + " in " + alarm.areaname);
                return;
            }
           
            Calendar.Filter.CurrentAlarms = AMSAlarms;

            insertIndex = AMSAlarms.AddAlarm(alarm, this);

            if (insertIndex >= 0)
                this.updateAlarmInAlarmLog(AMSAlarms[insertIndex]);

            if (insertIndex == -1)
            {
                addLogEntry(Properties.Resources.Station_ + alarm.stationname + Properties.Resources._raisesNewAlarm_ + alarm.alno + " - " + alarm.objectname + Properties.Resources._in_ + alarm.areaname, null);
                AMSLog.logEvent(SEVERITY.INFO, 0, "Station: " + alarm.stationname + " raises new alarm: " + alarm.alno + " - " + alarm.objectname + " in " + alarm.areaname);
                
                IGSSServer station = this.getServerByName(alarm.stationname);

                if (station != null)
                    station.countOneAlarm();

                // The row array is sized by the grid, but indices 0 to 21 are written, so the grid
                // needs at least 22 columns.
                int columnCount = dataGridAlarms.ColumnCount;
                string[] newrow = new string[columnCount];
                newrow[0] = alarm.stationname;
                newrow[1] = alarm.objectname;
                newrow[2] = alarm.description;
                // A time in year 1999 or earlier counts as unset, and its date and time cells stay
                // null. Set times are shown in local time as a short date plus a long time.
                if (((DateTime)alarm.beg_time).Year > 1999)
                {
                    newrow[3] = ((DateTime)alarm.beg_time).ToLocalTime().ToShortDateString();
                    newrow[4] = ((DateTime)alarm.beg_time).ToLocalTime().ToLongTimeString();
                }
                if (((DateTime)alarm.ack_time).Year > 1999)
                {
                    newrow[5] = ((DateTime)alarm.ack_time).ToLocalTime().ToShortDateString();
                    newrow[6] = ((DateTime)alarm.ack_time).ToLocalTime().ToLongTimeString();
                }
                if (((DateTime)alarm.end_time).Year > 1999)
                {
                    newrow[7] = ((DateTime)alarm.end_time).ToLocalTime().ToShortDateString();
                    newrow[8] = ((DateTime)alarm.end_time).ToLocalTime().ToLongTimeString();
                }
                newrow[9] = alarm.valuetext;
                newrow[10] = alarm.value.ToString();
                newrow[11] = alarm.worsttext;
                newrow[12] = alarm.worst.ToString();
                newrow[13] = alarm.priority.ToString();
                newrow[14] = alarm.alarmtext;
                newrow[15] = alarm.areaname;
                newrow[16] = alarm.username;
                newrow[17] = alarm.alno.ToString();
                newrow[18] = alarm.state.ToString();
                newrow[19] = alarm.driverID.ToString();
                newrow[20] = alarm.nodeName;
                newrow[21] = alarm.ListID.ToString();
                dataGridAlarms.Rows.Add(newrow);
                // Only rows in state ALM_MASK_EA take the alarm's colour. The last grid row is
                // used because Rows.Add appended it.
                if (alarm.state == AlmMask.ALM_MASK_EA) //Alarms with the returned status are highlighted
                {
                    DataGridViewCellCollection cellStyles = dataGridAlarms.Rows[dataGridAlarms.Rows.Count - 1].Cells;
                    foreach (DataGridViewCell cellStyle in cellStyles)
                    {
                        cellStyle.Style.ForeColor = (alarm.color);
                    }
                }
                // Counters are refreshed and the current grid filter is re-applied so the new row
                // follows the selected view.
                UpdateTabAlarmCounters(null, null);
                this.cBGridFilter_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// The sender's string is the requested setup name. Empty names and the current name are
        /// ignored, and unknown names are dropped without a log entry.
        /// </summary>
        public void setCalendarKey(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(setCalendarKey), new Object[] { sender, e });
                return;
            }

            string setupname = sender.ToString();
            if (setupname.Length > 0 && setupname != currentCalendarSetup)
            {
                bool namefound = false;
                foreach (CalendarSetup cs in this.AMSCalendarSets)
                {
                    // Matching against the setup keys is case-insensitive. The name is stored as
                    // received, though, and the check against currentCalendarSetup is
                    // case-sensitive. For example, with current "Night", a request for "night"
                    // passes that check, matches a key and raises ChangeCalendars again.
                    if (cs.key.ToLower() == setupname.ToLower())
                    {
                        namefound = true;
                        break;
                    }
                }
                if (namefound)
                {
                    currentCalendarSetup = setupname;
                    AMSEngine.ChangeCalendars = true;
                    addLogEntry(Properties.Resources.IgssCalendarRequest + ": " + setupname, null);
                    AMSLog.logEvent(SEVERITY.INFO, 0, "IGSS requested calendars to follow setup: " + setupname);
                }
            }
        }

        /// <summary>
        /// Writes a warning naming the configured IGSS calendar object to both the on-screen log
        /// and AMSLog.
        /// </summary>
        public void badCalendarKey(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(badCalendarKey), new Object[] { sender, e });
                return;
            }

            addLogEntry(Properties.Resources.WarnIGSSCalObj + ": " + AMSConfig.IgssCalendarObject + " " + Properties.Resources.wasNotFoundInIGSS + " .", null);
            AMSLog.logEvent(SEVERITY.WARNING, 0, "Warning: IGSS calendar object: " + AMSConfig.IgssCalendarObject + " was not found in the IGSS Configuration.");
        }

        /// <summary>
        /// This method paints the Overview tab
        /// This method is called when the main form is resized and when
        /// AMS is run so that the size and locations of the IGSS servers, the operators
        /// and also the AMS itself are determined here
        /// </summary>
        private void panelOverview_Paint(object sender, PaintEventArgs e)
        {
            // By default the whole panel is the layout area.
            int w = this.panelOverview.Width;
            int h = this.panelOverview.Height;
            int x = 0;
            int y = 0;
            // Only the length of the sender's type name is compared, against 17 characters. Any
            // other length switches the layout area to the clip rectangle.
            if (sender.GetType().Name.Length != "DoubleBufferPanel".Length)
            {
                w = e.ClipRectangle.Width;
                h = e.ClipRectangle.Height;
                x = e.ClipRectangle.X;
                y = e.ClipRectangle.Y;
            }

            Point center = new Point(x + w / 2, y + h / 2);
            // After the offset, center holds the AMS panel's top-left corner, which places that
            // panel in the middle of the area.
            center.Offset((-this.panelObjectAMS.Width) / 2, (-this.panelObjectAMS.Height) / 2);
            this.panelObjectAMS.Location = center;
            int offset = 0;
            // These are the semi-axes of the ring, leaving 100 and 80 pixels of margin. For
            // example, w=900 and h=580 give a=400 and b=250.
            int a = (w - 100) / 2;
            int b = (h - 80) / 2;
            // Each server and operator gets one slot, filled by panel child controls from index 4
            // on; the first four children are skipped. If there are fewer such children than
            // slots, nothing is placed or drawn.
            int serveroffset = this.IGSS_Servers.Count + this.AMSOperators.Count;
            if (serveroffset > 0 && this.panelOverview.Controls.Count - 4 >= serveroffset)
            {
                // Slots are spaced evenly starting at the top and going counter-clockwise. For
                // example, 3 servers plus 1 operator give 90 degrees, so the slots sit at 90, 180,
                // 270 and 360 degrees: top, left, bottom, right.
                float angle = 360.0f / serveroffset;
                int fromdeg = 90;  //Begin placement at 90 degrees straight up

                Point center2 = new Point(x + w / 2, y + h / 2);
                // For each IGSS server add a frame located at an angle
                for (int i = 0; i < serveroffset; i++)
                {
                    // 0.017453292519943295 is pi/180, which converts degrees to radians. The sine
                    // is subtracted because screen y grows downward.
                    Point position2 = new Point(center.X + (int)(a * Math.Cos(0.017453292519943295 * (fromdeg + angle * i))),
                        center.Y - (int)(b * Math.Sin(0.017453292519943295 * (fromdeg + angle * i))));
                    // Shifting by half the size difference makes the slot control's centre sit on
                    // the ring point measured from the AMS panel's centre.
                    position2.Offset((-(this.panelOverview.Controls[i + 4].Width - this.panelObjectAMS.Width)) / 2,
                        (-(this.panelOverview.Controls[i + 4].Height - this.panelObjectAMS.Height)) / 2);
                    this.panelOverview.Controls[i + 4].Location = position2;
                    // Children past the slot range are treated as duplicates. For each slot, the
                    // first extra child with the same Name is placed on the same angle at two
                    // thirds of the radius. offset stays 0.
                    if (serveroffset +4+ offset < this.panelOverview.Controls.Count)  // If the IGSS server is duplicated
                    {
                        for (int j = 0; j < this.panelOverview.Controls.Count - (serveroffset + 4); j++) // Look for the duplicate
                        {
                            if (this.panelOverview.Controls[i+4].Name == this.panelOverview.Controls[serveroffset+4+j].Name)  // Station names match and duplicate was found
                            {
                                 Point position4 = new Point(center.X + (int)((2 * a / 3) * Math.Cos(0.017453292519943295 * (fromdeg + angle * i))),
                                     center.Y - (int)((2 * b / 3) * Math.Sin(0.017453292519943295 * (fromdeg + angle * i))));
                                 position4.Offset((-(this.panelOverview.Controls[serveroffset+4 + j].Width - this.panelObjectAMS.Width)) / 2,
                                     (-(this.panelOverview.Controls[serveroffset+4 + j].Height - this.panelObjectAMS.Height)) / 2);
                                 this.panelOverview.Controls[serveroffset+4 + j].Location = position4;
                                break;
                            }
                        }

                    }
                    // The connecting line runs from the area's centre to the centre of the slot
                    // control's new location. It uses black at alpha 120, so it is drawn
                    // semi-transparent.
                    Point position3 = new Point(panelOverview.Controls[i + 4].Left + panelOverview.Controls[i + 4].Width / 2, panelOverview.Controls[i + 4].Top + panelOverview.Controls[i + 4].Height / 2);
                    using (Pen pen = new Pen(Color.FromArgb(120, 0, 0, 0)))
                    {
                        e.Graphics.DrawLine(pen, center2, position3);
                    }
                }
            }
        }
    }
}
