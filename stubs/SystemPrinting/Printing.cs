// Stand-in for the print spooler API (System.Printing), which Mono does not have. It holds only
// what 013's HTML viewer calls. This machine has no print spooler, so the local print server has
// no queues and no print job is ever found.
using System.Collections;
using System.Collections.Generic;

namespace System.Printing
{
    public class LocalPrintServer
    {
        public PrintQueueCollection GetPrintQueues()
        {
            return new PrintQueueCollection();
        }
    }

    public class PrintQueueCollection : IEnumerable<PrintQueue>
    {
        private readonly List<PrintQueue> m_queues = new List<PrintQueue>();

        public IEnumerator<PrintQueue> GetEnumerator() { return m_queues.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PrintQueue
    {
        private readonly List<PrintSystemJobInfo> m_jobs = new List<PrintSystemJobInfo>();

        public void Refresh() { }
        public IEnumerable<PrintSystemJobInfo> GetPrintJobInfoCollection() { return m_jobs; }
    }

    public class PrintSystemJobInfo
    {
        public string Name { get; internal set; }
        public bool IsSpooling { get; internal set; }
        public void Refresh() { }
    }
}
