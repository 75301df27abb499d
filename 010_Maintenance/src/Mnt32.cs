/*
 * Wraps native maintenance-database calls in accctrl9.dll, plus a notify request and configuration
 * lookups from two other libraries, and converts between Job objects and the four native record
 * structs. Records travel through 2000-byte unmanaged buffers that each wrapper allocates and
 * frees before it returns. Enumeration hands enumMnt a delegate kept in MainForm.enumDelegate;
 * native code then calls EnumCallbackHandler for each record, which builds a Job and passes it to
 * MainForm.app.AddJob. Insert and read both branch on job.mtype over the same four kinds, and
 * getMaintenanceRec returns null for any other kind.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace Maintenance
{
	internal class Mnt32
	{
		public const string REGSECTION = "Mnt32";

		[DllImport("accctrl9.dll", CharSet=CharSet.Ansi)]
		static public extern Boolean deleteMntRec(int id);

		[DllImport("accctrl9.dll", CharSet=CharSet.Ansi)]
		static public extern Boolean getMntRec(int recid, int eix, IntPtr pMntData);

		[DllImport("accctrl9.dll", CharSet=CharSet.Ansi)]
		static public extern int insertMntRec(IntPtr pMntData, IntPtr pDigStates, int iStates);

		[DllImport("accctrl9.dll", CharSet=CharSet.Ansi)]
		static public extern Boolean updateMntRec(IntPtr pMntData, UInt32 dwMntUpdFlags, IntPtr pDigStates, int piStates);

		[DllImport("accctrl9.dll",CharSet=CharSet.Ansi)]
		static public extern Boolean commitMntDB();

        /// <summary>
        /// Callback type for enumMnt, called with the Cdecl convention and given a record pointer,
        /// a states pointer and the number of states.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int EnumMntCallback(IntPtr pMntObj, IntPtr pStates, int iNStates);
		[DllImport("accctrl9.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		static public extern Boolean pollMntDB(PollMntCallback PollCallbackPointer);
		[DllImport("accctrl9.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		static public extern int enumMnt(EnumMntCallback EnumMntCallbackPointer);

		[DllImport("accctrl9.dll",CharSet=CharSet.Ansi)]
		static public extern int getObjectIfExist(IntPtr pAname, IntPtr pEname);

		[DllImport("accctrl9.dll",CharSet=CharSet.Ansi)]
		static public extern int getMntRecStates(int eix, IntPtr pMntData, int []ppDigStates);

		[DllImport("accctrl9.dll", CharSet=CharSet.Ansi)]
		static public extern Boolean initMNTdb(tagMNTCLIENTTYPE ct);

		[DllImport("accctrl9.dll")]
		static public extern Boolean initAccCtrlFelmsManaged();

		[DllImport("accctrl9.dll")]
		static public extern void freeAccCtrlFelmsManaged();

		[DllImport("apmsgw9.dll", CharSet=CharSet.Ansi)]
		static public extern void sendMntNotifyReq();

		[DllImport("msacsupp9.dll", EntryPoint="getCfgPath", CharSet=CharSet.Ansi)]
		extern static int getCfgPath(IntPtr path, int len);

		[DllImport("msacsupp9.dll", EntryPoint="getCfgName", CharSet=CharSet.Ansi)]
		extern static int getCfgName(IntPtr name, int len);

		/// <summary>
		/// Fills one 256-byte ANSI buffer with the configuration directory and copies it out. It
		/// then reuses the buffer for the configuration name and joins the two with Path.Combine.
		/// Any exception is swallowed and the path built so far is returned, which is empty if the
		/// first step failed.
		/// </summary>
		static public String getConfigPath_noExt()
		{
			String conf = "";
			try
			{
				IntPtr cfgpath = Marshal.AllocHGlobal(256);
				getCfgPath(cfgpath, 256);
				conf = Marshal.PtrToStringAnsi(cfgpath) ;
				getCfgName(cfgpath, 256);
				conf = Path.Combine(conf,Marshal.PtrToStringAnsi(cfgpath));
				Marshal.FreeHGlobal(cfgpath);
			}
			catch
			{
			}
			return conf;
		}

		static public void initCallbacks()
		{
			// Storing the delegate in a static field keeps it reachable, so it is not collected
			// while native code holds a pointer to it.
			MainForm.enumDelegate = new EnumMntCallback(EnumCallbackHandler);
			enumMnt((EnumMntCallback) MainForm.enumDelegate);
		}

		/// <summary>
		/// Poll callback type; it receives the header struct by value along with an update code.
		/// </summary>
		public delegate void PollMntCallback(mntobjdata pMntObj, int updateInfo);

		/// <summary>
		/// Each record is first read as the common mntobjdata header to learn mtype, then read
		/// again from the same pointer as the matching struct. Records of any other mtype add no
		/// job. A used-time or changes job takes the states that come with its record.
		/// </summary>
		static public int EnumCallbackHandler(IntPtr pMntObj, IntPtr pStates, int iNStates)
		{

			mntobjdata Mntdata = new mntobjdata(); 
			Mntdata = (mntobjdata)(Marshal.PtrToStructure(pMntObj,typeof(mntobjdata)));
			switch(Mntdata.mtype)
			{
			case tagMNTTYPE.MNTTYPE_PERIODE:
				mntobjper mntper = new mntobjper();
				mntper = (mntobjper)(Marshal.PtrToStructure(pMntObj,typeof(mntobjper)));
				Job jp = new Job( mntper);				
				MainForm.app.AddJob ( jp);
				break;
			case tagMNTTYPE.MNTTYPE_USEDTIME:
				mntobjutm mntutm = new mntobjutm();
				mntutm = (mntobjutm)(Marshal.PtrToStructure(pMntObj,typeof(mntobjutm)));
				Job ju = new Job( mntutm);
				// Copies iNStates ints into the job's existing state array, which must hold at
				// least that many or Marshal.Copy throws. With no states the array is left
				// untouched.
				if (iNStates > 0)
					Marshal.Copy(pStates, ju.pDigStates, 0, iNStates);
				MainForm.app.AddJob ( ju);
				break;
			case tagMNTTYPE.MNTTYPE_CHANGES:
				mntobjchg mntchg = new mntobjchg();
				mntchg = (mntobjchg)(Marshal.PtrToStructure(pMntObj,typeof(mntobjchg)));
				Job jc = new Job( mntchg);
				if (iNStates > 0)
					Marshal.Copy(pStates, jc.pDigStates, 0, iNStates);
				MainForm.app.AddJob ( jc);
				break;
			case tagMNTTYPE.MNTTYPE_COUNT:
				mntobjcnt mntcount = new mntobjcnt();
				mntcount = (mntobjcnt)(Marshal.PtrToStructure(pMntObj,typeof(mntobjcnt)));
				Job jcount = new Job( mntcount);
				MainForm.app.AddJob ( jcount);
				break;
			}
            return 1;
		}

		static public void PollCallbackHandler(mntobjdata pMntObj, int updateInfo)
		{
			Console.Write("Maintenance has an update");
		}
		/// <summary>
		/// Passes no callback, so the only result is the Boolean that pollMntDB returns.
		/// </summary>
		static public Boolean PollIfTimeToUpdate()
		{
			return Mnt32.pollMntDB( null);
		}

		/// <summary>
		/// Both names are copied to unmanaged ANSI strings for the native lookup and freed
		/// afterwards; the int result is returned unchanged.
		/// </summary>
		static public int getObject(String AreaName, String ElementName)
		{
			IntPtr areaname = Marshal.StringToHGlobalAnsi(AreaName);
			IntPtr elementname = Marshal.StringToHGlobalAnsi(ElementName);
			int res = getObjectIfExist(areaname, elementname);
			Marshal.FreeHGlobal(areaname);
			Marshal.FreeHGlobal(elementname);
			return res;
		}

		static public int insertMaintenanceRec(Job job, int[] pDigStates, int iStates)
		{
			// Every record struct is written into this fixed 2000-byte buffer, so each one must
			// fit in it.
			IntPtr MntData = Marshal.AllocHGlobal(2000);
			if ( job.mtype == tagMNTTYPE.MNTTYPE_PERIODE)
			{
				mntobjper mntper = job.ToMnt32PerJob();
				Marshal.StructureToPtr (mntper, MntData, true);
			}
			else if ( job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
			{
				mntobjutm mntutm = job.ToMnt32UtmJob();
				Marshal.StructureToPtr (mntutm, MntData, true);
			}
			else if ( job.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
			{
				mntobjchg mntchg = job.ToMnt32ChgJob();
				Marshal.StructureToPtr (mntchg, MntData, true);
			}
			else if ( job.mtype == tagMNTTYPE.MNTTYPE_COUNT)
			{
				mntobjcnt mntcnt = job.ToMnt32CntJob();
				Marshal.StructureToPtr (mntcnt, MntData, true);
			}
			Marshal.OffsetOf(typeof(mntobjdata), "status");
			int res = -1;
			// With no states, the native insert gets a null pointer and a count of 0.
			if (iStates == 0)
			{
				res = insertMntRec(MntData, IntPtr.Zero, 0);
			}
			else
			{
				// The 1024 bytes hold exactly 256 four-byte ints, and all 256 are copied whatever
				// iStates is, so pDigStates needs at least 256 elements; iStates is passed on as
				// the count.
				IntPtr ptr = Marshal.AllocHGlobal(1024);
				Marshal.Copy(pDigStates, 0, ptr, 256);
				res = insertMntRec(MntData, ptr, iStates);
				Marshal.FreeHGlobal(ptr);
			}
			Marshal.FreeHGlobal(MntData);
			return res;
		}

		/// <summary>
		/// Reads up to 256 states for job.recid. A positive count stores the array and the count on
		/// the job. Otherwise StatesCount becomes 0 and the job keeps its previous array. Returns
		/// true only for a positive count.
		/// </summary>
		static public Boolean getJobStates(Job job)
		{
			int res=0;
			IntPtr ptr = Marshal.AllocHGlobal(2000);
			int [] states = new int[256];
			res = getMntRecStates(job.recid, ptr, states);
			job.StatesCount = res;
			if (res > 0)
				job.pDigStates = states;
			else
				job.StatesCount = 0;
			Marshal.FreeHGlobal(ptr);
			return (res > 0);
		}

		/// <summary>
		/// Writes the job as its native struct so the buffer starts out with the job's own fields.
		/// It then lets getMntRec fill the buffer from the record given by recid and eix, and reads
		/// a new struct of the same type back as the boxed result.
		/// </summary>
		static public object getMaintenanceRec(Job job)
		{
			IntPtr MntData = Marshal.AllocHGlobal(2000);
			object obj = null;
			if ( job.mtype == tagMNTTYPE.MNTTYPE_PERIODE)
			{
				mntobjper mntper = job.ToMnt32PerJob();
				Marshal.StructureToPtr (mntper, MntData, true);
				getMntRec(mntper.recid, mntper.eix, MntData);
				obj = Marshal.PtrToStructure(MntData, typeof(mntobjper));
			}
			else if ( job.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
			{
				mntobjutm mntutm = job.ToMnt32UtmJob();
				Marshal.StructureToPtr (mntutm, MntData, true);
				getMntRec(mntutm.recid, mntutm.eix, MntData);
				obj = Marshal.PtrToStructure(MntData, typeof(mntobjutm));
			}
			else if ( job.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
			{
				mntobjchg mntchg = job.ToMnt32ChgJob();
				Marshal.StructureToPtr (mntchg, MntData, true);
				getMntRec(mntchg.recid, mntchg.eix, MntData);
				obj = Marshal.PtrToStructure(MntData, typeof(mntobjchg));
			}
			else if ( job.mtype == tagMNTTYPE.MNTTYPE_COUNT)
			{
				mntobjcnt mntcnt = job.ToMnt32CntJob();
				Marshal.StructureToPtr (mntcnt, MntData, true);
				getMntRec(mntcnt.recid, mntcnt.eix, MntData);
				obj = Marshal.PtrToStructure(MntData, typeof(mntobjcnt));
			}
			Marshal.FreeHGlobal(MntData);
			return obj;
		}
	}
}
