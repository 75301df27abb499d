/*
 * Holds the logged values of one hour and lets the cache replay them. loadLog queries the hour's
 * log and splits each record into value events, one per atom for analog elements, or into status
 * records when the record has a zero time. It then sorts the events by time and type and links
 * every value event to the value it replaced through previous. m_nextRecord counts how many events
 * are applied to a caller's accumulator; accumulate moves it to a target time, nextValue moves it
 * one timestamp group at a time, and going back restores previous values.
 */
using System;
using System.Collections.Generic;
using IGSS;

namespace Analyzer {
  /* Structure describing one log event. */
  public class eventRecord : IComparable<eventRecord> {
    /// <summary>
    /// The numeric order also breaks ties in CompareTo, so at equal times values come before
    /// strings and strings before alarms.
    /// </summary>
    public enum RECORDTYPE : byte { DBL = 1, STR = 2, ALM = 3 };

    protected RECORDTYPE m_type;

    protected eventRecord(RECORDTYPE type) {
      previous = null;
      m_type = type;
    }

    /// <summary>
    /// Sorts by event time, then by type; records equal in both compare as equal, and List.Sort may
    /// then put them in any order.
    /// </summary>
    public int CompareTo(eventRecord other) {
      int ret = ((DateTime)eventTime).CompareTo((DateTime)other.eventTime);
      if (ret == 0) {
        ret = m_type.CompareTo(other.m_type);
      }
      return ret;
    }

    public RECORDTYPE type { get { return m_type; } }
    /// <summary>
    /// Derived records must override key and eventTime; the base versions throw, so Sort and the
    /// accumulator work only with derived records.
    /// </summary>
    public virtual Int64 key { get { throw new NotImplementedException("Must be implemented in derived classes"); } }
    public virtual IGSSTIME eventTime { get { throw new NotImplementedException("Must be implemented in derived classes"); } }

    /// <summary>
    /// The value this record replaced for the same key, set by buildPrevValList; stepping back
    /// restores it. Null for a key's first value.
    /// </summary>
    public eventRecord previous;
  }
  public class dblValEvent : eventRecord {
    Apmsgw.ANALYZE_ATOMVAL_DBL m_data;
    public dblValEvent(IGSSOBJOAN oan, IGSS_ATOMIX at, IGSSQUALITY quality, IGSSTIME time, IGSSUSER user, IGSSANAVAL val) 
      : base(RECORDTYPE.DBL) {
      m_data = new Apmsgw.ANALYZE_ATOMVAL_DBL();
      m_data.oan = oan;
      m_data.at = at;
      m_data.quality = quality;
      m_data.time = time;
      m_data.user = user;
      m_data.val = val;
    }
    public Apmsgw.ANALYZE_ATOMVAL_DBL data { get { return m_data; } }
    public override Int64 key {
      get {
        // Object number in the high 32 bits and atom index added in the low bits, the same layout
        // as packKey, so events find their status records. Example: oan 5 and atom 2 give 5 * 2^32
        // + 2 = 21474836482.
        Int64 key = (Int64)(Int32)m_data.oan << 32;
        key += (Int32)m_data.at;
        return key;
      }
    }

    public override IGSSTIME eventTime { get { return m_data.time; } }
  }

  public class strValEvent : eventRecord {
    Apmsgw.ANALYZE_ATOMVAL_STR m_data;
    public strValEvent(IGSSOBJOAN oan, IGSSQUALITY quality, IGSSTIME time, IGSSUSER user, string val) 
      : base(RECORDTYPE.STR) {
      m_data = new Apmsgw.ANALYZE_ATOMVAL_STR();
      m_data.oan = oan;
      m_data.quality = quality;
      m_data.time = time;
      m_data.user = user;
      m_data.val = val;
    }
    public Apmsgw.ANALYZE_ATOMVAL_STR data { get { return m_data; } }

    public override Int64 key {
      get {
        // Same layout with atom index 0, matching the key loadLog gives string status records.
        Int64 key = (Int64)(Int32)m_data.oan << 32;
        return key;
      }
    }

    public override IGSSTIME eventTime { get { return m_data.time; } }
  }

  public class alarmEvent : eventRecord {
    public enum ALMEVENTTYPE { BEGIN, ACK, END };
    IGSSTIME m_eventTime;
    byte[] m_data;
    IGSSOBJOAN m_oan;
    IGSSALMNO m_alno;
    ALMEVENTTYPE m_altype;

    public alarmEvent(IGSSTIME eventTime, byte[]  data, IGSSOBJOAN oan, IGSSALMNO alno, ALMEVENTTYPE type)
      : base(RECORDTYPE.ALM) {
      m_data = data;
      m_oan = oan;
      m_alno = alno;
      m_altype = type;
      m_eventTime = eventTime;
    }

