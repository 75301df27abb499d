/*
 * Keeps two definition worksheets, one of events and one of expressions, matched with in-memory
 * dictionaries keyed by ID. Each class prepares its sheet, writes header names into row 4 when the
 * sheet is created, and loads data rows from row 6 onward into its dictionary. m_errlist is reset
 * before loading, and if the object checks made while loading added anything to it, it is shown in
 * one dialog at the end. Insert, update and delete change the sheet first and only then the
 * dictionary, so a failed sheet write leaves the dictionary as it was.
 */
namespace RMS
{
    using System;
    using Microsoft.Office.Interop.Excel;
    using System.Collections.Generic;

    /// <summary>
    /// Event definitions: each row names a start object and an end object, each with its own
    /// server, atom, reduction, data source and condition.
    /// </summary>
    public class defSheet_Events : defSheet_base
    {
        /// <summary>
        /// Prefix given to the base constructor for the IDs that getID generates.
        /// </summary>
        public const string IDprefix="EVT";

        /// <summary>
        /// Last header column written by createWorkSheet; deleteEvent blanks exactly this many
        /// cells of a row.
        /// </summary>
        private int m_maxCol;

        public Dictionary<string,Event> evtList;

        public defSheet_Events(Microsoft.Office.Interop.Excel.Application app, RMSconfig conf, IGSS.dbglog dbg)
            : base("DefineEvents", app, conf, dbg, true, IDprefix)
        {
            // The sheet has to be prepared before loadEvents can read rows from it.
            this.prepareSheet();
            this.loadEvents();
        }

