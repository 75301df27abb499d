using System;
using System.Threading;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace IGSS
{
    /// <summary>
    /// Samples a process's CPU share between calls, measured against system kernel plus user time,
    /// as an integer percentage from 0 to 100.
    /// </summary>
    public class CpuUsage
    {
        private short cpuUsage;             // last-recorded usage
        /// <summary>
        /// Serves as a reentrancy guard through Interlocked; only the caller that raises it to 1
        /// takes a new measurement.
        /// </summary>
        private long runCount;              // (used as lock) get-cpu-usage has been called when greater than zero
        private DateTime lastRun;           // time of last measurement
        private TimeSpan prevProcTotal;     // process total cpu-time
        private FILETIME prevSysKernel;     // system-time: Kernel
        private FILETIME prevSysUser;       // system-time: User

        private int processID = -1;      // process we are tracking cpu-usage for

        // construction
        public CpuUsage(int processID)
        {
            setProcessID(processID);
        }

        // change the process the cpu-usage metering is applied to
        public void setProcessID(int processID)
        {
            if (this.processID != processID)
            {
                resetAll();
                this.processID = processID;
            }
        }

        // start from a clean slate
        public void resetAll()
        {
            cpuUsage   = 0;
            lastRun    = DateTime.MinValue;
            prevSysUser.dwHighDateTime = prevSysUser.dwLowDateTime = 0;
            prevSysKernel.dwHighDateTime = prevSysKernel.dwLowDateTime = 0;
            // MinValue marks that there is no previous sample; isFirstRun tests lastRun instead.
            prevProcTotal = TimeSpan.MinValue;
            runCount   = 0;
        }
        public void copyFrom(CpuUsage obj)
        {
            cpuUsage      = obj.cpuUsage;
            lastRun       = obj.lastRun;
            prevSysUser   = obj.prevSysUser;
            prevSysKernel = obj.prevSysKernel;
            prevProcTotal = obj.prevProcTotal;
            runCount      = obj.runCount;
            processID     = obj.processID;
        }

        // returns cached cpu-usage of last measurement
        // units is value/100 = percent, ie. 44 (%) ===> 0.44
        public short getUsage()
        {
            // no process to monitor?
            if (processID == 0)
                return 0;

            // return last-recorded cpu-usage (when we can't collect the user data)
            short  usage  = cpuUsage;

            // protect against multiple reentrance
            if (Interlocked.Increment(ref runCount) == 1)
            {
                // Samples closer together than 250 ms return the cached value, to avoid noisy
                // deltas.
                if (!enoughTimePassed)
                {
                    Interlocked.Decrement(ref runCount);
                    return usage;
                }

                FILETIME curSysIdle, curSysKernel, curSysUser;

                // Throws ArgumentException if the process has ended, and runCount is then left
                // raised, which blocks later measurements.
                Process proc      = Process.GetProcessById(processID);
                TimeSpan procTotal = proc.TotalProcessorTime;

                // get cpu usage and this process total cpu usage from system time variables
                if (!Win32.GetSystemTimes(out curSysIdle,out curSysKernel,out curSysUser))
                {
                    // failed to collect cpu-usage data
                    Interlocked.Decrement(ref runCount);
                    return usage;
                }
                if (!isFirstRun)
                {
                    // when calling this more than once
                    ulong  sysKernel    = subtractTimes(curSysKernel,prevSysKernel);
                    ulong  sysUser      = subtractTimes(curSysUser,prevSysUser);
                    // Kernel time from GetSystemTimes includes idle time, so the ratio is relative
                    // to elapsed time on all CPUs.
                    ulong  totalSys     = sysKernel + sysUser;
                    long   procTotalMs  = procTotal.Ticks - prevProcTotal.Ticks;

                    // calculate important cpu-usage number
                    if (totalSys > 0)
                    {
                        // Both values are in 100 ns units. For example, 20 ms of process time
                        // against 200 ms of system time gives 10.
                        cpuUsage = (short)(100.0 * procTotalMs / totalSys);
                        cpuUsage = Math.Max((short)0,Math.Min(cpuUsage,(short)100));
                    }
                }

                prevProcTotal = procTotal;
                prevSysKernel = curSysKernel;
                prevSysUser   = curSysUser;
                lastRun       = DateTime.Now;

                usage = cpuUsage;
            }
            Interlocked.Decrement(ref runCount);

            return usage;
        }

        #region Private Methods
        /// <summary>
        /// Joins the two 32-bit halves into 64-bit tick counts before subtracting.
        /// </summary>
        private ulong subtractTimes(FILETIME a, FILETIME b)
        {
            ulong aInt = ((ulong)(uint)a.dwHighDateTime << 32) | (uint)a.dwLowDateTime;
            ulong bInt = ((ulong)(uint)b.dwHighDateTime << 32) | (uint)b.dwLowDateTime;
            return aInt - bInt;
        }
        #endregion

        private bool enoughTimePassed
        {
            get
            {
                return ((DateTime.Now - lastRun).TotalMilliseconds > 250.0);
            }
        }
        private bool isFirstRun
        {
            get 
            {
                return (lastRun == DateTime.MinValue); 
            }
        }
    }
}
