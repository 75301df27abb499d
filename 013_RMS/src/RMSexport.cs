/*
 * Plain data holders for report output: where and how a report is written, published, mailed and
 * printed, and which sheets are selected.
 */
using RMS.Properties;

namespace RMS
{
    public class REPORTLOCATION
    {
        public bool useTemplateAsName;
        public bool useUserFileName;
        public string fileName;
        public bool addStartTime;
        public bool useTemplateAsHTMLname;
        public bool useUserHTMLname;
        public string htmlName;
        public bool addHTMLstartTime;
        public HTMLFMT htmfFmt;
        public PAGETYPE webPageType;

        public string exportFolder;
        public bool createDayFolder;
        public bool createMonthFolder;
        public bool createYearFolder;

        /// <summary>
        /// Report period given as a unit plus a count.
        /// </summary>
        public IVLUNIT repPerUnit;
        public int repPerVal;
        public bool utc;

        public string ctrlEvent;
        public string mailAddr;
        public string mailSubject;

        public int printFrom;
        public int printTo;
        public bool printToFile;
        public bool useTemplateAsPrintName;
        public bool useUserPrintName;
        public string printFileName;
        public bool printAddDate;
        public string printerName;
    }

    /// <summary>
    /// One sheet entry with a selection flag.
    /// </summary>
    public class SHEET
    {
        public string name = null;
        public string evtID = null;
        public bool check = false;

        /// <summary>
        /// Leaves name and evtID null and check false.
        /// </summary>
        public SHEET()
        {
        }
        /// <summary>
        /// evtID stays null; only the name and the check flag are set.
        /// </summary>
        public SHEET(string name, bool check)
        {
            this.name = name;
            this.check = check;
        }
    }
}
