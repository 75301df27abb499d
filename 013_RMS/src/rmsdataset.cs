/*
 * Holds a list of data records for one object, which the reduction code treats as ascending by
 * time, and turns it into per-interval statistics for reports. The public reduce method picks a
 * first-level reduction through reduce1 or reduce1Time and can then run a second-level reduction
 * over those results with reduce2; PERIOD requests go straight to reduce2 on the raw records. Each
 * of these maps its reduction code to a calc delegate and hands it to reduceLoop. reduceLoop steps
 * through the intervals, finds each one's record index range and passes it in a CALCARG, whose
 * output set the handler appends to. DIFF and INTEGRAL second-level reductions first fetch and
 * reduce the neighbouring periods from the database, so the edge intervals have data around them.
 * The finished set is written out as a string array to a WinForms grid or an Excel range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using IGSS;

namespace RMS
{
  /// <summary>
  /// Each instance carries the object identity and configuration needed to query the same object's
  /// data again and to turn digital values into state texts. Reduction results are new instances
  /// that inherit the object, atom and configuration.
  /// </summary>
  public class RMSdataSet
  {
    /// <summary>
    ///  generic dataset container. This class supplies collection funtions and reduction to statistics
    /// </summary>

    private List<RMSdataRecord> m_list;     // generic list of dataRecords. 
    private RMSOBJOAN m_oan;                // needed in some reduction functions
    private IGSS_ATOMIX m_atom;             // needed in some reduction functions
    /// <summary>
    /// Passed unchanged to DB_manager when the neighbouring periods are fetched.
    /// </summary>
    private DR m_red;                       // needed for fetch of extra data
    private DATASOURCE m_source;            // needed for parsing of real time as string in timestamp
    /// <summary>
    /// Also read in calcString to map digital values to state or command texts. It is null in sets
    /// built with the short constructor until a copy puts it in.
    /// </summary>
    private RMSconfig m_conf;               // the config object of the system (selected db)
    private dbglog m_dbg;                   // needed for fetch after data
    /// <summary>
    /// Set by reduce for PERIOD reductions. When true, calcStartTime, calcStopTime, calcValStart
    /// and calcValStop report the interval bounds or the records at them, instead of scanning for
    /// filter transitions.
    /// </summary>
    private bool m_ivlSetByEvent;           // is the intervall defined by status | event ?
    public bool bPreviousValueNeeded;       // do we need to catch data exactly at start time

    // ----------------------------------------------------------
    public RMSdataSet(DATASOURCE source, dbglog dbg)
    {
      // Sets built this way have no object, atom or configuration of their own. filter and
      // reduceLoop copy those fields in from the source set afterwards.
      bPreviousValueNeeded = false;
      m_list = new List<RMSdataRecord>();
      m_oan = RMSOBJOAN.GetEmpty();
      m_atom = IGSS_ATOMIX.ANY;
      m_red = 0;
      m_source = source;
      m_conf = null;
      m_dbg = dbg;
      m_ivlSetByEvent = false;
    }

    // ----------------------------------------------------------
    public RMSdataSet(DATASOURCE source, RMSOBJOAN oan, IGSS_ATOMIX atom, DR red, RMSconfig conf, dbglog dbg)
    {
      // Carries everything needed to query the database again for the same object, which
      // fetchAndReduceExtraBefore and fetchAndReduceExtraAfter rely on.
      bPreviousValueNeeded = false;
      m_list = new List<RMSdataRecord>();
      m_oan = oan;
      m_atom = atom;
      m_source = source;
      m_conf = conf;
      m_red = red;
      m_dbg = dbg;
      m_ivlSetByEvent = false;
    }

    // ----------------------------------------------------------
    public void addRecord(RMSdataRecord dr)
    {
      // add a new record on the end of list. The list keeps it sorting order
      m_list.Add(dr);
    }

    // ----------------------------------------------------------
    public void addRecordSet(RMSdataSet ds)
    {
      // append entire dataset to this. The list keeps it sorting order
      foreach (RMSdataRecord rec in ds.m_list)
      {
        // Appending does not re-sort. Callers that merge data out of time order must call sort, as
        // the fetchAndReduceExtra methods do.
        this.m_list.Add(rec);
      }
    }

    // ----------------------------------------------------------
    public void sort()
    {
      // Uses the record type's own ordering. firstRelevantRec and reduceLoop scan on the
      // assumption that records ascend by time, so merged data must be sorted before any
      // reduction.
      m_list.Sort();
    }

    // ----------------------------------------------------------
    public List<RMSdataRecord> data
    {
      get
      {
        // Returns the internal list itself, so callers that add or remove through it change this
        // set directly.
        return m_list;
      }
    }

    // ----------------------------------------------------------
    public RMSdataSet filter(Filter filt)
    {
      // Builds a new set with the same object, atom, reduction code and configuration. It holds a
      // copy, made with the RMSdataRecord copy constructor, of each record whose value passes the
      // filter.
      RMSdataSet ds = new RMSdataSet(m_source, m_dbg);
      ds.m_atom = this.m_atom;
      ds.m_oan = this.m_oan;
      ds.m_conf = this.m_conf;
      ds.m_red = m_red;
      // remove all records filtered away by prediacte specified by reduction
      for (int i= 0; i < m_list.Count; i++)
      {
        if (filt.match((double)this.m_list[i].val))
        {
          ds.addRecord(new RMSdataRecord(this.m_list[i]));
        }
      }
      return ds;
    }

    /// <summary>
    /// This is the main reduction function
    /// </summary>
    /// <param name="red1"></param>
    /// <param name="red2"></param>
    /// <param name="filt"></param>
    /// <param name="ivlSec"></param>
    /// <param name="ivlUnit"></param>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    /// <param name="utc"></param>
    /// <returns></returns>
    public RMSdataSet reduce(REDUCTION1 red1, REDUCTION2 red2, Filter filt, int ivlSec, IVLUNIT ivlUnit, IGSSTIME startTime, IGSSTIME endTime, bool utc, bool ivlSetByEvent)
    {
      // and correct the times if the values are db times and display is local time. We always uses utc in reduction process
      // but only if not utc
      if (!utc)
      {
        // Only HDM_DAY and HDM_MONTH sources are shifted. For a local-time request, their start
        // and end are moved by the UTC offset before the reduction runs.
        if ((m_source == DATASOURCE.HDM_DAY) || (m_source == DATASOURCE.HDM_MONTH))
        {
          IGSSTIME.AddUtcOffset(ref startTime, true /*towars local*/);
          IGSSTIME.AddUtcOffset(ref endTime, true /*towars local*/);
        }
      }
      // regardless of our choice of reduction all results is building on utc
      utc = true;

      // fetch and transform tho 1st reduction timetable, only done once for each intervall
      // Loop thorugt the intervalls and perform any 2nd level reduction

      RMSdataSet ds;
      // PERIOD skips the first level: the raw records go straight to reduce2, so the second-level
      // handler sees every sample of each interval.
      if (red1 == REDUCTION1.PERIOD)
      {
        m_ivlSetByEvent = ivlSetByEvent;
        // Only the period reductions (start and stop times, values at start and stop, and
        // durations) keep the caller's filter, because it decides when a period is active. Every
        // other second-level code gets a new Filter built from an empty expression in its place.
        switch( red2)
        {
          case REDUCTION2.STOPTIME:
          case REDUCTION2.STARTTIME:
          case REDUCTION2.VALATSTART:
          case REDUCTION2.VALATSTOP:
          case REDUCTION2.DURATIONPER:
          case REDUCTION2.DURATIONSUM:
            break;

          default:
            filt = new Filter("");
            break;
        }
        ds = reduce2(red2, filt, startTime, endTime, ivlSec, ivlUnit, utc, red1);
      }
      else
      {
        // VALUETIME returns, for each interval, the formatted time at which the chosen value
        // occurred, not the value. Only MIN, MAX, ACT, FIRST, CHG, VALUES and STR_VALUES have such
        // a handler in reduce1Time.
        if (red2 == REDUCTION2.VALUETIME)
        {
          ds = reduce1Time(red1, filt, startTime, endTime, ivlSec, ivlUnit, utc);
        }
        else
        {
          ds = reduce1(red1, filt, startTime, endTime, ivlSec, ivlUnit, utc);

          switch (red2)
          {
            case REDUCTION2.UNKNOWN :
            case REDUCTION2.NOTUSED :
              break;

            default:
              // differences and integrals need the neighbouring periods as well
              if (red2 == REDUCTION2.DIFF)
              {
                // calcDiff returns NaN, and calcIntegral can too, when the range has no record
                // before its first one. The earlier period supplies that record. INTEGRAL also
                // merges in the period after endTime.
                fetchAndReduceExtraBefore(red1, filt, ivlSec, ivlUnit, startTime, endTime, ds, utc);
              }
              if (red2 == REDUCTION2.INTEGRAL)
              {
                fetchAndReduceExtraBefore(red1, filt, ivlSec, ivlUnit, startTime, endTime, ds, utc);
                fetchAndReduceExtraAfter(red1, filt, ivlSec, ivlUnit, startTime, endTime, ds, utc);
              }
              // The second level treats the first-level results as one interval (IVLUNIT.ALL) with
              // an empty-expression filter. For example, hourly averages over a day become one
              // result over the whole request window.
              ds = ds.reduce2(red2, new Filter(""), startTime, endTime, 0, IVLUNIT.ALL, utc, red1);
              break;
          }
        }
      }

      // and return the reduced dataset back to calling aplications

      return ds;
    }

    // ----------------------------------------------------------
    public RMSdataSet normalise(List<DateTime> dates)
    {
      // Carries values forward onto the given dates, starting from NaN with IGSSQ_NEW quality.
      // Example: records 5 at 10:00 and 7 at 10:05, with dates 10:00, 10:10 and 10:20, give 5, 7,
      // 7.
      IGSSANAVAL  val = double.NaN;
      IGSSQUALITY q = IGSSQUALITY.IGSSQ_NEW;
      RMSdataSet ds = new RMSdataSet(m_source, m_dbg);

      int idx = 0;
      foreach (var d in dates)
      {
        if (idx < m_list.Count)
        {
          // Each date takes up at most one record. When several records fall before one date, the
          // later ones are taken up by the following dates.
          if (d >= m_list[idx].time)
          {
            val = m_list[idx].val;
            q = m_list[idx].quality;
            idx++;
          }
        }
        ds.addRecord(new RMSdataRecord(d, val, q));
      }

      return ds;
    }
    #region regionReductionFormatting

    // ----------------------------------------------------------
    public void outPutToGrid(DataGridView gr, TAGLAYOUT layout, TARGETCELL tc, bool utc)
    {
      // Sizes the grid to at least 10 rows and 10 columns, and stretches the axis the values run
      // along to the record count. For example, 25 records top-to-bottom give 25 rows by 10
      // columns.
      int rows;
      int cols;
      if (layout.direction == RMS.DIRECTION.TOP2BOTTOM  )
      {
        rows = Math.Max(m_list.Count, 10);
        cols = 10;
      }
      else
      {
        rows = 10;
        cols = Math.Max(m_list.Count, 10);
      }

      gr.Columns.Clear();
      for (int col = 0; col < cols; col++)
      {
        // Column headers are spreadsheet-style names offset by the target column, and row headers
        // start at the target row, so the grid shows where the data would land on a sheet.
        string colstr = Utilities.getColStrBycolNo(col + tc.col);
        gr.Columns.Add(colstr, colstr);
      }
      // ...and set the sortmode
      foreach (DataGridViewColumn c in gr.Columns)
        c.SortMode = DataGridViewColumnSortMode.NotSortable;

      gr.Rows.Add(rows);
      for (int row = 0; row < rows; row++)
      {
        gr.Rows[row].HeaderCell.Value = (row + tc.row).ToString();
      }
      gr.RowHeadersWidth = 60;

      tc.col = 0;
      tc.row = 0;
      // The array from outputData is written from the grid's top-left cell. It holds strings only,
      // which is what the cast expects.
      object[,] data = outputData(layout, utc);
      for (int row = 0; row <= data.GetUpperBound(0); row++)
      {
        for (int col = 0; col <= data.GetUpperBound(1); col++)
        {
          gr.Rows[row].Cells[col].Value = (string)(data[row, col]);
        }
      }
    }

    // ----------------------------------------------------------
    public void outPutToSheet(TAGLAYOUT layout, TARGETCELL tc, bool utc)
    {
      Microsoft.Office.Interop.Excel.Range r;
      // The whole array is written in one Value2 assignment to a range that starts at the target
      // cell.
      object[,] data = outputData(layout, utc);
      if ((data != null) && ((data.GetUpperBound(0) >= 0) && (data.GetUpperBound(1) >= 0)))
      {
        // dumping array is very fast as whole range is written in one go
        // https://support.microsoft.com/en-us/help/302094/how-to-improve-performance-when-you-populate-an-array-from-a-range-of

        int row_to = tc.row + data.GetUpperBound(0);
        int col_to = tc.col + data.GetUpperBound(1);
        // 16384 columns and 1048576 rows are the worksheet limits. The end cell is clipped to them
        // and a warning is logged.
        if (col_to > 16384)
        {
          col_to = 16384;
          m_dbg.logEvent(SEVERITY.SEV_WARNING, 0, "Excel sheet column limit exeeded. sheet {0} row {1} col {2}", tc.sheet.Name, tc.row, tc.col);
        }
        if (row_to > 1048576)
        {
          row_to = 1048576;
          m_dbg.logEvent(SEVERITY.SEV_WARNING, 0, "Excel sheet row limit exeeded. sheet {0} row {1} col {2}", tc.sheet.Name, tc.row, tc.col);
        }
        r = tc.sheet.get_Range(tc.sheet.Cells[tc.row, tc.col], tc.sheet.Cells[row_to, col_to]);
        r.Value2 = data;
      }
      else
      {
        // With no rows to write, only the target cell is cleared, so the range name below still
        // has a cell to point at.
        r = (Microsoft.Office.Interop.Excel.Range)tc.sheet.Cells[tc.row, tc.col];
        r.Value2 = null;
      }
      // The written range, or the single cleared cell, gets the layout's range name when one is
      // set.
      if (tc.rangeName != null && tc.rangeName.Length > 0)
      {
        r.Name = tc.rangeName;
      }
    }

    // ----------------------------------------------------------
    private object[,] outputData(TAGLAYOUT layout, bool utc)
    {
      // Builds a two-dimensional object array of strings with one column or row each for formatted
      // times, values and numeric quality, in that order. Times and quality are included only when
      // the layout asks for them.
      object[,] rengeData = null;
      // limitOutput caps how many values are emitted. Records dropped by skipCell do not count
      // against the cap.
      int cellCount = (layout.limitOutput ? layout.cellCount : int.MaxValue);
      List<string> colTime = new List<string>(m_list.Count); 
      List<string> colValue = new List<string>(m_list.Count);
      List<string> colQuality = new List<string>(m_list.Count);

      for (int idx = 0; ((idx < m_list.Count) && (cellCount > 0)); idx++)
      {
        // skipCell drops NaN records entirely from all three lists, so time, value and quality
        // stay aligned.
        bool skipact = layout.skipCell && m_list[idx].val.IsNaN();
        if (!skipact)
        {
          // create datestring with time and date separated by space
          if (layout.timeStamps)
          {
            colTime.Add(Utilities.fmtDate(m_list[idx].time, m_source, utc));
          }
          if (layout.qual_grp)
          {
            colQuality.Add(((uint)m_list[idx].quality).ToString());
          }
          var v = Utilities.fmtValue(m_list[idx], layout);
          colValue.Add(v);
          cellCount--;
        }
      }

      cellCount = (layout.limitOutput? layout.cellCount : int.MaxValue);
      if (layout.direction == DIRECTION.TOP2BOTTOM)
      {
        // TOP2BOTTOM gives one row per value. For example, 3 values with timestamps and quality
        // give a 3 by 3 array with time in column 0, value in column 1 and quality in column 2.
        rengeData = new object[colValue.Count, 1 + (layout.timeStamps ? 1 : 0) + (layout.qual_grp ? 1 : 0)];
        int colno = 0;
        if (layout.timeStamps)
        {
          for (int ix = 0; ix < colTime.Count; ix++)
          {
            rengeData[ix, colno] = colTime[ix];
          }
          colno++;
        }
        for (int ix = 0; ix < colValue.Count; ix++)
        {
          rengeData[ix, colno] = colValue[ix];
        }
        colno++;
        if (layout.qual_grp)
        {
          for (int ix = 0; ix < colQuality.Count; ix++)
          {
            rengeData[ix, colno] = colQuality[ix];
          }
        }
      }
      else
      {
        // Otherwise the same data is transposed: one column per value, with up to three rows.
        rengeData = new object[1 + (layout.timeStamps ? 1 : 0) + (layout.qual_grp ? 1 : 0), colValue.Count];
        int rowno = 0;
        if (layout.timeStamps)
        {
          for (int ix = 0; ix < colTime.Count; ix++)
          {
            rengeData[rowno, ix] = colTime[ix];
          }
          rowno++;
        }
        for (int ix = 0; ix < colValue.Count; ix++)
        {
          rengeData[rowno, ix] = colValue[ix];
        }
        rowno++;
        if (layout.qual_grp)
        {
          for (int ix = 0; ix < colQuality.Count; ix++)
          {
            rengeData[rowno, ix] = colQuality[ix];
          }
        }
      }

      return rengeData;
    }

    #endregion 

    #region reductionHelpersAndImplementations

    // ----------------------------------------------------------
    private RMSdataSet reduce1(REDUCTION1 red, Filter filt, DateTime startTime, DateTime endTime, int ivlSec, IVLUNIT ivlUnit, bool utc)
    {
      // Maps the first-level code to its calc handler. A code not listed leaves handler null, and
      // the method then returns null.
      RMSdataSet ds = null;
      calc handler = null;

      // select appropiate calc function called in reduction loop
      switch (red)
      {
        case REDUCTION1.AVG         : handler = new calc(calcAvg); break;
        case REDUCTION1.MIN         : handler = new calc(calcMin); break;
        case REDUCTION1.MAX         : handler = new calc(calcMax); break;
        case REDUCTION1.SUM         : handler = new calc(calcSum); break;
        case REDUCTION1.ACT         : handler = new calc(calcAct); break;
        case REDUCTION1.DIFF        : handler = new calc(calcDiff); break;
        case REDUCTION1.COUNT       : handler = new calc(calcCount); break;
        case REDUCTION1.STDEV       : handler = new calc(calcStDev); break;
        case REDUCTION1.VAR         : handler = new calc(calcVar); break;
        case REDUCTION1.FIRST       : handler = new calc(calcFirst); break;
        case REDUCTION1.WGTAVG      : handler = new calc(calcWgtAvg); break;
        case REDUCTION1.PREVVAL     : handler = new calc(calcPrevVal); break;
        case REDUCTION1.CHG         : handler = new calc(calcChg); break;
        case REDUCTION1.VALUES      : handler = new calc(calcValues); break;
        case REDUCTION1.STRING      : handler = new calc(calcString); break;
        case REDUCTION1.STR_ACT     : handler = new calc(calcStrAct); break;
        case REDUCTION1.STR_FIRST   : handler = new calc(calcStrFirst); break;
        case REDUCTION1.STR_VALUES  : handler = new calc(calcStrVals); break;
        case REDUCTION1.MINMAXDEV   : handler = new calc(calcMinMaxDev); break;
        case REDUCTION1.INTEGRAL    : handler = new calc(calcIntegral); break;
        // RAW reuses calcValues, but reduceLoop gets raw set to true. Every record is then copied
        // in one call, whatever the interval.
        case REDUCTION1.RAW          : handler = new calc(calcValues); break;
      }
      if (handler != null)
      {
        ds = reduceLoop(startTime, endTime, filt, ivlSec, ivlUnit, handler, utc, (red == REDUCTION1.RAW));
      }

      return ds;
    }

    // ----------------------------------------------------------
    private RMSdataSet reduce1Time(REDUCTION1 red, Filter filt, DateTime startTime, DateTime endTime, int ivlSec, IVLUNIT ivlUnit, bool utc)
    {
      // These handlers put the formatted time of the chosen sample in the record's value, stamped
      // at the interval start or, for CHG and VALUES, at the sample's own time. A code not listed
      // returns null.
      RMSdataSet ds = null;
      calc handler = null;

      // select appropiate calc function called in reduction loop
      switch ( red)
      {
        case REDUCTION1.MIN           : handler = new calc(calcMinT); break;
        case REDUCTION1.MAX           : handler = new calc(calcMaxT); break;
        case REDUCTION1.ACT           : handler = new calc(calcActT); break;
        case REDUCTION1.FIRST         : handler = new calc(calcFirstT); break;
        case REDUCTION1.CHG           : handler = new calc(calcChgT); break;
        case REDUCTION1.VALUES        : handler = new calc(calcValuesT); break;
        case REDUCTION1.STR_VALUES    : handler = new calc(calcStrValsT); break;
      }

      if (handler != null)
      {
        ds = reduceLoop(startTime, endTime, filt, ivlSec, ivlUnit, handler, utc, (red == REDUCTION1.RAW));
      }

      return ds;
    }

    // ----------------------------------------------------------
    private RMSdataSet reduce2(REDUCTION2 red, Filter filt, DateTime startTime, DateTime endTime, int ivlSec, IVLUNIT ivlUnit, bool utc,  REDUCTION1 red1)
    {
      // Same dispatch for second-level codes. raw follows the first-level code, so a RAW first
      // level makes the second-level handler run once over all records.
      RMSdataSet ds = null;
      calc handler = null;

      // select appropiate calc function called in reduction loop
      switch (red)
      {
        case REDUCTION2.ACT             : handler = new calc(calcAct); break;
        case REDUCTION2.AVG             : handler = new calc(calcAvg); break;
        case REDUCTION2.COUNT           : handler = new calc(calcCount);break;
        case REDUCTION2.DIFF            : handler = new calc(calcDiff);break;
        case REDUCTION2.MAX             : handler = new calc(calcMax); break;
        case REDUCTION2.MIN             : handler = new calc(calcMin); break;
        case REDUCTION2.STDEV           : handler = new calc(calcStDev); break;
        case REDUCTION2.SUM             : handler = new calc(calcSum); break;
        case REDUCTION2.VAR             : handler = new calc(calcVar); break;
        case REDUCTION2.STRING          : handler = new calc(calcString); break;
        case REDUCTION2.STOPTIME        : handler = new calc(calcStopTime); break;
        case REDUCTION2.STARTTIME       : handler = new calc(calcStartTime); break;
        case REDUCTION2.DURATIONPER     : handler = new calc(calcDurPer); break;
        case REDUCTION2.DURATIONSUM     : handler = new calc(calcDurSum); break;
        case REDUCTION2.VALATSTART      : handler = new calc(calcValStart); break;
        case REDUCTION2.VALATSTOP       : handler = new calc(calcValStop); break;
        case REDUCTION2.COUNTPER        : handler = new calc(calcCountPer); break;
        case REDUCTION2.INTEGRAL        : handler = new calc(calcIntegral);break;
      }

      if (handler != null)
      {
        ds = reduceLoop(startTime, endTime, filt, ivlSec, ivlUnit, handler, utc, (red1 == REDUCTION1.RAW ));
      }

      return ds;
    }

    // ----------------------------------------------------------
    private RMSdataSet reduceLoop(DateTime startTime, DateTime endTime, Filter filt, int ivlVal, IVLUNIT ivlUnit, calc handler, bool utc, bool raw)
    {
      // Create  reduction args class for passing it to execution funcion
      CALCARG args = new CALCARG();
      // The output set inherits object, atom and configuration, so it can be reduced again, for
      // example by reduce2 after reduce1.
      args.ds = new RMSdataSet(m_source, m_dbg);
      args.ds.m_atom = this.m_atom;
      args.ds.m_oan = this.m_oan;
      args.ds.m_conf = this.m_conf;
      args.curStartTime = startTime;
      args.curEndTime = Utilities.stepTime(startTime, ivlVal, ivlUnit, utc);
      args.idxStart = -1;
      args.utc = utc;
      args.filt = filt;
      args.raw = raw;

      // valid for either RAW ore no intevall
      if (raw == true)
      {
        // Raw mode makes one handler call over the whole list, from index 0 up to Count, with the
        // full request window as the interval.
        args.idxStart = 0;
        args.idxEnd = m_list.Count;
        args.curStartTime = startTime;
        args.curEndTime = endTime;
        handler(args);
      }
      else
      {
        if (ivlUnit == IVLUNIT.ALL)
        {
          // ALL makes one call over the records from the first at or after startTime up to, but
          // not including, the first at or after endTime.
          args.idxStart = firstRelevantRec(args.curStartTime);
          args.idxEnd = firstRelevantRec(endTime);
          args.curStartTime = startTime;
          args.curEndTime = endTime;
          handler(args);
        }
        else
        {
          // intervall loop
          args.curStartTime = startTime;
          // Fixed intervals: curStartTime and curEndTime each advance one step per pass until the
          // start reaches endTime. The handler is called for every interval, empty ones included.
          args.curEndTime = Utilities.stepTime(args.curStartTime, ivlVal, ivlUnit, utc);

          args.idxStart = firstRelevantRec(args.curStartTime);
          while (args.curStartTime < endTime)
          {
            // calulate start and end index in the type intervall
            args.idxEnd = -1;
            // The search starts from the previous interval's first index. If no record lies in
            // [curStartTime, curEndTime), idxEnd stays -1 and idxStart keeps its old value, which
            // the handlers treat as an empty interval. Example: records at 10:00, 10:30 and 11:15
            // with hourly steps give [0,2) for 10:00 and [2,3) for 11:00.
            for (int idx = args.idxStart; idx < m_list.Count; idx++)
            {
              if ((m_list[idx].time >= args.curStartTime) && (m_list[idx].time < args.curEndTime))
              {
                // idx2 runs up to Count inclusive, so an interval holding the last record ends at
                // Count.
                for (int idx2 = idx + 1; idx2 <= m_list.Count; idx2++)
                {
                  if ((idx2 == m_list.Count) || (m_list[idx2].time >= args.curEndTime))
                  {
                    args.idxStart = idx;
                    args.idxEnd = idx2;
                    break;
                  }
                }
                break;
              }
            }
            handler(args);
            args.curStartTime = Utilities.stepTime(args.curStartTime, ivlVal, ivlUnit, utc);
            args.curEndTime = Utilities.stepTime(args.curEndTime, ivlVal, ivlUnit, utc);
          }
        }
      }

      return args.ds;
    }

    // ----------------------------------------------------------
    // know issue:
    // if stime,etime is oustide db record, then you cannot detrmine is the returned tal  
    // is from before start or after end. IGSS_DIFF cannot do this, because it always includes
    // the complete current interval defined by single record. Similary
    // IGSS_SUM(equal to sql sum 1 hour) wint also produce correct result because only period
    // int hour limits are considdered. the dat outside start time in last hourly interval will be disregarded

    // ----------------------------------------------------------

    // ----------------------------------------------------------
    private void fetchAndReduceExtraBefore(REDUCTION1 red1, Filter filt, int ivlSec, IVLUNIT ivlUnit, DateTime startTime, DateTime endTime, RMSdataSet ds, bool utc)
    {
      // fetch the period before start time
      TimeSpan per = endTime.Subtract(startTime);
      // The window is shifted back by its own length, so a 10:00 to 12:00 request fetches 08:00 to
      // 10:00. The query uses a new DB_manager for the same object, atom and reduction codes, and
      // the result is reduced with the same intervals and filter.
      DateTime startbTime = startTime.Subtract(per);
      DateTime endbTime = endTime.Subtract(per);
      DB_manager dbm = new DB_manager(m_conf, m_dbg, utc);
      dbm.addObjectToQuery(m_source, m_oan, m_atom, m_red, red1);
      dbm.execute(startbTime, endbTime, null);
      RMSdataSet dsb = dbm.getData(m_source, m_oan, m_atom, m_red);

      // new execute the 1st level redution
      dsb = dsb.reduce1(red1, filt, startbTime, endbTime, ivlSec, ivlUnit, utc);

      // and add it to the list and restore the sorting order
      for (int idx = 0; idx < dsb.m_list.Count; idx++)
      {
        // The earlier results are merged into the first-level set, and the sort puts them first,
        // so the first requested interval gets a predecessor.
        ds.m_list.Add(dsb.m_list[idx]);
      }
      ds.sort();
    }

    // ----------------------------------------------------------
    private void fetchAndReduceExtraAfter(REDUCTION1 red1, Filter filt, int ivlSec, IVLUNIT ivlUnit, DateTime startTime, DateTime endTime, RMSdataSet ds, bool utc)
    {
      // fetch the period after end time
      TimeSpan per = endTime.Subtract(startTime);
      // The window is shifted forward by its own length, so 10:00 to 12:00 fetches 12:00 to 14:00.
      // It is then fetched, reduced and merged the same way as the period before.
      DateTime starta = startTime.Add(per);
      DateTime enda = endTime.Add(per);
      DB_manager dbm = new DB_manager(m_conf, m_dbg, utc);
      dbm.addObjectToQuery(m_source, m_oan, m_atom, m_red, red1);
      dbm.execute(starta, enda, null);
      RMSdataSet dsb = dbm.getData(m_source, m_oan, m_atom, m_red);

      // new execute the 1st level redution
      dsb = dsb.reduce1(red1, filt, starta, enda, ivlSec, ivlUnit, utc);

      // and insert it at the end of the list
      for (int idx = 0; idx < dsb.m_list.Count; idx++)
      {
        ds.m_list.Add(dsb.m_list[idx]);
      }
      ds.sort();
    }


    // ----------------------------------------------------------
    private int firstRelevantRec(DateTime startTime)
    {
      // Linear scan for the first record at or after startTime. It returns Count when every record
      // is earlier or the list is empty, which callers treat as past the end.
      int idxStart = 0;
      for (; idxStart < m_list.Count; idxStart++)
      {
        if (m_list[idxStart].time >= startTime)
        {
          return idxStart;
        }
      }
      return idxStart ;
    }

    // ----------------------------------------------------------
    private void calcAvg(CALCARG args)
    {
      // Arithmetic mean of the non-NaN values in [idxStart, idxEnd); for example, 2, NaN, 4 gives
      // 3. Quality starts as BAD and GROUPED, and each counted sample is folded in through
      // accumulateQuality. An empty interval reports the last known value and its quality instead.
      double val;
      double newVal = 0;
      int valCount = 0;
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      if ( (m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        for (int i = args.idxStart; i < args.idxEnd; i++)
        {
          if (m_list[i].val.IsNaN() == false)
          {
            newVal += m_list[i].val;
            Utilities.accumulateQuality(ref Q, m_list[i].quality);
            valCount++;
          }
        }
        // An interval that holds only NaN samples yields NaN.
        if (valCount > 0)
        {
          val = newVal / valCount; 
        }
        else
        {
          val = double.NaN;
        }
      }
      else
      {
        val = getLastKnownValue(args, out Q);
      }

      // The filter tests the result. An interval whose result fails it adds no record at all, so
      // the output can skip intervals.
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcMin(CALCARG args)
    {
      // double.MaxValue marks that no sample has been seen and is turned into NaN at the end.
      double val = double.MaxValue;
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;

      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        int thisStart;
        // If the interval's first sample comes after the interval start, the sample before it is
        // the value held at the start, so it joins the minimum. For example, 5 at 09:50 and 8 at
        // 10:20 give a minimum of 5 for 10:00 to 11:00. Raw mode skips this, since its range
        // starts at record 0.
        if ((args.idxStart > 0) && (m_list[args.idxStart].time > args.curStartTime) && (args.raw == false))
        {
          thisStart = args.idxStart - 1;
        }
        else
        {
          thisStart = args.idxStart;
        }

        for (int i = thisStart; i < args.idxEnd; i++)
        {
          if (m_list[i].val.IsNaN() == false)
          {
            val = Math.Min(val, (double)m_list[i].val);
            Utilities.accumulateQuality(ref Q, m_list[i].quality);
          }
        }
        if (val == double.MaxValue)
        {
          val = double.NaN;
        }
      }
      else
      {
        val = getLastKnownValue(args, out Q);
      }

      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcMinT(CALCARG args)
    {
      // Like calcMin, but the record stamped at the interval start carries the formatted time at
      // which the minimum was seen. On ties the first occurrence wins, since only a strictly
      // smaller value moves it.
      double val = double.MaxValue;
      IGSSTIME time = args.curStartTime;
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;

      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        // The value in effect at the start must be known: there must be a sample before the
        // interval or one exactly at curStartTime. Otherwise the last known value is used, with
        // the interval start as its time.
        if (((args.idxStart >= 1) || (m_list[args.idxStart].time == args.curStartTime)))
        {
          int thisStart;
          if (m_list[args.idxStart].time > args.curStartTime)
          {
            thisStart = args.idxStart - 1;
          }
          else
          {
            thisStart = args.idxStart;
          }
          for (int i = thisStart; i < args.idxEnd; i++)
          {
            if (m_list[i].val.IsNaN() == false)
            {
              if (m_list[i].val < val)
              {
                val = m_list[i].val;
                time = m_list[i].time;
              }
              Utilities.accumulateQuality(ref Q, m_list[i].quality);
            }
          }
          if (val == double.MaxValue)
          {
            val = double.NaN;
          }
        }
        else
        {
          // idx start was 0 and it wasnt us, choose timew as curstartimes
          val = getLastKnownValue(args, out Q);
          time = args.curStartTime;
        }
      }
      else
      {
        val = getLastKnownValue(args, out Q);
        time = args.curStartTime;
      }

      // protect against time is less than curr start time. this caused by m_list.idx == 0
      if (time < args.curStartTime)
      {
        time = args.curStartTime;
      }

      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, Utilities.fmtDate(time, m_source, args.utc), Q));
      }
    }

    // ----------------------------------------------------------
    private void calcMax(CALCARG args)
    {
      // Mirror of calcMin, with double.MinValue as the marker and the same inclusion of the sample
      // held at the interval start.
      double val = double.MinValue;
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      if (m_list.Count > args.idxStart && args.idxStart < args.idxEnd)
      {
        int thisStart;
        if ((args.idxStart > 0) && (m_list[args.idxStart].time > args.curStartTime) && (args.raw == false))
        {
          thisStart = args.idxStart - 1;
        }
        else
        {
          thisStart = args.idxStart;
        }
        for (int i = thisStart; i < args.idxEnd; i++)
        {
          if (m_list[i].val.IsNaN() == false)
          {
            val = Math.Max(val, (double)m_list[i].val);
            Utilities.accumulateQuality(ref Q, m_list[i].quality);
          }
        }
        if (val == double.MinValue)
        {
          val = double.NaN;
        }
      }
      else
      {
        val = getLastKnownValue(args, out Q);
      }
     
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcMaxT(CALCARG args)
    {
      // Mirror of calcMinT: reports when the maximum occurred, clamped to no earlier than the
      // interval start.
      double val = double.MinValue;
      IGSSTIME time = args.curStartTime;
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if (((args.idxStart >= 1) || (m_list[args.idxStart].time == args.curStartTime)))
        {
          int thisStart;
          if (m_list[args.idxStart].time > args.curStartTime)
          {
            thisStart = args.idxStart - 1;
          }
          else
          {
            thisStart = args.idxStart;
          }
          
          for (int i = thisStart; i < args.idxEnd; i++)
          {
            if (m_list[i].val.IsNaN() == false)
            {
              if (m_list[i].val > val)
              {
                val = m_list[i].val;
                time = m_list[i].time;
              }
              Utilities.accumulateQuality(ref Q, m_list[i].quality);
            }
          }
          if (val == double.MinValue)
          {
            val = double.NaN;
          }
        }
        else
        {
          // idx start was 0 and it wasnt us, choose timew as curstartimes
          val = getLastKnownValue(args, out Q);
          time = args.curStartTime;
        }
      }
      else
      {
        val = getLastKnownValue(args, out Q);
        time = args.curStartTime;
      }

      // protect against time is less than curr start time. this caused by m_list.idx == 0
      if (time < args.curStartTime)
      {
        time = args.curStartTime;
      }
      
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, Utilities.fmtDate(time, m_source, args.utc), Q));
      }
    }

    // ----------------------------------------------------------
    private void calcSum(CALCARG args)
    {
      // Plain sum of the non-NaN samples, not weighted by time; for example, 3, NaN, 4 gives 7. If
      // every sample is NaN the result is NaN. An empty interval gives NaN with ACCEPTED quality
      // instead of a carried value.
      double val = 0;
      int valCount = 0;
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      if (m_list.Count > args.idxStart && args.idxStart < args.idxEnd)
      {
        for (int i = args.idxStart; i < args.idxEnd; i++)
        {
          if (m_list[i].val.IsNaN() == false)
          {
            val = val + m_list[i].val;
            Utilities.accumulateQuality(ref Q, m_list[i].quality);
            valCount++;
          }
        }
        if (valCount == 0)
        {
          val = double.NaN;
        }
      }
      else
      {
        Q = IGSSQUALITY.ACCEPTED;
        val = double.NaN;
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcCount(CALCARG args)
    {
      // Counts the non-NaN samples in [idxStart, idxEnd). An empty interval has idxEnd of -1, so
      // the loop does not run and 0 is reported.
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      double val = 0;
      for (int i = args.idxStart; i < args.idxEnd; i++)
      {
        if (m_list[i].val.IsNaN() == false)
        {
          val++;
          Utilities.accumulateQuality(ref Q, m_list[i].quality);
        }
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcAct(CALCARG args)
    {
      // Newest value in the interval: the record just before idxEnd. If that is NaN, it walks back
      // to the newest non-NaN record within the interval and keeps NaN when there is none. An
      // idxEnd of -1 falls back to the last known value; an empty list gives NaN.
      double val;
      IGSSQUALITY Q;
      
      if (m_list.Count != 0)
      {
        if ((args.idxEnd > 0) && (args.idxEnd <= m_list.Count))
        {
          val = m_list[args.idxEnd - 1].val;
          Q = m_list[args.idxEnd - 1].quality;
          if (double.IsNaN(val) && (args.idxStart >= 0) && (args.idxStart <= m_list.Count))
          {
            for (int i = args.idxEnd - 2; i >= args.idxStart; i--)
            {
              if (double.IsNaN(m_list[i].val) == false)
              {
                val = m_list[i].val;
                Q = m_list[i].quality;
                break;
              }
            }
          }
        }
        else
        {
          val = getLastKnownValue(args, out Q);
        }
      }
      else
      {
        val = double.NaN;
        Q = IGSSQUALITY.ACCEPTED;
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }
    // ----------------------------------------------------------
    private void calcActT(CALCARG args)
    {
      // Reports the formatted time of the last record in the interval, without the NaN walk-back
      // that calcAct does. An empty list reports the time from zeroIGSSTime.
      double val;
      IGSSQUALITY Q;
      IGSSTIME time;
      if (m_list.Count != 0)
      {
        if ((args.idxEnd > 0) && (args.idxEnd <= m_list.Count))
        {
          val = m_list[args.idxEnd - 1].val;
          Q = m_list[args.idxEnd - 1].quality;
          time = m_list[args.idxEnd - 1].time;
        }
        else
        {
          val = getLastKnownValue(args, out Q);
          time = args.curStartTime;
        }
      }
      else
      {
        val = double.NaN;
        Q = IGSSQUALITY.ACCEPTED;
        time = IGSSTIME.zeroIGSSTime();
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, Utilities.fmtDate(time, m_source, args.utc), Q));
      }
    }

    // ----------------------------------------------------------
    private void calcDiff(CALCARG args)
    {
      // Last value in the interval minus the last value before it, so consecutive intervals chain
      // without gaps. For example, a counter at 100 at 09:50, 120 at 10:20 and 150 at 10:50 gives
      // 150 - 100 = 50 for 10:00 to 11:00. With no record before the interval the result is NaN
      // with NEW quality; an empty interval gives 0.
      IGSSQUALITY Q;
      double val;
      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if (args.idxStart >= 1)
        {
          Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
          val = m_list[args.idxEnd - 1].val - m_list[args.idxStart - 1].val;
          Utilities.accumulateQuality(ref Q, m_list[args.idxEnd - 1].quality);
          Utilities.accumulateQuality(ref Q, m_list[args.idxStart - 1].quality);
        }
        else
        {
          Q = IGSSQUALITY.NEW;
          val = double.NaN;
        }
      }
      else
      {
        Q = IGSSQUALITY.IGSSQ_ACCEPTED | IGSSQUALITY.IGSSQ_NODBVALUE;
        val = 0;
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcStDev(CALCARG args)
    {
      // Square root of _calcVar, which is the population standard deviation. An empty interval
      // reports 0 with accepted, no-database-value quality.
      double val;
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      if (m_list.Count > args.idxStart && args.idxStart < args.idxEnd)
      {
        val = Math.Sqrt(_calcVar(args.idxStart, args.idxEnd, ref Q));
      }
      else
      {
        Q = IGSSQUALITY.ACC_NODBVALUE | IGSSQUALITY.ACCEPTED;
        val = 0;
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcVar(CALCARG args)
    {
      // Returns _calcVar directly. For an empty interval the result is 0, not NaN.
      double val;
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      if (m_list.Count > args.idxStart && args.idxStart < args.idxEnd)
      {
        val = _calcVar(args.idxStart, args.idxEnd, ref Q);
      }
      else
      {
        Q = IGSSQUALITY.ACC_NODBVALUE | IGSSQUALITY.ACCEPTED;
        val = 0;
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private double _calcVar(int idxStart, int idxEnd, ref IGSSQUALITY q)
    {
      // Two passes: first the mean of the non-NaN samples, then the mean squared deviation divided
      // by the count, which is the population variance. For example, 2 and 4 give a mean of 3,
      // squared deviations 1 + 1, and 2 / 2 = 1. Quality is gathered only in the second pass; if
      // every sample is NaN the result is NaN.
      double val;
      double avgval = 0;
      int valCount = 0;
      for (int i = idxStart; i < idxEnd; i++)
      {
        if (m_list[i].val.IsNaN() == false)
        {
          avgval += m_list[i].val;
          valCount++;
        }
      }
      if (valCount > 0)
      {
        avgval = avgval / valCount;
        val = 0;
        for (int i = idxStart; i < idxEnd; i++)
        {
          if (m_list[i].val.IsNaN() == false)
          {
            double newVal = m_list[i].val - avgval;
            val += newVal * newVal;
            Utilities.accumulateQuality(ref q, m_list[i].quality);
          }
        }
        return val / valCount;
      }
      else
      {
        return double.NaN;
      }
    }

    // ----------------------------------------------------------
    private void calcMinMaxDev(CALCARG args)
    {
      // Spread of the interval. The variable named minval collects the largest sample and maxval
      // the smallest, so minval - maxval is the maximum minus the minimum; for example, 3, 9, 5
      // gives 6. The sample before the interval is included whenever idxStart >= 1. No usable
      // sample gives NaN, and an empty list gives 0.
      double val;
      IGSSQUALITY Q;
      if (m_list.Count > 0)
      {
        double minval = double.MinValue;
        double maxval = double.MaxValue;
        int thisStart = (args.idxStart >= 1 ? args.idxStart - 1 : args.idxStart);
        Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
        for (int i = thisStart; i < args.idxEnd; i++)
        {
          if (m_list[i].val.IsNaN() == false)
          {
            minval = Math.Max(minval, (double)m_list[i].val);
            maxval = Math.Min(maxval, (double)m_list[i].val);
            Utilities.accumulateQuality(ref Q, m_list[i].quality);
          }
        }
        if ((minval != double.MinValue) && (maxval != double.MaxValue))
        {
          val = minval - maxval;
        }
        else
        {
          val = double.NaN;
        }
      }
      else
      {
        val = 0.0;
        Q = IGSSQUALITY.ACC_NODBVALUE | IGSSQUALITY.ACCEPTED;
      }

      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcFirst(CALCARG args)
    {
      // Value in effect at the interval start: the sample exactly at curStartTime, or else the one
      // before it. If the list starts after curStartTime, nothing is known yet and NaN with NEW
      // quality is reported.
      double val;
      IGSSQUALITY Q;

      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if (((args.idxStart >= 1) || (m_list[args.idxStart].time == args.curStartTime)))
        {
          int thisIdx;
          if (m_list[args.idxStart].time > args.curStartTime)
          {
            thisIdx = args.idxStart - 1;
          }
          else
          {
            thisIdx = args.idxStart;
          }
          val = m_list[thisIdx].val;
          Q = m_list[thisIdx].quality;
        }
        else
        {
          val = double.NaN;
          Q = IGSSQUALITY.NEW;
        }
      }
      else
      {
        val = getLastKnownValue(args, out Q);
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcFirstT(CALCARG args)
    {
      // Formatted time of the sample that calcFirst would pick, clamped to no earlier than the
      // interval start. With nothing known at the start, the interval start itself is reported
      // with NaN.
      double val;
      IGSSQUALITY Q;
      IGSSTIME time;

      if (m_list.Count > args.idxStart)
      {
        if (((args.idxStart >= 1) || (m_list[args.idxStart].time == args.curStartTime)))
        {
          int thisIdx;
          if (m_list[args.idxStart].time > args.curStartTime)
          {
            thisIdx = args.idxStart - 1;
          }
          else
          {
            thisIdx = args.idxStart;
          }
          val = m_list[thisIdx].val;
          Q = m_list[thisIdx].quality;
          time = m_list[thisIdx].time;
        }
        else
        {
          val = double.NaN;
          Q = IGSSQUALITY.NEW;
          time = args.curStartTime;
        }
      }
      else
      {
        val = double.NaN;
        Q = IGSSQUALITY.NEW;
        time = args.curStartTime;
      }

      // protect against time is less than curr start time. this caused by m_list.idx == 0
      if (time < args.curStartTime)
      {
        time = args.curStartTime;
      }

      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, Utilities.fmtDate(time, m_source, args.utc), Q));
      }
    }

    // ----------------------------------------------------------
    private double _calcIntegral(CALCARG args, ref IGSSQUALITY q)
    {
      // Sample-and-hold integral in value times milliseconds. Each non-NaN value is held until the
      // next non-NaN sample, and the last one until curEndTime. Example: 5 held from 09:50 and 8
      // at 10:30 over 10:00 to 11:00 give 5 × 1,800,000 + 8 × 1,800,000 = 23,400,000. Callers
      // first make sure there is a sample before the interval or one at curStartTime, so thisStart
      // is never -1.
      int thisStart;
      if (m_list[args.idxStart].time > args.curStartTime)
      {
        thisStart = args.idxStart - 1;
      }
      else
      {
        thisStart = args.idxStart;
      }

      double val = 0;
      DateTime lastTime = args.curStartTime;
      double lastVal = m_list[thisStart].val;
      // Quality restarts from the sample held at the interval start, replacing the value the
      // caller passed in.
      q = m_list[thisStart].quality;

      for (int idx = thisStart + 1; idx < args.idxEnd; idx++)
      {
        // NaN samples are skipped, so the previous value stays held across them.
        if (m_list[idx].val.IsNaN() == false)
        {
          TimeSpan per = m_list[idx].time.Subtract(lastTime);
          val += lastVal * per.TotalMilliseconds;
          lastTime = m_list[idx].time;
          lastVal = m_list[idx].val;
          Utilities.accumulateQuality(ref q, m_list[idx].quality);
        }
      }

      {
        // Closes the last held segment at the interval end.
        TimeSpan per = args.curEndTime.Subtract(lastTime);
        val += lastVal * per.TotalMilliseconds;
      }

      return val;
    }

    // ----------------------------------------------------------
    private void calcWgtAvg(CALCARG args)
    {
      // Time-weighted average: the integral divided by the interval length in milliseconds. The
      // _calcIntegral example gives 23,400,000 / 3,600,000 = 6.5.
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      double val;
      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if ((args.idxStart >= 1) || (m_list[args.idxStart].time == args.curStartTime))
        {
          val = _calcIntegral(args, ref Q);
          TimeSpan per = args.curEndTime.Subtract(args.curStartTime);
          val = val / per.TotalMilliseconds;
        }
        else
        {
          val = double.NaN;
          Q = IGSSQUALITY.NEW;
        }
      }
      else
      {
        val = getLastKnownValue(args, out Q);
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcIntegral(CALCARG args)
    {
      // Returns the _calcIntegral result. NaN with NEW quality is reported when the value at the
      // interval start is unknown.
      IGSSQUALITY Q = IGSSQUALITY.IGSSQ_BAD | IGSSQUALITY.IGSSQ_GROUPED;
      double val;
      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if ((args.idxStart >= 1) || (m_list[args.idxStart].time == args.curStartTime))
        {
          val = _calcIntegral(args, ref Q);
        }
        else
        {
          val = double.NaN;
          Q = IGSSQUALITY.NEW;
        }
      }
      else
      {
        // An empty interval assumes the last known value held for the whole interval, giving value
        // times interval length in milliseconds.
        val = getLastKnownValue(args, out Q);
        TimeSpan per = args.curEndTime.Subtract(args.curStartTime);
        val = val * per.TotalMilliseconds;
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcPrevVal(CALCARG args)
    {
      // Value of the last sample before the interval's first one. It is NaN with NEW quality when
      // the interval begins at record 0.
      double val;
      IGSSQUALITY Q;
      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if (args.idxStart >= 1)
        {
          val = m_list[args.idxStart - 1].val;
          Q = m_list[args.idxStart - 1].quality;
        }
        else
        {
          val = double.NaN;
          Q = IGSSQUALITY.NEW;
        }
      }
      else
      {
        val = getLastKnownValue(args, out Q);
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcChg(CALCARG args)
    {
      // Counts value changes between consecutive samples, starting with the pair formed by the
      // sample before the interval and its first sample. A switch between NaN and a number counts
      // as a change. For example, a predecessor of 1 followed by 1, 2, NaN, 2 gives 3. With no
      // predecessor, counting starts at the pair (0,1) and quality starts as NEW.
      int thisidx = 0;
      double val = 0;
      IGSSQUALITY Q = IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD;
      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if (args.idxStart <= 0)
        {
          thisidx = 1;
          Q = IGSSQUALITY.NEW;
        }
        // Folds in the quality of the older sample of the first compared pair.
        Utilities.accumulateQuality(ref Q, m_list[args.idxStart + thisidx - 1].quality);

        for (int i = args.idxStart + thisidx; i < args.idxEnd; i++)
        {
          if ((m_list[i].val.IsNaN() == false) && (m_list[i - 1].val.IsNaN() == false))
          {
            if (m_list[i].val != m_list[i - 1].val)
            {
              val = val + 1;
            }
          }
          else if ((m_list[i].val.IsNaN() == false) ^ (m_list[i - 1].val.IsNaN() == false))
          {
            val = val + 1;
          }
          Utilities.accumulateQuality(ref Q, m_list[i].quality);
        }
      }
      else
      {
        // An empty interval means zero changes, flagged as no database value and NEW.
        val = 0;
        Q = IGSSQUALITY.NODBVALUE | IGSSQUALITY.NEW;
      }
      if (args.filt.match(val))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcChgT(CALCARG args)
    {
      // Emits one record per change, timed at the changed sample and valued with its formatted
      // time, but only when the change count passes the filter. An interval without changes emits
      // nothing. Each record's quality merges the two samples of the changed pair.
      double val = 0;
      int thisidx = 0;
      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if (args.idxStart <= 0)
        {
          thisidx = 1;
        }

        for (int i = args.idxStart + thisidx; i < args.idxEnd; i++)
        {
          if (m_list[i].val != m_list[i - 1].val)
          {
            val = val + 1;
          }
        }

        if (val > 0)                          // the we actually got some changes
        {
          if (args.filt.match(val))
          {
            for (int i = args.idxStart + thisidx; i < args.idxEnd; i++)
            {
              if (m_list[i].val != m_list[i - 1].val)
              {
                IGSSQUALITY Q = m_list[i - 1].quality;
                Utilities.accumulateQuality(ref Q, m_list[i].quality);
                args.ds.addRecord(new RMSdataRecord(m_list[i].time, Utilities.fmtDate(m_list[i].time, m_source, args.utc), Q));
              }
            }
          }
        }
      }
    }

    // ----------------------------------------------------------
    private void calcValues(CALCARG args)
    {
      // Copies every sample in the range whose value passes the filter, keeping its own time. Used
      // for VALUES and, with the whole list as the range, for RAW.
      for (int i = args.idxStart; i < args.idxEnd; i++)
      {
        if (args.filt.match(m_list[i].val))
        {
          args.ds.addRecord(new RMSdataRecord(m_list[i].time, m_list[i].val, m_list[i].quality));
        }
      }
    }

    // ----------------------------------------------------------
    private void calcValuesT(CALCARG args)
    {
      // Same selection as calcValues, with the formatted sample time as the value.
      for (int i = args.idxStart; i < args.idxEnd; i++)
      {
        if (args.filt.match(m_list[i].val))
        {
          args.ds.addRecord(new RMSdataRecord(m_list[i].time, Utilities.fmtDate(m_list[i].time, m_source, args.utc), m_list[i].quality));
        }
      }
    }

    // ----------------------------------------------------------
    private void calcString(CALCARG args)
    {
      // For SQL_FOREIGN servers the value is written as its truncated integer followed by "<-".
      // Otherwise the element is looked up in m_conf.Felms, and for digital elements the value
      // indexes the state texts (VALUE atom) or the command texts (CMD atom). Other element types
      // or atoms add nothing, and no filter is applied.
      if (m_oan.serverType == RMSSERVERTYPE.SQL_FOREIGN)
      {
        for (int i = args.idxStart; i < args.idxEnd; i++)
        {
          args.ds.addRecord(new RMSdataRecord(m_list[i].time, ((int)m_list[i].val) + "<-", m_list[i].quality));
        }
      }
      else
      {
        // let it be DB assosiated
        Element e = m_conf.Felms[m_oan];
        if (e.type == IGSSTYPE.DIGITAL)
        {
          Digital dig = (Digital)e;
          if (m_atom == IGSS_ATOMIX.VALUE)
          {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
              args.ds.addRecord(new RMSdataRecord(m_list[i].time, dig.states[(int)m_list[i].val], m_list[i].quality));
            }
          }
          else if (m_atom == IGSS_ATOMIX.CMD)
          {
            for (int i = args.idxStart; i < args.idxEnd; i++)
            {
              args.ds.addRecord(new RMSdataRecord(m_list[i].time, dig.cmds[(int)m_list[i].val], m_list[i].quality));
            }
          }
        }
      }
    }

    // ----------------------------------------------------------
    private void calcStrAct(CALCARG args)
    {
      // Text value (sval) of the last record in the interval. Otherwise a NaN record with NEW
      // quality is added, so every interval yields exactly one record, with no filter.
      if ((m_list.Count != 0) && (args.idxEnd > 0) && (args.idxEnd <= m_list.Count))
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, m_list[args.idxEnd - 1].sval, m_list[args.idxEnd - 1].quality));
      }
      else
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, double.NaN, IGSSQUALITY.NEW));
      }
    }

    // ----------------------------------------------------------
    private void calcStrFirst(CALCARG args)
    {
      // Text counterpart of calcFirst. It emits one unfiltered record per interval and uses NaN
      // with NEW when the starting value is unknown.
      if ((m_list.Count > args.idxStart) && (args.idxStart < args.idxEnd))
      {
        if (((args.idxStart >= 1) || (m_list[args.idxStart].time == args.curStartTime)))
        {
          int thisIdx;
          if (m_list[args.idxStart].time > args.curStartTime)
          {
            thisIdx = args.idxStart - 1;
          }
          else
          {
            thisIdx = args.idxStart;
          }

          args.ds.addRecord(new RMSdataRecord(args.curStartTime, m_list[thisIdx].sval, m_list[thisIdx].quality));
        }
        else
        {
          args.ds.addRecord(new RMSdataRecord(args.curStartTime, double.NaN, IGSSQUALITY.NEW));
        }
      }
      else
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, double.NaN, IGSSQUALITY.NEW));
      }
    }

    // ----------------------------------------------------------
    private void calcStrVals(CALCARG args)
    {
      // Adds every sample's text value with its own time, unfiltered.
      for (int i = args.idxStart; i < args.idxEnd; i++)
      {
        args.ds.addRecord(new RMSdataRecord(m_list[i].time, m_list[i].sval, m_list[i].quality));
      }
    }

    // ----------------------------------------------------------
    private void calcStrValsT(CALCARG args)
    {
      // Adds every sample's formatted time with its own time, unfiltered.
      for (int i = args.idxStart; i < args.idxEnd; i++)
      {
        args.ds.addRecord(new RMSdataRecord(m_list[i].time, Utilities.fmtDate(m_list[i].time, m_source, args.utc), m_list[i].quality));
      }
    }

    // ----------------------------------------------------------
    private void calcStopTime(CALCARG args)
    {
      // With event-defined intervals, the interval end itself is the stop time.
      if (m_ivlSetByEvent == true)
      {
        args.ds.addRecord(new RMSdataRecord(args.curEndTime, Utilities.fmtDate(args.curEndTime, m_source, args.utc), IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
      }
      else
      {
        // Otherwise a two-state scan: a period is active while values pass the filter, and each
        // sample that breaks an active period adds its time as a stop time. Example with a filter
        // of values above 0: 1, 3, 0, 2, 0 give stops at the two zeros.
        bool foundStart = false;
        if (m_list.Count > args.idxStart && args.idxStart < args.idxEnd)
        {
          // The active state on entry comes from the sample at curStartTime, or else the one
          // before it. At record 0 the state starts inactive.
          if (args.idxStart > 0)
          {
            int thisidx;
            if (m_list[args.idxStart].time == args.curStartTime)
            {
              thisidx = args.idxStart;
            }
            else
            {
              thisidx = args.idxStart - 1;
            }
            if (args.filt.match(m_list[thisidx].val))
            {
              foundStart = true;
            }
          }
          for (int i = args.idxStart; i < args.idxEnd; i++)
          {
            if (foundStart == true)
            {
              if (args.filt.match(m_list[i].val) == false)
              {
                args.ds.addRecord(new RMSdataRecord(m_list[i].time, Utilities.fmtDate(m_list[i].time, m_source, args.utc), m_list[i].quality));
                foundStart = false;
              }
            }
            else
            {
              if (args.filt.match(m_list[i].val))
              {
                foundStart = true;
              }
            }
          }
        }
      }
    }

    // ----------------------------------------------------------
    private void calcStartTime(CALCARG args)
    {
      // Event-defined intervals report their own start.
      if (m_ivlSetByEvent == true)
      {
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, Utilities.fmtDate(args.curStartTime, m_source, args.utc), IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
      }
      else
      {
        // Mirror of calcStopTime, reporting the time of each sample that begins an active period.
        // A period already active on entry is reported at curStartTime, but only when the sample
        // at idxStart predates curStartTime or the output set is still empty.
        bool foundStart = false;
        if (m_list.Count > args.idxStart && args.idxStart < args.idxEnd)
        {
          if (args.idxStart > 0)
          {
            int thisidx;
            if (m_list[args.idxStart].time == args.curStartTime)
            {
              thisidx = args.idxStart;
            }
            else
            {
              thisidx = args.idxStart - 1;
            }
            if (args.filt.match(m_list[thisidx].val))
            {
              if ((m_list[args.idxStart].time < args.curStartTime) || (args.ds.m_list.Count == 0))
              {
                args.ds.addRecord(new RMSdataRecord(args.curStartTime, Utilities.fmtDate(args.curStartTime, m_source, args.utc), m_list[thisidx].quality));
              }
              foundStart = true;
            }
          }
          for (int i = args.idxStart; i < args.idxEnd; i++)
          {
            if (foundStart == false)
            {
              if (args.filt.match(m_list[i].val))
              {
                args.ds.addRecord(new RMSdataRecord(m_list[i].time, Utilities.fmtDate(m_list[i].time, m_source, args.utc), m_list[i].quality));
                foundStart = true;
              }
            }
            else
            {
              if (args.filt.match(m_list[i].val) == false)
              {
                foundStart = false;
              }
            }
          }
        }
      }
    }


    // ----------------------------------------------------------
    private void calcDurPer(CALCARG args)
    {
      // Gets the durations in milliseconds of the periods in which values pass the filter. It runs
      // calcStartTime, calcStopTime and calcFirst into temporary sets by swapping args.ds, then
      // restores it. The interval loop keeps appending to whatever args.ds holds, so the restore
      // must stay.
      RMSdataSet ds = args.ds;
      RMSdataSet dsStart = new RMSdataSet(ds.m_source, m_dbg);
      RMSdataSet dsEnd = new RMSdataSet(ds.m_source, m_dbg);
      RMSdataSet dsFirst = new RMSdataSet(ds.m_source, m_dbg);

      if (m_list.Count != 0 )
      {
        // find start and stop event of all periods
        args.ds = dsStart;
        this.calcStartTime(args);
        args.ds = dsEnd;
        this.calcStopTime(args);

        // dertmine initial state of the tag at begnning of the period
        args.ds = dsFirst;
        this.calcFirst(args);

        // restore work dataset
        args.ds = ds;

        // we should now have list of start and end time sto calculate on
        int idxStart = 0;
        int idxEnd = 0;

        // Starts and stops are paired in order. If the first stop comes before the first start, a
        // period was active on entry and runs from curStartTime; a start left without a stop runs
        // to curEndTime. Example: 10:00 to 11:00 with a start at 10:10 and a stop at 10:40 gives
        // 1,800,000 ms.
        if ((dsStart.m_list.Count > 0) && (dsEnd.m_list.Count > 0))
        {
          if (dsStart.m_list[0].time > dsEnd.m_list[0].time)
          {
            args.ds.addRecord(new RMSdataRecord(args.curStartTime, ((DateTime)dsEnd.m_list[0].time).Subtract(args.curStartTime).TotalMilliseconds, IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
            idxEnd++;
          }
          while ((idxStart < dsStart.m_list.Count) && (idxEnd < dsEnd.m_list.Count))
          {
            args.ds.addRecord(new RMSdataRecord(dsStart.m_list[idxStart].time, ((DateTime)dsEnd.m_list[idxEnd].time).Subtract((DateTime)dsStart.m_list[idxStart].time).TotalMilliseconds, IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
            idxEnd++;
            idxStart++;
          }
          if (idxStart < dsStart.m_list.Count)
          {
            // the filter predicate did not match at end
            args.ds.addRecord(new RMSdataRecord(dsStart.m_list[idxStart].time, args.curEndTime.Subtract((DateTime)dsStart.m_list[idxStart].time).TotalMilliseconds, IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
          }
        }
        else if (dsStart.m_list.Count > 0)
        {
          // Only starts: one period from the first start to the interval end.
          args.ds.addRecord(new RMSdataRecord(dsStart.m_list[0].time, args.curEndTime.Subtract((DateTime)dsStart.m_list[0].time).TotalMilliseconds, IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
        }
        else if (dsEnd.m_list.Count > 0)
        {
          // Only a stop: active from the interval start to that stop.
          args.ds.addRecord(new RMSdataRecord(args.curStartTime, ((DateTime)dsEnd.m_list[0].time).Subtract(args.curStartTime).TotalMilliseconds, IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
        }
        else if (dsFirst.m_list.Count > 0)
        {
          // No transitions, but calcFirst added a record, so the value at the start passed the
          // filter: active for the whole interval.
          args.ds.addRecord(new RMSdataRecord(args.curStartTime, args.curEndTime.Subtract(args.curStartTime).TotalMilliseconds, IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
        }
        else
        {
          // Never active: a single zero duration.
          args.ds.addRecord(new RMSdataRecord(args.curStartTime, 0, IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
        }

      }
    }

    // ----------------------------------------------------------
    private void calcDurSum(CALCARG args)
    {
      // Total active time of the interval: the calcDurPer durations summed, for example 600,000 +
      // 1,200,000 = 1,800,000 ms, with their qualities merged. An empty list adds no record.
      RMSdataSet ds = args.ds;
      RMSdataSet dsTemp = new RMSdataSet(ds.m_source, m_dbg);
      double val = 0;
      IGSSQUALITY Q = IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD;

      if (m_list.Count != 0)
      {
        args.ds = dsTemp;
        this.calcDurPer(args);
        args.ds = ds;
        for (int i = 0; i < dsTemp.m_list.Count; i++)
        {
          val = val + dsTemp.m_list[i].val;
          Utilities.accumulateQuality(ref Q, dsTemp.m_list[i].quality);
        }
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, val, Q));
      }
    }

    // ----------------------------------------------------------
    private void calcValStart(CALCARG args)
    {
      // Event-defined intervals report the record at idxStart, clamped to no lower than 0.
      if (m_ivlSetByEvent == true)
      {
        int thidx = Math.Max(args.idxStart, 0);
        args.ds.addRecord(new RMSdataRecord(m_list[thidx].time, m_list[thidx].val, m_list[thidx].quality));
      }
      else
      {
        // Like calcStartTime, but each record carries the value of the sample that starts an
        // active period. A period active on entry is stamped at curStartTime with the value held
        // then.
        bool foundStart = false;
        if (m_list.Count > args.idxStart && args.idxStart < args.idxEnd)
        {
          if (args.idxStart > 0)
          {
            int thidx;
            if (m_list[args.idxStart].time == args.curStartTime)
            {
              thidx = args.idxStart;
            }
            else
            {
              thidx = args.idxStart - 1;
            }
            if (args.filt.match(m_list[thidx].val))
            {
              if ((m_list[args.idxStart].time < args.curStartTime) || (args.ds.m_list.Count == 0))
              {
                args.ds.addRecord(new RMSdataRecord(args.curStartTime, m_list[thidx].val, m_list[thidx].quality));
              }
              foundStart = true;
            }
          }
          for (int i = args.idxStart; i < args.idxEnd; i++)
          {
            if (foundStart == false)
            {
              if (args.filt.match(m_list[i].val))
              {
                args.ds.addRecord(new RMSdataRecord(m_list[i].time, m_list[i].val, m_list[i].quality));
                foundStart = true;
              }
            }
            else
            {
              if (args.filt.match(m_list[i].val) == false)
              {
                foundStart = false;
              }
            }
          }
        }
      }
    }

    // ----------------------------------------------------------
    private void calcValStop(CALCARG args)
    {
      // Event-defined intervals report the record at idxEnd, capped at the last record, which is
      // the first sample at or after the interval end when one exists.
      if (m_ivlSetByEvent == true)
      {
        int thidx = Math.Min(args.idxEnd, m_list.Count - 1);
        args.ds.addRecord(new RMSdataRecord(m_list[thidx].time, m_list[thidx].val, m_list[thidx].quality));
      }
      else
      {
        // Like calcStopTime, but each record carries the value and time of the sample that ends an
        // active period.
        bool foundStart = false;
        if (m_list.Count > args.idxStart && args.idxStart < args.idxEnd)
        {
          if (args.idxStart > 0)
          {
            int thidx;
            if (m_list[args.idxStart].time == args.curStartTime)
            {
              thidx = args.idxStart;
            }
            else
            {
              thidx = args.idxStart - 1;
            }
            if (args.filt.match(m_list[thidx].val))
            {
              foundStart = true;
            }
          }
          for (int i = args.idxStart; i < args.idxEnd; i++)
          {
            if (foundStart == true)
            {
              if (args.filt.match(m_list[i].val) == false)
              {
                args.ds.addRecord(new RMSdataRecord(m_list[i].time, m_list[i].val, m_list[i].quality));
                foundStart = false;
              }
            }
            else
            {
              if (args.filt.match(m_list[i].val))
              {
                foundStart = true;
              }
            }
          }
        }
      }
    }

    // ----------------------------------------------------------
    private void calcCountPer(CALCARG args)
    {
      // Number of active periods that start in the interval. calcValStart runs into a temporary
      // set, and its record count becomes the value; for example, two matching stretches give 2.
      RMSdataSet ds = args.ds;
      RMSdataSet dsTemp = new RMSdataSet(ds.m_source, m_dbg);

      if (m_list.Count != 0)
      {
        args.ds = dsTemp;
        this.calcValStart(args);
        args.ds = ds;
        args.ds.addRecord(new RMSdataRecord(args.curStartTime, dsTemp.m_list.Count, IGSSQUALITY.ACC_GROUPED | IGSSQUALITY.IGSSQ_BAD));
      }
    }

    // ----------------------------------------------------------
    private double getLastKnownValue(CALCARG args, out IGSSQUALITY q)
    {
      // Finds the value in effect for an interval with no samples of its own. If the sample at
      // idxStart lies at or after the interval end, its predecessor is used, or NaN with NEW at
      // record 0. If it lies before the end it is used itself, and if idxStart is past the list
      // the last sample is used. An empty list gives NaN with NEW quality.
      double val;
      if (m_list.Count > 0)
      {
        if (args.idxStart < m_list.Count)
        {
          if (m_list[args.idxStart].time >= args.curEndTime)
          {
            if (args.idxStart > 0)
            {
              val = m_list[args.idxStart - 1].val;
              q = m_list[args.idxStart - 1].quality;
            }
            else
            {
              val = double.NaN;
              q = IGSSQUALITY.NEW; 
            }
          }
          else
          {
            val = m_list[args.idxStart].val;
            q = m_list[args.idxStart].quality;
          }
        }
        else
        {
          val = m_list[m_list.Count - 1].val;
          q = m_list[m_list.Count - 1].quality;
        }
      }
      else
      {
        val = double.NaN;
        q = IGSSQUALITY.NEW; 
      }
      return val;
    }

    // ----------------------------------------------------------
    private class CALCARG
    {
      // define singel exeution key arguments
      public int idxStart;
      /// <summary>
      /// idxEnd is exclusive, and -1 marks an interval with no samples. Handlers append their
      /// results to ds, which calcDurPer, calcDurSum and calcCountPer swap for a while.
      /// </summary>
      public int idxEnd;
      /// <summary>
      /// Bounds of the current interval. Most handlers stamp their results with curStartTime.
      /// </summary>
      public DateTime curStartTime;
      public DateTime curEndTime;
      public RMSdataSet ds;
      public bool utc;
      /// <summary>
      /// Applied to each aggregated result, or to single samples in the value-listing and period
      /// handlers.
      /// </summary>
      public Filter filt;
      /// <summary>
      /// True for RAW: the whole list is one range, and calcMin and calcMax add no preceding
      /// sample.
      /// </summary>
      public bool raw;
    }

    // ----------------------------------------------------------
    private delegate void calc(CALCARG args);
    #endregion
  }
}
