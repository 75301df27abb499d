/*
 * Keeps an in-memory, per-hour cache of logged values for a requested interval and replays them to
 * the display. The constructor starts a background thread that loads each hour of the interval
 * into m_cachedHours, reports progress through the callback, then drops hours outside the
 * interval. updateRequestInterval restarts that load by moving m_loadedTime back to the new start.
 * The foreground calls stepTo, stepOneFwd or stepOneBack, which move each hour list's own cursor,
 * apply or undo events in the shared m_accumulator, and send only entries whose changed flag is
 * set. m_curTime holds the last displayed time, and the zero time means nothing is shown yet.
 */
using System;
using System.Collections.Generic;
using IGSS;
using System.Threading;

/*
 * The cache has three main functions:
 * 1) Load data from the database (log and alarms) to memory
 *    The cache is operated from the forground and fetch data in the background,
 *    and calls the forground routine passed on in the creation to update
 *    progress.
 * 2) Update the eventAccumulator and call the function to send the update
 *    events to set the display state.
 * 3) Go the next/previouse time stamp when user want to step forward/backward
 *    since the last record previously displayed
 */

namespace Analyzer {
  public class EventCache {
    /* Handling of events in a two dimentional hour list structure:
     * The hour lists are loaded from the database log and alarm lists, the list
     * is stored in a two-dimentional structure with one entyr pr. hour.
     */

    Dictionary<DateTime, eventHourList> m_cachedHours;

    /* Accumuler to hold the current state of data applied from
     * loaded events from the different hours in the hour list.
     * Item values in the hour lists holds the chain of previous values
     * for the item (except for alarms).
     */
    Dictionary<Int64, accRecord> m_accumulator;

    DateTime m_reqStartTime;
    DateTime m_reqEndTime;
    /// <summary>
    /// fetchThread starts a load pass whenever this is earlier than m_reqEndTime; fetchLogData
    /// moves it hour by hour, and the pass ends by setting it to m_reqEndTime.
    /// </summary>
    DateTime m_loadedTime;          // The last loaded event time
    /// <summary>
    /// The zero IGSSTIME means no position yet, so the next step starts from the requested start or
    /// end, or from the target time.
    /// </summary>
    IGSSTIME m_curTime;

    Thread m_fetchThread;         // The background database fetch thread
    /// <summary>
    /// Cleared by stop(); the fetch loops check it only between hours and between load retries, so
    /// an hour query already running finishes first.
    /// </summary>
    bool m_threadRun;           // Controll flag for the background thread.

    Config m_conf;
    dbglog m_dbg;
    progressCallback m_pgrCallback;


    /// <summary>
    /// DONE follows a whole load pass, LOGSTEP and LOGHOUR come from each hour's loadLog, and
    /// FAILED comes when an hour's load throws.
    /// </summary>
    public enum PROGRESSTYPE { DONE,LOGSTEP,LOGHOUR,ALM,FAILED };
    /// <summary>
    /// Invoked on the background fetch thread; for LOGSTEP, LOGHOUR and FAILED the end time
    /// argument is DateTime.MinValue.
    /// </summary>
    public delegate void progressCallback(PROGRESSTYPE pgrsType,DateTime curLoadTime, DateTime endTime);

    /* Constructor will immediatly start loading records since start time and
     * sets up a event accumlator.
     */
    public EventCache(DateTime reqStartTime,DateTime reqEndTime,Config conf,dbglog dbg,progressCallback pgrCallback) {
      m_cachedHours = new Dictionary<DateTime, eventHourList>();
      m_accumulator = new Dictionary<Int64, accRecord>();

      m_reqStartTime = reqStartTime;
      m_reqEndTime = reqEndTime;
      m_loadedTime = m_reqStartTime;
      m_curTime = IGSSTIME.zeroIGSSTime();

      m_conf = conf;
      m_dbg = dbg;
      m_pgrCallback = pgrCallback;

      // Set before the thread starts, since fetchThread leaves its loop as soon as it reads false.
      m_threadRun = true;
      m_fetchThread = new Thread(new ThreadStart(fetchThread));
      m_fetchThread.Start();
    }

    /// <summary>
    /// Clearing the accumulator and m_curTime makes the next step rebuild state from nothing, and
    /// moving m_loadedTime back makes fetchThread run a new load pass, which ends by dropping hours
    /// outside the new interval while keeping cached ones inside it.
    /// </summary>
    public void updateRequestInterval(DateTime reqStartTime,DateTime reqEndTime) {
      m_accumulator.Clear();
      m_curTime = IGSSTIME.zeroIGSSTime();
      m_reqStartTime = reqStartTime;
      m_reqEndTime = reqEndTime;
      m_loadedTime = m_reqStartTime;
    }

