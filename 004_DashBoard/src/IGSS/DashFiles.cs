/*
 * Keeps dashboard files in step between a server-side file store and a local temp folder. It also
 * maintains the registry-backed most-recently-used list and the server list, and mirrors both into
 * the main form's menu and combo boxes. Saving serializes a widget container to the temp folder
 * and then uploads it. Loading downloads into the same folder and then deserializes through a
 * binder that admits only dashboard types. A 30-second timer polls the store; when the set of
 * names differs it replaces the file list, raises dashFilesChanged and re-reads the MRU entries.
 */
#region Using directives

using DevComponents.DotNetBar;
using IGSS.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Timers;
using System.Windows.Forms;

#endregion

namespace IGSS
{
    public class DashFiles
    {
        #region private constants

        /// <summary>
        /// Number of MRU slots, matching the menu buttons butMRU1 to butMRU6 that fillMRUbuttons
        /// looks up.
        /// </summary>
        private const int MRUCOUNT = 6;
        private const String EXT = "DASH";

        #endregion

        #region public variables
        /// <summary>
        /// Bare dashboard names without folder or extension, as produced by nameFromFile; the timer
        /// replaces the whole list when it differs from the store.
        /// </summary>
        public List<String> m_files;
        #endregion

        #region private variables
        private String m_defaultFile;
        /// <summary>
        /// Empty strings mark unused slots; readMRU packs the valid entries to the front, so index
        /// 0 is the most recent.
        /// </summary>
        private String[] m_mru = new String[MRUCOUNT];
        public List<ServerListItem> m_servers;
        private String m_defaultServer;
        private dbglog m_dbg = null;
        #endregion

        #region Constructors

