using System;
using System.Runtime.InteropServices;

namespace IGSS
{
    public static class Apmsgw
    {
        //! Success when calling an IGSS function
        public const short SUCCESS = 0;
        //! Failure when calling an IGSS function
        public const short FAILURE = (-1);

        #region native dll exports
        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void dcop_control(COMSTATE state, OPCODE stat_opt);
        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern short sendAPLogoutCmd(int flag);
        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern short changeLanguage(string newLang, short ourappl_w_id);

        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void ap_op_analyzeCtrl(bool analyzerOn);

        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ap_op_analyseCtrl_dblVal(IntPtr atomvals, short cnt);

        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ap_op_analyseCtrl_strVal(IntPtr atomvals, short cnt);

        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool ap_op_analyseCtrl_alrec(IntPtr alarms, short cnt);

        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMaxAnalyseDblVals();

        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMaxAnalyseStrVals();

        [DllImport("apmsgw9.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMaxAnalyseAlarmChg();
        #endregion

        public struct ANALYZE_ATOMVAL_DBL
        {
            public IGSSOBJOAN oan;
            public IGSS_ATOMIX at;
            public IGSSANAVAL val;
            public IGSSTIME time;
            public IGSSQUALITY quality;
            public IGSSUSER user;
        }

        /// <summary>
        /// Packs each entry into 32 bytes: oan 4, at 4, double 8, FILETIME 8, quality 4, user 4.
        /// Too many entries returns false without calling native code.
        /// </summary>
        public unsafe static bool ap_op_analyseCtrl_dblVal(ANALYZE_ATOMVAL_DBL[] atomvals)
        {
            // See marshaling logic & base code in ap_op_analyseCtrl_dblVal :
            //typedef struct {
            //   IGSSOBJOAN oan;
            //   IGSS_ATOMIX at;      // no alternative structs, int only in v9, and one must give a at in v9 (where there was ignored in v5)
            //   IGSSANAVAL val;      // real64
            //   IGSSTIME time;       // FILETIME struct windows
            //   IGSSQUALITY quality; // IGSS_QUALITY_GOOD = 0
            //   IGSSUSER user;	
            //} ANALYZE_ATOMVAL;      

            if (atomvals.Length > getMaxAnalyseDblVals())
                return false;

            IntPtr vals = Marshal.AllocHGlobal(atomvals.Length * 32);
            IntPtr valsP = vals;
            foreach (ANALYZE_ATOMVAL_DBL v in atomvals)
            {
                Marshal.WriteInt32(valsP, (int)v.oan);
                valsP = IntPtr.Add(valsP, sizeof(int));

                Marshal.WriteInt32(valsP, (int)v.at);
                valsP = IntPtr.Add(valsP, 4);

                double* valP = (double*)valsP;
                *valP = (double)v.val;
                valsP = IntPtr.Add(valsP, sizeof(double));

                // The time is written as a UTC FILETIME.
                Marshal.WriteInt64(valsP, ((DateTime)v.time).ToFileTimeUtc());
                valsP = IntPtr.Add(valsP, sizeof(Int64)); // skip FILETIME size ;  

                Marshal.WriteInt32(valsP, (int)((UInt32)v.quality));
                valsP = IntPtr.Add(valsP, sizeof(int));

                Marshal.WriteInt32(valsP, (int)v.user);
                valsP = IntPtr.Add(valsP, sizeof(int));
            }

            // The count is passed as short, so the per-call maximum has to fit into 16 bits.
            bool result = ap_op_analyseCtrl_dblVal(vals, (short)atomvals.Length);
            Marshal.FreeHGlobal(vals);
            return result;
        }

        public struct ANALYZE_ATOMVAL_STR
        {
            public IGSSOBJOAN oan;
            public string val;
            public IGSSTIME time;
            public IGSSQUALITY quality;
            public IGSSUSER user;
        }

        public unsafe static bool ap_op_analyseCtrl_strVal(ANALYZE_ATOMVAL_STR[] atomvals)
        {
            // See marshaling logic & base code in ap_op_analyseCtrl_dblVal :
            //#define IGSS_ATOMIX_MAX_STRLEN 254
            //typedef struct
            //{
            //	IGSSOBJOAN		oan;
            //	char	    	val[IGSS_ATOMIX_MAX_STRLEN+1]; // max 254
            //	IGSSTIME		time;
            //	IGSSQUALITY		quality;
            //	IGSSUSER		user;
            //} ANALYZE_ATOMVAL_STR;

            const int analyzeAtomvalStrSize = 4 + 255 + 1 + sizeof(Int64) + 4 + 4;

            if (atomvals.Length > getMaxAnalyseStrVals())
                return false;

            IntPtr vals = Marshal.AllocHGlobal(atomvals.Length * analyzeAtomvalStrSize); // allocate in one go !
            IntPtr valsP = vals;
            foreach (ANALYZE_ATOMVAL_STR v in atomvals)
            {
                Marshal.WriteInt32(valsP, (int)v.oan);
                valsP = IntPtr.Add(valsP, sizeof(int));

                // if fixed length ... 
                IntPtr sP = Marshal.StringToHGlobalAnsi(v.val);
                IntPtr s1P = sP;

                // Copies the string plus its terminator and zero-fills the rest, so text of 255 or
                // more bytes leaves no terminator in the field.
                for (int j = 0; j < 255; j++)
                {
                    sbyte* valP = (sbyte*)valsP;
                    if (j < v.val.Length + 1)
                    {
                        *valP = *((sbyte*)s1P);
                        s1P = IntPtr.Add(s1P, 1);
                    }
                    else
                    {
                        *valP = 0;
                    }
                    valsP = IntPtr.Add(valsP, 1);  // inc by byte
                }

                valsP = IntPtr.Add(valsP, 1);  // alignment padding before FILETIME

                // The temporary ANSI copy is freed once its bytes are in the packed buffer.
                Marshal.FreeHGlobal(sP);
                Marshal.WriteInt64(valsP, ((DateTime)v.time).ToFileTimeUtc());
                valsP = IntPtr.Add(valsP, sizeof(Int64)); // skip FILETIME size ;  

                Marshal.WriteInt32(valsP, (int)((UInt32)v.quality));
                valsP = IntPtr.Add(valsP, sizeof(int));

                Marshal.WriteInt32(valsP, (int)v.user);
                valsP = IntPtr.Add(valsP, sizeof(int));
            }

            bool result = ap_op_analyseCtrl_strVal(vals, (short)atomvals.Length);
            Marshal.FreeHGlobal(vals);
            return result;
        }

        public static bool ap_op_analyseCtrl_alrec(Byte[][] rawAlrecs)
        {
            // See marshaling logic & base code in ap_op_analyseCtrl_alrec :
            if (rawAlrecs.Length > getMaxAnalyseAlarmChg())
                return false;

            // The buffer size comes from the first record's length, so every record must have that
            // size; an empty array throws here.
            IntPtr aledata = Marshal.AllocHGlobal(rawAlrecs.Length * rawAlrecs[0].Length);  // Assume they are all equal size
            IntPtr aledataP = aledata;
            foreach (Byte[] alData in rawAlrecs)
            {
                Marshal.Copy(alData, 0, aledataP, alData.Length);
                aledataP = IntPtr.Add(aledataP, alData.Length);
            }


            // The native result is returned to the caller.
            bool result = ap_op_analyseCtrl_alrec(aledata, (short)rawAlrecs.Length);

            Marshal.FreeHGlobal(aledata);

            return result;
        }


        public static int GetDCLockCount()
        {
            int result = 0;

            // The count is 0 when the main window of the data collector is not found.
            int lockingHWND = (int)Win32.FindWindow("IX32_V9_DCmainWinClass", null);
            if (lockingHWND != 0)
                result = Win32.SendMessage(lockingHWND, 1353u, 0L, 0L);    // use windows messages directly, platform would throw at dlls for public access

            return result;
        }
    }
}
