/*
 * Runs the Notifier end to end on one machine. Each test gets its own data copy, its own SMTP
 * receiver on a free loopback port that stores every mail as a file, and a plant Configuration
 * filled in the constructor. A test may change that configuration before start() serializes it to
 * plant.ams and opens MainForm the way Program.Main does. Alarms are raised by appending lines to
 * alarms.txt in the data copy. The tests then pump Windows messages until a mail arrives or a
 * state changes, and match mails by their Subject and To lines. Private handlers and fields of the
 * form, engine and dual server are reached by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using AlarmManagementSystem;
using Calendar;
using IGSS;
using IGSS.Tests.P011;
using Xunit;

namespace IGSS.Tests.P012
{
    using MainForm = AlarmManagementSystem.MainForm;
    using Configuration = AlarmManagementSystem.Configuration;

    /// <summary>
    /// The Notifier started as "-master -runtime plant.ams" (monitoring starts at once) on a copy
    /// of the stand-in's data, with the SMTP receiver stand-in on a free port of 127.0.0.1. The
    /// plant file: server Plant1 at 127.0.0.1; a duty now with Anna (primary) and Bob (backup)
    /// whose filter NoUtilities blocks the alarms of area Utilities; mail on.
    /// </summary>
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// Covers every member kind, so GetField and GetMethod find private and static members as
        /// well as public ones.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A new DataFolder per test instance, so every test has fresh data and its own attach.
        /// IGSS_DATA is still shared by the whole process.
        /// </summary>
        private readonly DataFolder data = new DataFolder();
        /// <summary>
        /// Holds plant.ams and the mail folder the receiver writes to.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p012e-" + Guid.NewGuid().ToString("N"));
        private readonly SmtpReceiver.Receiver smtp;
        private readonly Configuration plant = new Configuration();
        private MainForm form;

        public EngineTests()
        {
            // Binding port 0 makes the system pick a free port. The listener is stopped so the
            // receiver can bind that port.
            int port = freePort();
            smtp = new SmtpReceiver.Receiver(port, Path.Combine(dir, "mail"));
            Filter noUtilities = new Filter { Name = "NoUtilities" };
            noUtilities.conditions.Add(new Condition { Property = Condition.Properties.Area, Token = Condition.Tokens.Equals, ValueText = "Utilities" });
            plant.AMSFilters.Add(noUtilities);
            plant.IgssServers.Add(new IGSSServer { ServerName = "Plant1", IpAddress = "127.0.0.1" });
            Operator anna = new Operator { Name = "Anna", EmailAddress = "anna@plant.example" };
            Operator bob = new Operator { Name = "Bob", EmailAddress = "bob@plant.example" };
            plant.AMSOperators.Add(anna);
            plant.AMSOperators.Add(bob);
            // The duty runs from today's midnight to tomorrow's, so it covers the test's run.
            Appointment duty = new Appointment { Title = "Day shift", StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) };
            duty.addOperator(anna, OperatorType.Primary);
            duty.addOperator(bob, OperatorType.Backup);
            duty.FilterNames.Add(noUtilities.Name);
            plant.AMSAppointments.Add(duty);
            plant.CheckAlarmsEvery = 1;
            plant.EmailSenderActive = true;
            // Host and port in one string, pointing at the receiver. The user and password are
            // empty.
            plant.SmtpServer = "127.0.0.1:" + port;
            plant.SmtpUser = plant.SmtpPwd = "";
            plant.SenderEmail = "notifier@plant.example";
        }

        private static int freePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Writes the plant file and starts the program on it, as Program.Main does.</summary>
        private void start()
        {
            // Serialized at start, so configuration changes a test makes before calling start()
            // reach the program.
            string ams = Path.Combine(dir, "plant.ams");
            using (StreamWriter w = new StreamWriter(ams))
                new XmlSerializer(typeof(Configuration)).Serialize(w, plant);
            Type program = typeof(MainForm).Assembly.GetType("AlarmManagementSystem.Program");
            // Program's static Log and argumentStrings must be set before MainForm is constructed,
            // as Main would set them. -runtime starts monitoring at once.
            program.GetField("Log", Any).SetValue(null, data.dbg);
            program.GetField("argumentStrings", Any).SetValue(null, new[] { "-master", "-runtime", ams });
            // Clears the program's recent file list from earlier runs. false tolerates a missing
            // key.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Utility.ModifyRegistry.SubKey + @"\Recent File List", false);
            form = new MainForm();
            form.Show();
            // Lets the form's load handling run. With -runtime the engine must be active
            // afterwards.
            Application.DoEvents();
            Assert.True(form.isEngineActive());
        }

        public void Dispose()
        {
            // Stops a running engine first, with the "forceStop" sender. Clearing IsDirty and
            // setting masterForceClose lets Close finish without a question.
            if (form != null)
            {
                if (form.isEngineActive())
                    typeof(MainForm).GetMethod("buttonItemActivate_Click", Any).Invoke(form, new object[] { "forceStop", null });
                Configuration.IsDirty = false;
                // closed as the master closes it (no question while monitoring runs)
                typeof(MainForm).GetField("masterForceClose", Any).SetValue(form, true);
                form.Close();
                form.Dispose();
            }
            // The receiver and data copy are released only after the form is gone. A folder still
            // in use is left behind rather than failing the test.
            smtp.Dispose();
            data.Dispose();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private void raise(string line)
        {
            // Lines are pipe-separated. The acknowledge test shows the third field going from 1 to
            // 2 to 3 as the alarm is acknowledged and then ends, with the acknowledge and end
            // times filling the fifth and sixth fields.
            File.AppendAllText(Path.Combine(data.dir, "alarms.txt"), line + "\n");
        }

        /// <summary>
        /// UTC in the same text format as the alarm lines' times.
        /// </summary>
        private static string now() { return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"); }

        /// <summary>Pumps the form's messages until done (or 20 s).</summary>
        private static void waitFor(Func<bool> done, int seconds = 20)
        {
            // Runs DoEvents and then sleeps 100 ms until done or the time is up. It returns
            // silently on timeout, so callers assert afterwards.
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        /// <summary>Pumps the form's messages for the seconds given (a few engine passes and polls).</summary>
        private static void pass(int seconds)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            // The condition becomes true after the given seconds. waitFor's 20 s cap still
            // applies, so a longer pass would stop at 20 s.
            waitFor(() => DateTime.Now > until);
        }

        private string[] mails()
        {
            // Sorting by file name gives a stable order. Each entry is a mail's full text.
            return Directory.GetFiles(Path.Combine(dir, "mail")).OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        /// <summary>The mails once one of them contains what (or after 20 s).</summary>
        private string[] waitForMail(string what)
        {
            waitFor(() => mails().Any(m => m.Contains(what)));
            return mails();
        }

        private static string[] subjects(string[] mails)
        {
            // Joins each mail's first Subject line and first To line with " / ". Trim removes the
            // trailing carriage return. First throws if a mail lacks either line.
            return mails.Select(m => m.Split('\n').First(l => l.StartsWith("Subject: ")).Trim() + " / " + m.Split('\n').First(l => l.StartsWith("To: ")).Trim()).ToArray();
        }

        [Fact]
        public void CalendarObjectOnTheServerNamesTheCalendarSetupToFollow()
        {
            // The form follows the calendar setup whose key equals the value of the named calendar
            // object on Plant1. The field is polled until it holds that key.
            plant.AmsCalendarSetups.Add(new CalendarSetup { key = "B-2026-119" });
            plant.CalendarServerName = "Plant1";
            plant.UseIgssCalendarObject = true;
            plant.IgssCalendarObject = "Batch_Id@Utilities";
            start();
            FieldInfo setup = typeof(MainForm).GetField("currentCalendarSetup", Any);
            waitFor(() => (string)setup.GetValue(form) == "B-2026-119");
            Assert.Equal("B-2026-119", setup.GetValue(form));
        }

        [Fact]
        public void NewAlarmIsListedAndMailedToTheOperatorOnDutyUnlessTheDutyFilterBlocksIt()
        {
            start();
            // A new alarm 101 on Flow1. Its mail subject reads alarm number, object name, area and
            // server.
            raise("103|101|1|" + now() + "|||0|0|0|12.5|||12.5|0|0");
            string[] s = subjects(waitForMail("Flow1"));
            Assert.Contains("Subject: ALARM: 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", s);
            // the sample's open Utilities alarm 103 is listed but the duty's filter keeps it from Anna
            Assert.Contains(form.getAlarmList(), a => a.objectname == "Boiler_Temp");
            Assert.DoesNotContain(s, x => x.Contains("Boiler_Temp"));
            // Only the primary operator is mailed; the backup operator gets nothing before a
            // callback.
            Assert.DoesNotContain(s, x => x.Contains("Bob"));
        }

        /// <summary>
        /// Shows the alarm log tab and selects the single row matching alarm number and object
        /// name. It then invokes the menu handler, which acts on the selected rows. First throws if
        /// no row matches.
        /// </summary>
        private void clickOnRow(string alarm, string objectName, string handler)
        {
            ((DevComponents.DotNetBar.TabControl)typeof(MainForm).GetField("tabControl1", Any).GetValue(form)).SelectedTab = (DevComponents.DotNetBar.TabItem)typeof(MainForm).GetField("tabAlarmLog", Any).GetValue(form);
            DataGridView grid = (DataGridView)typeof(MainForm).GetField("dataGridAlarms", Any).GetValue(form);
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ColumnAlarmNumber"].Value.ToString() == alarm && (string)r.Cells["ColumnObjectName"].Value == objectName).Selected = true;
            typeof(MainForm).GetMethod(handler, Any).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void AcknowledgedOnTheServerOrInTheAlarmLogAndEndedMailTheOperatorAndTheEndedAlarmLeavesTheList()
        {
            // Both options must be on before start() writes the plant file.
            plant.SendOnAcknowledge = plant.SendOnAlarmEnded = true;
            start();
            string begin = now();
            raise("103|101|1|" + begin + "|||0|0|0|12.5|||12.5|0|0");
            waitForMail("ALARM: 101-Flow1");
            waitForMail("ALARM: 100-Tank1_Level"); // the sample's open alarm
            string alarms = Path.Combine(data.dir, "alarms.txt");
            string ack = now();
            // Acknowledges on the server by rewriting the line. The empty field after the begin
            // time matches only the unacknowledged line, and state 2 plus the acknowledge time
            // replace it.
            File.WriteAllText(alarms, File.ReadAllText(alarms).Replace("103|101|1|" + begin + "||", "103|101|2|" + begin + "|" + ack + "|"));
            // The sample's open alarm is acknowledged in the alarm log instead. Both routes must
            // produce an ACKN mail.
            clickOnRow("100", "Tank1_Level", "acknowledgeAlarmToolStripMenuItem_Click");
            waitForMail("ALARM ACKN 101-Flow1");
            string[] s = subjects(waitForMail("ALARM ACKN 100-Tank1_Level"));
            Assert.Contains("Subject: ALARM ACKN 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", s);
            Assert.Contains("Subject: ALARM ACKN 100-Tank1_Level in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", s);
            // State 3 with an end time ends Flow1's alarm. The sample's open alarm gets an end
            // time after its empty acknowledge field.
            File.WriteAllText(alarms, File.ReadAllText(alarms).Replace("103|101|2|" + begin + "|" + ack + "|", "103|101|3|" + begin + "|" + ack + "|" + now())
                .Replace("101|100|1|2026-12-01 23:45:00||", "101|100|1|2026-12-01 23:45:00||" + now()));
            waitForMail("ALARM ENDED 101-Flow1");
            s = subjects(waitForMail("ALARM ENDED 100-Tank1_Level"));
            Assert.Contains("Subject: ALARM ENDED 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", s);
            Assert.Contains("Subject: ALARM ENDED 100-Tank1_Level in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", s);
            // One more message pump lets the list update after the last mail, before the ended
            // alarm is checked for removal.
            Application.DoEvents();
            Assert.DoesNotContain(form.getAlarmList(), a => a.objectname == "Flow1");
        }

        [Fact]
        public void AlarmRemovedInTheAlarmLogStaysOutWhileTheServerHasIt()
        {
            start();
            waitForMail("ALARM: 100-Tank1_Level"); // the sample's open alarm
            clickOnRow("100", "Tank1_Level", "removeToolStripMenuItem_Click");
            // Several passes and polls in 4 s. The removed alarm must stay out of the list, with
            // no second mail, although the server still has it open.
            pass(4);
            Assert.DoesNotContain(form.getAlarmList(), a => a.alno == 100);
            Assert.Single(mails(), m => m.Contains("ALARM: 100-Tank1_Level"));
        }

        [Fact]
        public void UnacknowledgedAlarmGoesToTheBackupOperatorAsCallback()
        {
            start();
            raise("103|101|1|" + now() + "|||0|0|0|12.5|||12.5|0|0");
            waitForMail("ALARM: 101-Flow1");
            // the callback is due MessageToBackupAfter minutes after the first mail
            form.getAlarmList().Find(a => a.objectname == "Flow1").FirstSent = DateTime.Now.AddMinutes(-plant.MessageToBackupAfter - 1);
            // Setting FirstSent back past the limit makes the next pass send the callback to the
            // backup operator.
            Assert.Contains("Subject: ALARM CALLBACK 101-Flow1 in Plant from Plant1 / To: \"Bob\" <bob@plant.example>", subjects(waitForMail("CALLBACK 101-Flow1")));
        }

        [Fact]
        public void ServerThatDoesNotAnswerGetsAServerAlarmThatEndsWhenItAnswersAgain()
        {
            plant.SendOnServerErrors = true;
            // A limit of 1 means a single failed poll is enough to raise the server alarm.
            plant.ServerAlarmErrorCountLimit = 1;
            start();
            waitForMail("ALARM: 100-Tank1_Level");
            // Moving the data copy aside makes the server stop answering. The finally block moves
            // it back even if no mail arrives, so the server can answer again and Dispose can
            // delete the folder.
            Directory.Move(data.dir, data.dir + ".off");
            string[] s;
            try { s = subjects(waitForMail("ALARM: 0-Plant1")); }
            finally { Directory.Move(data.dir + ".off", data.dir); }
            Assert.Contains("Subject: ALARM: 0-Plant1 in Notifier from Plant1 / To: \"Anna\" <anna@plant.example>", s);
            // The server alarm has alarm number 0 and the server's name as its object.
            ALREC_AMS serverAlarm = form.getAlarmList().Find(a => a.alno == 0);
            waitFor(() => serverAlarm.state != AlmMask.IN_STATE_AND_UNACK_MASK);
            // Once the server answers again, the alarm ends but stays unacknowledged.
            Assert.Equal(AlmMask.NOT_IN_STATE_BUT_UNACK_MASK, serverAlarm.state);
        }

        [Fact]
        public void UnlicensedInstallationRunsAsDemoWithoutSmsAndStopsMonitoringAfterAnHourUntilStartedAgain()
        {
            start();
            Assert.True(Configuration.isDemo);
            Assert.False(Configuration.licenseSMSs);
            object engine = typeof(MainForm).GetField("AMSEngine", Any).GetValue(form);
            // Moving the engine's start time 61 minutes back makes the demo's one-hour limit stop
            // monitoring on the next pass.
            engine.GetType().GetField("startTime", Any).SetValue(engine, DateTime.Now.AddMinutes(-61));
            waitFor(() => !form.isEngineActive());
            Assert.False(form.isEngineActive());
            // started again by the user a little later: it polls and mails again
            pass(2);
            // A null sender, unlike "forceStop", starts monitoring again as the user's button
            // would.
            typeof(MainForm).GetMethod("buttonItemActivate_Click", Any).Invoke(form, new object[] { null, null });
            raise("103|101|1|" + now() + "|||0|0|0|12.5|||12.5|0|0");
            Assert.Contains("Subject: ALARM: 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", subjects(waitForMail("Flow1")));
        }

        [Fact]
        public void LicensedInstallationSetsTheModemUpWhenMonitoringStartsWithSms()
        {
            plant.SmsSenderActive = true;
            // A path in the temporary folder is given as the modem port.
            plant.ComPort = Path.Combine(dir, "ttyGSM");
            start();
            // Set after start() and restored in finally, because the flag is static and would
            // otherwise stay on for later tests.
            Configuration.licenseSMSs = true; // as the licence of an installation with the SMS module says
            try
            {
                // Monitoring is stopped and started again so the start runs with SMS licensed and
                // sets the static portName that is checked.
                typeof(MainForm).GetMethod("buttonItemActivate_Click", Any).Invoke(form, new object[] { "forceStop", null });
                typeof(MainForm).GetMethod("buttonItemActivate_Click", Any).Invoke(form, new object[] { null, null });
                FieldInfo port = typeof(SmsSender).GetField("portName", Any);
                waitFor(() => (string)port.GetValue(null) == plant.ComPort);
                Assert.Equal(plant.ComPort, port.GetValue(null));
            }
            finally { Configuration.licenseSMSs = false; }
        }

        [Fact]
        public void BackupInstanceSendsOnlyWhileTheMasterInstanceIsDown()
        {
            int port = freePort();
            // the master holds the port while the backup starts (on one machine both would listen on it)
            TcpListener master = new TcpListener(IPAddress.Loopback, port);
            // The listener plays the master on the port in DualServerPort. The dualized flag is
            // written to the registry, so it is reset in finally.
            master.Start();
            plant.DualServerIP = "127.0.0.1";
            plant.DualServerPort = port;
            Configuration.setRegistryUseDualized(true);
            try
            {
                start();
                master.Stop(); // down before the backup's first check
                raise("103|101|1|" + now() + "|||0|0|0|12.5|||12.5|0|0");
                object dual = typeof(MainForm).GetField("DualServer", Any).GetValue(form);
                // Called directly instead of waiting for the timed check. With the master down,
                // the backup mails the new alarm.
                dual.GetType().GetMethod("checkIfMasterNotifierIsUp").Invoke(dual, null);
                Assert.Contains("Subject: ALARM: 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", subjects(waitForMail("Flow1")));
                master = new TcpListener(IPAddress.Loopback, port);
                master.Start();
                // With the master listening again, the next check stops the backup's sending. The
                // later Pump1 alarm is listed but never mailed.
                dual.GetType().GetMethod("checkIfMasterNotifierIsUp").Invoke(dual, null);
                raise("102|102|1|" + now() + "|||0|0|0|1|||1|0|0");
                waitFor(() => form.getAlarmList().Exists(a => a.objectname == "Pump1"));
                pass(2);
                Assert.DoesNotContain(mails(), m => m.Contains("Pump1"));
            }
            finally
            {
                master.Stop();
                Configuration.setRegistryUseDualized(false);
            }
        }

        [Fact]
        public void OperatorStationWithDistributedDriversSendsOnlyWhileItRunsAsSingleUserBackup()
        {
            // this station is an operator station with distributed drivers in the stations database
            File.WriteAllText(Path.Combine(data.dir, "regset.ini"), "[DrvSetup\\Profiles\\org\\StationsDatabase]\nNumberOfStations=1\n[DrvSetup\\Profiles\\org\\StationsDatabase\\Station0]\nStationName="
                + sharedMem.getStationName() + "\nStationType=4\nstationno=0\nnumberofdrivers=1\n");
            string system = Path.Combine(data.dir, "system.txt");
            start();
            raise("103|101|1|" + now() + "|||0|0|0|12.5|||12.5|0|0");
            waitFor(() => form.getAlarmList().Exists(a => a.objectname == "Flow1"));
            pass(2);
            // No mail is sent while the station runs only in backup mode. The title shows "Backup
            // mode" but not "Backup mode active".
            Assert.Empty(mails());
            Assert.Contains("Backup mode", form.Text);
            Assert.DoesNotContain("Backup mode active", form.Text);

            File.WriteAllText(system, File.ReadAllText(system).Replace("single_user_backup=0", "single_user_backup=1")); // the station switches to single-user backup
            waitFor(() => mails().Any(m => m.Contains("Flow1")), 35); // the Notifier looks every 30 s
            Assert.Contains("Subject: ALARM: 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", subjects(mails()));
            Assert.Contains("Backup mode active", form.Text);

            File.WriteAllText(system, File.ReadAllText(system).Replace("single_user_backup=1", "single_user_backup=0"));
            // After the flag returns to 0, the form stops sending within the next 30-second check,
            // and the title loses "active".
            waitFor(() => !form.shouldAlarmsBeSent(), 35);
            Assert.False(form.shouldAlarmsBeSent());
            Assert.DoesNotContain("Backup mode active", form.Text);
        }
    }
}
