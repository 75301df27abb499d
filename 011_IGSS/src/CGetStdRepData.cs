/*
 * Reads standard-report formats, sections and elements from a native data client and links a
 * report format to an RMS reference. Each public method calls newSession, which closes any open
 * handle and opens a new one, then makes one request and pulls records with readNextRecord until
 * it stops returning NEXT. Each record comes back as a packed native buffer that is decoded field
 * by field at fixed byte offsets into an object keyed by its ID. A failed request or read throws
 * dataClientExeption carrying the native return code. The handle stays in m_hndl until the next
 * newSession or Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace IGSS
{
    public class CGetStdRepData : CGetData, IDisposable
    {
        /// <summary>
        /// Reports the connection result through rc; the returned handle is the one every other
        /// import here takes.
        /// </summary>
        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt32 initGetStdRepData(string lpServerName, bool remoteAccess, ref CONNECT_RC rc);

        /// <summary>
        /// Starts a listing that is then read one record at a time; false means the request failed
        /// and rc holds the reason.
        /// </summary>
        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool requestListFormats(UInt32 handle, ref int rc);

        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool requestListSections(UInt32 handle, ref int rc);

        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool requestListElems(UInt32 handle, ref int rc);

        /// <summary>
        /// Returns a pointer to the raw bytes of the record the last read moved to; the callers
        /// skip the record when this is zero.
        /// </summary>
        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr getCurStdRepFormat(UInt32 handle);

        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr getCurStdRepSection(UInt32 handle);

        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr getCurStdRepElem(UInt32 handle);

        /// <summary>
        /// Takes the RMS id as text; false means failure, with the code in rc.
        /// </summary>
        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool repFmtAttachRMS(UInt32 handle, int formatID, string RMSid, ref int rc);

        [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern void closeGetStdRepData(UInt32 handle);

        internal CGetStdRepData(string serverName, bool remoteAccess) : base(serverName, remoteAccess) { }

        /// <summary>
        /// Runs the base cleanup first, then closes this class's own native session.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            cleanupSession();    
        }

        private void cleanupSession()
        {
            // Zero marks "no open session", so calling this twice closes the handle only once.
            if (m_hndl != 0)
            {
                closeGetStdRepData(m_hndl);
            }
            m_hndl = 0;
        }

        private void newSession()
        {
            // Closes the previous session first, so each listing starts on a fresh handle and no
            // earlier handle is left open.
            cleanupSession();
            m_hndl = initGetStdRepData(m_serverName, m_remoteAccess, ref m_rcInit);
            // On failure the exception carries the connect code, and m_hndl keeps whatever the
            // init call returned.
            if (m_rcInit != CONNECT_RC.SUCCESS)
            {
                throw new dataClientExeption("CGetStdRepData", m_rcInit);
            }
        }

        public Dictionary<int, ReportFormat> listStdRepFormats()
        {
            Dictionary<int, ReportFormat> retDic = null;
            int rc = 0;
            IntPtr pData = IntPtr.Zero;
            newSession();
            if (requestListFormats(m_hndl, ref rc))
            {
                retDic = new Dictionary<int, ReportFormat>();
                READSTATE readState;
                // The loop ends on any state other than NEXT; only FAILED is turned into an
                // exception below, and every other end state returns the dictionary built so far.
                while (READSTATE.NEXT == (readState = readNextRecord(m_hndl, ref rc)))
                {
                    if (IntPtr.Zero != (pData = getCurStdRepFormat(m_hndl)))
                    {
                        ReportFormat retItem = new ReportFormat();
                        // Packed layout with no padding: ID at offset 0, name in a 32-byte slot at
                        // 4, type at 36, default flag byte at 40, GUID text in a 40-byte slot at
                        // 41, for 81 bytes in all.
                        retItem.formatID = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        // PtrToStringAnsi stops at the first NUL, so the name must end inside its
                        // 32-byte slot, or it runs into the next field.
                        retItem.formatName = Marshal.PtrToStringAnsi(pData);
                        pData = IntPtr.Add(pData, 32);
                        retItem.formatType = (REPFMTTYPE)Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        retItem.fmtDefault = 0 != Marshal.ReadByte(pData);
                        pData = IntPtr.Add(pData, 1);
                        string tmpGuid = Marshal.PtrToStringAnsi(pData);
                        pData = IntPtr.Add(pData, 40);
                        // An empty GUID string maps to Guid.Empty; any other text must parse as a
                        // GUID, or the Guid constructor throws FormatException.
                        if (tmpGuid.Length == 0)
                        {   // no RMS reference
                            retItem.RMSref = Guid.Empty;
                        }
                        else
                        {
                            retItem.RMSref = new Guid(tmpGuid);
                        }
                        // Dictionary.Add throws ArgumentException if two records carry the same
                        // format ID.
                        retDic.Add(retItem.formatID, retItem);
                    }
                }
                if (READSTATE.FAILED == readState)
                {
                    throw new dataClientExeption("listStdRepFormats, readNextRecord", rc);
                }
            }
            else
            {
                throw new dataClientExeption("listStdRepFormats, requestLIstFormats", rc);
            }
            // Every failure path throws, so a returned dictionary is never null, though it may be
            // empty.
            return retDic;
        }

        public Dictionary<int, ReportSection> listStdRepSections()
        {
            Dictionary<int, ReportSection> retDic = null;
            int rc = 0;
            IntPtr pData = IntPtr.Zero;
            newSession();
            if (requestListSections(m_hndl, ref rc))
            {
                retDic = new Dictionary<int, ReportSection>();
                READSTATE readState;
                while (READSTATE.NEXT == (readState = readNextRecord(m_hndl, ref rc)))
                {
                    if (IntPtr.Zero != (pData = getCurStdRepSection(m_hndl)))
                    {
                        ReportSection retItem = new ReportSection();
                        // Offsets: section ID at 0, format ID at 4, description in a 255-byte slot
                        // at 8, page-break byte at 263, serial number at 264, for 268 bytes.
                        retItem.sectionID = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        retItem.formatID = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        retItem.description = Marshal.PtrToStringAnsi(pData);
                        pData = IntPtr.Add(pData, 255);
                        retItem.pageBreak = 0 != Marshal.ReadByte(pData);
                        pData = IntPtr.Add(pData, 1);
                        retItem.serialNo = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        // Keyed by section ID; a repeated ID makes Add throw.
                        retDic.Add(retItem.sectionID, retItem);
                    }
                }
                if (READSTATE.FAILED == readState)
                {
                    throw new dataClientExeption("listStdRepSections, readNextRecord", rc);
                }
            }
            else
            {
                throw new dataClientExeption("listStdRepSections, requestListSections", rc);
            }
            return retDic;
        }

        public Dictionary<int, ReportElem> listStdRepElems()
        {
            Dictionary<int, ReportElem> retDic = null;
            int rc = 0;
            IntPtr pData = IntPtr.Zero;
            newSession();
            if (requestListElems(m_hndl, ref rc))
            {
                retDic = new Dictionary<int, ReportElem>();
                READSTATE readState;
                while (READSTATE.NEXT == (readState = readNextRecord(m_hndl, ref rc)))
                {
                    if (IntPtr.Zero != (pData = getCurStdRepElem(m_hndl)))
                    {
                        ReportElem retItem = new ReportElem();
                        // Offsets: element ID 0, section ID 4, area 8 and ename 40 (32 bytes
                        // each), tabIx 72, reduction 76, description 80 (255 bytes), unit 335 (16
                        // bytes), decimals 351, serial 355, then four flag bytes at 359 to 362,
                        // for 363 bytes.
                        retItem.elmID = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        retItem.sectionID = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        retItem.area = Marshal.PtrToStringAnsi(pData);
                        pData = IntPtr.Add(pData, 32);
                        retItem.ename = Marshal.PtrToStringAnsi(pData);
                        pData = IntPtr.Add(pData, 32);
                        retItem.tabIx = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        // The raw integer is cast straight to DR; a value with no named member
                        // still converts without error.
                        retItem.reduction = (DR)Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        retItem.description = Marshal.PtrToStringAnsi(pData);
                        pData = IntPtr.Add(pData, 255);
                        retItem.unit = Marshal.PtrToStringAnsi(pData);
                        pData = IntPtr.Add(pData, 16);
                        retItem.decimals = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        retItem.serialNo = Marshal.ReadInt32(pData);
                        pData = IntPtr.Add(pData, 4);
                        // Each flag is one byte, and any nonzero value counts as true.
                        retItem.totalInReport = 0 != Marshal.ReadByte(pData);
                        pData = IntPtr.Add(pData, 1);
                        retItem.idealInReport = 0 != Marshal.ReadByte(pData);
                        pData = IntPtr.Add(pData, 1);
                        retItem.redInReport = 0 != Marshal.ReadByte(pData);
                        pData = IntPtr.Add(pData, 1);
                        retItem.varInReport = 0 != Marshal.ReadByte(pData);
                        pData = IntPtr.Add(pData, 1);
                        // Keyed by element ID; a repeated ID makes Add throw.
                        retDic.Add(retItem.elmID, retItem);
                    }
                }
                if (READSTATE.FAILED == readState)
                {
                    throw new dataClientExeption("listStdRepElems, readNextRecord", rc);
                }
            }
            else
            {
                throw new dataClientExeption("listStdRepElems, requestListElems", rc);
            }
            return retDic;
        }

        /// <summary>
        /// Overloads the native import by parameter types, opening its own session first just as
        /// the list methods do.
        /// </summary>
        public void repFmtAttachRMS(int formatID, Guid RMSid)
        {
            int rc = 0;
            newSession();
            // Format "D" sends the GUID as 32 hex digits in hyphenated groups, 36 characters in
            // all, without braces.
            if (!repFmtAttachRMS(m_hndl, formatID, RMSid.ToString("D"), ref rc))
            {
                throw new dataClientExeption("repFmtAttachRMS", rc);
            }
        }
    }
}
