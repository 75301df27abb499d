/*
 * Starts the dashboard program once per test class on a fresh copy of sample data in a temporary
 * folder, and tears it down afterwards. The constructor finds the sample folder by walking up from
 * the base directory, copies it, patches system.txt, points IGSS_DATA at the copy and sets the
 * program's startup arguments before building MainForm. Modal dialogs are answered by WinForms
 * timers queued before the click that opens them, because their ticks run inside the dialog's own
 * message loop. The other helpers reach private members of MainForm by reflection to press ribbon
 * items, force the server poll and look for files in genfiles.
 */
extern alias dash;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using IGSS;
using Xunit;

namespace IGSS.Tests.P004
{
    using MainForm = dash::IGSS.MainForm;
    using FileName = dash::IGSS.FileName;
    using FileOpen = dash::IGSS.FileOpen;
    using FileSaveAs = dash::IGSS.FileSaveAs;
    using DashFiles = dash::IGSS.DashFiles;
    using DashPeriod = dash::IGSS.DashPeriod;
    /// <summary>
    /// The dashboard program as it starts from the master ("-master", no dashboard on the server
    /// yet, so it asks for the first one's name), on a copy of the stand-in's sample data whose
    /// state word says this station is a client (0x40).
    /// </summary>
    public class DashboardApp : IDisposable
    {
        /// <summary>
        /// Temporary data folder the program runs on; tests write files into its genfiles folder
        /// and read them back.
        /// </summary>
        public readonly string dir;
        /// <summary>
        /// IGSS_DATA as it was before construction, put back by Dispose.
        /// </summary>
        private readonly string m_saved = Environment.GetEnvironmentVariable("IGSS_DATA");
        public MainForm form;
        /// <summary>
        /// Name of the dashboard open right after startup, or null if none was opened.
        /// </summary>
        public string fixtureOpened;

        public DashboardApp()
        {
            string sample = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one folder at a time; if no ancestor holds stubs/native/sample,
            // GetDirectoryName finally yields null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(sample, "stubs", "native", "sample")))
                sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
            // A new GUID per fixture keeps concurrent runs from sharing one folder.
            dir = Path.Combine(Path.GetTempPath(), "p004-" + Guid.NewGuid().ToString("N"));
            IGSS.Tests.P011.DataFolder.copy(Path.Combine(sample, "stubs", "native", "sample"), dir);
            // Replace needs the exact text state=0x3F; if the sample holds anything else, the file
            // is written back unchanged.
            File.WriteAllText(Path.Combine(dir, "system.txt"), File.ReadAllText(Path.Combine(dir, "system.txt")).Replace("state=0x3F", "state=0x7F"));
            Environment.SetEnvironmentVariable("IGSS_DATA", dir);
            // Must run before new MainForm below, which is the startup these arguments are meant
            // for.
            typeof(MainForm).Assembly.GetType("IGSS.Program").GetField("argumentStrings").SetValue(null, new[] { "-master" });
            // Queued before the form exists because startup opens the FileName dialog modally, and
            // nothing after that call runs until the dialog closes.
            answer<FileName>(d => { d.fileName = "First"; return DialogResult.OK; });
            form = new MainForm();
            form.Show();
            // Lets pending window messages run before the open dashboard's name is read.
            Application.DoEvents();
            fixtureOpened = form.m_widgetContainer?.Name;
        }


        /// <summary>Answers the next dialog of type T that opens (in its modal loop) as act says.</summary>
        public static void answer<T>(Func<T, DialogResult> act) where T : Form
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                // Copied into a list because answering closes the form, which changes OpenForms
                // while it is being enumerated.
                foreach (Form f in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>()))
                    if (f is T && f.Visible)
                    {
                        // Stopping first makes one call answer one dialog; a timer that finds none
                        // keeps ticking and answers the next matching dialog whenever it shows.
                        t.Stop();
                        t.Dispose();
                        // Setting DialogResult on a modal form ends its ShowDialog with that
                        // result.
                        f.DialogResult = act((T)f);
                        return;
                    }
            };
            t.Start();
        }

        /// <summary>Answers the next message box with the given button.</summary>
        public static void answerMessageBox(DialogResult result)
        {
            Timer t = new Timer { Interval = 50 };
            t.Tick += delegate
            {
                // Matches on the type name, so any visible form whose class name contains
                // MessageBox is answered.
                foreach (Form f in new System.Collections.Generic.List<Form>(Application.OpenForms.Cast<Form>()))
                    if (f.GetType().Name.Contains("MessageBox") && f.Visible)
                    {
                        t.Stop();
                        t.Dispose();
                        f.DialogResult = result;
                        return;
                    }
            };
            t.Start();
        }

        public T get<T>(string field)
        {
            // GetField returns null for an unknown name, which ends in a NullReferenceException; a
            // wrong T fails the cast.
            return (T)typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        public void click(string item)
        {
            // RaiseClick runs the item's click handlers; DoEvents then drains the messages they
            // posted.
            get<BaseItem>(item).RaiseClick();
            Application.DoEvents();
        }

        public dash::DashBoard.WidgetContainer container { get { return form.m_widgetContainer; } }

        /// <summary>What the file list's 30 s poll of the server does.</summary>
        public void pollServer()
        {
            object files = typeof(MainForm).GetField("m_dashFiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            // Calls the private timer handler at once, with null sender and arguments, so a test
            // sees the server's files without waiting for the poll.
            files.GetType().GetMethod("timer_Elapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(files, new object[] { null, null });
            Application.DoEvents();
        }

        public bool onServer(string name)
        {
            // Dashboards on the server are the .DASH files in the genfiles folder of the data
            // copy.
            return File.Exists(Path.Combine(dir, "genfiles", name + ".DASH"));
        }

        public string setting(string item)
        {
            return reg.myGetPrivateProfileString("Dashboard", item, "", reg.REGDEST.INI_USER);
        }

        public void Dispose()
        {
            // The null check covers tests that leave no dashboard open, such as after a delete or
            // close.
            form.m_widgetContainer?.setDirty(false);
            // closed as the master closes it: no save question for what layouts changed since
            typeof(MainForm).GetField("m_closeFromMaster", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
            form.Close();
            form.Dispose();
            Environment.SetEnvironmentVariable("IGSS_DATA", m_saved);
            // Errors are swallowed so a file still in use in the folder does not fail the run.
            try { Directory.Delete(dir, true); } catch { }
        }
    }
}
