using System;


namespace IGSS
{
	/// <summary>
	/// Structures that suppoert Report Set-up
	/// </summary>


	/// <summary>
	/// Definition of the formats used for Reports. Each format may be split into sections that have full 
	/// freedom regarding the content. 
	/// </summary>
	public class ReportFormat
	{
		public REPFMTTYPE formatType;
		public string formatName;
		public int    formatID;
		public bool	  fmtDefault;
		public Guid   RMSref;
	}
	/// <summary>
	/// A report may include several sections which may include differing elements. The sections may be separated
	/// by page breaks.
	/// </summary>
	public class ReportSection
	{
		/// <summary>
		/// Ties the section to its ReportFormat through formatID; serialNo gives its place among
		/// that format's sections.
		/// </summary>
		public int   formatID;
		public int   sectionID;
		public string description;
		public bool  pageBreak;
		public int	 serialNo;
	}
	/// <summary>
	/// All elements that may be reported from the runtime system are referrenced through this structure.
	/// </summary>
	public class ReportElem
	{
		
		public int    elmID;
		public string area;
		public string ename;
		public int    tabIx;
		public DR	  reduction;
		public string description;
		public string unit="";
		public int	  decimals;
		/// <summary>
		/// Totals and reduced values are shown by default, while ideal and variance values stay off
		/// unless set.
		/// </summary>
		public bool   totalInReport=true;
		public bool	  redInReport=true;
		public bool	  idealInReport;
		public bool   varInReport;
		/// <summary>
		/// Places the element in a ReportSection by sectionID.
		/// </summary>
		public int    sectionID;
		public int	  serialNo;
	}

	/// <summary>
	/// Describes a report template that a ReportFormat can link to; ReportFormat.RMSref holds the
	/// id of the linked one.
	/// </summary>
	public class RMSreport
	{
		public Guid   id;
		public string name;
		public string ext;
		public bool   hidden;
	}
}
