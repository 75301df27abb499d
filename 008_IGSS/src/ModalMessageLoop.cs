using System;
using System.Threading;
using System.Windows.Forms;

namespace IGSS
{
    /// <summary>
    /// Create an application message-loop that processes only messages that
    /// are associated with the thread that created this object.
    /// </summary>
    public class ModalMessageLoop : DisposableBase, IMessageFilter
    {
        // notify clients of filtered message
        public delegate void invokeMessageHookEvent(Object sender, MessageHookEventArgs e);
        /// <summary>
        /// A handler sets filter to true to have the message swallowed.
        /// </summary>
        public class MessageHookEventArgs : System.EventArgs
        {
            public Message msg    { get; set; }
            public bool    filter { get; set; }
        }

        public event EventHandler<MessageHookEventArgs> MessageHookEvent;

        /// <summary>
        /// Process-wide count of live loops; the increment and decrement are a read and then a
        /// write, not atomic.
        /// </summary>
        public static int safeActiveLoops
        {
            set { Thread.VolatileWrite(ref activeLoops  ,value); }
            get { return Thread.VolatileRead(ref activeLoops); }
        }
        public static byte safeTerminateFlag
        {
            set { Thread.VolatileWrite(ref terminateFlag ,value); }
            get { return Thread.VolatileRead(ref terminateFlag); }
        }
        public Object userDataRef { get; set; }

        /// <summary>
        /// Registers an application-wide message filter; it is removed only when the object is
        /// disposed.
        /// </summary>
        public ModalMessageLoop(bool filterUserMessages)
        {
            safeActiveLoops++;

            this.filterUserMessages = filterUserMessages;
            Application.AddMessageFilter(this);
        }

        protected override void DisposeNow()
        {
            Application.RemoveMessageFilter(this);

            safeActiveLoops--;
            // The terminate request is cleared once the last loop ends, so a later loop does not
            // stop at once.
            if (safeActiveLoops == 0)
                safeTerminateFlag = 0;
        }

        //------------------------------------------------------
        // Filters form-pump messages
        //------------------------------------------------------
        public bool PreFilterMessage(ref Message m)
        {
            // run the filter-hooks
            if (MessageHookEvent != null)
            {
                MessageHookEventArgs e = new MessageHookEventArgs();
                e.msg    = m;
                e.filter = false;

                MessageHookEvent(this,e);

                // should the messages be ignored?
                if (e.filter)
                {
                    // Turning the message into WM_NULL and returning true keeps it from being
                    // dispatched.
                    m.Msg = Win32.WM_NULL; // turn into null-operation
                    return true;
                }
            }

            // does the message require filtering? (mouse, keyboard?)
            if (filterUserMessages && MessageLoopUtils.isUserInputMessage(ref m))
            {
                m.Msg = Win32.WM_NULL; // turn into null-operation
                return true;
            }

            // allow messages to be pumped
            return false;
        }

        //------------------------------------------------------
        // Terminate all message loops
        //------------------------------------------------------
        public static void terminateAllLoops()
        {
            // A request made while no loop is running is dropped.
            if (safeActiveLoops > 0)
                safeTerminateFlag = 1;
        }
        public bool shouldTerminate()
        {
            return safeTerminateFlag != 0;
        }

        //------------------------------------------------------
        // Process messages
        //
        // We want to pump by a given timeout
        // Terminate when any external source alters "terminate"
        //------------------------------------------------------
        public bool processMessages(bool doSleep,bool ignoreTerminate)
        {
            // should loop terminate?
            if (!ignoreTerminate && safeTerminateFlag != 0)
                return false;

            Application.DoEvents();

            if (safeTerminateFlag == 0)
            {
                // The sleep is skipped once a terminate request is pending, so the caller reacts
                // without the 10 ms delay.
                if (doSleep) // bail out via sleep time if terminate flag set
                    Thread.Sleep(10);
            }
            return true;
        }

        #region Private Attributes
        // message loops management
        private static int    activeLoops;
        private static byte   terminateFlag;

        // control message filtering
        private bool   filterUserMessages;
        #endregion
    };
}
