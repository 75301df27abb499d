/*
 * Holds one maintenance job's settings and run-time state, and converts it to and from the IGSS
 * interop records: one general record (mntobjdata) and four per-type records for period,
 * used-time, changes and counter jobs. The constructors and ToMnt32*Job methods map fields one by
 * one, with toDateTime and toFileTime translating between DateTime and FILETIME, while updateJob
 * refreshes only run-time state from a general record. The mtype field selects which group of
 * fields is live, and the calculation and display methods switch on it. calculatePercent feeds
 * getDueSecs, whose result getDueDays turns into display text, and getForeColor picks a grid color
 * from status.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using IGSS;

namespace Maintenance
{
    //----------------------------------
    // Data structure for a job object
    //----------------------------------
    public class Job : ICloneable
    {
        #region Fields

        /// <summary>
        /// Shallow copy via MemberwiseClone: the clone shares the same pDigStates, unitUsedTime,
        /// unitChanges and unitCounter arrays and the same oan reference, so writing into an array
        /// element through one object is seen by the other. GUID is copied as well, so the clone
        /// carries the same identifier as the original.
        /// </summary>
        public object Clone()
        {
          return MemberwiseClone();
        }

        /// <summary>
        /// Record id; resetJob sets it to -1, and updateJob overwrites it from the general record.
        /// </summary>
        public int recid;

        public string jobTitle = string.Empty;

        public string jobDesc = string.Empty;

        public string jobNote = string.Empty;

        public string elementname;

        public string elementdesc;

        public string areaname;

        public string videoFile = string.Empty;

        /// <summary>
        /// New jobs start in the create status, which getForeColor maps to JobGrid.colorCreate.
        /// </summary>
        public tagMNTSTATUS status = tagMNTSTATUS.MNTSTATUS_CREATE;

        /// <summary>
        /// Selects which of the period, used-time, changes or counter field groups below is live;
        /// every switch in this class branches on it.
        /// </summary>
        public tagMNTTYPE mtype;

        public string hlpFile;

        public int hlpIndex;

        public int alarmNo;

        public string alarmTitle;

        /// <summary>
        /// Reference point for elapsed time in period jobs; resetJob sets it to the current UTC
        /// time.
        /// </summary>
        public DateTime compstart;

        /// <summary>
        /// Timestamps default to DateTime.MinValue, whose year is 1, so the year checks in
        /// calculatePercent, getValueString and getDueSecs treat them as not set; toFileTime writes
        /// MinValue as an all-zero FILETIME.
        /// </summary>
        public DateTime measured = DateTime.MinValue;

        public DateTime activated = DateTime.MinValue;

        public DateTime acknowledged = DateTime.MinValue;

        public DateTime completed = DateTime.MinValue;

        /// <summary>
        /// Stored as int here but cast to short by ToMnt32PerJob.
        /// </summary>
        public int noData = 0;

        //----------------------------
        // Period
        //----------------------------
        public int limit = 60; // Seconds

        /// <summary>
        /// Unit of the period; its integer value is used as a divisor in getInterval and a value of
        /// 0 makes the display methods return "???".
        /// </summary>
        public TimeScale scale;

        //--------------------------
        // UsedTime
        //-------------------------
        public int limitUsedTime = 60;

        /// <summary>
        /// Same role as scale, but for used-time jobs.
        /// </summary>
        public TimeScale scaleUsedTime;

        public bool resetAccUsedTime;

        public int addToLimitUsedTime;

        public int statesUsedTime;

        /// <summary>
        /// Accumulated used time, read as seconds by getValueString through TimeSpan.FromSeconds;
        /// calculatePercent measures progress from lastAccumulatedUsedTime up to limitUsedTime.
        /// </summary>
        public int accumulatedUsedTime;

        /// <summary>
        /// Start value of the current interval for used-time jobs; calculatePercent subtracts it
        /// from both the accumulated value and the limit.
        /// </summary>
        public int lastAccumulatedUsedTime;

        /// <summary>
        /// SizeConst matches the 16-byte arrays allocated here, so any marshaling of these arrays
        /// assumes that fixed length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] unitUsedTime = new byte[16];

        //----------------------------
        // Changes (digital)
        //----------------------------
        public int limitChanges = 1;

        public bool resetAccChanges;

        public int addToLimitChanges;

        public int statesChanges;

        public int accumulatedChanges;

        public int lastAccumulatedChanges;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] unitChanges = new byte[16];
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] unitCounter = new byte[16];

        //---------------------------
        // Counter
        //---------------------------
        public double limitCounter;

        /// <summary>
        /// Held as a double here but truncated to long by ToMnt32CntJob.
        /// </summary>
        public double addToLimitCounter; // Antal inkrement som längdvariabeln LIM ökas med

        public bool cReset;

        /// <summary>
        /// Current counter value, also printed by ToString; ToMnt32CntJob truncates it to long, so
        /// 12.7 becomes 12.
        /// </summary>
        public double count;

        /// <summary>
        /// Counter value at the start of the current interval; resetJob leaves it unchanged while
        /// setting count to 0.
        /// </summary>
        public double lastCount;

        //----------------------------
        // Internal variables
        //----------------------------
        public Guid GUID = Guid.NewGuid();

        /// <summary>
        /// 256 entries, matching the SizeConst given for marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public int[] pDigStates = new int[256];
        public int eix;
        public bool bValid;
        public double iaPrevValue;
        public tagMNTSTATUS statusDC;
        public IGSSOBJOAN oan;
        public bool acknowledgePending;
        public bool completePending;
        /// <summary>
        /// Color.Empty means no alarm-specific color, and getForeColor then falls back to JobGrid's
        /// defaults.
        /// </summary>
        public System.Drawing.Color alarmActiveColor = System.Drawing.Color.Empty;
        public System.Drawing.Color alarmAcknowColor = System.Drawing.Color.Empty;
    
        #endregion Fields

        /// <summary>
        /// Leaves every field at its initializer, so the job starts as a period job of 60 in create
        /// status with all timestamps unset.
        /// </summary>
        public Job()
        {
        }
        /// <summary>
        /// Copies the common run-time state from a general record, then only the limit and
        /// accumulator group matching the record's mtype; descriptive text such as title, area and
        /// element names is not taken from this record. An mtype outside the four cases copies no
        /// type-specific fields.
        /// </summary>
        public Job(mntobjdata mnt32Job)
        {
            acknowledged = toDateTime(mnt32Job.acknowledged);
            activated = toDateTime(mnt32Job.activated);
            completed = toDateTime(mnt32Job.completed);
            compstart = toDateTime(mnt32Job.compstart);
            measured = toDateTime(mnt32Job.measured);
            eix = mnt32Job.eix;
            iaPrevValue = mnt32Job.iaPrevValue;
            bValid = mnt32Job.bValid;
            noData = mnt32Job.noData;
            recid = mnt32Job.recid;
            status = mnt32Job.status;
            statusDC = mnt32Job.statusDC;

            switch (mnt32Job.mtype) 
            {

                case tagMNTTYPE.MNTTYPE_PERIODE:
                    limit = mnt32Job.limit;
                    // The record stores the scale as an int, so it is cast to the TimeScale enum;
                    // the reverse cast happens in ToMnt32Job.
                    scale = (TimeScale)mnt32Job.scale; 
                    break;
                case tagMNTTYPE.MNTTYPE_USEDTIME:
                    limitUsedTime = mnt32Job.limitUsedTime;
                    scaleUsedTime = (TimeScale)mnt32Job.scaleUsedTime;
                    resetAccUsedTime = mnt32Job.resetAcc;
                    addToLimitUsedTime = mnt32Job.addToLimit;
                    statesUsedTime = mnt32Job.states;
                    accumulatedUsedTime = mnt32Job.accumulated;
                    lastAccumulatedUsedTime = mnt32Job.lastAccumulated;
                    break;
                case tagMNTTYPE.MNTTYPE_CHANGES:
                    limitChanges = mnt32Job.limitChanges;
                    resetAccChanges = mnt32Job.resetAccChanges;
                    addToLimitChanges = mnt32Job.addToLimitChanges;
                    statesChanges = mnt32Job.statesChanges;
                    accumulatedChanges = mnt32Job.accumulatedChanges;
                    lastAccumulatedChanges = mnt32Job.lastAccumulatedChanges;
                    break;
                case tagMNTTYPE.MNTTYPE_COUNT:
                    count = mnt32Job.count;
                    limitCounter = mnt32Job.limitCounter;
                    addToLimitCounter = mnt32Job.addToLimitCounter;
                    cReset = mnt32Job.cReset;
                    lastCount = mnt32Job.lastCount;
                    break;
            }
        }

        /// <summary>
        /// Builds a period job from its per-type record, setting mtype explicitly because the
        /// record kind already fixes the job type, and copying text, timestamps, run-time state,
        /// limit and scale.
        /// </summary>
        public Job(mntobjper mnt32Job)
        {
            mtype = tagMNTTYPE.MNTTYPE_PERIODE;
            alarmNo = mnt32Job.alarmNo;
            areaname = mnt32Job.aname;
            elementname = mnt32Job.ename;
            hlpFile = mnt32Job.hlpFile;
            hlpIndex = mnt32Job.hlpIndex;
            jobDesc = mnt32Job.jobDesc;
            jobNote = mnt32Job.jobNote;
            jobTitle = mnt32Job.jobTitle;
            videoFile = mnt32Job.videoFile;

            acknowledged = toDateTime(mnt32Job.acknowledged);
            activated = toDateTime(mnt32Job.activated);
            completed = toDateTime(mnt32Job.completed);
            compstart = toDateTime(mnt32Job.compstart);
            measured = toDateTime(mnt32Job.measured);
            eix = mnt32Job.eix;
            iaPrevValue = mnt32Job.iaPrevValue;
            bValid = mnt32Job.bValid;
            noData = mnt32Job.noData;
            recid = mnt32Job.recid;
            status = mnt32Job.status;
            statusDC = mnt32Job.statusDC;
            limit = mnt32Job.limit;
            scale = (TimeScale)mnt32Job.scale;
        }

        /// <summary>
        /// Builds a used-time job from its per-type record; the record's resetAcc, addToLimit,
        /// states, accumulated and lastAccumulated fields map onto the UsedTime-suffixed fields
        /// here.
        /// </summary>
        public Job(mntobjutm mnt32Job)
        {
            mtype = tagMNTTYPE.MNTTYPE_USEDTIME;
            acknowledged = toDateTime(mnt32Job.acknowledged);
            activated = toDateTime(mnt32Job.activated);
            completed = toDateTime(mnt32Job.completed);
            compstart = toDateTime(mnt32Job.compstart);
            measured = toDateTime(mnt32Job.measured);

            alarmNo = mnt32Job.alarmNo;
            areaname = mnt32Job.aname;
            elementname = mnt32Job.ename;
            hlpFile = mnt32Job.hlpFile;
            hlpIndex = mnt32Job.hlpIndex;
            jobDesc = mnt32Job.jobDesc;
            jobNote = mnt32Job.jobNote;
            jobTitle = mnt32Job.jobTitle;
            videoFile = mnt32Job.videoFile;

            eix = mnt32Job.eix;
            iaPrevValue = mnt32Job.iaPrevValue;
            bValid = mnt32Job.bValid;
            noData = mnt32Job.noData;
            recid = mnt32Job.recid;
            status = mnt32Job.status;
            statusDC = mnt32Job.statusDC;
            limitUsedTime = mnt32Job.limitUsedTime;
            scaleUsedTime = (TimeScale)mnt32Job.scaleUsedTime;
            resetAccUsedTime = mnt32Job.resetAcc;
            addToLimitUsedTime = mnt32Job.addToLimit;
            statesUsedTime = mnt32Job.states;
            accumulatedUsedTime = mnt32Job.accumulated;
            lastAccumulatedUsedTime = mnt32Job.lastAccumulated;
        }

        /// <summary>
        /// Builds a changes job from its per-type record, copying the change limit, reset flag,
        /// increment, state count and both accumulators.
        /// </summary>
        public Job(mntobjchg mnt32Job)
        {
            mtype = tagMNTTYPE.MNTTYPE_CHANGES;
            acknowledged = toDateTime(mnt32Job.acknowledged);
            activated = toDateTime(mnt32Job.activated);
            completed = toDateTime(mnt32Job.completed);
            compstart = toDateTime(mnt32Job.compstart);
            measured = toDateTime(mnt32Job.measured);
            alarmNo = mnt32Job.alarmNo;
            areaname = mnt32Job.aname;
            elementname = mnt32Job.ename;
            hlpFile = mnt32Job.hlpFile;
            hlpIndex = mnt32Job.hlpIndex;
            jobDesc = mnt32Job.jobDesc;
            jobNote = mnt32Job.jobNote;
            jobTitle = mnt32Job.jobTitle;
            videoFile = mnt32Job.videoFile;
            eix = mnt32Job.eix;
            iaPrevValue = mnt32Job.iaPrevValue;
            bValid = mnt32Job.bValid;
            noData = mnt32Job.noData;
            recid = mnt32Job.recid;
            status = mnt32Job.status;
            statusDC = mnt32Job.statusDC;
            limitChanges = mnt32Job.limitChanges;
            resetAccChanges = mnt32Job.resetAccChanges;
            addToLimitChanges = mnt32Job.addToLimitChanges;
            statesChanges = mnt32Job.statesChanges;
            accumulatedChanges = mnt32Job.accumulatedChanges;
            lastAccumulatedChanges = mnt32Job.lastAccumulatedChanges;


        }

        /// <summary>
        /// Builds a counter job from its per-type record, copying the counter value, target,
        /// increment, reset flag and last count.
        /// </summary>
        public Job(mntobjcnt mnt32Job)
        {
            mtype = tagMNTTYPE.MNTTYPE_COUNT;
            acknowledged = toDateTime(mnt32Job.acknowledged);
            activated = toDateTime(mnt32Job.activated);
            completed = toDateTime(mnt32Job.completed);
            compstart = toDateTime(mnt32Job.compstart);
            measured = toDateTime(mnt32Job.measured);
            alarmNo = mnt32Job.alarmNo;
            areaname = mnt32Job.aname;
            elementname = mnt32Job.ename;
            hlpFile = mnt32Job.hlpFile;
            hlpIndex = mnt32Job.hlpIndex;
            jobDesc = mnt32Job.jobDesc;
            jobNote = mnt32Job.jobNote;
            jobTitle = mnt32Job.jobTitle;
            videoFile = mnt32Job.videoFile;

            eix = mnt32Job.eix;
            iaPrevValue = mnt32Job.iaPrevValue;
            bValid = mnt32Job.bValid;
            noData = mnt32Job.noData;
            recid = mnt32Job.recid;
            status = mnt32Job.status;
            statusDC = mnt32Job.statusDC;
            count = mnt32Job.count;
            limitCounter = mnt32Job.limitCounter;
            addToLimitCounter = mnt32Job.addToLimitCounter;
            cReset = mnt32Job.cReset;
            lastCount = mnt32Job.lastCount;
        }
        /// <summary>
        /// UTF-8 encodes the string, so characters outside ASCII take more than one byte each and
        /// the array can be longer than the string.
        /// </summary>
        public static byte[] StrToByteArray(string str)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }
        /// <summary>
        /// Copies the UTF-8 bytes of source to the unmanaged buffer starting at offset 0 without
        /// writing a terminator; the caller must supply a buffer at least as long as the encoded
        /// string.
        /// </summary>
        public static unsafe void fillBytes(byte* bytes, string source)
        {
            byte[] strBytes =  StrToByteArray(source);
            int i = 0;
            foreach (byte b in strBytes)
            {
                bytes[i++] = b;
            }

        }
        //----------------------
        // ToMnt32Job 
        //----------------------
        public mntobjdata ToMnt32Job()
        {
            // Fills the general record with identity, text and run-time state, then only the field
            // group of the current mtype.
            mntobjdata args = new mntobjdata();
            args.mtype = mtype;
            args.alarmNo = alarmNo;
            args.ename = elementname;
            args.aname = areaname;
            args.jobDesc = jobDesc;
            args.jobNote = jobNote;
            args.jobTitle = jobTitle;
            args.videoFile = videoFile;
            args.hlpFile = hlpFile;

            args.eix = eix;
            args.iaPrevValue = iaPrevValue;
            args.bValid = bValid;
            args.noData = noData;
            args.recid = recid;
            args.status =  status;
            args.statusDC = statusDC;

            switch (mtype)
            {
                case tagMNTTYPE.MNTTYPE_PERIODE:
                    args.limit = limit;
                    // TimeScale goes back to the int form the record uses.
                    args.scale = (int)scale;
                    break ;
                case tagMNTTYPE.MNTTYPE_USEDTIME:
                    args.accumulated = accumulatedUsedTime;
                    args.lastAccumulated = lastAccumulatedUsedTime;
                    args.limitUsedTime = limitUsedTime;
                    args.states = statesUsedTime ;
                    args.scaleUsedTime = (int)scaleUsedTime;
                    break;
                case tagMNTTYPE.MNTTYPE_CHANGES:
                    args.accumulatedChanges = accumulatedChanges;
                    args.lastAccumulatedChanges = lastAccumulatedChanges;
                    args.limitChanges = limitChanges;
                    args.statesChanges = statesChanges;
                    break;
                case tagMNTTYPE.MNTTYPE_COUNT:
                    args.count = count;
                    args.lastCount = lastCount;
                    args.limitCounter = limitCounter;
                    args.cReset = cReset;
                    break;          
            }
            return args;
        }

        //----------------------
        // ToMnt32PerJob 
        //----------------------
        public mntobjper ToMnt32PerJob()
        {
            // Builds the period record; alarmNo and noData are narrowed to short, and in the
            // default unchecked context values outside the short range wrap instead of failing.
            mntobjper args = new mntobjper();
            args.mtype = mtype;
            args.ename = elementname;
            args.aname = areaname;
            args.jobDesc = jobDesc;
            args.jobNote = jobNote;
            args.jobTitle = jobTitle;
            args.videoFile = videoFile;
            args.hlpFile = hlpFile;
            args.hlpIndex = hlpIndex;
            args.alarmNo = (short)alarmNo;
            args.recid = recid;
            // Each DateTime goes through toFileTime, so unset MinValue timestamps become all-zero
            // FILETIMEs.
            args.compstart = toFileTime(compstart);
            args.acknowledged = toFileTime(acknowledged);
            args.activated = toFileTime(activated);
            args.completed = toFileTime(completed);

            args.eix = eix;
            args.iaPrevValue = iaPrevValue;
            args.bValid = bValid;
            args.noData = (short)noData;
            args.recid = recid;
            args.status = status;
            args.statusDC = statusDC;

            args.limit = limit;
            args.scale = (int)scale;

            return args;
        }

        //----------------------
        // ToMnt32UtmJob 
        //----------------------
        public mntobjutm ToMnt32UtmJob()
        {
            // Builds the used-time record; fields named UsedTime here map to the record's shorter
            // names, as in the matching constructor.
            mntobjutm retJob = new mntobjutm();
            retJob.mtype = mtype;
            retJob.ename = elementname;
            retJob.aname = areaname;
            retJob.jobDesc = jobDesc;
            retJob.jobNote = jobNote;
            retJob.jobTitle = jobTitle;
            retJob.videoFile = videoFile;
            retJob.hlpFile = hlpFile;
            retJob.hlpIndex = hlpIndex;
            retJob.alarmNo = (short)alarmNo;
            retJob.recid = recid;
            retJob.compstart = toFileTime(compstart);
            retJob.acknowledged = toFileTime(acknowledged);
            retJob.activated = toFileTime(activated);
            retJob.completed = toFileTime(completed);

            retJob.eix = eix;
            retJob.iaPrevValue = iaPrevValue;
            retJob.bValid = bValid;
            retJob.noData = noData;
            retJob.recid = recid;
            retJob.status = status;
            retJob.statusDC = statusDC;

            retJob.limitUsedTime = limitUsedTime;
            retJob.scaleUsedTime = (int)scaleUsedTime;
            retJob.resetAcc = resetAccUsedTime;
            retJob.addToLimit = addToLimitUsedTime;
            retJob.states = statesUsedTime;
            retJob.accumulated = accumulatedUsedTime;
            retJob.lastAccumulated = lastAccumulatedUsedTime;

            return retJob;
        }
        //----------------------
        // ToMnt32ChgJob 
        //----------------------
        public mntobjchg ToMnt32ChgJob()
        {
            // Builds the changes record; unlike the period and used-time records, alarmNo is
            // passed without a short cast.
            mntobjchg retJob = new mntobjchg();
            retJob.mtype = mtype;
            retJob.ename = elementname;
            retJob.aname = areaname;
            retJob.jobDesc = jobDesc;
            retJob.jobNote = jobNote;
            retJob.jobTitle = jobTitle;
            retJob.videoFile = videoFile;
            retJob.hlpFile = hlpFile;
            retJob.hlpIndex = hlpIndex;
            retJob.alarmNo = alarmNo;
            retJob.recid = recid;
            retJob.compstart = toFileTime(compstart);
            retJob.acknowledged = toFileTime(acknowledged);
            retJob.activated = toFileTime(activated);
            retJob.completed = toFileTime(completed);

            retJob.eix = eix;
            retJob.iaPrevValue = iaPrevValue;
            retJob.bValid = bValid;
            retJob.noData = noData;
            retJob.recid = recid;
            retJob.status = status;
            retJob.statusDC = statusDC;

            retJob.limitChanges = limitChanges;
            retJob.resetAccChanges = resetAccChanges;
            retJob.addToLimitChanges = addToLimitChanges;
            retJob.statesChanges = statesChanges;
            retJob.accumulatedChanges = accumulatedChanges;
            retJob.lastAccumulatedChanges = lastAccumulatedChanges;

            return retJob;
        }
        //----------------------
        // ToMnt32CntJob 
        //----------------------
        public mntobjcnt ToMnt32CntJob()
        {
            // Builds the counter record; the double-valued increment, count and last count are
            // truncated toward zero by the long casts.
            mntobjcnt retJob = new mntobjcnt();
            retJob.mtype = mtype;
            retJob.ename = elementname;
            retJob.aname = areaname;
            retJob.jobDesc = jobDesc;
            retJob.jobNote = jobNote;
            retJob.jobTitle = jobTitle;
            retJob.videoFile = videoFile;
            retJob.hlpFile = hlpFile;
            retJob.hlpIndex = hlpIndex;
            retJob.alarmNo = alarmNo;
            retJob.recid = recid;
            retJob.compstart = toFileTime(compstart);
            retJob.acknowledged = toFileTime(acknowledged);
            retJob.activated = toFileTime(activated);
            retJob.completed = toFileTime(completed);

            retJob.eix = eix;
            retJob.iaPrevValue = iaPrevValue;
            retJob.bValid = bValid;
            retJob.noData = noData;
            retJob.recid = recid;
            retJob.status = status;
            retJob.statusDC = statusDC;

            retJob.limitCounter = limitCounter;
            retJob.addToLimitCounter = (long)addToLimitCounter;
            retJob.cReset = cReset;
            retJob.count = (long)count;
            retJob.lastCount = (long)lastCount;
            return retJob;

        }

        //----------------------
        // updateJob
        //----------------------
        public void updateJob(mntobjdata mnt32Job)
        {
            // Refreshes only run-time state from a general record: identity, text, limits and
            // timestamps are left as they are, and a period record updates only the common fields
            // since no case below handles it.
            iaPrevValue = mnt32Job.iaPrevValue;
            bValid = mnt32Job.bValid;
            noData = mnt32Job.noData;
            recid = mnt32Job.recid;
            status = mnt32Job.status;
            statusDC = mnt32Job.statusDC;

            switch (mnt32Job.mtype)
            {
                case tagMNTTYPE.MNTTYPE_USEDTIME:
                    this.accumulatedUsedTime = mnt32Job.accumulated;
                    this.lastAccumulatedUsedTime = mnt32Job.lastAccumulated;
                    break;
                case tagMNTTYPE.MNTTYPE_CHANGES:
                    this.accumulatedChanges = mnt32Job.accumulatedChanges;
                    this.lastAccumulatedChanges = mnt32Job.lastAccumulatedChanges;
                    break;
                case tagMNTTYPE.MNTTYPE_COUNT:
                    this.count = mnt32Job.count;
                    this.lastCount = mnt32Job.lastCount;
                    break;
            }
        }

        /// <summary>
        /// Routes the state count to statesChanges or statesUsedTime according to mtype; for period
        /// and counter jobs the setter ignores the value and the getter returns 0.
        /// </summary>
        public int StatesCount
        { 
            set 
            {
                if (this.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
                    this.statesChanges = value;
                else if (this.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                    this.statesUsedTime = value;
    
            }

            get 
            {
                if (this.mtype == tagMNTTYPE.MNTTYPE_CHANGES)
                    return this.statesChanges;
                else if (this.mtype == tagMNTTYPE.MNTTYPE_USEDTIME)
                    return this.statesUsedTime;
                else
                    return 0;
            } 
        }

        //---------------
        // CalculatePercent
        //---------------
        public double calculatePercent()
        {
            // Progress is computed as 100 × (running − start) / (limit − start) for the current
            // mtype. For example a used-time job with lastAccumulatedUsedTime 100, limitUsedTime
            // 400 and accumulatedUsedTime 250 gives 100 × 150 / 300 = 50.
            double startValue = 0.0; 
            double runningValue = 0.0;
            double runValue = 0.0;
            double percent;

            switch (mtype)
            {

                case tagMNTTYPE.MNTTYPE_PERIODE:

                    // Period jobs always start from 0 and measure seconds between measured and a
                    // reference time against limit; with limit 3600 and measured 900 s after the
                    // reference the result is 25.
                    startValue = 0.0f;
                    runValue = limit;
                    // A completed value whose year is before 2009, including the MinValue default
                    // and the epoch value toDateTime produces from a zero FILETIME, counts as not
                    // set, and elapsed time is measured from compstart instead.
                    if (completed.Year < 2009)
                        runningValue = (measured - compstart).TotalSeconds;
                    else
                        runningValue = (measured - completed).TotalSeconds;
                    break;
                case tagMNTTYPE.MNTTYPE_USEDTIME:
                    startValue = lastAccumulatedUsedTime;
                    runValue = limitUsedTime ;
                    runningValue = accumulatedUsedTime ;

                    break;
                case tagMNTTYPE.MNTTYPE_COUNT:
                    startValue = lastCount ;
                    runValue = limitCounter ;
                    runningValue = count ;
                    break;
                case tagMNTTYPE.MNTTYPE_CHANGES:
                    startValue = lastAccumulatedChanges ;
                    runValue = limitChanges;
                    runningValue = accumulatedChanges ;
                    break;
            }
            // A zero span would divide by zero, so equal start and limit count as fully reached.
            if (runValue - startValue == 0.0)
               return 100.0;
           
            percent = 100.0 * (runningValue - startValue) / (runValue - startValue);
            // A running value below the start value yields -1, which getDueSecs treats as no due
            // time.
            if (percent < 0)
                return -1;

            // Values past the limit are capped at 100.
            return (percent > 100.0) ? 100.0 : percent;
        }

        /// <summary>
        /// Returns the raw running value of the current type; period jobs have none and return -1,
        /// and an unknown mtype returns 0.
        /// </summary>
        public double calculateValue()
        {
            double value = 0.0;

            switch (mtype)
            {
                case tagMNTTYPE.MNTTYPE_PERIODE:
                    value = -1.0;
                    break;
                case tagMNTTYPE.MNTTYPE_USEDTIME:
                    value = accumulatedUsedTime;
                    break;
                case tagMNTTYPE.MNTTYPE_CHANGES:
                    value = accumulatedChanges ;
                    break;
                case tagMNTTYPE.MNTTYPE_COUNT:
                    value = count;
                    break;

            }
            return value;
        }

        //--------------
        // resetJob
        //--------------
        public void resetJob()
        {
            // Restarts the job's clock at the current UTC time and clears the other timestamps to
            // MinValue so the year checks treat them as unset.
            compstart = DateTime.UtcNow;
            completed = DateTime.MinValue;
            acknowledged = DateTime.MinValue;
            activated = DateTime.MinValue;
            measured = DateTime.MinValue;

            // Only the running values are cleared; limits, scales, increments and lastCount keep
            // their values.
            accumulatedUsedTime = 0;
            accumulatedChanges = 0;
            lastAccumulatedChanges = 0;
            lastAccumulatedUsedTime = 0;
            count = 0;
            status = tagMNTSTATUS.MNTSTATUS_CREATE;
            statusDC = tagMNTSTATUS.MNTSTATUS_CREATE;
            // -1 marks the job as having no record id.
            recid = -1;
        }

        //-----------------------------
        // getValueString
        //-----------------------------
        public string getValueString()
        {
            // Formats the current value with a localized unit suffix; an unrecognized scale or
            // mtype leaves the empty string.
            string value = "";
            switch (mtype)
            {

                case tagMNTTYPE.MNTTYPE_PERIODE:
                   
                    // Elapsed time defaults to measured − compstart and is replaced by a later
                    // reference when one is set.
                    TimeSpan span = measured - compstart ;

                    // If the job was completed, time runs from completion; otherwise, once
                    // activated at or before measured, the limit is added to the time since
                    // activation. For example with limit 3600 and activation 600 s before measured
                    // the span is 4200 s.
                    if (completed.Year > 2000)
                        span = measured  - completed;
                    else if (activated.Year > 2000 && measured >= activated)
                        span = measured - activated + TimeSpan.FromSeconds(limit);

                    // Checked after the span is computed; a zero scale gives "???" instead of a
                    // number.
                    if ((int)scale == 0)
                        return "???";

                    if (scale == TimeScale.Minutes)
                    {
                        value = ToDigit(span.TotalMinutes) + " " + Properties.Resources.minutes;
                    }
                    else if (scale == TimeScale.Hours)
                    {
                        value = ToDigit(span.TotalHours) + " " + Properties.Resources.hours;
                    }
                    else if (scale == TimeScale.Days)
                    {
                        value = ToDigit(span.TotalDays) + " " + Properties.Resources.daysgrid;
                    }
                    else if (scale == TimeScale.Weeks)
                    {
                        // Weeks are shown as total days divided by 7.
                        value = ToDigit(span.TotalDays/7) + " " + Properties.Resources.weeks;
                    }
                    break;
                case tagMNTTYPE.MNTTYPE_USEDTIME:
                    // accumulatedUsedTime is read as seconds and shown in the unit of
                    // scaleUsedTime, with the localized "active" suffix.
                    if ((int)scaleUsedTime == 0)
                        return "???";
                    TimeSpan ts = TimeSpan.FromSeconds(accumulatedUsedTime);

                    if (scaleUsedTime == TimeScale.Minutes)
                    {
                        value = ToDigit(ts.TotalMinutes) + " " + Properties.Resources.minutes + " " + Properties.Resources.active;
                    }
                    else if (scaleUsedTime == TimeScale.Hours)
                    {
                        value = ToDigit(ts.TotalHours) + " " + Properties.Resources.hours + " " + Properties.Resources.active;
                    }
                    else if (scaleUsedTime == TimeScale.Days)
                    {
                        value = ToDigit(ts.TotalDays) + " " + Properties.Resources.daysgrid + " " + Properties.Resources.active;
                    }
                    else if (scaleUsedTime == TimeScale.Weeks)
                    {
                        value = ToDigit(ts.TotalDays/7) + " " + Properties.Resources.weeks + " " + Properties.Resources.active;
                    }
                    break;
                case tagMNTTYPE.MNTTYPE_COUNT:
                    // Counter and changes values are printed as plain numbers, without ToDigit's
                    // rounding.
                    value = count + " " + Properties.Resources.reached;
                    break;
                case tagMNTTYPE.MNTTYPE_CHANGES:
                    value = accumulatedChanges + " " + Properties.Resources.changes;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Formats with "#.#", rounding to at most one decimal and dropping trailing zeros: 12.34
        /// gives "12.3" and 5.0 gives "5". Zero, negative values and values that round to an empty
        /// string such as 0.04 all return "0".
        /// </summary>
        public string ToDigit(double value)
        {
            string sval = value.ToString("#.#");
            if (value <= 0.0 || sval.Length == 0)
                return "0";

            // null correction
            if (sval.Length == 2)
            {
                // "#.#" prints no leading zero, so 0.5 becomes ".5" or ",5" depending on the
                // culture's decimal separator; a 0 is prefixed to give "0.5". Only two-character
                // strings are checked, so this covers a single decimal digit below 1.
                if (sval.StartsWith(".") || sval.StartsWith(","))
                sval = "0" + sval;
            }

            return sval;

        }

        /// <summary>
        /// Formats the job's limit with a localized unit, dividing the limit by the scale's integer
        /// value; the zero-scale check before each division prevents a division by zero.
        /// </summary>
        public string getInterval()
        {
            string value = "";
            int valueInt;
            switch (mtype)
            {

                case tagMNTTYPE.MNTTYPE_PERIODE:
                    if ((int)scale == 0)
                        return "???";
                    // Integer division truncates, so any remainder smaller than one unit is
                    // dropped from the shown interval.
                    valueInt = (int)limit / (int)scale;
                    if (scale == TimeScale.Minutes)
                    {
                        value = valueInt + " " + Properties.Resources.minutes;
                    }
                    else if (scale == TimeScale.Hours)
                    {
                        value = valueInt + " " + Properties.Resources.hours;
                    }
                    else if (scale == TimeScale.Days)
                    {
                        value = valueInt + " " + Properties.Resources.daysgrid;
                    }
                    else if (scale == TimeScale.Weeks)
                    {
                        value = valueInt + " " + Properties.Resources.weeks;
                    }
                    break;
                case tagMNTTYPE.MNTTYPE_USEDTIME:
                    if ((int)scaleUsedTime == 0)
                        return "???";
                    valueInt = (int)limitUsedTime / (int)scaleUsedTime;

                    if (scaleUsedTime == TimeScale.Minutes)
                    {
                        value = valueInt + " " + Properties.Resources.minutes + " " + Properties.Resources.active;
                    }
                    else if (scaleUsedTime == TimeScale.Hours)
                    {
                        value = valueInt + " " + Properties.Resources.hours + " " + Properties.Resources.active;
                    }
                    else if (scaleUsedTime == TimeScale.Days)
                    {
                        value = valueInt + " " + Properties.Resources.daysgrid + " " + Properties.Resources.active;
                    }
                    else if (scaleUsedTime == TimeScale.Weeks)
                    {
                        value = valueInt + " " + Properties.Resources.weeks + " " + Properties.Resources.active;
                    }
                    break;
                case tagMNTTYPE.MNTTYPE_COUNT:
                    // Counter and change limits are shown as raw numbers with their suffix.
                    value = limitCounter + " " + Properties.Resources.reached;
                    break;
                case tagMNTTYPE.MNTTYPE_CHANGES:
                    value = limitChanges + " " + Properties.Resources.changes;
                    break;
            }

            return value;
        }
        /// <summary>
        /// Returns a numeric key for the job's limit: period and used-time jobs give their limit as
        /// a positive number, while counter and change jobs give a value below int.MinValue, so
        /// they sort ahead of every time-based job in ascending order and a larger limit sorts
        /// earlier.
        /// </summary>
        public double getIntervalValue()
        {
            double d = 0;

            switch (mtype)
            {

                case tagMNTTYPE.MNTTYPE_PERIODE:
                    d = limit;
                    break;
                case tagMNTTYPE.MNTTYPE_USEDTIME:
                    d = limitUsedTime;
                    break;
                case tagMNTTYPE.MNTTYPE_COUNT:
                    // special case - neg value placed first in list
                    d = int.MinValue - limitCounter;
                    break;
                case tagMNTTYPE.MNTTYPE_CHANGES:
                    // special case - neg value placed first in list
                    d = (double)int.MinValue - limitChanges;
                    break;
            }
            return d;
        }

        //--------------------
        // getDueSecs
        //--------------------
        public double getDueSecs(double PercentRun)
        {
            // -1 and 0 percent, or an unset compstart or measured, mean no estimate can be made,
            // and positive infinity is returned, which getDueDays shows as " - ".
            if (PercentRun == -1 || PercentRun == 0 ||
                compstart.Year < 2000 || measured.Year < 2000)
                return double.PositiveInfinity;

            long valueStart = 0;
            // Elapsed time runs from completion if set, else from activation if set and before
            // measured, else from compstart.
            if (completed.Year > 2000)
                valueStart = measured.Ticks - completed.Ticks;
            else if (activated.Year > 2000 && activated < measured)
                valueStart = measured.Ticks - activated.Ticks;
            else
                 valueStart = measured.Ticks - compstart.Ticks;
            // Extrapolates linearly from elapsed time to the remaining time: remaining = (100 − p)
            // / p × elapsed. With p = 25 and 900 s elapsed, the result is 3 × 900 = 2700 s.
            long ticks = (long)((100.0 - PercentRun) / PercentRun * valueStart);
            TimeSpan timeSpan  = TimeSpan.FromTicks(ticks);

            // Spans under one minute count as due now and return 0.
            if (timeSpan.Minutes == 0 && timeSpan.Hours == 0 && timeSpan.Days == 0)
                return 0.0;

            // Negative spans are clamped to 0, so an overdue job also reads as due now.
            if (timeSpan.TotalSeconds < 0)
            {
                return 0.0; ;
            }
            else
            {
                return timeSpan.TotalSeconds;
            }

        }

        /// <summary>
        /// Short debug text of title, type name, record id and counter value.
        /// </summary>
        public override string ToString()
        {
            return 
                jobTitle + ":" +
                Enum.GetName(typeof(tagMNTTYPE),mtype) + 
                 " rec:" + recid +
                " val:" + count ;
        }

        /// <summary>
        /// Turns a seconds count into localized text: 0 and spans under a minute give the "Now"
        /// text, -1 and infinity give " - ", and larger spans pick minutes, hours, days, weeks,
        /// months or years by the whole-day count.
        /// </summary>
        public static string getDueDays(double Secs)
        {
            if (Secs == 0.0)
                return Properties.Resources.Now;

            else if (Secs == -1 || Secs == double.PositiveInfinity)
                return " - ";

            // For example 150 s shows as "2 minutes" because only whole minutes are used, 5400 s
            // shows as "1.5 hours", and 20 days falls into the weeks branch as "2.9 weeks". In
            // every branch using "#.#" the value is at least 1, so no leading zero is lost.
            TimeSpan timeSpan = TimeSpan.FromSeconds(Secs);
            if (timeSpan.Minutes == 0 && timeSpan.Hours == 0 && timeSpan.Days == 0)
                return Properties.Resources.Now;
            else if ( timeSpan.Hours == 0 && timeSpan.Days == 0)
                return timeSpan.Minutes + " " +  Properties.Resources.minutes;
            else if (timeSpan.Days == 0)
                return (timeSpan.TotalHours).ToString("#.#") + " " + Properties.Resources.hours;
            else if (timeSpan.Days >= 365)
                return (timeSpan.TotalDays / 365).ToString("#.#") + " " + Properties.Resources.years;
            else if (timeSpan.Days > 60)
                return (timeSpan.TotalDays / 30.41).ToString("#.#") + " " + Properties.Resources.months;
            else if (timeSpan.Days > 13)
                return (timeSpan.TotalDays / 7).ToString("#.#") + " " + Properties.Resources.weeks;
            else
                return  timeSpan.TotalDays.ToString("#.#") + " " + Properties.Resources.daysgrid;
        }

        /// <summary>
        /// Maps status to a grid text color; active and acknowledged jobs use their alarm-specific
        /// color when one is set, and any status not listed stays black.
        /// </summary>
        public System.Drawing.Color getForeColor()
        {
            System.Drawing.Color foreColor = System.Drawing.Color.Black;

            switch (status)
            {
                case tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED:
                    if (alarmAcknowColor.IsEmpty == true)
                        foreColor = JobGrid.colorAcknowledged;
                    else
                        foreColor = alarmAcknowColor;
                    break;

                case tagMNTSTATUS.MNTSTATUS_ACTIVE:
                    if (alarmActiveColor.IsEmpty == true)
                        foreColor = JobGrid.colorActive;
                    else
                        foreColor = alarmActiveColor;
                    break;

                case tagMNTSTATUS.MNTSTATUS_CREATE:
                    foreColor = JobGrid.colorCreate;
                    break;

                case tagMNTSTATUS.MNTSTATUS_ENDED:
                    foreColor = JobGrid.colorEnded;
                    break;
                case tagMNTSTATUS.MNTSTATUS_NOTACTIVE:
                    foreColor = JobGrid.colorNotActive;
                    break;
                default:
                    break;
            }
            return foreColor;
        }

        //----------------------
        // _toDateTime
        //-----------------------
        public DateTime toDateTime(System.Runtime.InteropServices.ComTypes.FILETIME filetime)
        {
            long var = 0L;
            uint lowDT = (uint)filetime.dwLowDateTime;
            var = (((long)filetime.dwHighDateTime) << 32) + (long)lowDT;
            try
            {
                // Out-of-range counts make FromFileTimeUtc throw, and the catch turns them into
                // DateTime.MinValue. A zero count does not throw and converts to the start of the
                // file-time epoch, whose year still falls below the year thresholds used
                // elsewhere.
                return DateTime.FromFileTimeUtc(var);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }
        //----------------------
        // _toFileTime
        //-----------------------
        public System.Runtime.InteropServices.ComTypes.FILETIME toFileTime(DateTime datetime)
        {
            // A zero-tick DateTime, which is the MinValue used for unset timestamps, returns the
            // all-zero FILETIME created here instead of being converted.
            System.Runtime.InteropServices.ComTypes.FILETIME retVal = new System.Runtime.InteropServices.ComTypes.FILETIME();
            if (datetime.Ticks != 0)
            {
                long dtValue = datetime.ToFileTimeUtc();
                // Splits the 64-bit file time into low and high 32-bit halves; the int casts keep
                // the bit patterns, so a low half above int.MaxValue is stored as a negative int
                // and restored by the uint cast in toDateTime.
                retVal.dwLowDateTime = (int)(dtValue & 0xFFFFFFFF);
                retVal.dwHighDateTime = (int)(dtValue >> 32);
            }
            return retVal;
        }
    }
}
