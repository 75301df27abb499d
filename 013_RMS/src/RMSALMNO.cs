using System.Linq;

namespace RMS
{
  /// <summary>
  /// Holds alarm number.
  /// </summary>
  public class RMSALMNO
  {
    private long m_val;

    public RMSALMNO(int serverID, IGSS.IGSSALMNO almno)
    {
      // Server ID fills the high 32 bits and the alarm number the low 32; the uint cast stops a
      // negative alarm number from sign-extending over the server bits. Example: server 2, alarm 5
      // gives 0x0000000200000005.
      m_val = ((long)serverID) << 32 | (uint)(int)almno;
    }


    public RMSALMNO(IGSS.IGSSALMNO almno)
    {
      // Server ID is left as 0, so this key matches one built with server 0 and the same alarm
      // number.
      m_val = (uint)(int)almno;
    }

    public static bool operator !=(RMSALMNO x, RMSALMNO y)
    {
      return !(x == y);
    }

    public static bool operator ==(RMSALMNO x, RMSALMNO y)
    {
      if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
        return ReferenceEquals(x, y);
      return x.m_val == y.m_val;
    }

    /// <summary>
    /// Create and return object with almno = 0.
    /// </summary>
    /// <returns>created object</returns>
    /// <remarks>
    /// After calling this function function isEmpty() will return true.
    /// </remarks>
    public static RMSALMNO GetEmpty()
    {
      RMSALMNO ret = new RMSALMNO((IGSS.IGSSALMNO)0);
      return ret;
    }

    public bool isEmpty()
    {
      return m_val == 0;
    }

    /// <summary>
    /// Get almno from object.
    /// </summary>
    public IGSS.IGSSALMNO almno
    {
      get
      {
        return (IGSS.IGSSALMNO)(m_val & 0x00000000FFFFFFFF);
      }
    }

    /// <summary>
    /// Get serverID from object.
    /// </summary>
    public int serverID
    {
      get
      {
        // Only bits 32 to 47 are read, so a server ID above 65535 or below zero does not come back
        // as it went in.
        return (int)((m_val & 0x0000FFFF00000000) >> 32);
      }
    }

    public override bool Equals(object o)
    {
      // Throws when o is null, because GetType is called on it.
      return typeof(RMSALMNO) == o.GetType() && (RMSALMNO)this == (RMSALMNO)o;
    }

    public override int GetHashCode()
    {
      return m_val.GetHashCode();
    }
  }
}
