/*
 * Shows logged values for the selected elements as a sortable list, and caches the records for one
 * time range in m_recs. LISTCOLUMN describes one list column, and the constructor registers ten of
 * them. When the range changes, getData either reads a fresh range in full, or trims records that
 * fall outside the new range and reads only the uncovered slices; in both cases it then sorts the
 * cache with log_cmp. getColText turns a cached record into cell text for each column type, and
 * log_cmp compares records field by field, using the sort positions the base class reports through
 * getSortColNo.
 */
namespace DashBoard
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.Serialization;
  using System.Runtime.Serialization.Formatters.Soap;
  using System.Drawing.Imaging;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms;
  using IGSS;

    /// <summary>
    /// One column of the list format: the field it shows (colType), its alignment, its pixel width,
    /// its header text, whether it is active, and sortSeq, its sort sequence number.
    /// </summary>
    public class LISTCOLUMN
    {
        public LISTCOL colType;
        public HorizontalAlignment align;
        public int sortSeq;
        public int width;
        public String headText;
        public Boolean active;

        public LISTCOLUMN(LISTCOL type, int sortSeq, int width, String headText,
                          HorizontalAlignment align, Boolean active)
        {
            this.colType = type;
            this.align = align;
            this.sortSeq = sortSeq;
            this.width = width;
            this.headText = headText;
            this.active = active;
        }
    }


  [Serializable]
  public partial class WidgetLog : WidgetListBase
  {
    //Cache for data:
    private List<LOGVAL_VALS> m_recs = new List<LOGVAL_VALS>();


    /// <summary>
    ///   Constructor. 
    /// Only add stuff here that does not depend on the initialization state
    /// of the widget.
    /// </summary>
    public WidgetLog()
      : base()
    {
      InitializeComponent();
      // The caption is shown and the browser pane is set to log data. The second argument of each
      // default column is its sort sequence, so date and time get 1 and 2 even though they are
      // listed fourth and fifth.
      this.m_caption = IGSS.Properties.Resources.IDS_CAP_LOGDATA;
      this.m_showCaption = true;
      this.m_browserType = BROWSEPANE.LOGDATA;

      //Default list format:
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.AREA, 3, 70, IGSS.Properties.Resources.IDS_HEAD_AREA,
          HorizontalAlignment.Left, true));
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.ENAME, 4, 120, IGSS.Properties.Resources.IDS_HEAD_NAME,
          HorizontalAlignment.Left, true));
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.ATOM, 5, 80, IGSS.Properties.Resources.IDS_HEAD_ATOM,
          HorizontalAlignment.Left, true));
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.DATE, 1, 80, IGSS.Properties.Resources.IDS_HEAD_DATE,
          HorizontalAlignment.Left, true));
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.TIME, 2, 80, IGSS.Properties.Resources.IDS_HEAD_TIME,
          HorizontalAlignment.Left, true));
      // Value is the only default column aligned right.
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.VALUE, 6, 70, IGSS.Properties.Resources.IDS_HEAD_VALUE,
          HorizontalAlignment.Right, true));
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.OUT, 7, 50, IGSS.Properties.Resources.IDS_HEAD_OUT,
          HorizontalAlignment.Left, true));
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.QUALITY, 8, 50, IGSS.Properties.Resources.IDS_HEAD_QUAL,
          HorizontalAlignment.Left, true));
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.USER, 9, 50, IGSS.Properties.Resources.IDS_HEAD_USER,
          HorizontalAlignment.Left, true));
      m_listFormat.Add(new LISTCOLUMN(LISTCOL.DESCR, 10, 160, IGSS.Properties.Resources.IDS_HEAD_DESCR,
          HorizontalAlignment.Left, true));
    }  //WidgetLog()

    //==============================Widget virtuals==============================
    /// <summary>
    /// Noramlly ISerializable interface is not inherited, but this is a special
    /// case since the user cannot create the widget.
    /// </summary>
    private WidgetLog(SerializationInfo info, StreamingContext context)
      : base (info, context)
    {
      // The deserialising constructor sets only the browser type after InitializeComponent; the
      // caption and default columns set by the public constructor are not added here.
      InitializeComponent();
      this.m_browserType = BROWSEPANE.LOGDATA;
    }



    /// <summary>
    ///   get data, depending on the current
    ///   date range, and a new range.
    /// </summary>
    /// <param name="currentStart">Current start time</param>
    /// <param name="currentEnd">Current end time</param>
    /// <param name="newStart">New start time</param>
    /// <param name="newEnd">New end time</param>
    protected override void getData(DateTime currentStart, DateTime currentEnd,
                                    DateTime newStart, DateTime newEnd)
    {
      // With no selected elements there is nothing to read, so the cache is emptied.
      if (m_curElms.Count > 0)
      {
        // A zero-tick start or end, the DateTime default, means no range is cached yet, so the
        // whole new range is read in one call.
        if ((Int64) currentStart.Ticks == 0 || (Int64) currentEnd.Ticks == 0)
        {
          //Completely new. Start fresh
          m_recs = m_conf.getLogData(m_curElms,
                                     (IGSSTIME)newStart, (IGSSTIME)newEnd, m_caption, true);
        }
        else
        {
          //Just remove areas, and fetch new areas:
          List<Int32>      eraseRecs = new List<Int32>();
          // extraData holds the slice before the old start and extraData2 the slice after the old
          // end; each stays null when that side does not grow. The earlier slice ends at the
          // smaller of newEnd and currentStart, so a new range of 8:00-9:00 against an old
          // 10:00-12:00 reads only 8:00-9:00, and every old record is erased because it lies after
          // 9:00.
          List<LOGVAL_VALS> extraData = null;
          List<LOGVAL_VALS> extraData2 = null;

          // Moving the start later drops the records before it, and moving the end earlier drops
          // the records after it; while newStart is not after newEnd, an index is collected by at
          // most one of the two loops.
          if (newStart > currentStart)
            for (Int32 i = 0; i < m_recs.Count; i++)
              if ((DateTime) m_recs[i].time < newStart)
                eraseRecs.Add(i);

          if (newEnd < currentEnd)
            for (Int32 i = 0; i < m_recs.Count; i++)
              if ((DateTime) m_recs[i].time > newEnd)
                eraseRecs.Add(i);

          // Indices are removed from highest to lowest, so each RemoveAt leaves the lower indices
          // still pending in place; collected indices 0, 1, 7, 8 are removed in the order 8, 7, 1,
          // 0.
          eraseRecs.Sort();
          for (Int32 i = eraseRecs.Count - 1; i >= 0; i--)
            m_recs.RemoveAt((Int32) eraseRecs[i]);


          //Get new data:
          if (newStart < currentStart)
            extraData = m_conf.getLogData(m_curElms, (IGSSTIME)newStart,
                                          (IGSSTIME)(newEnd < currentStart ? newEnd : currentStart), m_caption, true);

          // Widening the range fetches only the missing slices, for example old 10:00-12:00 and
          // new 9:00-13:00 gives 9:00-10:00 and 12:00-13:00. The data server's interval holds its
          // start but not its end, so a record on a shared boundary comes from one read only.
          if (newEnd > currentEnd)
            extraData2 = m_conf.getLogData(m_curElms, (IGSSTIME)(newStart > currentEnd ? newStart : currentEnd),
                                           (IGSSTIME)newEnd, m_caption, true);

          //Append new data:
          if (extraData != null)
            m_recs.AddRange(extraData);

          // Both slices are appended after the kept records, so the cache is out of order until
          // the sort below.
          if (extraData2 != null)
            m_recs.AddRange(extraData2);
        }

        // The cache is resorted by the current sort columns, both after a fresh read and after
        // merging slices.
        m_recs.Sort(new Comparison<LOGVAL_VALS>(log_cmp));
      }
      else
      {
        m_recs.Clear();
      }
    }  //getData()


    //Sort the items - called from super:
    protected override void sortItems()
    {
      // Reorders the cached records in place with log_cmp; no data is read.
      m_recs.Sort(new Comparison<LOGVAL_VALS>(log_cmp));
    }  //sortItems()


    //Get the text from a col:
    protected override String getColText(Int32 row, Int32 coloumn)
    {
      // A row index at or past the cached count gets "..." rather than an index error.
      if (m_recs.Count <= row)
        return "...";

      //Get the item type:
      LISTCOLUMN colInfo = (LISTCOLUMN)m_listFormat[m_activeColumns[coloumn]];

      // The visible column number is mapped through m_activeColumns to an entry of m_listFormat,
      // whose colType picks the text; a record whose element entry is null gets an empty cell.
      String txt = "";
      LOGVAL_VALS rec = m_recs[row];
      // rec.oan indexes m_curElms to find the element that the record belongs to.
      Element     e = m_curElms[rec.oan].e;

      if (e != null)
      {
        switch (colInfo.colType)
        {
          case LISTCOL.AREA:
            txt = m_conf.Felms[e.aix].name;
            break;

          case LISTCOL.ENAME:
            txt = e.name;
            break;

          case LISTCOL.ATOM:
            txt = EnumTexts.atomText(e.type, rec.at);
            break;

          case LISTCOL.DATE:
            txt = IGSSTIME.vFormatDate(rec.time);
            break;

          case LISTCOL.TIME:
            txt = IGSSTIME.vFormatTime(rec.time);
            break;

          case LISTCOL.VALUE:
            // A text value is shown as it is; otherwise the first numeric value is formatted with
            // the element's decimals.
            txt = rec.strVal == null ? fmtVal((double) rec.vals[0], e.decimals) :
                                       rec.strVal;
            break;

          case LISTCOL.QUALITY:
            txt = rec.iqQuality.ToString();
            break;

          case LISTCOL.OUT:
            // OUT shows an asterisk only when the quality's igssOut flag is set.
            txt = rec.iqQuality.igssOut ? "*" : "";
            break;

          case LISTCOL.USER:
            // A user id that is missing from the configuration's users leaves the cell empty.
            txt = m_conf.users.ContainsKey(rec.iuUser) ? m_conf.users[rec.iuUser].userName : "";
            break;

          case LISTCOL.DESCR:
            txt = e.description;
            break;
        }
      }

      return txt;
    }  //getColText()


    //Get the number of rows:
    protected override Int32 getRowCount()
    {
      return m_recs.Count;
    }  //getRowCount();


    /// <summary>
    /// Compares two records on one column type for log_cmp, and returns 0 for a type not listed.
    /// DATE and TIME both compare the full timestamp, so two records from the same day still differ
    /// by their time under the DATE column.
    /// </summary>
    private Int32 compareLogField(LISTCOL field, LOGVAL_VALS l1, LOGVAL_VALS l2)
    {
      Int32 c = 0;

      switch (field)
      {
        case LISTCOL.AREA:
          c = compareArea(l1.oan, l2.oan);
          break;
        case LISTCOL.ENAME:
          c = compareName(l1.oan, l2.oan);
          break;
        case LISTCOL.ATOM:
          c = compareAtom(l1.oan, l1.at, l2.oan, l2.at);
          break;
        case LISTCOL.DATE:
        case LISTCOL.TIME:
          c = compareTime(l1.time, l2.time);
          break;
        case LISTCOL.VALUE:
          c = compareValue(l1.oan, (double) l1.vals[0], l1.strVal, 
                           l2.oan, (double) l2.vals[0], l2.strVal);
          break;
        case LISTCOL.QUALITY:
          c = compareQual(l1.iqQuality, l2.iqQuality);
          break;
        case LISTCOL.OUT:
          c = compareBool(l1.iqQuality.igssOut, l2.iqQuality.igssOut);
          break;
        case LISTCOL.USER:
          c = compareUser(l1.iuUser, l2.iuUser);
          break;
        case LISTCOL.DESCR:
          c = compareDescr(l1.oan, l2.oan);
          break;
      }

      return c;
    }  //compareLogField()


    /// <summary>
    /// Comparison used by every sort of m_recs. It asks getSortColNo for sort positions starting at
    /// 1, and compares on each returned field until one differs or the position reaches the column
    /// count; a true direction flag reverses that field's result. Records that tie on every key,
    /// and a null record, give 0.
    /// </summary>
    internal Int32 log_cmp(LOGVAL_VALS l1, LOGVAL_VALS l2)
    {
      Int32 c = 0;
      LISTCOL field = LISTCOL.DATE;

      try
      {
        if (l1 != null && l2 != null)
        {
          for (Int32 i = 1; i < m_listFormat.Count && c == 0; i++)
          {
            Boolean dir;

            field = getSortColNo(i, out dir);

            // A position that has no column (NONE) is skipped and the next position is tried.
            if (field != LISTCOL.NONE)
            {
              c = compareLogField(field, l1, l2);

              if (dir)
                c = -c;
            }
          }
        }
      }
      catch (Exception e)
      {
          // An exception while comparing is logged with the field and the oan of both records, and
          // the method returns whatever c held, so the sort goes on.
          m_dbg.logException(SEVERITY.FATALERROR, e,
              "log_cmp failed: compare field: {0} l1: {1} l2: {2}",
              field, l1 != null ? (int)l1.oan : -1, l2 != null ? (int)l2.oan : -1);
      }

      return c;
    }  //log_cmp()



    /// <summary>
    /// Any element dropped on the widget is relabelled as log data, whatever its source.
    /// </summary>
    protected override void acceptDrop(ELMSELITEM es)
    {
      if (es.src != DATASOURCE.LOG_DATA)
        es.src = DATASOURCE.LOG_DATA;
    }  //acceptDrop()
  }
}
