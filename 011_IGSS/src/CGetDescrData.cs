/*
 * Reads descriptor records through a native handle that the constructor opens and Dispose closes;
 * a failed connect throws. Each getCurDescrRec call advances the native cursor with the base
 * readNextRecord and copies the current record into a new Descriptor. It returns null when no
 * record was read.
 */
namespace IGSS
{
	using System;
	using System.Runtime.InteropServices;

	public class CGetDescrData : CGetData
	{
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32 initGetDescrData(String lpServerName, bool remoteAccess, ref CONNECT_RC rc);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr getCurDescrRec(UInt32 handle);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern void closeGetDescrData(UInt32 handle);

		public CGetDescrData(
			String serverName, 
			bool remoteAccess
			) : base(serverName, remoteAccess)
		{
			m_hndl = initGetDescrData(serverName, remoteAccess, ref m_rcInit);
			if ( m_rcInit != CONNECT_RC.SUCCESS)
			{
				throw new dataClientExeption("CGetDescrData", m_rcInit);
			}
		}

		public override void Dispose()
		{
			base.Dispose ();
			// Closing is skipped when no handle was obtained.
			if ( m_hndl != 0 )
			{
				closeGetDescrData(m_hndl);
			}
		}

		public Descriptor getCurDescrRec()
		{
			Descriptor ret = null;
			Int32 rc = 0;
			if ( m_hndl != 0)
			{
				// FAILED throws with the native code; any state other than ALLOK yields null, the
				// end signal for a read loop.
				READSTATE stat = CGetData.readNextRecord(m_hndl, ref rc);
				if ( READSTATE.FAILED == stat )
				{
					throw new dataClientExeption("getCurDescrRec, readNextRecord", rc);
				}
				if ( READSTATE.ALLOK == stat )
				{
					IntPtr lpDescr = getCurDescrRec(m_hndl);
					if ( IntPtr.Zero != lpDescr )
					{
						ret = new Descriptor();
						// Eight 4-byte fields are read in order at offsets 0 to 28, so the record
						// spans 32 bytes; dsub is true for any nonzero value.
						ret.dix = Marshal.ReadInt32(lpDescr);
						lpDescr = IntPtr.Add(lpDescr, sizeof(UInt32));
						ret.poan = (IGSSOBJOAN) Marshal.ReadInt32(lpDescr);
						lpDescr = IntPtr.Add(lpDescr, sizeof(UInt32));
						ret.dsub = (0 != Marshal.ReadInt32(lpDescr));
						lpDescr = IntPtr.Add(lpDescr, sizeof(Int32));
						ret.ndix = Marshal.ReadInt32(lpDescr);
						lpDescr = IntPtr.Add(lpDescr, sizeof(Int32));
						ret.sdix = Marshal.ReadInt32(lpDescr);
						lpDescr = IntPtr.Add(lpDescr, sizeof(Int32));
						ret.fdix = Marshal.ReadInt32(lpDescr);
						lpDescr = IntPtr.Add(lpDescr, sizeof(Int32));
						ret.typix = Marshal.ReadInt32(lpDescr);
						lpDescr = IntPtr.Add(lpDescr, sizeof(Int32));
						ret.oan = (IGSSOBJOAN) Marshal.ReadInt32(lpDescr);
						lpDescr = IntPtr.Add(lpDescr, sizeof(UInt32));
					}
				}
			}
			return ret;
		}
	} // CDescrList
}