    /// <summary>
    /// Blocks until the fetch thread ends, pumping Windows Forms messages every 10 ms so the
    /// calling UI thread keeps handling messages while it waits.
    /// </summary>
    public void stop() {
      m_threadRun = false;
      while(m_fetchThread.IsAlive) {
        System.Windows.Forms.Application.DoEvents();
        Thread.Sleep(10);
      }
    }

    /// <summary>
    /// A time later than prevTime accumulates forward; an equal or earlier time accumulates
    /// backward.
    /// </summary>
    public void stepTo(DateTime time,DateTime prevTime) {
      findAndSendState(time,time > prevTime);
    }

    /// <summary>
    /// Always returns true; newTime is m_curTime after the step, which stays unchanged when the
    /// step would leave the requested interval.
    /// </summary>
    public bool stepOneFwd(out DateTime newTime) {
      stepOne(true);
      newTime = (DateTime)m_curTime;
      return true;
    }
    
    public bool stepOneBack(out DateTime newTime) {
      stepOne(false);
      newTime = (DateTime)m_curTime;
      return true;
    }

    /// <summary>
    /// Counts timestamped events plus status records over all cached hours, under the lock because
    /// the fetch thread adds and removes hours.
    /// </summary>
    public int recordCount() {
      int count = 0;
      lock(m_cachedHours) {
        foreach(eventHourList evl in m_cachedHours.Values) {
          count += evl.recordCount();
        }
      }

      return count;
    }

    /// <summary>
    /// Only the lookup is locked; the returned hour list is then used outside the lock.
    /// </summary>
    private bool tryGetHour(DateTime hour,out eventHourList hourList) {
      lock(m_cachedHours) {
        return m_cachedHours.TryGetValue(hour,out hourList);
      }
    }

    /// <summary>
    /// Starts from the hour holding the last shown time, or the target time when nothing is shown
    /// yet, and visits hour lists toward the target so each moves its cursor and updates
    /// m_accumulator, then sends what changed. Example going back from 12:10 to 10:30: hours 12:00,
    /// 11:00 and 10:00 are visited, since the loop stops below 9:30.
    /// </summary>
    private void findAndSendState(DateTime time,bool forward) {
      eventHourList hourList;
      DateTime startTime;

      if(IGSSTIME.isZeroIGSSTime(m_curTime)) {
        startTime = time;
      } else {
        startTime = (DateTime)m_curTime;
      }

      // Set start to begining of hour containing the start time:
      startTime = new DateTime(startTime.Year,startTime.Month,startTime.Day,startTime.Hour,0,0);
      // Clears only the changed flags and keeps the values, so sendAccumlated sends just what this
      // step modifies.
      resetAccumulator();

      if(forward) {
        for(DateTime curHour = startTime;curHour <= time; curHour = curHour.AddHours(1) ) {
          if (tryGetHour(curHour, out hourList)) {
            hourList.accumulate(time, m_accumulator, forward);
          }
        }
      } else {
         for (DateTime curHour = startTime; curHour >= time.AddHours(-1); curHour = curHour.AddHours(-1)) {
          if (tryGetHour(curHour, out hourList)) {
            hourList.accumulate(time,m_accumulator,forward);
          }
        }
      }

      sendAccumlated();
      m_curTime = (IGSSTIME)time;
    }

    private void resetAccumulator() {
      foreach(accRecord val in m_accumulator.Values) {
        val.clear();
      }
    }

