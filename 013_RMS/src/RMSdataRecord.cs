/*
 * A timestamped sample with a quality, holding either a numeric or a string value depending on the
 * constructor used. Records order by time alone, through conversion to DateTime.
 */
using System;

namespace RMS
{
  public class RMSdataRecord : IComparable<RMSdataRecord>
  {
    public IGSS.IGSSTIME time;
    public IGSS.IGSSANAVAL val;
    public string sval;
    public IGSS.IGSSQUALITY quality;

    public RMSdataRecord(IGSS.IGSSTIME time,IGSS.IGSSANAVAL val,IGSS.IGSSQUALITY quality)
    {
      this.time = time;
      this.val = val;
      this.quality = quality;
    }

    public RMSdataRecord(IGSS.IGSSTIME time, string sval, IGSS.IGSSQUALITY quality)
    {
      this.time = time;
      this.sval = sval;
      this.quality = quality;
    }

    public RMSdataRecord(RMSdataRecord dr)
    {
      time = dr.time;
      val = dr.val;
      sval = dr.sval;
      quality = dr.quality;
    }
        

    /// <summary>
    /// Two records with equal times compare as 0 whatever their values.
    /// </summary>
    public int CompareTo(RMSdataRecord dr)
    {
      return ((DateTime)time).CompareTo((DateTime)dr.time);
    }
  }
}
