using System;

namespace IGSS
{
    public class EventPgrsArgs : EventArgs
    {
        /// <summary>
        /// The meaning of each field follows its name; the class only stores the values passed in.
        /// </summary>
        public int max;          // max allowed value, as a percentage
        public int val;          // ...of max
        public string msg;       // Message for status bar
        public bool err;         // If best case value of 100 was exceeded
        
        public EventPgrsArgs( int max, int val, string msg, bool err )
        {
            this.max = max;
            this.val = val;
            this.msg = msg;
            this.err = err;
        }
    }
}
