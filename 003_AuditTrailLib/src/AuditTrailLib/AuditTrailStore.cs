using System;
using System.IO;
using AuditTrailLib;
using AuditTrailLib.AuditDataSetTableAdapters;

namespace IGSS
{
	/// <summary>
	/// The members of the audit-trail definitions that the programs call to write system entries.
	/// </summary>
	public partial class AuditTrailDefns
	{
		/// <summary>
		/// The audit trail is in use when access control switches it on and an audit database
		/// connection string is set.
		/// </summary>
		public static bool ShouldUseAuditTrail()
		{
			return reg.myGetPrivateProfileInt(reg.ACTRL_AUDITTRAIL_SEC, reg.ACTRL_AUDITTRAIL_ITEM, reg.ACTRL_AUDITTRAIL_DEFVAL, reg.ACTRL_AUDITTRAIL_DEST) != 0
				&& new SysCon().audit_dsn != "";
		}

		/// <summary>
		/// Writes a system entry (start, shutdown, restart, design mode, application launch or
		/// stop) of this station to the audit database and moves the database mark, so that
		/// viewers refresh. False when the database can't be written.
		/// </summary>
		public static bool AddAuditTrailSystemEx(AUDITTRAILSUBTYPE_SYSTEM subType, string userName, string autoNote, string comments)
		{
			return addEntry(AUDITTRAILTYPE.SYSTEM, (int)subType, userName, null, null, autoNote, comments);
		}

		/// <summary>
		/// Writes one entry of this station to the audit database and moves the database mark, so
		/// that viewers refresh. False when the database can't be written.
		/// </summary>
		private static bool addEntry(AUDITTRAILTYPE type, int subType, string userName, string areaName, string objectName, string note, string comments)
		{
			try
			{
				AuditDataSet ds = new AuditDataSet();
				AuditTrailTableAdapter trail = new AuditTrailTableAdapter();
				AuditInformationTableAdapter info = new AuditInformationTableAdapter();
				trail.Connection.ConnectionString = info.Connection.ConnectionString = new SysCon().audit_dsn;
				AuditDataSet.AuditTrailRow row = (AuditDataSet.AuditTrailRow)ds.AuditTrail.NewRow();
				row.ID = Guid.NewGuid();
				row.EventDate = DateTime.UtcNow;
				row.EventType = (int)type;
				row.SubType = subType;
				row.StationName = sharedMem.getStationName();
				row.UserName = userName;
				if (areaName != null)
					row["Area"] = areaName;
				if (objectName != null)
					row["Object"] = objectName;
				row.Note = note;
				row.Comments = comments;
				ds.AuditTrail.Rows.Add(row);
				trail.Update(ds.AuditTrail);
				info.Fill(ds.AuditInformation);
				AuditDataSet.AuditInformationRow mark = (AuditDataSet.AuditInformationRow)ds.AuditInformation.Rows[0];
				mark.Mark = Guid.NewGuid();
				mark.LastDate = row.EventDate;
				info.Update(mark);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	/// <summary>
	/// The filter file's copy on the data server, shared by the stations: the file is stored there
	/// under its own name and fetched into the local folder.
	/// </summary>
	public partial class AuditTrailFilterFile
	{
		/// <summary>Fetching failed because the data server holds no filter file yet.</summary>
		public const int FILE_NOT_ON_SERVER = 2;

		/// <summary>The local folder of the filter file.</summary>
		public static string getFilterTempPath()
		{
			return Path.GetTempPath();
		}

		/// <summary>
		/// Copies the server's filter file over the local one. On failure, result is
		/// FILE_NOT_ON_SERVER when the server holds no such file, else 1.
		/// </summary>
		public bool getFilterFileFromDataServer(Config conf, dbglog dbg, out int result)
		{
			result = 0;
			try
			{
				using (CGetGenFileData gen = conf.getGenFileDataSource())
				{
					if (gen.getGenFileInfo(Path.GetFileName(m_fileName)) == null)
					{
						result = FILE_NOT_ON_SERVER;
						return false;
					}
					gen.getGenFile(Path.GetFileName(m_fileName), Path.GetDirectoryName(Path.GetFullPath(m_fileName)));
				}
				return true;
			}
			catch (Exception ex)
			{
				dbg.logException(SEVERITY.ERROR, ex, "AuditTrailFilterFile.getFilterFileFromDataServer {0}", m_fileName);
				result = 1;
				return false;
			}
		}

		/// <summary>Stores the local filter file on the data server.</summary>
		public bool sendFilterFileToDataServer(Config conf, dbglog dbg)
		{
			try
			{
				using (CGetGenFileData gen = conf.getGenFileDataSource())
				{
					gen.saveGenFile(m_fileName);
				}
				return true;
			}
			catch (Exception ex)
			{
				dbg.logException(SEVERITY.ERROR, ex, "AuditTrailFilterFile.sendFilterFileToDataServer {0}", m_fileName);
				return false;
			}
		}
	}
}
