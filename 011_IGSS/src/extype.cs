/*
 * Gives typed views over three fixed-layout records in a shared memory block: external type
 * descriptions (EXTYPE), driver settings (DRVCNF) and application status (APPSTATUS). Each
 * instance stores only a CshMemBlock and a base offset, m_idx. Every getter and setter reads or
 * writes the block directly at m_idx plus a constant field offset, so no value is cached and each
 * access sees the current shared contents. APPSTATUS packs eight two-bit state flags into its
 * first 32-bit word. Its getInfoText combines those flags with igssInfo to build a readable
 * status.
 */
using System;
using IGSS.NUMValues;

namespace IGSS
{
    /// <summary>
    /// Domain: Alles 
    /// Summary: Description of the external type in a formated structure IIEXTYPE
    /// </summary>
    public class EXTYPE
    {
        // Externa type, must match /server/imod/schbasc.inc/hpp
        public const int ITBYTE = 0;
        public const int ITDOUBLE = 1;
        /// <summary>
        /// ILLEGAL begins the list of external type codes below, but it has the value 0, the same
        /// as ITBYTE. Results of getType and external type codes must therefore not be compared
        /// with each other.
        /// </summary>
        public const int ILLEGAL = 0;

        public const int STRNG = 1;
        public const int FP8 = 2;
        public const int FP16 = 3;
        public const int FP32 = 4;
        public const int BCD16 = 5;
        public const int BCD32 = 6;
        public const int TIMR = 7;
        public const int COUNTR = 8;
        public const int GP32 = 9;
        public const int TPERM = 10;
        public const int FP13XA2 = 11;
        public const int FP28 = 12;
        public const int SATTANA = 13;
        public const int SATTR16 = 14;
        public const int SATTR32 = 15;
        public const int STWSTRNG = 16;
        public const int SQDSTRNG = 17;
        public const int PNTSTRNG = 18;
        public const int PNTINTEGER = 19;
        public const int PNTLONGINT = 20;
        public const int PNTREAL = 21;
        public const int SQDREAL = 22;
        public const int SQDCOUNTR = 23;
        public const int FP32X = 24;
        public const int BCD32X = 25;
        public const int INTSP8 = 26;
        public const int IEEEFLOAT = 27;
        public const int SAIFLOAT = 28;
        public const int SAIFP8 = 29;
        public const int ALBFLOAT = 30;
        public const int FP8SIGNED = 31;
        public const int BCD13S = 32;
        public const int FP16U = 33;
        public const int FP32U = 34;
        public const int FP32UX = 35;
        public const int SATTR16S = 36;
        public const int FP32EWS = 37;
        public const int DOUBLE = 38;
        public const int SATTR32WS = 39;

        public const int FP1 = 40;
        public const int REALBS = 41;
        public const int FP16UBS = 42;

        /// <summary>
        /// Sorts an external type code into one of two storage categories. The string codes, FP8
        /// and SAIFP8 give ITBYTE. Every other value, including ILLEGAL and numbers outside 0..42,
        /// falls to the default and gives ITDOUBLE. For example, getType(2) (FP8) returns 0 and
        /// getType(4) (FP32) returns 1.
        /// </summary>
        public static int getType(int exttype)
        {
            switch(exttype)
            {
                case STRNG:
                case FP8:
                case STWSTRNG:
                case SQDSTRNG:
                case PNTSTRNG:
                case SAIFP8:
                {
                    return ITBYTE;
                }
                default:
                {
                    return ITDOUBLE;
                }
            }
        }

        /// <summary>
        /// The record layout starts at m_idx: the name has 12 bytes (0..11), the description 80
        /// bytes (12..91), bitlen starts at 92 and mask at 96.
        /// </summary>
        private const int ofsname = 0;
        private const int ofsdesc = 12;
		private const int ofsbitlen = 92;
        private const int ofsmask = 96;