    public byte[] data { get { return m_data; } }
    /// <summary>
    /// All alarms share key -1; buildPrevValList skips them and sendAccumlated ignores them.
    /// </summary>
    public override Int64 key { get { return -1; } }
    public override IGSSTIME eventTime { get { return m_eventTime; } }


  }

  public class eventHourList {

    /// <summary>
    /// Timestamped events, in CompareTo order after loadLog queries the hour; alarm events added
    /// later are appended.
    /// </summary>
    List<eventRecord> m_events;
    /// <summary>
    /// Records with a zero time, keyed like eventRecord.key; accumulate adds them for keys the
    /// accumulator lacks.
    /// </summary>
    Dictionary<Int64, eventRecord> m_statusVals;

    DateTime m_myStartTime;
    DateTime m_myEndTime;
    /// <summary>
    /// Count of events applied to the accumulator at the current position; -1 means unpositioned
    /// and is treated as 0.
    /// </summary>
    int m_nextRecord;
    /// <summary>
    /// How far the log is loaded; loadLog queries only while this is before m_myEndTime.
    /// </summary>
    DateTime m_latestLogRec;

    Config m_conf;
    dbglog m_dbg;

    public eventHourList(DateTime keyTime, Config conf , dbglog dbg) {
      m_events = new List<eventRecord>();
      m_statusVals = new Dictionary<Int64, eventRecord>();
      m_myStartTime=keyTime;
      m_myEndTime=m_myStartTime.AddHours(1);
      m_latestLogRec=m_myStartTime;
      m_conf = conf;
      m_dbg = dbg;
      m_nextRecord = -1;
    }

    public void commit() {
    }

    public enum RC_NEXTVALUE {NOTFOUND=0,FOUND_DONE,FOUND_GETPREVSTAMP}

    public int recordCount() {
      return m_events.Count + m_statusVals.Count;
    }

    public void removeAllAlmEvents() {
      // Walks backwards so RemoveAt never shifts entries still to be visited.
      for(int i=m_events.Count-1;i>=0;i--) {
        if(m_events[i].type == eventRecord.RECORDTYPE.ALM) {
          m_events.RemoveAt(i);
        }
      }
    }

    public void removeAllAtomEvents() {
      // Same backward walk; alarm events survive, so a log reload keeps them.
      for(int i=m_events.Count-1;i>=0;i--) {
        if(m_events[i].type == eventRecord.RECORDTYPE.DBL
          || m_events[i].type == eventRecord.RECORDTYPE.STR) {
          m_events.RemoveAt(i);
        }
      }
   }

    public void addAlarmEvent(IGSSTIME time,byte[] alrec,IGSSOBJOAN oan,IGSSALMNO alno,alarmEvent.ALMEVENTTYPE type) {
      alarmEvent ae = new alarmEvent(time,alrec,oan,alno,type);
      m_events.Add(ae);
    }

