/*
 * Drives a GSM modem over one shared serial port with AT commands: it sends alarm, acknowledge,
 * reply and test SMS, and lists and deletes received messages. Each command follows one pattern.
 * The caller clears receivedText, writes the command, then blocks on receiveDone until the
 * DataReceived/ReceiveStream pair has gathered a reply ending in a known terminator, or until the
 * timeout passes. InitializeModem must run first. It stores the form used for logging, attaches
 * the port events, configures the port from Configuration and takes the modem through its setup
 * commands. ERROR replies feed handleModemError, which reinitializes after repeated errors, while
 * modemError and log entries report the outcome.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using IGSS;
using Calendar;

namespace AlarmManagementSystem
{
  /// <summary>
  /// All members are static, so every caller shares one port, one reply buffer and one wait handle.
  /// </summary>
  public class SmsSender
  {
    /// <summary>
    /// Created unconfigured; InitializeModem sets name, speed and handshake before the first Open,
    /// and the other methods reopen it on demand after a failure has closed it.
    /// </summary>
    private static SerialPort serialPort = new SerialPort();

    private static DateTime initTime = DateTime.MinValue; // Last time serialport was initialized.
    /// <summary>
    /// Counts ERROR replies that arrive within ten minutes of the previous one; handleModemError
    /// reinitializes once it reaches 2 and then resets it to 0.
    /// </summary>
    private static int errorCount = 0;
    /// <summary>
    /// Time of the last ERROR reply; MinValue until the first one.
    /// </summary>
    private static DateTime lastError = DateTime.MinValue;

    /// <summary>
    /// False once a write was refused because CTS was not held; LineDownText turns it into a suffix
    /// on log messages, and starting true means no suffix before the first write.
    /// </summary>
    private static bool lineIsUp = true;

    /// <summary>
    /// SMS service centre number; when empty, InitializeModem skips AT+CSCA.
    /// </summary>
    private static string centralNumber = "";

    private static string portName = "COM1";

    /// <summary>
    /// PIN from configuration; compared with lastTryErrorSimPass so a PIN the modem already
    /// rejected is not sent again.
    /// </summary>
    private static string simPass = "";
    private static string lastTryErrorSimPass = "";
    private static string modemTask = "";
    /// <summary>
    /// When true, the write helpers send only while CTS is held; when false they always report the
    /// line as up.
    /// </summary>
    private static bool checkModemLine = false;
    /// <summary>
    /// Set while InitializeModem runs, so a second call made meanwhile returns false at once.
    /// </summary>
    private static bool initializing = false;

    /// <summary>
    /// Number of SIM storage slots deleted, from this index down to 1, during initialization.
    /// </summary>
    private static int smsMemoryIndexes = 3;

    /// <summary>
    /// Reply text built up by ReceiveStream on the port's event thread and read by the waiting
    /// caller; each command clears it before writing so an older reply cannot satisfy the new wait.
    /// </summary>
    private static string receivedText = "";
    /// <summary>
    /// Keeps the port event handlers attached once, although InitializeModem runs repeatedly.
    /// </summary>
    private static bool dataEventAdded = false;

    /// <summary>
    /// Signalled by ReceiveStream when a reply ends in a recognised terminator; callers Reset it
    /// around each command and wait on it with a timeout.
    /// </summary>
    private static ManualResetEvent receiveDone = new ManualResetEvent(false);
    private static ManualResetEvent sendDone = new ManualResetEvent(false);

    /// <summary>
    /// Public status: true after a failed or timed-out exchange, false after a successful send or
    /// unread-message check.
    /// </summary>
    public static bool modemError = false;
    /// <summary>
    /// Extra milliseconds read from the registry, added to every reply timeout and used as a pause
    /// between setup steps; with 2000, a 12000 ms wait becomes 14000 ms.
    /// </summary>
    private static int modemDelay = 0;

    /// <summary>
    /// Form that receives log entries; set by InitializeModem, so the other methods depend on
    /// initialization having run.
    /// </summary>
    private static MainForm theForm;

    /// <summary>
    /// Writes message text, not commands, as GSM-alphabet bytes, and returns false without writing
    /// when line checking is on and CTS is not held. Characters below 128 and the six letters
    /// æøåÆØÅ pass through, and anything else becomes a space, so "Temp 25°C" goes out as "Temp 25
    /// C". The Ctrl-Z terminator (26) is below 128 and survives the filter. The result is converted
    /// by GSMString.String2GSM.
    /// </summary>
    private static bool serialPortWriteGSM(string str)
    {
      if (checkModemLine && !serialPort.CtsHolding)
      {
        return false;
      }

      string gsmString = "";
      char c;
      string str2 = str;
      for (int i = 0; i < str2.Length; i++)
      {
        c = str2[i];
        if (c < 128)
        {
          gsmString = gsmString + c.ToString();
        }
        else if ("æøåÆØÅ".Contains(c.ToString()))
        {
          gsmString = gsmString + c.ToString();
        }
        else
        {
          gsmString = gsmString + " ";
        }
      }

      byte[] bytestr = GSMString.String2GSM(gsmString);

      serialPort.Write(bytestr, 0, bytestr.Length);
      return true;
    }

    /// <summary>
    /// Writes an AT command as text in the port's encoding (UTF-8, set in InitializeModem), under
    /// the same CTS rule as serialPortWriteGSM.
    /// </summary>
    private static bool serialPortWrite(string str)
    {
      if (checkModemLine && !serialPort.CtsHolding)
      {
        return false;
      }

      serialPort.Write(str);
      return true;
    }

    /// <summary>
    /// Sends a text with AT+CMGS: the address command and a wait for the modem's reply, then the
    /// body ended by Ctrl-Z and another wait. Texts over 159 characters go out as two SMS, the
    /// first 159 characters and then everything after, so 200 characters become 159 + 41 and 400
    /// become 159 + 241. The last wait that ran decides success. On timeout the port is closed so
    /// the next call reopens it. The type strings only label log lines.
    /// </summary>
    private static bool sendSMS(string smsMsg, string PhoneNumber, string operatorName, string ErrSendTypeString, string userSendTypeString)
    {
      string part1 = "";
      string part2 = "";

      try
      {
        // Reopens the port if an earlier failure closed it.
        if (!serialPort.IsOpen)
        {
          serialPort.Open();
        }

        bool signaled = false;
        receivedText = "";

        string str = smsMsg;

        // Partial message 1
        if (str.Length > 159)
        {
          part1 = str.Substring(0, 159);
          // Ctrl-Z (char 26) ends the message body for AT+CMGS.
          part1 += char.ConvertFromUtf32(26);
          lineIsUp = serialPortWrite("AT+CMGS=\"" + PhoneNumber + "\"\r");
        }
        else
        {
          part1 = str + char.ConvertFromUtf32(26);
          lineIsUp = serialPortWrite("AT+CMGS=\"" + PhoneNumber + "\"\r");
        }

        if (lineIsUp)
        {
          signaled = receiveDone.WaitOne(12000 + modemDelay, false);
        }
        // Resets, then allows up to 250 ms for any further signal and clears it, so a late second
        // terminator cannot end the body's wait early.
        receiveDone.Reset();

        receiveDone.WaitOne(250, false);
        receiveDone.Reset();

        // Cleared again so only text arriving after the body is written can complete the next
        // wait.
        receivedText = "";
        lineIsUp = serialPortWriteGSM(part1);

        if (lineIsUp)
        {
          signaled = receiveDone.WaitOne(12000 + modemDelay, false);
        }
        receiveDone.Reset();

        receiveDone.WaitOne(250, false);
        receiveDone.Reset();

        // Partial message 2
        if (str.Length > 159)
        {
          part2 += str.Substring(159);
          part2 += char.ConvertFromUtf32(26);

          receivedText = "";
          lineIsUp = serialPortWrite("AT+CMGS=\"" + PhoneNumber + "\"\r");

          if (lineIsUp)
          {
            signaled = receiveDone.WaitOne(12000 + modemDelay, false);
          }
          receiveDone.Reset();

          receivedText = "";
          lineIsUp = serialPortWriteGSM(part2);

          if (lineIsUp)
          {
            signaled = receiveDone.WaitOne(12000 + modemDelay, false);
          }
          receiveDone.Reset();
        }

        // signaled holds the result of the last wait made: the body for short texts, the second
        // part's body for long ones.
        if (!signaled)
        {
          modemError = true;
          receivedText = "";
          Console.Write("Serial modem response timed out. " + ErrSendTypeString);
          Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem response timed out. " + ErrSendTypeString + LineDownText());
          theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + " (" + userSendTypeString + operatorName + "/" + PhoneNumber + ")" + LineDownText());

          // Closing makes the next send or check reopen a fresh port.
          if (serialPort.IsOpen)
            serialPort.Close();

          return false;
        }

        receiveDone.Reset();
      }
      catch (System.TimeoutException TOex)
      {
        modemError = true;
        Console.Write(TOex.ToString());
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialTimeout + TOex.Message.ToString() + ". " + AlarmManagementSystem.Properties.Resources.MakeSureConnected_ + serialPort.PortName + "." + LineDownText());
        return false;
      }
      catch (System.SystemException sysEx)
      {
        modemError = true;
        Console.Write(sysEx.ToString());
        theForm.addLogEntry(sysEx.ToString() + LineDownText());
        return false;
      }

      modemError = false;
      return true;
    }

    /// <summary>
    /// Refuses operators without a phone number, logging to both the form and the event log;
    /// otherwise sends the alarm's own message text.
    /// </summary>
    public static bool SendSMSAlarm(SmsAlarm alarm, Calendar.Operator toOperator)
    {
      if (toOperator.PhoneNumber.Length < 1)
      {
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.PhoneNotSetOperator_ + toOperator + " " + AlarmManagementSystem.Properties.Resources.SmsAlarm + alarm.Message + AlarmManagementSystem.Properties.Resources._couldNotBeSent + AlarmManagementSystem.Properties.Resources._toMobile);
        Program.Log.logEvent(SEVERITY.ERROR, 0, "Phonenumber not set for Operator:" + toOperator.Name + " SMS Alarm '" + alarm.Message + "' could not be sent to mobile.");
        return false;
      }

      return sendSMS(alarm.Message, toOperator.PhoneNumber, toOperator.Name, "(Sending SMS alarm message)", AlarmManagementSystem.Properties.Resources.SendingSMSalarmMessageTo_);
    }

    /// <summary>
    /// Sends the alarm's text back to its Sender number, which must be non-empty.
    /// </summary>
    public static bool SendSMSAlarmAcknowledge(SmsAlarm alarm)
    {
      if (alarm.Sender.Length < 1)
      {
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.PhoneNotSet_ + alarm.Sender.ToString() + ". " + AlarmManagementSystem.Properties.Resources.SmsAlarm + " '" + alarm.Message + "'" + AlarmManagementSystem.Properties.Resources._couldNotBeSent + AlarmManagementSystem.Properties.Resources._toMobile);
        Program.Log.logEvent(SEVERITY.ERROR, 0, "Phone number not set for mobile station: " + alarm.Sender.ToString() + ". " + AlarmManagementSystem.Properties.Resources.SmsAlarm + " '" + alarm.Message + "' could not be sent to mobile.");
        return false;
      }
      return sendSMS(alarm.Message, alarm.Sender, "", "(Sending SMS alarm acknowledge message to mobile station)", AlarmManagementSystem.Properties.Resources.SendingSMSackn + AlarmManagementSystem.Properties.Resources._to_);
    }

    /// <summary>
    /// Logs the target, then sends the text unchanged; no phone-number check is made here.
    /// </summary>
    public static bool SendTestSms(string message, string PhoneNumber)
    {
      theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SendingTestSMS + ": " + PhoneNumber.ToString());
      Program.Log.logEvent(SEVERITY.ERROR, 0, "Sending Test SMS message to: " + PhoneNumber.ToString());
      return sendSMS(message, PhoneNumber, "", "(Sending Test SMS)", AlarmManagementSystem.Properties.Resources.SendingAlarmMessageTo_);
    }

    /// <summary>
    /// Overload for ALREC_AMS alarms: builds the SMS text from the configuration, stores it on the
    /// alarm as SmsAlarmMessage, then sends it.
    /// </summary>
    public static bool SendSMSAlarm(ALREC_AMS alarm, Calendar.Operator toOperator)
    {
      if (toOperator.PhoneNumber.Length < 1)
      {
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.PhoneNotSetOperator_ + toOperator.Name + ". " + AlarmManagementSystem.Properties.Resources.AlarmFor_ + "'" + alarm.objectname + "' " + AlarmManagementSystem.Properties.Resources._couldNotBeSent);
        Program.Log.logEvent(SEVERITY.ERROR, 0, "Phone number not set for operator:" + toOperator.Name + ". Alarm for '" + alarm.objectname + "' could not be sent");
        return false;
      }

      alarm.SmsAlarmMessage = theForm.getConguration().BuildAlarmSMS(alarm);
      return sendSMS(alarm.SmsAlarmMessage, toOperator.PhoneNumber, toOperator.Name, "(Sending alarm message)", AlarmManagementSystem.Properties.Resources.SendingAlarmMessageTo_);
    }

    /// <summary>
    /// Lists unread SIM messages with AT+CMGL="REC UNREAD" and returns the reply with CR/LF
    /// removed, or "" on timeout or error. A failed open is logged but the method continues;
    /// writing to the closed port then throws, and the SystemException handler returns "".
    /// modemError is updated on every path.
    /// </summary>
    public static string checkSMSMessages()
    {
      try
      {
        if (!serialPort.IsOpen)
        {
          serialPort.Open();
        }
      }
      catch (System.Exception OpenEx)
      {
        Program.Log.logEvent(SEVERITY.WARNING, 0, "Serial modem port could not open. Error" + OpenEx.Message);
        theForm.addLogEntry("Serial modem port could not open. Error:" + OpenEx.Message + ". "+LineDownText());
        modemError = true;
      }

      bool signaled = false;
      modemTask = AlarmManagementSystem.Properties.Resources.CheckingNewMessages;
      receivedText = "";
      try
      {
        lineIsUp = serialPortWrite("AT+CMGL=\"REC UNREAD\"\r");
        receiveDone.Reset();

        if (lineIsUp)
        {
          // Listing is allowed 20 s plus modemDelay, longer than the 12 s used for sends.
          signaled = receiveDone.WaitOne(20000 + modemDelay, false);
        }

        if (!signaled)
        {
          modemError = true;
          Console.Write("Serial modem response timed out. Received:" + receivedText);
          Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem response timed out. Reply received:" + receivedText + LineDownText());
          theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + " (" + AlarmManagementSystem.Properties.Resources.CheckingNewMessages + ")");
          return "";
        }
        else
        {
          modemError = false;
        }
        // ReceiveStream has already removed line breaks, so message headers and bodies run
        // together in this string.
        return receivedText;
      }
      catch (System.TimeoutException TOex)
      {
        modemError = true;
        Console.Write(TOex.ToString());
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialTimeout + TOex.Message.ToString() + ". " + AlarmManagementSystem.Properties.Resources.MakeSureConnected_ + serialPort.PortName + "." + LineDownText());
        return "";
      }
      catch (System.SystemException sysEx)
      {
        modemError = true;
        Console.Write(sysEx.ToString());
        theForm.addLogEntry(sysEx.ToString());
        return "";
      }
    }

    /// <summary>
    /// Same exchange as checkSMSMessages for already-read messages (AT+CMGL="REC READ"), but
    /// modemError is not changed here.
    /// </summary>
    public static string checkOldMessages()
    {
      if (!serialPort.IsOpen)
      {
        serialPort.Open();
      }

      bool signaled = false;
      modemTask = AlarmManagementSystem.Properties.Resources.CheckingOldMessages;
      receivedText = "";
      try
      {
        lineIsUp = serialPortWrite("AT+CMGL=\"REC READ\"\r");
        receiveDone.Reset();

        if (lineIsUp)
        {
          signaled = receiveDone.WaitOne(20000 + modemDelay, false);
        }

        if (!signaled)
        {
          Console.Write("Serial modem response timed out. Received:" + receivedText);
          Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem response timed out. Reply received:" + receivedText + LineDownText());
          theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + " (" + AlarmManagementSystem.Properties.Resources.CheckingOldMessages + ")");
          return "";
        }

        return receivedText;
      }
      catch (System.TimeoutException TOex)
      {
        Console.Write(TOex.ToString());
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialTimeout + TOex.Message.ToString() + ". " + AlarmManagementSystem.Properties.Resources.MakeSureConnected_ + serialPort.PortName + "." + LineDownText());
        return "";
      }
      catch (System.SystemException sysEx)
      {
        Console.Write(sysEx.ToString());
        theForm.addLogEntry(sysEx.ToString() + LineDownText());
        return "";
      }
      catch (Exception ex)
      {
        Console.Write(ex.ToString());
        theForm.addLogEntry(ex.ToString() + LineDownText());
        return "";
      }
    }

    /// <summary>
    /// Deletes the SIM message at index with AT+CMGD and waits up to 5 s plus modemDelay; the
    /// outcome of the wait is not used and modemError is not changed.
    /// </summary>
    public static void deleteSMSMessage(int index)
    {
      try
      {
        if (!serialPort.IsOpen)
        {
          serialPort.Open();
        }

        receiveDone.Reset();
        receivedText = "";
        modemTask = AlarmManagementSystem.Properties.Resources.DeleteReceivedMessage;
        lineIsUp = serialPortWrite("AT+CMGD=" + index + "\r");

        if (lineIsUp)
        {
          receiveDone.WaitOne(5000 + modemDelay, false);
        }
        receiveDone.Reset();
      }
      catch (System.TimeoutException TOex)
      {
        Console.Write(TOex.ToString());
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialTimeout + TOex.Message.ToString() + ". " + AlarmManagementSystem.Properties.Resources.MakeSureConnected_ + serialPort.PortName + "." + LineDownText());
      }
      catch (System.SystemException sysEx)
      {
        Console.Write(sysEx.ToString());
        theForm.addLogEntry(sysEx.ToString() + LineDownText());
      }
    }

    /// <summary>
    /// Sends one reply SMS to the operator. Unlike sendSMS, it cuts text over 159 characters to the
    /// first 159 instead of splitting it. Otherwise the steps and timeouts match sendSMS, with a
    /// 300 ms settle wait after the address command and modemTask labelling each step in the log.
    /// </summary>
    public static bool sendReply(string reply, Calendar.Operator toOperator)
    {
      if (toOperator.PhoneNumber.Length < 1)
      {
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.Warning_ + AlarmManagementSystem.Properties.Resources.PhoneNotSetOperator_ + toOperator.Name + AlarmManagementSystem.Properties.Resources.ReplySmsAck + AlarmManagementSystem.Properties.Resources._couldNotBeSent);
        Program.Log.logEvent(SEVERITY.ERROR, 0, "Warning: Phone number not set for operator: " + toOperator.Name + ". Reply for SMS acknowledge could not be sent.");
        return false;
      }

      try
      {
        bool signaled = false;
        if (!serialPort.IsOpen)
        {
          serialPort.Open();
        }

        string str = reply;

        receivedText = "";
        modemTask = AlarmManagementSystem.Properties.Resources.SettingReceiverPhone;

        lineIsUp = serialPortWrite("AT+CMGS=\"" + toOperator.PhoneNumber + "\"\r");

        if (lineIsUp)
        {
          signaled = receiveDone.WaitOne(12000 + modemDelay, false);
        }
        receiveDone.Reset();

        receiveDone.WaitOne(300, false);
        receiveDone.Reset();

        receivedText = "";
        modemTask = AlarmManagementSystem.Properties.Resources.SendingMessage;
        if (str.Length > 159)
        {
          str = str.Substring(0, 159);
        }

        lineIsUp = serialPortWriteGSM(str + char.ConvertFromUtf32(26));

        if (lineIsUp)
        {
          signaled = receiveDone.WaitOne(12000 + modemDelay, false);
        }
        receiveDone.Reset();

        if (!signaled)
        {
          modemError = true;
          receivedText = "";
          Console.Write("Serial modem response timed out. (Sending reply message)");
          Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem response timed out. (Sending reply message)" + LineDownText());
          theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + AlarmManagementSystem.Properties.Resources.SendingReply_ + toOperator.Name + "/" + toOperator.PhoneNumber + ") " + AlarmManagementSystem.Properties.Resources.ModemResponse_ + receivedText + LineDownText());
          if (serialPort.IsOpen)
            serialPort.Close();

          return false;
        }
      }
      catch (System.TimeoutException TOex)
      {
        modemError = true;
        Console.Write(TOex.ToString());
        Program.Log.logException(0, TOex, "Serial timeout. Make sure Modem is connected to:" + serialPort.PortName + "." + LineDownText());
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialTimeout + TOex.Message.ToString() + ". " + AlarmManagementSystem.Properties.Resources.MakeSureConnected_ + serialPort.PortName + "." + LineDownText());
        return false;
      }
      catch (System.SystemException sysEx)
      {
        modemError = true;
        Console.Write(sysEx.ToString());
        theForm.addLogEntry(sysEx.ToString()+LineDownText());
        return false;
      }
      catch (Exception ex)
      {
        modemError = true;
        Console.Write(ex.ToString());
        theForm.addLogEntry(ex.ToString() + LineDownText());
        return false;
      }

      modemError = false;
      return true;
    }

    /// <summary>
    /// Prepares port and modem, returning true only if every step got a reply. In order: attach
    /// handlers once, close and reconfigure the port, optional init string, AT+CMEE=2, AT+CPIN?
    /// with PIN or PUK entry as needed, AT+CSCA when a service centre is set, and SIM slot deletion
    /// at most hourly. A timed-out step closes the port and returns false.
    /// </summary>
    public static bool InitializeModem(MainForm mainForm)
    {
      string str;

      // Stored before the re-entry check, so even a call that returns early leaves logging usable.
      theForm = mainForm;

      // Several threads want to use this method, only allow one at a time.
      // Return false in the event another thread is trying to initialize.
      if (initializing)
      {
        return false;
      }
      // Read from the registry on each initialization, so every timeout and pause below includes
      // the current value.
      modemDelay = Configuration.getRegistryModemDelay();
      initializing = true;

      // Initialize event handling.
      if (!dataEventAdded)
      {
        dataEventAdded = true;
        // Handlers run on the port's event thread and fill receivedText and receiveDone for every
        // command in this class.
        serialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceived);
        serialPort.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceived);
      }

      // Make sure port is not open in case the Initialize method was called before.
      if (serialPort.IsOpen)
      {
        // PortName cannot be changed while the port is open, so it is closed before reconfiguring.
        serialPort.Close();
      }

      // Setup serial port based on configuration.
      Configuration theConfig = mainForm.getConguration();

      serialPort.PortName = theConfig.ComPort;
      serialPort.BaudRate = Configuration.getRegistryBaudRate();
      serialPort.StopBits = StopBits.One;
      serialPort.ReadTimeout = 3500 + modemDelay;
      serialPort.Encoding = Encoding.UTF8;  
      serialPort.Parity = Parity.None;
      serialPort.DataBits = 8;
      // Uses both RTS/CTS and XON/XOFF; CtsHolding is what checkModemLine tests before each write.
      serialPort.Handshake = Handshake.RequestToSendXOnXOff;
      serialPort.DtrEnable = true;
      serialPort.RtsEnable = true;
      serialPort.WriteTimeout = 10000 + modemDelay;
      simPass = theConfig.SimPassword;

      portName = theConfig.ComPort;
      centralNumber = theConfig.CentralPhoneNumber;
      checkModemLine = Configuration.getRegistryCheckModemLine();

      // Pause of modemDelay ms before opening; with 0, Sleep only yields the thread.
      timeWait(modemDelay);
      try
      {
        bool signaled = false;

        if (!serialPort.IsOpen)
        {
          serialPort.Open();
        }

        receiveDone.Reset();

        // If there is an init string, send it.
        if (theForm.getConguration().ModemInitString.Length > 0)
        {
          receivedText = "";
          modemTask = AlarmManagementSystem.Properties.Resources.SettingInitString;

          if (checkModemLine)
          {
            lineIsUp = serialPort.CtsHolding;
          }

          if (lineIsUp)
          {
            // WriteLine appends the port's NewLine ("\n" by default) after the "\r" given here.
            serialPort.WriteLine(theForm.getConguration().ModemInitString + "\r");
            signaled = receiveDone.WaitOne(5000 + modemDelay, false);
          }

          if (!signaled)
          {
            Console.Write("Serial modem response timed out.");
            Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem response timed out (Setting init string)." + LineDownText());
            theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + " (" + AlarmManagementSystem.Properties.Resources.SettingInitString + ")" + LineDownText());

            if (serialPort.IsOpen)
              serialPort.Close();

            return false;
          }
        }

        timeWait(modemDelay);

        receiveDone.Reset();
        receivedText = "";
        modemTask = AlarmManagementSystem.Properties.Resources.SettingErrorLevel;

        if (checkModemLine)
        {
          lineIsUp = serialPort.CtsHolding;
        }

        if (lineIsUp)
        {
          // AT+CMEE=2 asks the modem for text error reports instead of bare codes.
          serialPort.WriteLine("AT+CMEE=2\r");

          signaled = receiveDone.WaitOne(5000 + modemDelay, false);
        }

        if (!signaled)
        {
          Console.Write("Serial modem response timed out. (Setting Error level)");
          Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem response timed out. (Setting Error level)" + LineDownText());
          theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + " (" + AlarmManagementSystem.Properties.Resources.SettingErrorLevel + ")" + LineDownText());

          if (serialPort.IsOpen)
            serialPort.Close();

          return false;
        }

        receiveDone.Reset();
        receivedText = "";
        timeWait(modemDelay);
        receivedText = "";
        modemTask = AlarmManagementSystem.Properties.Resources.CheckingPINNeeded;

        // AT+CPIN? answers READY when no code is needed, or names the code the SIM is waiting for.
        lineIsUp = serialPortWrite("AT+CPIN?\r");

        if (lineIsUp)
        {
          signaled = receiveDone.WaitOne(5000 + modemDelay, false);
        }

        timeWait(modemDelay);

        // Without READY the card needs a code. A PIN that was rejected before is not retried, a
        // configured PIN of 4+ characters is entered, and otherwise a short PIN is an error and a
        // PUK request prompts the user.
        if (!receivedText.Contains("READY"))
        {
          // Same PIN the modem rejected last time; sending it again would use up another attempt
          // on the SIM.
          if (simPass == lastTryErrorSimPass &&
              receivedText.Contains("SIM PIN") &&
              simPass.Length > 3)
          {
            // Failed to set correct PIN-code. 
            theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.ErrorMsgWrongPIN);

            return false;
          }

          // Set SIM PIN.
          if (receivedText.Contains("SIM PIN") &&
              simPass.Length > 3)
          {
            receivedText = "";
            modemTask = AlarmManagementSystem.Properties.Resources.SettingSIMPIN;

            receiveDone.Reset();

            lineIsUp = serialPortWrite("AT+CPIN=\"" + simPass + "\"\r");

            if (lineIsUp)
            {
              signaled = receiveDone.WaitOne(12000 + modemDelay, false);
            }

            // A rejected PIN gives a reply containing "password"; storing the PIN makes the next
            // initialization stop at the check above.
            if (receivedText.Contains("password"))
            {
              lastTryErrorSimPass = simPass;

              // Failed to set correct PIN-code.
              theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.ErrorCorrectPINMustBeSet);
              return false;
            }
          }
          else
          {
            //Check for SIM PIN status.
            if (simPass.Length < 4)
            {
              theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.ErrorPleaseSetPIN + LineDownText());
              Program.Log.logEvent(SEVERITY.ERROR, 0, "Error: Please set correct PIN-code for the modem SIM-card." + LineDownText());
              return false;
            }

            // If alarm modem is blocked enter the PUK.
            if (receivedText.Contains("PUK"))
            {
              // Modal prompt on this thread. The PUK must be exactly 8 characters, and
              // AT+CPIN=<puk>,<pin> makes the configured PIN the new PIN.
              TextPromptForm TextPrompt = new TextPromptForm();
              if (TextPrompt.ShowDialog() == DialogResult.OK)
              {
                str = TextPrompt.InputResult;

                if (((str.Length == 8) && (simPass.ToString().Length >= 4)))
                {
                  receivedText = "";
                  modemTask = AlarmManagementSystem.Properties.Resources.SettingPUK;
                  receiveDone.Reset();

                  lineIsUp = serialPortWrite("AT+CPIN=" + str + "," + simPass + "\r");

                  if (lineIsUp)
                  {
                    signaled = receiveDone.WaitOne(20000 + modemDelay, false);
                  }

                  if (!signaled)
                  {
                    theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + "(" + AlarmManagementSystem.Properties.Resources.SettingPUK + ") " + AlarmManagementSystem.Properties.Resources.Message_ + receivedText + LineDownText());
                    Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem did not reply in a timely manner (Setting PUK-code). Messsage: " + receivedText + LineDownText());

                    if (serialPort.IsOpen)
                      serialPort.Close();

                    return false;
                  }

                  if (receivedText.Contains("OK"))
                  {
                    theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.Message_ + AlarmManagementSystem.Properties.Resources.SIMPUKAccepted + new string('*', simPass.Length) + ".");
                    // Join on the current thread cannot finish early, so this blocks for the full
                    // 15 s before continuing.
                    Thread.CurrentThread.Join(15000);
                  }
                  else
                  {
                    theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.ErrorPUKNotAccepted);
                    return false;
                  }
                }
                else
                {
                  theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.ErrorPUKNotAccepted);
                  return false;
                }
              }
              else
              {
                theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.ErrorPUKNotSet);
                return false;
              }
            }
          }
        }

        timeWait(modemDelay);

        // signaled here comes from the last wait that ran above: the PIN query, the PIN entry or
        // the PUK entry.
        if (!signaled)
        {
          Console.Write("Serial modem response timed out. (Setting sim code)" + LineDownText());
          Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem response timed out. (Setting sim code). Message: " + receivedText + LineDownText());
          theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + " (" + AlarmManagementSystem.Properties.Resources.SettingSIMPIN + ")" + AlarmManagementSystem.Properties.Resources.Message_ + receivedText);

          if (serialPort.IsOpen)
            serialPort.Close();

          return false;
        }
        receiveDone.Reset();

        if (centralNumber.Length > 0)
        {
          receivedText = "";
          modemTask = AlarmManagementSystem.Properties.Resources.SettingSMSCentral;

          lineIsUp = serialPortWrite("AT+CSCA=\"" + centralNumber + "\"\r");

          if (lineIsUp)
          {
            signaled = receiveDone.WaitOne(5000 + modemDelay, false);
          }

          if (!signaled)
          {
            Console.Write("Serial modem response timed out. (Setting SMS Central)");
            Program.Log.logEvent(SEVERITY.ERROR, 0, "Serial modem response timed out. (Setting SMS Central)" + LineDownText());
            theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + " (" + AlarmManagementSystem.Properties.Resources.SettingSMSCentral + ":" + centralNumber + ")" + LineDownText());

            if (serialPort.IsOpen)
              serialPort.Close();

            return false;
          }
          receiveDone.Reset();

          timeWait(modemDelay);
        }

        // Free SMS memory at most once an hour.
        if (initTime == DateTime.MinValue ||
            initTime.AddHours(1) < DateTime.Now)
        {
          // With smsMemoryIndexes at 3, this deletes slots 3, 2 and 1, each preceded by a wait of
          // up to 500 ms plus modemDelay and a pause of modemDelay.
          for (int i = smsMemoryIndexes; i > 0; i--)
          {
            receiveDone.WaitOne(500 + modemDelay, false);
            receiveDone.Reset();

            timeWait(modemDelay);

            receivedText = "";
            modemTask = AlarmManagementSystem.Properties.Resources.FreeingSMSRam;
            lineIsUp = serialPortWrite("AT+CMGD=" + i + "\r");

            if (lineIsUp)
            {
              signaled = receiveDone.WaitOne(8000 + modemDelay, false);
            }

            if (!signaled)
            {
              Console.Write("Warning: Serial modem response timed out. (Freeing SMS memory)" + LineDownText());
              Program.Log.logEvent(SEVERITY.ERROR, 0, "Warning: Serial modem response timed out. (Freeing SMS memory)" + LineDownText());
              theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialDidNotReply + " (" + AlarmManagementSystem.Properties.Resources.FreeingSMSRam + ")" + LineDownText());

              if (serialPort.IsOpen)
                serialPort.Close();

              return false;
            }
            receiveDone.Reset();
          }
        }

        timeWait(modemDelay);
        // Reached only when every step succeeded; this stamp drives the hourly memory deletion.
        initTime = DateTime.Now;
      }
      catch (System.TimeoutException TOex)
      {
        Console.Write(TOex.ToString());
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.SerialTimeout + TOex.Message.ToString() + ". " + AlarmManagementSystem.Properties.Resources.MakeSureConnected_ + serialPort.PortName + "." + LineDownText());
        Program.Log.logException(0, TOex, "Serialport timeout." + LineDownText());
        return false;
      }
      catch (System.SystemException sysEx)
      {
        Console.Write(sysEx.ToString());
        theForm.addLogEntry(sysEx.ToString() + LineDownText());
        Program.Log.logException(0, sysEx, "Serialport error." + LineDownText());
        return false;
      }
      catch (System.Exception ex)
      {
        Console.Write(ex.ToString());
        theForm.addLogEntry(ex.ToString() + LineDownText());
        Program.Log.logException(0, ex, "Serialport exception." + LineDownText());
        return false;
      }
      finally
      {
        // Clears the flag on every exit from the try, including its early returns.
        initializing = false;
      }

      initializing = false;

      return true;
    }

    /// <summary>
    /// Runs on the port's event thread when bytes arrive; starts an asynchronous read of up to 1024
    /// bytes into a new ModemStateObject, which ReceiveStream completes.
    /// </summary>
    private static void DataReceived(object sender, SerialDataReceivedEventArgs e)
    {
      try
      {
        ModemStateObject modemState = new ModemStateObject();

        SerialPort serialHandle = (SerialPort)sender;

        modemState.workSerial = serialHandle;
        serialHandle.BaseStream.BeginRead(modemState.buffer, 0, 1024, new AsyncCallback(ReceiveStream), modemState);
      }
      catch (SystemException sysEx)
      {
        Console.Write(sysEx.ToString());
        theForm.addLogEntry(e.ToString());
        Program.Log.logException(0, sysEx, "Modem read error.");
      }
      catch (System.Exception ex)
      {
        Console.Write(ex.ToString());
        theForm.addLogEntry(e.ToString());
        Program.Log.logException(0, ex, "Modem read exception.");
      }
    }

    /// <summary>
    /// Completes a read. It decodes the bytes with GSMString.GSM2String and appends them to
    /// receivedText. Once the text ends in a known terminator, it strips CR/LF, logs the text under
    /// the current modemTask and signals receiveDone. An ERROR reply ending in CR LF also goes to
    /// handleModemError.
    /// </summary>
    private static void ReceiveStream(IAsyncResult ar)
    {
      try
      {
        ModemStateObject modemState = (ModemStateObject)ar.AsyncState;
        SerialPort serialHandle = modemState.workSerial;

        // If the port was closed after the read began, the read is abandoned and nothing is
        // signalled.
        if (!serialHandle.IsOpen)
        {
          theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.Modem_ + modemTask + " - ReceiveStream interrupted.");
          return;
        }
        int bytesRead = serialHandle.BaseStream.EndRead(ar);

        if (bytesRead > 0)
        {
          // Append actual characters read to string builder.
          modemState.sb.Append(GSMString.GSM2String(modemState.buffer, 0, bytesRead));
          
          receivedText += modemState.sb.ToString();
          if (receivedText.Contains("ERROR"))
          {
            receivedText = receivedText == null ? "" : receivedText;
          }

          // Replies of three characters or fewer are never treated as complete.
          if (ar.IsCompleted && receivedText.Length > 3)
          {
            // Computed before CR/LF are stripped, since the stripped text no longer ends in
            // "\r\n".
            bool replyError = receivedText.Contains("ERROR") && receivedText.EndsWith("\r\n");
            if (receivedText.Contains("+CMTI"))
            {
              receivedText = receivedText == null ? "" : receivedText;
            }

            // Complete when the text ends in OK, ERROR, password, required, blocked or READY
            // followed by CR LF, or is a new-message notice. For "...\r\n+CMTI: \"SM\",3\r\n",
            // dropping the last three characters "3\r\n" leaves text ending in the notice prefix,
            // so only a one-digit index matches this way.
            if (receivedText.Length > 3 &&
                (receivedText.EndsWith("OK\r\n") ||
                receivedText.EndsWith("ROR\r\n") ||
                receivedText.EndsWith("password\r\n") ||
                receivedText.EndsWith("required\r\n") ||
                receivedText.EndsWith("blocked\r\n") ||
                receivedText.EndsWith("READY\r\n") ||
                receivedText.Substring(0, receivedText.Length - 3).EndsWith("\r\n+CMTI: \"SM\",")))
            {
              // Line breaks are removed, so callers receive one flat string.
              receivedText = receivedText.Replace("\r\n", "");
              receivedText = receivedText.Replace("\r", "");
              Console.Write("Data Received: " + receivedText);
              theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.Modem_ + modemTask + " - " + receivedText);
              Program.Log.logEvent(SEVERITY.ERROR, 0, "Modem:" + modemTask + " - " + receivedText);

              receiveDone.Set();
            }

            if (replyError)
            {
              modemError = true;
              // Runs on this callback thread, so a reinitialization it triggers also runs here.
              handleModemError();
            }
          }
        }
      }
      catch (SystemException sysEx)
      {
        modemError = true;
        Console.Write(sysEx.ToString());
        Program.Log.logException(0, sysEx, "Modem Receive error.");
        theForm.addLogEntry(sysEx.ToString());
      }
      catch (System.Exception ex)
      {
        modemError = true;
        Console.Write(ex.ToString());
        Program.Log.logException(0, ex, "Modem Receive exception.");
        theForm.addLogEntry(ex.ToString());
      }
    }

    /// <summary>
    /// Counts an error only if it follows the previous one within ten minutes, and a longer gap
    /// does not clear the count. Errors at 0, 5 and 12 minutes give counts 0, 1 and 2, so the third
    /// triggers reinitialization if CTS is held. Errors at 0, 5, 30 and 31 reach 2 on the fourth.
    /// </summary>
    public static void handleModemError()
    {
      // Count errors that follow within 10 minutes of the previous one.
      if (DateTime.Now.AddMinutes(-10) < lastError)
      {
        errorCount += 1;
      }
      lastError = DateTime.Now;

      // If error has occured 2 times within the past 10 minutes
      // and if Ctrl is holding (NOT Error on Ctrl) we reinitialize.
      if (errorCount >= 2 && serialPort.CtsHolding)
      {
        theForm.addLogEntry(AlarmManagementSystem.Properties.Resources.ModemErrorLimitReachedMessage);
        Program.Log.logEvent(SEVERITY.ERROR, 0, "Modem returned too many errors. Reinitializing modem.");

        // Setting initTime to now makes InitializeModem skip the hourly SIM memory deletion on
        // this run.
        initTime = DateTime.Now;

        errorCount = 0;
        InitializeModem(theForm);
      }
    }

    /// <summary>
    /// Suffix for log text: empty while the line is up, and a line-down note after a write was
    /// refused for lack of CTS.
    /// </summary>
    private static string LineDownText()
    {
      if (lineIsUp)
      {
        return "";
      }
      return " (Modem: Line is down)";
    }

    /// <summary>
    /// Closes the port if open; a later send or check reopens it with the settings last applied.
    /// </summary>
    public static void CloseSerialPortOnEngineStop()
    {
      if (serialPort.IsOpen)
      {
        serialPort.Close();
      }
    }

    private static void ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
    {
      int x = 1;
      x++;
    }

    /// <summary>
    /// Blocks the calling thread for the given milliseconds; used with modemDelay between modem
    /// steps.
    /// </summary>
    private static void timeWait(int milisec)
    {
      System.Threading.Thread.Sleep(milisec);
    }
  }
}
