using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlarmManagementSystem;
using Calendar;
using IGSS;
using Xunit;

namespace IGSS.Tests.P012
{
    using MainForm = AlarmManagementSystem.MainForm;
    using Configuration = AlarmManagementSystem.Configuration;

    /// <summary>
    /// The Notifier as Program.Main starts it (shared memory attached, Program.Log and the
    /// arguments "-master -design" set, MainForm shown); the jobs go through the form's own
    /// handlers. The configuration files are written into a temporary folder.
    /// </summary>
    public class NotifierTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p012-" + Guid.NewGuid().ToString("N"));
        private readonly comCB com;
        private readonly SysCon sc;
        private readonly MainForm form;

        public NotifierTests()
        {
            Directory.CreateDirectory(dir);
            dbglog log;
            Assert.True(sharedMem.attachSharedMemory(FACILITY.NOTIFIER, 0, false, out com, out sc, out log));
            Type program = typeof(MainForm).Assembly.GetType("AlarmManagementSystem.Program");
            program.GetField("Log", Any).SetValue(null, log);
            program.GetField("argumentStrings", Any).SetValue(null, new[] { "-master", "-design" });
            form = new MainForm();
            form.Show();
            Application.DoEvents();
            Config.setCurrentFolder(dir);
            Config.CurrentFile = "plant.ams";
        }

        public void Dispose()
        {
            Configuration.IsDirty = false;
            form.Dispose();
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        private Configuration Config { get { return (Configuration)typeof(MainForm).GetField("AMSConfig", Any).GetValue(form); } }

        private void call(string method, params object[] args)
        {
            typeof(MainForm).GetMethod(method, Any).Invoke(form, args);
            Application.DoEvents();
        }

        [Fact]
        public void NewReplacesTheConfigurationWithAnEmptyOne()
        {
            Config.AMSOperators.Add(new Operator { Name = "Anna" });
            call("buttonNew_Click", null, EventArgs.Empty);
            Assert.Empty(Config.AMSOperators);
            Assert.False(Configuration.IsDirty);
            Assert.Contains(" - Notifier", form.Text);
        }

        [Fact]
        public void SaveWritesTheFileKeepsABackupAndOpenReadsItBack()
        {
            string path = Path.Combine(dir, "plant.ams");
            Config.AMSOperators.Add(new Operator { Name = "Anna", PhoneNumber = "+4512345678" });
            call("saveFile", false, true);
            Assert.Contains("Anna", File.ReadAllText(path));
            Assert.False(File.Exists(Path.ChangeExtension(path, "bak")));
            Config.AMSOperators.Add(new Operator { Name = "Bert" });
            call("saveFile", false, true);
            Assert.True(File.Exists(Path.ChangeExtension(path, "bak")));
            Assert.DoesNotContain("Bert", File.ReadAllText(Path.ChangeExtension(path, "bak")));

            call("buttonNew_Click", null, EventArgs.Empty);
            Assert.Empty(Config.AMSOperators);
            call("OpenFile", path);
            Assert.Equal(new[] { "Anna", "Bert" }, Config.AMSOperators.ConvertAll(o => o.Name).ToArray());
            Assert.Equal("+4512345678", Config.AMSOperators[0].PhoneNumber);
        }

        [Fact]
        public void RecentFilesPutTheLastPathFirstOnceAndTheFirstSlotOpensIt()
        {
            string a = Path.Combine(dir, "a.ams"), b = Path.Combine(dir, "b.ams");
            Config.CurrentFile = "a.ams";
            Config.AMSOperators.Add(new Operator { Name = "Anna" });
            call("saveFile", false, true);
            Config.setRegistryFilePath(b);
            Config.setRegistryFilePath(a);
            Config.setRegistryFilePath(b);
            Config.setRegistryFilePath(a);
            Assert.Equal(a, Config.getRegistryFilePath(1));
            Assert.Equal(b, Config.getRegistryFilePath(2));

            call("buttonNew_Click", null, EventArgs.Empty);
            call("buttonItemFile1_Click", null, EventArgs.Empty);
            Assert.Equal("Anna", Config.AMSOperators[0].Name);
        }
    }
}