    /// <summary>
    /// Sends changed DBL and STR values in batches no larger than the Apmsgw maxima, flushing a
    /// batch as soon as it is full and the remainders at the end; other record types are skipped. A
    /// failed send is logged and its batch dropped, not retried.
    /// </summary>
    private void sendAccumlated() {
      List<Apmsgw.ANALYZE_ATOMVAL_DBL> dblVals = new List<Apmsgw.ANALYZE_ATOMVAL_DBL>();
      List<Apmsgw.ANALYZE_ATOMVAL_STR> strVals = new List<Apmsgw.ANALYZE_ATOMVAL_STR>();

      foreach(accRecord accVal in m_accumulator.Values) {
        if(accVal.changed) {
          switch(accVal.accVal.type) {
          case eventRecord.RECORDTYPE.DBL:
            dblVals.Add(((dblValEvent)accVal.accVal).data);
            if(dblVals.Count >= Apmsgw.getMaxAnalyseDblVals()) {
              if (!Apmsgw.ap_op_analyseCtrl_dblVal(dblVals.ToArray())) {
                m_dbg.logEvent(SEVERITY.Error,0,"sendAccumlated dblVal Failed");
              }
              dblVals.Clear();
            }
            break;

          case eventRecord.RECORDTYPE.STR:
            strVals.Add(((strValEvent)accVal.accVal).data);
            if(strVals.Count >= Apmsgw.getMaxAnalyseStrVals()) {
              if (!Apmsgw.ap_op_analyseCtrl_strVal(strVals.ToArray())) {
                m_dbg.logEvent(SEVERITY.Error, 0, "sendAccumlated strVal Failed");
              }
              strVals.Clear();
            }
            break;

          default:
            break;
          }
        }
      }

      if(dblVals.Count > 0) {
        if (!Apmsgw.ap_op_analyseCtrl_dblVal(dblVals.ToArray())) {
          m_dbg.logEvent(SEVERITY.Error, 0, "sendAccumlated dblVal Failed");
        }
        dblVals.Clear();
      }

      if(strVals.Count > 0) {
        if (!Apmsgw.ap_op_analyseCtrl_strVal(strVals.ToArray())) {
          m_dbg.logEvent(SEVERITY.Error, 0, "sendAccumlated strVal Failed");
        }
        strVals.Clear();
      }
    }

    /// <summary>
    /// Moves to the next or previous event time inside the requested interval. If the step passes
    /// m_reqEndTime or m_reqStartTime, the opposite step runs from the reached time to put cursors
    /// and accumulator back, and the method returns without sending or moving m_curTime.
    /// </summary>
    private void stepOne(bool forward) {

      DateTime startTime;
      if(IGSSTIME.isZeroIGSSTime(m_curTime)) {
        startTime = forward ? m_reqStartTime : m_reqEndTime;
      } else {
        startTime = (DateTime)m_curTime;
      }

      resetAccumulator();

      IGSSTIME time;
      if(forward) {
        time = stepOneForward(startTime);
        if((DateTime)time > m_reqEndTime) {
          stepOneBackward((DateTime)time);
          return;
        }
      } else {
        time = stepOneBackward(startTime);
        if((DateTime)time < m_reqStartTime) {
          stepOneForward((DateTime)time);
          return;
        }
      }

      m_curTime = time;
      sendAccumlated();
    }

    /// <summary>
    /// Visits cached hours from the start hour down to the hour of m_reqStartTime. The first hour
    /// whose nextValue finds events undoes its latest timestamp group; if that group was the hour's
    /// first, FOUND_GETPREVSTAMP makes the following cached hours supply their last event time, an
    /// empty hour passing the request on. After FOUND_DONE the loop breaks at the next cached hour.
    /// </summary>
    private IGSSTIME stepOneBackward(DateTime start) {
      IGSSTIME outTime = m_curTime;
      eventHourList hourList;

      eventHourList.RC_NEXTVALUE rc = eventHourList.RC_NEXTVALUE.NOTFOUND;

      DateTime reqStartTimeHour = new DateTime(m_reqStartTime.Year,m_reqStartTime.Month,m_reqStartTime.Day,m_reqStartTime.Hour,0,0);

      start = new DateTime(start.Year,start.Month,start.Day,start.Hour,0,0);

      for(DateTime curHour=start;curHour>=reqStartTimeHour;curHour=curHour.AddHours(-1)) {
        if(tryGetHour(curHour,out hourList)) {
          if(rc == eventHourList.RC_NEXTVALUE.NOTFOUND) {
            rc = hourList.nextValue(m_accumulator,false,ref outTime);
          } else if(rc == eventHourList.RC_NEXTVALUE.FOUND_GETPREVSTAMP) {
            rc = hourList.getLastEventTime(out outTime);
          } else {
            break;
          }
        }
      }
      
      return outTime;
    }

    /// <summary>
    /// Applies the next timestamp group from the first cached hour, from the start hour up to
    /// m_reqEndTime, that still has unapplied events, and returns its time. If no such hour exists
    /// the result is the zero time nextValue writes on NOTFOUND, or m_curTime when no hour in range
    /// is cached.
    /// </summary>
    private IGSSTIME stepOneForward(DateTime start) {
      IGSSTIME outTime = m_curTime;

      eventHourList hourList;
      start = new DateTime(start.Year,start.Month,start.Day,start.Hour,0,0);
      for(DateTime curHour = start;curHour <m_reqEndTime; curHour = curHour.AddHours(1)) {
        if(tryGetHour(curHour,out hourList)) {
          if(hourList.nextValue(m_accumulator,true,ref outTime) == eventHourList.RC_NEXTVALUE.FOUND_DONE) {
            break;
          }
        } 
      }
      
      return outTime;
    }


