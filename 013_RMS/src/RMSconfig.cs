/*
 * Keeps one configuration per server id, with id 0 for the local server, and resolves element
 * lookups through them. addLocalConfig reads the configuration file name from the DEFAULT.TXT
 * profile and registers it at id 0, so loadLocalConfig needs it to have run first. addConfig
 * updates or creates an entry and then loads it. Data client failures are reported and returned as
 * false. RMSfelms indexes elements by object address and hands each lookup back to the owner,
 * which picks the server's configuration by serverID.
 */
using System;
using System.Collections.Generic;

namespace RMS
{
  public class RMSconfig
  {
    /// <summary>
    /// Keyed by server id: 0 is added by addLocalConfig and the others by addConfig.
    /// </summary>
    Dictionary<int,IGSS.Config> m_confs;
    IGSS.comCB  m_com;
    IGSS.dbglog m_dbg;
    internal RMSfelms Felms;

    public RMSconfig(IGSS.comCB com,IGSS.dbglog dbg)
    {
      m_com = com;
      m_confs = new Dictionary<int,IGSS.Config>();
      Felms = new RMSfelms(this);
      m_dbg = dbg;
    }

    public int Count
    {
      get { return m_confs.Count; }
    }

    public IGSS.Config this[int idx]
    {
      get
      {
        return m_confs[idx];
      }
    }

    /// <summary>
    /// Index 0 is local and any other index is foreign, so 3 gives IGSS_FOREIGN.
    /// </summary>
    public static RMSSERVERTYPE getServerType(int idx)
    {
      return idx == 0 ? RMSSERVERTYPE.IGSS_LOCAL : RMSSERVERTYPE.IGSS_FOREIGN;
    }

    public IGSS.Config this[RMSOBJOAN oan]
    {
      get
      {
        return m_confs[oan.serverID];
      }
    }

    public void loadLocalConfig()
    {
      // The dictionary indexer throws KeyNotFoundException if entry 0 has not been added.
      m_confs[0].load();
    }

    public bool addLocalConfig(bool load)
    {
      string name;

      try
      {
        IGSS.Config conf;

        name = IGSS.reg.myGetPrivateProfileString
                ("DEFAULT.TXT", "Config File", "", IGSS.reg.REGDEST.LOCAL_MACHINE);

        conf = new IGSS.Config(m_com);
        conf.name = name;
        // A second call throws ArgumentException from Add, which the catch below does not handle.
        m_confs.Add(0, conf);
        if (load)
        {
          conf.load();
        } 

        return true;
      }
      catch (IGSS.dataClientExeption e)
      {
        Utilities.reportConDataServerExeption(Properties.Resources.IDS_ERR_LOADLOCALCONF, e,m_dbg);
      }
      return false;
    }

    public bool addConfig(int serverID,string serverName1,string serverName2)
    {
      IGSS.Config conf = null;

      try
      {
        // An existing entry keeps its Config object and only gets new addresses, so code already
        // holding it sees the reload.
        if (m_confs.TryGetValue(serverID,out conf))
        {
          conf.updateServerAddr(serverName1, serverName2);
        }
        else
        {
          conf = new IGSS.Config(serverName1,serverName2);
          m_confs.Add(serverID,conf);
        }

        // Runs for both new and updated entries, and a failed load leaves the entry in the
        // dictionary while the method returns false.
        conf.load();

        return true;
      }
      catch (IGSS.dataClientExeption e)
      {
        // If the Config constructor threw, conf is still null from TryGetValue, so the first
        // server name goes into the message.
        string msg = string.Format(Properties.Resources.IDS_ERR_LOADCON,(conf != null?conf.getServer() : serverName1));
        Utilities.reportConDataServerExeption(msg, e,m_dbg);
      }
      return false;
    }

    public bool deleteConfig(int serverID)
    {
      return m_confs.Remove(serverID);
    }

    /// <summary>
    /// Throws KeyNotFoundException when no configuration exists for the server id.
    /// </summary>
    public IGSS.Element getElement(RMSOBJOAN obj)
    {
      return m_confs[obj.serverID].Felms[obj.oan];
    }
  }

  /// <summary>
  /// A dictionary keyed by object address whose enumeration yields only the element values, not the
  /// key/value pairs.
  /// </summary>
  internal class RMSfelms : Dictionary<RMSOBJOAN,IGSS.Element>, IEnumerable<IGSS.Element>
  {
    RMSconfig m_owner;

    internal RMSfelms(RMSconfig owner)
    {
      m_owner = owner;
    }

    /// <summary>
    /// Hides the base indexer, so the result comes from the server's configuration through the
    /// owner rather than from this dictionary's own entries.
    /// </summary>
    internal IGSS.Element this[RMSOBJOAN oan]
    {
      get
      {
        return m_owner.getElement(oan);
      }
    }

    public new IEnumerator<IGSS.Element> GetEnumerator()
    {
      return new RMSelemEnumerator(this);
    }

    /// <summary>
    /// Gives the nested enumerator the base dictionary's pair enumerator, since the public
    /// GetEnumerator here returns element enumerators instead.
    /// </summary>
    internal Dictionary<RMSOBJOAN,IGSS.Element>.Enumerator getBaseEnum()
    {
      return base.GetEnumerator();
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return new RMSelemEnumerator(this);
    }

    internal class RMSelemEnumerator : IEnumerator<IGSS.Element>
    {
      RMSfelms m_owner;
      Dictionary<RMSOBJOAN,IGSS.Element>.Enumerator m_dicEnum;

      public RMSelemEnumerator(RMSfelms owner)
      {
        m_owner = owner;
        Reset();
      }

      public IGSS.Element Current
      {
        get { return m_dicEnum.Current.Value; }
      }

      public void Dispose()
      {
        GC.SuppressFinalize(this);
      }

      object System.Collections.IEnumerator.Current
      {
        // The non-generic Current returns the element, the same as the generic Current.
        get { return m_dicEnum.Current.Value; }
      }

      public bool MoveNext()
      {
        return m_dicEnum.MoveNext();
      }

      public void Reset()
      {
        // Takes a fresh base enumerator, so enumeration restarts before the first pair. The
        // constructor calls this to initialise the enumerator.
        m_dicEnum = m_owner.getBaseEnum();
      }
    }
  }
}
