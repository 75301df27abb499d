/*
 * Defines the audit-trail entry types and subtypes, turns them into localized display text, and
 * manages named, saved filters for the audit viewer. The static helpers in AuditTrailDefns decide
 * whether entries are stored and whether comments are required, ask the user for comments, and
 * write note entries. AuditTrailFilter holds one set of criteria, and AuditTrailFilterList holds
 * them in order, looked up by name. AuditTrailFilterFile owns a single list that it loads from and
 * saves to a SOAP file, edits by name, keeps at most one default in, and fills combo boxes from.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using DevComponents.DotNetBar;
using AuditTrailLib;
using AuditTrailLib.Properties;

namespace IGSS
{
	public partial class AuditTrailDefns
	{
		/// <summary>
		/// Real types run from 1 to 7, with ATT_OUTPUT through ATT_DATA numbered in order. Every
		/// other member is an alias for one of those numbers, so a switch must name only one member
		/// per value.
		/// </summary>
		public enum AUDITTRAILTYPE
		{
			ATT_UNDEFINED = 0,

			ATT_FIRST = 1,
			ATT_OUTPUT = 1,
			ATT_LIMITS,
			ATT_ACCESS,
			ATT_NOTE,
			ATT_ALARM,
			ATT_SYSTEM,
			ATT_DATA,
			ATT_LAST = 7,
			// Maintenance jobs are audited as notes on the job's object (subtypes JOB_*).
			MAINTENANCE = ATT_NOTE,
			// The names 002 and 007 use: ANY for no type, the list of types from ASYSTEM to HALARMLOG
			// (002 casts its combo index to the type), SYSTEM for the entries that 007 writes.
			ANY = ATT_UNDEFINED,
			ASYSTEM = ATT_FIRST,
			HALARMLOG = ATT_LAST,
			SYSTEM = ATT_SYSTEM,
		};

		/// <summary>
		/// Each subtype enum starts its real members at 1 and keeps 0 as undefined, which the text
		/// lookups below turn into an empty string.
		/// </summary>
		public enum AUDITTRAILSUBTYPE_OUTPUT
		{
			ATS_OUTPUT_UNDEFINED = 0,

			ATS_OUTPUT_COMMAND = 1,
			ATS_OUTPUT_SETPOINT,
			ATS_OUTPUT_TABLE,
			ATS_OUTPUT_STRING,
			ATS_OUTPUT_PROCESSVALUE,
		};
		public enum AUDITTRAILSUBTYPE_LIMITS
		{
			ATS_LIMITS_UNDEFINED = 0,

			ATS_LIMITS_HIALARM = 1,
			ATS_LIMITS_LOALARM,
			ATS_LIMITS_HILIMIT,
			ATS_LIMITS_LOLIMIT,
			ATS_LIMITS_HISCALE,
			ATS_LIMITS_LOSCALE,
		};
		public enum AUDITTRAILSUBTYPE_ACCESS
		{
			ATS_ACCESS_UNDEFINED = 0,

			ATS_ACCESS_LOGIN = 1,
			ATS_ACCESS_LOGOUT
		};
		/// <summary>
		/// Numbering: ATS_NOTE_USER is 5, and the job subtypes follow it as 6 to 9.
		/// </summary>
		public enum AUDITTRAILSUBTYPE_NOTE
		{
			ATS_NOTE_UNDEFINED = 0,

			ATS_NOTE_OBJECT = 1,
			ATS_NOTE_ALARM,
			ATS_NOTE_END,
			ATS_NOTE_ACK,
			ATS_NOTE_USER,
			AUDITTRAILSUBTYPE_JOB_ACK,
			AUDITTRAILSUBTYPE_JOB_COMPLETED,
			AUDITTRAILSUBTYPE_JOB_RESTART,
			AUDITTRAILSUBTYPE_JOB_DELETED,
		};
		// The name 006's grid uses for the user-note subtype.
		public enum AUDITTRAIL_NOTESUBTYPE
		{
			ATST_USER_NOTE = AUDITTRAILSUBTYPE_NOTE.ATS_NOTE_USER,
		};
		public enum AUDITTRAILSUBTYPE_ALARM
		{
			ATS_ALARM_UNDEFINED = 0,

			ATS_ALARM_ACKNOWLEDGE = 1,
			ATS_ALARM_INHIBIT,
			ATS_ALARM_REVOKE,
		};
		/// <summary>
		/// ATS_SYSTEM_EVENT is 7, so RESTART gets 8 and DESIGN gets 9. The members after DESIGN are
		/// aliases and add no new values.
		/// </summary>
		public enum AUDITTRAILSUBTYPE_SYSTEM
		{
			ATS_SYSTEM_UNDEFINED = 0,

			ATS_SYSTEM_START = 1,
			ATS_SYSTEM_STOP,
			ATS_SYSTEM_SWUPDATE,
			ATS_SYSTEM_KILL_APP,
			ATS_SYSTEM_LAUNCH_APP,
			ATS_SYSTEM_REPORT_FMT,
			ATS_SYSTEM_EVENT,
			// The names 007 uses
			RESTART,
			DESIGN,
			UNKNOWN = ATS_SYSTEM_UNDEFINED,
			START = ATS_SYSTEM_START,
			SHUTDOWN = ATS_SYSTEM_STOP,
			RESTART_ONLINE_UPDATE = ATS_SYSTEM_SWUPDATE,
			AUDIT_SYSTEM_EVENT_APPLICATION_KILL = ATS_SYSTEM_KILL_APP,
			AUDIT_SYSTEM_EVENT_APPLICATION_LAUNCH = ATS_SYSTEM_LAUNCH_APP,
		};
		public enum AUDITTRAILSUBTYPE_DATA
		{
			ATS_DATA_UNDEFINED = 0,

			ATS_DATA_IN_START = 1,
			ATS_DATA_IN_STOP,
			ATS_DATA_OUT_START,
			ATS_DATA_OUT_STOP,
			ATS_DATA_PRINT_START,
			ATS_DATA_PRINT_STOP,
			ATS_DATA_SCAN_START,
			ATS_DATA_SCAN_STOP,
			ATS_DATA_CONTROL,
		};

		/// <summary>
		/// Audit entries are stored when the audit trail is switched on (access-control setting
		/// "AuditTrail") and an audit database is configured.
		/// </summary>
		public static bool ShouldStoreAuditTrail(AUDITTRAILTYPE theType, int subType)
		{
			// The type and subtype are not consulted, so every kind of entry gets the same answer.
			return ShouldUseAuditTrail();
		}

		/// <summary>Comments are asked for when the audit-trail setting "RequireComments" is on.</summary>
		public static bool AreAuditTrailCommentsRequired(AUDITTRAILTYPE theType, int subType)
		{
			// The arguments are not used either. The setting defaults to 0 when absent, and any
			// nonzero value counts as required.
			return reg.myGetPrivateProfileInt(reg.AUDITTRAIL_SEC, "RequireComments", 0, reg.REGDEST.INI_SYSTEM) != 0;
		}

		/// <summary>
		/// Asks the user for the comments of an entry. False when the user cancels, or leaves them
		/// empty where they are required.
		/// </summary>
		public static bool AskForAuditTrailCommentsCtr(IWin32Window owner, AUDITTRAILTYPE theType, int subType, bool required, out string comments)
		{
			AuditNoteDlg dlg = new AuditNoteDlg();
			// The dialog is modal over the given owner. The type and subtype play no part in what
			// is asked.
			bool ok = dlg.ShowDialog(owner) == DialogResult.OK;
			// The text is passed out even when the user cancels, so callers must check the return
			// value before they use it.
			comments = dlg.m_noteText;
			// A comment of only spaces counts as empty. For example, with required true, OK
			// clicked and "   " entered, the method returns false.
			return ok && !(required && comments.Trim().Length == 0);
		}

		/// <summary>
		/// Writes a note entry on an object to the audit database and moves the database mark, so
		/// that viewers refresh. False when the database can't be written.
		/// </summary>
		public static bool AddAuditTrailNoteExt(AUDITTRAILSUBTYPE_NOTE subType, string userName, string objectName, string areaName, string note, string comments)
		{
			// The entry type is always ATT_NOTE, and the subtype is stored as its integer value.
			return addEntry(AUDITTRAILTYPE.ATT_NOTE, (int)subType, userName, areaName, objectName, note, comments);
		}

		public static string GetTypeText(AUDITTRAILTYPE theType)
		{
			switch (theType)
			{
				// ATT_FIRST has the same value as ATT_OUTPUT, so this case covers output entries.
				case AUDITTRAILTYPE.ATT_FIRST: return Resources.IDS_AUDIT_TYPE_OUTPUT; 
				case AUDITTRAILTYPE.ATT_LIMITS: return Resources.IDS_AUDIT_TYPE_LIMITS;
				case AUDITTRAILTYPE.ATT_ACCESS: return Resources.IDS_AUDIT_TYPE_ACCESS;
				case AUDITTRAILTYPE.ATT_NOTE: return Resources.IDS_AUDIT_TYPE_NOTE;
				case AUDITTRAILTYPE.ATT_ALARM: return Resources.IDS_AUDIT_TYPE_ALARM;
				case AUDITTRAILTYPE.ATT_SYSTEM: return Resources.IDS_AUDIT_TYPE_SYSTEM;
				case AUDITTRAILTYPE.ATT_DATA: return Resources.IDS_AUDIT_TYPE_DATA;
				case AUDITTRAILTYPE.ATT_UNDEFINED: return "";
			}
			return "";
		}

		/// <summary>
		/// The subtype arrives as a plain int and is cast to the enum for the given type. For
		/// example, type ATT_LIMITS with subtype 3 gives ATS_LIMITS_HILIMIT. A value with no case,
		/// such as 42, falls through to an empty string.
		/// </summary>
		public static string GetSubTypeText(AUDITTRAILTYPE theType, int subType)
		{
			switch (theType)
			{
				case AUDITTRAILTYPE.ATT_FIRST: return GetSubTypeOutputText((AUDITTRAILSUBTYPE_OUTPUT)subType);
				case AUDITTRAILTYPE.ATT_LIMITS: return GetSubTypeLimitsText((AUDITTRAILSUBTYPE_LIMITS)subType);
				case AUDITTRAILTYPE.ATT_ACCESS: return GetSubTypeAccessText((AUDITTRAILSUBTYPE_ACCESS)subType);
				case AUDITTRAILTYPE.ATT_NOTE: return GetSubTypeNoteText((AUDITTRAILSUBTYPE_NOTE)subType);
				case AUDITTRAILTYPE.ATT_ALARM: return GetSubTypeAlarmText((AUDITTRAILSUBTYPE_ALARM)subType);
				case AUDITTRAILTYPE.ATT_SYSTEM: return GetSubTypeSystemText((AUDITTRAILSUBTYPE_SYSTEM)subType);
				case AUDITTRAILTYPE.ATT_DATA: return GetSubTypeDataText((AUDITTRAILSUBTYPE_DATA)subType);
				case AUDITTRAILTYPE.ATT_UNDEFINED: return "";
			}
			return "";
		}
		public static string GetSubTypeOutputText(AUDITTRAILSUBTYPE_OUTPUT theType)
		{
			switch (theType)
			{
				case AUDITTRAILSUBTYPE_OUTPUT.ATS_OUTPUT_COMMAND: return Resources.IDS_AUDIT_OUTPUT_COMMAND;
				case AUDITTRAILSUBTYPE_OUTPUT.ATS_OUTPUT_SETPOINT: return Resources.IDS_AUDIT_OUTPUT_SETPOINT;
				case AUDITTRAILSUBTYPE_OUTPUT.ATS_OUTPUT_TABLE: return Resources.IDS_AUDIT_OUTPUT_TABLE;
				case AUDITTRAILSUBTYPE_OUTPUT.ATS_OUTPUT_STRING: return Resources.IDS_AUDIT_OUTPUT_STRING;
				case AUDITTRAILSUBTYPE_OUTPUT.ATS_OUTPUT_PROCESSVALUE: return Resources.IDS_AUDIT_OUTPUT_PROCESSVALUE;
				case AUDITTRAILSUBTYPE_OUTPUT.ATS_OUTPUT_UNDEFINED: return "";
			}
			return "";
		}
		public static string GetSubTypeLimitsText(AUDITTRAILSUBTYPE_LIMITS theType)
		{
			switch (theType)
			{
				case AUDITTRAILSUBTYPE_LIMITS.ATS_LIMITS_HIALARM: return Resources.IDS_AUDIT_LIMITS_HIALARM;
				case AUDITTRAILSUBTYPE_LIMITS.ATS_LIMITS_LOALARM: return Resources.IDS_AUDIT_LIMITS_LOALARM;
				case AUDITTRAILSUBTYPE_LIMITS.ATS_LIMITS_HILIMIT: return Resources.IDS_AUDIT_LIMITS_HILIMIT;
				case AUDITTRAILSUBTYPE_LIMITS.ATS_LIMITS_LOLIMIT: return Resources.IDS_AUDIT_LIMITS_LOLIMIT;
				case AUDITTRAILSUBTYPE_LIMITS.ATS_LIMITS_HISCALE: return Resources.IDS_AUDIT_LIMITS_HISCALE;
				case AUDITTRAILSUBTYPE_LIMITS.ATS_LIMITS_LOSCALE: return Resources.IDS_AUDIT_LIMITS_LOSCALE;
				case AUDITTRAILSUBTYPE_LIMITS.ATS_LIMITS_UNDEFINED: return "";
			}
			return "";
		}
		public static string GetSubTypeAccessText(AUDITTRAILSUBTYPE_ACCESS theType)
		{
			switch (theType)
			{
				case AUDITTRAILSUBTYPE_ACCESS.ATS_ACCESS_LOGIN: return Resources.IDS_AUDIT_ACCESS_LOGIN;
				case AUDITTRAILSUBTYPE_ACCESS.ATS_ACCESS_LOGOUT: return Resources.IDS_AUDIT_ACCESS_LOGOUT;
				case AUDITTRAILSUBTYPE_ACCESS.ATS_ACCESS_UNDEFINED: return "";
			}
			return "";
		}
		public static string GetSubTypeNoteText(AUDITTRAILSUBTYPE_NOTE theType)
		{
			switch (theType)
			{
				case AUDITTRAILSUBTYPE_NOTE.ATS_NOTE_OBJECT: return Resources.IDS_AUDIT_NOTE_OBJECT;
				case AUDITTRAILSUBTYPE_NOTE.ATS_NOTE_ALARM: return Resources.IDS_AUDIT_NOTE_ALARM;
				case AUDITTRAILSUBTYPE_NOTE.ATS_NOTE_END: return Resources.IDS_AUDIT_NOTE_END;
				case AUDITTRAILSUBTYPE_NOTE.ATS_NOTE_ACK: return Resources.IDS_AUDIT_NOTE_ACK;
				case AUDITTRAILSUBTYPE_NOTE.ATS_NOTE_USER: return Resources.IDS_AUDIT_NOTE_USER;
				case AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_ACK: return Resources.IDS_AUDIT_NOTE_JOB_ACK;
				case AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_COMPLETED: return Resources.IDS_AUDIT_NOTE_JOB_COMPLETED;
				case AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_RESTART: return Resources.IDS_AUDIT_NOTE_JOB_RESTART;
				case AUDITTRAILSUBTYPE_NOTE.AUDITTRAILSUBTYPE_JOB_DELETED: return Resources.IDS_AUDIT_NOTE_JOB_DELETED;
				case AUDITTRAILSUBTYPE_NOTE.ATS_NOTE_UNDEFINED: return "";
			}
			return "";
		}
		public static string GetSubTypeAlarmText(AUDITTRAILSUBTYPE_ALARM theType)
		{
			switch (theType)
			{
				case AUDITTRAILSUBTYPE_ALARM.ATS_ALARM_ACKNOWLEDGE: return Resources.IDS_AUDIT_ALARM_ACKNOWLEDGE;
				case AUDITTRAILSUBTYPE_ALARM.ATS_ALARM_INHIBIT: return Resources.IDS_AUDIT_ALARM_INHIBIT;
				case AUDITTRAILSUBTYPE_ALARM.ATS_ALARM_REVOKE: return Resources.IDS_AUDIT_ALARM_REVOKE;
				case AUDITTRAILSUBTYPE_ALARM.ATS_ALARM_UNDEFINED: return "";
			}
			return "";
		}
		public static string GetSubTypeSystemText(AUDITTRAILSUBTYPE_SYSTEM theType)
		{
			switch (theType)
			{
				case AUDITTRAILSUBTYPE_SYSTEM.ATS_SYSTEM_START: return Resources.IDS_AUDIT_SYSTEM_START;
				case AUDITTRAILSUBTYPE_SYSTEM.ATS_SYSTEM_STOP: return Resources.IDS_AUDIT_SYSTEM_STOP;
				case AUDITTRAILSUBTYPE_SYSTEM.ATS_SYSTEM_SWUPDATE: return Resources.IDS_AUDIT_SYSTEM_SWUPDATE;
				case AUDITTRAILSUBTYPE_SYSTEM.ATS_SYSTEM_KILL_APP: return Resources.IDS_AUDIT_SYSTEM_KILL_APP;
				case AUDITTRAILSUBTYPE_SYSTEM.ATS_SYSTEM_LAUNCH_APP: return Resources.IDS_AUDIT_SYSTEM_LAUNCH_APP;
				case AUDITTRAILSUBTYPE_SYSTEM.ATS_SYSTEM_REPORT_FMT: return Resources.IDS_AUDIT_SYSTEM_REPORT_FMT;
				case AUDITTRAILSUBTYPE_SYSTEM.ATS_SYSTEM_EVENT: return Resources.IDS_AUDIT_SYSTEM_EVENT;
				case AUDITTRAILSUBTYPE_SYSTEM.RESTART: return Resources.IDS_AUDIT_SYSTEM_RESTART;
				// DESIGN (9) has its own text resource. The aliases share values that already have
				// cases, so they need none here.
				case AUDITTRAILSUBTYPE_SYSTEM.DESIGN: return Resources.IDS_AUDIT_SYSTEM_DESIGN_MODE;
				case AUDITTRAILSUBTYPE_SYSTEM.ATS_SYSTEM_UNDEFINED: return "";
			}
			return "";
		}
		public static string GetSubTypeDataText(AUDITTRAILSUBTYPE_DATA theType)
		{
			switch (theType)
			{
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_IN_START: return Resources.IDS_AUDIT_DATA_IN_START;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_IN_STOP: return Resources.IDS_AUDIT_DATA_IN_STOP;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_OUT_START: return Resources.IDS_AUDIT_DATA_OUT_START;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_OUT_STOP: return Resources.IDS_AUDIT_DATA_OUT_STOP;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_PRINT_START: return Resources.IDS_AUDIT_DATA_PRINT_START;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_PRINT_STOP: return Resources.IDS_AUDIT_DATA_PRINT_STOP;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_SCAN_START: return Resources.IDS_AUDIT_DATA_SCAN_START;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_SCAN_STOP: return Resources.IDS_AUDIT_DATA_SCAN_STOP;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_CONTROL: return Resources.IDS_AUDIT_DATA_CONTROL;
				case AUDITTRAILSUBTYPE_DATA.ATS_DATA_UNDEFINED: return "";
			}
			return "";
		}
		
	}
	// *************************************************************************
	// AuditTrailFilter ********************************************************
	// *************************************************************************
	[Serializable]
	public class AuditTrailFilter : ISerializable
	{
		/// <summary>
		/// Filter names are matched case-insensitively by AuditTrailFilterList.IndexOf, but
		/// compared exactly by isEqualIgnorePeriod and setDefaultFilter.
		/// </summary>
		public string					m_filterName;
		public AuditTrailPeriod				m_auditPeriod;
		public AuditTrailDefns.AUDITTRAILTYPE	m_auditType;
		public string					m_stationName;
		public string					m_userName;
		public string					m_approvedBy;
		public string					m_areaName;
		public string					m_objectID;
		/// <summary>
		/// Whether this is the list's default filter. copyFrom never changes it, so the flag stays
		/// with the list entry and only setDefaultFilter moves it.
		/// </summary>
		public bool						m_isDefault;

		public AuditTrailFilter()
		{
			m_filterName = "";
			m_auditPeriod = new AuditTrailPeriod();
			// The period is calculated right away, so a new filter starts with a computed range.
			m_auditPeriod.calculatePeriod();
			m_auditType = AuditTrailDefns.AUDITTRAILTYPE.ATT_UNDEFINED;
			m_stationName = "";
			m_userName = "";
			m_approvedBy = "";
			m_areaName = "";
			m_objectID = "";
			m_isDefault = false;
		}
		public AuditTrailFilter(AuditTrailFilter sourceFilter)
			: this()
		{
			if (sourceFilter != null)
			{
				copyFrom(sourceFilter);
			}
		}
		#region ISerializable Members
		// deserializable ctor
		private AuditTrailFilter(SerializationInfo info, StreamingContext context)
		{
		    try
		    {
		        // Only revision 0 is read. With any other revision, or when a read throws, the
		        // fields not yet set keep their runtime defaults: null strings, a null period,
		        // ATT_UNDEFINED and false.
		        int tempRevision = info.GetInt32("RevisionFilter");
		        if (tempRevision == 0)
		        {
                    m_filterName = info.GetString("FilterName");
                    m_auditPeriod = (AuditTrailPeriod)info.GetValue("AuditPeriod", typeof(AuditTrailPeriod));
					// GetType works on the default value of the field, so the enum type is known
					// before the field is set. Parse accepts any alias name and yields its number.
					m_auditType = (AuditTrailDefns.AUDITTRAILTYPE)Enum.Parse(m_auditType.GetType(), info.GetString("AuditType"));
                    m_stationName = info.GetString("StationName");
                    m_userName = info.GetString("UserName");
                    m_approvedBy = info.GetString("ApprovedBy");
                    m_areaName = info.GetString("AreaName");
                    m_objectID = info.GetString("ObjectID");
                    m_isDefault = info.GetBoolean("IsDefault");
		        }
		    }
		    catch
		    {
		    }
		}
		// serializable function
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The revision is written first, and the deserializing constructor checks it before it
			// reads anything else.
			info.AddValue("RevisionFilter", 0);
			info.AddValue("FilterName", m_filterName);
			info.AddValue("AuditPeriod", m_auditPeriod);
			// The type is stored by name. For a value shared by several aliases, GetName returns
			// one of them, and Parse maps any of them back to the same number, so the value
			// survives a save and load.
			info.AddValue("AuditType", Enum.GetName(m_auditType.GetType(), m_auditType));
			info.AddValue("StationName", m_stationName);
			info.AddValue("UserName", m_userName);
			info.AddValue("ApprovedBy", m_approvedBy);
			info.AddValue("AreaName", m_areaName);
			info.AddValue("ObjectID", m_objectID);
			info.AddValue("IsDefault", m_isDefault);
		}
		#endregion
		public void copyFrom(AuditTrailFilter sourceFilter)
		{
			m_filterName = sourceFilter.m_filterName;
			// The period is copied into this filter's own period object rather than shared, which
			// requires m_auditPeriod to exist already.
			m_auditPeriod.copyFrom(sourceFilter.m_auditPeriod);
			m_auditType = sourceFilter.m_auditType;
			m_stationName = sourceFilter.m_stationName;
			m_userName = sourceFilter.m_userName;
			m_approvedBy = sourceFilter.m_approvedBy;
			m_areaName = sourceFilter.m_areaName;
			m_objectID = sourceFilter.m_objectID;
		}
		public bool isEqualIgnorePeriod(AuditTrailFilter sourceFilter)
		{
			// Compares every criterion except the period and the default flag. The == operator on
			// strings is exact and case-sensitive.
			if (m_filterName != sourceFilter.m_filterName)
				return false;
			if (m_auditType != sourceFilter.m_auditType)
				return false;
			if (m_stationName != sourceFilter.m_stationName)
				return false;
			if (m_userName != sourceFilter.m_userName)
				return false;
			if (m_approvedBy != sourceFilter.m_approvedBy)
				return false;
			if (m_areaName != sourceFilter.m_areaName)
				return false;
			if (m_objectID != sourceFilter.m_objectID)
				return false;
			return true;
		}
		public bool isEqual(AuditTrailFilter sourceFilter)
		{
			if (isEqualIgnorePeriod(sourceFilter) == false)
				return false;
			// The period is compared last, and only when all other criteria already match.
			if (m_auditPeriod.isEqual(sourceFilter.m_auditPeriod) == false)
				return false;
			return true;
		}
		public void updateFilter()
		{
			// Recomputes the period in place. The other criteria stay as they are.
			m_auditPeriod.calculatePeriod();
		}
	}
	[Serializable]
	public class AuditTrailFilterList : List<AuditTrailFilter>
	{
		public AuditTrailFilterList() : base()
		{ }
		/// <summary>
		/// Returns the first entry whose name matches in the current culture, ignoring case, or -1.
		/// For example, "daily" finds an entry named "Daily".
		/// </summary>
		public int IndexOf(string theName)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].m_filterName.Equals(theName, StringComparison.CurrentCultureIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// The comparison depends on order: the same filters in a different order are not equal.
		/// The default flag is checked here because the filter's isEqual leaves it out.
		/// </summary>
		public bool isEqual(AuditTrailFilterList sourceList)
		{
			if (Count != sourceList.Count)
				return false;

			for (int i = 0; i < Count; i++)
			{
				if (this[i].isEqual(sourceList[i]) == false)
				{
					return false;
				}
				if (this[i].m_isDefault != sourceList[i].m_isDefault)
				{
					return false;
				}
			}
			return true;

		}
	}
	// *************************************************************************
	// AuditTrailFilterFile **************************************************************
	// *************************************************************************
	public partial class AuditTrailFilterFile
	{
		public const string DEFAULT_FILE = "AuditTrail.FILTERS";
		string					 m_fileName;
		/// <summary>
		/// The list starts empty, so a missing file or a failed load leaves a usable empty list.
		/// </summary>
		AuditTrailFilterList	 m_filterList = new AuditTrailFilterList();

		/// <summary>
		/// The signature matches the ComboBoxItem overload of populateToCombobox, so that method
		/// can be bound to this delegate.
		/// </summary>
		public delegate void invokePopulateToCombobox(ComboBoxItem theCombo, AuditTrailFilter selectFilter, bool resetFirst);

		public AuditTrailFilterFile(string fileName)
		{
			m_fileName = fileName;
		}
		public bool isEqual(AuditTrailFilterFile sourceFile)
		{
			if (m_fileName != sourceFile.m_fileName)
				return false;
			if (m_filterList.isEqual(sourceFile.m_filterList) == false)
				return false;

			return true;
		}
		public bool saveToFile()
		{
			try
			{
				// File.Create replaces any existing file. Any exception during writing is reported
				// only as a false result.
				Stream theStream = File.Create(m_fileName);
				SoapFormatter theFormatter = new SoapFormatter();
				theFormatter.Serialize(theStream, m_filterList);
				theStream.Close();
			}
			catch
			{
				return false;
			}
			return true;
		}
		public bool loadFromFile()
		{
			// if file doesn't exist, nothing to do
			if (File.Exists(m_fileName))
			{
				try
				{
					Stream theStream = File.OpenRead(m_fileName);
					SoapFormatter theFormatter = new SoapFormatter();
					// The list is replaced only when Deserialize succeeds, so a failed read keeps
					// the previous list and returns false.
					m_filterList = (AuditTrailFilterList)theFormatter.Deserialize(theStream);
					theStream.Close();
				}
				catch
				{
					return false;
				}
			}
			// A missing file also returns true, and the current list is left as it was.
			return true;
		}
		/// <summary>
		/// Only updates an existing entry found by case-insensitive name, and never adds one. The
		/// entry keeps its own default flag, because copyFrom does not copy it.
		/// </summary>
		public bool updateFilter(AuditTrailFilter theFilter)
		{
			bool isValid = false;
			int filterIndex = m_filterList.IndexOf(theFilter.m_filterName);
			// is filter already on the list?
			if (filterIndex >= 0)
			{
				m_filterList[filterIndex].copyFrom(theFilter);
				isValid = true;
			}
			return isValid;
		}
		public bool deleteFilter(AuditTrailFilter theFilter)
		{
			bool isValid = false;
			int filterIndex = m_filterList.IndexOf(theFilter.m_filterName);
			// is filter already on the list?
			if (filterIndex >= 0)
			{
				// Removes only the first match. If that entry was the default, no default remains
				// and getDefaultFilter returns null.
				m_filterList.RemoveAt(filterIndex);
				isValid = true;
			}
			return isValid;
		}
		public bool queryNameAndSaveAsNewFilter(Form ownerForm, string helpFile, AuditTrailFilter theFilter)
		{		
			bool isValid = false;

			AuditFilterNameDlg theFilterDialog = new AuditFilterNameDlg();
			theFilterDialog.m_helpFile = helpFile;
			theFilterDialog.m_defaultFilter = false;
			theFilterDialog.m_filterName = "";
			// The name dialog is shown without an owner. ownerForm only supplies the caption of
			// the replace question.
			if (theFilterDialog.ShowDialog() == DialogResult.OK)
			{
				int filterIndex = m_filterList.IndexOf(theFilterDialog.m_filterName);
				// is filter already on the list?
				if (filterIndex >= 0)
				{
					// If the user answers No, nothing changes, theFilter keeps its old name, and
					// the method returns false.
					if (MessageBox.Show(Resources.IDS_FILTER_REPLACE_QUERY, ownerForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// The caller's filter object is renamed as well. Its criteria are then
						// copied into the existing list entry, which stays a separate instance.
						theFilter.m_filterName = theFilterDialog.m_filterName;
						m_filterList[filterIndex].copyFrom(theFilter);
						if (theFilterDialog.m_defaultFilter)
						{
							// setDefaultFilter matches by name, so passing the caller's filter
							// marks the list entry that has that name.
							setDefaultFilter(theFilter);
						}
						isValid = true;
					}
				}
				else
				{
					theFilter.m_filterName = theFilterDialog.m_filterName;
					// if no, create new filter and insert on list
					AuditTrailFilter newFilter = new AuditTrailFilter(theFilter);
					m_filterList.Add(newFilter);
					// If the default box is left unchecked, the current default is kept rather
					// than cleared.
					if (theFilterDialog.m_defaultFilter)
					{
						setDefaultFilter(newFilter);
					}
					isValid = true;

				}
			}
			return isValid;
		}

		public void populateToCombobox(ComboBoxItem theCombo, AuditTrailFilter selectFilter, bool resetFirst)
		{
			// With resetFirst false, the names are appended after any items already present, and
			// duplicates can appear.
			if (resetFirst)
			{
				theCombo.Items.Clear();
			}
			foreach (AuditTrailFilter repFilter in m_filterList)
			{
				theCombo.Items.Add(repFilter.m_filterName);
			}
			if (selectFilter != null)
			{
				// The selection is made by the name string, so it only takes effect if that exact
				// string is among the combo's items.
				theCombo.SelectedItem = selectFilter.m_filterName;
			}
		}
		/// <summary>
		/// This overload does the same work for a standard WinForms ComboBox.
		/// </summary>
		public void populateToCombobox(ComboBox theCombo, AuditTrailFilter selectFilter, bool resetFirst)
		{
			if (resetFirst)
			{
				theCombo.Items.Clear();
			}
			foreach (AuditTrailFilter repFilter in m_filterList)
			{
				theCombo.Items.Add(repFilter.m_filterName);
			}
			if (selectFilter != null)
			{
				theCombo.SelectedItem = selectFilter.m_filterName;
			}
		}
		public AuditTrailFilter getDefaultFilter()
		{
			for (int i = 0; i < m_filterList.Count; i++)
			{
				if (m_filterList[i].m_isDefault)
				{
					// Returns the list's own instance, so changes made through it change the list.
					// Only the first flagged entry is returned.
					return m_filterList[i];
				}
			}
			return null;
		}
		public bool setDefaultFilter(AuditTrailFilter theFilter)
		{
			bool bIndexFound = false;
			for (int i = 0; i < m_filterList.Count; i++)
			{
				// The match here is exact and case-sensitive. For example, with entries "A" and
				// "B" and a filter named "b", both flags are cleared and the result is false.
				bool bDefault = (m_filterList[i].m_filterName == theFilter.m_filterName);
				m_filterList[i].m_isDefault = bDefault;
				if (bDefault)
				{
					bIndexFound = true;
				}
			}
			return bIndexFound;
		}
		public AuditTrailFilter getFilterByName(string filterName)
		{
			int filterIndex = m_filterList.IndexOf(filterName);
			if (filterIndex >= 0)
			{
				// Returns the live list entry found by the case-insensitive lookup, or null when
				// no entry has that name.
				return m_filterList[filterIndex];
			}
			return null;
		}
	}
}