    /// <summary>
    /// Polls every millisecond; a pass loads alarms, then logs, marks the interval loaded, reports
    /// DONE and drops hours outside the interval. A pass cut short because m_threadRun went false
    /// also reports DONE.
    /// </summary>
    private void fetchThread() {
      while(m_threadRun) {
        if(m_loadedTime < m_reqEndTime) {
          fetchAlmData();
          fetchLogData();
          m_loadedTime = m_reqEndTime;
          m_pgrCallback(PROGRESSTYPE.DONE,m_loadedTime,m_reqEndTime);
          removeUnusedHours();
        }
        Thread.Sleep(1);
      }

    }

    /// <summary>
    /// Keeps hours whose start lies between the hour of m_reqStartTime and the hour of
    /// m_reqEndTime, both included. Example for 10:15 to 12:40: 10:00, 11:00 and 12:00 stay, every
    /// other hour is committed and removed.
    /// </summary>
    private void removeUnusedHours() {
      // remove from state cache not requested any more
      List<DateTime> removeList = new List<DateTime>();

      DateTime reqStartTimeHour = new DateTime(m_reqStartTime.Year,m_reqStartTime.Month,m_reqStartTime.Day,m_reqStartTime.Hour,0,0);
      DateTime reqEndTimeHour = new DateTime(m_reqEndTime.Year,m_reqEndTime.Month,m_reqEndTime.Day,m_reqEndTime.Hour,0,0);

      lock(m_cachedHours) {
        foreach(DateTime time in m_cachedHours.Keys) {
          if((time < reqStartTimeHour) || (time > reqEndTimeHour)) {
            removeList.Add(time);
          }
        }

        // Keys are collected first because removing from a Dictionary while enumerating its keys
        // throws InvalidOperationException.
        foreach(DateTime time in removeList) {
          eventHourList hourList;
          if(m_cachedHours.TryGetValue(time,out hourList)) {
            hourList.commit();
            m_cachedHours.Remove(time);
          }
        }
      }
      removeList = null;
      // Forces a full collection, including objects released by finalizers, so memory held by the
      // dropped hour lists is reclaimed right away.
      GC.Collect();
      GC.WaitForPendingFinalizers();
      GC.Collect();
    }

    /// <summary>
    /// Loads hour by hour from the hour of m_reqStartTime up to m_reqEndTime, reusing cached hour
    /// lists. prevAcc carries the latest value per key across hours, so each hour's events link
    /// their previous value to hours loaded earlier in the same pass.
    /// </summary>
    private void fetchLogData() {
      DateTime curHour = new DateTime(m_reqStartTime.Year,m_reqStartTime.Month,m_reqStartTime.Day,m_reqStartTime.Hour,0,0);

      Dictionary<long, accRecord> prevAcc = new Dictionary<long, accRecord>();
      
      while((curHour < m_reqEndTime) && m_threadRun) {
        eventHourList hourList;
        m_loadedTime = curHour;

        lock(m_cachedHours) {
          if(!m_cachedHours.TryGetValue(curHour,out hourList)) {
            hourList = new eventHourList(curHour,m_conf,m_dbg);
            m_cachedHours.Add(curHour,hourList);
          }
        }
        // A failed load is retried every 2 seconds until it succeeds or the thread is told to
        // stop.
        while(!hourList.loadLog(prevAcc,m_pgrCallback) && m_threadRun) {
          Thread.Sleep(2000);
        } ;

        curHour = curHour.AddHours(1);
      }
    }

    private void fetchAlmData() {
    }

    /// <summary>
    /// Files an alarm event in the hour list containing its time, creating that hour if needed; it
    /// is appended unsorted, and loadLog's Sort orders it among the log events when that hour is
    /// next queried.
    /// </summary>
    private void addAlmEvent(byte[] alrec, IGSSOBJOAN oan,IGSSALMNO alno,DateTime time,alarmEvent.ALMEVENTTYPE type) {
      eventHourList hourList;

      DateTime hour = new DateTime(time.Year,time.Month,time.Day,time.Hour,0,0);

      
      lock(m_cachedHours) {
        if(!m_cachedHours.TryGetValue(hour,out hourList)) {
          hourList = new eventHourList(hour,m_conf,m_dbg);
          m_cachedHours.Add(hour,hourList);
        }
      }
      hourList.addAlarmEvent((IGSSTIME)time,alrec,oan,alno,type);
    }
  }
}