		public string name
		{
			get { return m_shMem.getSharedByteString( m_idx ); }
			set
			{
				// Names of 12 or more characters throw before anything is written, so only lengths
				// 0..11 reach the 12-byte slot that ends where desc starts. A null value throws on
				// Length.
				if(value.Length < 12)
					m_shMem.setSharedByteString( value, m_idx );
				else 
					throw new ArgumentOutOfRangeException();
			}
		}

		public string desc
		{
			get { return m_shMem.getSharedByteString( m_idx + ofsdesc ); }
			set
			{
				// Up to 79 characters are accepted for the 80 bytes between offset 12 and bitlen
				// at 92. A description of 80 characters throws.
				if(value.Length <= 79)
					m_shMem.setSharedByteString( value, m_idx + ofsdesc );
				else
					throw new ArgumentOutOfRangeException();
			}
		}

        public Int16 bitlen
        {
            get { return (Int16)m_shMem.getSharedInt16(m_idx + ofsbitlen); }
            set { m_shMem.setSharedInt16((Int16)value, m_idx + ofsbitlen); }
        }

        public UInt32 mask
        {
            get { return (UInt32)m_shMem.getSharedUInt32(m_idx + ofsmask); }
            set { m_shMem.setSharedUInt32((UInt32)value, m_idx + ofsmask); }
        }

        //	Constructor
        /// <summary>
        /// Desciption of an external type from IIXTYPE
        /// </summary>
        /// <param name="idx">index of extype in array. first index always 0</param>
        /// <param name="shMem">the shared memeory</param>
        public EXTYPE(int idx,CshMemBlock shMem)
        {
			// Only the block and the offset are stored. No shared memory is touched until a
			// property is accessed, and idx is used directly as the byte offset of the name.
			m_shMem = shMem;
            m_idx = idx;
        }

        private CshMemBlock m_shMem;

        private int m_idx;	//	index of the type, always 0..

		internal const int maxExtype = 100;
    }

    /// <summary>
    /// Domain: Alles
    /// Summary: Description of the driver, DRVCNF from shared is used.
    /// One instance for each driver.
    /// </summary>
    public class DRVCNF
    {
        //	Member variable from shared memory
        private const int ofsdrv_id = 0;
        /// <summary>
        /// The offsets are chained so that each field follows the one before it: drv_id takes 4
        /// bytes at 0, vbyte 64 bytes at 4, vlong 64 bytes at 68, segm_len 2 bytes at 132 and
        /// word_len 2 bytes at 134.
        /// </summary>
        private const int ofsvbyte = 4;
		private const int ofsvlong = ofsvbyte + 64;
        private const int ofssegm_len = ofsvlong + 64;
        private const int ofsword_len = ofssegm_len + 2;



		public UInt32 drv_id
		{
			// This reads at m_idx with no added offset, which is the same as using ofsdrv_id
			// because that offset is 0.
			get { return (UInt32)m_shMem.getSharedUInt32(m_idx); }
			set { m_shMem.setSharedUInt32((UInt32)value, m_idx); }
		}

		public byte[] vbyte
		{
			// The getter always returns 64 bytes. The setter accepts shorter arrays but throws for
			// longer ones, which would run into vlong at offset 68.
			get { return m_shMem.getSharedByteArray( m_idx + ofsvbyte, 64 ); }
			set
			{
				if(value.GetLength(0) <= 64)
					m_shMem.setSharedByteArray(value, m_idx + ofsvbyte );
				else
					throw new ArgumentOutOfRangeException();
			}
		}

		public byte[] vlong
		{
            get { return m_shMem.getSharedByteArray(m_idx + ofsvlong, 64); }
			set
			{
				// Applies the same 64-byte limit as vbyte, which keeps writes clear of segm_len at
				// offset 132.
				if(value.GetLength(0) <= 64)
					m_shMem.setSharedByteArray(value, m_idx + ofsvlong );
				else
					throw new ArgumentOutOfRangeException();
			}
		}