    /// <summary>
    /// Returns true when the hour is already loaded or the query completes, false when anything
    /// throws. A failed hour reports FAILED and rewinds m_latestLogRec, so the next call queries
    /// the whole hour again; on success the links to earlier values are rebuilt even if no query
    /// ran.
    /// </summary>
    public bool loadLog(Dictionary<long,accRecord> prevAcc,EventCache.progressCallback pgrsCallback) {
      bool rc = false;
      int progressCount = 0;
      try {
        if(m_latestLogRec < m_myEndTime) {
          removeAllAtomEvents();
          m_statusVals.Clear();
          
          using(CGetLogData ld = m_conf.getLogDataSource()) {
            ld.addRequest(IGSSOBJOAN.GetEmpty(),0,CGetLogData.REQUIRE.ALLLOGVALS);
            ld.setInterval((IGSSTIME)m_myStartTime,(IGSSTIME)m_myEndTime);

            ld.queryData();

            LOGVAL_VALS logRec;

            eventRecord evRec;

            while((logRec=ld.getCurLogRec()) != null) {
              Element elm = m_conf.Felms[logRec.oan];
              // Records of objects with no configured element are dropped, and m_latestLogRec is
              // not advanced for them.
              if(elm == null) {
                continue;
              }
              if(elm.type == IGSSTYPE.IGSS_STR32) {
                evRec = new strValEvent(logRec.oan,logRec.iqQuality,logRec.time,logRec.iuUser,logRec.strVal);
                if(IGSSTIME.isZeroIGSSTime(logRec.time)) {
                  // Dictionary.Add throws on a second zero-time record for the same key, which
                  // fails the whole hour through the catch below.
                  m_statusVals.Add(packKey(logRec.oan,0),evRec);
                } else {
                  m_events.Add(evRec);
                }
              } else {
                // At most 10 values per record. Huge analog elements spread their values over atom
                // indexes 0 up to len-1; other elements give every value the record's own atom
                // index.
                for(int i=0;i< Math.Min(logRec.len,10);i++) {
                  IGSS_ATOMIX at;
                  if(elm.type == IGSSTYPE.IGSS_HUGEANA) {
                    at = (IGSS_ATOMIX)i;
                  } else {
                    at = logRec.at;
                  }
                  evRec = new dblValEvent(logRec.oan,at,logRec.iqQuality,logRec.time,logRec.iuUser,logRec.vals[i]);
                  if(IGSSTIME.isZeroIGSSTime(logRec.time)) {
                    m_statusVals.Add(packKey(logRec.oan,at),evRec);
                  } else {
                    m_events.Add(evRec);
                  }
                }
              }
              m_latestLogRec = (DateTime)logRec.time;
              // The post-increment makes this fire on the 1st, 1001st, 2001st record and so on.
              if(progressCount++ % 1000 == 0) {
                pgrsCallback(EventCache.PROGRESSTYPE.LOGSTEP,m_latestLogRec,DateTime.MinValue);
              }
            }
            m_events.Sort();
            IGSSTIME now = IGSSTIME.ltime();
            // Capped at the current time, so an hour reaching into the present stays incomplete
            // and is queried again on a later load pass.
            if(m_myEndTime > (DateTime)now) {
              m_latestLogRec = (DateTime)now;
            } else {
              m_latestLogRec = m_myEndTime;
            }
            pgrsCallback(EventCache.PROGRESSTYPE.LOGSTEP,m_latestLogRec,DateTime.MinValue);

            rc = true;
          }
        } else {
          rc = true;
        }

        buildPrevValList(prevAcc);

        pgrsCallback(EventCache.PROGRESSTYPE.LOGHOUR,m_latestLogRec,DateTime.MinValue);

        m_dbg.logEvent(SEVERITY.Notice,1,"Hour {0} loaded statusrecs {1} logrecs {2}",
                        m_myStartTime,m_statusVals.Count,m_events.Count);

      } catch(Exception ex) {
        m_dbg.logException(0,ex,"LoadLog failed for hour {0}",m_myStartTime);
        m_latestLogRec = m_myStartTime;
        pgrsCallback(EventCache.PROGRESSTYPE.FAILED,m_latestLogRec,DateTime.MinValue);
      }

      return rc;
    }

    /// <summary>
    /// Status records are added first, only for missing keys. Forward applies events up to and
    /// including toTime; backward restores the previous values of events later than toTime. Returns
    /// true when it stopped at an event past the bound and false when it ran out of events.
    /// </summary>
    public bool accumulate(DateTime toTime,Dictionary<Int64,accRecord> accumulator,bool forward) {
      accRecord accVal;
      foreach(eventRecord statRecord in m_statusVals.Values) {
        if(!accumulator.TryGetValue(statRecord.key,out accVal)) {
          accVal = new accRecord(statRecord);
          accumulator.Add(statRecord.key,accVal);
        }
      }

      bool timeExceeded = false;
      if(forward) {
        if(m_nextRecord < 0) {
          m_nextRecord = 0;
        }
        while(m_nextRecord < m_events.Count && !timeExceeded) {
          eventRecord evRecord = m_events[m_nextRecord];
          timeExceeded = (DateTime)evRecord.eventTime > toTime;
          if(!timeExceeded) {
            if(accumulator.TryGetValue(evRecord.key,out accVal)) {
              accVal.accVal = evRecord;
            } else {
              // A key without a status record in this hour starts with its first value.
              accumulator.Add(evRecord.key,new accRecord(evRecord));
            }
          } else {
            // Cancels the increment below, leaving the cursor on the first event after toTime.
            m_nextRecord--;
          }
          m_nextRecord++;
        }
      } else {
        // Moves to the last applied event. Example with events at 10:05, 10:20 and 10:40, cursor 3
        // and toTime 10:25: 10:40 is undone, the loop stops at 10:20, and the cursor ends at 2.
        m_nextRecord--;
        while(m_nextRecord >= 0 && !timeExceeded) {
          eventRecord evRecord = m_events[m_nextRecord];
          timeExceeded = (DateTime)evRecord.eventTime <= toTime;
          if(!timeExceeded) {
            if(accumulator.TryGetValue(evRecord.key,out accVal)) {
              // Going back restores the value before the event; keys missing from the accumulator
              // are skipped, and a first value (no previous) stays.
              if (evRecord.previous != null) {
                accVal.accVal = evRecord.previous;
              }
            }
          } else {
            m_nextRecord++;
          }
          m_nextRecord--;
        }
        // Turns the index of the last kept event back into a count.
        m_nextRecord++;
      }
      return timeExceeded;
    }

