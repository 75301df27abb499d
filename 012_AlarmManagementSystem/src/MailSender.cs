/*
 * Builds plain-text UTF-8 emails to one operator and sends them synchronously as a side effect of
 * constructing a MailSender. Each public constructor composes a subject and body for its case (a
 * system alarm, an SMS alarm or a test message) and passes them to sendMail. sendMail checks the
 * configuration, the operator's address and the network state, then sends through a new
 * SmtpClient. Failures go through reportError, which always writes to the main form's log and
 * shows a message box only for the test mail.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;
using System.Net.Mail;
using System.ComponentModel;
using System.Net;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    class MailSender : SmtpClient
    {
        /// <summary>
        /// Address of the latest test mail. It is static so the static SendCompletedCallback can
        /// show it, and that callback clears it after it reports a success.
        /// </summary>
        private static string currentTestMail = "";
        /// <summary>
        /// Assigned at the start of every sendMail call. reportError reads it, so reportError must
        /// not run before sendMail has set it.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Every failure is written to the main form's log. The message box is extra and appears
        /// only when errorsAsMsgBox is true, which only the test-mail constructor passes.
        /// </summary>
        private void reportError(bool errorsAsMsgBox, string errMsg)
        {
            mainForm.addLogEntry(errMsg, null);
            if (errorsAsMsgBox)
            {
                MessageBoxEx.Show(errMsg, Resources.ErrorSendTestMail, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns true only when client.Send finished without throwing. The checks run in a fixed
        /// order, and the first one that fails is reported and returns false: missing server,
        /// missing sender, operator without an address, then network down. When EmailSenderActive
        /// is false it returns false and reports nothing.
        /// </summary>
        private bool sendMail(MainForm theForm, Operator theOperator, Configuration Cfg, string subject, string body, bool errorsAsMsgBox)
        {
            bool result = false;
            mainForm = theForm;

            // check some required conditions
            if (Cfg.EmailSenderActive)
            {
                if (Cfg.SmtpServer.Length == 0)
                {
                    reportError(errorsAsMsgBox, Resources.Warning_ + Resources.MailServerNotSet);
                    return result;
                }
                if (Cfg.SenderEmail.Length == 0)
                {
                    reportError(errorsAsMsgBox, Resources.Warning_ + Resources.SenderNotSet);
                    return result;
                }
                // An empty operator address is caught here, before MailAddress could throw on it,
                // so the message can name the operator.
                if (theOperator.EmailAddress.Length < 1)
                {
                    reportError(errorsAsMsgBox, Resources.Warning_ + Resources.MailNotSetOperator_ + theOperator.Name);
                    return result;
                }
            }
            else
                return result;
            // does the network work
            if (!theForm.IsNetworkUp)
            {
                reportError(errorsAsMsgBox, Resources.ErrorMailingNoNetwork);
                return result;
            }

            // Anything thrown in this block is caught and reported with the operator's name,
            // address and the exception text. That includes a malformed address, a non-numeric
            // port and a failed SMTP exchange.
            try
            {
                // The sender's display name is always "Notifier", whatever the configuration
                // holds.
                MailAddress from = new MailAddress(Cfg.SenderEmail, "Notifier");
                MailAddress to = new MailAddress(theOperator.EmailAddress, theOperator.Name);
                // create mail message
                MailMessage message = new MailMessage(from, to);
                message.Subject = subject;
                message.Body = body;
                message.BodyEncoding = System.Text.Encoding.UTF8;
                message.SubjectEncoding = System.Text.Encoding.UTF8;
                message.IsBodyHtml = false;

                // SmtpServer may name a port after a colon. "host:587" gives the host "host" and
                // Port 587. A plain "host" keeps the SmtpClient default port. Any part after a
                // second colon is ignored, and int.Parse throws into the catch below on a
                // non-numeric port.
                string[] names = Cfg.SmtpServer.Split(':');
                SmtpClient client = new SmtpClient(names[0]);

                if (names.GetLength(0) > 1)
                    client.Port = int.Parse(names[1]);

                // Credentials are set only when both the user and the password are non-empty.
                // Otherwise the client keeps its default credentials.
                if (Cfg.SmtpUser.Length > 0 && Cfg.SmtpPwd.Length > 0)
                    client.Credentials = new NetworkCredential(Cfg.SmtpUser, Cfg.SmtpPwd);

                client.EnableSsl = Cfg.SmtpSSL;

                client.Send(message);

                result = true;
            }
            catch (Exception ex)
            {
                reportError(errorsAsMsgBox, Resources.ErrorSendingTo_ + theOperator.Name + " (" + theOperator.EmailAddress + ")  " + Resources.Message_ + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Mails one system alarm. type chooses a leading body line and a subject prefix. Every
        /// type shares the "number-object in area from station" subject tail and the body built by
        /// Cfg.BuildAlarmEmail. Any type other than the three checked gets the plain "ALARM: "
        /// subject, and errors are only logged.
        /// </summary>
        public MailSender(MainForm theForm, ALREC_AMS alarm, Operator theOperator, MailType type)
        {
            // mail alarm to operator
            Configuration Cfg = theForm.getConguration();
            string body;
            string subject;
            if (type == MailType.AlarmEnded)
            {
                body = Resources.AlarmBelowEnded + "\n\n" + Cfg.BuildAlarmEmail(alarm);
                subject = Resources.ALARMENDED_ + alarm.alno + "-" + alarm.objectname + Resources._in_ + alarm.areaname +
                          Resources._from_ + alarm.stationname;
            }
            else if (type == MailType.AlarmCallback)
            {
                body = Resources.AlarmBelowCallback + "\n\n" + Cfg.BuildAlarmEmail(alarm);
                subject = Resources.ALARMCALLBACK_ + alarm.alno + "-" + alarm.objectname + Resources._in_ +
                          alarm.areaname + Resources._from_ + alarm.stationname;
            }
            else if (type == MailType.AlarmAcknowledged)
            {
                // Acknowledged mails also name the acknowledging operator in the first line of the
                // body.
                body = Resources.AlarmBelowAcknBy_ + alarm.AckByOperator + "\n\n" + Cfg.BuildAlarmEmail(alarm);
                subject = Resources.ALARMACKN_ + alarm.alno + "-" + alarm.objectname + Resources._in_ + alarm.areaname +
                          Resources._from_ + alarm.stationname;
            }
            else
            {
                body = Cfg.BuildAlarmEmail(alarm);
                subject = "ALARM: " + alarm.alno + "-" + alarm.objectname + Resources._in_ + alarm.areaname +
                          Resources._from_ + alarm.stationname;
            }
            sendMail(theForm, theOperator, Cfg, subject, body, false);
        }

        /// <summary>
        /// Mails one SMS alarm. The sender is shown as "tag (number)" when it matches a verified
        /// mobile, and otherwise as the raw number. With callback true, the body also names who
        /// handled the alarm.
        /// </summary>
        public MailSender(MainForm theForm, SmsAlarm smsAlarm, Operator theOperator, bool callback)
        {
            // mail smsAlarm to operator
            Configuration Cfg = theForm.getConguration();
            string body;
            string subject;
            VerifiedMobile mobile = theForm.getConguration().FindVerifiedMobile(smsAlarm.Sender);
            string mobileName = smsAlarm.Sender;
            if (mobile != null)
                mobileName = mobile.TagName + " (" + mobile.PhoneNumber + ")";
            if (callback)
            {
                // Acknowledger holds a phone number. A known operator's number becomes "name
                // (number)". The value "9999", which SmsAlarmList.Acknowledge assigns, becomes
                // "Notifier". Anything else is shown as it is.
                string customName = smsAlarm.Acknowledger;
                Operator theAckOperator = theForm.findOperatorWithNumber(smsAlarm.Acknowledger);
                if (theAckOperator != null)
                    customName = theAckOperator.Name + " (" + theAckOperator.PhoneNumber + ")";
                else if (smsAlarm.Acknowledger == "9999")
                    customName = "Notifier";
                body = Resources.SMSAlarmFromMobile + " '" + mobileName + "' " + Resources.hasBeenCallbacked + ":" + "\n" + smsAlarm.Message + "\n" +
                       Resources.MobileStation_ + mobileName + "\n" + Resources.CallbackBy_ + customName + "\n\n" + Resources.MsgSentByAMS_ +
                       DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
                subject = Resources.SMSALARMCALLBACK_ + " '" + smsAlarm.Message + "' " + Resources.for_ + mobileName +
                          ".";
            }
            else
            {
                body = Resources.SMSAlarmFromMobile + " '" + mobileName + "':\n" + smsAlarm.Message + "\n\n" +
                       Resources.MsgSentByAMS_ + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();
                subject = Resources.SMSALARM_ + smsAlarm.Message + Resources._from_ + mobileName + ".";
            }
            sendMail(theForm, theOperator, Cfg, subject, body, false);
        }

        /// <summary>
        /// Sends a test message from fromEmail back to fromEmail, using the settings passed in
        /// rather than the stored configuration. A temporary Configuration is forced active so that
        /// sendMail's checks still run. Errors appear as message boxes, and a success box follows a
        /// true result.
        /// </summary>
        public MailSender(string mailServer, string mailServerUser, string mailServerPwd, bool useSSL, string fromEmail, MainForm theForm)
        {
            // test mail
            Configuration Cfg = new Configuration();
            Calendar.Operator theOperator = new Operator();
            Cfg.SmtpServer = mailServer;
            Cfg.SmtpUser = mailServerUser;
            Cfg.SmtpPwd = mailServerPwd;
            Cfg.SmtpSSL = useSSL;
            Cfg.SenderEmail = fromEmail;
            Cfg.EmailSenderActive = true;
            theOperator.EmailAddress = fromEmail;
            currentTestMail = fromEmail;
            if (sendMail(theForm, theOperator, Cfg, Resources.TestMessageSubject, Resources.AMSTestMessage + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString() + ".", true))
            {
                MessageBoxEx.Show(Resources.TestMailWasSentToDefined + " (" + currentTestMail + ")", Resources.TestMailSent, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }


        /// <summary>
        /// Completion handler for an asynchronous send, with UserState as a string token. The token
        /// "someTestMail" marks a test mail whose outcome is shown to the user. On error the
        /// details go to the console and the method returns before any success message.
        /// </summary>
        private static void SendCompletedCallback(object sender, AsyncCompletedEventArgs e)
        {
            // Get the unique identifier for this asynchronous operation.
            String token = (string)e.UserState;

            if (e.Cancelled)
            {
                Console.WriteLine("[{0}] Send canceled.", token);
            }
            if (e.Error != null)
            {
                Console.WriteLine("[{0}] {1}", token, e.Error.ToString());
                if (token.Equals("someTestMail"))
                    MessageBoxEx.Show(Resources.EmailWasNotSent + ":\n" + e.Error.Message + e.Error.InnerException, Resources.TestMailNotSent, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Console.WriteLine("Message sent.");

            if (token.Equals("someTestMail"))
            {
                MessageBoxEx.Show(Resources.TestMailWasSentToDefined + " (" + currentTestMail + ")", Resources.TestMailSent, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                currentTestMail = "";
            }
        }

        /// <summary>
        /// Any exception from the MailAddress constructor counts as invalid, including for null or
        /// empty input. The address it creates is discarded.
        /// </summary>
        public static bool ValidateEmail(string emailadress)
        {
            try
            {
                new System.Net.Mail.MailAddress(emailadress);
            }
            catch
            {
                return false;
            }
            return true;
        }

    }
}
