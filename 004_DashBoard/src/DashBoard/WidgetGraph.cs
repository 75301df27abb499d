/*
 * Draws trend curves for selected elements on a main Iocomp plot, with a smaller overview plot and
 * a scrollbar in a panel that appears when the mouse nears the bottom edge of the graph. Each
 * CurveInfo in m_curves owns its fetched samples in recs or logrecs. getData, getThisData and
 * getNewData fill those samples from m_conf. updateGraphs and updateThisGraph then copy them into
 * channels named by the curve id on both plots, and updateYAxis, setYScale and scrollToEnd rescale
 * and position the view. refreshTime drives periodic refreshes under m_critSect, and the
 * m_GettingData and m_GraphUpdating flags make any re-entrant fetch or redraw return at once.
 * Ribbon controls on MainForm.app are shared by every graph widget, so setupRibbon wires and
 * unwires their handlers, and the shared combo box holds references to this widget's CurveInfo
 * objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;

using IGSS;

using Iocomp.Licensing;

using Iocomp.Classes;	
using Iocomp.Types;
using Iocomp.Instrumentation.Plotting;
using System.Threading;

namespace DashBoard
{
	/// <summary>
	/// Serializable dashboard widget; GetObjectData and the private deserializing constructor must
	/// agree on every key name and on the per-curve index scheme.
	/// </summary>
	[Serializable()]
	public class WidgetGraph : WidgetBase
	{
        /// <summary>
        /// Lock object taken by refreshTime around a full or incremental fetch-and-redraw cycle.
        /// </summary>
        protected object m_critSect;
        private List<LOGVAL_VALS> m_logrecs;
        private List<REDVAL> m_recs;

        //light colors are in the dark because they are for the light colored background
        //dark colors are in the light for the dark colored background
        // bright colors (ie link colors)
        // should read as black on a dark background
        // and white on the light background but not close to anything else
        private int[] colorsDark = new int[]{
            System.Drawing.Color.Fuchsia.ToArgb(),
            System.Drawing.Color.Blue.ToArgb(),
            System.Drawing.Color.Red.ToArgb(),
            System.Drawing.Color.Green.ToArgb(),
            System.Drawing.Color.DarkOrange.ToArgb(),
            System.Drawing.Color.Purple.ToArgb(),
            System.Drawing.Color.FromArgb(15,15,15).ToArgb()
        };
        /// <summary>
        /// butAddGraphObj_Click picks colorsDark when the background brightness is above 0.45 and
        /// colorsLight otherwise, at index (curve count + 1) % 7. The first curve on a black
        /// background therefore gets colorsLight[1], LightBlue, and the seventh wraps round to
        /// index 0.
        /// </summary>
        private int[] colorsLight = new int[]{
            System.Drawing.Color.FromArgb(250,100,250).ToArgb(),
            System.Drawing.Color.LightBlue.ToArgb(),
            System.Drawing.Color.Pink.ToArgb(),
            System.Drawing.Color.LightGreen.ToArgb(),
            System.Drawing.Color.Yellow.ToArgb(),
            System.Drawing.Color.Orange.ToArgb(),
            System.Drawing.Color.FromArgb(240,240,240).ToArgb()
        };


        /// <summary>
        /// the current list of graphs on this widget.  they are synchronised with the interface listbox
        /// </summary>
        protected List<CurveInfo> m_curves;

        /// <summary>
        /// all the parts of m_curves but in a dictionary so it can be passed to the dbmngd
        /// </summary>
        protected Dictionary<IGSSOBJOAN, ELMSELITEM> m_myElms;


        /// <summary>
        /// what sort of panes to include in the browser
        /// set to only analogs for this component
        /// </summary>
        protected BROWSEPANE m_browserType;
 
        /// <summary>
        /// start parameter for the previous getHist/getRed
        /// </summary>
        protected DateTime m_dtPrevStart;
        /// <summary>
        /// end parameter for the previous getHist/getRed
        /// </summary>
        protected DateTime m_dtPrevEnd;

        /// <summary>
        /// color of the graph background - default is black (on Selection)
        /// </summary>
        private Color m_GraphColor;
        /// <summary>
        /// time span of the graph (on selection)
        /// </summary>
        private TimeSpan m_GraphViewSpan;
        /// <summary>
        /// legend showing (on selection)
        /// </summary>
        private bool m_ViewLegend;
        /// <summary>
        /// used to avoid collision when scrolling the graph
        /// with the little control
        /// </summary>
        private bool m_Scrolling = false;
        /// <summary>
        /// used to avoid collision when adding or removing curves
        /// </summary>
        private bool m_GraphUpdating;
        /// <summary>
        /// used to avoid getting new data when the new isn't back
        /// </summary>
        private bool m_GettingData;
        /// <summary>
        /// autoscale control on the main graph
        /// </summary>
        private bool m_yAutoAxis;
        /// <summary>
        /// latest manual min for the main y axis
        /// </summary>
        private double m_yMinimum;
        /// <summary>
        /// latest manual max for the mainn y axis
        /// </summary>
        private double m_yMaximum;

        /// <summary>
        /// Time of the last user interaction with the slide, the scrollbar or the plot;
        /// allowAutoScroll holds off automatic scrolling for 30 seconds after it. Starting at
        /// MinValue means auto-scroll is allowed right away.
        /// </summary>
        private DateTime m_lastGraphMouseMove;

        /// <summary>
        /// latest request for a graphupdate, used to limit how often we update the data
        /// </summary>
        private DateTime m_lastRequest;
        /// <summary>
        /// Minimum gap between two incremental refreshes in refreshTime; calls that arrive sooner
        /// are ignored unless forced.
        /// </summary>
        private TimeSpan m_updateRate;

        /// <summary>
        /// keeps track of what the next curveid will be
        /// </summary>
        private int m_NextCurveId;



        /// <summary>
        /// used to see if we should autoscroll the graph.
        /// will allow it after a timeout.  moving the slider or interacting with the graph
        /// disables it.
        /// </summary>
        /// <returns></returns>
        bool allowAutoScroll()
        {
            // Defaults to false, so any interaction in the last 30 seconds blocks scrollToEnd.
            bool result = false;

            // Example: a drag on the scrollbar at 12:00:00 sets the stamp, so calls up to 12:00:30
            // return false and later calls return true.
            if (m_lastGraphMouseMove < DateTime.Now - TimeSpan.FromSeconds(30))
            {
                result = true;
            }

            return result;
        }
		/// <summary>
		/// Main plot; each curve has a channel here whose Name is the curve id as a string, and
		/// getXMax and chan_Click parse that name back into an id.
		/// </summary>
		public Iocomp.Instrumentation.Plotting.Plot plot1;
		/// <summary>
		/// Docked at the bottom and hidden by default; plot1_MouseMove shows it, and
		/// timerSlide_Tick hides it again once the slide controls have been left.
		/// </summary>
		private System.Windows.Forms.Panel panelGraphSlide;
		/// <summary>
		/// Overview plot whose x axis spans the whole fetched period; its fill channels use the
		/// same names as plot1's channels, and Annotations[0] is the rectangle that marks the part
		/// shown in plot1.
		/// </summary>
		private Iocomp.Instrumentation.Plotting.Plot plotSlide;
		/// <summary>
		/// Ticks every 1234 ms while enabled and hides the slide panel; the mouse-enter handlers
		/// disable it so the panel stays open during use.
		/// </summary>
		private System.Windows.Forms.Timer timerSlide;
		/// <summary>
		/// Range 0 to 200 with LargeChange 2, so the highest value a user can reach is 199, which
		/// is the divisor used in hScrollBar_Scroll.
		/// </summary>
		private System.Windows.Forms.HScrollBar hScrollBar;
		private System.ComponentModel.IContainer components;
		private CultureManager cultureManager;

        /// <summary>
        /// Write-only; switches every x axis of plot1 and the single slide x axis between DateTime
        /// and LongDate multiline styles. updateGraphs reapplies it after each redraw.
        /// </summary>
        public bool UTCTime
        {
            set
            {
                foreach (PlotXAxis x in this.plot1.XAxes)
                    if (value == true)
                        x.ScaleDisplay.TextFormatting.Style = Iocomp.Types.TextFormatDoubleStyle.DateTimeMultiline;
                    else
                        x.ScaleDisplay.TextFormatting.Style = Iocomp.Types.TextFormatDoubleStyle.LongDateMultiline;

                if (value == true)
                    plotSlide.XAxes[0].ScaleDisplay.TextFormatting.Style = Iocomp.Types.TextFormatDoubleStyle.DateTimeMultiline;
                else
                    plotSlide.XAxes[0].ScaleDisplay.TextFormatting.Style = Iocomp.Types.TextFormatDoubleStyle.LongDateMultiline;
            }
        }


        /// <summary>
        /// Constructor for a newly created widget; the deserializing constructor repeats most of
        /// this setup and must be kept in step with it.
        /// </summary>
        public WidgetGraph()
        {
            m_critSect = new object();
            m_logrecs = new List<LOGVAL_VALS>();
            m_recs = new List<REDVAL>();
            m_curves = new List<CurveInfo>();
            m_myElms = new Dictionary<IGSSOBJOAN, ELMSELITEM>();
            m_lastGraphMouseMove = DateTime.MinValue;
            m_lastRequest = DateTime.MinValue;
            m_updateRate = TimeSpan.FromSeconds(60);


            // License keys are registered before InitializeComponent, which is where the Plot
            // controls are constructed.
            IocompLicenseProvider.AddLicenseKey(typeof(Iocomp.Instrumentation.Plotting.Plot), "<IOCOMP_LICENSE_KEY>");
            IocompLicenseProvider.AddLicenseKey(typeof(Iocomp.Instrumentation.Plotting.PlotToolBarStandard), "<IOCOMP_LICENSE_KEY>");

            InitializeComponent();

            m_caption = IGSS.Properties.Resources.IDS_CAP_GRAPH;
            m_showCaption = true;
            // Panes offered by the object browser in butAddGraphObj_Click.
            m_browserType = BROWSEPANE.analog
                | BROWSEPANE.array
                | BROWSEPANE.history
                | BROWSEPANE.logFile
                | BROWSEPANE.redundant
                | BROWSEPANE.digital;
            // Defaults for a new widget: a one-hour view, black background, auto-scaled main y
            // axis from 0 to 100, and legend shown.
            this.m_GraphViewSpan = TimeSpan.FromHours(1);
            this.m_GraphColor = System.Drawing.Color.Black;
            this.m_yAutoAxis = true;
            this.m_ViewLegend = true;
            this.m_yMinimum = 0;
            this.m_yMaximum = 100;
            // Passing Color.Empty for the background leaves the background colour button untouched
            // and only redraws the line colour swatch.
            setColorButtonsColors(Color.Empty, Color.LightBlue);

            // setup the time format for the graph's xaxis and scale
            if (this.plot1.XAxes != null && this.plot1.XAxes.Count > 0)
            {

                // The "\n\r" puts the time and the date on separate lines under the multiline
                // style; timeTitle later switches to a time-only format when the visible range
                // lies within today.
                this.plot1.XAxes[0].ScaleDisplay.TextFormatting.DateTimeFormat = "HH:mm:00\n\rd/MM-yyyy";
                this.plot1.XAxes[0].TextFormatting.DateTimeFormat = "HH:mm:00\n\rd/MM-yyyy";
                this.plot1.XAxes[0].ScaleDisplay.TextFormatting.Style = Iocomp.Types.TextFormatDoubleStyle.DateTimeMultiline;
                // Applies the application-wide UTC setting to the axes.
                UTCTime = IGSSTIME.bGetShowUTCTime();
            }

            // Must run after InitializeComponent, because plotSlide is created there, and before
            // any code that reads plotSlide.Annotations[0].
            addAnnotation();
        }


        /// <summary>
        /// this add an annotation that acts as a controllable scroller on the plot slide
        /// that shows the visible part of the main graph
        /// </summary>
        void addAnnotation()
        {
            // Builds the viewport marker on the slide: a translucent green gradient with a dotted
            // lime border, 1.8 pixels high, that the user cannot edit. Width starts at 0;
            // updateScrollbarPos, hScrollBar_Scroll and plotSlide_Click later move it to match the
            // main view.
            PlotAnnotationRectangle a = new PlotAnnotationRectangle();

            a.ContextMenuEnabled = false;
            a.Fill.Brush.GradientStartColor = Color.FromArgb(100, Color.DarkGreen);
            a.Fill.Brush.GradientStopColor = Color.FromArgb(100, Color.Lime);
            a.Fill.Brush.Style = Iocomp.Types.PlotBrushStyle.GradientHorizontal;
            a.Fill.Pen.Color = Color.Lime;
            a.Fill.Pen.Style = Iocomp.Types.PlotPenStyle.Dot;
            a.Height = 1.8d;
            a.Name = "-";
            a.TitleText = "-";
            a.UnitTypeAll = Iocomp.Types.PlotUnitType.Percent;
            a.UnitTypeHeight = Iocomp.Types.PlotUnitType.Pixel;
            a.UnitTypeLocation = Iocomp.Types.PlotUnitType.Percent;
            a.UnitTypeSize = Iocomp.Types.PlotUnitType.Pixel;
            a.UnitTypeWidth = Iocomp.Types.PlotUnitType.Percent;
            a.UnitTypeX = Iocomp.Types.PlotUnitType.Percent;
            a.UnitTypeY = Iocomp.Types.PlotUnitType.Pixel;
            a.UserCanEdit = false;
            a.ClippingStyle = Iocomp.Types.PlotClippingStyle.All;
            a.Width = 0d;
            a.X = 0.1d;
            a.Y = 0.1d;

            this.plotSlide.Annotations.Add(a);
        }

        /// <summary>
        /// Click handler on plot1 channels: turns the channel name back into a curve id and selects
        /// that curve in the shared combo box. Items are matched by reference to the CurveInfo, so
        /// only this widget's curves can match.
        /// </summary>
        void chan_Click(object sender, MouseEventArgs e)
        {
            PlotChannelConsecutive cc = (PlotChannelConsecutive)sender;
            int tag;

            // Channel names are created from curve ids, so a name that does not parse leaves the
            // selection unchanged.
            if (int.TryParse(cc.Name, out tag))
            {
                CurveInfo ci = this.getCurveById(tag);
                if (ci != null && MainForm.app.comboGraphObj_DontTranslate.Items.Count > 0)
                {
                    foreach (TextAndValueComboItem elem in MainForm.app.comboGraphObj_DontTranslate.Items)
                        if (elem.Value == ci)
                        {
                            MainForm.app.comboGraphObj_DontTranslate.SelectedItem = elem;
                            break;
                        }
                }
            }

        }

        /// <summary>
        /// The graph ribbon tab is only offered while the dashboard is in edit mode.
        /// </summary>
        internal override void getWidgetRibbons(List<DevComponents.DotNetBar.RibbonTabItem> ribbonList)
        {
            if (m_editMode)
            {
                ribbonList.Add(MainForm.app.ribbonTabGraph);
            }
            base.getWidgetRibbons(ribbonList);
        }

        public override bool timeTitleSupported
        {
            get { return true; }
        }
        /// <summary>
        /// Builds the time text for the widget title from plot1's visible x range and, as a side
        /// effect, sets the axis date format. For example, a view from 08:00 to 09:00 today yields
        /// the "today" text with time-only labels, and a view from yesterday 22:00 to today 02:00
        /// yields "yesterday - today" with time and date labels. With no curves, or on any
        /// exception, the result is an empty string.
        /// </summary>
        public override string timeTitle
        {
            get
            {

                if (this.m_curves.Count > 0)
                {
                    try
                    {
                        // Axis values are OLE Automation dates, that is, days since 30 December
                        // 1899.
                        DateTime tim0 = DateTime.FromOADate(this.plot1.XAxes[0].Min);

                        // invalid value due to proper contorl/method?
                        if (tim0.Year < 1980) return "";

                        DateTime tim1 = DateTime.FromOADate(this.plot1.XAxes[0].Max);
                        // FromOADate yields DateTime values of Unspecified kind, which ToLocalTime
                        // treats as UTC before converting.
                        if (!IGSSTIME.bGetShowUTCTime())
                        {
                            tim1 = tim1.ToLocalTime();
                            tim0 = tim0.ToLocalTime();
                        }
                        bool sameday = tim0.Date == tim1.Date;

                        string day0 = getHumanDate(tim0);
                        string result;

                        //start and end on the same day
                        //so we only need to show start value
                        if (sameday)
                        {
                            // A view lying entirely within today only needs times on the labels; a
                            // view on any other single day keeps the date line.
                            if (tim1.Date == DateTime.Now.Date)
                            {
                                this.plot1.XAxes[0].ScaleDisplay.TextFormatting.DateTimeFormat = "HH:mm:00";
                                this.plot1.XAxes[0].TextFormatting.DateTimeFormat = "HH:mm:00";
                            }
                            else
                            {
                                this.plot1.XAxes[0].ScaleDisplay.TextFormatting.DateTimeFormat = "HH:mm:00\n\rd/MM-yyyy";
                                this.plot1.XAxes[0].TextFormatting.DateTimeFormat = "HH:mm:00\n\rd/MM-yyyy";
                            }
                            result = day0;

                        }
                        else
                        {
                            string day1 = getHumanDate(tim1);
                            this.plot1.XAxes[0].ScaleDisplay.TextFormatting.DateTimeFormat = "HH:mm:00\n\rd/MM-yyyy";
                            this.plot1.XAxes[0].TextFormatting.DateTimeFormat = "HH:mm:00\n\rd/MM-yyyy";
                            result = day0 + " - " + day1;
                        }

                        return result;
                    }
                    catch { }
                }

                return "";

            }
        }



        /// <summary>
        /// Gives a relative name for yesterday, today and tomorrow, and the short date in the
        /// current culture for any other day.
        /// </summary>
        string getHumanDate(DateTime time)
        {
            if (time.Date == DateTime.Now.Date)
            {
                return IGSS.Properties.Resources.IDS_PERIOD_TODAY;
            }
            else if (time.Date.AddDays(1) == DateTime.Now.Date)
            {
                return IGSS.Properties.Resources.IDS_PERIOD_YESTERDAY;
            }
            else if (time.Date.AddDays(-1) == DateTime.Now.Date)
            {
                return IGSS.Properties.Resources.IDS_PERIOD_TOMORROW;
            }
            else
            {
                return time.ToShortDateString();
            }

        }


        /// <summary>
        /// Converts an axis value, counted in days from OA date zero, into a DateTime; for example
        /// 1.5 gives noon on 31 December 1899.
        /// </summary>
        DateTime getTimeFromValue(double val)
        {
            DateTime time = DateTime.FromOADate(0);
            time = time.AddDays(val);
            return time;
        }

        /// <summary>
        /// Maximized widgets get a taller slide panel, 110 pixels instead of the 71 set by minimize
        /// and by the designer.
        /// </summary>
        protected override void maximize()
        {
            base.maximize();
            this.panelGraphSlide.Height = 110;
        }
        protected override void minimize()
        {
            base.minimize();
            this.panelGraphSlide.Height = 71;
        }

        #region serializing constructors
        /// <summary>
        /// Writes revision 0 of the graph settings after the base widget data; the deserializing
        /// constructor reads these exact key names and only accepts revision 0.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The view span is stored as ticks and the background colour as ARGB, matching the
            // conversions used when loading.
            info.AddValue("Revision_Graph", 0);             // if you add a new value after this point this is v0
            info.AddValue("ViewSpan", m_GraphViewSpan.Ticks);
            info.AddValue("ViewLegend", m_ViewLegend);
            info.AddValue("GraphColor", m_GraphColor.ToArgb());
            info.AddValue("AutoY", m_yAutoAxis);
            info.AddValue("MaxY", m_yMaximum);
            info.AddValue("MinY", m_yMinimum);
            serializeElems(info);
        }



        /// <summary>
        /// put out the curve descriptors
        /// they should be created from scratch by curveinfo
        /// </summary>
        /// <param name="info"></param>
        private void serializeElems(SerializationInfo info)
        {
            int i = 0;

            // ElemCount is followed by keys suffixed 0 to ElemCount-1 in m_curves order, and
            // loading restores the curves in that same order.
            info.AddValue(string.Format("ElemCount"), this.m_curves.Count);
            // saving order might be important....
            foreach (CurveInfo ci in this.m_curves)
            {
                // Elements are saved as "name@parentName", where the parent is m_conf.Felms[aix];
                // loading searches Felms for the same pair, because element references are not
                // serialized.
                info.AddValue(string.Format("Elem_{0}", i), string.Format("{0}@{1}", ci.elm.e.name, m_conf.Felms[ci.elm.e.aix].name));
                info.AddValue(string.Format("tabIx_{0}", i), ci.elm.tabIx);
                info.AddValue(string.Format("red_{0}", i), (int)ci.elm.red);
                info.AddValue(string.Format("source_{0}", i), (int)ci.elm.src);
                info.AddValue(string.Format("ccolor_{0}", i), ci.color.ToArgb());
                info.AddValue(string.Format("offset_{0}", i), ci.offset.Ticks);
                info.AddValue(string.Format("valueoffset_{0}", i), ci.valueOffset);
                info.AddValue(string.Format("digital_{0}", i), ci.isDigital);
                info.AddValue(string.Format("width_{0}", i), ci.width);
                info.AddValue(string.Format("style_{0}", i), (int)ci.lineStyle);
                info.AddValue(string.Format("ownaxe_{0}", i), ci.onOwnAxis);
                // The per-curve limits are written as long, so 99.7 is saved as 99; loading reads
                // them back with GetDouble.
                info.AddValue(string.Format("curvemax_{0}", i), (long)ci.yMaximum);
                info.AddValue(string.Format("curvemin_{0}", i), (long)ci.yMinimum);
                info.AddValue(string.Format("autoaxe_{0}", i), ci.yAutoAxis);
                i++;
            }
        }



		// Deserialize
		private WidgetGraph(SerializationInfo info, StreamingContext context) 
			: base(info, context)
		{
            // Deserializing constructor: repeats the fresh-widget setup, reads the revision 0
            // settings, rebuilds each curve by looking its element up again, and refills the
            // shared combo box. Unlike the other constructor it does not set the caption, so that
            // comes from the base data.
            m_critSect = new object();
            m_logrecs = new List<LOGVAL_VALS>();
            m_recs = new List<REDVAL>();
            colorsDark = new int[]{
                System.Drawing.Color.Fuchsia.ToArgb(),
                System.Drawing.Color.Blue.ToArgb(),
                System.Drawing.Color.Red.ToArgb(),
                System.Drawing.Color.Green.ToArgb(),
                System.Drawing.Color.DarkOrange.ToArgb(),
                System.Drawing.Color.Purple.ToArgb(),
                System.Drawing.Color.FromArgb(15,15,15).ToArgb()
            };
            colorsLight = new int[]{
                System.Drawing.Color.FromArgb(250,100,250).ToArgb(),
                System.Drawing.Color.LightBlue.ToArgb(),
                System.Drawing.Color.Pink.ToArgb(),
                System.Drawing.Color.LightGreen.ToArgb(),
                System.Drawing.Color.Yellow.ToArgb(),
                System.Drawing.Color.Orange.ToArgb(),
                System.Drawing.Color.FromArgb(240,240,240).ToArgb()
            };
            m_curves = new List<CurveInfo>();
            m_myElms = new Dictionary<IGSSOBJOAN, ELMSELITEM>();
            m_lastGraphMouseMove = DateTime.MinValue;
            m_lastRequest = DateTime.MinValue;
            m_updateRate = TimeSpan.FromSeconds(60);


            IocompLicenseProvider.AddLicenseKey(typeof(Iocomp.Instrumentation.Plotting.Plot), "<IOCOMP_LICENSE_KEY>");
            IocompLicenseProvider.AddLicenseKey(typeof(Iocomp.Instrumentation.Plotting.PlotToolBarStandard), "<IOCOMP_LICENSE_KEY>");

            // Must run before anything below touches plot1 or plotSlide.
            InitializeComponent();

            m_browserType = BROWSEPANE.analog
                | BROWSEPANE.array
                | BROWSEPANE.history
                | BROWSEPANE.logFile
                | BROWSEPANE.redundant
                | BROWSEPANE.digital;

            try
			{
				// Any revision other than 0 is only logged; the fields then keep their defaults,
				// and a zero view span is later replaced by one hour in setViewSpan.
				int r = info.GetInt32("Revision_Graph");		// we only have one revision as of now
				if(r == 0)
				{
					m_GraphViewSpan = new TimeSpan(info.GetInt64("ViewSpan"));
					m_ViewLegend = info.GetBoolean("ViewLegend");
					m_GraphColor = Color.FromArgb(info.GetInt32("GraphColor"));
					m_yAutoAxis = info.GetBoolean("AutoY");
					m_yMaximum = info.GetDouble("MaxY");
					m_yMinimum = info.GetDouble("MinY");
					
					// replaced gettable with m_conf.Felms
					// whic is a copy but they might becomes out of synch
					this.m_conf = MainForm.app.m_conf;

					// The combo box is shared by all graph widgets; clearing it here leaves only
					// the curves of the widget being loaded.
					MainForm.app.comboGraphObj_DontTranslate.Items.Clear();

					int count = info.GetInt32("ElemCount");
					// 'Elem_{count}','tabIx_{count}','source_{count}','ccolor_{count}', 'offset_{count}','digital_{count}'
					// where elem = elem.name@plant[facility].name & tabix is elem.tabIx & source is elem.src
					String[] parts;
					for(int i = 0; i < count; i++)
					{
						string s = info.GetString(string.Format("Elem_{0}", i));
						int IxTabix = info.GetInt32(string.Format("tabIx_{0}", i));
						DR DRType = (DR)info.GetInt32(string.Format("red_{0}", i));
						DATASOURCE ds = (DATASOURCE)info.GetInt32(string.Format("source_{0}", i));
						Color color = Color.FromArgb(info.GetInt32(string.Format("ccolor_{0}", i)));
						TimeSpan offs = TimeSpan.FromTicks(info.GetInt64(string.Format("offset_{0}", i)));
						bool isDigital = info.GetBoolean(string.Format("digital_{0}", i));
                        double vOffset = info.GetDouble(string.Format("valueoffset_{0}", i));
                        int width = info.GetInt32(string.Format("width_{0}", i));
                        PlotPenStyle style = (PlotPenStyle)info.GetInt32(string.Format("style_{0}", i));
                        double yMax = 100;
                        double yMin = 0;
                        bool yAuto = true;
                        bool ownAxe = false;
                        // These four keys are read in their own try block; if one is missing,
                        // GetDouble or GetBoolean throws and the curve keeps whichever defaults
                        // remain (100, 0, auto, not on its own axis).
                        try
                        {
                            yMax = info.GetDouble(string.Format("curvemax_{0}", i));
                            yMin = info.GetDouble(string.Format("curvemin_{0}", i));
                            yAuto = info.GetBoolean(string.Format("autoaxe_{0}", i));
                            ownAxe = info.GetBoolean(string.Format("ownaxe_{0}", i));
                        }
                        catch { }


                        // A stored name containing an extra '@' gives more than two parts, and
                        // that curve is not restored.
                        parts = s.Split( new char[]{'@'});

                        int IxSelected = -1;
						if(parts.Length == 2)
						{
							// Linear search over all elements; the first one whose own name and
							// parent name both match is used. A curve with no match is dropped
							// without a log entry and uses up no id, so ids stay consecutive.
							foreach(Element e in m_conf.Felms.Values)
							{
								if((e.name == parts[0]) && (m_conf.Felms[e.aix].name == parts[1]))
								{
									// found it
                                    ELMSELITEM elm = new ELMSELITEM(e, IxTabix, DRType, ds);
                                    CurveInfo c = new CurveInfo();
                                    c.color = color;
                                    c.title = e.name;
                                    c.offset = offs;
                                    c.isDigital = isDigital;
                                    c.valueOffset = vOffset;
                                    c.width = width;
                                    c.lineStyle = style;
                                    c.elm = elm;
                                    c.yAutoAxis = yAuto;
                                    c.yMaximum = yMax;
                                    c.yMinimum = yMin;
                                    c.onOwnAxis = ownAxe;
                                    c.id = m_NextCurveId++;
									m_curves.Add(c);

                                    // we only need this list for the graph view
                                    // and its a track of the list of channels in this component
										
									TextAndValueComboItem comboItem = new TextAndValueComboItem(formatGraphObjItem(elm, CtrlObjectBrowser.dataSource2BrowsePane(elm.src),m_conf), c);
                                    // Remembers the index of the item just added, for the
                                    // selection set below.
                                    IxSelected = MainForm.app.comboGraphObj_DontTranslate.Items.Add(comboItem);
									break;
								}
								// we select last element on success
								MainForm.app.comboGraphObj_DontTranslate.SelectedIndex = IxSelected;
							}
						}
					}
				}
				else
				{
                    // The widget still finishes construction below with default settings and no
                    // curves.
                    m_dbg.logEvent(SEVERITY.crit, 0, "WidgetGraph: Unexpected revision {0}", r);
				}
			}
			catch(Exception e)
			{
                // Curves restored before the failure stay in m_curves and are still given channels
                // by initChannels.
                m_dbg.logException(0, e, "Failed to deserialise WidgetGraph");
			}

            // Applies the stored background and legend setting to the freshly created plots.
            setGraphColorFrom(m_GraphColor);
            this.plot1.Legends[0].Visible = m_ViewLegend;


            // Creates the channels for the restored curves only; no data is fetched here. The
            // first refreshTime call fetches it, because m_lastRequest is still MinValue.
            initChannels();

            // setup the time format for the graph's xaxis and scale
            if (this.plot1.XAxes != null && this.plot1.XAxes.Count > 0)
            {

                // Time-only format at load; timeTitle switches to the two-line format whenever the
                // view is not within today.
                this.plot1.XAxes[0].ScaleDisplay.TextFormatting.DateTimeFormat = "HH:mm:00";
                this.plot1.XAxes[0].TextFormatting.DateTimeFormat = "HH:mm:00";
                this.plot1.XAxes[0].ScaleDisplay.TextFormatting.Style = Iocomp.Types.TextFormatDoubleStyle.DateTimeMultiline;
                UTCTime = IGSSTIME.bGetShowUTCTime();
            }


            // Same ordering rule as in the other constructor: the annotation must exist at index 0
            // before any scroll handler runs.
            addAnnotation();
		}
        #endregion

		/// <summary>
		/// It's the view span between start and end.
        /// used to show a default view span when the application starts
		/// </summary>
		private void setViewSpan()
		{
			// Sizes both x axes. plot1 shows m_GraphViewSpan, and the slide shows the larger of
			// the selected period and that span. Example: a 24-hour period with a 1-hour view
			// gives a 24-hour slide and a 1-hour main view; a 30-minute period gives a 1-hour
			// slide.
			TimeSpan span = MainForm.app.dtpEndDate.Value - MainForm.app.dtpStartDate.Value;
			// A negative or zero period, for example an end date before the start date, falls back
			// to one hour.
			if(span <= TimeSpan.Zero)
			{
				span = TimeSpan.FromHours(1);
			}
			if(span < m_GraphViewSpan)
			{
				span = m_GraphViewSpan;
			}
            // Guards against a zero span, for instance after a load with an unknown revision; the
            // span check above has already used the old value.
            if (m_GraphViewSpan <= TimeSpan.Zero)
            {
                m_GraphViewSpan = TimeSpan.FromHours(1);
            }
			// SetSpan takes total hours plus the remaining minutes, seconds and milliseconds, so 1
			// day 2 h 30 min becomes (26, 30, 0, 0).
			this.plot1.XAxes[0].SetSpan((int)m_GraphViewSpan.TotalHours, m_GraphViewSpan.Minutes, m_GraphViewSpan.Seconds, m_GraphViewSpan.Milliseconds);
			this.plotSlide.XAxes[0].SetSpan((int)span.TotalHours, span.Minutes, span.Seconds, span.Milliseconds);
        
            // 0 is returned when there is no data and if we do not check we will scroll the logs to the end (If they are running for a long time) 
            // and we cannot recover without restarting the app. or changing the default timespans of the graph
            
			double maxT = getXMax();
			// Aligns the slide's right edge with the newest sample across all curves, offsets
			// removed; when no channel has data getXMax returns 0 and the slide is left alone.
			if (maxT > 0)
				this.plotSlide.XAxes[0].Min = maxT - this.plotSlide.XAxes[0].Span;

		}
        /// <summary>
        /// Redraws one curve on both plots from its cached samples without fetching; used after a
        /// time or value offset change and after adding a curve. The m_GraphUpdating flag makes a
        /// nested call return at once and makes the fetch methods skip while drawing.
        /// </summary>
        private void updateThisGraph(CurveInfo ci)
        {
            if (m_GraphUpdating) return;
            m_GraphUpdating = true;
            TimeSpan offset = ci.offset;
            double voffset = ci.valueOffset;
            string key = ci.id.ToString();
            this.plot1.Channels[key].Clear();
            this.plotSlide.Channels[key].Clear();
            bool isDigital = ci.isDigital;

            this.updateTitle(ci);

            // previusValue and lastTimeStamp carry state between samples: a point is only added
            // when its time is later than the previous sample's, so duplicate or older timestamps,
            // for example from the overlap fetched by getNewData, are skipped.
            double previusValue = 0;
            DateTime lastTimeStamp = DateTime.MinValue;
            if (ci.elm.src != DATASOURCE.log)
            {

                for (int i = 0; i < ci.recs.Count; i++)
                {
                    // Digital values are multiplied by 10 before the value offset is added, so a
                    // state of 1 with offset 5 is drawn at 15.
                    if (isDigital)
                    {
                        if ((DateTime)ci.recs[i].time > lastTimeStamp)
                        {
                            this.plot1.Channels[key].AddXY((DateTime)ci.recs[i].time + offset, ((ci.recs[i].value * 10) + voffset));

                            this.plotSlide.Channels[key].AddXY((DateTime)ci.recs[i].time + offset, ((ci.recs[i].value * 10) + voffset));
                        }

                    }
                    else
                    {
                        // For analog samples more than 20 seconds apart, an extra point with the
                        // previous value is added one second before the new sample, so the line
                        // holds the old level. Example: 5 at 10:00:00 then 7 at 10:01:00 draws 5,
                        // 5 at 10:00:59, then 7.
                        if (lastTimeStamp != DateTime.MinValue && lastTimeStamp.AddSeconds(20) < (DateTime)ci.recs[i].time)
                        {
                            this.plot1.Channels[key].AddXY(((DateTime)ci.recs[i].time).AddSeconds(-1) + offset, previusValue + voffset);
                            this.plotSlide.Channels[key].AddXY(((DateTime)ci.recs[i].time).AddSeconds(-1) + offset, previusValue + voffset);
                        }

                        if ((DateTime)ci.recs[i].time > lastTimeStamp)
                        {
                            this.plot1.Channels[key].AddXY((DateTime)ci.recs[i].time + offset, (ci.recs[i].value + voffset));
                            this.plotSlide.Channels[key].AddXY((DateTime)ci.recs[i].time + offset, (ci.recs[i].value + voffset));
                        }

                        previusValue = ci.recs[i].value;
                    }
                    lastTimeStamp = (DateTime)ci.recs[i].time;
                }
            }
            else
            {
                // Log-sourced curves keep their samples in logrecs and plot only the first value
                // of each record, vals[0], with the same digital scaling and gap rules.
                for (int i = 0; i < ci.logrecs.Count; i++)
                {

                    if (isDigital)
                    {
                        if ((DateTime)ci.logrecs[i].time > lastTimeStamp)
                        {
                            this.plot1.Channels[key].AddXY((DateTime)ci.logrecs[i].time + offset, ((ci.logrecs[i].vals[0] * 10) + voffset));

                            this.plotSlide.Channels[key].AddXY((DateTime)ci.logrecs[i].time + offset, ((ci.logrecs[i].vals[0] * 10) + voffset));
                        }

                    }
                    else
                    {
                        if (lastTimeStamp != DateTime.MinValue && lastTimeStamp.AddSeconds(20) < (DateTime)ci.logrecs[i].time)
                        {
                            this.plot1.Channels[key].AddXY(((DateTime)ci.logrecs[i].time).AddSeconds(-1) + offset, previusValue + voffset);
                            this.plotSlide.Channels[key].AddXY(((DateTime)ci.logrecs[i].time).AddSeconds(-1) + offset, previusValue + voffset);
                        }

                        if ((DateTime)ci.logrecs[i].time > lastTimeStamp)
                        {
                            this.plot1.Channels[key].AddXY((DateTime)ci.logrecs[i].time + offset, (ci.logrecs[i].vals[0] + voffset));
                            this.plotSlide.Channels[key].AddXY((DateTime)ci.logrecs[i].time + offset, (ci.logrecs[i].vals[0] + voffset));
                        }

                        previusValue = ci.logrecs[i].vals[0];
                    }
                    lastTimeStamp = (DateTime)ci.logrecs[i].time;

                }
            }

            m_GraphUpdating = false;
        }

        // updates the graph based on the history and red data and the curves settings
        private void updateGraphs()
        {

            // Clears every channel on both plots and redraws all curves from their cached samples.
            // Each curve plots recs and then logrecs; the fetch methods clear the other list, so
            // only one of them normally holds data. The timestamp state carries from the recs loop
            // into the logrecs loop of the same curve.
            if (m_GraphUpdating) return;
            m_GraphUpdating = true;

            foreach (PlotChannelBase c in plot1.Channels)
            {
                c.Clear();
            }
            foreach (PlotChannelBase c in plotSlide.Channels)
            {
                c.Clear();
            }

            // update all the curve data
            TimeSpan offset;
            bool isDigital = false;
            double voffset = 0;
            string key = string.Empty;
            double previusValue = 0;
            DateTime lastTimeStamp = DateTime.MinValue;


            foreach (CurveInfo ci in m_curves)
            {
                offset = ci.offset;
                voffset = ci.valueOffset;
                isDigital = ci.isDigital;
                key = ci.id.ToString();


                try
                {
                    // Red Datas
                    for (int i = 0; i < ci.recs.Count; i++)
                    {
                        if (isDigital)
                        {
                            if ((DateTime)ci.recs[i].time > lastTimeStamp)
                            {
                                this.plot1.Channels[key].AddXY((DateTime)ci.recs[i].time + offset, ((ci.recs[i].value * 10) + voffset));

                                this.plotSlide.Channels[key].AddXY((DateTime)ci.recs[i].time + offset, ((ci.recs[i].value * 10) + voffset));
                            }

                        }
                        else
                        {
                            if (lastTimeStamp != DateTime.MinValue && lastTimeStamp.AddSeconds(20) < (DateTime)ci.recs[i].time)
                            {
                                this.plot1.Channels[key].AddXY(((DateTime)ci.recs[i].time).AddSeconds(-1) + offset, previusValue + voffset);
                                this.plotSlide.Channels[key].AddXY(((DateTime)ci.recs[i].time).AddSeconds(-1) + offset, previusValue + voffset);
                            }

                            if ((DateTime)ci.recs[i].time > lastTimeStamp)
                            {
                                this.plot1.Channels[key].AddXY((DateTime)ci.recs[i].time + offset, (ci.recs[i].value + voffset));
                                this.plotSlide.Channels[key].AddXY((DateTime)ci.recs[i].time + offset, (ci.recs[i].value + voffset));
                            }

                            previusValue = ci.recs[i].value;
                        }
                        lastTimeStamp = (DateTime)ci.recs[i].time;
                    }

                    // Log Datas
                    for (int i = 0; i < ci.logrecs.Count; i++)
                    {
                        if (isDigital)
                        {
                            if ((DateTime)ci.logrecs[i].time > lastTimeStamp)
                            {
                                this.plot1.Channels[key].AddXY((DateTime)ci.logrecs[i].time + offset, ((ci.logrecs[i].vals[0] * 10) + voffset));

                                this.plotSlide.Channels[key].AddXY((DateTime)ci.logrecs[i].time + offset, ((ci.logrecs[i].vals[0] * 10) + voffset));
                            }

                        }
                        else
                        {
                            if (lastTimeStamp != DateTime.MinValue && lastTimeStamp.AddSeconds(20) < (DateTime)ci.logrecs[i].time)
                            {
                                this.plot1.Channels[key].AddXY(((DateTime)ci.logrecs[i].time).AddSeconds(-1) + offset, previusValue + voffset);
                                this.plotSlide.Channels[key].AddXY(((DateTime)ci.logrecs[i].time).AddSeconds(-1) + offset, previusValue + voffset);
                            }

                            if ((DateTime)ci.logrecs[i].time > lastTimeStamp)
                            {
                                this.plot1.Channels[key].AddXY((DateTime)ci.logrecs[i].time + offset, (ci.logrecs[i].vals[0] + voffset));
                                this.plotSlide.Channels[key].AddXY((DateTime)ci.logrecs[i].time + offset, (ci.logrecs[i].vals[0] + voffset));
                            }

                            previusValue = ci.logrecs[i].vals[0];
                        }
                        lastTimeStamp = (DateTime)ci.logrecs[i].time;

                    }
                }
                catch (Exception)
                {
                    // An exception part way through a curve leaves the rest of that curve's points
                    // undrawn; the loop then continues with the next curve.
                    m_GraphUpdating = false;
                }

                // Resets the timestamp per curve so that the next curve's first sample is always
                // drawn and never gets a gap point.
                lastTimeStamp = DateTime.MinValue;
                
            }


            // just updates the formating for the new time format (because it might have changed)
            // if we have used some other time format before changing it i have not been able to make the control reformat
            // but this will make the control use the current preferences
            UTCTime = IGSSTIME.bGetShowUTCTime();

            // Cleared only after the format refresh, so fetches and nested redraws stay blocked
            // for the whole pass.
            m_GraphUpdating = false;

        }
        /// <summary>
        /// Rebuilds both plots' channel lists from m_curves: a differential channel for digital
        /// curves and a trace for analog curves on plot1, plus a fill channel on the slide. The
        /// flag is set so that handlers reacting to the change skip their work.
        /// </summary>
        private void initChannels()
        {
            m_GraphUpdating = true;
            this.plot1.Channels.Clear();
            this.plotSlide.Channels.Clear();

            foreach (CurveInfo ci in this.m_curves)
            {
                if (ci.isDigital)
                    this.plot1.Channels.Add(createDigitalChannel(ci));
                else
                    this.plot1.Channels.Add(createPlotChannel(ci));

                this.plotSlide.Channels.Add(createSlideChannel(ci));
                this.updateTitle(ci);
            }
            m_GraphUpdating = false;
        }

        /// <summary>
        /// Builds the legend text as "[offset ]title[ source tag](value offset)". Example: an
        /// offset of minus 1 day 2 hours and a value offset of 5 on "Pump" gives "-1d2h Pump(+5)".
        /// Nothing happens if plot1 has no channel with the curve's id.
        /// </summary>
        private void updateTitle(CurveInfo curve)
        {
            if (plot1.Channels[curve.id.ToString()] != null)
            {
                string preOffsetString = string.Empty;
                string postOffsetString = string.Empty;
                string title = curve.title;

                if (curve.offset.Ticks != 0)
                {
                    // The parts are taken as absolute values and the sign comes from the total
                    // ticks; 1 day 2 hours back has Days -1 and Hours -2, which become "1d2h".
                    if (curve.offset.Days != 0)
                        preOffsetString += Math.Abs(curve.offset.Days) + "d";
                    if (curve.offset.Hours != 0)
                        preOffsetString += Math.Abs(curve.offset.Hours) + "h";
                    if (curve.offset.Minutes != 0)
                        preOffsetString += Math.Abs(curve.offset.Minutes) + "m";
                    if (curve.offset.Seconds != 0)
                        preOffsetString += Math.Abs(curve.offset.Seconds) + "s";
                    if (curve.offset.Ticks > 0)
                        preOffsetString = "+" + preOffsetString + " ";
                    else
                        preOffsetString = "-" + preOffsetString + " ";
                }

                if (curve.valueOffset > 0)
                {
                    postOffsetString = "(+" + curve.valueOffset + ")";
                }
                else if (curve.valueOffset < 0)
                {
                    postOffsetString = "(" + curve.valueOffset + ")";
                }

                if (curve.elm.src == DATASOURCE.log)
                {
                    // Log curves whose table index is not 2 get a short tag from the atom text:
                    // the first letters of the first two words when at least two characters follow
                    // the space ("High limit" gives "HL"), otherwise the first two characters as
                    // they stand ("Set A" gives "Se").
                    if (curve.elm.tabIx != 2)
                    {
                        string elemName = EnumTexts.atomText(curve.elm.e.type, (IGSS_ATOMIX)curve.elm.tabIx);
                        string ElemCharacter1 = elemName.Substring(0, 1).ToUpper();
                        string ElemCharacter2 = string.Empty;

                        if (elemName.IndexOf(" ") != -1 && elemName.Length > (elemName.IndexOf(" ") + 2))
                        {
                            ElemCharacter2 = elemName.Substring(elemName.IndexOf(" ") + 1, 1).ToUpper();
                        }
                        else
                        {
                            ElemCharacter1 = (elemName.Substring(0, 2));
                        }

                        title += " " + ElemCharacter1 + ElemCharacter2;
                    }
                }
                else if (curve.elm.src == DATASOURCE.bcl || curve.elm.src == DATASOURCE.day || curve.elm.src == DATASOURCE.hour || curve.elm.src == DATASOURCE.month)
                {
                    // Reduced historic curves get the first three letters of the DR enum name, for
                    // example DR.AVG gives "AVG"; raw data gets no tag.
                    if (curve.elm.red != DR.RAW)
                    {
                        string redName = Enum.GetName(typeof(DR), curve.elm.red).Substring(0, 3);
                        title += " " + redName;
                    }
                }


                plot1.Channels[curve.id.ToString()].TitleText = preOffsetString + title + postOffsetString;
            }

        }

        /// <summary>
        /// Creates the plot1 and slide channels for a newly added curve; the caller fills them
        /// through getThisData and updateThisGraph.
        /// </summary>
        private void addChannel(CurveInfo ci)
        {

            if (ci.isDigital)
                this.plot1.Channels.Add(createDigitalChannel(ci));
            else
                this.plot1.Channels.Add(createPlotChannel(ci));

            this.plotSlide.Channels.Add(createSlideChannel(ci));
            this.updateTitle(ci);
        }
        /// <summary>
        /// Removes both channels by name; a curve's own y axes are removed separately by
        /// removeYAxis.
        /// </summary>
        private void removeChannel(CurveInfo ci)
        {
            this.plot1.Channels.Remove(this.plot1.Channels[ci.id.ToString()]);
            this.plotSlide.Channels.Remove(this.plotSlide.Channels[ci.id.ToString()]);
        }



        /// <summary>
        /// Slide channel: a filled area in the curve's colour with a horizontal gradient from alpha
        /// 130 to 60. It uses the slide's first y axis, or a hidden per-curve axis when the curve
        /// is on its own axis.
        /// </summary>
        private PlotChannelFill createSlideChannel(CurveInfo info)
        {
            PlotChannelFill ptf = new PlotChannelFill();

            ptf.CanFocus = false;
            ptf.Fill.Brush.Style = Iocomp.Types.PlotBrushStyle.GradientHorizontal;
            ptf.Fill.Brush.GradientStartColor = System.Drawing.Color.FromArgb(130, info.color);
            ptf.Fill.Brush.GradientStopColor = System.Drawing.Color.FromArgb(60, info.color);
            ptf.Color = info.color;
            ptf.ContextMenuEnabled = false;
            ptf.Fill.Brush.SolidColor = info.color;
            ptf.Name = info.id.ToString();
            ptf.TitleText = info.title;
            ptf.UserCanEdit = false;

            if (!info.onOwnAxis)
                ptf.YAxisName = plotSlide.YAxes[0].Name;
            else
                ptf.YAxisName = createYAxis(info, plotSlide);

            return ptf;
        }



        /// <summary>
        /// Main-plot trace for analog curves with the curve's thickness and pen style; clicks
        /// select the curve in the ribbon through chan_Click.
        /// </summary>
        private PlotChannelTrace createPlotChannel(CurveInfo info)
        {
            PlotChannelTrace ptc = new PlotChannelTrace();


            ptc.Color = info.color;
            ptc.Name = info.id.ToString();
            ptc.TitleText = info.title;
            ptc.VisibleInLegend = true;

            ptc.Trace.Thickness = info.width;
            ptc.Trace.Style = info.lineStyle;

            ptc.UserCanEdit = false;
            ptc.ContextMenuEnabled = false;
            if (!info.onOwnAxis)
                ptc.YAxisName = plot1.YAxes[0].Name;
            else
                ptc.YAxisName = createYAxis(info, plot1);

            ptc.Click += new MouseEventHandler(chan_Click);

            return ptc;
        }

        /// <summary>
        /// Adds a y axis named title plus id, for example "Pump" with id 3 gives "Pump3".
        /// removeYAxis, updateYAxis, setYScale and colorGraphLine_SelectedColorChanged all look
        /// axes up by this same string, so the curve title must not change while the axis exists.
        /// On the slide the axis is hidden.
        /// </summary>
        string createYAxis(CurveInfo curve, Plot p)
        {
            string axisName = curve.title + curve.id;
            PlotYAxis yaxis = new PlotYAxis();
            yaxis.ContextMenuEnabled = false;
            yaxis.Enabled = true;
            yaxis.Name = axisName;
            yaxis.ScaleDisplay.Margin = 0;
            yaxis.ScaleDisplay.TickMajor.TextMargin = 1;
            yaxis.Title.Text = curve.elm.e.ToString();
            yaxis.Color = curve.color;
            yaxis.UserCanEdit = false;
            yaxis.ControlKeyToggleEnabled = true;
            yaxis.CanFocus = true;

            if (p == this.plotSlide)
                yaxis.Visible = false;

            p.YAxes.Add(yaxis);

            return axisName;
        }

        /// <summary>
        /// Removes the curve's axis from each plot if one is present there; a missing axis is
        /// ignored.
        /// </summary>
        void removeYAxis(CurveInfo curve)
        {
            string axisName = curve.title + curve.id;
            PlotYAxis yaxis = null;


            foreach (PlotYAxis y in plot1.YAxes)
                if (y.Name == axisName)
                {
                    yaxis = y;
                    break;
                }
            if (yaxis != null)
                plot1.YAxes.Remove(yaxis);


            yaxis = null;
            foreach (PlotYAxis y in plotSlide.YAxes)
                if (y.Name == axisName)
                {
                    yaxis = y;
                    break;
                }
            if (yaxis != null)
                plotSlide.YAxes.Remove(yaxis);

        }


        /// <summary>
        /// Main-plot channel for digital curves, using PlotChannelDifferential with Terminated set;
        /// thickness is taken from the curve, and the pen style is applied later through
        /// btnCurveStyle_Click.
        /// </summary>
        private PlotChannelDifferential createDigitalChannel(CurveInfo info)
        {
            PlotChannelDifferential ptc = new PlotChannelDifferential();


            ptc.Color = info.color;
            ptc.Name = info.id.ToString();
            ptc.TitleText = info.title;
            ptc.VisibleInLegend = true;
            ptc.Terminated = true;


            ptc.Trace.Thickness = info.width;

            ptc.UserCanEdit = false;
            ptc.ContextMenuEnabled = false;
            if (!info.onOwnAxis)
                ptc.YAxisName = plot1.YAxes[0].Name;
            else
                ptc.YAxisName = createYAxis(info, plot1);


            ptc.Click += new MouseEventHandler(chan_Click);


            return ptc;
        }


        /// <summary>
        /// Based on current setting in this component (m_startDate, m_endDate, elems)
        /// we fetch the data we needs and is not allready fetched.
        /// this method keeps track of what data is fetched
        /// </summary>
        protected void getData()
        {
            // Replaces every curve's samples with a full fetch for m_dtPrevStart to m_dtPrevEnd,
            // so refreshTime sets those two fields first. Each call passes a one-entry dictionary
            // for that curve's element. Log sources go to logrecs; bcl and every other source go
            // to recs with NaN values removed. Both lists are sorted by time, which the drawing
            // loops rely on.
            if (m_GettingData || m_GraphUpdating) return;
            m_GettingData = true;

            try
            {
                Dictionary<IGSS.IGSSOBJOAN, ELMSELITEM> elemsToBeFetched = new Dictionary<IGSS.IGSSOBJOAN, ELMSELITEM>();


                foreach (CurveInfo ci in m_curves)
                {
                    // The dictionary is cleared at the end of each pass, so this Add never meets
                    // an existing key.
                    elemsToBeFetched.Add(ci.elm.e.oan, ci.elm);

                    // m_start end m_end are the same so we just need to look at one
                    if (ci.elm.src == IGSS.DATASOURCE.log)
                    {
                        ci.logrecs.Clear();
                        ci.recs.Clear();
                        ci.logrecs.AddRange(m_conf.getLogData(elemsToBeFetched, m_dtPrevStart, m_dtPrevEnd, m_caption, false));
                        ci.logrecs.Sort(this.log_cmp);
                    }
                    else if (ci.elm.src == IGSS.DATASOURCE.bcl)
                    {
                        ci.logrecs.Clear();
                        ci.recs.Clear();
                        ci.recs.AddRange(m_conf.getBclData(m_conf.Felms, elemsToBeFetched, m_dtPrevStart, m_dtPrevEnd, m_caption));
                        ci.recs.RemoveAll(NaNFinder);
                        ci.recs.Sort(this.hist_cmp);
                    }
                    else
                    {
                        ci.logrecs.Clear();
                        ci.recs.Clear();
                        ci.recs.AddRange(m_conf.getHdmData(m_conf.Felms, elemsToBeFetched, m_dtPrevStart, m_dtPrevEnd, m_caption));
                        ci.recs.RemoveAll(NaNFinder);
                        ci.recs.Sort(this.hist_cmp);
                    }
                    elemsToBeFetched.Clear();
                }
            }
            finally
            {
                m_GettingData = false;
            }
        }

        /// <summary>
        /// Same fetch as getData for a single curve, used right after a curve is added; it also
        /// needs m_dtPrevStart and m_dtPrevEnd to hold the current window.
        /// </summary>
        protected void getThisData(CurveInfo ci)
        {
            if (m_GettingData || m_GraphUpdating) return;
            m_GettingData = true;

            try
            {
                Dictionary<IGSS.IGSSOBJOAN, ELMSELITEM> elemsToBeFetched = new Dictionary<IGSS.IGSSOBJOAN, ELMSELITEM>();


                elemsToBeFetched.Add(ci.elm.e.oan, ci.elm);

                // m_start end m_end are the same so we just need to look at one
                if (ci.elm.src == IGSS.DATASOURCE.log)
                {
                    ci.logrecs.Clear();
                    ci.recs.Clear();
                    ci.logrecs.AddRange(m_conf.getLogData(elemsToBeFetched, m_dtPrevStart, m_dtPrevEnd, m_caption, false));
                    ci.logrecs.Sort(this.log_cmp);
                }
                else if (ci.elm.src == IGSS.DATASOURCE.bcl)
                {
                    ci.logrecs.Clear();
                    ci.recs.Clear();
                    ci.recs.AddRange(m_conf.getBclData(m_conf.Felms, elemsToBeFetched, m_dtPrevStart, m_dtPrevEnd, m_caption));
                    ci.recs.RemoveAll(NaNFinder);
                    ci.recs.Sort(this.hist_cmp);
                }
                else
                {
                    ci.logrecs.Clear();
                    ci.recs.Clear();
                    ci.recs.AddRange(m_conf.getHdmData(m_conf.Felms, elemsToBeFetched, m_dtPrevStart, m_dtPrevEnd, m_caption));
                    ci.recs.RemoveAll(NaNFinder);
                    ci.recs.Sort(this.hist_cmp);
                }
                elemsToBeFetched.Clear();
            }
            finally
            {
                m_GettingData = false;
            }
        }

        /// <summary>
        /// Incremental update: drops samples older than newStart and appends data from four minutes
        /// before the previous end up to newEnd. Example: previous end 12:00 and new end 12:01
        /// fetches 11:56 to 12:01. The overlap brings duplicate timestamps, which the drawing loops
        /// skip. m_dtPrevEnd must still hold the old end here, which is why refreshTime updates it
        /// afterwards.
        /// </summary>
        private void getNewData(DateTime newStart, DateTime newEnd)
        {
            if (m_GettingData || m_GraphUpdating) return;
            m_GettingData = true;

            try
            {
                List<int> toBeRemoved = new List<int>();
                Dictionary<IGSS.IGSSOBJOAN, ELMSELITEM> elemsToBeFetched = new Dictionary<IGSS.IGSSOBJOAN, ELMSELITEM>();


                foreach (CurveInfo ci in m_curves)
                {
                    toBeRemoved.Clear();
                    elemsToBeFetched.Clear();
                    elemsToBeFetched.Add(ci.elm.e.oan, ci.elm);


                    // since new does not always contain all the old data we remove that
                    for (int i = 0; i < ci.logrecs.Count; i++)
                    {
                        if ((DateTime)ci.logrecs[i].time < newStart)
                        {
                            toBeRemoved.Add(i);
                        }
                    }

                    // we need to loop backwards to not mess up the indices
                    for (int i = toBeRemoved.Count - 1; i >= 0; i--)
                    {
                        ci.logrecs.RemoveAt(toBeRemoved[i]);
                    }

                    toBeRemoved.Clear();
                    for (int i = 0; i < ci.recs.Count; i++)
                    {
                        if ((DateTime)ci.recs[i].time < newStart)
                        {
                            toBeRemoved.Add(i);
                        }
                    }

                    // we need to loop backwards to not mess up the indices
                    for (int i = toBeRemoved.Count - 1; i >= 0; i--)
                    {
                        ci.recs.RemoveAt(toBeRemoved[i]);
                    }

                    if (elemsToBeFetched.Count > 0)
                    {
                        // Log data is appended to logrecs and re-sorted because the overlap
                        // interleaves old and new records.
                        if (ci.elm.src == IGSS.DATASOURCE.log)
                        {

                            ci.logrecs.AddRange(m_conf.getLogData(elemsToBeFetched, m_dtPrevEnd.AddMinutes(-4), newEnd, m_caption, false));
                            ci.logrecs.Sort(this.log_cmp);
                        }
                    }

                    // get the redundant value, should be only one red element here
                    if (m_conf.Felms.Count > 0 && ci.elm.src != IGSS.DATASOURCE.log)
                    {
                        if (ci.elm.src == IGSS.DATASOURCE.bcl)
                        {
                            ci.recs.AddRange(m_conf.getBclData(m_conf.Felms, elemsToBeFetched, m_dtPrevEnd.AddMinutes(-4), newEnd, m_caption));
                        }
                        else
                        {
                            ci.recs.AddRange(m_conf.getHdmData(m_conf.Felms, elemsToBeFetched, m_dtPrevEnd.AddMinutes(-4), newEnd, m_caption));
                        }

                        ci.recs.RemoveAll(NaNFinder);
                        ci.recs.Sort(this.hist_cmp);
                    }
                }
            }
            finally
            {
                m_GettingData = false;
            }

        }

        /// <summary>
        /// Sort comparison by time for historic records; a null record compares equal, and any
        /// exception is logged and also treated as equal.
        /// </summary>
        internal int hist_cmp(REDVAL l1, REDVAL l2)
        {
            int r = 0;
            try
            {
                if (l1 != null && l2 != null)
                {
                    r = System.DateTime.Compare((DateTime)l1.time, (DateTime)l2.time);
                }

            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "hist_cmp failed: compare field: l1: {0} l2: {1}",
                    l1 != null ? (int)l1.oan : -1,
                    l2 != null ? (int)l2.oan : -1
                    );
            }
            return r;
        }

        /// <summary>
        /// Same rules as hist_cmp, applied to log records.
        /// </summary>
        internal int log_cmp(LOGVAL_VALS l1, LOGVAL_VALS l2)
        {
            int r = 0;

            try
            {
                if (l1 != null && l2 != null)
                {
                    r = System.DateTime.Compare((DateTime)l1.time, (DateTime)l2.time);
                }

            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "log_cmp failed: compare field: l1: {0} l2: {1}",
                    l1 != null ? (int)l1.oan : -1,
                    l2 != null ? (int)l2.oan : -1
                    );
            }
            return r;
        }

        /// <summary>
        /// delegate for searching all logevents for values containing 'NaN'
        /// </summary>
        /// <param name="lg"></param>
        /// <returns></returns>
        public static bool NaNFinder(REDVAL lg)
        {
            // Predicate for RemoveAll, so that samples without a number never reach the plot
            // channels.
            return lg.value.IsNaN();
        }

        /// <summary>
        /// Dragged elements arriving as elm or db sources are turned into bcl curves. The reduction
        /// is the first one enabled in the order ACT, AVG, CHG, DIF, MAX, MIN, SUM; if none is
        /// enabled the reduction from the drag is kept. Other sources pass through unchanged.
        /// </summary>
        protected void acceptDrop(ELMSELITEM es)
        {
            switch (es.src)
            {
                case DATASOURCE.elm:
                case DATASOURCE.db:		// should not happen 
                    es.src = DATASOURCE.bcl;
                    if (es.e.elmdrm.Drm_Act)
                    {
                        es.red = DR.ACT;
                    }
                    else if (es.e.elmdrm.Drm_Avg)
                    {
                        es.red = DR.AVG;
                    }
                    else if (es.e.elmdrm.Drm_Chg)
                    {
                        es.red = DR.CHG;
                    }
                    else if (es.e.elmdrm.Drm_Dif)
                    {
                        es.red = DR.DIF;
                    }
                    else if (es.e.elmdrm.Drm_Max)
                    {
                        es.red = DR.MAX;
                    }
                    else if (es.e.elmdrm.Drm_Min)
                    {
                        es.red = DR.MIN;
                    }
                    else if (es.e.elmdrm.Drm_Sum)
                    {
                        es.red = DR.SUM;
                    }
                    break;
            }
        }

        /// <summary>
        ///  we get called even when we are 'off' once every 2 minutes
        /// </summary>
        public override void refreshTime(IGSSTIME itStart, IGSSTIME itEnd, bool forceUpdate)
        {
            // Called by the container with the current period. A forced call or the first call
            // ever does a full fetch and resets the spans; otherwise a call only does an
            // incremental update once m_updateRate has passed. Example: calls at 0, 30 and 65
            // seconds give a full update, nothing, then an incremental update.
            this.m_dtStart = itStart;
            this.m_dtEnd = itEnd;


            lock (m_critSect)
            {
                if (forceUpdate || m_lastRequest == DateTime.MinValue)
                {
                    m_lastRequest = DateTime.Now;
                    this.m_dtPrevStart = itStart;
                    this.m_dtPrevEnd = itEnd;
                    getData();
                    updateGraphs();
                    // setViewSpan runs after the redraw because it reads the newest x value from
                    // the freshly filled channels.
                    setViewSpan();
                    this.scrollToEnd();
                }
                else if (m_updateRate <= DateTime.Now - m_lastRequest)
                {
                    m_lastRequest = DateTime.Now;
                    this.getNewData(itStart, itEnd);
                    this.updateGraphs();
                    this.scrollToEnd();
                    // The previous window is updated only after getNewData has used the old end to
                    // compute its overlap.
                    this.m_dtPrevStart = itStart;
                    this.m_dtPrevEnd = itEnd;
                }
            }

        }





        /// <summary>
        /// Colours every label on plot1 with the background colour.
        /// </summary>
        private void SetOtherParameters()
        {
            foreach (PlotLabelBasic label in plot1.Labels)
            {
                label.ForeColor = m_GraphColor;
            }
        }



        private void plot1_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows the slide panel while the mouse is within 10 pixels of plot1's bottom edge,
            // syncing the scrollbar first, and hides it elsewhere.
            if (e.Y > (this.plot1.Height - 10))
            {
                this.updateScrollbarPos();
                this.panelGraphSlide.Visible = true;
            }
            else
                this.panelGraphSlide.Visible = false;

            // Update scales for Y-axis
            if (e.Button == MouseButtons.Left)
            {
                this.updateYAxis();
                this.Invalidate();
            }


        }





        /// <summary>
        /// The panel stays open while the pointer is over the slide, and the interaction holds off
        /// auto-scroll for 30 seconds.
        /// </summary>
        private void plotSlide_MouseEnter(object sender, EventArgs e)
        {
            this.timerSlide.Enabled = false;
            m_lastGraphMouseMove = DateTime.Now;
        }

        /// <summary>
        /// Re-arms the timer, so the panel hides about 1.2 seconds later unless the pointer enters
        /// the slide or the scrollbar again.
        /// </summary>
        private void plotSlide_MouseLeave(object sender, EventArgs e)
        {
            this.timerSlide.Enabled = true;
        }

        private void hScrollBar_MouseEnter(object sender, EventArgs e)
        {
            this.timerSlide.Enabled = false;
            m_lastGraphMouseMove = DateTime.Now;
        }

        private void hScrollBar_MouseLeave(object sender, EventArgs e)
        {
            this.timerSlide.Enabled = true;
            this.Invalidate();
        }

        private void timerSlide_Tick(object sender, EventArgs e)
        {
            this.panelGraphSlide.Visible = false;
        }



        /// <summary>
        /// Maps the scrollbar value 0 to 199 onto plot1's start so that the main view slides across
        /// the slide range: Min = slideMin + val × (slideSpan − viewSpan) / 199. Example: a 24-hour
        /// slide with a 1-hour view at value 199 gives Min = slideMin + 23 h, so the view ends at
        /// the slide's right edge. m_Scrolling makes programmatic value changes skip this.
        /// </summary>
        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.m_Scrolling)
                return;

            double val = e.NewValue;
            double minValS1 = this.plot1.XAxes[0].Min;
            double maxValS1 = this.plot1.XAxes[0].Max;
            double diffVal = maxValS1 - minValS1;

            double minValS2 = this.plotSlide.XAxes[0].Min;
            double maxValS2 = this.plotSlide.XAxes[0].Max;
            double diff2 = maxValS2 - minValS2;
            double stepSize = diff2 / 199d;
            this.plot1.XAxes[0].Min = minValS2 + ((stepSize * val) - (diffVal * val / 199d));

            // Keeps the marker centred on the main view and as wide as it.
            plotSlide.Annotations[0].X = (this.plot1.XAxes[0].Min + (diffVal / 2d));
            plotSlide.Annotations[0].Width = diffVal;
            m_lastGraphMouseMove = DateTime.Now;

        }



        /// <summary>
        /// Moves the scrollbar to where plot1's midpoint lies on the slide axis: pos = (Maximum −
        /// Minimum) × percentage + Minimum, clamped to the range. With the designer range of 0 to
        /// 200, a percentage of 0.5 gives 100. The m_Scrolling flag stops the Scroll handler from
        /// moving plot1 back in response.
        /// </summary>
        private void updateScrollbarPos()
        {
            m_Scrolling = true;
            double minValS1 = this.plot1.XAxes[0].Min;
            double maxValS1 = this.plot1.XAxes[0].Max;
            double percentage = this.plotSlide.XAxes[0].ValueToPercent(this.plot1.XAxes[0].Mid);
            int pos = (int)((hScrollBar.Maximum - hScrollBar.Minimum) * percentage + hScrollBar.Minimum);
            if (pos >= hScrollBar.Minimum && pos <= hScrollBar.Maximum)
                this.hScrollBar.Value = pos;
            else
                if (pos < hScrollBar.Minimum)
                    this.hScrollBar.Value = hScrollBar.Minimum;
                else
                    if (pos > hScrollBar.Maximum)
                        this.hScrollBar.Value = hScrollBar.Maximum;

            this.plotSlide.Annotations[0].X = (minValS1 + ((maxValS1 - minValS1) / 2d));
            this.plotSlide.Annotations[0].Width = (maxValS1 - minValS1);
            m_Scrolling = false;
        }

        /// <summary>
        /// adjust the axis.
        /// automatically uses all the curves and the m_minimum/m_maximum
        /// </summary>
        void updateYAxis()
        {
            // Rescales the y axes in three steps: manual ranges first, then each curve on its own
            // axis, then plot1's shared axis and the slide's shared axis. Any exception from a
            // channel range query ends the whole method. The shared axis is hidden when no curve
            // uses it, which includes the case of no curves at all.
            if (m_GraphUpdating) return;

            double max = double.MinValue;
            double min = double.MaxValue;
            double height = 0;
            double dmin = 0;
            double dmax = 0;
            bool useMainYAxis = false;


            // The manual range is set on both plots here; further down, the slide's shared axis is
            // still recomputed from the in-view data of every slide channel.
            if (!m_yAutoAxis)
            {
                this.plotSlide.YAxes[0].ScaleRange.SetMinMax(m_yMinimum, m_yMaximum);
                this.plot1.YAxes[0].ScaleRange.SetMinMax(m_yMinimum, m_yMaximum);
            }
            foreach (CurveInfo ci in this.m_curves)
                if (ci.onOwnAxis && !ci.yAutoAxis)
                {
                    plotSlide.YAxes[ci.title + ci.id].ScaleRange.SetMinMax(ci.yMinimum, ci.yMaximum);
                    plot1.YAxes[ci.title + ci.id].ScaleRange.SetMinMax(ci.yMinimum, ci.yMaximum);
                }
                else if (ci.onOwnAxis && ci.yAutoAxis)
                {
                    try
                    {
                        this.plot1.Channels[ci.id.ToString()].GetInViewMinMaxY(out dmin, out dmax);
                        setYScale(dmin, dmax, ci);

                    }
                    catch { return; }
                }
                else
                    useMainYAxis = true;

            // useMainYAxis is true only if at least one curve is not on its own axis.
            if (this.plot1.YAxes[0].Visible != useMainYAxis)
                this.plot1.YAxes[0].Visible = useMainYAxis;

            if (!useMainYAxis)
                return;


            // Min Max value of Y Axis For Main and Slide Pane
            if (this.plot1.Channels.Count > 0)
            {
                dmax = 0; dmin = 0;
                for (int j = 0; j < this.plot1.Channels.Count; j++)
                {
                    try
                    {
                        if (this.plot1.Channels[j].YAxis == this.plot1.YAxes[0] && this.m_yAutoAxis == true)
                        {
                            this.plot1.Channels[j].GetInViewMinMaxY(out dmin, out dmax);
                        }
                    }
                    catch { return; }

                    if (dmin < min)
                    {
                        min = dmin;
                    }
                    if (dmax > max)
                    {
                        max = dmax;
                    }
                }

                if (this.m_yAutoAxis)
                {
                    if (min == double.MaxValue || double.IsInfinity(min)) return; //No data in channel
                }

                height = max - min;

                if (this.m_yAutoAxis)
                {
                    if (height > 0)
                    {
                        double oriMax = max;
                        // Rounds the top up to a tidy step one decade below the integer part's
                        // digit count, then pulls it back by up to two half-steps. Example: 437
                        // has 3 digits, so the step is 100; 437 rounds up to 500, then 450, and
                        // stays there because 437 is not below 400. Another example: 12.3 gives a
                        // step of 10, rounds up to 20, then 15.
                        int length = Math.Round(Math.Abs(max)).ToString("#").Length - 1;

                        double div = Math.Pow(10d, length);
                        if (max % div != 0)
                        {
                            max = max - (max % div) + div;
                            if (oriMax < max - div / 2d)
                            {
                                max -= div / 2d;
                                if (oriMax < max - div / 2d)
                                    max -= div / 2d;
                            }
                        }
                        // A small positive minimum is snapped to 0 when the range is much larger;
                        // min 3 with max 450 gives 0 to 450.
                        if (min > 0d && min < 10d && (min * 2.5d) < max) min = 0d;

                        this.plot1.YAxes[0].ScaleRange.SetMinMax(min, max);
                    }
                    else
                        if (min > 0)
                        {
                            this.plot1.YAxes[0].ScaleRange.SetMinMax(0, min + 10d);
                        }
                        else
                        {
                            this.plot1.YAxes[0].ScaleRange.SetMinMax(min - 10d, 10);
                        }
                }

                //  YAxis for Slide Pane
                max = double.MinValue; min = double.MaxValue;
                // The slide's shared axis uses the plain data range without rounding, and follows
                // the same flat-curve rule.
                for (int j = 0; j < this.plotSlide.Channels.Count; j++)
                {
                    try
                    {
                        this.plotSlide.Channels[j].GetInViewMinMaxY(out dmin, out dmax);
                        if (this.plotSlide.Channels[j].YAxis == this.plotSlide.YAxes[0] && this.m_yAutoAxis == true)
                        {
                            this.plotSlide.Channels[j].GetInViewMinMaxY(out dmin, out dmax);
                        }
                    }
                    catch { return; }

                    if (dmin < min)
                    {
                        min = dmin;
                    }
                    if (dmax > max)
                    {
                        max = dmax;
                    }

                }
                if (min != double.MaxValue && !double.IsInfinity(min))
                {
                    if (min != max)
                        this.plotSlide.YAxes[0].ScaleRange.SetMinMax(min, max);
                    else
                        if (min > 0)
                            this.plotSlide.YAxes[0].ScaleRange.SetMinMax(0, min + 10d);
                        else
                            this.plotSlide.YAxes[0].ScaleRange.SetMinMax(min - 10d, 10);
                }

            }


        }

        /// <summary>
        /// Scales one curve's own axis on both plots from the given range. The rounding is like
        /// updateYAxis with one pull-back step only, so 437 becomes 450 and 401 becomes 450.
        /// Math.Round(max).ToString() counts a minus sign as a digit, so −437 uses a step of 1000.
        /// Infinite limits leave the axis as it is.
        /// </summary>
        void setYScale(double min, double max, CurveInfo curve)
        {
            double height = max - min;
            if (double.IsInfinity(min) || double.IsInfinity(max)) return;
            if (height > 0)
            {
                double oriMax = max;
                int length = Math.Round(max).ToString().Length - 1;

                double div = Math.Pow(10d, length);
                if (max % div != 0)
                {
                    max = max - (max %div) + div;
                    if (oriMax < max - div / 2d)
                    {
                        max -= div / 2d;
                    }
                }
                if (min > 0d && min < 10d && (min * 2.5d) < max)
                    min = 0d;

                this.plot1.YAxes[curve.title + curve.id].ScaleRange.SetMinMax(min, max);
                this.plotSlide.YAxes[curve.title + curve.id].ScaleRange.SetMinMax(min, max);
            }
            else
                if (min > 0)
                {
                    this.plot1.YAxes[curve.title + curve.id].ScaleRange.SetMinMax(0, min + 10d);
                    this.plotSlide.YAxes[curve.title + curve.id].ScaleRange.SetMinMax(0, min + 10d);
                }
                else
                {
                    this.plot1.YAxes[curve.title + curve.id].ScaleRange.SetMinMax(min - 10d, 10);
                    this.plotSlide.YAxes[curve.title + curve.id].ScaleRange.SetMinMax(min - 10d, 10);
                }
        }


        public override bool supportsPrint
        {
            get { return true; }
        }

        /// <summary>
        /// The graph is always printed on one page.
        /// </summary>
        public override int pagesNeeded(PrintPageEventArgs args, float headerHeight, float footerHeight)
        {
            return 1;
        }


        /// <summary>
        /// Prints the widget header and then a metafile snapshot of plot1 scaled to fit. Here xpos
        /// holds the vertical position and ypos the horizontal one. The plot is briefly recoloured
        /// to a white background for the snapshot and restored inside the same
        /// BeginUpdate/EndUpdate pair.
        /// </summary>
        public override bool print(int page, PrintPageEventArgs args, float headerHeight, float footerHeight)
        {
            float xpos = args.MarginBounds.Top + headerHeight;
            float ypos = args.MarginBounds.Left;



            float hSinc = printWidgetHeader(args.Graphics, xpos, ypos, args.MarginBounds.Width, false);

            xpos += hSinc;

            plot1.BeginUpdate();
            this.setGraphColorFrom(Color.White);
            plot1.Background.GradientStopColor = Color.White;

            Metafile mf = plot1.GetMetaFile();


            // we want the graph image colors restored as soon as possible
            // so that the user sees minimal change from the interface
            setGraphColorFrom(this.m_GraphColor);
            plot1.EndUpdate();


            // Fits width first and then the remaining height, keeping the aspect ratio. Example: a
            // 1000×600 image on an 800-wide margin becomes 800×480; if only 400 remain in height
            // it becomes 666×400.
            int dw = mf.Width, dh = mf.Height;
            float aspectRatio = (float)dw / (float)dh;

            if (args.MarginBounds.Width < dw)
            {
                dw = args.MarginBounds.Width;
                dh = (int)(dw / aspectRatio);
            }

            if ((args.MarginBounds.Height - xpos) < dh)
            {

                //adjust to fit the paper
                dh = args.MarginBounds.Height - (int)xpos;
                dw = (int)(dh * aspectRatio);
            }
            args.Graphics.DrawImage(mf, ypos, xpos, dw, dh);

            // no paging needed
            return false;
        }




        /// <summary>
        /// When selected in edit mode, shows the graph ribbon tab and loads this widget's curves
        /// and settings into the shared ribbon controls. The previous combo index is kept if it is
        /// still valid, otherwise the first item is selected.
        /// </summary>
        public override void select(bool sel)
        {
            base.select(sel);

            if (m_editMode)
            {
                if (MainForm.app.ribbonTabGraph != null)
                    MainForm.app.ribbonTabGraph.Visible = sel;

                if (sel)
                {


                    // Thread.BeginCriticalRegion tells the host that an abort or exception here
                    // could affect other tasks; the matching EndCriticalRegion follows the control
                    // updates.
                    System.Threading.Thread.BeginCriticalRegion();
                    MainForm.app.checkViewLegend.Checked = this.m_ViewLegend;
                    int LastSelectedIndex = MainForm.app.comboGraphObj_DontTranslate.SelectedIndex;
                    MainForm.app.comboGraphObj_DontTranslate.Items.Clear();


                    if (this.m_curves.Count > 0)
                    {
                        MainForm.app.butDelGraphObj.Enabled = true;
                    }
                    else
                    {
                        MainForm.app.butDelGraphObj.Enabled = false;
                    }


                    foreach (CurveInfo ci in this.m_curves)
                    {

                        TextAndValueComboItem comboItem = new TextAndValueComboItem(formatGraphObjItem(ci.elm, CtrlObjectBrowser.dataSource2BrowsePane(ci.elm.src), m_conf), ci);
                        MainForm.app.comboGraphObj_DontTranslate.Items.Add(comboItem);
                    }

                    if (MainForm.app.comboGraphObj_DontTranslate.Items.Count > LastSelectedIndex && LastSelectedIndex != -1)
                        MainForm.app.comboGraphObj_DontTranslate.SelectedIndex = LastSelectedIndex;
                    else if (MainForm.app.comboGraphObj_DontTranslate.Items.Count >= 1)
                        MainForm.app.comboGraphObj_DontTranslate.SelectedIndex = 0;
                    this.setColorButtonsColors(this.m_GraphColor, Color.Empty);

                    // Called directly so that the curve controls match the selected item even when
                    // setting SelectedIndex raised no event.
                    comboGraphObj_SelectedIndexChanged(null, null);

                    // The y-range controls show the widget's shared axis settings, or the selected
                    // curve's own settings when that curve is on its own axis.
                    if (MainForm.app.checkOwnAxis.Checked == false)
                    {
                        MainForm.app.numericMaxY.Value = (decimal)this.m_yMaximum;
                        MainForm.app.numericMinY.Value = (decimal)this.m_yMinimum;
                        MainForm.app.checkAutoAdjustY.Checked = this.m_yAutoAxis;

                    }
                    else if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null)
                    {
                        CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                        if (curve != null)
                        {
                            MainForm.app.numericMaxY.Value = (decimal)curve.yMaximum;
                            MainForm.app.numericMinY.Value = (decimal)curve.yMinimum;
                            MainForm.app.checkAutoAdjustY.Checked = curve.yAutoAxis;
                        }
                    }

                    System.Threading.Thread.EndCriticalRegion();



                    enableControls();

                }


            }
        }

        /// <summary>
        /// Sets the spans once the widget has a container, because setViewSpan reads the ribbon's
        /// date pickers.
        /// </summary>
        public override void setup(WidgetContainer container)
        {
            base.setup(container);
            this.setViewSpan();
        }

        /// <summary>
        /// Attaches this widget's handlers to the shared ribbon controls when it is selected and
        /// detaches them when it is deselected. Removal with a new delegate works because delegates
        /// compare equal by target and method. Calls must pair up, or two widgets would react to
        /// the same controls.
        /// </summary>
        internal override void setupRibbon(bool selected)
        {
            base.setupRibbon(selected);

            if (selected)
            {
                // Allows negative time offsets so that a curve can be shifted back, for example to
                // compare with yesterday.
                MainForm.app.timeSpanCurve_DontTranslate.MaxValue = TimeSpan.MaxValue;
                MainForm.app.timeSpanCurve_DontTranslate.MinValue = TimeSpan.MinValue;

                MainForm.app.timeSpanGraph_DontTranslate.Value = m_GraphViewSpan;
                MainForm.app.checkViewLegend.Checked = m_ViewLegend;

                MainForm.app.butDelGraphObj.Click += new EventHandler(butDelGraphObj_Click);
                MainForm.app.comboGraphObj_DontTranslate.Click += new EventHandler(comboGraphObj_Click);
                MainForm.app.comboGraphObj_DontTranslate.SelectedIndexChanged += new EventHandler(comboGraphObj_SelectedIndexChanged);
                MainForm.app.butAddGraphObj.Click += new EventHandler(butAddGraphObj_Click);
                MainForm.app.timeSpanGraph_DontTranslate.ValueChanged += new EventHandler(timeSpanGraph_ValueChanged);
                MainForm.app.timeSpanCurve_DontTranslate.ValueChanged += new EventHandler(timeSpanCurve_ValueChanged);
                MainForm.app.colorGraphLine.SelectedColorChanged += new EventHandler(colorGraphLine_SelectedColorChanged);
                MainForm.app.colorPickerGraph.SelectedColorChanged += new EventHandler(colorPickerDropDown1_SelectedColorChanged);
                MainForm.app.checkViewLegend.Click += new EventHandler(checkViewLegend_Click);
                MainForm.app.numCurveWidth.ValueChanged += new EventHandler(numCurveWidth_ValueChanged);
                MainForm.app.numericValOffset.ValueChanged += new EventHandler(numericValOffset_ValueChanged);
                MainForm.app.checkOwnAxis.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkOwnAxis_CheckedChanged);
                MainForm.app.btnCurveSolid.Click += new EventHandler(btnCurveStyle_Click);
                MainForm.app.btnCurveDash.Click += new EventHandler(btnCurveStyle_Click);
                MainForm.app.btnCurveDot.Click += new EventHandler(btnCurveStyle_Click);
                MainForm.app.btnCurveDashDot.Click += new EventHandler(btnCurveStyle_Click);
                MainForm.app.btnCurveDashDotDot.Click += new EventHandler(btnCurveStyle_Click);
                MainForm.app.checkAutoAdjustY.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAutoAdjustY_CheckedChanged);
                MainForm.app.numericMaxY.ValueChanged += new EventHandler(numericMaxY_ValueChanged);
                MainForm.app.numericMinY.ValueChanged += new EventHandler(numericMinY_ValueChanged);

                MainForm.app.dtpStartDate.ValueChanged += new EventHandler(timeChangedEvent);
                MainForm.app.dtpStartTime.ValueChanged += new EventHandler(timeChangedEvent);
                MainForm.app.dtpEndDate.ValueChanged += new EventHandler(timeChangedEvent);
                MainForm.app.dtpEndTime.ValueChanged += new EventHandler(timeChangedEvent);
                MainForm.app.checkUTC.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkUTC_CheckedChanged);
                MainForm.app.checkNow.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(timeChangedEvent);
            }
            else
            {
                MainForm.app.butDelGraphObj.Click -= new EventHandler(butDelGraphObj_Click);
                MainForm.app.comboGraphObj_DontTranslate.Click -= new EventHandler(comboGraphObj_Click);
                MainForm.app.butAddGraphObj.Click -= new EventHandler(butAddGraphObj_Click);
                MainForm.app.comboGraphObj_DontTranslate.SelectedIndexChanged -= new EventHandler(comboGraphObj_SelectedIndexChanged);
                MainForm.app.timeSpanGraph_DontTranslate.ValueChanged -= new EventHandler(timeSpanGraph_ValueChanged);
                MainForm.app.timeSpanCurve_DontTranslate.ValueChanged -= new EventHandler(timeSpanCurve_ValueChanged);
                MainForm.app.colorGraphLine.SelectedColorChanged -= new EventHandler(colorGraphLine_SelectedColorChanged);
                MainForm.app.colorPickerGraph.SelectedColorChanged -= new EventHandler(colorPickerDropDown1_SelectedColorChanged);
                MainForm.app.checkViewLegend.Click -= new EventHandler(checkViewLegend_Click);
                MainForm.app.numCurveWidth.ValueChanged -= new EventHandler(numCurveWidth_ValueChanged);
                MainForm.app.numericValOffset.ValueChanged -= new EventHandler(numericValOffset_ValueChanged);
                MainForm.app.checkOwnAxis.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkOwnAxis_CheckedChanged);
                MainForm.app.btnCurveSolid.Click -= new EventHandler(btnCurveStyle_Click);
                MainForm.app.btnCurveDot.Click -= new EventHandler(btnCurveStyle_Click);
                MainForm.app.btnCurveDash.Click -= new EventHandler(btnCurveStyle_Click);
                MainForm.app.btnCurveDashDot.Click -= new EventHandler(btnCurveStyle_Click);
                MainForm.app.btnCurveDashDotDot.Click -= new EventHandler(btnCurveStyle_Click);
                MainForm.app.checkAutoAdjustY.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkAutoAdjustY_CheckedChanged);
                MainForm.app.numericMaxY.ValueChanged -= new EventHandler(numericMaxY_ValueChanged);
                MainForm.app.numericMinY.ValueChanged -= new EventHandler(numericMinY_ValueChanged);

                MainForm.app.dtpStartDate.ValueChanged -= new EventHandler(timeChangedEvent);
                MainForm.app.dtpStartTime.ValueChanged -= new EventHandler(timeChangedEvent);
                MainForm.app.dtpEndDate.ValueChanged -= new EventHandler(timeChangedEvent);
                MainForm.app.dtpEndTime.ValueChanged -= new EventHandler(timeChangedEvent);
                MainForm.app.checkUTC.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(checkUTC_CheckedChanged);
                MainForm.app.checkNow.CheckedChanged -= new DevComponents.DotNetBar.CheckBoxChangeEventHandler(timeChangedEvent);

            }
        }

        /// <summary>
        /// A change of the period's dates, times or "now" option resizes both x axes.
        /// </summary>
        void timeChangedEvent(object sender, EventArgs e)
        {
            this.setViewSpan();
        }
        void checkUTC_CheckedChanged(object sender, EventArgs e)
        {
            this.UTCTime = MainForm.app.checkUTC.Checked;
        }

        /// <summary>
        /// Applies a new value offset to the selected curve and redraws only that curve from cached
        /// data. The value is cast to int, so 2.7 becomes 2. The comparison keeps selection changes
        /// that load the same value from redrawing.
        /// </summary>
        void numericValOffset_ValueChanged(object sender, EventArgs e)
        {
            if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null && !this.m_GraphUpdating)
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                if (curve.valueOffset != (int)MainForm.app.numericValOffset.Value)
                {
                    curve.valueOffset = (int)MainForm.app.numericValOffset.Value;
                    this.updateThisGraph(curve);
                    this.setDirty();
                }
            }
        }

        /// <summary>
        /// Changes only the main plot's trace thickness; the channel is cast according to whether
        /// the curve is digital, matching how it was created.
        /// </summary>
        void numCurveWidth_ValueChanged(object sender, EventArgs e)
        {
            if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null)
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                if (curve.width != (int)MainForm.app.numCurveWidth.Value)
                {
                    curve.width = (int)MainForm.app.numCurveWidth.Value;

                    if (curve.isDigital)
                    {
                        PlotChannelDifferential ch = (PlotChannelDifferential)this.plot1.Channels[curve.id.ToString()];
                        ch.Trace.Thickness = curve.width;
                    }
                    else
                    {
                        PlotChannelTrace ch = (PlotChannelTrace)this.plot1.Channels[curve.id.ToString()];
                        ch.Trace.Thickness = curve.width;
                    }

                    this.setDirty();
                }
            }
        }

        /// <summary>
        /// The clicked button decides the pen style. The channel type decides the cast, and the
        /// chosen style is stored on the curve so that it is saved and restored.
        /// </summary>
        void btnCurveStyle_Click(object sender, EventArgs e)
        {
            if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null)
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                string key = curve.id.ToString();
                Type type = this.plot1.Channels[key].GetType();

                if(type == typeof(PlotChannelTrace))
                {
                    PlotChannelTrace ch = (PlotChannelTrace)this.plot1.Channels[curve.id.ToString()];
                    if (sender.Equals(MainForm.app.btnCurveSolid))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.Solid;
                    else if (sender.Equals(MainForm.app.btnCurveDash))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.Dash;
                    else if (sender.Equals(MainForm.app.btnCurveDot))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.Dot;
                    else if (sender.Equals(MainForm.app.btnCurveDashDot))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.DashDot;
                    else if (sender.Equals(MainForm.app.btnCurveDashDotDot))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.DashDotDot;

                    curve.lineStyle = ch.Trace.Style;
                }
                else
                {
                    PlotChannelDifferential ch = (PlotChannelDifferential)this.plot1.Channels[curve.id.ToString()];
                    if (sender.Equals(MainForm.app.btnCurveSolid))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.Solid;
                    else if (sender.Equals(MainForm.app.btnCurveDash))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.Dash;
                    else if (sender.Equals(MainForm.app.btnCurveDot))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.Dot;
                    else if (sender.Equals(MainForm.app.btnCurveDashDot))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.DashDot;
                    else if (sender.Equals(MainForm.app.btnCurveDashDotDot))
                        ch.Trace.Style = Iocomp.Types.PlotPenStyle.DashDotDot;
                    curve.lineStyle = ch.Trace.Style;
                }
                MainForm.app.btnCurveStyleSelected.Image = ((DevComponents.DotNetBar.ButtonItem)sender).Image;
                this.setDirty();
            }
        }



        /// <summary>
        /// Stores and applies the legend setting; it is saved through GetObjectData.
        /// </summary>
        void checkViewLegend_Click(object sender, EventArgs e)
        {
            m_ViewLegend = MainForm.app.checkViewLegend.Checked;
            this.plot1.Legends[0].Visible = m_ViewLegend;
        }

        /// <summary>
        /// Pushes the selected curve's settings into the ribbon controls. These assignments fire
        /// the controls' change handlers, which compare against the curve and so do nothing when
        /// the values already match. checkOwnAxis is set from code, which
        /// checkOwnAxis_CheckedChanged ignores. With nothing selected the curve controls go back to
        /// zero offsets, width 1 and a solid line.
        /// </summary>
        void comboGraphObj_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null)
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                MainForm.app.timeSpanCurve_DontTranslate.Value = curve.offset;
                MainForm.app.numericValOffset.Value = (decimal)curve.valueOffset;
                MainForm.app.numCurveWidth.Value = curve.width;
                MainForm.app.checkOwnAxis.Checked = curve.onOwnAxis;

                if (curve.onOwnAxis == false)
                {
                    MainForm.app.numericMaxY.Value = (decimal)m_yMaximum;
                    MainForm.app.numericMinY.Value = (decimal)m_yMinimum;
                    MainForm.app.checkAutoAdjustY.Checked = m_yAutoAxis;
                }
                else
                {
                    MainForm.app.numericMaxY.Value = (decimal)curve.yMaximum;
                    MainForm.app.numericMinY.Value = (decimal)curve.yMinimum;
                    MainForm.app.checkAutoAdjustY.Checked = curve.yAutoAxis;
                }


                if (curve.lineStyle == Iocomp.Types.PlotPenStyle.Solid)
                    MainForm.app.btnCurveStyleSelected.Image = MainForm.app.btnCurveSolid.Image;
                else if (curve.lineStyle == Iocomp.Types.PlotPenStyle.Dash)
                    MainForm.app.btnCurveStyleSelected.Image = MainForm.app.btnCurveDash.Image;
                else if (curve.lineStyle == Iocomp.Types.PlotPenStyle.Dot)
                    MainForm.app.btnCurveStyleSelected.Image = MainForm.app.btnCurveDot.Image;
                else if (curve.lineStyle == Iocomp.Types.PlotPenStyle.DashDot)
                    MainForm.app.btnCurveStyleSelected.Image = MainForm.app.btnCurveDashDot.Image;
                else if (curve.lineStyle == Iocomp.Types.PlotPenStyle.DashDotDot)
                    MainForm.app.btnCurveStyleSelected.Image = MainForm.app.btnCurveDashDotDot.Image;


                this.setColorButtonsColors(Color.Empty, curve.color);
            }
            else
            {
                MainForm.app.timeSpanCurve_DontTranslate.Value = TimeSpan.Zero;
                MainForm.app.numCurveWidth.Value = 1;
                MainForm.app.numericValOffset.Value = 0;
                MainForm.app.btnCurveStyleSelected.Image = MainForm.app.btnCurveSolid.Image;
            }
        }


        /// <summary>
        /// Delete is only possible while a curve is selected in the combo box.
        /// </summary>
        private void enableControls()
        {
            MainForm.app.butDelGraphObj.Enabled = (MainForm.app.comboGraphObj_DontTranslate.SelectedIndex >= 0);
        }
        /// <summary>
        /// Forgets the curve and removes its two channels; its own axes and its combo item are
        /// removed by the caller.
        /// </summary>
        private bool removeElm(CurveInfo ci)
        {
            this.m_curves.Remove(ci);
            this.removeChannel(ci);
            return true;
        }



        /// <summary>
        /// A new view span resizes the axes and jumps to the newest data if auto-scroll is
        /// currently allowed.
        /// </summary>
        void timeSpanGraph_ValueChanged(object sender, EventArgs e)
        {
            m_GraphViewSpan = MainForm.app.timeSpanGraph_DontTranslate.Value;
            this.setViewSpan();
            scrollToEnd();
            setDirty();
        }

        /// <summary>
        /// Shifts the selected curve in time and redraws it from cached data; no refetch happens,
        /// so the shifted curve only covers the period already fetched.
        /// </summary>
        void timeSpanCurve_ValueChanged(object sender, EventArgs e)
        {
            if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null && !this.m_GraphUpdating)
            {

                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                if (curve.offset != MainForm.app.timeSpanCurve_DontTranslate.Value)
                {
                    curve.offset = MainForm.app.timeSpanCurve_DontTranslate.Value;
                    this.updateThisGraph(curve);
                    this.setDirty();
                }
            }
        }

        /// <summary>
        /// Removes the selected curve, its own axes if it has them and its combo item, then redraws
        /// everything. Ids are not reused, so later curves keep unique channel and axis names.
        /// </summary>
        void butDelGraphObj_Click(object sender, EventArgs e)
        {
            if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null)
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                this.removeElm(curve);

                if (curve.onOwnAxis)
                    removeYAxis(curve);

                MainForm.app.comboGraphObj_DontTranslate.Items.Remove(MainForm.app.comboGraphObj_DontTranslate.SelectedItem);
                if (MainForm.app.comboGraphObj_DontTranslate.Items.Count > 0)
                {
                    MainForm.app.comboGraphObj_DontTranslate.SelectedIndex = 0;
                }
            }
            this.updateGraphs();
            this.setDirty();

            enableControls();
        }
        /// <summary>
        /// Recolours the selected curve everywhere it appears: both channels, its own main-plot
        /// axis, the slide fill gradient (alpha 160 to 80) and the ribbon swatch.
        /// </summary>
        void colorGraphLine_SelectedColorChanged(object sender, EventArgs e)
        {

            if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null)
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                Color color = MainForm.app.colorGraphLine.SelectedColor;
                curve.color = color;
                this.plot1.Channels[curve.id.ToString()].Color = color;
                this.plotSlide.Channels[curve.id.ToString()].Color = color;
                if(curve.onOwnAxis)
                    this.plot1.YAxes[curve.title + curve.id].Color = color;

                PlotChannelFill pcf = (PlotChannelFill)this.plotSlide.Channels[curve.id.ToString()];

                pcf.Fill.Brush.GradientStartColor = System.Drawing.Color.FromArgb(160, color);
                pcf.Fill.Brush.GradientStopColor = System.Drawing.Color.FromArgb(80, color);
                pcf.Color = color;
                pcf.Fill.Brush.SolidColor = color;



                this.setDirty();

                this.setColorButtonsColors(Color.Empty, MainForm.app.colorGraphLine.SelectedColor);


            }



        }

        /// <summary>
        /// Changing the background also switches text and grid colours through setGraphColorFrom,
        /// and refreshes the background swatch.
        /// </summary>
        void colorPickerDropDown1_SelectedColorChanged(object sender, EventArgs e)
        {

            m_GraphColor = MainForm.app.colorPickerGraph.SelectedColor;
            setGraphColorFrom(this.m_GraphColor);
            this.setDirty();
            this.setColorButtonsColors(this.m_GraphColor, Color.Empty);
        }

        void comboGraphObj_Click(object sender, EventArgs e)
        {
            enableControls();
        }

        /// <summary>
        /// Adds a curve chosen in the object browser: builds the element selection and curve
        /// settings, creates channels, fetches data for the current window only, draws, rescales,
        /// then adds and selects the combo item. Because the new item is selected last, the ribbon
        /// controls end up showing this curve.
        /// </summary>
        void butAddGraphObj_Click(object sender, EventArgs e)
        {
            ObjBrowseDlg browse = new ObjBrowseDlg(m_conf, m_dbg, this.m_browserType, "Dashboard");

            if (DialogResult.OK == browse.ShowDialog())
            {

                Element elemSelection = m_conf.Felms[browse.selection.oan];

                ELMSELITEM es =
                    new ELMSELITEM(elemSelection,
                        (int)browse.selection.atom,
                        browse.selection.dr,
                        browse.dataSource);

                // compose list item info
                CurveInfo ci = new CurveInfo();
                // Same 0.45 brightness split as setGraphColorFrom: dark palette on light
                // backgrounds, light palette on dark ones.
                if (this.m_GraphColor.GetBrightness() > 0.45)
                {
                    ci.color = Color.FromArgb(colorsDark[(m_curves.Count + 1) % colorsDark.Length]);
                }
                else
                {
                    ci.color = Color.FromArgb(colorsLight[(m_curves.Count + 1) % colorsLight.Length]);
                }
                ci.title = es.e.name;
                ci.offset = MainForm.app.timeSpanCurve_DontTranslate.Value;
                ci.valueOffset = (int)MainForm.app.numericValOffset.Value;
                ci.width = (int)MainForm.app.numCurveWidth.Value;
                ci.onOwnAxis = MainForm.app.checkOwnAxis.Checked;
                if (es.e.type == ETYPE.DIGITAL)
                    ci.isDigital = true;
                else
                    ci.isDigital = false;

                // Ids only grow, so the channel names "0", "1" and so on stay unique for the
                // widget's lifetime.
                ci.id = m_NextCurveId++;
                ci.elm = es;
                m_curves.Add(ci);

                this.addChannel(ci);
                this.getThisData(ci);
                updateThisGraph(ci);
                this.plot1.PerformLayout();
                this.plot1.ReCalcLayout();

                this.updateYAxis();



                TextAndValueComboItem comboItem = new TextAndValueComboItem(formatGraphObjItem(es, CtrlObjectBrowser.dataSource2BrowsePane(es.src), m_conf), ci);
                int ixPut = MainForm.app.comboGraphObj_DontTranslate.Items.Add(comboItem);
                MainForm.app.comboGraphObj_DontTranslate.SelectedIndex = ixPut;
                this.setDirty();



                enableControls();
            }
        }



        /// <summary>
        /// Adds one curve per dragged item, using the colour, offset, width and value offset
        /// currently set in the ribbon. Items of the elm source become bcl curves through
        /// acceptDrop.
        /// </summary>
        private void WidgetGraph_DragDrop(object sender, DragEventArgs e)
        {
            OBJBROWSE_DRAGHEAD head = ClipFmt_ObjBrowse.getData(e);

            if (head != null)
            {
                foreach (OBJBROWSE_DRAGITEM di in head.items)
                {

                    Element elemSelection = m_conf.Felms[di.oan];

                    ELMSELITEM es = new ELMSELITEM(elemSelection, di.itableIx, (DR)di.reduction, DATASOURCE.elm);

                    this.acceptDrop(es);
                    // compose list item
                    CurveInfo newInfo = new CurveInfo();
                    newInfo.color = MainForm.app.colorGraphLine.SelectedColor;
                    newInfo.title = es.e.name;
                    newInfo.offset = MainForm.app.timeSpanCurve_DontTranslate.Value;
                    newInfo.width = (int)MainForm.app.numCurveWidth.Value;
                    newInfo.valueOffset = (double)MainForm.app.numericValOffset.Value;
                    newInfo.elm = es;
                    newInfo.id = m_NextCurveId++;
                    if (es.e.type == ETYPE.DIGITAL)
                        newInfo.isDigital = true;
                    else
                        newInfo.isDigital = false;
                    m_curves.Add(newInfo);
                    this.addChannel(newInfo);
                    this.getThisData(newInfo);

                    updateThisGraph(newInfo);
                    this.plot1.PerformLayout();

                    this.updateYAxis();

                    TextAndValueComboItem comboItem = new TextAndValueComboItem(formatGraphObjItem(es, CtrlObjectBrowser.dataSource2BrowsePane(es.src), m_conf), newInfo);
                    int ixPut = MainForm.app.comboGraphObj_DontTranslate.Items.Add(comboItem);
                    MainForm.app.comboGraphObj_DontTranslate.SelectedIndex = ixPut;



                }
            }

            this.enableControls();
            this.setDirty();

        }

        /// <summary>
        /// Sets the background and derived colours for both plots. A lighter shade is made by
        /// adding 50 to each channel, capped at 255, so black becomes (50,50,50). Backgrounds
        /// brighter than 0.45 get black text and a grid of the colour divided by 1.2, so white
        /// gives a (212,212,212) grid; darker backgrounds get white text and the lighter shade as
        /// the grid colour.
        /// </summary>
        private void setGraphColorFrom(Color color)
        {

            Color light = color;
            int lightOffset = 50;
            int sumR = light.R + lightOffset;
            int sumG = light.G + lightOffset;
            int sumB = light.B + lightOffset;
            int r, g, b;
            if (sumR < 255)
            {
                r = sumR;
            }
            else
            {
                r = 255;
            }
            if (sumG < 255)
            {
                g = sumG;
            }
            else
            {
                g = 255;
            }
            if (sumB < 255)
            {
                b = sumB;
            }
            else
            {
                b = 255;
            }
            light = Color.FromArgb(r, g, b);

            float br = color.GetBrightness();

            // light background
            if (br > 0.45)
            {
                this.plot1.ForeColor = Color.Black;
                this.plot1.XAxes[0].Color = Color.Black;
                this.plot1.YAxes[0].Color = Color.Black;
                this.plot1.DefaultGridLineColor = Color.FromArgb((int)(color.R / 1.2), (int)(color.G / 1.2), (int)(color.B / 1.2));
                this.plotSlide.DefaultGridLineColor = Color.FromArgb((int)(color.R / 1.2), (int)(color.G / 1.2), (int)(color.B / 1.2));
            }
            // dark background
            else
            {
                this.plot1.ForeColor = Color.White;
                this.plot1.XAxes[0].Color = Color.White;
                this.plot1.YAxes[0].Color = Color.White;
                this.plot1.DefaultGridLineColor = light;
                this.plotSlide.DefaultGridLineColor = light;
            }

            this.plot1.BackColor = color;
            this.plot1.Background.GradientStartColor = light;
            // The gradient runs from the lighter shade to the colour divided by 1.2.
            this.plot1.Background.GradientStopColor = Color.FromArgb((int)(color.R / 1.2), (int)(color.G / 1.2), (int)(color.B / 1.2));
            this.plotSlide.BackColor = color;

        }

        /// <summary>
        /// Counts plot movement as user interaction, which delays auto-scroll.
        /// </summary>
        private void plot1_Move(object sender, EventArgs e)
        {
            m_lastGraphMouseMove = DateTime.Now;
        }

        /// <summary>
        /// Moves the selected curve between the shared y axis and an axis of its own on both plots,
        /// and loads the matching range values into the ribbon. Changes made from code, for example
        /// by comboGraphObj_SelectedIndexChanged, return before any change is made, so merely
        /// selecting a curve never creates or removes axes.
        /// </summary>
        void checkOwnAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (MainForm.app.comboGraphObj_DontTranslate.SelectedItem != null)
            {
                if (((DevComponents.DotNetBar.CheckBoxChangeEventArgs)e).EventSource == DevComponents.DotNetBar.eEventSource.Code)
                    return;
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                curve.onOwnAxis = MainForm.app.checkOwnAxis.Checked;
                if (curve.onOwnAxis == true)
                {
                    ((PlotXYAxisReferenceBase)this.plot1.Channels[curve.id.ToString()]).YAxisName = createYAxis(curve, plot1);
                    ((PlotXYAxisReferenceBase)this.plotSlide.Channels[curve.id.ToString()]).YAxisName = createYAxis(curve, plotSlide);
                    MainForm.app.numericMinY.Value = (decimal)curve.yMinimum;
                    MainForm.app.numericMaxY.Value = (decimal)curve.yMaximum;
                }
                else
                {
                    ((PlotXYAxisReferenceBase)this.plot1.Channels[curve.id.ToString()]).YAxisName = plot1.YAxes[0].Name;
                    ((PlotXYAxisReferenceBase)this.plotSlide.Channels[curve.id.ToString()]).YAxisName = plotSlide.YAxes[0].Name;
                    removeYAxis(curve);
                    MainForm.app.numericMinY.Value = (decimal)m_yMinimum;
                    MainForm.app.numericMaxY.Value = (decimal)m_yMaximum;
                }

            }
            updateYAxis();
            setDirty();
        }

        /// <summary>
        /// The auto-scale option applies to the shared axis, or to the selected curve while "own
        /// axis" is checked; the manual range fields are enabled only when auto-scale is off.
        /// </summary>
        void checkAutoAdjustY_CheckedChanged(object sender, EventArgs e)
        {
            if (MainForm.app.checkOwnAxis.Checked == false)
            {
                m_yAutoAxis = MainForm.app.checkAutoAdjustY.Checked;
            }
            else
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;

                if (curve != null)
                    curve.yAutoAxis = MainForm.app.checkAutoAdjustY.Checked;
            }
            MainForm.app.numericMaxY.Enabled = !MainForm.app.checkAutoAdjustY.Checked;
            MainForm.app.numericMinY.Enabled = !MainForm.app.checkAutoAdjustY.Checked;
            updateYAxis();
            setDirty();
        }

        /// <summary>
        /// Stores the new maximum for the shared axis or for the selected curve, then keeps minimum
        /// below maximum. Example: setting max to 50 while min is 60 moves min to 49; that change
        /// runs numericMinY_ValueChanged, which finds 49 below 50 and stops.
        /// </summary>
        void numericMaxY_ValueChanged(object sender, EventArgs e)
        {
            if (MainForm.app.checkOwnAxis.Checked == false)
            {
                m_yMaximum = (double)MainForm.app.numericMaxY.Value;
            }
            else
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                if (curve != null)
                    curve.yMaximum = (double)MainForm.app.numericMaxY.Value;
            }
            if (MainForm.app.numericMaxY.Value <= MainForm.app.numericMinY.Value)
                MainForm.app.numericMinY.Value = MainForm.app.numericMaxY.Value - 1;

            updateYAxis();
            setDirty();
        }

        /// <summary>
        /// Mirror of numericMaxY_ValueChanged: a minimum at or above the maximum pushes the maximum
        /// to minimum + 1.
        /// </summary>
        void numericMinY_ValueChanged(object sender, EventArgs e)
        {
            if (MainForm.app.checkOwnAxis.Checked == false)
            {
                m_yMinimum = (double)MainForm.app.numericMinY.Value;
            }
            else
            {
                CurveInfo curve = (CurveInfo)((TextAndValueComboItem)MainForm.app.comboGraphObj_DontTranslate.SelectedItem).Value;
                if (curve != null)
                    curve.yMinimum = (double)MainForm.app.numericMinY.Value;
            }
            if (MainForm.app.numericMinY.Value >= MainForm.app.numericMaxY.Value)
                MainForm.app.numericMaxY.Value = MainForm.app.numericMinY.Value + 1;

            updateYAxis();
            setDirty();
        }

        /// <summary>
        /// the largest x value over all channels, corrected by each curve's time offset
        /// </summary>
        /// <returns></returns>
        private double getXMax()
        {
            // Returns the newest sample time over all plot1 channels, in OA days, with each
            // curve's time offset removed. Example: a curve shifted by +2 hours whose last point
            // is drawn at 14:00 counts as 12:00. Channels whose XMax throws are skipped, and 0
            // means no data.
            double result = 0;

            double channelMax = 0;

            for (int i = 0; i < this.plot1.Channels.Count; i++)
            {
                try
                {
                    channelMax = this.plot1.Channels[i].XMax;

                }
                catch
                {
                    continue;
                }


                CurveInfo curve = this.getCurveById(int.Parse(this.plot1.Channels[i].Name));
                if (curve != null)
                {
                    // TotalDays matches the axis unit, because x values are OA dates counted in
                    // days.
                    channelMax -= curve.offset.TotalDays;
                }

                if (channelMax > result)
                    result = channelMax;
            }

            return result;
        }

        /// <summary>
        /// Puts the newest data near the right edge, leaving a tenth of the span empty after it,
        /// but only when auto-scroll is allowed. Example: with a 1-hour span and latest data at
        /// 12:00, the view becomes 11:06 to 12:06.
        /// </summary>
        private void scrollToEnd()
        {
            if (this.allowAutoScroll() && this.plot1.Channels.Count > 0)
            {
                double xMax = this.getXMax();
                if (xMax > 0)
                {
                    this.plot1.XAxes[0].Min = xMax - this.plot1.XAxes[0].Span + this.plot1.XAxes[0].Span / 10d;
                }


                this.updateYAxis();

                this.Invalidate();
            }
        }

        /// <summary>
        /// Linear search by id; returns null for an id with no curve.
        /// </summary>
        CurveInfo getCurveById(int id)
        {
            foreach (CurveInfo ci in this.m_curves)
            {
                if (ci.id == id)
                    return ci;
            }
            return null;
        }



        /// <summary>
        /// backColor is for the main graph backGround
        /// lineColor is also for the slider
        /// if you choose Color.Empty that item will not be set
        /// </summary>
        /// <param name="backColor"></param>
        /// <param name="lineColor"></param>
        private void setColorButtonsColors(Color backColor, Color lineColor)
        {
            // Draws 16×16 swatches for the two colour buttons: a white frame, the colour, a
            // translucent grey diagonal gradient, and a 12×12 inner square of pure colour with
            // white highlight lines on the top and left edges. Color.Empty leaves that button's
            // image as it is.
            Rectangle rectangle = new Rectangle(1, 1, 14, 14);


            if (backColor != Color.Empty)
            {
                Bitmap bm = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bm);


                using (SolidBrush blackBrush = new SolidBrush(Color.White))
                {
                    g.FillRectangle(blackBrush, rectangle);
                }

                using (SolidBrush selectedColorBrush = new SolidBrush(backColor))
                {
                    g.FillRectangle(selectedColorBrush, rectangle);
                }


                using (System.Drawing.Drawing2D.LinearGradientBrush bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                    rectangle,
                    Color.FromArgb(130, 150, 150, 150),
                    Color.FromArgb(130, 80, 80, 80),
                    System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal))
                {
                    g.FillRectangle(bgBrush, rectangle);
                }

                rectangle.Inflate(-1, -1);

                using (SolidBrush selectedColorBrush = new SolidBrush(backColor))
                {
                    g.FillRectangle(selectedColorBrush, rectangle);
                }

                g.DrawLine(new Pen(Color.FromArgb(125, Color.White)), 3, 2, 13, 2);
                g.DrawLine(new Pen(Color.FromArgb(125, Color.White)), 2, 2, 2, 13);

                MainForm.app.colorPickerGraph.Image = bm;
                g.Dispose();
            }

            if (lineColor != Color.Empty)
            {
                Bitmap bm = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bm);


                using (SolidBrush blackBrush = new SolidBrush(Color.White))
                {
                    g.FillRectangle(blackBrush, rectangle);
                }

                using (SolidBrush selectedColorBrush = new SolidBrush(lineColor))
                {
                    g.FillRectangle(selectedColorBrush, rectangle);
                }


                using (System.Drawing.Drawing2D.LinearGradientBrush bgBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                    rectangle,
                    Color.FromArgb(130, 150, 150, 150),
                    Color.FromArgb(130, 80, 80, 80),
                    System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal))
                {
                    g.FillRectangle(bgBrush, rectangle);
                }

                rectangle.Inflate(-1, -1);

                using (SolidBrush selectedColorBrush = new SolidBrush(lineColor))
                {
                    g.FillRectangle(selectedColorBrush, rectangle);
                }

                g.DrawLine(new Pen(Color.FromArgb(125, Color.White)), 3, 2, 13, 2);
                g.DrawLine(new Pen(Color.FromArgb(125, Color.White)), 2, 2, 2, 13);

                MainForm.app.colorGraphLine.Image = bm;
                g.Dispose();
            }
        }

        /// <summary>
        /// Centres plot1 on the clicked slide position and moves the marker and scrollbar to match.
        /// A position outside the scrollbar range leaves the scrollbar where it is.
        /// </summary>
        private void plotSlide_Click(object sender, EventArgs e)
        {
            double value = this.plotSlide.XAxes[0].PixelsToValue((MouseEventArgs)e);
            int pixels = ((MouseEventArgs)e).X;
            double percentage = this.plotSlide.XAxes[0].PixelsToPercent(pixels);

            // Setting Min to the clicked value minus half the span puts that value in the middle
            // of the main view.
            this.plot1.XAxes[0].Min = value - this.plot1.XAxes[0].Span / 2d;
            this.plotSlide.Annotations[0].X = value;


            int pos = (int)((hScrollBar.Maximum - hScrollBar.Minimum) * percentage + hScrollBar.Minimum);

            // these two lines prevent hScrollBar.Scroll from being called
            // this is normally right because its the scrollbar that calls the plot to update

            // but due to some reason that i cant fathom these scroll events are also 
            // called even when the scrollbar does not get its value changed...
            m_Scrolling = true;

            if (pos <= this.hScrollBar.Maximum && pos >= this.hScrollBar.Minimum)
            {
                this.hScrollBar.Value = pos;
            }
            m_Scrolling = false;

        }

        #region helper function for graph



        /// <summary>
        /// Builds the combo text for a curve. When none of the bits in mask 30 are set in panes it
        /// gives "name@parent (atom text)". Otherwise it gives "prefix: name@parent reduction",
        /// with the table index in brackets after the parent for table elements. Sources without a
        /// prefix case get an empty prefix, so the text then starts with ": ".
        /// </summary>
        public static string formatGraphObjItem(ELMSELITEM ei, BROWSEPANE panes, DashConfig conf)
        {
            String hName = conf.Felms[ei.e.aix].name;
            if (0 == ((int)panes & 30))
            {
                // no plant selection -- ignore plant
                return String.Format("{0}@{1} ({2})", ei.e.name, hName, EnumTexts.atomText(ei.e.type, (IGSS_ATOMIX)ei.tabIx));
            }
            else
            {
                string prefix = "";
                switch (ei.src)
                {
                    case DATASOURCE.bcl:
                        prefix = IGSS.Properties.Resources.IDS_PREFIX_BCL;
                        break;
                    case DATASOURCE.hour:
                        prefix = IGSS.Properties.Resources.IDS_PREFIX_HOUR;
                        break;
                    case DATASOURCE.day:
                        prefix = IGSS.Properties.Resources.IDS_PREFIX_DAY;
                        break;
                    case DATASOURCE.month:
                        prefix = IGSS.Properties.Resources.IDS_PREFIX_MONTH;
                        break;
                }

                if (ei.e.type == ETYPE.TABLE)
                {
                    return String.Format("{0}: {1}@{2}[{3}] {4}", prefix, ei.e.name, conf.Felms[ei.e.aix].name, ei.tabIx, EnumTexts.reductionText(ei.red));
                }
                else
                {
                    return String.Format("{0}: {1}@{2} {3}", prefix, ei.e.name, conf.Felms[ei.e.aix].name, EnumTexts.reductionText(ei.red));
                }

            }

        }
        #endregion


        /// <summary>
        /// Disposes the designer container, which owns the timer and the culture manager, before
        /// the base cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
			Iocomp.Classes.PlotDataView plotDataView1 = new Iocomp.Classes.PlotDataView();
			Iocomp.Classes.PlotLegendBasic plotLegendBasic1 = new Iocomp.Classes.PlotLegendBasic();
			Iocomp.Classes.PlotXAxis plotXAxis1 = new Iocomp.Classes.PlotXAxis();
			Iocomp.Classes.PlotYAxis plotYAxis1 = new Iocomp.Classes.PlotYAxis();
			Iocomp.Classes.PlotDataCursorXY plotDataCursorXY1 = new Iocomp.Classes.PlotDataCursorXY();
			Iocomp.Classes.PlotDataView plotDataView2 = new Iocomp.Classes.PlotDataView();
			Iocomp.Classes.PlotXAxis plotXAxis2 = new Iocomp.Classes.PlotXAxis();
			Iocomp.Classes.PlotYAxis plotYAxis2 = new Iocomp.Classes.PlotYAxis();
			this.plot1 = new Iocomp.Instrumentation.Plotting.Plot();
			this.panelGraphSlide = new System.Windows.Forms.Panel();
			this.plotSlide = new Iocomp.Instrumentation.Plotting.Plot();
			this.hScrollBar = new System.Windows.Forms.HScrollBar();
			this.timerSlide = new System.Windows.Forms.Timer(this.components);
			this.cultureManager = new IGSS.CultureManager(this.components);
			this.panelGraphSlide.SuspendLayout();
			this.SuspendLayout();
			// 
			// plot1
			// 
			this.plot1.LoadingBegin();
			this.plot1.Background.GradientStartColor = System.Drawing.Color.FromArgb(((int) (((byte) (64)))), ((int) (((byte) (64)))), ((int) (((byte) (64)))));
			this.plot1.Background.GradientStopColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
			this.plot1.Background.Visible = true;
			this.plot1.Border.Margin = 0;
			this.plot1.Border.Style = Iocomp.Types.BorderStyleControl.None;
			plotDataView1.AxesControlKeyboardStyle = Iocomp.Types.PlotDataViewAxesControlStyle.Ok;
			plotDataView1.AxesControlMouseStyle = Iocomp.Types.PlotDataViewAxesControlStyle.Ok;
			plotDataView1.ContextMenuEnabled = false;
			plotDataView1.FillInside.Brush.Visible = true;
			plotDataView1.Name = "Data-View 1";
			plotDataView1.TitleText = "Data-View 1";
			this.plot1.DataViews.Add(plotDataView1);
			this.plot1.DefaultGridLineColor = System.Drawing.Color.DimGray;
			this.plot1.Dock = System.Windows.Forms.DockStyle.Fill;
			plotLegendBasic1.ContextMenuEnabled = false;
			plotLegendBasic1.DockOrder = 0;
			plotLegendBasic1.Name = "Legend 1";
			plotLegendBasic1.TitleText = "Legend 1";
			plotLegendBasic1.UserCanEdit = false;
			this.plot1.Legends.Add(plotLegendBasic1);
			this.plot1.Location = new System.Drawing.Point(5, 32);
			this.plot1.Name = "plot1";
			this.plot1.Padding = new System.Windows.Forms.Padding(0, 30, 0, 0);
			this.plot1.Size = new System.Drawing.Size(287, 181);
			this.plot1.TabIndex = 3;
			plotXAxis1.ContextMenuEnabled = false;
			plotXAxis1.DockOrder = 0;
			plotXAxis1.Name = "X-Axis 1";
			plotXAxis1.ScaleRange.Span = 1D;
			plotXAxis1.Title.Text = "X-Axis 1";
			plotXAxis1.UserCanEdit = false;
			this.plot1.XAxes.Add(plotXAxis1);
			plotYAxis1.ContextMenuEnabled = false;
			plotYAxis1.DockOrder = 0;
			plotYAxis1.Name = "Y-Axis 1";
			plotYAxis1.Title.Text = "Y-Axis 1";
			plotYAxis1.UserCanEdit = false;
			this.plot1.YAxes.Add(plotYAxis1);
			this.plot1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.plot1_MouseMove);
			this.plot1.LoadingEnd();
			// 
			// panelGraphSlide
			// 
			this.panelGraphSlide.Controls.Add(this.plotSlide);
			this.panelGraphSlide.Controls.Add(this.hScrollBar);
			this.panelGraphSlide.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelGraphSlide.Location = new System.Drawing.Point(5, 213);
			this.panelGraphSlide.Name = "panelGraphSlide";
			this.panelGraphSlide.Size = new System.Drawing.Size(287, 71);
			this.panelGraphSlide.TabIndex = 4;
			this.panelGraphSlide.Visible = false;
			// 
			// plotSlide
			// 
			this.plotSlide.LoadingBegin();
			this.plotSlide.Border.Margin = 0;
			this.plotSlide.Border.Style = Iocomp.Types.BorderStyleControl.None;
			this.plotSlide.ContextMenusEnabled = false;
			plotDataCursorXY1.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
			plotDataCursorXY1.Name = "Data-Cursor 1";
			plotDataCursorXY1.TitleText = "Data-Cursor 1";
			this.plotSlide.DataCursors.Add(plotDataCursorXY1);
			plotDataView2.AxesControlKeyboardStyle = Iocomp.Types.PlotDataViewAxesControlStyle.None;
			plotDataView2.AxesControlMouseStyle = Iocomp.Types.PlotDataViewAxesControlStyle.None;
			plotDataView2.AxesControlWheelStyle = Iocomp.Types.PlotDataViewAxesControlStyle.None;
			plotDataView2.CanFocus = false;
			plotDataView2.ContextMenuEnabled = false;
			plotDataView2.Name = "Data-View 1";
			plotDataView2.TitleText = "Data-View 1";
			plotDataView2.UserCanEdit = false;
			this.plotSlide.DataViews.Add(plotDataView2);
			this.plotSlide.DefaultGridLineColor = System.Drawing.Color.DimGray;
			this.plotSlide.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plotSlide.Location = new System.Drawing.Point(0, 0);
			this.plotSlide.Name = "plotSlide";
			this.plotSlide.Size = new System.Drawing.Size(287, 53);
			this.plotSlide.TabIndex = 1;
			plotXAxis2.CanFocus = false;
			plotXAxis2.ContextMenuEnabled = false;
			plotXAxis2.ControlKeyToggleEnabled = false;
			plotXAxis2.DockOrder = 0;
			plotXAxis2.Name = "X-Axis 1";
			plotXAxis2.ScaleDisplay.LineInnerVisible = false;
			plotXAxis2.ScaleDisplay.Margin = 0;
			plotXAxis2.ScaleDisplay.Visible = false;
			plotXAxis2.ScaleRange.Span = 5D;
			plotXAxis2.Title.Text = "X-Axis 1";
			plotXAxis2.UserCanEdit = false;
			this.plotSlide.XAxes.Add(plotXAxis2);
			plotYAxis2.CanFocus = false;
			plotYAxis2.ContextMenuEnabled = false;
			plotYAxis2.ControlKeyToggleEnabled = false;
			plotYAxis2.DockOrder = 0;
			plotYAxis2.Name = "Y-Axis 1";
			plotYAxis2.Title.Text = "Y-Axis 1";
			plotYAxis2.UserCanEdit = false;
			plotYAxis2.Visible = false;
			this.plotSlide.YAxes.Add(plotYAxis2);
			this.plotSlide.MouseLeave += new System.EventHandler(this.plotSlide_MouseLeave);
			this.plotSlide.Click += new System.EventHandler(this.plotSlide_Click);
			this.plotSlide.MouseEnter += new System.EventHandler(this.plotSlide_MouseEnter);
			this.plotSlide.LoadingEnd();
			// 
			// hScrollBar
			// 
			this.hScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.hScrollBar.LargeChange = 2;
			this.hScrollBar.Location = new System.Drawing.Point(0, 53);
			this.hScrollBar.Maximum = 200;
			this.hScrollBar.Name = "hScrollBar";
			this.hScrollBar.Size = new System.Drawing.Size(287, 18);
			this.hScrollBar.TabIndex = 5;
			this.hScrollBar.Value = 200;
			this.hScrollBar.MouseLeave += new System.EventHandler(this.hScrollBar_MouseLeave);
			this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
			this.hScrollBar.MouseEnter += new System.EventHandler(this.hScrollBar_MouseEnter);
			// 
			// timerSlide
			// 
			this.timerSlide.Interval = 1234;
			this.timerSlide.Tick += new System.EventHandler(this.timerSlide_Tick);
			// 
			// cultureManager
			// 
			this.cultureManager.ManagedControl = this;
			// 
			// WidgetGraph
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.plot1);
			this.Controls.Add(this.panelGraphSlide);
			this.Name = "WidgetGraph";
			this.Padding = new System.Windows.Forms.Padding(5, 32, 5, 5);
			this.Size = new System.Drawing.Size(297, 289);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.WidgetGraph_DragDrop);
			this.Controls.SetChildIndex(this.panelGraphSlide, 0);
			this.Controls.SetChildIndex(this.plot1, 0);
			this.panelGraphSlide.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
    }
}
