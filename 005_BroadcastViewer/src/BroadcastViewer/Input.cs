using System;
using System.Collections.Generic;
using IGSS;

namespace BroadcastViewer
{
    public class Input
    {
        //list of all the command line arguments
        private List<string> commandLineArgs;
        private Arguments args;
        //to hold the time remaining in seconds
        public int timeRemaining;
        //alternate between a child window refreshing or a child window closing if time expires
        //persist = false, close child window if time expires
        //persist = true, refresh child window if time expires
        public bool persist;
        //last time the window was updated - in UTC
        public DateTime lastTick;

        /// <summary>
        /// Fields stay at their defaults when any parameter is missing, because Main checks
        /// presence again and exits before they are used.
        /// </summary>
        public Input()
        {
            //copy the arguments passed 
            commandLineArgs = new List<string>(Environment.GetCommandLineArgs()); // List also does Array -> List copy
            //remove the first one because this is the path to the assembly
            commandLineArgs.RemoveAt(0);
            //from the commandLineArgs copy the '-parameter value' pairs into a key-value pair - a dictionary entry
            args = new Arguments(commandLineArgs.ToArray());
            if (checkIfAllInputPresent())
            {
                if (timer())
                {
                    //if the timer is on read the remaining seconds from a string
                    //while setting timeRemaining also set lastTick - use UTC because will be compensating for Date change
                    int.TryParse(args["seconds"], out timeRemaining);
                    // lastTick is set together with timeRemaining so the first updateTimeRemaining
                    // measures from this moment.
                    lastTick = DateTime.UtcNow;
                }
                setPersist();
            }
        }

        public void setPersist()
        {
            // Any value other than "0" or "1" leaves persist unchanged, which is false at
            // construction.
            if (args["persist"].Equals("0"))
            {
                persist = false;
            }
            if (args["persist"].Equals("1"))
            {
                persist = true;
            }
        }

        public bool timer()
        {
            if (args["timer"].Equals("0"))
            {
                return false;
            }
            if (args["timer"].Equals("1"))
            {
                return true;
            }
            // Values other than "0" and "1" count as timer off.
            return false;
        }

        // Remove trailing \n character added by sender
        public string getMessage()
        {
            string str = args["msg"];
            // Drops the last character without checking it, so a msg of "hi\n" gives "hi"; an
            // empty msg would throw here.
            str = str.Remove(str.Length - 1);
            return str;
        }

        public string getUser()
        {
            return args["user"];
        }

        public string getStation()
        {
            return args["station"];
        }

        public string getTime()
        {
            return DateTime.Now.ToString("G");
        }

        //check date just before updating state of window
        //since lastTick would also maintain state over date change - a comparison using lastTick can be used
        public void updateTimeRemaining()
        {
            //calculate time difference 
            DateTime current = DateTime.UtcNow;
            // UTC keeps the difference free of daylight-saving and time-zone jumps.
            TimeSpan difference = current.Subtract(lastTick);
            //update with current date
            lastTick = current;
            // Fractions are truncated and lastTick still moves to now, so calls 1.9 s apart
            // subtract only 1 s and the 0.9 s is lost.
            int totalSeconds = (int)difference.TotalSeconds;
            timeRemaining = timeRemaining - totalSeconds;
        }

        public bool checkIfAllInputPresent()
        {
            bool check = true;
            // The chain stops at the first missing name; the result is true only when all six are
            // found.
            if (!checkInputPresent("persist"))
            {
                check = false;
            }
            else if (!checkInputPresent("timer"))
            {
                check = false;
            }
            else if (!checkInputPresent("seconds"))
            {
                check = false;
            }
            else if (!checkInputPresent("station"))
            {
                check = false;
            }
            else if (!checkInputPresent("user"))
            {
                check = false;
            }
            else if (!checkInputPresent("msg"))
            {
                check = false;
            }
            return check;
        }


        public bool checkInputPresent(string str)
        {
            bool check = false;
            for (int i = 0; i < commandLineArgs.Count; i++)
            {
                // The switch itself, so a message text holding the name does not count.
                if (commandLineArgs[i] == "-" + str)
                {
                    check = true;
                }
            }
            return check;
        }
    }
}
