/*
 * Reads alarm-text records through a native handle. The constructor opens the handle and throws on
 * a failed connect. Each getCurAtxRec call advances the native cursor with the base readNextRecord
 * and copies the current record, and Dispose closes the handle. A null result means no record was
 * read, so callers loop until null.
 */
namespace IGSS
{
	using System;
	using System.Runtime.InteropServices;

	public class CGetAtxData : CGetData
	{
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32 initGetAtxData(String lpServerName, bool remoteAccess, ref CONNECT_RC rc);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr getCurAtxRec(UInt32 handle);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern  void closeGetAtxData(UInt32 handle);

		public CGetAtxData(
			String serverName, 
			bool remoteAccess
			) : base(serverName, remoteAccess)
		{
			m_hndl = initGetAtxData(serverName, remoteAccess, ref m_rcInit);
			if ( m_rcInit != CONNECT_RC.SUCCESS)
			{
				throw new dataClientExeption("CGetAtxData", m_rcInit);
			}
		}
		public override void Dispose()
		{
			base.Dispose ();
			if ( m_hndl != 0 )
			{
				closeGetAtxData(m_hndl);
			}
		}

		public ALTEXT getCurAtxRec()
		{
			ALTEXT ret = null;
			Int32 rc = 0;
			if ( m_hndl != 0)
			{
				// FAILED throws with the native code; any state other than ALLOK returns null.
				READSTATE stat = CGetData.readNextRecord(m_hndl, ref rc);
				if ( READSTATE.FAILED == stat )
				{
					throw new dataClientExeption("getCurAtxRec, readNextRecord", rc);
				}
				if ( READSTATE.ALLOK == stat )
				{
					IntPtr lpATX = getCurAtxRec(m_hndl);
					if ( IntPtr.Zero != lpATX )
					{
						ret = new ALTEXT();
						// Fields sit at fixed offsets: alno 0, prio 4, colors 8 and 12, blink
						// flags 16 and 20, title 24. A blink flag is true for any nonzero value.
						ret.alno = (IGSSALMNO) Marshal.ReadInt32(lpATX);
						lpATX = IntPtr.Add(lpATX, sizeof(UInt32));
						ret.prio = Marshal.ReadInt32(lpATX);
						lpATX = IntPtr.Add(lpATX, sizeof(Int32));
						ret.unAckColor = colorFromIGSScolor(Marshal.ReadInt32(lpATX));
						lpATX = IntPtr.Add(lpATX, sizeof(Int32));
						ret.ackColor = colorFromIGSScolor(Marshal.ReadInt32(lpATX));
						lpATX = IntPtr.Add(lpATX, sizeof(Int32));
						ret.unAckBlink = (0 == Marshal.ReadInt32(lpATX)) ? false : true;
						lpATX = IntPtr.Add(lpATX, sizeof(Int32));
						ret.ackBlink = (0 == Marshal.ReadInt32(lpATX)) ? false : true;
						lpATX = IntPtr.Add(lpATX, sizeof(Int32));
						// The title is read as an ANSI string up to its first null byte; the
						// advance after it steps over a 256-byte title area.
						ret.title = Marshal.PtrToStringAnsi(lpATX);

						lpATX = IntPtr.Add(lpATX, sizeof(Byte)* (255) + 1);
					}
				}
			}
			return ret;
		}
	} //  CAtxList
}