        /// <summary>
        /// Rebuilds evtList from rows 6 to maxDataRows + 5, skipping rows that fail to read; with
        /// maxDataRows of 10, rows 6 to 15 are visited.
        /// </summary>
        public void loadEvents()
        {
            int maxRow = this.maxDataRows;

            this.evtList = new Dictionary<string,Event>();

            this.m_errlist = new List<string>();
            for (int ii = 6; ii < (maxRow + 6); ii++)
            {
                Event evt = new Event(m_dbg);

                if (evt.readFromSheet(this.m_sheet, ii, 1))
                {
                    // Both checks run because each result is stored separately, and the row is
                    // written back to the sheet when either of them returns true.
                    bool os = this.checkobject(evt.eventID, ref evt.startOan, ref evt.startObj, ref evt.startArea);
                    bool oe = this.checkobject(evt.eventID, ref evt.endOan, ref evt.endObj, ref evt.endArea);

                    if (os || oe)
                    {
                        evt.writeToSheet(this.m_sheet, ii, 1);
                    }

                    // Dictionary.Add throws on a duplicate event ID, and nothing here catches it,
                    // so loading stops at that row.
                    this.evtList.Add(evt.eventID,evt);
                }
            }

            if (this.m_errlist.Count > 0)
            {
                TagsMissing tm = new TagsMissing(this.m_errlist, Properties.Resources.IDS_ERRCALLLER_EVTTAG);

                tm.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the column names across row 4 starting at column A; the 25 headers leave m_maxCol
        /// at 25.
        /// </summary>
        protected override void createWorkSheet()
        {
            base.createWorkSheet();

            int col = 1;

            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="evntID";//A4

            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="name";

            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="duration";

            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="startServerType";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="startServerID";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="startOan";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="startObj";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4, col++]).Value2 = "startArea";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4, col++]).Value2 = "startAtom";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="startReduction";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="startDataSrc";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="startCond";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4, col++]).Value2 = "useStartCond";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="endServerType";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="endServerID";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="endOan";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="endObj";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4, col++]).Value2 = "endArea";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4, col++]).Value2 = "endAtom";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="endReduction";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="endDataSrc";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="endCond";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4, col++]).Value2 = "useEndCond";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4, col++]).Value2 = "excludeT1";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4, col++]).Value2 = "excludeT2";


            // col has already moved one past the last header, hence the minus one.
            this.m_maxCol = col - 1;
        }

        /// <summary>
        /// Places the event in the first free row under a freshly generated ID; the dictionary gets
        /// it only if the sheet write succeeded.
        /// </summary>
        public void insertEvent(Event evt)
        {
            int newRow = this.findFirstFreeRow();

            evt.eventID = this.getID();

            if (evt.writeToSheet(this.m_sheet, newRow, 1))
            {
                this.evtList.Add(evt.eventID,evt);
            }
        }

        /// <summary>
        /// Rewrites the row the event was loaded from and replaces its dictionary entry; Remove
        /// followed by Add also works for an ID that is not yet present.
        /// </summary>
        public void updateEvent(Event evt)
        {
            if (evt.writeToSheet(this.m_sheet, evt.loadedFromRow, 1))
            {
                this.evtList.Remove(evt.eventID);
                this.evtList.Add(evt.eventID,evt);
            }
        }

        /// <summary>
        /// Blanks every header column of the event's row and removes it from evtList. An unknown ID
        /// does nothing, and any exception is logged instead of thrown.
        /// </summary>
        public void deleteEvent(string id)
        {
            try
            {
                Event evt;

                if (this.evtList.TryGetValue(id, out evt))
                {
                    for (int col = 1; col <= this.m_maxCol; col++)
                    {
                        ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[evt.loadedFromRow, col]).Value2="";
                    }

                    this.evtList.Remove(id);
                }
            }
            catch (Exception e)
            {
                this.m_dbg.logException(0, e, "defSheet_Events.deleteEvent ID {0}", id);
            }
        }

        public Event getEvent(string id)
        {
            Event ev=null;

            // Dictionary lookups throw on a null key, so a null ID returns null straight away, as
            // an unknown ID does.
            if(id!=null)
            {
                this.evtList.TryGetValue(id, out ev);
            }

            return ev;
        }

        /// <summary>
        /// Linear search by display name: the first match in enumeration order wins, and an empty
        /// string means no match.
        /// </summary>
        public string eventIDbyName(string name)
        {
            foreach (KeyValuePair<string,Event> kvp in this.evtList)
            {
                if (kvp.Value.name == name)
                {
                    return kvp.Value.eventID;
                }
            }

            return "";
        }

        /// <summary>
        /// Collects events whose start or end object is on the IGSS_FOREIGN server that srvID
        /// resolves to, comparing configuration indexes.
        /// </summary>
        public List<string> listInvolvedEvents_server(string srvID)
        {
            int servID = DataServer.confIndexFromID(srvID);
            List<string> events = new List<string>();

            foreach (KeyValuePair<string, Event> kvp in this.evtList)
            {
                Event ev = kvp.Value;

                if ((ev.startOan.serverType==RMSSERVERTYPE.IGSS_FOREIGN && ev.startOan.serverID==servID) ||
                    (ev.endOan.serverType==RMSSERVERTYPE.IGSS_FOREIGN && ev.endOan.serverID==servID))
                {
                    events.Add(ev.eventID);
                }
            }
            return events;
        }

        /// <summary>
        /// Same search for SQL foreign sources, where the source index is stored in the oan field
        /// instead of serverID.
        /// </summary>
        public List<string> listInvolvedEvents_ForeignSrc(string srcID)
        {
            int srcIdx=ForeignDataSource.confIndexFromID(srcID);
            List<string> events = new List<string>();

            foreach (KeyValuePair<string, Event> kvp in this.evtList)
            {
                Event ev = kvp.Value;

                if ((ev.startOan.serverType == RMSSERVERTYPE.SQL_FOREIGN && ev.startOan.oan==(IGSS.IGSSOBJOAN)srcIdx) ||
                   (ev.endOan.serverType == RMSSERVERTYPE.SQL_FOREIGN && ev.endOan.oan==(IGSS.IGSSOBJOAN)srcIdx))
                {
                    events.Add(ev.eventID);
                }
            }

            return events;
        }
    }

    /// <summary>
    /// Expression definitions, kept the same way as events but in seven columns.
    /// </summary>
    public class defSheet_expressions : defSheet_base
    {
        public const string IDprefix="EXP";

        private int m_maxCol;

        public Dictionary<string,Expression> expList;

        public defSheet_expressions(Microsoft.Office.Interop.Excel.Application app, RMSconfig conf, IGSS.dbglog dbg)
            : base("DefineExpressions", app, conf, dbg, true, IDprefix)
        {
            this.prepareSheet();
            this.loadExpressions();
        }

        /// <summary>
        /// Seven header names, so m_maxCol ends at 7.
        /// </summary>
        protected override void createWorkSheet()
        {
            base.createWorkSheet();

            int col = 1;

            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="expID";               //A4
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="name";
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="(expText)";     //C4
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="(ivlVal)";      //D4
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="(ivlUnit)";      //E4
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="(reduction1)";  //F4
            ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[4,col++]).Value2="(reduction2)";  //G4

            this.m_maxCol = col - 1;
        }

        /// <summary>
        /// Uses the same row range as loadEvents. Each expression is added before its objects are
        /// checked, and nothing from the check is written back to the sheet.
        /// </summary>
        public void loadExpressions()
        {
            int maxRow = this.maxDataRows;

            this.expList = new Dictionary<string,Expression>();

            this.m_errlist = new List<string>();

            for (int ii = 6; ii < (maxRow + 6); ii++)
            {
                Expression exp = new Expression(this.m_conf, m_dbg);

                if (exp.readFromSheet(this.m_sheet,ii,1))
                {
                    this.expList.Add(exp.expID,exp);

                    this.checkExpObjects(exp);
                }
            }

            if (this.m_errlist.Count > 0)
            {
                TagsMissing tm = new TagsMissing(this.m_errlist, Properties.Resources.IDS_ERRCALLLER_EXPTAG);
                tm.ShowDialog();
            }
        }

        /// <summary>
        /// Finds object references in the expression text by splitting it at each '['. A piece
        /// containing '@' is read as a prefix before the '@' and a name up to the '!', and a second
        /// '@' inside that name introduces a server name, so each such piece needs a '!' after its
        /// '@'. Example: 'AREA@TANK1@SRV2!VAL]' gives prefix 'AREA', name 'TANK1' and an
        /// IGSS_FOREIGN key with the index of server SRV2.
        /// </summary>
        private void checkExpObjects(Expression exp)
        {
            string expt=exp.expText;
            string[] exprs = expt.Split('[');

            for (int i = 0; i < exprs.GetLength(0); i++)
            {
                int ix = exprs[i].IndexOf('@');

                if (ix >= 0)
                {
                    RMSOBJOAN oan;

                    string prefix=exprs[i].Substring(0,ix);
                    int endattr=exprs[i].IndexOf('!');
                    string oan2=exprs[i].Substring(ix+1,endattr-ix-1);
                    int isForeign=oan2.IndexOf('@');

                    // An '@' at position 0 of the name is not counted as a server separator.
                    if(isForeign>0)
                    {
                        string servnam=oan2.Substring(isForeign+1);
                        int srvId=DataServer.confIndexFromName(servnam);
                        oan2=oan2.Substring(0,isForeign);
                        oan = new RMSOBJOAN(RMSSERVERTYPE.IGSS_FOREIGN, srvId, (IGSS.IGSSOBJOAN)0);
                    }
                    else
                    {
                        // Without a server name the key passed to checkobject starts empty.
                        oan=RMSOBJOAN.GetEmpty();
                    }
                    this.checkobject(exp.expID,ref oan,ref prefix,ref oan2);
                }
            }
        }

        /// <summary>
        /// Places the expression in the first free row under a new ID and adds it to expList only
        /// if the sheet write succeeded.
        /// </summary>
        public void insertExpression(Expression exp)
        {
            int newRow = this.findFirstFreeRow();

            exp.expID = this.getID();

            if (exp.writeToSheet(this.m_sheet, newRow, 1))
            {
                this.expList.Add(exp.expID,exp);
            }
        }

        /// <summary>
        /// Rewrites the original row, then replaces the dictionary entry under the same ID.
        /// </summary>
        public void updateExpression(Expression exp)
        {
            if (exp.writeToSheet(this.m_sheet, exp.loadedFromRow, 1))
            {
                this.expList.Remove(exp.expID);
                this.expList.Add(exp.expID,exp);
            }
        }

        /// <summary>
        /// Blanks the expression's row up to m_maxCol and removes its entry; an unknown ID does
        /// nothing, and errors are logged instead of thrown.
        /// </summary>
        public void deleteExpression(string id)
        {
            try
            {
                Expression exp;

                if (this.expList.TryGetValue(id,out exp))
                {
                    for (int col = 1; col <= this.m_maxCol; col++)
                    {
                        ((Microsoft.Office.Interop.Excel.Range)this.m_sheet.Cells[exp.loadedFromRow, col]).Value2="";
                    }

                    this.expList.Remove(id);
                }
            }
            catch (Exception e)
            {
                this.m_dbg.logException(0, e, "defSheet_expressions.DeleteExpression ID {0}", id);
            }
        }

        /// <summary>
        /// Returns null for a null or unknown ID, and the null check avoids the dictionary's
        /// exception on a null key.
        /// </summary>
        public Expression getExpression(string id)
        {
            Expression exp=null;

            if(id!=null)
            {
                this.expList.TryGetValue(id,out exp);
            }

            return exp;
        }

        /// <summary>
        /// First expression in enumeration order with that name, or an empty string when none
        /// matches.
        /// </summary>
        public string expresisonIDbyName(string name)
        {
            foreach (KeyValuePair<string,Expression> kvp in this.expList)
            {
                if (kvp.Value.name == name)
                {
                    return kvp.Value.expID;
                }
            }

            return "";
        }
    }
}
