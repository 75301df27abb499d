/*
 * Reads Bcl history records from the IGSS data client library through a native handle. The
 * constructor opens the handle and throws unless the connect code is SUCCESS. Callers then
 * register objects with addRequest, bound the time range with setInterval and call getCurBclRec
 * repeatedly. Each of those calls moves the native reader on one record through readNextRecord and
 * copies that record into a new REDVAL. Dispose runs the base disposal first, then closes the
 * handle when it is nonzero.
 */
using System;
using System.Runtime.InteropServices;

namespace IGSS
{
    public class CGetBclData : CGetData, System.IDisposable
    {

        /// <summary>
        /// Flags enum in which YES and PREVIOUS share the value 1, so either name sends the same
        /// bit to AddBclRequest.
        /// </summary>
        [Flags]
        public enum REQUIRE
        {
            PREVIOUS = 1,
            NO = 0, YES = PREVIOUS
        }

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern uint initGetBclData(string lpServerName, bool remoteAccess, out CONNECT_RC rc);

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool AddBclRequest(uint handle, string objName, string areaName, byte tabIx, byte drm,IGSSOBJOAN oan, REQUIRE require, out int rc);

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool SetBclInterval(uint handle, long lpftStart, long lpftEnd);  
      
        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr getCurBclRec(uint handle);        

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void closeGetBclData(uint handle);

        internal CGetBclData(string serverName, bool remoteAccess)
            :base(serverName,remoteAccess)
        {
            m_hndl = initGetBclData(serverName, remoteAccess, out m_rcInit);
            if (m_rcInit != CONNECT_RC.SUCCESS) 
                throw new dataClientExeption("CGetBclData", m_rcInit);
        }

        public override void Dispose()
        {
            base.Dispose();
            if (m_hndl != 0)
                closeGetBclData(m_hndl);
        }

        public void addRequest(string objName, string areaName, int tabIx, DR drm,IGSSOBJOAN oan, REQUIRE require)
        {
            int rc = 0;
            // tabIx and drm are narrowed to a byte, and in the default unchecked context only the
            // low 8 bits pass, so a tabIx of 300 arrives as 44. A false return throws, carrying
            // the native code from rc.
            if (!AddBclRequest(m_hndl, objName, areaName, (byte)tabIx, (byte)drm, oan, require, out rc))
                throw new dataClientExeption("CGetBclData, addREquest", rc);
        }

        public bool setInterval( IGSSTIME lpftStart, IGSSTIME lpftEnd)
        {
            // The bounds are UTC times, as the records are.
            return SetBclInterval(m_hndl, ((DateTime)lpftStart).ToFileTimeUtc(), ((DateTime)lpftEnd).ToFileTimeUtc());
        }


        /// <summary>
        /// Returns null when the handle is 0, when readNextRecord reports a state other than FAILED
        /// or RECRIVED, or when the native record pointer is null; FAILED throws instead.
        /// </summary>
        public REDVAL getCurBclRec()
        {
            REDVAL vl = null;
            int rc = 0;
            if (m_hndl != 0)
            {
                IGSS.READSTATE res = readNextRecord(m_hndl, ref rc);
                if (IGSS.READSTATE.FAILED == res)
                    throw new dataClientExeption("getCurBclRec, readNextRecord", rc);
                else if (IGSS.READSTATE.RECRIVED == res)
                {
                    IntPtr ptr = getCurBclRec(m_hndl);
                    if (IntPtr.Zero != ptr)
                    {
                        // Fields are read at fixed offsets of a packed native record: oan at 0,
                        // one-byte atom at 4, one-byte drm at 5, two-byte period at 6, FILETIME at
                        // 8, double value at 16 and quality at 24, 28 bytes in all.
                        vl = new REDVAL();
                        vl.oan = (IGSS.IGSSOBJOAN)(Marshal.ReadInt32(ptr));
                        ptr = IntPtr.Add(ptr, 4);
                        vl.atom = (IGSS.IGSS_ATOMIX)(Marshal.ReadByte(ptr));
                        ptr = IntPtr.Add(ptr, 1);
                        vl.drm = (DR)(Marshal.ReadByte(ptr));
                        ptr = IntPtr.Add(ptr, 1);
                        // The Int16 is sign-extended, so a stored 0xFFFF becomes a period of -1.
                        vl.period = (Int32)(Marshal.ReadInt16(ptr));
                        ptr = IntPtr.Add(ptr, 2);
                        vl.time = (IGSSTIME)( DateTime.FromFileTimeUtc(Marshal.ReadInt64(ptr)));
                        ptr = IntPtr.Add(ptr, 8);
                        vl.value = (IGSSANAVAL)(double)Marshal.PtrToStructure(ptr,typeof(double));
                        ptr = IntPtr.Add(ptr, 8);
                        vl.quality = (IGSSQUALITY)(uint)(Marshal.ReadInt32(ptr));
                        ptr = IntPtr.Add(ptr, 4);
                    }
                }
            }
            return vl;
        }
    }

}
