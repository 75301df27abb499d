// Stand-in for the print spooler API (System.Printing), which Mono does not have. It holds only
// what 013's HTML viewer calls. The local print server's queues are the machine's installed
// printers (System.Drawing's list, the CUPS queues here); a queue's jobs are the ones that the
// CUPS command lpstat lists as not completed. lpstat gives no job title, so a job's Name is its
// CUPS id (e.g. PDF-12), and it is spooling while lpstat still lists it.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;

namespace System.Printing
{
    public class LocalPrintServer
    {
        public PrintQueueCollection GetPrintQueues()
        {
            PrintQueueCollection queues = new PrintQueueCollection();
            foreach (string name in PrinterSettings.InstalledPrinters)
                queues.m_queues.Add(new PrintQueue(name));
            return queues;
        }
    }

    public class PrintQueueCollection : IEnumerable<PrintQueue>
    {
        internal readonly List<PrintQueue> m_queues = new List<PrintQueue>();

        public IEnumerator<PrintQueue> GetEnumerator() { return m_queues.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PrintQueue
    {
        private readonly string m_name;
        private List<PrintSystemJobInfo> m_jobs = new List<PrintSystemJobInfo>();

        internal PrintQueue(string name) { m_name = name; }

        public void Refresh()
        {
            m_jobs = new List<PrintSystemJobInfo>();
            foreach (string id in jobIds(m_name))
                m_jobs.Add(new PrintSystemJobInfo { Name = id, IsSpooling = true, m_queue = m_name });
        }

        public IEnumerable<PrintSystemJobInfo> GetPrintJobInfoCollection() { return m_jobs; }

        /// <summary>The ids of the queue's jobs that are not completed: the first word of each line of lpstat -o.</summary>
        internal static List<string> jobIds(string queue)
        {
            ProcessStartInfo psi = new ProcessStartInfo("lpstat", "-o \"" + queue + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            List<string> ids = new List<string>();
            using (Process p = Process.Start(psi))
            {
                foreach (string line in p.StandardOutput.ReadToEnd().Split('\n'))
                    if (line.Length > 0 && !char.IsWhiteSpace(line[0]))
                        ids.Add(line.Split(new[] { ' ', '\t' }, 2)[0]);
                p.WaitForExit();
            }
            return ids;
        }
    }

    public class PrintSystemJobInfo
    {
        internal string m_queue;

        public string Name { get; internal set; }
        public bool IsSpooling { get; internal set; }
        public void Refresh() { IsSpooling = PrintQueue.jobIds(m_queue).Contains(Name); }
    }
}