		public Int16 segm_len
		{
            get { return (Int16)m_shMem.getSharedInt16(m_idx + ofssegm_len); }
            set { m_shMem.setSharedInt16((Int16)value, m_idx + ofssegm_len); }
		}

		public Int16 word_len
		{
            get { return (Int16)m_shMem.getSharedInt16(m_idx + ofsword_len); }
            set { m_shMem.setSharedInt16((Int16)value, m_idx + ofsword_len); }
		}

        //	Constructor
        /// <summary>
        /// Desciption of a driver for a protocol
        /// </summary>
        /// <param name="idx">the index of this driver in array, first is always 0</param>
        /// <param name="shMem">the shared memory, usually g_shMem</param>
        public DRVCNF(int idx,CshMemBlock shMem)
        {
			m_shMem = shMem;
            m_idx = idx;
        }


        //	Private member varibles
        private CshMemBlock m_shMem;

        private int m_idx;

		/// <summary>
		/// Evaluates to 134 + 2 = 136, the byte offset just past word_len and so the span that one
		/// record covers.
		/// </summary>
		internal const int maxDrvcnf = ofsword_len + 2;


    }

	/// <summary>
	/// One application's status record. A 32-bit flag word sits at m_idx, and the other fields
	/// follow at the fixed offsets below.
	/// </summary>
	public class APPSTATUS
	{
		//	member variables from shared memory
		private const Int32 ofsappState = 0;
		private const Int32 ofsdrvId = 4;
		private const Int32 ofspid = 8;
		private const Int32 ofsthreadID = 12;
		private const Int32 ofsigssInfo = 16;
		private const Int32 ofsrc = 20;
		private const Int32 ofshwnd = 24;
		/// <summary>
		/// The gaps between offsets give the field sizes: 4 bytes for each field up to hwnd, 8
		/// bytes for starterTime (28..35) and 4 bytes for restartCount. statusText starts at 40.
		/// </summary>
		private const Int32 ofsstartertime = 28;
		private const Int32 ofsrestartcount = 36;
		private const Int32 ofsstatustext = 40;

		//	masks
		private const UInt32 maskbShouldRun = 0x0003;
		private const UInt32 maskbAppLoaded = 0x000C;
		private const UInt32 maskbAppInitialised = 0x0030;
		private const UInt32 maskbAppActive = 0x00C0;
		private const UInt32 maskbWaitLoaded = 0x0300;
		private const UInt32 maskbWaitInitialised = 0x0C00;
		private const UInt32 maskbWaitActive = 0x3000;
		private const UInt32 maskbByStarter = 0xC000;

		/// <summary>
		/// Selects the low bit of every two-bit pair, so setting a flag turns on only that bit.
		/// </summary>
		private const UInt32 maskSet = 0x5555;

		internal const Int32 maxAppState = 140;

        /// <summary>
        /// Rest appstatus in memory.
        /// </summary>
		public void reset()
		{
			bShouldRun = APPSTATE.CLEAR;
			bAppLoaded = APPSTATE.CLEAR;
			bAppInitialised = APPSTATE.CLEAR;
			bAppActive = APPSTATE.CLEAR;
			bWaitLoaded = APPSTATE.CLEAR;
			bWaitInitialised = APPSTATE.CLEAR;
			bWaitActive = APPSTATE.CLEAR;
			bByStarter = APPSTATE.CLEAR;
            drvId = 0;
            pid = 0;
			threadID = 0;
			igssInfo = IGSSINFO.NA;
			rc = 0;
			hWnd = IntPtr.Zero;
			starterTime = (IGSSTIME)new DateTime();
			restartCount = 0;
			statusText = "";
		}

