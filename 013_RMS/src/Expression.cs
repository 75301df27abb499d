/*
 * Holds one report expression: formula text with bracketed data tags, plus interval and reduction
 * settings that it saves to and loads from one worksheet row. resolveTags rewrites each tag as a
 * numbered variable (@0, @1, ...) and records it in m_tags. addExpressionToSQLquery registers
 * those tags with the DB_manager. evaluate then fetches their data, aligns all series on one
 * sorted timestamp list and runs the parsed formula once per timestamp. addExpressionToSQLquery
 * must run first, because it builds the m_polisher, m_infix and m_tags that evaluate reads.
 * checkSyntax runs the same parse-and-evaluate path with every variable fixed at 1.0.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using System.Windows.Forms;
using IGSS;
using Microsoft.Office.Tools.Excel;

namespace RMS
{
    public class Expression
    {
        private Dictionary<int, EXPTAG> m_tags;
        private RMSconfig m_conf;
        /// <summary>
        /// When true, lookUpVariable returns 1.0 instead of reading data; checkSyntax sets it and
        /// evaluate clears it before its loop.
        /// </summary>
        private bool m_checkMode;
        private Polisher m_polisher;
        /// <summary>
        /// Holds the token list returned by Infix2Postfix, which evaluate passes to EvalPostfix.
        /// </summary>
        private List<Polisher.Token> m_infix;
        /// <summary>
        /// Cached evaluation result; null means evaluate must compute it, and
        /// addExpressionToSQLquery resets it to null.
        /// </summary>
        private RMSdataSet m_result;
        /// <summary>
        /// Row position shared between evaluate's loop and lookUpVariable, which reads every tag's
        /// dataset at this same index.
        /// </summary>
        private int m_index;
        private dbglog m_dbg;
        /// <summary>
        /// Quality combined over all variables read for the current timestamp; reset to good before
        /// each row is evaluated.
        /// </summary>
        private IGSSQUALITY m_accQual;

        public String expID;
        public String name;
        public String expText;
        public int ivlVal;
        public IVLUNIT ivlUnit;
        public REDUCTION1 reduction1;
        public REDUCTION2 reduction2;
        /// <summary>
        /// Sheet row this expression was last written to or read from.
        /// </summary>
        public int loadedFromRow;

        public Expression(RMSconfig conf, dbglog dbg)
        {
            m_conf = conf;
            m_dbg = dbg;
        }

        /// <summary>
        /// Writes the seven settings into cells c..c+6 of row r in a single range assignment, with
        /// enums stored as ints. On failure it logs and returns false; lc in the log shows how many
        /// values had been filled.
        /// </summary>
        public bool writeToSheet(Microsoft.Office.Interop.Excel.Worksheet sheet, int r, int c)
        {
            bool ret = false;
            int lc = 0;
            try
            {
                Object[,] values = new Object[1, 7];
                loadedFromRow = r;
                values[0, lc++] = (expID);
                values[0, lc++] = (name);
                values[0, lc++] = (expText);
                values[0, lc++] = (ivlVal);
                values[0, lc++] = ((int)ivlUnit);
                values[0, lc++] = ((int)reduction1);
                values[0, lc++] = ((int)reduction2);
                // The range from c to c+6 covers seven cells, matching the array.
                sheet.get_Range(sheet.Cells[r, c], sheet.Cells[r, c + 6]).Value2 = values;
                ret = true;
            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "expression.writeToSheet row {0} col {1}", r, lc);
            }
            return ret;
        }

        /// <summary>
        /// Reads the row back in the column order used by writeToSheet. A row whose first cell is
        /// empty returns false without an error, which lets callers detect the end of a list.
        /// </summary>
        public bool readFromSheet(Microsoft.Office.Interop.Excel.Worksheet sheet, int r, int c)
        {
            bool ret = false;
            loadedFromRow = r;
            try
            {//read and fill values to OAN structure
                Microsoft.Office.Interop.Excel.Range range = sheet.get_Range(sheet.Cells[r, c], sheet.Cells[r, c + 7]);
                Object[,] values = (Object[,])range.Value2;
                // Value2 returns a 1-based array, so c is reused as an array index from here on;
                // the error message therefore reports this index, not the sheet column.
                c = 1;
                expID = ((string)values[1, c++]);
                if (expID != null && expID.Length > 0)
                {
                    name = ((string)values[1, c++]);
                    // The text cell may hold a number or be blank, so ToString is used and null
                    // becomes an empty string.
                    expText = ((values[1, c] != null) ? values[1, c].ToString() : "");
                    c++;
                    // Excel hands numbers back as double, so each is unboxed as double before
                    // narrowing; a cell holding 15 gives 15.0 and then 15. A blank cell here makes
                    // the unboxing throw, which lands in the catch below.
                    ivlVal = (int)(double)(values[1, c++]);
                    ivlUnit = ((IVLUNIT)(int)(double)values[1, c++]);
                    reduction1 = ((REDUCTION1)(int)(double)values[1, c++]);
                    reduction2 = ((REDUCTION2)(int)(double)values[1, c++]);
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "Expression.readFromSheet");
                MessageBox.Show(String.Format(Properties.Resources.IDS_ERR_READCELL, r, c, sheet.Name),
                    Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// Parses the expression and queues its data requests, discarding any cached result so the
        /// next evaluate recomputes.
        /// </summary>
        public void addExpressionToSQLquery(DB_manager dbm)
        {
            m_result = null;
            m_polisher = new Polisher();
            //convert the expression with tags
            //to a pure mathematical expression with variables (fe. @0)
            string expr = resolveTags(m_polisher);
            m_polisher.variableLookup = new Polisher.variable(lookUpVariable);
            //tell the polisher to convert the input expression to operators/operands UDT list
            m_infix = m_polisher.Infix2Postfix(expr);
            //add the data tags used for the expressions to database manager atom query.
            foreach (KeyValuePair<int, EXPTAG> kv in m_tags)
            {
                EXPTAG d = kv.Value;
                // Every tag is requested with the expression's own reduction1, alongside the tag's
                // own data source, atom and drm.
                dbm.addObjectToQuery(d.dataSource, d.oan, d.atom, d.drm, reduction1);
            }
        }

        public RMSdataSet evaluate(DB_manager dbm, IGSSTIME startTime)
        {
            if (m_result == null)
            {
                //evaluate the formula for the expression
                List<DateTime> tl = new List<DateTime>();
                // Used only as a set of distinct timestamps; the int values are never read.
                Dictionary<DateTime, int> dt = new Dictionary<DateTime, int>();
                EXPTAG d;
                //create list of all timestamps used for the specified atoms
                foreach (KeyValuePair<int, EXPTAG> kv in m_tags)
                {
                    d = kv.Value;
                    d.dset = dbm.getData(d.dataSource, d.oan, d.atom, d.drm);
                    foreach (RMSdataRecord r in d.dset.data)
                        if (!dt.ContainsKey((DateTime)r.time))
                            dt.Add((DateTime)r.time, 0);
                }
                foreach (KeyValuePair<DateTime, int> kv in dt)
                    tl.Add(kv.Key);
                tl.Sort();
                //add missing records to all the datasets
                Dictionary<int, EXPTAG> ndl = new Dictionary<int, EXPTAG>();
                foreach (KeyValuePair<int, EXPTAG> kv in m_tags)
                {
                    EXPTAG nd = new EXPTAG();
                    nd.atom = kv.Value.atom;
                    nd.dataSource = kv.Value.dataSource;
                    nd.drm = kv.Value.drm;
                    nd.oan = kv.Value.oan;
                    // lookUpVariable indexes every dataset with the same m_index, so this relies
                    // on normalise aligning each dataset to tl.
                    nd.dset = kv.Value.dset.normalise(tl);
                    ndl.Add(kv.Key, nd);
                }
                m_tags = ndl;
                m_result = new RMSdataSet(DATASOURCE.UNKNOWN, m_dbg);
                //loop all timestamps
                if (m_tags.Count > 0)
                {
                    // Timestamps come from tag 0; resolveTags numbers tags from 0, so key 0 exists
                    // whenever any tag exists.
                    List<RMSdataRecord> l = m_tags[0].dset.data;
                    m_checkMode = false;
                    for (m_index = 0; m_index < l.Count; m_index++)
                    {
                        m_accQual = IGSSQUALITY.QUAL_GOOD_NO_SPECIF_REASON;
                        DateTime t = (DateTime)l[m_index].time;
                        //evaluate expression with timestamp
                        double r = m_polisher.EvalPostfix(m_infix);
                        //add result to dataset
                        m_result.addRecord(new RMSdataRecord((IGSSTIME)t, (IGSSANAVAL)r, m_accQual));
                    }
                }
                else
                {
                    //evaluate expression with no datasets (constants or ASC_UPD_SECOND !)
                    //add result to dataset
                    double r = m_polisher.EvalPostfix(m_infix);
                    m_result.addRecord(new RMSdataRecord(startTime, (IGSSANAVAL)r, m_accQual));
                }
            }
            return m_result;
        }

        /// <summary>
        /// Rejects empty text and a trailing + or - before parsing. The catch blocks split the
        /// messages: InvalidPolishException shows its own text, and any other failure, including
        /// tag errors from resolveTags, shows the generic syntax message.
        /// </summary>
        public bool checkSyntax()
        {
            bool ret = false;
            if (expText.Length == 0)
            {
                MessageBox.Show(Properties.Resources.IDS_EXP_EMPTYEXPR,
                    Properties.Resources.IDS_EXP_SYNTAX, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (expText.EndsWith("+") || expText.EndsWith("-"))
            {
                MessageBox.Show(Properties.Resources.IDS_EXP_SYNTAX,
                    Properties.Resources.IDS_EXP_SYNTAX, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            try
            {
                Polisher polisher = new Polisher();
                string expr = resolveTags(polisher);
                polisher.variableLookup = new Polisher.variable(lookUpVariable);
                m_checkMode = true;
                List<Polisher.Token> infix = polisher.Infix2Postfix(expr);
                polisher.EvalPostfix(infix);
                //if we got this far - everything must be OK
                ret = true;
            }
            catch (InvalidPolishException ex)
            {
                MessageBox.Show(ex.Message,
                    Properties.Resources.IDS_EXP_SYNTAX, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                m_dbg.logException(0, ex, "Expressions.checkSyntax");
                MessageBox.Show(Properties.Resources.IDS_EXP_SYNTAX,
                    Properties.Resources.IDS_EXP_SYNTAX, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        private double lookUpVariable(int idx)
        {
            double ret;
            if (m_checkMode)
            {
                ret = 1.0;
            }
            else
            {
                RMSdataRecord r = m_tags[idx].dset.data[m_index];
                // Each variable read lowers the row's combined quality as needed, so the result
                // record carries the worst input quality.
                Utilities.accumulateQuality(ref m_accQual, r.quality);
                ret = (double)r.val;
            }
            return ret;
        }

        private string resolveTags(Polisher pol)
        {
            string et = expText;
            //find next tag-id
            int ts = et.IndexOf('[');
            EXPTAG d;
            int tagNo = 0;
            string oet = "";
            try
            {
                // Replaced on each call, so checkSyntax and addExpressionToSQLquery each leave
                // their own tag set behind.
                m_tags = new Dictionary<int, EXPTAG>();
                while (ts >= 0)
                {
                    oet += et.Substring(0, ts);
                    int te = et.IndexOf(']', ts);
                    int b, e;
                    bool ok = false;
                    d = new EXPTAG();
                    //build obj,att,atomix,dataSource
                    b = ts; e = et.IndexOf('!', ts);
                    // Checks that the '!' lies inside the current tag. A missing '!' gives -1,
                    // which also passes, and the Substring that follows throws into the general
                    // catch.
                    if (e < te)
                    {
                        d.oan = resolveObj(et.Substring(b + 1, e - b - 1));
                        b = e + 1; e = et.IndexOf('!', b);
                        if (e < te)
                        {
                            d.atom = (IGSS_ATOMIX)int.Parse(et.Substring(b, e - b));
                            b = e + 1; e = et.IndexOf('!', b);
                            if (e < te)
                            {
                                d.drm = (DR)int.Parse(et.Substring(b, e - b));
                                b = e + 1; e = te;
                                d.dataSource = (DATASOURCE)int.Parse(et.Substring(b, e - b));

                                string vn = string.Format("@{0}", tagNo);
                                oet += vn;
                                pol.addTagVariable(vn);
                                m_tags.Add(tagNo, d);
                                tagNo++;
                                ok = true;
                            }
                        }
                    }
                    if (!ok)
                        throw new ArgumentException(string.Format(Properties.Resources.IDS_EXP_TAGSYNTAX, et.Substring(ts, te - ts + 1)));
                    // The rest of the text after ']' becomes et, so all indexes restart from 0 for
                    // the next tag.
                    et = et.Substring(te + 1);
                    ts = et.IndexOf('[');
                }
                oet += et;
            }
            catch (ResolveTagException ex)
            {
                //rethrow to pass-through exception
                throw ex;
            }
            catch (Exception ex)
            {
                // The ArgumentException thrown above for a malformed tag is also caught here, so
                // it reaches the caller as the inner exception; et is the text left at the point
                // of failure.
                throw new ArgumentException(string.Format(Properties.Resources.IDS_EXP_GENSYNTAX, et), ex);
            }
            return oet;
        }


        //split and resolve tags in the format name@area[@server] or a data source name
        private RMSOBJOAN resolveObj(string obj)
        {
            //try splitting the tag with standard '@' character
            string[] tag = obj.Split('@');
            // A name with no '@' is matched against the workbook's foreign data sources by name.
            if (tag.GetLength(0) == 1)
            {//foreign data source
                foreach (KeyValuePair<string, ForeignDataSource> kv in Globals.ThisWorkbook.reportSources.srcList)
                    if (kv.Value.name == tag[0])
                        return new RMSOBJOAN(RMSSERVERTYPE.SQL_FOREIGN, 0, (IGSSOBJOAN)ForeignDataSource.confIndexFromID(kv.Key));
                throw new ResolveTagException(string.Format(Properties.Resources.IDS_EXP_OBJMISS, obj));
            }
            else
            {
                // 0 selects the local configuration m_conf[0]; for three parts it becomes the
                // named server's config index, and 0 after the search means no server matched.
                int ownSrv = 0;
                RMSSERVERTYPE rst = RMSSERVERTYPE.IGSS_LOCAL;
                if (tag.GetLength(0) == 3)
                {//foreign object
                    rst = RMSSERVERTYPE.IGSS_FOREIGN;
                    foreach (KeyValuePair<string, DataServer> kv in Globals.ThisWorkbook.reportServers.srvList)
                        if (kv.Value.name == tag[2])
                        { ownSrv = DataServer.confIndexFromID(kv.Key); break; }
                    if (ownSrv == 0)
                        throw new ResolveTagException(string.Format(Properties.Resources.IDS_EXP_SRVMISS, obj));
                }
                // tag[0] is the object and tag[1] the area. The first BLOCK element named as the
                // area is found, then a non-block element whose aix equals that block's oan and
                // whose name is tag[0]. For example, "T1@A1" looks for object T1 in block A1 on
                // the local server.
                if (tag.GetLength(0) == 2 || tag.GetLength(0) == 3)
                {
                    foreach (Element e in m_conf[ownSrv].Felms)
                        if (e.type == ETYPE.BLOCK && e.name == tag[1])
                        {
                            foreach (Element ae in m_conf[ownSrv].Felms)
                                if (ae.type != ETYPE.BLOCK && ae.aix == e.oan && ae.name == tag[0])
                                    return new RMSOBJOAN(rst, ownSrv, ae.oan);
                            throw new ResolveTagException(string.Format(Properties.Resources.IDS_EXP_OBJMISS, obj));
                        }
                    throw new ResolveTagException(string.Format(Properties.Resources.IDS_EXP_ARAMISS, obj));
                }
                // Reached with four or more '@'-separated parts.
                throw new ResolveTagException(string.Format(Properties.Resources.IDS_EXP_OBJSYNT, obj));
            }
        }

        /// <summary>
        /// One tag's data reference; dset stays unset until evaluate fetches the data.
        /// </summary>
        private class EXPTAG
        {
            public RMSOBJOAN oan;
            public IGSS_ATOMIX atom;
            public DR drm; //reduction method used for getting the right data!
            public DATASOURCE dataSource;
            public RMSdataSet dset;
        }
    }

    /// <summary>
    /// Marks object and server lookup failures, so that resolveTags passes them on unwrapped with
    /// their specific message.
    /// </summary>
    internal class ResolveTagException : Exception
    {
        public ResolveTagException(string message) : base(message) { }
    }
}
