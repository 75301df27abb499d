/*
 * Defines event data carrying a single selection flag, plus a parameterless exception type with no
 * message or data.
 */
using System;

namespace DashBoard
{
    public class selChgEventArg: System.EventArgs
    {
        public bool anySelected;

        public selChgEventArg(bool selected)
        {
            anySelected = selected;
        }
    }
    class cancelExeption : Exception
    {
        public cancelExeption()
        {

        }
    }
}
