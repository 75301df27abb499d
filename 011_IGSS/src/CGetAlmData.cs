/*
 * Reads alarm-log records from a native data client through one handle, m_hndl, that every method
 * passes on. The constructor opens the handle and throws unless the connect code is SUCCESS.
 * addRequest and setInterval hand filters for that handle to the native side. Each getCurAlmRec or
 * getCurAlmRecRaw call advances the native cursor with the base readNextRecord and copies the
 * current record out of native memory. Both return null when no record was read, so callers read
 * until null and then call Dispose to close the handle.
 */
namespace IGSS
{
	using System;
	using System.Runtime.InteropServices;

	public class CGetAlmData : CGetData, IDisposable
	{
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern UInt32 initGetAlmData(String lpServerName, bool remoteAccess, ref CONNECT_RC rc);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool AddAlmRequest(UInt32 handle, IGSSOBJOAN oan, IGSSALMNO alno, ref int rc);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		[return: MarshalAs(UnmanagedType.I1)]
		private static extern bool SetAlmInterval(UInt32 handle, Int64 lpftStart, Int64 lpftEnd, REQUIRE require);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr getCurAlmRec(UInt32 handle);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern void closeGetAlmData(UInt32 handle);

		/// <summary>
		/// Flags go to SetAlmInterval unchanged and may be combined; DEFAULT sets none.
		/// </summary>
		[Flags]
		public enum REQUIRE
		{
			DEFAULT = 0,
			NOSPECIAL = 0x01,
			ONLYMATCHBEG = 0x02,
		}

		internal CGetAlmData(
			String serverName, 
			bool remoteAccess
			) : base(serverName, remoteAccess)
		{
			// A failed connect throws here and carries the native status code.
			m_hndl = initGetAlmData(serverName, remoteAccess, ref m_rcInit);
			if ( m_rcInit != CONNECT_RC.SUCCESS)
			{
				throw new dataClientExeption("CGetAlmData", m_rcInit);
			}
		}
		public override void Dispose()
		{
			base.Dispose ();
			if ( m_hndl != 0 )
			{
				closeGetAlmData(m_hndl);
			}
		}