		//	private function
		private void setAppState(APPSTATE val, UInt32 mask)
		{
			// This is a read-modify-write of the whole flag word. CLEAR removes both bits of the
			// pair. SET adds only the low bit: for bAppLoaded, 0x000C & 0x5555 = 0x0004. Any other
			// APPSTATE value writes the word back unchanged.
			UInt32 tmp = (UInt32)m_shMem.getSharedUInt32( m_idx );

			switch(val)
			{
				case APPSTATE.CLEAR:
					tmp &= ~mask;
					break;
				case APPSTATE.SET:
					tmp |= mask & maskSet;
					break;
			}
			m_shMem.setSharedUInt32( tmp, m_idx );
		}

		public APPSTATE getAppState(UInt32 mask)
		{
			// Returns SET if any bit under the mask is set. A pair holding only its high bit, such
			// as 0x0008 for bAppLoaded, therefore also reads as SET, even though setAppState never
			// writes that bit.
			if( (mask & m_shMem.getSharedUInt32( m_idx )) != 0)
				return APPSTATE.SET;
			return APPSTATE.CLEAR;
		}

        //	Appstatus
        public APPSTATE bShouldRun
        {
            get { return getAppState(maskbShouldRun); }
            set { setAppState(value, maskbShouldRun); }
        }
        public APPSTATE bAppLoaded
        {
            get { return getAppState(maskbAppLoaded); }
            set { setAppState(value, maskbAppLoaded); }
        }
        public APPSTATE bAppInitialised
        {
            get { return getAppState(maskbAppInitialised); }
            set { setAppState(value, maskbAppInitialised); }
        }
        public APPSTATE bAppActive
        {
            get { return getAppState(maskbAppActive); }
            set { setAppState(value, maskbAppActive); }
        }
        public APPSTATE bWaitLoaded
        {
            get { return getAppState(maskbWaitLoaded); }
            set { setAppState(value, maskbWaitLoaded); }
        }
        public APPSTATE bWaitInitialised
        {
            get { return getAppState(maskbWaitInitialised); }
            set { setAppState(value, maskbWaitInitialised); }
        }
        public APPSTATE bWaitActive
        {
            get { return getAppState(maskbWaitActive); }
            set { setAppState(value, maskbWaitActive); }
        }

        public APPSTATE bByStarter
        {
            get { return getAppState(maskbByStarter); }
            set { setAppState(value, maskbByStarter); }
        }

        public UInt32 drvId
        {
            get { return (UInt32)m_shMem.getSharedUInt32(m_idx + ofsdrvId); }
            set { m_shMem.setSharedUInt32((UInt32)value, m_idx + ofsdrvId); }
        }

		public Int32 pid
		{
			get { return m_shMem.getSharedInt32(m_idx + ofspid); }
			set { m_shMem.setSharedInt32(value, m_idx + ofspid); }
		}

		public Int32 threadID
		{
			get { return (Int32)m_shMem.getSharedInt32(m_idx + ofsthreadID); }
			set { m_shMem.setSharedInt32(value, m_idx + ofsthreadID); }
		}

        public IGSSINFO igssInfo
        {
            // The stored integer is cast to IGSSINFO without a check. Values that no named member
            // covers end up in the default branch of getInfoText.
            get { return (IGSSINFO)m_shMem.getSharedInt32(m_idx + ofsigssInfo); }
            set { m_shMem.setSharedInt32((Int32)value, m_idx + ofsigssInfo); }
        }

        public Int32 rc
        {
            get { return (Int32)m_shMem.getSharedInt32(m_idx + ofsrc); }
            set { m_shMem.setSharedInt32((Int32)value, m_idx + ofsrc); }
        }

		public IntPtr hWnd
		{
			get { return m_shMem.getSharedIntPtr(m_idx + ofshwnd); }
			set { m_shMem.setSharedIntPtr((IntPtr)value, m_idx + ofshwnd); }
		}

		public IGSSTIME starterTime
		{
			// The value is converted through DateTime in both directions and fills the 8-byte slot
			// at offset 28.
			get{ return (IGSSTIME)m_shMem.getSharedDateTime(m_idx + ofsstartertime); }
			set { m_shMem.setSharedDateTime((DateTime)value, m_idx + ofsstartertime);}
		}

