/*
 * Keeps SMS alarms in a list and finds them by ListId through linear scans that stop at the first
 * match. Acknowledge marks one alarm so that an acknowledgement is sent for it.
 */
using System.Collections.Generic;

namespace AlarmManagementSystem
{
    public class SmsAlarmList<T> : List<SmsAlarm>
    {
        public void AddAlarm(SmsAlarm smsAlarm)
        {
            Add(smsAlarm);
        }

        public void RemoveAlarm(SmsAlarm item)
        {
            Remove(item);
        }

        /// <summary>
        /// An unknown id is ignored.
        /// </summary>
        public void RemoveAlarm(long listId)
        {
            SmsAlarm item = null;
            foreach (SmsAlarm smsAlarm in this)
            {
                if (smsAlarm.ListId == listId)
                {
                    item = smsAlarm;
                    break;
                }
            }
            if (item != null)
                Remove(item);
        }

        /// <summary>
        /// Returns null when no alarm has the id.
        /// </summary>
        public SmsAlarm GetById(long listId)
        {
            SmsAlarm item = null;
            foreach (SmsAlarm smsAlarm in this)
            {
                if (smsAlarm.ListId == listId)
                {
                    item = smsAlarm;
                    break;
                }
            }
            return item;
        }

        /// <summary>
        /// Acts only on the first alarm with the id, and only when it is not acknowledged, not
        /// already in SendAcknowledge, and not at the CallbackSent level. It sets the acknowledger
        /// to "9999", which MailSender shows as "Notifier".
        /// </summary>
        public void Acknowledge(long listId, string byUser)
        {
            foreach (SmsAlarm smsAlarm in this)
            {
                if (smsAlarm.ListId == listId)
                {
                    if (smsAlarm.State != SmsAlarmStates.Acknowledged && smsAlarm.State != SmsAlarmStates.SendAcknowledge && smsAlarm.SendLevel != SmsSendLevel.CallbackSent)
                    {
                        smsAlarm.Acknowledged = System.DateTime.Now;
                        smsAlarm.Acknowledger = "9999";
                        smsAlarm.State = SmsAlarmStates.SendAcknowledge;
                    }
                    return;
                }
            }
        }

   }
}
