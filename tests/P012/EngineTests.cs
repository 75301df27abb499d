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
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly DataFolder data = new DataFolder();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p012e-" + Guid.NewGuid().ToString("N"));
        private readonly SmtpReceiver.Receiver smtp;
        private readonly Configuration plant = new Configuration();
        private MainForm form;

        public EngineTests()
        {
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
            Appointment duty = new Appointment { Title = "Day shift", StartDate = DateTime.Today, EndDate = DateTime.Today.AddDays(1) };
            duty.addOperator(anna, OperatorType.Primary);
            duty.addOperator(bob, OperatorType.Backup);
            duty.FilterNames.Add(noUtilities.Name);
            plant.AMSAppointments.Add(duty);
            plant.CheckAlarmsEvery = 1;
            plant.EmailSenderActive = true;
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
            string ams = Path.Combine(dir, "plant.ams");
            using (StreamWriter w = new StreamWriter(ams))
                new XmlSerializer(typeof(Configuration)).Serialize(w, plant);
            Type program = typeof(MainForm).Assembly.GetType("AlarmManagementSystem.Program");
            program.GetField("Log", Any).SetValue(null, data.dbg);
            program.GetField("argumentStrings", Any).SetValue(null, new[] { "-master", "-runtime", ams });
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Utility.ModifyRegistry.SubKey + @"\Recent File List", false);
            form = new MainForm();
            form.Show();
            Application.DoEvents();
            Assert.True(form.isEngineActive());
        }

        public void Dispose()
        {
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
            smtp.Dispose();
            data.Dispose();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private void raise(string line)
        {
            File.AppendAllText(Path.Combine(data.dir, "alarms.txt"), line + "\n");
        }

        private static string now() { return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"); }

        /// <summary>Pumps the form's messages until done (or 20 s).</summary>
        private static void waitFor(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        private string[] mails()
        {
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
            return mails.Select(m => m.Split('\n').First(l => l.StartsWith("Subject: ")).Trim() + " / " + m.Split('\n').First(l => l.StartsWith("To: ")).Trim()).ToArray();
        }

        [Fact]
        public void CalendarObjectOnTheServerNamesTheCalendarSetupToFollow()
        {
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
            raise("103|101|1|" + now() + "|||0|0|0|12.5|||12.5|0|0");
            string[] s = subjects(waitForMail("Flow1"));
            Assert.Contains("Subject: ALARM: 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", s);
            // the sample's open Utilities alarm 103 is listed but the duty's filter keeps it from Anna
            Assert.Contains(form.getAlarmList(), a => a.objectname == "Boiler_Temp");
            Assert.DoesNotContain(s, x => x.Contains("Boiler_Temp"));
            Assert.DoesNotContain(s, x => x.Contains("Bob"));
        }

        [Fact]
        public void AcknowledgedAndEndedOnTheServerMailTheOperatorAndTheEndedAlarmLeavesTheList()
        {
            plant.SendOnAcknowledge = plant.SendOnAlarmEnded = true;
            start();
            string begin = now();
            raise("103|101|1|" + begin + "|||0|0|0|12.5|||12.5|0|0");
            waitForMail("ALARM: 101-Flow1");
            string alarms = Path.Combine(data.dir, "alarms.txt");
            string ack = now();
            File.WriteAllText(alarms, File.ReadAllText(alarms).Replace("103|101|1|" + begin + "||", "103|101|2|" + begin + "|" + ack + "|"));
            Assert.Contains("Subject: ALARM ACKN 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", subjects(waitForMail("ALARM ACKN")));
            File.WriteAllText(alarms, File.ReadAllText(alarms).Replace("103|101|2|" + begin + "|" + ack + "|", "103|101|3|" + begin + "|" + ack + "|" + now()));
            Assert.Contains("Subject: ALARM ENDED 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", subjects(waitForMail("ALARM ENDED")));
            Application.DoEvents();
            Assert.DoesNotContain(form.getAlarmList(), a => a.objectname == "Flow1");
        }

        [Fact]
        public void UnacknowledgedAlarmGoesToTheBackupOperatorAsCallback()
        {
            start();
            raise("103|101|1|" + now() + "|||0|0|0|12.5|||12.5|0|0");
            waitForMail("ALARM: 101-Flow1");
            // the callback is due MessageToBackupAfter minutes after the first mail
            form.getAlarmList().Find(a => a.objectname == "Flow1").FirstSent = DateTime.Now.AddMinutes(-plant.MessageToBackupAfter - 1);
            Assert.Contains("Subject: ALARM CALLBACK 101-Flow1 in Plant from Plant1 / To: \"Bob\" <bob@plant.example>", subjects(waitForMail("CALLBACK 101-Flow1")));
        }

        [Fact]
        public void ServerThatDoesNotAnswerGetsAServerAlarmThatEndsWhenItAnswersAgain()
        {
            plant.SendOnServerErrors = true;
            plant.ServerAlarmErrorCountLimit = 1;
            start();
            waitForMail("ALARM: 100-Tank1_Level");
            Directory.Move(data.dir, data.dir + ".off");
            string[] s;
            try { s = subjects(waitForMail("ALARM: 0-Plant1")); }
            finally { Directory.Move(data.dir + ".off", data.dir); }
            Assert.Contains("Subject: ALARM: 0-Plant1 in Notifier from Plant1 / To: \"Anna\" <anna@plant.example>", s);
            ALREC_AMS serverAlarm = form.getAlarmList().Find(a => a.alno == 0);
            waitFor(() => serverAlarm.state != AlmMask.IN_STATE_AND_UNACK_MASK);
            Assert.Equal(AlmMask.NOT_IN_STATE_BUT_UNACK_MASK, serverAlarm.state);
        }

        [Fact]
        public void UnlicensedInstallationRunsAsDemoWithoutSmsAndStopsMonitoringAfterAnHour()
        {
            start();
            Assert.True(Configuration.isDemo);
            Assert.False(Configuration.licenseSMSs);
            object engine = typeof(MainForm).GetField("AMSEngine", Any).GetValue(form);
            engine.GetType().GetField("startTime", Any).SetValue(engine, DateTime.Now.AddMinutes(-61));
            waitFor(() => !form.isEngineActive());
            Assert.False(form.isEngineActive());
        }

        [Fact]
        public void BackupInstanceSendsOnlyOnceTheMasterInstanceIsDown()
        {
            TcpListener master = new TcpListener(IPAddress.Loopback, freePort());
            master.Start();
            plant.DualServerIP = "127.0.0.1";
            plant.DualServerPort = ((IPEndPoint)master.LocalEndpoint).Port;
            Configuration.setRegistryUseDualized(true);
            try
            {
                start();
                raise("103|101|1|" + now() + "|||0|0|0|12.5|||12.5|0|0");
                waitFor(() => form.getAlarmList().Exists(a => a.objectname == "Flow1"));
                DateTime pass = DateTime.Now.AddSeconds(2);
                waitFor(() => DateTime.Now > pass); // a few engine passes
                Assert.NotEmpty(form.getAlarmList());
                Assert.Empty(mails());
                master.Stop();
                object dual = typeof(MainForm).GetField("DualServer", Any).GetValue(form);
                dual.GetType().GetMethod("checkIfMasterNotifierIsUp").Invoke(dual, null);
                Assert.Contains("Subject: ALARM: 101-Flow1 in Plant from Plant1 / To: \"Anna\" <anna@plant.example>", subjects(waitForMail("Flow1")));
            }
            finally
            {
                master.Stop();
                Configuration.setRegistryUseDualized(false);
            }
        }
    }
}