		public void addRequest(IGSSOBJOAN oan, IGSSALMNO alno)
		{
			Int32 rc = 0;
			// On false the native side leaves its error code in rc, which the exception carries.
			if (!AddAlmRequest(m_hndl, oan, alno, ref rc))
			{
				throw new dataClientExeption("CGetAlmData, addREquest", rc);
			}
		}
		public bool setInterval(IGSSTIME lpftStart, IGSSTIME lpftEnd, REQUIRE require)
		{
			// Both bounds become FILETIME values (100-ns ticks since 1601 UTC), and ToFileTimeUtc
			// throws for earlier times. A rejected interval comes back as false, not as an
			// exception.
			return SetAlmInterval(m_hndl, ((DateTime) lpftStart).ToFileTimeUtc(), ((DateTime)  lpftEnd).ToFileTimeUtc(), require);
		}
		public ALREC getCurAlmRec()
		{
			ALREC ret = null;
			Int32 rc = 0;
			if ( m_hndl != 0)
			{
				// FAILED throws, ALLOK reads the record, and any other state leaves ret null,
				// which is the signal to stop reading.
				READSTATE stat = CGetData.readNextRecord(m_hndl, ref rc);
				if ( READSTATE.FAILED == stat )
				{
					throw new dataClientExeption("getCurAlmRec, readNextRecord", rc);
				}
				if ( READSTATE.ALLOK == stat )
				{
					IntPtr lpALREC = getCurAlmRec(m_hndl);
					if ( IntPtr.Zero != lpALREC )
					{
						ret = new ALREC();
						// Fields sit at fixed byte offsets: oan 0, state 8, bMnt 9, users
						// 12/16/20, alno 24, times 32/40/48, doubles 56 to 80, note 88. The 4
						// bytes at 4, the 2 at 10 and the 4 at 28 are skipped.
						ret.oan = (IGSSOBJOAN)Marshal.ReadInt32(lpALREC);
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt32));
						lpALREC = IntPtr.Add(lpALREC, sizeof(Int32));
						ret.state = (ALMSTATE)Marshal.ReadByte(lpALREC);
						lpALREC = IntPtr.Add(lpALREC, sizeof(Byte));
						ret.bMnt = (0 != Marshal.ReadByte(lpALREC));
						lpALREC = IntPtr.Add(lpALREC, sizeof(Byte));
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt16));
						ret.iuBegUser = (IGSSUSER) Marshal.ReadInt32(lpALREC);
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt32));
						ret.iuAckUser = (IGSSUSER) Marshal.ReadInt32(lpALREC);
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt32));
						ret.iuEndUser = (IGSSUSER) Marshal.ReadInt32(lpALREC);
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt32));
						ret.alno = (IGSSALMNO) Marshal.ReadInt32(lpALREC);
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt32));
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt32));
						ret.beg_time = (IGSSTIME) DateTime.FromFileTimeUtc(Marshal.ReadInt64(lpALREC));
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt64));
						ret.ack_time = (IGSSTIME) DateTime.FromFileTimeUtc(Marshal.ReadInt64(lpALREC));
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt64));
						ret.end_time = (IGSSTIME)DateTime.FromFileTimeUtc(Marshal.ReadInt64(lpALREC));
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt64));
						// The doubles are read through raw pointers, so the assembly must allow
						// unsafe code.
						unsafe
						{
							ret.beg_val = (IGSSANAVAL)(*((Double*) lpALREC.ToPointer()));
							lpALREC = IntPtr.Add(lpALREC, sizeof(Double));
							ret.ack_val = (IGSSANAVAL)(*((Double*)lpALREC.ToPointer()));
							lpALREC = IntPtr.Add(lpALREC, sizeof(Double));
							ret.end_val = (IGSSANAVAL)(*((Double*)lpALREC.ToPointer()));
							lpALREC = IntPtr.Add(lpALREC, sizeof(Double));
							ret.worst = (IGSSANAVAL)(*((Double*)lpALREC.ToPointer()));
							lpALREC = IntPtr.Add(lpALREC, sizeof(Double));
						}
						ret.note = (Int32) (IGSSOBJOAN) Marshal.ReadInt32(lpALREC);
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt32));
						lpALREC = IntPtr.Add(lpALREC, sizeof(UInt32));
						// This leaves the pointer at offset 128, the same record size that
						// getCurAlmRecRaw copies.
						lpALREC = IntPtr.Add(lpALREC, sizeof(Double)*4);
					}
				}
			}
			return ret;
		}
		public byte[] getCurAlmRecRaw(out IGSSOBJOAN oan, out IGSSALMNO alno, out IGSSTIME beg_time, out IGSSTIME ack_time, out IGSSTIME end_time)
		{
			byte[] ret = null;
			Int32 rc = 0;
			// The out values get empty defaults first, so they are set even when null is returned.
			beg_time = ack_time = end_time = IGSSTIME.zeroIGSSTime();
			oan = IGSSOBJOAN.GetEmpty();
			alno = IGSSALMNO.UNDEFINED;
			if ( m_hndl != 0)
			{
				READSTATE stat = CGetData.readNextRecord(m_hndl, ref rc);
				if ( READSTATE.FAILED == stat )
				{
					throw new dataClientExeption("getCurAlmRec, readNextRecord", rc);
				}
				if ( READSTATE.ALLOK == stat )
				{
					IntPtr lpALREC = getCurAlmRec(m_hndl);
					IntPtr lpWR = lpALREC;
					if ( IntPtr.Zero != lpALREC )
					{
						oan = (IGSSOBJOAN)Marshal.ReadInt32(lpWR);
						lpWR = IntPtr.Add(lpWR, sizeof(UInt32));
						// Skips the 20 bytes from offset 4 to 24 that getCurAlmRec walks field by
						// field, landing on alno.
						lpWR = IntPtr.Add(lpWR, (sizeof(Int32)+sizeof(Byte)+sizeof(Byte)+sizeof(UInt16) + sizeof(UInt32)*3));
						alno = (IGSSALMNO) Marshal.ReadInt32(lpWR);
						lpWR = IntPtr.Add(lpWR, sizeof(UInt32));
						lpWR = IntPtr.Add(lpWR, sizeof(UInt32));
						beg_time = (IGSSTIME) DateTime.FromFileTimeUtc(Marshal.ReadInt64(lpWR));
						lpWR = IntPtr.Add(lpWR, sizeof(UInt64));
						ack_time = (IGSSTIME) DateTime.FromFileTimeUtc(Marshal.ReadInt64(lpWR));
						lpWR = IntPtr.Add(lpWR, sizeof(UInt64));
						end_time = (IGSSTIME)DateTime.FromFileTimeUtc(Marshal.ReadInt64(lpWR));
						lpWR = IntPtr.Add(lpWR, sizeof(UInt64));
						// here are doubles and UInt32  -> 40
						ret = new byte[128];
						Marshal.Copy(lpALREC, ret, 0,  128);
					}
				}
			}
			return ret;
		}
	} //  CAlmList
}
