/*
 * Holds the latest eventRecord for one accumulator key with a flag that construction and every
 * assignment set and clear() resets, marking what gets sent.
 */
using IGSS;

namespace Analyzer {
  public class accRecord {
    bool m_changed;
    eventRecord m_accVal;

    public accRecord(eventRecord value) {
      m_accVal = value;
      m_changed = true;
    }

    public eventRecord accVal {
      get { return m_accVal; }
      set { 
        m_accVal = value;
        m_changed = true;
      }
    }

    public bool changed { get { return m_changed;  } }

    public void clear() {
      m_changed = false;
    }
  }
}
