/*
 * A WinForms user control that gathers a report period or an event-based "latest N" count, an
 * output mode (preview, print, Excel file or HTML) and a mail flag, then passes them to
 * RMSreportGen to build a report from the active Excel workbook. initialize must run before use.
 * It stores the workbook, configuration, logger and definition-sheet objects that refresh,
 * enableControls and butGenerate_Click read. Picker, checkbox and radio events go to
 * startTimeChanged or enableControls, which recompute the derived end time and decide which
 * controls are shown or enabled. Those paths switch culture with Utilities.SetXLculture and put
 * back the culture it returned when done.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using IGSS;
using System.IO;

namespace RMS {
	/// <summary>
	/// Report generation control
	/// </summary>
	internal class CtrlGenerate : System.Windows.Forms.UserControl {
		/// <summary>
		/// Deklarationer
		/// </summary>
		private defSheet_various m_options;
		private defSheet_Events  m_events;
		private defSheet_repTag  m_tags;
		/// <summary>
		/// m_myBook is captured once in initialize as the then-active workbook. Its name and saved
		/// copy feed every later generation, even if another workbook becomes active.
		/// </summary>
		private Microsoft.Office.Interop.Excel.Application m_xlApp;
		private Microsoft.Office.Interop.Excel.Workbook m_myBook;
		private RMSconfig m_conf;
		private dbglog m_dbg;
		private SysCon sc;
		private comCB com;
		/// <summary>
		/// Built in initialize from the tag sheet; whatever arguments it holds when Generate is
		/// clicked are passed to the generator.
		/// </summary>
		private genArgsDlg m_argsDlg;
		/// <summary>
		/// When true, Excel is hidden after every Generate click that reaches the end of the try
		/// block, including clicks where validation stopped generation.
		/// </summary>
		private bool m_hideXLafterGen;
		/// <summary>
		/// Deklarationer slut
		/// </summary>

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox groupPeriode;
		private System.Windows.Forms.DateTimePicker dtTimeEnd;
		private System.Windows.Forms.DateTimePicker dtDateEnd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtTimeStart;
		private System.Windows.Forms.DateTimePicker dtDateStart;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblEndNotIncl;
		private System.Windows.Forms.Label lblEnd;
		private System.Windows.Forms.CheckBox checkOverRule;
		private System.Windows.Forms.Button butGenerate;
		private System.Windows.Forms.Label lblUTC;
		private System.Windows.Forms.CheckBox checkUTC;
		private System.Windows.Forms.Button butHelp;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radioHTML;
		private System.Windows.Forms.RadioButton radioXL;
		private System.Windows.Forms.RadioButton radioPrint;
		private System.Windows.Forms.RadioButton radioPreview;
		private System.Windows.Forms.GroupBox groupEvent;
		private System.Windows.Forms.CheckBox checkOverruleEvt;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numLatest;
		private System.Windows.Forms.TextBox textEvent;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button butArgs;
		private System.Windows.Forms.CheckBox checkMail;
		private System.Windows.Forms.Label lblUTC2;

		public CtrlGenerate() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			
			// Sæt groupEvent til den samme placering som groupPeriode
			groupEvent.Location = groupPeriode.Location;
			groupEvent.Size     = groupPeriode.Size;

			m_hideXLafterGen = false;
		}

		private void CtrlGenerate_Load(object sender, System.EventArgs e) {
			// Selecting the default output fires radioPreview_CheckedChanged, but enableControls
			// does nothing until initialize has set m_options.
			radioPreview.Checked = true;
		}

		/// <summary>
		/// m_options must be assigned before the time pickers are reset below. Setting
		/// dtTimeStart.Value fires startTimeChanged, which reads m_options.reportLocation to derive
		/// the end time.
		/// </summary>
		public void initialize(Microsoft.Office.Interop.Excel.Application xlApp, RMSconfig conf, IGSS.dbglog dbg, IGSS.SysCon sc, comCB com, defSheet_various options, defSheet_Events events, defSheet_repTag tags) {
			m_options  = options;
			m_events   = events;
			m_tags     = tags;
			m_xlApp    = xlApp;
			m_myBook   = xlApp.ActiveWorkbook;
			m_conf     = conf;
			m_dbg      = dbg;
			this.sc    = sc;
			this.com   = com;

			m_argsDlg  = new genArgsDlg(m_tags);

			// Keeps the picker's date but sets its time of day to 00:00:00, so a picker showing
			// 14:37 now shows midnight; only the time pickers are reset, since the date pickers
			// ignore the time part.
			dtTimeEnd.Value    = new DateTime(dtTimeEnd.Value.Year, dtTimeEnd.Value.Month, dtTimeEnd.Value.Day, 0, 0, 0);
			dtTimeStart.Value  = new DateTime(dtTimeStart.Value.Year, dtTimeStart.Value.Month, dtTimeStart.Value.Day, 0, 0, 0);

			refresh();
			enableControls();
		}

		public bool hideXLafterGen {
			get { return m_hideXLafterGen; }
			set { m_hideXLafterGen = value; }
		}

		public void disableHelpBut() {
			butHelp.Visible = false;
		}

		private void dtDateStart_ValueChanged(object sender, System.EventArgs e) {
			startTimeChanged();
		}

		private void dtTimeStart_ValueChanged(object sender, System.EventArgs e) {
			startTimeChanged();
		}

		private void checkOverRule_CheckedChanged(object sender, System.EventArgs e) {
			enableControls();
		}

		private void checkOverruleEvt_CheckedChanged(object sender, System.EventArgs e) {
			enableControls();
		}

		private void checkUTC_CheckedChanged(object sender, System.EventArgs e) {
			enableControls();
		}

		/// <summary>
		/// Recomputes visibility and enabled state from the configuration and the current
		/// checkboxes and radios; it is a no-op while m_options is null.
		/// </summary>
		private void enableControls() {
			System.Globalization.CultureInfo ci = Utilities.SetXLculture();
			if (m_options != null) {
				groupEvent.Visible   = (m_options.reportLocation.repPerUnit == IVLUNIT.EVENT);
				groupPeriode.Visible = (m_options.reportLocation.repPerUnit != IVLUNIT.EVENT);

				// The end fields and the UTC checkbox are editable only when the user overrides
				// the period; otherwise the end is derived from the start.
				lblEnd.Enabled       = checkOverRule.Checked;
				dtDateEnd.Enabled    = checkOverRule.Checked;
				dtTimeEnd.Enabled    = checkOverRule.Checked;
				lblEndNotIncl.Enabled = checkOverRule.Checked;
				checkUTC.Enabled      = checkOverRule.Checked;

				numLatest.Enabled     = checkOverruleEvt.Checked;

				// Mailing is offered for Excel and print output, and for HTML only when the
				// configured format is MHTML with the book page type; preview never allows it.
				checkMail.Enabled    = radioXL.Checked || radioPrint.Checked || (radioHTML.Checked && this.m_options.reportLocation.htmfFmt == HTMLFMT.MHTML && this.m_options.reportLocation.webPageType == PAGETYPE.BOOK);

				// && binds tighter than ||, so the UTC labels show either when overriding with UTC
				// ticked, or when not overriding and the configuration says UTC.
				lblUTC2.Visible = lblUTC.Visible = checkOverRule.Checked && checkUTC.Checked || !checkOverRule.Checked && m_options != null && m_options.reportLocation.utc;
			}
			Utilities.SetCulture(ci);
		}

		/// <summary>
		/// While the user overrides the period, a start change leaves the end pickers as the user
		/// set them.
		/// </summary>
		private void startTimeChanged() {
			if (!checkOverRule.Checked) {
				System.Globalization.CultureInfo ci = Utilities.SetXLculture();
				setReportEndTime();
				Utilities.SetCulture(ci);
			}
		}

		/// <summary>
		/// Takes year, month and day from the first value and hour, minute and second from the
		/// second; milliseconds are dropped. A date picker on some day plus a time picker at
		/// 06:30:00 gives that day at 06:30:00.
		/// </summary>
		private DateTime composeDate(DateTime date, DateTime time) {
			DateTime res = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
			return res;
		}

		private void setReportEndTime() {
			DateTime start = composeDate(dtDateStart.Value, dtTimeStart.Value);
			// The end is the start moved by the configured period value in the configured unit.
			DateTime end   = Utilities.offSetDateReportPeriode(start, this.m_options.reportLocation.repPerVal, this.m_options.reportLocation.repPerUnit);
			// Both end pickers get the same full value; each shows only its date or time part
			// through its format.
			dtDateEnd.Value = end;
			dtTimeEnd.Value = end;
		}

		private void CtrlGenerate_Enter(object sender, System.EventArgs e) {
		}

		public void refresh() {
			try {
				System.Globalization.CultureInfo ci = Utilities.SetXLculture();
				if (!checkOverRule.Checked && m_options != null) {
					// Without an override the UTC checkbox mirrors the configured UTC flag before
					// the end time is recomputed.
					checkUTC.Checked = m_options.reportLocation.utc;
					setReportEndTime();
				}

				// The event name is shown only for event-based reports that name a control event;
				// it is looked up in the events sheet.
				if (m_options.reportLocation.repPerUnit == IVLUNIT.EVENT && m_options.reportLocation.ctrlEvent != null && m_options.reportLocation.ctrlEvent.Length > 0) {
					textEvent.Text = m_events.getEvent(m_options.reportLocation.ctrlEvent).name;
				}

				Utilities.SetCulture(ci);
				enableControls();
			}
			catch (Exception err) {
				m_dbg.logException(0,err,"CtrlGenerate.refresh");
			}
		}

		/// <summary>
		/// An override takes the timezone from the UTC checkbox; otherwise it comes from the
		/// configured UTC flag.
		/// </summary>
		private TIMEZONE zone() {
			if (checkOverRule.Checked) {
				if (!checkUTC.Checked)
					return TIMEZONE.LOCAL;
				else
					return TIMEZONE.UTC;
			}
			else {
				if (!m_options.reportLocation.utc)
					return TIMEZONE.LOCAL;
				else
					return TIMEZONE.UTC;
			}
		}

		private IGSS.IGSSTIME getStartTime() {
			IGSS.IGSSTIME res = (IGSSTIME)composeDate(dtDateStart.Value, dtTimeStart.Value);
			return res;
		}

		/// <summary>
		/// Without an override the zero IGSSTIME is returned instead of the end shown in the
		/// pickers.
		/// </summary>
		private IGSS.IGSSTIME getEndTime() {
			if (checkOverRule.Checked) {
				IGSS.IGSSTIME res = (IGSSTIME)composeDate(dtDateEnd.Value, dtTimeEnd.Value);
				return res;
			}
			else {
				return IGSSTIME.zeroIGSSTime();
			}
		}

		private void butGenerate_Click(object sender, System.EventArgs e) {
			System.Globalization.CultureInfo ci = Utilities.SetXLculture();
			try {
				RMSreportGen rep = new RMSreportGen(m_xlApp, m_conf, m_dbg, sc, com);
				// The workbook name without extension becomes the output file prefix, and its
				// extension is reused for the temporary copy.
				string filename	 = Path.GetFileNameWithoutExtension(m_myBook.Name);
				string ext       = Path.GetExtension(m_myBook.Name);
				// The sheet active before generation is remembered so it can be selected again
				// afterwards.
				Microsoft.Office.Interop.Excel.Worksheet curSheet = (Worksheet)m_xlApp.ActiveSheet;

				// Gem den oprindelige definitionsfil i en tempoeræ sti, da den hentes på flere stadier af generingen
				string defFileName = System.IO.Path.Combine(Utilities.getRMStempPath(), Guid.NewGuid().ToString() + ext);
				// A GUID name keeps separate generations from colliding in the temp folder.
				// SaveCopyAs writes the copy while the open workbook keeps its own name.
				m_myBook.SaveCopyAs(defFileName);

				IGSSTIME start   = getStartTime();
				IGSSTIME end     = getEndTime();
				// -1 means no "latest N events" limit; when the override is on, numLatest supplies
				// a value from 0 to 9999.
				int      lastest = checkOverruleEvt.Checked?(int)numLatest.Value:-1;

				// Check eksport flag og filnavn
				REPORTLOCATION loc = m_options.reportLocation;
				// Each failed check below shows an error and blocks generation. Cleanup still
				// runs, so the temp copy is deleted and the sheet is reselected.
				bool exportOk = true;
				if (checkMail.Checked) {
					// check at der er angivet adresse mm.
					if (loc.mailAddr == null || loc.mailAddr.Length == 0) {
						System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_MSG_MAILADDRMISSING, Properties.Resources.IDS_CAPTION_RMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						exportOk = false;
					}
				}
				if (exportOk && radioXL.Checked) {
					// Excel export needs a folder, and a file name when the user-file-name option
					// is set. When mailing is ticked, this check is skipped and generation
					// proceeds.
					if (loc.exportFolder == null || loc.exportFolder.Length == 0 || (loc.useUserFileName && (loc.fileName == null || loc.fileName.Length == 0))) {
						if (!checkMail.Checked) {
							System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_MSG_XLFILENAMEMISSING, Properties.Resources.IDS_CAPTION_RMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
							exportOk = false;
						}
					}
				}
				// HTML export always needs a folder, and an HTML name when the user-name option is
				// set, whether or not mail is ticked.
				if (exportOk && radioHTML.Checked) {
					if (loc.exportFolder == null || loc.exportFolder.Length == 0 || (loc.useUserHTMLname && (loc.htmlName == null || loc.htmlName.Length == 0))) {
						System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_MSG_HTMLFILENAMEMISSING, Properties.Resources.IDS_CAPTION_RMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
						exportOk = false;
					}
				}
					
				if (exportOk) {
					rep.generate(defFileName, // default definition file
						         filename,    // output file prefix
								 start,       // start time
								 end,         // end time, hvis sat gælder den før event
								 lastest,     // latest x event occurencies, hvis sat og > 0 gælder den før dato og event
								 zone(),      // timezone
								 radioPreview.Checked,
								 radioPrint.Checked,
								 radioXL.Checked,
								 this.radioHTML.Checked, // generer web side
								 checkMail.Checked, // mail XL as attachement
								 "",          // mail subject
								 false,       // subset
								 this.m_argsDlg.arguments,
								 null
								 );
				}

				if (m_hideXLafterGen) {
					m_xlApp.Visible = false;
				}

				// slet temp filen
				File.Delete(defFileName);
				// Reselects the sheet that was active before generation.
				curSheet.Select(true);
			}
			catch (Exception err) {
				// Any failure while copying, validating or generating is logged and reported to
				// the user with a generic message.
				m_dbg.logException(0,err,"butGenerate_Click");
  				System.Windows.Forms.MessageBox.Show(Properties.Resources.IDS_ERR_GENFAIL, Properties.Resources.IDS_CAPTION_RMS, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			// Sits outside the try block, so the previous culture is restored on both the success
			// and the error path.
			Utilities.SetCulture(ci);
		}

		/// <summary>
		/// The arguments dialog is shown modelessly and only if it is not already visible, so
		/// repeated clicks do not open a second instance.
		/// </summary>
		private void butArgs_Click(object sender, System.EventArgs e) {
			if ((!m_argsDlg.Visible))
				m_argsDlg.Show();
		}

		private void butHelp_Click(object sender, System.EventArgs e) {
			IGSS.IgssHelp.ShowFormHelp(this, this.Name, "REPORT");
		}

		private void radioPrint_CheckedChanged(object sender, System.EventArgs e) {
			enableControls();
		}

		private void radioXL_CheckedChanged(object sender, System.EventArgs e) {
			enableControls();
		}

		private void radioPreview_CheckedChanged(object sender, System.EventArgs e) {
			enableControls();
		}

		private void radioHTML_CheckedChanged(object sender, System.EventArgs e) {
			enableControls();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlGenerate));
			this.groupPeriode = new System.Windows.Forms.GroupBox();
			this.lblUTC = new System.Windows.Forms.Label();
			this.checkOverRule = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblUTC2 = new System.Windows.Forms.Label();
			this.checkUTC = new System.Windows.Forms.CheckBox();
			this.lblEndNotIncl = new System.Windows.Forms.Label();
			this.lblEnd = new System.Windows.Forms.Label();
			this.dtDateEnd = new System.Windows.Forms.DateTimePicker();
			this.dtTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.dtTimeStart = new System.Windows.Forms.DateTimePicker();
			this.dtDateStart = new System.Windows.Forms.DateTimePicker();
			this.butGenerate = new System.Windows.Forms.Button();
			this.butHelp = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.checkMail = new System.Windows.Forms.CheckBox();
			this.radioHTML = new System.Windows.Forms.RadioButton();
			this.radioXL = new System.Windows.Forms.RadioButton();
			this.radioPrint = new System.Windows.Forms.RadioButton();
			this.radioPreview = new System.Windows.Forms.RadioButton();
			this.groupEvent = new System.Windows.Forms.GroupBox();
			this.checkOverruleEvt = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.numLatest = new System.Windows.Forms.NumericUpDown();
			this.textEvent = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.butArgs = new System.Windows.Forms.Button();
			this.groupPeriode.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupEvent.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLatest)).BeginInit();
			this.SuspendLayout();
			// 
			// groupPeriode
			// 
			this.groupPeriode.Controls.Add(this.lblUTC);
			this.groupPeriode.Controls.Add(this.checkOverRule);
			this.groupPeriode.Controls.Add(this.groupBox2);
			this.groupPeriode.Controls.Add(this.label1);
			this.groupPeriode.Controls.Add(this.dtTimeStart);
			this.groupPeriode.Controls.Add(this.dtDateStart);
			resources.ApplyResources(this.groupPeriode, "groupPeriode");
			this.groupPeriode.Name = "groupPeriode";
			this.groupPeriode.TabStop = false;
			// 
			// lblUTC
			// 
			resources.ApplyResources(this.lblUTC, "lblUTC");
			this.lblUTC.Name = "lblUTC";
			// 
			// checkOverRule
			// 
			resources.ApplyResources(this.checkOverRule, "checkOverRule");
			this.checkOverRule.Name = "checkOverRule";
			this.checkOverRule.UseVisualStyleBackColor = true;
			this.checkOverRule.CheckedChanged += new System.EventHandler(this.checkOverRule_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lblUTC2);
			this.groupBox2.Controls.Add(this.checkUTC);
			this.groupBox2.Controls.Add(this.lblEndNotIncl);
			this.groupBox2.Controls.Add(this.lblEnd);
			this.groupBox2.Controls.Add(this.dtDateEnd);
			this.groupBox2.Controls.Add(this.dtTimeEnd);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// lblUTC2
			// 
			resources.ApplyResources(this.lblUTC2, "lblUTC2");
			this.lblUTC2.Name = "lblUTC2";
			// 
			// checkUTC
			// 
			resources.ApplyResources(this.checkUTC, "checkUTC");
			this.checkUTC.Name = "checkUTC";
			this.checkUTC.UseVisualStyleBackColor = true;
			this.checkUTC.CheckedChanged += new System.EventHandler(this.checkUTC_CheckedChanged);
			// 
			// lblEndNotIncl
			// 
			resources.ApplyResources(this.lblEndNotIncl, "lblEndNotIncl");
			this.lblEndNotIncl.Name = "lblEndNotIncl";
			// 
			// lblEnd
			// 
			resources.ApplyResources(this.lblEnd, "lblEnd");
			this.lblEnd.Name = "lblEnd";
			// 
			// dtDateEnd
			// 
			this.dtDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.dtDateEnd, "dtDateEnd");
			this.dtDateEnd.Name = "dtDateEnd";
			// 
			// dtTimeEnd
			// 
			this.dtTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			resources.ApplyResources(this.dtTimeEnd, "dtTimeEnd");
			this.dtTimeEnd.Name = "dtTimeEnd";
			this.dtTimeEnd.ShowUpDown = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// dtTimeStart
			// 
			this.dtTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			resources.ApplyResources(this.dtTimeStart, "dtTimeStart");
			this.dtTimeStart.Name = "dtTimeStart";
			this.dtTimeStart.ShowUpDown = true;
			this.dtTimeStart.ValueChanged += new System.EventHandler(this.dtTimeStart_ValueChanged);
			// 
			// dtDateStart
			// 
			this.dtDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.dtDateStart, "dtDateStart");
			this.dtDateStart.Name = "dtDateStart";
			this.dtDateStart.ValueChanged += new System.EventHandler(this.dtDateStart_ValueChanged);
			// 
			// butGenerate
			// 
			this.butGenerate.Image = global::RMS.Properties.Resources.New;
			resources.ApplyResources(this.butGenerate, "butGenerate");
			this.butGenerate.Name = "butGenerate";
			this.butGenerate.UseVisualStyleBackColor = true;
			this.butGenerate.Click += new System.EventHandler(this.butGenerate_Click);
			// 
			// butHelp
			// 
			resources.ApplyResources(this.butHelp, "butHelp");
			this.butHelp.BackColor = System.Drawing.Color.Transparent;
			this.butHelp.FlatAppearance.BorderSize = 0;
			this.butHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.butHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.butHelp.Image = global::RMS.Properties.Resources.help_icon;
			this.butHelp.Name = "butHelp";
			this.butHelp.UseVisualStyleBackColor = false;
			this.butHelp.Click += new System.EventHandler(this.butHelp_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.checkMail);
			this.groupBox3.Controls.Add(this.radioHTML);
			this.groupBox3.Controls.Add(this.radioXL);
			this.groupBox3.Controls.Add(this.radioPrint);
			this.groupBox3.Controls.Add(this.radioPreview);
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// checkMail
			// 
			resources.ApplyResources(this.checkMail, "checkMail");
			this.checkMail.Name = "checkMail";
			this.checkMail.UseVisualStyleBackColor = true;
			// 
			// radioHTML
			// 
			resources.ApplyResources(this.radioHTML, "radioHTML");
			this.radioHTML.Name = "radioHTML";
			this.radioHTML.TabStop = true;
			this.radioHTML.UseVisualStyleBackColor = true;
			this.radioHTML.CheckedChanged += new System.EventHandler(this.radioHTML_CheckedChanged);
			// 
			// radioXL
			// 
			resources.ApplyResources(this.radioXL, "radioXL");
			this.radioXL.Name = "radioXL";
			this.radioXL.TabStop = true;
			this.radioXL.UseVisualStyleBackColor = true;
			this.radioXL.CheckedChanged += new System.EventHandler(this.radioXL_CheckedChanged);
			// 
			// radioPrint
			// 
			resources.ApplyResources(this.radioPrint, "radioPrint");
			this.radioPrint.Name = "radioPrint";
			this.radioPrint.TabStop = true;
			this.radioPrint.UseVisualStyleBackColor = true;
			this.radioPrint.CheckedChanged += new System.EventHandler(this.radioPrint_CheckedChanged);
			// 
			// radioPreview
			// 
			resources.ApplyResources(this.radioPreview, "radioPreview");
			this.radioPreview.Name = "radioPreview";
			this.radioPreview.TabStop = true;
			this.radioPreview.UseVisualStyleBackColor = true;
			this.radioPreview.CheckedChanged += new System.EventHandler(this.radioPreview_CheckedChanged);
			// 
			// groupEvent
			// 
			this.groupEvent.Controls.Add(this.checkOverruleEvt);
			this.groupEvent.Controls.Add(this.groupBox1);
			this.groupEvent.Controls.Add(this.textEvent);
			this.groupEvent.Controls.Add(this.label4);
			resources.ApplyResources(this.groupEvent, "groupEvent");
			this.groupEvent.Name = "groupEvent";
			this.groupEvent.TabStop = false;
			// 
			// checkOverruleEvt
			// 
			resources.ApplyResources(this.checkOverruleEvt, "checkOverruleEvt");
			this.checkOverruleEvt.Name = "checkOverruleEvt";
			this.checkOverruleEvt.UseVisualStyleBackColor = true;
			this.checkOverruleEvt.CheckedChanged += new System.EventHandler(this.checkOverruleEvt_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.numLatest);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// numLatest
			// 
			resources.ApplyResources(this.numLatest, "numLatest");
			this.numLatest.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.numLatest.Name = "numLatest";
			// 
			// textEvent
			// 
			resources.ApplyResources(this.textEvent, "textEvent");
			this.textEvent.Name = "textEvent";
			this.textEvent.ReadOnly = true;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// butArgs
			// 
			resources.ApplyResources(this.butArgs, "butArgs");
			this.butArgs.Name = "butArgs";
			this.butArgs.UseVisualStyleBackColor = true;
			this.butArgs.Click += new System.EventHandler(this.butArgs_Click);
			// 
			// CtrlGenerate
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.butArgs);
			this.Controls.Add(this.groupEvent);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.butHelp);
			this.Controls.Add(this.butGenerate);
			this.Controls.Add(this.groupPeriode);
			this.Name = "CtrlGenerate";
			this.Load += new System.EventHandler(this.CtrlGenerate_Load);
			this.Enter += new System.EventHandler(this.CtrlGenerate_Enter);
			this.groupPeriode.ResumeLayout(false);
			this.groupPeriode.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupEvent.ResumeLayout(false);
			this.groupEvent.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numLatest)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
