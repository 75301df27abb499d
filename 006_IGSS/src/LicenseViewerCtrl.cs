/*
 * Shows a text file, normally OPTIONS.TXT, read-only in a text box and can keep it current.
 * initializeControl stores the path and loads the file, and it has to run before enableAutoUpdate,
 * which builds a FileSystemWatcher from that path. Watcher events arrive off the UI thread and are
 * passed to fileChanged through Invoke. That method re-reads the file and redraws only when the
 * lines differ from the cached optionsText. Pressing F5 forces a reload, and disposing the control
 * stops the watcher.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace IGSS
{
    public partial class LicenseViewerCtrl : UserControl
    {
        public LicenseViewerCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stops the watcher before disposing components, so no change event can reach a disposed
        /// text box.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            terminateControl();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        

        private string optionsFile;
        private List<string> optionsText;
        /// <summary>
        /// Null while auto-update is off, which lets enableAutoUpdate and disableAutoUpdate each
        /// run any number of times.
        /// </summary>
        private FileSystemWatcher optionsWatcher;




        public void initializeControl(string fileToWatch)
        {
            optionsFile = fileToWatch;
            updateNow();
        }

        public void terminateControl()
        {
            disableAutoUpdate();
        }

        public void enableAutoUpdate()
        {
            if (null == optionsWatcher)
            {
                // The watcher is limited to the one file name, so other files in the same
                // directory raise no events.
                optionsWatcher = new FileSystemWatcher(Path.GetDirectoryName(optionsFile), Path.GetFileName(optionsFile));

                optionsWatcher.NotifyFilter =   NotifyFilters.Attributes
                                            |   NotifyFilters.LastWrite
                                            |   NotifyFilters.Size
                                            |   NotifyFilters.CreationTime;

                optionsWatcher.Changed += new FileSystemEventHandler(optionsWatcher_Changed);
                optionsWatcher.Created += new FileSystemEventHandler(optionsWatcher_Created);

                optionsWatcher.EnableRaisingEvents = true;
            }
        }

        public void disableAutoUpdate()
        {
            if (null != optionsWatcher)
            {
                // A new delegate for the same instance method compares equal, so these lines
                // detach the handlers added earlier.
                optionsWatcher.Changed -= new FileSystemEventHandler(optionsWatcher_Changed);
                optionsWatcher.Created -= new FileSystemEventHandler(optionsWatcher_Created);

                optionsWatcher.Dispose();
                optionsWatcher = null;
            }
        }

        public void updateNow()
        {
            optionsText = readFile();
            showFile(optionsText);
        }


        private void optionsWatcher_Created(object sender, FileSystemEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the watcher thread until the UI thread has run fileChanged.
                this.Invoke(new invokeFileChanged(fileChanged), new object[] { e });
            }
            else
            {
                fileChanged(e);
            }
        }

        private void optionsWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new invokeFileChanged(fileChanged), new object[] { e });
            }
            else
            {
                fileChanged(e);
            }
        }

        private delegate void invokeFileChanged(FileSystemEventArgs e);


        /// <summary>
        /// Read errors are swallowed and the current text stays on screen. A file that is still
        /// being written can raise several events, and each one simply re-reads the file.
        /// </summary>
        private void fileChanged(FileSystemEventArgs e)
        {
            try
            {
                List<string> newOptionsText = readFile();
                if (false == StringUtils.StringListsEqual(newOptionsText, optionsText))
                {
                    optionsText = newOptionsText;
                    showFile(optionsText);
                }
            }
            catch
            {
            }
        }







        /// <summary>
        /// Returns null when the file cannot be read. Anything from the first line that starts with
        /// "*end." onward is replaced by the bare marker. For example, "a", "*end.x", "b" becomes
        /// "a", "*end.".
        /// </summary>
        public List<string> readFile()
        {
            List<string> stringList = null;

            try
            {
                string[] tmpStringList = File.ReadAllLines(optionsFile, System.Text.Encoding.ASCII);
                stringList = new List<string>(tmpStringList);


                // Remove anything after '*end.' marker.
                for (int i = 0; i < stringList.Count; i++)
                {
                    if (true == stringList[i].StartsWith("*end."))
                    {
                        stringList.RemoveRange(i, stringList.Count - i);
                        stringList.Add("*end.");
                        break;
                    }
                }
            }
            catch
            {
            }


            return stringList;
        }

        public void showFile(List<string> listLines)
        {
            // Null (unreadable) and empty files both show the formatted error message with the
            // file path in place of the contents.
            if ((null == listLines) || (0 == listLines.Count))
            {
                string tmp = Properties.Resources.IDS_LICENSE_UNABLE_TO_READ_OPTIONS_TXT;
                textBox.Text = String.Format(tmp, optionsFile);
            }
            else
            {
                textBox.Lines = listLines.ToArray();
            }

            // Moves the caret to the start so no text appears selected after a reload.
            textBox.Select(0, 0);
        }


        private void textBox_Leave(object sender, EventArgs e)
        {
            // avoid having text-selections when textbox loses focus (nothing is selected, but it looks "strange").
            try
            {
                textBox.Select(0, 0);
            }
            catch
            {
            }
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain F5 triggers a reload; F5 held with Shift, Ctrl or Alt passes through.
            if ((e.KeyCode == Keys.F5) && (e.Modifiers == Keys.None))
            {
                updateNow();
                e.Handled = true;
            }
        }
    }
}