    /// <summary>
    /// Moves exactly one timestamp group. recTime passes in the current time and returns the new
    /// one, or the zero time with NOTFOUND. Forward applies every event sharing the next event's
    /// time; an hour with no more events resets its cursor to -1 and returns NOTFOUND.
    /// </summary>
    public RC_NEXTVALUE nextValue(Dictionary<Int64,accRecord> accumulator,bool forward,ref IGSSTIME recTime) {
      RC_NEXTVALUE rc = RC_NEXTVALUE.NOTFOUND;
      accRecord accVal;
      eventRecord evrec = null;

      IGSSTIME useTime = recTime;
      recTime = IGSSTIME.zeroIGSSTime();

      if(m_nextRecord < 0) {
        m_nextRecord = 0;
      }

      if(forward) {
        if(m_nextRecord < m_events.Count) {
          do {
            evrec = m_events[m_nextRecord];
            recTime = evrec.eventTime;
            if(accumulator.TryGetValue(evrec.key,out accVal)) {
              accVal.accVal = evrec;
            } else {
              accVal = new accRecord(evrec);
              accumulator.Add(evrec.key,accVal);
            }
            m_nextRecord++;
          } while(m_nextRecord >= 0 && (m_nextRecord < m_events.Count && evrec.eventTime == m_events[m_nextRecord].eventTime));
          rc = RC_NEXTVALUE.FOUND_DONE;
        } else {
          m_nextRecord = -1;
          evrec = null;
        }

      } else {
        // If the last applied event is at or after the current time, its whole timestamp group is
        // undone and recTime becomes the time of the event before it, or FOUND_GETPREVSTAMP is
        // returned when none is left in this hour. Otherwise the step only moves to the last
        // applied event's time. Example: events 10:05, 10:05, 10:20, cursor 3, current 10:20:
        // 10:20 is undone, recTime is 10:05, cursor ends at 2.
        if(m_nextRecord >= 1) {
          if(m_events[m_nextRecord-1].eventTime >= useTime) {
            m_nextRecord--;
            do {
              evrec = m_events[m_nextRecord];
              if(accumulator.TryGetValue(evrec.key,out accVal)) {
                if (evrec.previous != null) {
                  accVal.accVal = evrec.previous;
                }
              } else {
                accVal = new accRecord(evrec.previous);
                accumulator.Add(evrec.key,accVal);
              }
              m_nextRecord--;
            } while(m_nextRecord >= 0 && (m_nextRecord < m_events.Count && evrec.eventTime == m_events[m_nextRecord].eventTime));
            if(m_nextRecord >= 0) {
              recTime = m_events[m_nextRecord].eventTime;
              rc = RC_NEXTVALUE.FOUND_DONE;
            } else {
              rc = RC_NEXTVALUE.FOUND_GETPREVSTAMP;
            }
            m_nextRecord++;
          } else {
            recTime = m_events[m_nextRecord-1].eventTime;
            rc = RC_NEXTVALUE.FOUND_DONE;
          }
        } else {
          m_nextRecord = -1;
          evrec = null;
        }
      }

      return rc;
    }

    /// <summary>
    /// An empty hour answers FOUND_GETPREVSTAMP, so stepOneBackward asks the next earlier cached
    /// hour.
    /// </summary>
    public RC_NEXTVALUE getLastEventTime(out IGSSTIME recTime) {
      RC_NEXTVALUE rc = RC_NEXTVALUE.FOUND_GETPREVSTAMP;
      recTime = IGSSTIME.zeroIGSSTime();
      if(m_events.Count > 0) {
        recTime = m_events[m_events.Count-1].eventTime;
        rc = RC_NEXTVALUE.FOUND_DONE;
      }
      return rc;
    }

    /// <summary>
    /// Walks the sorted events and chains each non-alarm event to the latest earlier value of its
    /// key held in prevAcc, which also carries values from hours loaded before in the same pass,
    /// then records the event as that key's latest value.
    /// </summary>
    private void buildPrevValList(Dictionary<long, accRecord> prevAcc) {
      accRecord accVal;
      for(int i=0;i<m_events.Count;i++) {
        eventRecord evrec = m_events[i];
        if(evrec.type != eventRecord.RECORDTYPE.ALM) {
          if(prevAcc.TryGetValue(evrec.key,out accVal)) {
            evrec.previous = accVal.accVal;
            accVal.accVal = evrec;
          } else {
            // The first event of a key links to its status record; without one it is the key's
            // first value and its previous stays null.
            m_statusVals.TryGetValue(evrec.key, out evrec.previous);
            accVal = new accRecord(evrec);
            prevAcc.Add(evrec.key,accVal);
          }
        }
      }
    }

    /// <summary>
    /// Same layout as eventRecord.key; string status records pass atom 0.
    /// </summary>
    private Int64 packKey(IGSSOBJOAN oan,IGSS_ATOMIX at) {
      Int64 key = (Int64)(Int32)oan << 32;
      key += (Int32)at;
      return key;
    }

  }
}
