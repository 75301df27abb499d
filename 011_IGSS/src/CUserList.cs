/*
 * Reads user records through a native handle and returns each one as a USERINFO that pairs an id
 * with a name. The constructor opens the handle and throws on a failed connect. getCurUSerRec
 * advances the native cursor with the base readNextRecord and copies the current record, returning
 * null when none was read. Dispose closes the handle.
 */
namespace IGSS
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Plain holder; the parameterless constructor lets getCurUSerRec fill the fields one at a
	/// time.
	/// </summary>
	public class USERINFO
	{
		public IGSSUSER userID;
		public String userName;

		public USERINFO()
		{}
		public USERINFO(
			IGSSUSER userID,
			String userName
			)
		{
			this.userID = userID;
			this.userName = userName;
		}
	} //USERINFO

	public class CGetUserData : CGetData
	{
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention=CallingConvention.Cdecl)]
		private static extern UInt32 initGetUserData(String lpServerName, bool remoteAccess, ref CONNECT_RC rc);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern IntPtr getCurUserRec(UInt32 handle);
		[DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
		private static extern void closeGetUserData(UInt32 handle);

		public CGetUserData(
			String serverName, 
			bool remoteAccess
			) : base(serverName, remoteAccess)
		{
			m_hndl = initGetUserData(serverName, remoteAccess, ref m_rcInit);
			if ( m_rcInit != CONNECT_RC.SUCCESS)
			{
				throw new dataClientExeption("CGetUserData", m_rcInit);
			}
		} //CGetUserData::CGetUserData

		public override void Dispose()
		{
			base.Dispose ();
			if ( m_hndl != 0 )
			{
				closeGetUserData(m_hndl);
			}
		} //CGetUserData::Dispose

		public USERINFO getCurUSerRec()
		{
			USERINFO ret = null;
			Int32 rc = 0;
			if ( m_hndl != 0)
			{
				READSTATE stat = CGetData.readNextRecord(m_hndl, ref rc);
				if ( READSTATE.FAILED == stat )
				{
					throw new dataClientExeption("getCurUserRec, readNextRecord", rc);
				}
				if ( READSTATE.ALLOK == stat )
				{
					IntPtr lpUser = getCurUserRec(m_hndl);
					if ( IntPtr.Zero != lpUser )
					{
						ret = new USERINFO();
						// The id is the first 4 bytes. The name follows at offset 4 as a
						// null-terminated ANSI string in a 9-byte area, as the advance after it
						// shows.
						ret.userID = (IGSSUSER) Marshal.ReadInt32(lpUser);
						lpUser = IntPtr.Add(lpUser, sizeof(UInt32));
						ret.userName = Marshal.PtrToStringAnsi(lpUser);
						lpUser = IntPtr.Add(lpUser, sizeof(Byte)* (8) + 1);
					}
				}
			}
			return ret;
		} // CGetUserData::getCurUSerRec
	} //  CUserList
}
