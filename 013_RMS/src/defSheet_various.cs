/*
 * Keeps report settings on an Excel worksheet named "DefineVarious": a list of sheet entries
 * (name, evtID, check flag) in columns 1 to 3 from row 6 down, and a fixed block of report output
 * options in column 11 from row 6 down, labelled in column 10. createWorkSheet writes the headers,
 * the option labels and one default entry. insertSheet, deleteAllSheets and getSheets manage the
 * list, and isSheetInReport checks names against it. The reportLocation property reads and writes
 * the option block row by row, so the label order, the getter order and the setter order must all
 * match. Flags are stored as 1/0 and enums as their integer values.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using IGSS;
using System.Collections.Generic;

namespace RMS {
	//==================================================================================
	public class defSheet_various : defSheet_base {
		/// <summary>
		/// Column holding the option labels; the option values sit one column to the right.
		/// </summary>
		private const int COL_LOCATION_HEAD = 10;
		private const int COL_LOCATION_DATA = 11;
		public const string
				IDprefix	= "VAR";

		/// <summary>
		/// The sheet name "DefineVarious" and IDprefix go to the base constructor, and prepareSheet
		/// runs right after it.
		/// </summary>
		public defSheet_various(Microsoft.Office.Interop.Excel.Application app, RMSconfig conf, dbglog dbg) : base("DefineVarious", app, conf, dbg, true, IDprefix) {
			prepareSheet();
		}

		protected override void createWorkSheet() {
			base.createWorkSheet();
			int c = 1;
			m_sheet.Cells[4, c++].Value2 = "name";
			m_sheet.Cells[4, c++].Value2 = "evtID";
			m_sheet.Cells[4, c++].Value2 = "check";
			// Seeds the list with one checked entry, "Sheet1", at the row that findFirstFreeRow
			// returns.
			insertSheet(new SHEET("Sheet1", true));

			c = COL_LOCATION_HEAD;
			int r = 6;
			// Each label here marks the row where the getter and setter keep that option, so the
			// first label sits at row 6 and mailSubject sits at row 33, the 28th row. Inserting a
			// label means shifting both accessors the same way.
			m_sheet.Cells[4, COL_LOCATION_HEAD].Value2 = "Report file location";
			m_sheet.Cells[r++, c].Value2 = "useTemplateAsName";
			m_sheet.Cells[r++, c].Value2 = "useUserFileName";
			m_sheet.Cells[r++, c].Value2 = "fileName";
			m_sheet.Cells[r++, c].Value2 = "addStartTime";
			m_sheet.Cells[r++, c].Value2 = "useTemplateAsHTMLname";
			m_sheet.Cells[r++, c].Value2 = "useUserHTMLname";
			m_sheet.Cells[r++, c].Value2 = "htmlName";
			m_sheet.Cells[r++, c].Value2 = "addHTMLstartTime";
			m_sheet.Cells[r++, c].Value2 = "htmfFmt";
			m_sheet.Cells[r++, c].Value2 = "webPageType";
			m_sheet.Cells[r++, c].Value2 = "exportFoler";
			m_sheet.Cells[r++, c].Value2 = "createDayFolder";
			m_sheet.Cells[r++, c].Value2 = "createMonthFolder";
			m_sheet.Cells[r++, c].Value2 = "createYearFolder";
			m_sheet.Cells[r++, c].Value2 = "repPerUnit";
			m_sheet.Cells[r++, c].Value2 = "repPerVal";
			m_sheet.Cells[r++, c].Value2 = "utc";
			m_sheet.Cells[r++, c].Value2 = "ctrlEvent";
			m_sheet.Cells[r++, c].Value2 = "MailAddr";
			m_sheet.Cells[r++, c].Value2 = "printFrom";
			m_sheet.Cells[r++, c].Value2 = "printTo";
			m_sheet.Cells[r++, c].Value2 = "printToFile";
			m_sheet.Cells[r++, c].Value2 = "useTemplateAsPrintName";
			m_sheet.Cells[r++, c].Value2 = "useUserPrintName";
			m_sheet.Cells[r++, c].Value2 = "printName";
			m_sheet.Cells[r++, c].Value2 = "printAddDate";
			m_sheet.Cells[r++, c].Value2 = "printerName";
			m_sheet.Cells[r++, c].Value2 = "MailSubject";
		}
		// ==========  handling sheet information
		public void insertSheet(SHEET sh) {
			int r = findFirstFreeRow();
			int c = 1;
			m_sheet.Cells[r, c++].Value2 = sh.name;
			m_sheet.Cells[r, c++].Value2 = sh.evtID;
			// Booleans are written as 1/0 because getSheets reads them back as numbers.
			m_sheet.Cells[r, c++].Value2 = sh.check ? 1 : 0;
		}

		public void deleteAllSheets() {
			int c = 1;
			// Blanks columns 1 to 3 from row 6 through row 5 + maxDataRows with empty strings,
			// then sets the count to zero. When maxDataRows is already 0, no cell is touched.
			for (int r = 6; r < 6 + maxDataRows; r++) {
				c = 1;
				m_sheet.Cells[r, c++].Value2 = "";
				m_sheet.Cells[r, c++].Value2 = "";
				m_sheet.Cells[r, c++].Value2 = "";
			}
			maxDataRows = 0;
		}

		public List<SHEET> getSheets() {
			List<SHEET> ret = new List<SHEET>();
			// Only rows 6 to 5 + maxDataRows are read, so the entries must be contiguous from row
			// 6.
			for (int r = 6; r < 6 + maxDataRows; r++) {
				SHEET s = new SHEET();
				int c = 1;
				// The name cell must hold a value, since ToString is called on Value2 directly.
				s.name = m_sheet.Cells[r, c++].Value2.ToString();
				s.evtID = m_sheet.Cells[r, c++].Value2;
				// Excel hands numeric cells back as double, so the value is unboxed as double
				// first and then truncated to int. Any non-zero value counts as checked, for
				// example 1 gives true and 0 gives false.
				s.check = 0 == (int)(double)m_sheet.Cells[r, c++].Value2 ? false : true;
				ret.Add(s);
			}
			return ret;
		}
		/// <summary>
		/// Matches the worksheet name exactly, case included, and counts only entries whose check
		/// flag is set. The list is rebuilt from the cells on every call.
		/// </summary>
		public bool isSheetInReport(Worksheet sheet) {
			string s = sheet.Name;
			foreach (SHEET d in getSheets()) {
				if (d.name == s && d.check)
					return true;
			}
			return false;
		}

		public REPORTLOCATION reportLocation {
			get {
				REPORTLOCATION ret = new REPORTLOCATION();
				int r = 6;
				int c = COL_LOCATION_DATA;
				// If any cell cannot be read or cast, for example an empty numeric cell whose
				// Value2 cannot be unboxed as double, control goes to the catch. The catch then
				// overwrites every field with defaults, so values that were read successfully are
				// also replaced.
				try {
					ret.useTemplateAsName = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.useUserFileName = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.fileName = m_sheet.Cells[r++, c].Value2;
					ret.addStartTime = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.useTemplateAsHTMLname = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.useUserHTMLname = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.htmlName = m_sheet.Cells[r++, c].Value2;
					ret.addHTMLstartTime = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					// Enum values are stored as their integer codes, so a cell holding 1 becomes
					// the enum member whose value is 1.
					ret.htmfFmt = (HTMLFMT)((int)((double)m_sheet.Cells[r++, c].Value2));
					ret.webPageType = (PAGETYPE)((int)((double)m_sheet.Cells[r++, c].Value2));
					ret.exportFolder = m_sheet.Cells[r++, c].Value2;
					ret.createDayFolder = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.createMonthFolder = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.createYearFolder = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.repPerUnit = (IVLUNIT)((int)((double)m_sheet.Cells[r++, c].Value2));
					ret.repPerVal = (int)((double)m_sheet.Cells[r++, c].Value2);
					ret.utc = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.ctrlEvent = m_sheet.Cells[r++, c].Value2;
					ret.mailAddr = m_sheet.Cells[r++, c].Value2;

					// The print options start at row 25, right after mailAddr at row 24.
					ret.printFrom = (int)((double)m_sheet.Cells[r++, c].Value2);
					ret.printTo = (int)((double)m_sheet.Cells[r++, c].Value2);
					ret.printToFile = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.useTemplateAsPrintName = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.useUserPrintName = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.printFileName = m_sheet.Cells[r++, c].Value2;
					ret.printAddDate = 0 == (int)(double)m_sheet.Cells[r++, c].Value2 ? false : true;
					ret.printerName = m_sheet.Cells[r++, c].Value2;
					// mailSubject is the only option checked for null, so an empty subject cell
					// gives "" instead of switching every option to its default.
					if (m_sheet.Cells[r, c].Value2 != null)
						ret.mailSubject = m_sheet.Cells[r, c].Value2;
					else
						ret.mailSubject = "";
				} catch {
					// Default set used whenever the option block cannot be read, for example on a
					// freshly created sheet where column 11 is still empty.
					ret.useTemplateAsName		= true;
					ret.useUserFileName			= false;
					ret.fileName				= "";
					ret.addStartTime			= false;
					ret.useTemplateAsHTMLname	= true;
					ret.useUserHTMLname			= false;
					ret.htmlName				= "";
					ret.addHTMLstartTime		= false;
					ret.htmfFmt					= HTMLFMT.HTML;
					ret.webPageType				= PAGETYPE.BOOK;
					// no options stored: the report goes into the user's report folder, under the report's name
					ret.exportFolder			= Utilities.getRMSdocPath();
					ret.createDayFolder			= false;
					ret.createMonthFolder		= false;
					ret.createYearFolder		= false;
					ret.repPerUnit				= IVLUNIT.HOUR;
					ret.repPerVal				= 1;
					ret.utc						= false;
					ret.ctrlEvent				= null;
					ret.mailAddr				= "";
					ret.printFrom				= 0;
					ret.printTo					= 0;
					ret.printToFile				= false;
					ret.useTemplateAsPrintName	= true;
					ret.useUserPrintName		= false;
					ret.printFileName			= "";
					ret.printAddDate			= false;
					ret.printerName				= "";
					ret.mailSubject				= "";
				}
				return ret;
			}
			// Writes the options in the same row order the getter reads them, with flags as 1/0
			// and enums as ints so the getter's casts get them back.
			set {
				int r = 6;
				int c = COL_LOCATION_DATA;
				m_sheet.Cells[r++, c].Value2 = value.useTemplateAsName ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.useUserFileName ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.fileName;
				m_sheet.Cells[r++, c].Value2 = value.addStartTime ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.useTemplateAsHTMLname ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.useUserHTMLname ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.htmlName;
				m_sheet.Cells[r++, c].Value2 = value.addHTMLstartTime ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = (int)value.htmfFmt;
				m_sheet.Cells[r++, c].Value2 = (int)value.webPageType;
				m_sheet.Cells[r++, c].Value2 = value.exportFolder;
				m_sheet.Cells[r++, c].Value2 = value.createDayFolder ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.createMonthFolder ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.createYearFolder ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = (int)value.repPerUnit;
				m_sheet.Cells[r++, c].Value2 = value.repPerVal;
				m_sheet.Cells[r++, c].Value2 = value.utc ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.ctrlEvent;
				m_sheet.Cells[r++, c].Value2 = value.mailAddr;

				m_sheet.Cells[r++, c].Value2 = value.printFrom;
				m_sheet.Cells[r++, c].Value2 = value.printTo;
				m_sheet.Cells[r++, c].Value2 = value.printToFile ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.useTemplateAsPrintName ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.useUserPrintName ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.printFileName;
				m_sheet.Cells[r++, c].Value2 = value.printAddDate ? 1 : 0;
				m_sheet.Cells[r++, c].Value2 = value.printerName;
				m_sheet.Cells[r++, c].Value2 = value.mailSubject;
			}
		}

		/// <summary>
		/// When the report period is driven by the given event, switches it to a 1-hour period and
		/// writes the whole block back. Otherwise the sheet is not written. If the block is
		/// unreadable, the getter's defaults have repPerUnit HOUR, so nothing is changed.
		/// </summary>
		public void cleanupReportOptions_event(string eventID) {
			REPORTLOCATION rep = reportLocation;
			if ( (rep.repPerUnit == IVLUNIT.EVENT) && ( rep.ctrlEvent == eventID) ) {
				rep.repPerUnit = IVLUNIT.HOUR;
				rep.repPerVal = 1;
				reportLocation = rep;
			}
		}
	}
}
