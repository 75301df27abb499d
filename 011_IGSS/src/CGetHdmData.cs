/*
 * Reads historical records from the IGSS data client library through a native handle, for the
 * archive type given when the object is built. The constructor opens the handle and throws unless
 * the connect code is SUCCESS. addRequest registers objects and setInterval sets the UTC time
 * range. Each getCurHdmRec call then advances the native reader by one record and copies it into a
 * new REDVAL. Dispose runs the base disposal before closing a nonzero handle.
 */
using System;
using System.Runtime.InteropServices;

namespace IGSS
{
    public class CGetHdmData : CGetData, System.IDisposable
    {
        /// <summary>
        /// RAW and UNKNOWN are both 0, so asking for raw data and leaving the type unknown send the
        /// same value to initGetHdmData; HOUR, DAY and MONTH are 1 to 3.
        /// </summary>
        public enum HDMTYPE
        {
            UNKNOWN = 0,
            RAW = UNKNOWN,
            HOUR = 1,
            DAY = 2,
            MONTH = 3
        }

        /// <summary>
        /// YES and PREVIOUS are the same bit, 1, and NO is 0.
        /// </summary>
        [Flags]
        public enum REQUIRE
        {
            PREVIOUS = 1,
            NO = 0, YES = PREVIOUS
        }

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern uint initGetHdmData(string lpServerName, bool remoteAccess, HDMTYPE hdmType, out CONNECT_RC rc);

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool AddHdmRequest(uint handle, string objName, string areaName, byte tabIx, byte drm, IGSSOBJOAN oan, REQUIRE require, out int rc);

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool SetHdmInterval(uint handle, long lpftStart, long lpftEnd);

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr getCurHdmRec(uint handle);        

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void closeGetHdmData(uint handle);

        internal CGetHdmData(string serverName, bool remoteAccess, HDMTYPE hdmType)
            :base(serverName,remoteAccess)
        {
            // hdmType goes only to initGetHdmData, so the archive type is chosen once, when the
            // handle opens.
            m_hndl = initGetHdmData(serverName, remoteAccess,hdmType, out m_rcInit);
            if (m_rcInit != CONNECT_RC.SUCCESS) 
                throw new dataClientExeption("CGetHdmData", m_rcInit);
        }

        public override void Dispose()
        {
            base.Dispose();
            if (m_hndl != 0)
                closeGetHdmData(m_hndl);
        }

        public void addRequest(string objName, string areaName, int tabIx, DR drm, IGSSOBJOAN oan, REQUIRE require)
        {
            int rc = 0;
            // tabIx and drm are cast to byte, keeping only the low 8 bits in the default unchecked
            // context, so a tabIx of 260 becomes 4. A false return throws with the native rc.
            if (!AddHdmRequest(m_hndl, objName, areaName, (byte)tabIx, (byte)drm, oan, require, out rc))
                throw new dataClientExeption("CGetHdmData, addRequest", rc);
        }

        /// <summary>
        /// Returns the native result without throwing on false; ToFileTimeUtc itself throws
        /// ArgumentOutOfRangeException for a time before the FILETIME epoch.
        /// </summary>
        public bool setInterval(IGSSTIME lpftStart, IGSSTIME lpftEnd)
        {
            // The bounds are UTC times, as the records are.
            return SetHdmInterval(m_hndl, ((DateTime)lpftStart).ToFileTimeUtc(), ((DateTime)lpftEnd).ToFileTimeUtc());
        }

        /// <summary>
        /// Returns null when the handle is 0, when the read state is neither FAILED nor RECRIVED,
        /// or when the native pointer is null; FAILED throws.
        /// </summary>
        public REDVAL getCurHdmRec()
        {
            REDVAL vl = null;
            int rc = 0;
            if (m_hndl != 0)
            {
                IGSS.READSTATE res = readNextRecord(m_hndl, ref rc);
                if (IGSS.READSTATE.FAILED == res)
                    throw new dataClientExeption("getCurHdmRec, readNextRecord", rc);
                else if (IGSS.READSTATE.RECRIVED == res)
                {
                    IntPtr ptr = getCurHdmRec(m_hndl);
                    if (IntPtr.Zero != ptr)
                    {
                        // Packed layout read field by field: oan at 0, one-byte atom at 4,
                        // one-byte drm at 5, signed two-byte period at 6, FILETIME at 8, double at
                        // 16 and quality at 24.
                        vl = new REDVAL();
                        vl.oan = (IGSS.IGSSOBJOAN)(Marshal.ReadInt32(ptr));
                        ptr = IntPtr.Add(ptr, 4);
                        vl.atom = (IGSS.IGSS_ATOMIX)(Marshal.ReadByte(ptr));
                        ptr = IntPtr.Add(ptr, 1);
                        vl.drm = (DR)(Marshal.ReadByte(ptr));
                        ptr = IntPtr.Add(ptr, 1);
                        vl.period = (Int32)(Marshal.ReadInt16(ptr));
                        ptr = IntPtr.Add(ptr, 2);
                        vl.time = (IGSSTIME)(DateTime.FromFileTimeUtc(Marshal.ReadInt64(ptr)));
                        ptr = IntPtr.Add(ptr, 8);
                        vl.value = (IGSSANAVAL)(double)Marshal.PtrToStructure(ptr, typeof(double));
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
