/*
 * ALTEXT keeps prio, title, and a color and blink flag for each of the ack and unack states of one
 * alno; bAck picks between them.
 */
using System;
using System.Drawing;

namespace IGSS
{
    public class ALTEXT
    {
        public IGSSALMNO alno;
        public int prio;
        public Color unAckColor, ackColor;
        public bool unAckBlink, ackBlink;
        public String title;
        public bool getAlarmBlink(bool bAck)
        {
            return bAck ? ackBlink : unAckBlink;
        }
        public bool getPhasedAlarmBlink(int alarmPhase)
        {
            // Ignores the stored flags: odd phases blink, e.g. 3 gives true, 4 false.
            return (alarmPhase & 1) == Convert.ToInt32(true);
        }
        public Color getAlarmColor(bool bAck)
        {
            return bAck ? ackColor : unAckColor;
        }
    }
}