        /// <summary>
        /// The temp folder is emptied first, so later loads only see files fetched in this session.
        /// m_files is filled before readMRU because readMRU keeps an entry only if its temp file
        /// exists or its name is in m_files. A failure to enumerate is logged and leaves m_files
        /// empty rather than aborting construction.
        /// </summary>
        public DashFiles(DashConfig conf)
        {
            m_dbg = MainForm.app.m_dbg;

            m_conf = conf;
            m_files = new List<string>();
            m_servers = new List<ServerListItem>();

            try
            {
                foreach (String f in Directory.GetFiles(getDashTempPath()))
                    File.Delete(f);
            }
            catch
            {
                MainForm.app.m_dbg.logEvent(SEVERITY.WARNING, 0, "Could not cleanup temp DASH files.");
            }

            try
            {
                m_defaultFile = reg.myGetPrivateProfileString("Dashboard", "DefaultFile", "", reg.REGDEST.REG_LOCAL_MACHINE);
                m_defaultServer = reg.myGetPrivateProfileString("Dashboard", "DefaultServer", "", reg.REGDEST.REG_LOCAL_MACHINE);

                using (CGetGenFileData gfd = m_conf.getGenFileDataSource())
                {
                    List<String> genFiles = gfd.requestGenFileList(EXT);
                    foreach (String f in genFiles)
                    {
                        m_files.Add(nameFromFile(f));
                    }
                }
            }
            catch
            {
                MainForm.app.m_dbg.logEvent(SEVERITY.ERROR, 0, "Could not enumerate DASH files.");
            }

            readMRU();
            readServers();

            // The SynchronizingObject makes Elapsed run on the main form's thread, which
            // fileListChanged needs because readMRU updates menu buttons.
            m_timer = new System.Timers.Timer(30000);
            m_timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            m_timer.SynchronizingObject = MainForm.app;
            m_timer.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Any failure, including an unreachable store, is swallowed, so the current list stays
        /// until a later tick succeeds.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                List<String> names = new List<string>();

                using (CGetGenFileData gfd = m_conf.getGenFileDataSource())
                {
                    List<String> genFiles = gfd.requestGenFileList(EXT);
                    foreach (String f in genFiles)
                    {
                        names.Add(nameFromFile(f));
                    }
                }

                // A count mismatch is taken as a change at once. With equal counts, any polled
                // name missing from m_files counts as a change; for example, {A,B} polled against
                // {A,C} finds B missing and replaces the list.
                if (m_files.Count != names.Count)
                    fileListChanged(names);
                else
                {
                    names.Sort();
                    m_files.Sort();

                    foreach (String name in names)
                    {
                        if (!m_files.Contains(name))
                        {
                            fileListChanged(names);
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The event fires after m_files is replaced, so handlers that repopulate combos through
        /// populateFileCombo see the new names. The MRU is re-read afterwards so names no longer on
        /// the store and not in the temp folder drop out.
        /// </summary>
        private void fileListChanged(List<string> newNames)
        {
            m_files = newNames;
            if (dashFilesChanged != null)
                dashFilesChanged(this, new EventArgs());

            readMRU();
        }

        #region public properties
        /// <summary>
        /// Setting writes through to the registry at once; the getter returns the cached value read
        /// in the constructor or set since.
        /// </summary>
        public String defaultFile
        {
            set { m_defaultFile = value; reg.myWritePrivateProfileString("Dashboard", "DefaultFile", value, reg.REGDEST.REG_LOCAL_MACHINE); }
            get { return m_defaultFile; }
        }

        public String defaultServer
        {
            set { m_defaultServer = value; reg.myWritePrivateProfileString("Dashboard", "DefaultServer", value, reg.REGDEST.REG_LOCAL_MACHINE); }
            get { return m_defaultServer; }
        }
        #endregion

        /// <summary>
        /// When several entries share the default server, the last one added stays selected.
        /// </summary>
        public void populateServerCombo(ComboBoxItem cb)
        {
            cb.Items.Clear();
            foreach (ServerListItem f in m_servers)
            {
                cb.Items.Add(f);
                if (f.Server == m_defaultServer)
                {
                    cb.SelectedItem = cb.Items[cb.Items.Count - 1];
                }
            }
        }

        public void populateFileCombo(ComboBoxItem cb)
        {
            cb.Items.Clear();
            foreach (String f in m_files) cb.Items.Add(f);
        }

        public void populateFileCombo(ComboBox cb)
        {
            cb.Items.Clear();
            foreach (String f in m_files) cb.Items.Add(f);
        }

        public void populateFileListbox(ListBox lb)
        {
            lb.Items.Clear();
            foreach (String f in m_files) lb.Items.Add(f);
        }


        /// <summary>
        /// Returns null when the initial save fails, so callers can tell an unusable name from a
        /// created dashboard.
        /// </summary>
        public DashBoard.WidgetContainer addNew(String name, DashConfig conf, bool silent)
        {
            DashBoard.WidgetContainer wc = new DashBoard.WidgetContainer();

            if (save(wc, name, silent))
                return wc;
            else
                return null;
        }

        /// <summary>
        /// The container is written to the temp path from pathFromName and then handed to the store
        /// by path. A failure in either step returns false, and no message is shown when silent is
        /// true.
        /// </summary>
        public bool save(DashBoard.WidgetContainer wc, String name, bool silent)
        {
            try
            {
                String path = pathFromName(name);
                // Create a file to save the data to.
                Stream stream = File.Create(path);

                // Create the formatter and serialize 
                SoapFormatter formatter = new SoapFormatter();
                formatter.Serialize(stream, wc);
                stream.Close();
                using (CGetGenFileData gfd = m_conf.getGenFileDataSource())
                {
                    gfd.saveGenFile(path);
                }
            }
            catch (Exception e)
            {
                if (!silent)
                {
                    MessageBoxUtils.showError(MainForm.app, MainForm.app.Text, String.Format("{0}\n{1}", Resources.IDS_ERR_SAVEFAILED, e.Message));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Step one fetches name.DASH from the store into the temp folder, and a failure there
        /// returns null before any local read. Step two deserializes the local copy and moves the
        /// name to the front of the MRU. If the local file is missing or unreadable, the result is
        /// null.
        /// </summary>
        public DashBoard.WidgetContainer load(String name, bool silent)
        {
            DashBoard.WidgetContainer wc = null;

            try
            {
                using (CGetGenFileData gfd = m_conf.getGenFileDataSource())
                {
                    gfd.getGenFile(name + ".DASH", getDashTempPath());
                }
            }
            catch (Exception exc)
            {
                if (!silent)
                {
                    MessageBoxUtils.showError(MainForm.app, MainForm.app.Text, String.Format("{0}\n{1}", Resources.IDS_ERR_GETFILE, exc.Message));
                }
                return null;
            }

            String path = pathFromName(name);

            if (File.Exists(path))
            {
                try
                {
                    // Open the file containing the data that you want to deserialize.
                    Stream fs = File.OpenRead(path);

                    SoapFormatter formatter = new SoapFormatter();
                    DashBinder binder = new DashBinder();
                    // The same object acts as binder and surrogate selector, so each type named in
                    // the file is checked both when resolved by name and when it is about to be
                    // built.
                    formatter.Binder = binder;
                    formatter.SurrogateSelector = binder;

                    // Read from file and desiarilize to a WidgetContainer object
                    wc = (DashBoard.WidgetContainer)formatter.Deserialize(fs);
                    fs.Close();

                    updateMRU(name); // update MRU list
                }
                catch (Exception exc)
                {
                    if (!silent)
                    {
                        MessageBoxUtils.showError(MainForm.app, MainForm.app.Text, String.Format("{0}\n{1}", Resources.IDS_ERR_LOADFAILED, exc.Message));
                    }

                }
            }
            else
            {
                if (!silent)
                {
                    MessageBoxUtils.showError(MainForm.app, MainForm.app.Text, Resources.IDS_ERR_FILEDOESNOTEXIST);
                }
            }
            return wc;
        }
        /// <summary>
        /// The local temp file is moved before the store is asked to rename. If the move throws,
        /// for example because the file was never fetched, the store copy is left under its old
        /// name and false is returned.
        /// </summary>
        public bool rename(String from, String to, bool silent)
        {
            try
            {
                File.Move(pathFromName(from), pathFromName(to));
                using (CGetGenFileData gfd = m_conf.getGenFileDataSource())
                {
                    gfd.renameGenFile(from + ".DASH", to + ".DASH");
                }
                readMRU();
                return true;
            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "Failed to rename '{0}' to '{1}'", from, to);
                if (!silent)
                    MessageBoxUtils.showError(MainForm.app, MainForm.app.Text, String.Format("{0}\n{1}", Resources.IDS_ERR_RENAMEFAILED, e.Message));
            }
            return false;
        }

        /// <summary>
        /// As with rename, the local delete runs first, and the store delete only runs if it
        /// succeeds. readMRU then drops the name unless it is still known.
        /// </summary>
        public bool delete(String file, bool silent)
        {
            try
            {
                File.Delete(pathFromName(file));
                using (CGetGenFileData gfd = m_conf.getGenFileDataSource())
                {
                    gfd.deleteGenFile(file + ".DASH");
                }
                readMRU();
                return true;
            }
            catch (Exception e)
            {
                m_dbg.logException(0, e, "Failed to delete '{0}'", file);
                if (!silent)
                    MessageBoxUtils.showError(MainForm.app, MainForm.app.Text, String.Format("{0}\n{1}", Resources.IDS_ERR_DELETEFAILED, e.Message));
            }
            return false;
        }

        /// <summary>
        /// Checks only the local temp folder, not the store, so a name that exists on the store but
        /// has not been fetched yet reports false.
        /// </summary>
        public bool nameExist(String name)
        {
            String path = pathFromName(name);
            return File.Exists(path);
        }

        /// <summary>
        /// The index is 1-based to match the numbered menu buttons. Values outside 1 to 6 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public String nameFromMRU(int mruIdx)
        {
            return m_mru[mruIdx - 1];
        }

        private void readMRU()
        {
            int j = 0;
            for (; j < MRUCOUNT; j++)
            {
                m_mru[j] = "";
            }
            j = 0;

            String mru;
            // Registry keys MRU_1 to MRU_6 are read in order, and the ones that survive are
            // written into consecutive slots. For example, if MRU_2 names a deleted file, MRU_3
            // moves up into slot 1.
            for (int i = 1; i <= MRUCOUNT; i++)
            {
                mru = reg.myGetPrivateProfileString("Dashboard", String.Format("MRU_{0}", i), "", reg.REGDEST.REG_LOCAL_MACHINE);
                if (mru != "" && (nameExist(mru) || m_files.Contains(mru)))
                    m_mru[j++] = mru;
            }
            fillMRUbuttons();
        }

        private void fillMRUbuttons()
        {
            for (int i = 1; i <= MRUCOUNT; i++)
            {
                String butName = String.Format("butMRU{0}", i);
                // The cast assumes each butMRU button exists in the File MRU submenu.
                ButtonItem but = (ButtonItem)MainForm.app.menuFileMRU.SubItems[butName];
                if (m_mru[i - 1] != "")
                {
                    // The ampersand makes the digit the keyboard accelerator, so "Plant" in slot 0
                    // shows as "&1. Plant".
                    but.Text = String.Format("&{0}. {1}", i, m_mru[i - 1]);
                    but.Enabled = but.Visible = true;
                }
                else
                    but.Enabled = but.Visible = false;
            }
        }

        /// <summary>
        /// Reads paired SVR_n and LBL_n keys from 0 upward and stops at the first empty server
        /// name, so the list never has gaps.
        /// </summary>
        private void readServers()
        {
            m_servers.Clear();
            for (int i = 0; i <= 99; i++)
            {
                String server = reg.myGetPrivateProfileString("Dashboard", String.Format("SVR_{0}", i), "", reg.REGDEST.REG_LOCAL_MACHINE);
                String label = reg.myGetPrivateProfileString("Dashboard", String.Format("LBL_{0}", i), "", reg.REGDEST.REG_LOCAL_MACHINE);
                if (server == "")
                    break;
                m_servers.Add(new ServerListItem(server, label));
            }
        }

        /// <summary>
        /// Replaces the whole list. If the current default server is not among the new entries, the
        /// default falls back to the first entry, or to an empty string when the list is empty. The
        /// result is persisted at once.
        /// </summary>
        public void addServers(List<ServerListItem> servers)
        {
            m_servers.Clear();
            foreach (ServerListItem s in servers)
                m_servers.Add(s);

            bool defFound = false;
            foreach (ServerListItem si in m_servers)
            {
                if (si.Server == m_defaultServer)
                {
                    defFound = true;
                    break;
                }
            }

            if (!defFound)
            {
                if (servers.Count > 0)
                    m_defaultServer = servers[0].Server;
                else
                    m_defaultServer = "";
            }
            saveServers();
        }

        private void saveServers()
        {
            int i = 0;
            foreach (ServerListItem si in m_servers)
            {
                reg.myWritePrivateProfileString("Dashboard", String.Format("SVR_{0}", i), si.Server, reg.REGDEST.REG_LOCAL_MACHINE);
                reg.myWritePrivateProfileString("Dashboard", String.Format("LBL_{0}", i), si.Label, reg.REGDEST.REG_LOCAL_MACHINE);
                ++i;
            }
            reg.myWritePrivateProfileString("Dashboard", "DefaultServer", m_defaultServer, reg.REGDEST.REG_LOCAL_MACHINE);

            // Slots past the new count are blanked until one is found already empty. For example,
            // going from 5 servers to 3 clears slots 3 and 4 and stops at slot 5, so readServers
            // stops after 3.
            for (int j = i; j < 99; j++)
            {
                String server = reg.myGetPrivateProfileString("Dashboard", String.Format("SVR_{0}", j), "", reg.REGDEST.REG_LOCAL_MACHINE);
                if (server.Length <= 0)
                    break;

                reg.myWritePrivateProfileString("Dashboard", String.Format("SVR_{0}", j), "", reg.REGDEST.REG_LOCAL_MACHINE);
                reg.myWritePrivateProfileString("Dashboard", String.Format("LBL_{0}", j), "", reg.REGDEST.REG_LOCAL_MACHINE);
            }
            populateServerCombo(MainForm.app.comboServerView_DontTranslate);
        }

        private void updateMRU(String name)
        {
            // A name not yet in the list is treated as if it were in the last slot. Everything
            // then shifts down one place and the oldest entry is lost; a name already present only
            // shifts the entries above it.
            int moveTo = MRUCOUNT - 1;
            int j = 0;
            for (; j < MRUCOUNT; j++)
            {
                if (m_mru[j] == name)
                {
                    moveTo = j;
                    break;
                }
            }

            int i = moveTo;
            for (; i > 0; i--)
            {
                m_mru[i] = m_mru[i - 1];
            }
            m_mru[0] = name;

            // All six keys are rewritten, including empty ones, so the registry matches the
            // in-memory order exactly.
            for (i = 1; i <= MRUCOUNT; i++)
            {
                reg.myWritePrivateProfileString("Dashboard", String.Format("MRU_{0}", i), m_mru[i - 1], reg.REGDEST.REG_LOCAL_MACHINE);
            }
            fillMRUbuttons();
        }

        /// <summary>
        /// Creates the folder on demand. Every local path in this class is built under it, so each
        /// caller is assured the folder exists.
        /// </summary>
        public static String getDashTempPath()
        {
            String path = Path.Combine(Path.GetTempPath(), "IGSS.DASH");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// The out parameter always gets the stored default server. The return value is the
        /// separate ManualServerSelection flag, which defaults to false.
        /// </summary>
        public static bool useOtherServer(out String ServerName)
        {
            ServerName = reg.myGetPrivateProfileString("Dashboard", "DefaultServer", "", reg.REGDEST.REG_LOCAL_MACHINE);
            return reg.myGetPrivateProfileBoolean("Dashboard", "ManualServerSelection", 0, reg.REGDEST.REG_LOCAL_MACHINE);
        }

        #region public Methods

        /// <summary>
        /// ".DASH" is added only when the name has no extension. For example, "Plant" becomes
        /// "...\IGSS.DASH\Plant.DASH", while "Plant.v2" keeps its own extension.
        /// </summary>
        public string pathFromName(String name)
        {
            String ext = Path.GetExtension(name);

            if (ext == null || ext == String.Empty)
                name += ".DASH";

            String path = getDashTempPath();
            path = Path.Combine(path, name);

            return path;
        }

        /// <summary>
        /// The prefix test and the suffix test both ignore case. Five characters are removed
        /// because the test for the four-letter EXT leaves the dot in place, so "Plant.DASH"
        /// becomes "Plant".
        /// </summary>
        public string nameFromFile(String file)
        {
            String path = getDashTempPath().ToUpper();

            if (file.ToUpper().StartsWith(path))
                file = file.Remove(0, path.Length);

            if (file.ToUpper().EndsWith(EXT))
                file = file.Remove(file.Length - 5);

            return file;
        }

        #endregion

        /// <summary>
        /// A dashboard file holds the container, its widgets, their colours and plain values. Any
        /// other type that a file from the server names is refused before it is created. Mono's
        /// SoapFormatter asks no binder for the core library's types, but it asks the selector.
        /// </summary>
        private class DashBinder : SerializationBinder, ISurrogateSelector
        {
            /// <summary>
            /// Admitted types are primitives, strings, colours, the container itself and any widget
            /// class derived from WidgetBase.
            /// </summary>
            private static bool admitted(Type t)
            {
                return t.IsPrimitive || t == typeof(String) || t == typeof(Color)
                    || t == typeof(DashBoard.WidgetContainer) || t.IsSubclassOf(typeof(DashBoard.WidgetBase));
            }

            /// <summary>
            /// The type name is looked up only in the assembly that holds this class, the one
            /// holding Color, and the core library. A match must also pass admitted; anything else
            /// throws before an instance is created.
            /// </summary>
            public override Type BindToType(String assemblyName, String typeName)
            {
                String asm = new AssemblyName(assemblyName).Name;
                foreach (Type known in new Type[] { typeof(DashFiles), typeof(Color), typeof(String) })
                {
                    Type t = asm == known.Assembly.GetName().Name ? known.Assembly.GetType(typeName) : null;
                    if (t != null && admitted(t))
                        return t;
                }
                throw new SerializationException(String.Format("{0}, {1}", typeName, assemblyName));
            }

            /// <summary>
            /// Returning null with no selector means an admitted type gets its normal
            /// serialization; the selector serves only as a type check.
            /// </summary>
            public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
            {
                if (!admitted(type))
                    throw new SerializationException(type.AssemblyQualifiedName);
                selector = null;
                return null;
            }

            /// <summary>
            /// The selector stands alone: chaining is refused and there is no next selector.
            /// </summary>
            public void ChainSelector(ISurrogateSelector selector) { throw new NotSupportedException(); }

            public ISurrogateSelector GetNextSelector() { return null; }
        }

        /// <summary>
        /// Raised from the timer on the UI thread after m_files has been replaced.
        /// </summary>
        public event EventHandler<EventArgs> dashFilesChanged;
        /// <summary>
        /// Each store operation opens its own data source from this config and disposes it in a
        /// using block.
        /// </summary>
        private DashConfig m_conf;
        private System.Timers.Timer m_timer;
    }
}
