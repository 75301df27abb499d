/*
 * Reads live values, with their alarm state and text, from the IGSS data client library through a
 * native handle. After the constructor opens the handle, addRequest registers each object and atom
 * to watch. Each getCurOnlRec call advances the reader by one record and copies it into an
 * ONLINEVAL. ONLINEVAL turns a value into a display colour: a value that is passive or has bad
 * quality takes the passive colours from the head element in Config. Any other value in alarm
 * takes its colour from the alarm's text entry. Dispose runs the base disposal before closing a
 * nonzero handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace IGSS
{
    public class CGetOnlData : IGSS.CGetData, System.IDisposable
    {
        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern uint initGetOnlData(string lpServerName, bool remoteAccess, out CONNECT_RC rc);

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool AddOnlRequest(uint handle, IGSSOBJOAN oan, IGSS_ATOMIX at, out int rc);

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr getCurOnlRec(uint handle);

        [DllImport("IGSSdataClient9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void closeGetOnlData(uint handle);

        internal CGetOnlData(string serverName, bool remoteAccess)
            :base(serverName,remoteAccess)
        {
            m_hndl = initGetOnlData(serverName, remoteAccess, out m_rcInit);
            if (m_rcInit != CONNECT_RC.SUCCESS) 
                throw new dataClientExeption("CGetOnlData", m_rcInit);
        }

        public override void Dispose()
        {
            base.Dispose();
            if (m_hndl != 0)
                closeGetOnlData(m_hndl);
        }

        /// <summary>
        /// A request names only an object and atom, with no interval; a false return throws with
        /// the native rc.
        /// </summary>
        public void addRequest(IGSSOBJOAN oan, IGSS_ATOMIX at)
        {
            int rc = 0;
            if (!AddOnlRequest(m_hndl, oan, at, out rc))
                throw new dataClientExeption("CGetOnlData, addRequest", rc);
        }

        /// <summary>
        /// Returns null when the handle is 0, when the read state is neither FAILED nor RECRIVED,
        /// or when the native pointer is null; FAILED throws.
        /// </summary>
        public ONLINEVAL getCurOnlRec()
        {
            ONLINEVAL vl = null;
            int rc = 0;
            if (m_hndl != 0)
            {
                IGSS.READSTATE res = readNextRecord(m_hndl, ref rc);
                if (IGSS.READSTATE.FAILED == res)
                    throw new dataClientExeption("getCurOnlRec, readNextRecord", rc);
                else if (IGSS.READSTATE.RECRIVED == res)
                {
                    IntPtr ptr = getCurOnlRec(m_hndl);
                    if (IntPtr.Zero !=  ptr)
                    {
                        vl = new ONLINEVAL();
                        // Here oan, atom, alarm number and alarm state are each four bytes, at
                        // offsets 0, 4, 8 and 12. The FILETIME follows at 16, quality at 24, the
                        // double at 28 and ANSI text at 36.
                        vl.oan = (IGSS.IGSSOBJOAN)(Marshal.ReadInt32(ptr));
                        ptr = IntPtr.Add(ptr, 4);
                        vl.atom = (IGSS.IGSS_ATOMIX)(Marshal.ReadInt32(ptr));
                        ptr = IntPtr.Add(ptr, 4);
                        vl.alno = (IGSS.IGSSALMNO)(Marshal.ReadInt32(ptr));
                        ptr = IntPtr.Add(ptr, 4);
                        vl.almState = (ALMASK)(Marshal.ReadInt32(ptr));
                        ptr = IntPtr.Add(ptr, 4);
                        // The FILETIME is taken as UTC.
                        vl.time = (IGSSTIME)(DateTime.FromFileTimeUtc(Marshal.ReadInt64(ptr)));
                        ptr = IntPtr.Add(ptr, 8);
                        vl.quality = (IGSSQUALITY)(uint)(Marshal.ReadInt32(ptr));
                        ptr = IntPtr.Add(ptr, 4);
                        vl.val = (IGSSANAVAL)(double)Marshal.PtrToStructure(ptr, typeof(double));
                        ptr = IntPtr.Add(ptr, 8);
                        // PtrToStringAnsi reads up to the first zero byte, so text shorter than
                        // its 245-byte slot is not padded.
                        vl.sval = Marshal.PtrToStringAnsi(ptr) ;
                        ptr = IntPtr.Add(ptr, 245);
                    }
                }
            }            
            return vl;
        }

        /// <summary>
        /// Copy of one online record, which also decides how the value is coloured for display.
        /// </summary>
        public class ONLINEVAL
        {
            public IGSSOBJOAN oan;
            public IGSS_ATOMIX atom;
            public IGSSALMNO alno;
            public ALMASK almState;
            public IGSSTIME time;
            public IGSSQUALITY quality;
            public IGSSANAVAL val;
            public String sval;

            public bool isPassive()
            {
                if (val.IsNaN())
                    return true;
                return false;
            }

            public bool isBadQuality()
            {
                // Any OPC quality other than 0x3 counts as bad, and so does a spooled value even
                // when its OPC quality is 0x3.
                if (quality.opcQuality != 0x3 || quality.igssSpool == true)
                    return true;
                return false;            
            }

            /// <summary>
            /// Starts from Transparent and returns that when nothing below picks a colour, for
            /// instance an alarm while showAlarm is false.
            /// </summary>
            public Color getDisplayColor(IGSS.Config conf, bool showAlarm, int alarmPhase)
            {
                Color color = Color.Transparent;
                
                if (isPassive() || isBadQuality())
                {
                    // Passive and bad-quality values take their colours from the element stored
                    // under oan 0, read as elmHead.
                    IGSS.elmHead head = conf.Felms[(IGSSOBJOAN)0] as IGSS.elmHead; 
                    color = head.icPasive;
                    // The blink colour is used only when fully opaque (alpha 255) and only on odd
                    // phases, so alarmPhase 3 gives icBlinkPasive while 4 gives icPasive.
                    if (head.icBlinkPasive.A == 255 && (alarmPhase&1) == 1)
                        color = head.icBlinkPasive;
                }
                else
                {
                    if (almState != ALMASK.A_NORMAL_ACKNOWLEDGED
                        && alno != IGSSALMNO.IGS_NOALNO)
                    {
                        if (showAlarm)
                        {
                            // ack comes from enum order: any state at or below
                            // A_HIGH_UNACKNOWLEDGED sets it true.
                            bool ack = (almState <= ALMASK.A_HIGH_UNACKNOWLEDGED);
                            IGSS.ALTEXT altext = conf.atexts[alno];
                            // With no text entry the colour stays Transparent. A blinking alarm
                            // shows its colour only in phases where getPhasedAlarmBlink is true,
                            // and stays Transparent in the others.
                            if (altext != null && (!altext.getAlarmBlink(ack) || altext.getPhasedAlarmBlink(alarmPhase)))
                                color = altext.getAlarmColor(ack);
                        }
                    }
                }

                return color;
            }
        }
    }
}