        public UInt32 restartCount
        {
            get { return (UInt32)m_shMem.getSharedUInt32(m_idx + ofsrestartcount); }
            set { m_shMem.setSharedUInt32((UInt32)value, m_idx + ofsrestartcount); }
        }

		public string statusText
		{
			get{ return m_shMem.getSharedString( m_idx + ofsstatustext ); }
			set 
			{
				// Unlike name and desc, the length is not checked in this class before writing at
				// offset 40.
				m_shMem.setSharedString( value, m_idx + ofsstatustext);
			}
		}

		public string getInfoText()
		{
			// NA returns the literal "-", and every other case returns a resource string. An
			// igssInfo value that no case matches gives the UNKNOWN text.
			switch(igssInfo)
			{
				case IGSSINFO.NA:
                    return "-";
				case IGSSINFO.OK:
					// Under OK, the wait flags are tested in order (loaded, then initialised, then
					// active), and the first one set decides the text. For example, if bWaitLoaded
					// is clear while bWaitInitialised and bWaitActive are both set, the result is
					// AWAIT_INIT.
					if(bWaitLoaded == APPSTATE.SET)
						return IGSS.Properties.Resources.IDS_APP_INFO_AWAIT_LOAD;
					else if(bWaitInitialised == APPSTATE.SET)
						return IGSS.Properties.Resources.IDS_APP_INFO_AWAIT_INIT;
					else if(bWaitActive == APPSTATE.SET)
						return IGSS.Properties.Resources.IDS_APP_INFO_AWAIT_ACT;
					else
						return IGSS.Properties.Resources.IDS_APP_INFO_OK;
				case IGSSINFO.FAILEDSTART:
                    return IGSS.Properties.Resources.IDS_APP_INFO_FAILED_START;
				case IGSSINFO.TIMEOUTLOAD:
                    return IGSS.Properties.Resources.IDS_APP_INFO_TIMEOUT_LOAD;
				case IGSSINFO.TIMEOUTINIT:
                    return IGSS.Properties.Resources.IDS_APP_INFO_TIMEOUT_INIT;
				case IGSSINFO.TIMEOUTACT:
                    return IGSS.Properties.Resources.IDS_APP_INFO_TIMEOUT_ACT;
				case IGSSINFO.TIMEOUTTERM:
                    return IGSS.Properties.Resources.IDS_APP_INFO_TIMEOUT_TERM;
				case IGSSINFO.ABENDED:
                    return IGSS.Properties.Resources.IDS_APP_INFO_ABENDED;
				case IGSSINFO.FAILEDCLOSE:
                    return IGSS.Properties.Resources.IDS_APP_INFO_FAILED_CLOSE;
				case IGSSINFO.FAILEDSHUTDOWN:
                    return IGSS.Properties.Resources.IDS_APP_INFO_FAILED_SHUTDOWN;
				case IGSSINFO.FAILEDLOADCONF:
                    return IGSS.Properties.Resources.IDS_APP_INFO_FAILED_LOAD_CONF;
				case IGSSINFO.SUSPENDED:
                    return IGSS.Properties.Resources.IDS_APP_INFO_SUSPENDED;
				case IGSSINFO.QUERYRESTART:
                    return IGSS.Properties.Resources.IDS_APP_INFO_QUERY_RESTART;
				default:
                    return IGSS.Properties.Resources.IDS_APP_INFO_UNKNOWN;
			}
		}

        public APPSTATUS( Int32 idx, CshMemBlock shMem)
		{
			// Only the block and the base offset are stored. Every field offset above is added to
			// idx when the field is accessed.
			m_shMem = shMem;
            m_idx = idx;
		}

		private CshMemBlock m_shMem;

		private Int32 m_idx;

	}
}
