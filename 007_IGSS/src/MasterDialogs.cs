/*
 * Holds the master's dialogs, built in code on one OK/Cancel base that sets the title, fixed size,
 * prompt and buttons; each derived form adds its input control between the prompt and the buttons.
 * The server, station and licence queries are each shown through a static method that builds the
 * form, shows it modally over the owner, reads the answer from its control and disposes it. The
 * options form instead loads the stored startup settings when built and saves them itself when
 * closed with OK.
 */
namespace IGSS
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using IGSS.Properties;

    /// <summary>A small code-built OK/Cancel dialog that the master's queries share.</summary>
    public class MasterQueryForm : Form
    {
        protected readonly Label promptLabel = new Label();
        protected readonly Button okButton = new Button();
        protected readonly Button cancelButton = new Button();

        public MasterQueryForm(string prompt)
        {
            Text = Resources.IDS_MASTER_TITLE;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            // The chained assignment turns all three off, leaving a plain dialog with no taskbar
            // entry.
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 150);
            // The prompt takes the band from 12 to 56; derived forms place their control from
            // about 60, above the buttons at 114 in the 150-high client area.
            promptLabel.SetBounds(12, 12, 356, 44);
            promptLabel.Text = prompt;
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(212, 114, 75, 24);
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(293, 114, 75, 24);
            // Enter and Escape press these buttons, and their DialogResult values close the modal
            // dialog.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { promptLabel, okButton, cancelButton });
        }
    }

    /// <summary>Asks for the address of the server to connect to.</summary>
    public class ConnectToServerForm : MasterQueryForm
    {
        private readonly TextBox addressBox = new TextBox();

        public ConnectToServerForm(string address) : base("Address of the server (name or IP address):")
        {
            addressBox.SetBounds(12, 64, 356, 22);
            addressBox.Text = address;
            // OK is enabled only while the address has non-blank text.
            addressBox.TextChanged += delegate { okButton.Enabled = addressBox.Text.Trim().Length > 0; };
            // The text was set before the handler was attached, so the initial state is set here.
            okButton.Enabled = addressBox.Text.Trim().Length > 0;
            Controls.Add(addressBox);
        }

        /// <summary>False when the user cancels; else address holds what was typed.</summary>
        public static bool showConnectToServerForm(IWin32Window owner, ref string address)
        {
            using (ConnectToServerForm form = new ConnectToServerForm(address))
            {
                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return false;
                }
                // Only reached on OK; leading and trailing blanks are dropped, and the caller's
                // address is left as it was on cancel.
                address = form.addressBox.Text.Trim();
                return true;
            }
        }
    }

    /// <summary>Asks which of the project's stations this computer is.</summary>
    public class QueryThisStationForm : MasterQueryForm
    {
        private readonly ListBox stationBox = new ListBox();

        public QueryThisStationForm(AccCtrl.StationDataList stationList, string thisStation) : base("Select the station that this computer is in the project:")
        {
            stationBox.SetBounds(12, 60, 356, 48);
            foreach (AccCtrl.STATIONDATA station in stationList)
            {
                stationBox.Items.Add(station.Name);
            }
            // A null or unlisted station selects the first entry, since IndexOf gives -1 and
            // Math.Max turns it into 0.
            stationBox.SelectedIndex = thisStation == null ? 0 : Math.Max(0, stationBox.Items.IndexOf(thisStation));
            // Setting DialogResult on a modal form closes it, so a double-click works like OK.
            stationBox.DoubleClick += delegate { DialogResult = DialogResult.OK; };
            Controls.Add(stationBox);
        }

        /// <summary>The station picked, or null when the user cancels.</summary>
        public static string showStationQueryForm(IWin32Window owner, AccCtrl.StationDataList stationList, string thisStation)
        {
            using (QueryThisStationForm form = new QueryThisStationForm(stationList, thisStation))
            {
                // OK with nothing selected is treated the same as cancel.
                if (form.ShowDialog(owner) != DialogResult.OK || form.stationBox.SelectedItem == null)
                {
                    return null;
                }
                return (string)form.stationBox.SelectedItem;
            }
        }
    }

    /// <summary>Asks whether the licence file found beside a project is to be installed.</summary>
    public class QueryInstallLicenseForm : MasterQueryForm
    {
        /// <summary>
        /// The path fills the placeholder in the resource prompt.
        /// </summary>
        public QueryInstallLicenseForm(string optionsPath) : base(string.Format(Resources.IDS_QUERY_INSTALL_PROJECT_LICENSE, optionsPath))
        {
        }

        public static bool showInstallLicenseQueryForm(IWin32Window owner, string optionsPath)
        {
            using (QueryInstallLicenseForm form = new QueryInstallLicenseForm(optionsPath))
            {
                return form.ShowDialog(owner) == DialogResult.OK;
            }
        }
    }

    /// <summary>The master's options: the mode a project opens in and the window state at start.</summary>
    public class OptionsForm : MasterQueryForm
    {
        private readonly ComboBox modeBox = new ComboBox();
        private readonly ComboBox windowBox = new ComboBox();

        public OptionsForm() : base("Open projects in, and start the master window:")
        {
            modeBox.DropDownStyle = windowBox.DropDownStyle = ComboBoxStyle.DropDownList;
            modeBox.SetBounds(12, 64, 170, 22);
            windowBox.SetBounds(198, 64, 170, 22);
            // The items are the enum names, which is what lets the close handler parse them back
            // with Enum.Parse.
            modeBox.Items.AddRange(Enum.GetNames(typeof(MASTERSTARTUPMODE)));
            windowBox.Items.AddRange(Enum.GetNames(typeof(MASTERSTARTUPWINDOW)));
            // The stored setting's name selects the matching item.
            modeBox.SelectedItem = Master.readStartupMode().ToString();
            windowBox.SelectedItem = Master.readStartupWindow().ToString();
            Controls.Add(modeBox);
            Controls.Add(windowBox);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Settings are written only when the dialog closes with OK; Cancel, Escape or the
            // close box keep the stored values.
            if (DialogResult == DialogResult.OK)
            {
                Master.writeStartupMode((MASTERSTARTUPMODE)Enum.Parse(typeof(MASTERSTARTUPMODE), (string)modeBox.SelectedItem));
                Master.writeStartupWindow((MASTERSTARTUPWINDOW)Enum.Parse(typeof(MASTERSTARTUPWINDOW), (string)windowBox.SelectedItem));
            }
            base.OnFormClosed(e);
        }
    }
}
