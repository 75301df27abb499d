/*
 * Holds a phone number with its tag name, counts of alarms received and acknowledged, and the time
 * of the last alarm. CountAlarm adds one received alarm and stamps the time, and ResetCount zeroes
 * both counts.
 */
using System;
using System.Xml.Serialization;

namespace AlarmManagementSystem
{
    public class VerifiedMobile
    {
        private string tagName;
        private string phoneNumber;
        private int alarmsReceived;
        private int alarmsAcknowledged;
        private DateTime lastAlarm;

        public void ResetCount()
        {
            alarmsReceived = 0;
            alarmsAcknowledged = 0;
            // MinValue marks that no alarm has been counted since the reset.
            lastAlarm = DateTime.MinValue;
        }

        public void CountAlarm()
        {
            alarmsReceived++;
            // Local time, as given by DateTime.Now.
            lastAlarm = DateTime.Now;
        }

        public DateTime LastAlarm
        {
            get { return lastAlarm; }
            set { lastAlarm = value; }
        }

        public int AlarmsReceived
        {
            get { return alarmsReceived; }
            set { alarmsReceived = value; }
        }

        public int AlarmsAcknowledged
        {
            get { return alarmsAcknowledged; }
            set { alarmsAcknowledged = value; }
        }

        public string TagName
        {
            get { return tagName; }
            set { tagName = value; }
        }

        public string PhoneNumber
        {
            get { return phoneNumber; }
            set { phoneNumber = value; }
        }
    }
}
