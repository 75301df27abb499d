/*
 * Replays recorded data over a chosen time interval, driven by a timer-based state machine in
 * timer1_Tick. In PASSIVE, handlePassive waits for bit 1 of m_com.state and loads a Config;
 * INITIALIZING waits for bit 32768 and builds an EventCache over m_startTime..m_stopTime; STOPPED,
 * PLAYFWD, PLAYBWD and PAUSE then move m_curTime, and TERMINATING tears the cache down again. The
 * cache reports loading through progressCallback, which sets how far the track bar
 * (m_pgrs.progressHour) and forward playback (m_pgrsTime) may go. setCurTime is the common point
 * that moves the track bar, publishes m_com.analyzeTime, updates the time label and re-evaluates
 * which buttons are enabled. Interval, speed, on-top flag and window placement are read from the
 * HKCU "Analyzer" section at construction and load, and written back when the form closes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using IGSS;

namespace Analyzer
{
    public partial class AnalyzeDlg : Form
    {
        /// <summary>
        /// The speed table must be filled before the combo box items are added further down, and
        /// InitializeComponent must run before trackBar1, comboSpeed or checkOnTop are touched.
        /// </summary>
        public AnalyzeDlg(IGSS.comCB com, IGSS.SysCon sc, IGSS.dbglog dbg)
        {
            // Entries are in ascending order so butPlus and butMinus move one step faster or
            // slower; index 10 is "* 1", which matches defaultSpeedIdx.
            speed = new SPEEDITEM[]{
                new SPEEDITEM("* 1/1000", 0.001),
	            new SPEEDITEM("* 1/500", 0.002),
                new SPEEDITEM("* 1/100", 0.010),
                new SPEEDITEM("* 1/50", 0.020),
	            new SPEEDITEM("* 1/20", 0.050),
                new SPEEDITEM("* 1/10", 0.100),
	            new SPEEDITEM("* 1/5", 0.200),
                new SPEEDITEM("* 1/4", 0.250),
                new SPEEDITEM("* 1/3", 1.0 / 3),
	            new SPEEDITEM("* 1/2", 0.500),
                new SPEEDITEM("* 1", 1),
                new SPEEDITEM("* 2", 2),
                new SPEEDITEM("* 3", 3),
                new SPEEDITEM("* 4", 4),
                new SPEEDITEM("* 5", 5),
                new SPEEDITEM("* 10", 10),
                new SPEEDITEM("* 20", 20),
                new SPEEDITEM("* 50", 50),
                new SPEEDITEM("* 100", 100),
	            new SPEEDITEM("* 500", 500),
                new SPEEDITEM("* 1000", 1000),
            
            };

            InitializeComponent();

            m_com = com;
            m_sc = sc;
            m_dbg = dbg;

            // Starting in PASSIVE makes the first timer tick run handlePassive, which loads the
            // configuration before anything else can happen.
            m_playState = PLAYSTATE.PASSIVE;
            m_loaded = false;

            // The default interval is the two hours ending now.
            m_stopTime = DateTime.Now;
            m_startTime = m_stopTime.addIGSSTimeHour(-2);
            m_speed = 1;

            // progressHour and progressStep are in track-bar units (0 to trackBar1.Maximum, 200);
            // both start at zero because nothing is loaded yet.
            m_pgrs = new TrackBarProgress(trackBar1);
            m_pgrs.progressHour = 0;
            m_pgrs.progressStep = 0;
            m_tracking = false;
            m_initValsSent = false;

            m_formPlacement = new FormPlacementState(this, true);
            m_closing = false;

            m_pgrsCount = 0;
            m_recordCount = 0;

            // Items are added in table order, so comboSpeed.SelectedIndex is also an index into
            // speed.
            for (int i = 0; i < speed.Length; i++)
            {
                comboSpeed.Items.Add(speed[i]);
            }

            // Stored times carry AddUtcOffset(..., false); every label converts back with
            // AddUtcOffset(true) before formatting.
            IGSSTIME.AddUtcOffset(ref m_startTime, false);
            IGSSTIME.AddUtcOffset(ref m_stopTime, false);

            DateTime tmp;
            // The current value is passed as the default, so a missing key or an unparsable string
            // leaves the computed interval in place; the format matches the one FormClosing
            // writes.
            if (DateTime.TryParse(reg.myGetPrivateProfileString("Analyzer", "defaultStartTime", ((DateTime)m_startTime).ToString("yyyy-MM-dd HH:mm:ss.fff"), reg.REGDEST.HKCU), out tmp))
                m_startTime = tmp;
            if (DateTime.TryParse(reg.myGetPrivateProfileString("Analyzer", "defaultStopTime", ((DateTime)m_stopTime).ToString("yyyy-MM-dd HH:mm:ss.fff"), reg.REGDEST.HKCU), out tmp))
                m_stopTime = tmp;
            // Any nonzero stored integer counts as checked.
            checkOnTop.Checked = this.TopMost = (0 != reg.myGetPrivateProfileInt("Analyzer", "onTop", 0, reg.REGDEST.HKCU));
            // Setting SelectedIndex raises comboSpeed_SelectedIndexChanged, which replaces m_speed
            // with the table value and calls enableControls.
            comboSpeed.SelectedIndex = reg.myGetPrivateProfileInt("Analyzer", "defaultSpeed", defaultSpeedIdx, reg.REGDEST.HKCU);

            // Labels the axis for the interval and positions the current time at its start.
            calcTimeScale();
        }

        #region Variables and properties
        /// <summary>
        /// FASTTIMER is the normal tick; SLOWTIMER is used after a configuration load throws, so
        /// the next attempt waits three seconds.
        /// </summary>
        const int FASTTIMER = 200;  // milliseconds
        const int SLOWTIMER = 3000; // milliseconds

        const int defaultSpeedIdx = 10;
        SPEEDITEM[] speed;

        /// <summary>
        /// ToString returns the label so the combo box shows speedTxt while speedVal stays
        /// available through SelectedItem.
        /// </summary>
        private struct SPEEDITEM
        {
            public string speedTxt;
            public double speedVal;

            public SPEEDITEM(string speedTxt, double speedVal)
            {
                this.speedTxt = speedTxt;
                this.speedVal = speedVal;
            }

            public override string ToString()
            {
                return speedTxt;
            }
        }

        /// <summary>
        /// PAUSE has no case in timer1_Tick, so the position simply stays put; INITIALIZING and
        /// TERMINATING wait for bit 32768 of m_com.state to become set or cleared.
        /// </summary>
        private enum PLAYSTATE
        {
            PASSIVE,
            INITIALIZING,
            TERMINATING,
            STOPPED,
            PLAYFWD,
            PLAYBWD,
            PAUSE,
        }

        IGSS.comCB m_com;
        IGSS.SysCon m_sc;
        IGSS.dbglog m_dbg;
        /// <summary>
        /// Set by handlePassive and handed to every EventCache created in the INITIALIZING state.
        /// </summary>
        IGSS.Config m_conf;

        /// <summary>
        /// Start Time of interval
        /// </summary>
        IGSSTIME m_startTime;
        
        /// <summary>
        /// Stop Time of interval
        /// </summary>
        IGSSTIME m_stopTime;

        /// <summary>
        /// Current Timestamp 
        /// </summary>
        IGSSTIME m_curTime;

        /// <summary>
        /// Track bar analysis start time. Progress show between 
        /// Chosen start time and latest tracked time
        /// </summary>
        IGSSTIME m_trackStartTime;

        /// <summary>
        /// when the previous tick occurred, based on DateTime.Now
        /// </summary>
        IGSSTIME m_prevTickTime;
        /// <summary>
        /// Latest time the cache has loaded, taken from LOGHOUR progress; forward playback stops
        /// here and enableControls uses it to decide whether stepping forward is possible.
        /// </summary>
        IGSSTIME m_pgrsTime;

        /// <summary>
        /// Multiplies real elapsed milliseconds per tick, so 200 ms at "* 10" advances playback by
        /// 2 s.
        /// </summary>
        double m_speed; // playback speed multiplier
        bool m_loaded;  // config loaded
        
        PLAYSTATE m_playState;

        TrackBarProgress m_pgrs;
        EventCache m_eventCache;

        /// <summary>
        /// Also set while code assigns trackBar1.Value, so trackBar1_ValueChanged does not replay
        /// events for programmatic moves.
        /// </summary>
        bool m_tracking;    // track bar is tracked
        /// <summary>
        /// Becomes true on the first LOGHOUR callback; forward buttons stay disabled until then.
        /// </summary>
        bool m_initValsSent;// initial analog values are sent

        FormPlacementState m_formPlacement;
        /// <summary>
        /// Makes progressCallback return at once and ends the configuration retry loop.
        /// </summary>
        bool m_closing;

        /// <summary>
        /// Counts progress callbacks so recordCount is sampled only every 100th call.
        /// </summary>
        int m_pgrsCount;
        int m_recordCount;

        #endregion
        #region Program execution

        /// <summary>
        /// Starting the timer is what drives the state machine; window placement is restored before
        /// its change events are activated.
        /// </summary>
        private void AnalyzeDlg_Load(object sender, EventArgs e)
        {
            enableControls();

            timer1.Interval = FASTTIMER;
            timer1.Enabled = true;
            timer1.Start();            

            string winPlacement = reg.myGetPrivateProfileString("Analyzer", "WindowPlacement", "", reg.REGDEST.HKCU);
            m_formPlacement.setPlacementString(winPlacement);
            m_formPlacement.activateEvents();
        }

        /// <summary>
        /// TrackBarProgress gets first look at every message, and the base handler only runs when
        /// it does not consume the message.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!m_pgrs.handleMessages(ref m))
                base.WndProc(ref m);
        }

        /// <summary>
        /// m_closing is set first so callbacks arriving during shutdown do nothing; the timer and
        /// cache are stopped before the registry is written.
        /// </summary>
        private void AnalyzeDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_closing = true;
            toolStripStatusLabel1.Text = Properties.Resources.IDS_STATUS_STOPPING;

            timer1.Stop();
            if (m_eventCache != null)
                m_eventCache.stop();

            // When bit 32768 is still set, analysis control is switched off before closing.
            if (0 != (m_com.state & 32768))
            {
                Apmsgw.ap_op_analyzeCtrl(false);
            }

            reg.myWritePrivateProfileString("Analyzer", "defaultStartTime", ((DateTime)m_startTime).ToString("yyyy-MM-dd HH:mm:ss.fff"), reg.REGDEST.HKCU);
            reg.myWritePrivateProfileString("Analyzer", "defaultStopTime", ((DateTime)m_stopTime).ToString("yyyy-MM-dd HH:mm:ss.fff"), reg.REGDEST.HKCU);
            reg.myWritePrivateProfileInt("Analyzer", "onTop", (checkOnTop.Checked ? 1 : 0), reg.REGDEST.HKCU);
            reg.myWritePrivateProfileInt("Analyzer", "defaultSpeed", comboSpeed.SelectedIndex, reg.REGDEST.HKCU);

            reg.myWritePrivateProfileString("Analyzer", "WindowPlacement", m_formPlacement.getPlacementString(), reg.REGDEST.HKCU);
            m_formPlacement.deactivateEvents();

            // Puts the progress limit back at the interval start.
            m_pgrsTime = m_startTime;
        }

        #endregion
        #region User Events

        /// <summary>
        /// Derives every control's enabled state from the connection bits, the play state and where
        /// m_curTime sits between m_startTime and m_pgrsTime; it is called after almost every state
        /// change.
        /// </summary>
        private void enableControls()
        {
            bool isConnectedToDocx = (m_com != null) && (0 != (m_com.state & 32768));
            bool isConnected = (m_com != null) && (0 != (m_com.state & 1));
            bool atStart = (m_curTime == m_startTime);
            bool atProgress = (m_curTime >= m_pgrsTime);

            // The on/off button is locked while a transition is in progress and until the
            // configuration has loaded.
            butOnOff.Enabled = isConnected && m_loaded
                && (m_playState != PLAYSTATE.INITIALIZING)
                && (m_playState != PLAYSTATE.TERMINATING);
            // Image 1 is the "red.png" entry and image 0 the "green.png" entry in imagesOnOff.
            butOnOff.ImageIndex = isConnectedToDocx ? 1 : 0;

            butPeriod.Enabled = true;

            comboSpeed.Enabled = true;
            // Plus and minus are disabled at the last and first speed entry respectively.
            butPlus.Enabled = comboSpeed.SelectedIndex < comboSpeed.Items.Count - 1;
            butMinus.Enabled = comboSpeed.SelectedIndex > 0;

            butStop.Enabled = isConnectedToDocx && !atStart;

            // Backward movement and Stop need the position to be past the interval start.
            butFastBack.Enabled = butStepBack.Enabled = isConnectedToDocx && !atStart;
            butBack.Enabled = isConnectedToDocx
                && (m_playState != PLAYSTATE.PLAYBWD)
                && !atStart;
            butPause.Enabled = isConnectedToDocx 
                && ((m_playState == PLAYSTATE.PLAYBWD)||(m_playState == PLAYSTATE.PLAYFWD));
            // Forward play needs the initial values from the first LOGHOUR callback.
            butFwd.Enabled = isConnectedToDocx
                && (m_playState != PLAYSTATE.PLAYFWD)
                && m_initValsSent;
            // Stepping forward is disabled once the position has reached the loaded progress time.
            butStepFwd.Enabled = butFastFwd.Enabled = isConnectedToDocx 
                && !atProgress
                && m_initValsSent;

            trackBar1.Enabled = isConnectedToDocx;
        }

        /// <summary>
        /// Splits the interval into five equal parts for six axis labels; e.g. a two-hour interval
        /// gives ms = 24 minutes, so labels 1 to 4 read start plus 24, 48, 72 and 96 minutes.
        /// </summary>
        private void calcTimeScale()
        {
            TimeSpan ts = (DateTime)m_stopTime - (DateTime)m_startTime;
            double ms = ts.TotalMilliseconds / 5.0;

            lblAxis0top.Text = ((DateTime)m_startTime.AddUtcOffset(true)).ToString("yyyy-MM-dd");
            lblAxis0.Text = ((DateTime)m_startTime.AddUtcOffset(true)).ToString("HH:mm:ss");

            lblAxis5top.Text = ((DateTime)m_stopTime.AddUtcOffset(true)).ToString("yyyy-MM-dd");
            lblAxis5.Text = ((DateTime)m_stopTime.AddUtcOffset(true)).ToString("HH:mm:ss");

            string format;
            // Tenths of a second are shown only for intervals under a minute that are not whole
            // multiples of 5 s; 12 s gives 2.4 s divisions, which need ".f", while 10 s gives
            // exact 2 s divisions.
            if (ts.TotalSeconds < 60 && (ts.TotalSeconds % 5) != 0)
                format = "HH:mm:ss.f";
            else if (ts.TotalHours < 30)
                format = "HH:mm:ss";
            else if (ts.TotalDays < 45)
                format = "dd HH:mm:ss";
            else
                format = "yyyy-MM-dd";

            IGSSTIME t = m_startTime;
            IGSSTIME.addIGSSTimeMSec(ref t, ms);
            lblAxis1.Text = ((DateTime)t.AddUtcOffset(true)).ToString(format);

            t = m_startTime;
            IGSSTIME.addIGSSTimeMSec(ref t, 2 * ms);
            lblAxis2.Text = ((DateTime)t.AddUtcOffset(true)).ToString(format);

            t = m_startTime;
            IGSSTIME.addIGSSTimeMSec(ref t, 3 * ms);
            lblAxis3.Text = ((DateTime)t.AddUtcOffset(true)).ToString(format);

            t = m_startTime;
            IGSSTIME.addIGSSTimeMSec(ref t, 4 * ms);
            lblAxis4.Text = ((DateTime)t.AddUtcOffset(true)).ToString(format);

            // m_tracking is raised around the reset so trackBar1_ValueChanged does not step the
            // cache; progress goes back to zero for the new interval.
            m_tracking = true;
            trackBar1.Value = 0;
            m_pgrs.progressHour = 0;
            m_pgrs.progressStep = 0;
            m_tracking = false;

            setCurTime(m_startTime);
        }

        /// <summary>
        /// Moves the track bar to the proportional position, e.g. 30 minutes into a two-hour
        /// interval gives 30/120 × 200 = 50, capped at Maximum. A zero time is treated as the
        /// interval start.
        /// </summary>
        private void setCurTime(IGSSTIME newCurTime)
        {
            if (IGSSTIME.isZeroIGSSTime(newCurTime))
                newCurTime = m_startTime;

            TimeSpan ts = (DateTime)newCurTime - (DateTime)m_startTime;
            TimeSpan tms = (DateTime)m_stopTime - (DateTime)m_startTime;

            bool wasTracking = m_tracking;
            m_tracking = true;
            // Changing Value re-enters trackBar1_ValueChanged, which clamps to progressHour and
            // calls setCurTime with the bar's rounded time; the assignment of m_curTime below runs
            // afterwards and restores the exact time.
            trackBar1.Value = (int)Math.Min(Convert.ToInt32(ts.TotalMilliseconds * trackBar1.Maximum / tms.TotalMilliseconds), trackBar1.Maximum);
            m_tracking = wasTracking;
            
            m_curTime = newCurTime;
            m_com.analyzeTime = newCurTime;
            lblCurTime.Text = ((DateTime)m_curTime.AddUtcOffset(true)).ToString("yyyy-MM-dd    HH:mm:ss.fff");

            // During a drag the reference stays at the time the drag began, so MouseUp replays
            // events from there in one step.
            if (!m_tracking)
                m_trackStartTime = m_curTime;

            enableControls();
        }

        /// <summary>
        /// Stop rewinds the cache to the old start before the new interval is read; clearing
        /// m_initValsSent keeps forward buttons disabled until the next LOGHOUR callback.
        /// </summary>
        private void butPeriod_Click(object sender, EventArgs e)
        {
            TimePeriodDlg dlg = new TimePeriodDlg(m_startTime, m_stopTime);
            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog(this))
            {
                butStop_Click(sender, e);
                dlg.getTimePeriod(out m_startTime, out m_stopTime);
                if (m_eventCache != null)
                    m_eventCache.updateRequestInterval(m_startTime, m_stopTime);
                calcTimeScale();
                m_initValsSent = false;
            }
        }

        private void checkOnTop_CheckedChanged(object sender, EventArgs e)
        {
            this.TopMost = checkOnTop.Checked;
        }

        /// <summary>
        /// Clamping Value to progressHour re-enters this handler with the clamped value, so the
        /// return avoids doing the work twice.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            if (trackBar1.Value > m_pgrs.progressHour)
            {
                trackBar1.Value = m_pgrs.progressHour;
                return;
            }

            TimeSpan ts = (DateTime)m_stopTime - (DateTime)m_startTime;
            // Converts the bar position back to a time: in a two-hour interval each unit is 36 s,
            // so position 50 is 30 minutes after start.
            double ms = ts.TotalMilliseconds / trackBar1.Maximum;

            IGSSTIME t = m_startTime;
            IGSSTIME.addIGSSTimeMSec(ref t, (double)trackBar1.Value * ms);

            // The cache only replays events when the move did not come from a drag or from code;
            // drags update the display alone.
            if (!m_tracking && m_eventCache != null)
            {
                m_eventCache.stepTo(t, m_trackStartTime);
            }

            setCurTime(t);
        }

        /// <summary>
        /// Remembers where the drag started and pauses any playback.
        /// </summary>
        private void trackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            m_trackStartTime = m_curTime;
            m_tracking = true;

            setPause();
        }

        /// <summary>
        /// Re-running the handler with m_tracking cleared replays events once, from
        /// m_trackStartTime to the release point.
        /// </summary>
        private void trackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            m_tracking = false;
            trackBar1_ValueChanged(sender, e);
        }

        /// <summary>
        /// Only requests the change; timer1_Tick completes the transition once bit 32768 of
        /// m_com.state actually changes.
        /// </summary>
        private void butOnOff_Click(object sender, EventArgs e)
        {
            bool isConnectedToDocx = (0 != (m_com.state & 32768));
            Apmsgw.ap_op_analyzeCtrl(!isConnectedToDocx);
            if (isConnectedToDocx)
            {
                m_playState = PLAYSTATE.TERMINATING;
            }
            else
            {
                m_playState = PLAYSTATE.INITIALIZING;
            }
        }

        /// <summary>
        /// Playing forward from the stop time first rewinds to the start.
        /// </summary>
        private void butFwd_Click(object sender, EventArgs e)
        {
            if (m_curTime >= m_stopTime)
            {
                butStop_Click(sender, e);
            }
            // A zero previous-tick time makes the next tick only record the time, so playback
            // starts with no elapsed jump.
            m_prevTickTime = IGSSTIME.zeroIGSSTime();
            m_playState = PLAYSTATE.PLAYFWD;
            enableControls();
        }

        private void butBack_Click(object sender, EventArgs e)
        {
            m_prevTickTime = IGSSTIME.zeroIGSSTime();
            m_playState = PLAYSTATE.PLAYBWD;
            enableControls();
        }

        /// <summary>
        /// Only acts while playback is running, because butPause is enabled only in PLAYFWD or
        /// PLAYBWD; callers call enableControls themselves when needed.
        /// </summary>
        private void setPause()
        {
            if (butPause.Enabled)
            {
                m_prevTickTime = IGSSTIME.zeroIGSSTime();
                m_playState = PLAYSTATE.PAUSE;
            }
        }

        private void butPause_Click(object sender, EventArgs e)
        {
            setPause();
            enableControls();
        }

        /// <summary>
        /// The cache is stepped back from the current time to the start before the display moves.
        /// </summary>
        private void butStop_Click(object sender, EventArgs e)
        {
            m_playState = PLAYSTATE.STOPPED;
            m_prevTickTime = IGSSTIME.zeroIGSSTime();
            if (m_eventCache != null)
                m_eventCache.stepTo(m_startTime, m_curTime);
            setCurTime(m_startTime);
            enableControls();
        }

        /// <summary>
        /// The cache picks the next event's time; when it returns false the position is left as is.
        /// </summary>
        private void butStepFwd_Click(object sender, EventArgs e)
        {
            setPause();

            DateTime res;
            if (m_eventCache.stepOneFwd(out res))
                setCurTime(res);
        }

        private void butStepBack_Click(object sender, EventArgs e)
        {
            setPause();

            DateTime res;
            if (m_eventCache.stepOneBack(out res))
                setCurTime(res);
        }

        /// <summary>
        /// Moves one track-bar unit (1/200 of the interval) but never past the loaded progress;
        /// with two hours that is 36 s.
        /// </summary>
        private void butFastFwd_Click(object sender, EventArgs e)
        {
            setPause();

            TimeSpan ts = (DateTime)m_stopTime - (DateTime)m_startTime;
            double ms = ts.TotalMilliseconds / trackBar1.Maximum;

            IGSSTIME t = m_startTime;
            IGSSTIME.addIGSSTimeMSec(ref t, (double)Math.Min(trackBar1.Value + 1, m_pgrs.progressHour) * ms);
            m_eventCache.stepTo(t, m_curTime);
            setCurTime(t);
        }

        /// <summary>
        /// Moves one track-bar unit back, floored at trackBar1.Minimum.
        /// </summary>
        private void butFastBack_Click(object sender, EventArgs e)
        {
            setPause();

            TimeSpan ts = (DateTime)m_stopTime - (DateTime)m_startTime;
            double ms = ts.TotalMilliseconds / trackBar1.Maximum;

            IGSSTIME t = m_startTime;
            IGSSTIME.addIGSSTimeMSec(ref t, (double)Math.Max(trackBar1.Value - 1, trackBar1.Minimum) * ms);
            m_eventCache.stepTo(t, m_curTime);
            setCurTime(t);
        }

        /// <summary>
        /// The new multiplier applies from the next timer tick.
        /// </summary>
        private void comboSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_speed = ((SPEEDITEM)comboSpeed.SelectedItem).speedVal;
            enableControls();
        }

        private void butMinus_Click(object sender, EventArgs e)
        {
            if (comboSpeed.SelectedIndex > 0)
            {
                comboSpeed.SelectedIndex--;
            }          
            enableControls();
        }

        private void butPlus_Click(object sender, EventArgs e)
        {
            if (comboSpeed.SelectedIndex + 1 < speed.Length)
            {
                comboSpeed.SelectedIndex++;
            }
            enableControls();
        }

        /// <summary>
        /// KeyPreview lets the form see keys first; each key only fires when its button is enabled,
        /// so the same rules as for clicks apply. Play/pause pauses while playing, otherwise plays
        /// forward.
        /// </summary>
        private void AnalyzeDlg_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.MediaPlayPause:
                    if (butPause.Enabled) butPause_Click(sender, e);
                    else if (butFwd.Enabled) butFwd_Click(sender, e);
                    break;
                case Keys.MediaNextTrack:
                    if (butFastFwd.Enabled) butFastFwd_Click(sender, e);
                    break;
                case Keys.MediaPreviousTrack:
                    if (butFastBack.Enabled) butFastBack_Click(sender, e);
                    break;
                case Keys.MediaStop:
                    if (butStop.Enabled) butStop_Click(sender, e);
                    break;
                case Keys.Add:
                    if (butPlus.Enabled) butPlus_Click(sender, e);
                    break;
                case Keys.Subtract:
                    if (butMinus.Enabled) butMinus_Click(sender, e);
                    break;
                case Keys.F8:
                    if (butFastFwd.Enabled) butFastFwd_Click(sender, e);
                    break;
                case Keys.F7:
                    if (butStepFwd.Enabled) butStepFwd_Click(sender, e);
                    break;
                case Keys.F6:
                    if (butFwd.Enabled) butFwd_Click(sender, e);
                    break;
                case Keys.F5:
                    if (butPause.Enabled) butPause_Click(sender, e);
                    break;
                case Keys.F4:
                    if (butBack.Enabled) butBack_Click(sender, e);
                    break;
                case Keys.F3:
                    if (butStepBack.Enabled) butStepBack_Click(sender, e);
                    break;
                case Keys.F2:
                    if (butFastBack.Enabled) butFastBack_Click(sender, e);
                    break;

                default: break;
            }
        }

        #endregion

        #region Timer events

        /// <summary>
        /// Called by the EventCache, possibly from another thread, so it re-invokes itself on the
        /// UI thread before touching controls. Percentages and positions are measured from
        /// m_startTime to endTime, where DateTime.MinValue stands for m_stopTime.
        /// </summary>
        private void progressCallback(EventCache.PROGRESSTYPE pgrsType, DateTime curLoadTime, DateTime endTime)
        {
            if (m_closing)  // dirty fix for threading issue
                return;

            if (endTime == DateTime.MinValue)
            {
                endTime = m_stopTime;
            }

            if (trackBar1.InvokeRequired)
            {
                trackBar1.Invoke(new EventCache.progressCallback(progressCallback), pgrsType, curLoadTime, endTime);
                return;
            }

            TimeSpan total = endTime - (DateTime)m_startTime;
            TimeSpan cur = curLoadTime - (DateTime)m_startTime;

            switch (pgrsType)
            {
                case EventCache.PROGRESSTYPE.LOGSTEP:
                    // E.g. 30 minutes loaded out of two hours gives 25 percent.
                    toolStripStatusLabel1.Text = string.Format(Properties.Resources.IDS_PROGRESS_LOG, (int)(cur.TotalMilliseconds * 100 / total.TotalMilliseconds));
                    break;
                case EventCache.PROGRESSTYPE.LOGHOUR:
                    // Moves the limit for the track bar and for forward playback up to what has
                    // been loaded.
                    m_pgrs.progressHour = (int)((double)cur.TotalMilliseconds * trackBar1.Maximum / total.TotalMilliseconds);
                    m_pgrsTime = curLoadTime;
                    // The first LOGHOUR triggers the initial step to the interval start, using a
                    // zero reference time.
                    if (!m_initValsSent)
                    {
                        m_initValsSent = true;
                        m_eventCache.stepTo(m_startTime, IGSSTIME.zeroIGSSTime());
                    }
                    break;
                case EventCache.PROGRESSTYPE.FAILED:
                    toolStripStatusLabel1.Text = Properties.Resources.IDS_PROGRESS_FAILED;
                    break;
                case EventCache.PROGRESSTYPE.DONE:
                    toolStripStatusLabel1.Text = Properties.Resources.IDS_STATUS_READY;
                    break;
                default: break;
            }

            ++m_pgrsCount;

            // recordCount is sampled every 100th callback; above 19,000,000 records a memory
            // warning overwrites the status text.
            if (m_pgrsCount % 100==0)
                m_recordCount = m_eventCache.recordCount();

            if (m_recordCount > 19000000)
                toolStripStatusLabel1.Text = Properties.Resources.IDS_STATUS_MEMORYWARN;

            // Uses the same 0 to 200 scale as the track bar.
            m_pgrs.progressStep = (int)((double)cur.TotalMilliseconds * trackBar1.Maximum / total.TotalMilliseconds);
        }

        /// <summary>
        /// Without a connection (bit 1), the configuration is marked unloaded. With one, it is
        /// loaded, retried once a second until it has at least one Felms entry, the connection
        /// drops or the form closes. Once loaded and bit 32768 is set, the state moves to
        /// INITIALIZING.
        /// </summary>
        private void handlePassive()
        {
            bool isConnectedToDocx = (0 != (m_com.state & 32768));
            bool isConnected = (m_com != null) && (0 != (m_com.state & 1));

            if (!isConnected)
            {
                m_loaded = false;
                toolStripStatusLabel1.Text = Properties.Resources.IDS_STATUS_WAITDC;
            }
            else
            {
                if (!m_loaded)
                {
                    toolStripStatusLabel1.Text = Properties.Resources.IDS_STATUS_LOADCONF;
                    // The timer is held while loading so ticks cannot run during DoEvents.
                    timer1.Stop();
                    Application.DoEvents();

                    try
                    {
                        bool loaded = false;
                        m_conf = new Config(m_com);
                        do
                        {
                            m_conf.load();
                            loaded = m_conf.Felms.Count != 0;
                            if (!loaded)
                            {
                                Thread.Sleep(1000);
                                Application.DoEvents();
                            }
                        } while (!loaded && (0 != (m_com.state & 1)) && !m_closing);
                        m_loaded = loaded;
                        // A successful load restores the normal tick after an earlier failure
                        // switched to SLOWTIMER.
                        timer1.Interval = FASTTIMER;

                        toolStripStatusLabel1.Text = Properties.Resources.IDS_STATUS_READY;
                        Application.DoEvents();
                    }
                    catch (Exception ex)
                    {
                        toolStripStatusLabel1.Text = Properties.Resources.IDS_STATUS_CONFFAILED;
                        m_dbg.logException(0, ex, "Loading config failed");
                        timer1.Interval = SLOWTIMER;
                    }
                    finally
                    {
                        // The timer is not restarted once closing has begun.
                        if (!m_closing)
                            timer1.Start();
                    }
                }
                else
                {
                    toolStripStatusLabel1.Text = Properties.Resources.IDS_STATUS_READY;
                }

                if (isConnectedToDocx && m_loaded)
                {
                    m_playState = PLAYSTATE.INITIALIZING;
                }
            }
            enableControls();
        }

        /// <summary>
        /// Measures real time since the previous tick and advances the state machine; the
        /// previous-tick time only moves on once the scaled elapsed time reaches 1 ms or when it
        /// was zero.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool isConnectedToDocx = (0 != (m_com.state & 32768));

            DateTime utcNow = DateTime.Now;

            TimeSpan tsElapsed = new TimeSpan(0);

            if (!IGSSTIME.isZeroIGSSTime(m_prevTickTime))
            {
                tsElapsed = utcNow - (DateTime)m_prevTickTime;
            }

            if (tsElapsed.TotalMilliseconds * m_speed >= 1 || IGSSTIME.isZeroIGSSTime(m_prevTickTime))
            {
                m_prevTickTime = utcNow;
            }

            // If bit 32768 drops while a cache exists or playback is active, the dialog winds down
            // through TERMINATING.
            if (!isConnectedToDocx && m_playState != PLAYSTATE.INITIALIZING && m_playState != PLAYSTATE.PASSIVE)
            {
                m_playState = PLAYSTATE.TERMINATING;
                enableControls();
            }

            switch (m_playState)
            {
                case PLAYSTATE.PASSIVE:
                    handlePassive();
                    break;
                case PLAYSTATE.TERMINATING:
                    // Tears down only once the bit is actually clear, then resets progress and
                    // position and returns to PASSIVE.
                    if (!isConnectedToDocx)
                    {
                        if (m_eventCache != null)
                        {
                            m_eventCache.stop();
                            m_eventCache = null;
                        }
                        m_prevTickTime = IGSSTIME.zeroIGSSTime();
                        m_initValsSent = false;
                        m_pgrs.progressStep = 0;
                        m_pgrs.progressHour = 0;
                        m_pgrsTime = m_startTime;
                        setCurTime(m_startTime);
                        m_playState = PLAYSTATE.PASSIVE;
                        enableControls();
                    }
                    break;
                case PLAYSTATE.INITIALIZING:
                    // Any previous cache is stopped before a new one is built for the current
                    // interval with progressCallback attached.
                    if (isConnectedToDocx)
                    {
                        if (m_eventCache != null)
                        {
                            m_eventCache.stop();
                        }
                        m_eventCache = new EventCache(m_startTime, m_stopTime, m_conf, m_dbg, this.progressCallback);
                        m_playState = PLAYSTATE.STOPPED;
                        enableControls();
                    }
                    break;
                case PLAYSTATE.STOPPED:
                    // Re-applying the same time each tick republishes analyzeTime and refreshes
                    // the enabled controls.
                    setCurTime(m_curTime);
                    break;
                case PLAYSTATE.PLAYFWD:
                    // E.g. 200 ms elapsed at "* 10" moves 2 s forward; passing the loaded progress
                    // or the stop time clamps the position and stops.
                    if (tsElapsed.TotalMilliseconds > 0)
                    {
                        DateTime nextCurTime = (DateTime)m_curTime;
                        nextCurTime = nextCurTime.AddMilliseconds(tsElapsed.TotalMilliseconds * m_speed);
                        if (nextCurTime > (DateTime)m_pgrsTime)
                        {
                            nextCurTime = m_pgrsTime;
                            m_playState = PLAYSTATE.STOPPED;
                        }
                        if (nextCurTime > (DateTime)m_stopTime)
                        {
                            nextCurTime = m_stopTime;
                            m_playState = PLAYSTATE.STOPPED;
                        }
                        // The cache replays events from the old to the new time before the display
                        // moves.
                        m_eventCache.stepTo(nextCurTime, m_curTime);
                        setCurTime(nextCurTime);
                    }
                    break;
                case PLAYSTATE.PLAYBWD:
                    if (tsElapsed.TotalMilliseconds > 0)
                    {
                        // Backward playback clamps at the interval start and stops there.
                        DateTime nextCurTime = ((DateTime)m_curTime).AddMilliseconds(-tsElapsed.TotalMilliseconds * m_speed);
                        if (nextCurTime < (DateTime)m_startTime)
                        {
                            nextCurTime = m_startTime;
                            m_playState = PLAYSTATE.STOPPED;
                        }
                        m_eventCache.stepTo(nextCurTime, m_curTime);
                        setCurTime(nextCurTime);
                    }
                    break;
                default: break;
            }
        }

        #endregion

    }
}
