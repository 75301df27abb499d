using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace IGSS
{
	/// <summary>A failure of the data server client, with the native result code.</summary>
	public class dataClientExeption : Exception
	{
		/// <summary>Result of connecting (for a failed connection).</summary>
		public readonly CONNECT_RC conRc;
		/// <summary>Result of a read or write on an open session.</summary>
		public readonly int rwRc;
		public dataClientExeption(string where, int rc) : base(string.Format("{0} failed ({1})", where, rc)) { rwRc = rc; }
		public dataClientExeption(string where, CONNECT_RC rc) : base(string.Format("{0}: no connection ({1})", where, (int)rc)) { conRc = rc; }
	}

	/// <summary>
	/// Base of the data server readers: one native session handle, whose records are read one at a
	/// time with readNextRecord.
	/// </summary>
	public abstract class CGetData : IDisposable
	{
		[DllImport("IGSSdataClient9.dll", EntryPoint = "readNextRecord", CallingConvention = CallingConvention.Cdecl)]
		private static extern int nativeReadNextRecord(uint handle, ref int rc);

		protected uint m_hndl;
		protected CONNECT_RC m_rcInit;
		protected string m_serverName;
		protected bool m_remoteAccess;

		protected CGetData(string serverName, bool remoteAccess)
		{
			m_serverName = serverName;
			m_remoteAccess = remoteAccess;
		}

		public virtual void Dispose() { }

		/// <summary>Moves the session's cursor to the next record.</summary>
		public static READSTATE readNextRecord(uint handle, ref int rc)
		{
			return (READSTATE)nativeReadNextRecord(handle, ref rc);
		}

		/// <summary>
		/// Sends the requests and interval given so far; the server answers at the first read.
		/// Throws when the session could not be opened.
		/// </summary>
		public virtual void queryData()
		{
			if (m_hndl == 0)
				throw new dataClientExeption(GetType().Name + ", queryData", m_rcInit);
		}

		/// <summary>An IGSS colour is a Windows COLORREF (0x00BBGGRR); the high byte set means none.</summary>
		protected static Color colorFromIGSScolor(int c)
		{
			if ((c & 0xFF000000) != 0)
				return Color.Transparent;
			return Color.FromArgb(c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF);
		}
	}

	/// <summary>Reads logged (raw) values of objects over an interval.</summary>
	public class CGetLogData : CGetData
	{
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint initGetLogData(string lpServerName, bool remoteAccess, ref CONNECT_RC rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool AddLogRequest(uint handle, IGSSOBJOAN oan, IGSS_ATOMIX at, REQUIRE require, ref int rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool SetLogInterval(uint handle, long lpftStart, long lpftEnd);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr getCurLogRec(uint handle);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void closeGetLogData(uint handle);

		[Flags]
		public enum REQUIRE
		{
			VALUE = 0x01,
			PREVVALUE = 0x02,
			ALLLOGVALS = 0x04,
		}

		internal CGetLogData(string serverName, bool remoteAccess) : base(serverName, remoteAccess)
		{
			m_hndl = initGetLogData(serverName, remoteAccess, ref m_rcInit);
			if (m_rcInit != CONNECT_RC.SUCCESS)
				throw new dataClientExeption("CGetLogData", m_rcInit);
		}
		public override void Dispose()
		{
			base.Dispose();
			if (m_hndl != 0)
				closeGetLogData(m_hndl);
			m_hndl = 0;
		}

		/// <summary>Asks for the values of one atom of an object; an empty oan with ALLLOGVALS asks for all.</summary>
		public void addRequest(IGSSOBJOAN oan, IGSS_ATOMIX at, REQUIRE require)
		{
			int rc = 0;
			if (!AddLogRequest(m_hndl, oan, at, require, ref rc))
				throw new dataClientExeption("CGetLogData, addRequest", rc);
		}
		/// <summary>The interval; the bounds are UTC times.</summary>
		public bool setInterval(IGSSTIME start, IGSSTIME end)
		{
			return SetLogInterval(m_hndl, ((DateTime)start).ToFileTimeUtc(), ((DateTime)end).ToFileTimeUtc());
		}

		/// <summary>
		/// The next logged value, or null at the end. Record: oan @0, atom @4, type @8, len @12,
		/// time @16, quality @24, user @28, ten doubles @32, string (256) @112.
		/// </summary>
		public LOGVAL_VALS getCurLogRec()
		{
			int rc = 0;
			if (m_hndl == 0)
				return null;
			READSTATE stat = readNextRecord(m_hndl, ref rc);
			if (stat == READSTATE.FAILED)
				throw new dataClientExeption("getCurLogRec, readNextRecord", rc);
			if (stat != READSTATE.ALLOK)
				return null;
			IntPtr p = getCurLogRec(m_hndl);
			if (p == IntPtr.Zero)
				return null;
			LOGVAL_VALS v = new LOGVAL_VALS();
			v.oan = Marshal.ReadInt32(p);
			v.at = (IGSS_ATOMIX)Marshal.ReadInt32(p, 4);
			v.type = (ETYPE)Marshal.ReadInt32(p, 8);
			v.len = Marshal.ReadInt32(p, 12);
			v.time = (IGSSTIME)DateTime.FromFileTimeUtc(Marshal.ReadInt64(p, 16));
			v.iqQuality = (uint)Marshal.ReadInt32(p, 24);
			v.iuUser = (IGSSUSER)Marshal.ReadInt32(p, 28);
			v.vals = new double[10];
			Marshal.Copy(IntPtr.Add(p, 32), v.vals, 0, 10);
			// a text only for string objects; a number has none (null)
			v.strVal = v.type == ETYPE.MSTR ? Marshal.PtrToStringAnsi(IntPtr.Add(p, 112)) : null;
			return v;
		}
	}

	/// <summary>Reads the configuration's elements (objects) from the data server.</summary>
	public class CGetElmData : CGetData
	{
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint initGetElmData(string lpServerName, bool remoteAccess, ref CONNECT_RC rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr getCurElmRec(uint handle);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void closeGetElmData(uint handle);

		public CGetElmData(string serverName, bool remoteAccess) : base(serverName, remoteAccess)
		{
			m_hndl = initGetElmData(serverName, remoteAccess, ref m_rcInit);
			if (m_rcInit != CONNECT_RC.SUCCESS)
				throw new dataClientExeption("CGetElmData", m_rcInit);
		}
		public override void Dispose()
		{
			base.Dispose();
			if (m_hndl != 0)
				closeGetElmData(m_hndl);
			m_hndl = 0;
		}

		/// <summary>
		/// The next element, or null at the end. Record: oan @0, type @4, area oan @8, typix @12,
		/// inlogm @16, name (32) @20, description (80) @52, unit (16) @132, decimals @148,
		/// number of values @152, logged reductions @156 (bit n = DR n); a digital type (TDIG): number
		/// of states @160, of commands @164, state texts (32 x 32) @168, command texts (32 x 32) @1192.
		/// An area is an element of type AREA whose own oan is its area number.
		/// </summary>
		public Element getCurElmRec()
		{
			int rc = 0;
			if (m_hndl == 0)
				return null;
			READSTATE stat = readNextRecord(m_hndl, ref rc);
			if (stat == READSTATE.FAILED)
				throw new dataClientExeption("getCurElmRec, readNextRecord", rc);
			if (stat != READSTATE.ALLOK)
				return null;
			IntPtr p = getCurElmRec(m_hndl);
			if (p == IntPtr.Zero)
				return null;
			ETYPE type = (ETYPE)Marshal.ReadInt32(p, 4);
			Element e;
			if (type == ETYPE.MDIG)
				e = new Digital(0, 0, null);
			else if (type == ETYPE.TDIG)
				e = new Digital(Marshal.ReadInt32(p, 164), Marshal.ReadInt32(p, 160), null);
			else if (type == ETYPE.MTAB)
				e = new Table { len = Marshal.ReadInt32(p, 152) };
			else
				e = new Element();
			e.type = type;
			e.oan = Marshal.ReadInt32(p);
			e.aix = Marshal.ReadInt32(p, 8);
			e.typix = Marshal.ReadInt32(p, 12);
			e.elmstate.inlogm = (INLOGM)Marshal.ReadInt32(p, 16);
			e.name = Marshal.PtrToStringAnsi(IntPtr.Add(p, 20));
			e.description = Marshal.PtrToStringAnsi(IntPtr.Add(p, 52));
			e.unit = Marshal.PtrToStringAnsi(IntPtr.Add(p, 132));
			e.decimals = Marshal.ReadInt32(p, 148);
			if (type == ETYPE.TDIG)
			{
				Digital t = (Digital)e;
				for (int i = 0; t.states != null && i < t.states.Length; i++)
					t.states[i] = text(p, 168 + 32 * i);
				for (int i = 0; t.cmds != null && i < t.cmds.Length; i++)
					t.cmds[i] = text(p, 1192 + 32 * i);
			}
			for (int i = 0; i < e.maxAtoms; i++)
				e.Atoms[i].atomaccess.defined = true;
			int drm = Marshal.ReadInt32(p, 156);
			e.elmdrm.Drm_Act = (drm & (1 << (int)DR.ACT)) != 0;
			e.elmdrm.Drm_Avg = (drm & (1 << (int)DR.AVG)) != 0;
			e.elmdrm.Drm_Min = (drm & (1 << (int)DR.MIN)) != 0;
			e.elmdrm.Drm_Max = (drm & (1 << (int)DR.MAX)) != 0;
			e.elmdrm.Drm_Sum = (drm & (1 << (int)DR.SUM)) != 0;
			e.elmdrm.Drm_Chg = (drm & (1 << (int)DR.CHG)) != 0;
			e.elmdrm.Drm_Dif = (drm & (1 << (int)DR.DIF)) != 0;
			return e;
		}

		/// <summary>A state or command text; an unnamed slot gives null.</summary>
		private static string text(IntPtr p, int offset)
		{
			string s = Marshal.PtrToStringAnsi(IntPtr.Add(p, offset));
			return s.Length > 0 ? s : null;
		}
	}

	/// <summary>
	/// Files stored on the data server under their own names (dashboards, notes, filters): list,
	/// reserve, info, get, save, rename, delete.
	/// </summary>
	public class CGetGenFileData : CGetData
	{
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern uint initGetGenFileData(string lpServerName, bool remoteAccess, ref CONNECT_RC rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool requestGenFileList(uint handle, string ext, ref int rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr getCurGenFileRec(uint handle);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool getGenFile(uint handle, string name, string destPath, ref int rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool putGenFile(uint handle, string name, string srcPath, ref int rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool deleteGenFile(uint handle, string name, ref int rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool renameGenFile(uint handle, string from, string to, ref int rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool getGenFileInfo(uint handle, string name, ref long writeTimeFt, ref long size, ref int rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool reserveGenFile(uint handle, string name, ref int existed, ref int rc);
		[DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern void closeGetGenFileData(uint handle);

		/// <summary>What the server knows of a stored file; the time is UTC.</summary>
		public class FILEINFO
		{
			public string name;
			public DateTime latestWriteTime;
			public long size;
		}

		internal CGetGenFileData(string serverName, bool remoteAccess) : base(serverName, remoteAccess)
		{
			m_hndl = initGetGenFileData(serverName, remoteAccess, ref m_rcInit);
			if (m_rcInit != CONNECT_RC.SUCCESS)
				throw new dataClientExeption("CGetGenFileData", m_rcInit);
		}
		public override void Dispose()
		{
			base.Dispose();
			if (m_hndl != 0)
				closeGetGenFileData(m_hndl);
			m_hndl = 0;
		}

		/// <summary>The names of the stored files with the extension (without the dot).</summary>
		public List<string> requestGenFileList(string ext)
		{
			int rc = 0;
			if (!requestGenFileList(m_hndl, ext, ref rc))
				throw new dataClientExeption("requestGenFileList", rc);
			List<string> list = new List<string>();
			READSTATE stat;
			while ((stat = readNextRecord(m_hndl, ref rc)) == READSTATE.ALLOK)
				list.Add(Marshal.PtrToStringAnsi(getCurGenFileRec(m_hndl)));
			if (stat == READSTATE.FAILED)
				throw new dataClientExeption("requestGenFileList, readNextRecord", rc);
			return list;
		}
		/// <summary>Copies the stored file into the folder.</summary>
		public void getGenFile(string name, string destFolder)
		{
			int rc = 0;
			if (!getGenFile(m_hndl, name, Path.Combine(destFolder, name), ref rc))
				throw new dataClientExeption("getGenFile " + name, rc);
		}
		/// <summary>Stores the local file on the server under its file name.</summary>
		public void saveGenFile(string filePath)
		{
			int rc = 0;
			if (!putGenFile(m_hndl, Path.GetFileName(filePath), filePath, ref rc))
				throw new dataClientExeption("saveGenFile " + filePath, rc);
		}
		public void deleteGenFile(string name)
		{
			int rc = 0;
			if (!deleteGenFile(m_hndl, name, ref rc))
				throw new dataClientExeption("deleteGenFile " + name, rc);
		}
		public void renameGenFile(string from, string to)
		{
			int rc = 0;
			if (!renameGenFile(m_hndl, from, to, ref rc))
				throw new dataClientExeption("renameGenFile " + from, rc);
		}
		/// <summary>The server's information on the file, or null when it holds no such file.</summary>
		public FILEINFO getGenFileInfo(string name)
		{
			int rc = 0;
			long ft = 0, size = 0;
			if (!getGenFileInfo(m_hndl, name, ref ft, ref size, ref rc))
				return null;
			FILEINFO fi = new FILEINFO();
			fi.name = name;
			fi.latestWriteTime = DateTime.FromFileTimeUtc(ft);
			fi.size = size;
			return fi;
		}
		/// <summary>
		/// Reserves the name on the server. fileChanged tells that the server already holds a file
		/// of that name (so the local copy is to be fetched); otherwise an empty one is reserved.
		/// </summary>
		public void reserveFile(string name, ref bool fileChanged)
		{
			int rc = 0, existed = 0;
			if (!reserveGenFile(m_hndl, name, ref existed, ref rc))
				throw new dataClientExeption("reserveFile " + name, rc);
			fileChanged = existed != 0;
		}
	}
}
