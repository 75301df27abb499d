/*
 * Wraps one time-stamped alarm value for sorting: either a full RMSALREC or a reduced RED_ALREC
 * holding a time, a group number and a numeric or string value. Each constructor fills only one
 * form, and CompareTo orders by whichever form is set.
 */
using System;

namespace RMS
{
	public class RMSalarmRecord : IComparable<RMSalarmRecord>
	{
		public RMSALREC alrec;
		public RED_ALREC redAlrec;
		public bool tagged;
		
		public RMSalarmRecord(RMSALREC alrec) {
			this.alrec=alrec;
			this.redAlrec=null;
		}

		public RMSalarmRecord(IGSS.IGSSTIME time, IGSS.IGSSANAVAL val) {
			this.alrec=null;
			this.redAlrec=new RED_ALREC();
			this.redAlrec.time=time;
			this.redAlrec.groupVal=0;
			this.redAlrec.val=val;
		}
		public RMSalarmRecord(IGSS.IGSSTIME time, string sval) {
			this.alrec=null;
			this.redAlrec=new RED_ALREC();
			this.redAlrec.time=time;
			this.redAlrec.groupVal=0;
			this.redAlrec.sval=sval;
			// String records carry NaN as their numeric value.
			this.redAlrec.val=(IGSS.IGSSANAVAL)double.NaN;
		}
		public RMSalarmRecord(IGSS.IGSSTIME time, int grpVal, IGSS.IGSSANAVAL val) {
			this.alrec=null;
			this.redAlrec=new RED_ALREC();
			this.redAlrec.time=time;
			this.redAlrec.groupVal=grpVal;
			this.redAlrec.val=val;
		}
		public RMSalarmRecord(IGSS.IGSSTIME time, int grpVal, string sval) {
			this.alrec=null;
			this.redAlrec=new RED_ALREC();
			this.redAlrec.time=time;
			this.redAlrec.groupVal=grpVal;
			this.redAlrec.sval=sval;
			this.redAlrec.val=(IGSS.IGSSANAVAL)double.NaN;
		}
		/// <summary>
		/// Copies only the full record, so redAlrec stays null and dr must hold a full record.
		/// </summary>
		public RMSalarmRecord(RMSalarmRecord dr, bool tag) {
			this.alrec=new RMSALREC(dr.alrec);
			this.tagged=tag;
		}

		public int CompareTo(RMSalarmRecord dr) {
			// The object cast makes this a reference null test, and dr must be the same kind of
			// record.
			if ((object)this.alrec!=null) return ((DateTime)this.alrec.beg_time).CompareTo((DateTime)dr.alrec.beg_time);
			// Records with equal times order by group, so group 1 comes before group 3.
			if (this.redAlrec.time==dr.redAlrec.time) return this.redAlrec.groupVal.CompareTo(dr.redAlrec.groupVal);
			return ((DateTime)this.redAlrec.time).CompareTo((DateTime)dr.redAlrec.time);
		}
		
		public class RED_ALREC {
			public IGSS.IGSSTIME time;
			public int groupVal;
			public IGSS.IGSSANAVAL val;
			public string sval;
		}
	}
}
