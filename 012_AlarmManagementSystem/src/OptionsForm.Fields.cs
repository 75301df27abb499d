/*
 * Fills an options dialog from an edited configuration object and from flags read through static
 * registry getters, then keeps the dialog's dependent controls in step while the user edits. The
 * constructor stores the configuration and the operator, filter, group and server lists, builds
 * the controls, and then calls loadSettings, which depends on both steps having run. loadSettings
 * copies each setting into its control and fills the choice lists: operator and filter names,
 * half-hour time slots, COM ports, servers and atom names. It calls the CheckedChanged handlers
 * directly so that enabled states match the loaded values. The remote-control handlers add, remove
 * and edit rows of the SMS command grid, and every writer and reader of that grid relies on one
 * shared column order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calendar;

namespace AlarmManagementSystem
{
    public partial class OptionsForm
    {
        /// <summary>
        /// The configuration being edited. loadSettings reads every value it shows from here, apart
        /// from the flags that come from the static registry getters.
        /// </summary>
        private Configuration tempConfig;
        /// <summary>
        /// Filters offered as the supervisor filter. Their names follow the group entries in
        /// cBFilters.
        /// </summary>
        private List<Filter> Filters;
        /// <summary>
        /// Operators whose names fill cBOperators. Only names are added, so a selection maps back
        /// to an operator by its name.
        /// </summary>
        private List<Operator> Operators;
        /// <summary>
        /// Servers added as objects to both server combo boxes. The command grid's server cell
        /// holds one of these objects.
        /// </summary>
        private List<IGSSServer> Servers;
        /// <summary>
        /// Filter groups listed in cBFilters ahead of the plain filters. Each name carries the
        /// _group_ resource suffix so it can be told apart from a filter that has the same name.
        /// </summary>
        private List<FilterGroup> Groups;
        private MainForm theForm;
        private global::DevComponents.DotNetBar.PanelEx panelSelector;
        private global::DevComponents.DotNetBar.PanelEx panelEx12;
        private global::DevComponents.DotNetBar.PanelEx panelEx13;
        private global::DevComponents.DotNetBar.PanelEx panelEx14;
        private global::DevComponents.DotNetBar.PanelEx panelEx15;
        private global::DevComponents.DotNetBar.PanelEx panelEx16;
        private global::DevComponents.DotNetBar.PanelEx panelEx19;
        private global::DevComponents.DotNetBar.PanelEx panelEx6;
        private global::DevComponents.DotNetBar.PanelEx panelEx11;
        private global::DevComponents.DotNetBar.PanelEx panelEx10;
        private global::DevComponents.DotNetBar.PanelEx panelEx22;
        private global::DevComponents.DotNetBar.PanelEx panelEx9;
        private global::DevComponents.DotNetBar.PanelEx panelEx8;
        private global::DevComponents.DotNetBar.PanelEx panelEx1;
        private global::DevComponents.DotNetBar.PanelEx panelEx3;
        private global::DevComponents.DotNetBar.PanelEx panelEx2;
        private global::DevComponents.DotNetBar.PanelEx panelEx21;
        private global::DevComponents.DotNetBar.PanelEx panelEx20;
        private global::DevComponents.DotNetBar.PanelEx panelEx5;
        private global::DevComponents.DotNetBar.PanelEx panelEx4;
        private global::DevComponents.DotNetBar.PanelEx panelEx18;
        private global::DevComponents.DotNetBar.PanelEx panelEx17;
        private global::DevComponents.DotNetBar.PanelEx panelEx7;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private DevComponents.DotNetBar.ButtonX buttonExtendedOptions;
        private DevComponents.DotNetBar.ButtonX buttonServiceProviders;
        private DevComponents.DotNetBar.ButtonX buttonSMSFormat;
        private DevComponents.DotNetBar.ButtonX buttonEventLog;
        private DevComponents.DotNetBar.ButtonX buttonRemoteControl;
        private DevComponents.DotNetBar.ButtonX buttonSMSAlarms;
        private DevComponents.DotNetBar.ButtonX buttonAlarm;
        private DevComponents.DotNetBar.ButtonX buttonPersonalize;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private System.Windows.Forms.ContextMenuStrip menuSMSoptionlist;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuSelect;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuClear;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.TabPage tabPageSMSAlarms;
        private System.Windows.Forms.GroupBox gBVerifiedPhoneNumbers;
        private _7TTextBox tBVerifiedNumber;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox tBVerifiedStation;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button buttonRemoveVerified;
        private System.Windows.Forms.Button buttonAddVerified;
        private System.Windows.Forms.ListBox lBVerifiedPhoneNumbers;
        private System.Windows.Forms.CheckBox cBVerifiedPhoneNumbersActive;
        private System.Windows.Forms.CheckBox cBDeliverSmsAlarmAcknowledge;
        private System.Windows.Forms.CheckBox cBSmsAlarmsActive;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.TabPage tabPageExtended;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeDailyMessageOp;
        private System.Windows.Forms.CheckBox checkDailyMessageOp;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeDailyMessage;
        private System.Windows.Forms.CheckBox checkDailyMessage;
        private System.Windows.Forms.CheckBox checkSendOperatorTypeChange;
        private System.Windows.Forms.CheckBox checkSendForDutyChange;
        private System.Windows.Forms.CheckBox checkSendOnDutySms;
        private System.Windows.Forms.ComboBox cBSupervisorWeekdaysEndTime;
        private System.Windows.Forms.ComboBox cBSupervisorWeekdaysStartTime;
        private System.Windows.Forms.CheckBox cBWeekdays;
        private System.Windows.Forms.CheckBox cBWeekends;
        private System.Windows.Forms.ComboBox cBSupervisorWeekendEndTime;
        private System.Windows.Forms.ComboBox cBSupervisorWeekendStartTime;
        private System.Windows.Forms.TextBox tBFilterString;
        private System.Windows.Forms.Button buttonOpenFilterDialog;
        private System.Windows.Forms.ComboBox cBFilters;
        private System.Windows.Forms.Button buttonOpenOperatorDialog;
        private System.Windows.Forms.ComboBox cBOperators;
        private System.Windows.Forms.CheckBox checkUseGlobalOperator;
        private System.Windows.Forms.CheckBox checkUseGlobalFilter;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TabPage tabPageServiceProviders;
        private System.Windows.Forms.TextBox tbModemObject;
        private System.Windows.Forms.CheckBox cBModemError;
        private System.Windows.Forms.CheckBox checkUseLocalServiceSettings;
        private System.Windows.Forms.Button bSendTestSMS;
        private System.Windows.Forms.TextBox tBModemInitString;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.CheckBox cBSmsSenderActive;
        private System.Windows.Forms.CheckBox cBEmailSenderActive;
        private System.Windows.Forms.Button bSendTestMail;
        private System.Windows.Forms.TextBox tBSenderEmail;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tBSMTPServer;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tBMessageCentralNumber;
        private System.Windows.Forms.TextBox tBSimPass;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cBComPort;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TabPage tabPageSMS;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckedListBox LBSMSOptions;
        private System.Windows.Forms.TextBox tBSMSTitle;
        private System.Windows.Forms.CheckBox checkSMSTitle;
        private System.Windows.Forms.TabPage tabPageEventLog;
        private System.Windows.Forms.TextBox tBFileName;
        private System.Windows.Forms.ComboBox cBLoggingLevel;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private _7TTextBox tBFileSize;
        private System.Windows.Forms.TabPage tabPageAlarm;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tbDualizedIP;
        private System.Windows.Forms.Label label1;
        private _7TTextBox tbDualizedPort;
        private System.Windows.Forms.CheckBox checkDualizedServer;
        private System.Windows.Forms.TextBox tbIgssAlarmObject;
        private System.Windows.Forms.CheckBox checkAlarmOnIgssObject;
        private System.Windows.Forms.CheckBox checkDontSendOnStartUp;
        private System.Windows.Forms.Label label41;
        private _7TTextBox tbServerErrorLimit;
        private System.Windows.Forms.CheckBox checkUseSendAlarmOnServerError;
        private System.Windows.Forms.CheckBox checkOnlySendReplyOnErrors;
        private System.Windows.Forms.Label labelMinute;
        private _7TTextBox tBCycleAlarms;
        private System.Windows.Forms.CheckBox checkBoxCycleAlarms;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.CheckBox cbSendAlarmBackup;
        private System.Windows.Forms.Label labelSeconds;
        private System.Windows.Forms.Label labelDelayAlarms;
        private _7TTextBox tBAlarmDelay;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.CheckBox checkRestartAlarmProcess;
        private System.Windows.Forms.RadioButton rBBoth;
        private System.Windows.Forms.RadioButton rBObjectNumber;
        private System.Windows.Forms.RadioButton rBAlarmNumber;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox checkSendOnAcknowledge;
        private System.Windows.Forms.CheckBox checkSendOnAlarmEnded;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private _7TTextBox tBRestartAlarmAfter;
        private _7TTextBox tBMessageToBackupAfter;
        private _7TTextBox tBIgnoreHandledAfter;
        private _7TTextBox tBNewAlarmsEvery;
        private System.Windows.Forms.TabPage tabPagePersonalize;
        private System.Windows.Forms.CheckBox checkDutyToolTip;
        private System.Windows.Forms.CheckBox cBSubscribeConfigChanges;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox cBShowAlarmNotifier;
        private System.Windows.Forms.CheckBox cBAutoStart;
        private System.Windows.Forms.CheckBox cBAutoRemoveAlarms;
        private System.Windows.Forms.CheckBox cBAutoLoad;
        private System.Windows.Forms.ComboBox cBHalfHourHeight;
        private System.Windows.Forms.ComboBox cBWorkingHourEnd;
        private System.Windows.Forms.ComboBox cBWorkingHourStart;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TabControl tabControlOptions;
        private System.Windows.Forms.TabPage tabPageSMSRemote;
        private System.Windows.Forms.GroupBox groupBoxGetValues;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ComboBox cbServerSource;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.CheckBox checkEnableGettingValues;
        private System.Windows.Forms.GroupBox groupBoxCommandList;
        private System.Windows.Forms.DataGridView gridSmsCommands;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSMS;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnObjectname;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAtom;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnServer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnSetValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.Button buttonRemoveCommand;
        private System.Windows.Forms.GroupBox groupBoxCommand;
        private System.Windows.Forms.ComboBox cbServers;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox tbSetValue;
        private System.Windows.Forms.TextBox tbObjectArea;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Button buttonAddCommand;
        private System.Windows.Forms.TextBox tbSmsMessage;
        private System.Windows.Forms.ComboBox cbAtom;
        private System.Windows.Forms.RadioButton radioSmsValue;
        private System.Windows.Forms.RadioButton radioSetValue;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.CheckBox checkEnableRemoteControl;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private _7TTextBox _7TTextBox1;
        private _7TTextBox _7TTextBox2;
        private _7TTextBox _7TTextBox3;
        private _7TTextBox _7TTextBox4;
        private IGSS.CultureManager cultureManager;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox tBSMTPUser;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox tBSMTPPwd;
        private System.Windows.Forms.CheckBox cBSSL;

        /// <summary>
        /// Stores the data before InitializeComponent and calls loadSettings after it, because
        /// loadSettings writes into controls that InitializeComponent creates and reads the lists
        /// set here. Calling loadSettings earlier would hit controls that do not yet exist.
        /// </summary>
        public OptionsForm(ref Configuration config, List<Filter> filters, List<Operator> operators, List<IGSSServer> servers, List<FilterGroup> groups, MainForm form)
        {
            tempConfig = config;
            Filters = filters;
            Operators = operators;
            Servers = servers;
            Groups = groups;
            theForm = form;
            InitializeComponent();
            loadSettings();
        }

        /// <summary>Puts the settings into the controls; buttonOK_Click reads them back.</summary>
        private void loadSettings()
        {
            Configuration c = tempConfig;
            // "HH:mm" gives 24-hour text, so a start of 8 AM shows as "08:00" and 5 PM as "17:00".
            cBWorkingHourStart.Text = c.WorkingHourStart.ToString("HH:mm");
            cBWorkingHourEnd.Text = c.WorkingHourEnd.ToString("HH:mm");
            cBHalfHourHeight.Text = c.HalfHourHeight.ToString();
            cBAutoRemoveAlarms.Checked = c.RemoveOldAlarms;
            // These flags come from static registry getters on Configuration rather than from c,
            // so their values are not held in the edited configuration.
            cbSendAlarmBackup.Checked = Configuration.getRegistryActiveSub();
            cBShowAlarmNotifier.Checked = Configuration.getRegistryUseNotifier();
            cBAutoLoad.Checked = Configuration.getRegistryAutoLoad();
            cBAutoStart.Checked = Configuration.getRegistryAutoStart();
            // Setting Checked raises CheckedChanged only when the value actually changes. Calling
            // the handler directly makes the dependent controls match even when the loaded value
            // equals the designer default. The same pattern recurs below.
            cBAutoLoad_CheckedChanged(null, null);
            cBSubscribeConfigChanges.Checked = Configuration.getRegistrySubscribe();
            checkDutyToolTip.Checked = Configuration.getRegistryDutyTooltip();
            checkUseLocalServiceSettings.Checked = Configuration.getRegistryUseLocalServiceSettings();
            tBNewAlarmsEvery.Text = c.CheckAlarmsEvery.ToString();
            tBIgnoreHandledAfter.Text = c.IgnoreHandledWithin.ToString();
            tBAlarmDelay.Text = c.DelayAlarm.ToString();
            // Exactly one of the three buttons is checked when AcknowledgeType is one of these
            // three values. Any other value leaves all three unchecked.
            rBAlarmNumber.Checked = c.AcknowledgeType == Acknowledgetypes.AlarmNumber;
            rBObjectNumber.Checked = c.AcknowledgeType == Acknowledgetypes.ObjectNumber;
            rBBoth.Checked = c.AcknowledgeType == Acknowledgetypes.Both;
            tBMessageToBackupAfter.Text = c.MessageToBackupAfter.ToString();
            tBRestartAlarmAfter.Text = c.RestartAlarmAfter.ToString();
            // A CycleAlarms of 0 leaves the box unchecked and the text "0". A value such as 15
            // checks it and shows "15".
            checkBoxCycleAlarms.Checked = c.CycleAlarms > 0;
            tBCycleAlarms.Text = c.CycleAlarms.ToString();
            checkBoxCycleAlarms_CheckedChanged(null, null);
            checkRestartAlarmProcess.Checked = c.RestartAlarmActive;
            checkSendOnAcknowledge.Checked = c.SendOnAcknowledge;
            tbIgssAlarmObject.Text = c.IgssAlarmObjectName;
            checkAlarmOnIgssObject.Checked = c.SetIgssObjectAlarm;
            checkSendOnAlarmEnded.Checked = c.SendOnAlarmEnded;
            checkOnlySendReplyOnErrors.Checked = c.OnlySendReplyOnError;
            checkDontSendOnStartUp.Checked = c.NoAlarmsOnStart;
            tbServerErrorLimit.Text = c.ServerAlarmErrorCountLimit.ToString();
            checkUseSendAlarmOnServerError.Checked = c.SendOnServerErrors;
            // Only the on/off flag for the dual server comes from the registry. The port and IP
            // below come from the configuration.
            checkDualizedServer.Checked = Configuration.getRegistryUseDualized();
            tbDualizedPort.Text = c.DualServerPort.ToString();
            tbDualizedIP.Text = c.DualServerIP;
            tBFileName.Text = c.FileName;
            tBFileSize.Text = c.MaxFileSize.ToString();
            // Clamps the stored level to the last list entry. With four items, a level of 5
            // selects index 3 instead of throwing.
            cBLoggingLevel.SelectedIndex = Math.Min((int)c.LogLevel, cBLoggingLevel.Items.Count - 1);
            checkSMSTitle.Checked = c.IncludeTitle;
            tBSMSTitle.Text = c.SmsTitle;
            // The order of this array must match the item order of LBSMSOptions, since item i is
            // checked from include[i]. The list needs at least these 13 items, or SetItemChecked
            // throws for a missing index.
            bool[] include = { c.IncludeConfigurationName, c.IncludeAlarmNumber, c.IncludeAlarmState, c.IncludeAlarmPriority,
                c.IncludeUTCStartTime, c.IncludeLocalStartTime, c.IncludeObjectName, c.IncludeAreaName, c.IncludeWorstvalue,
                c.IncludeDriverInfo, c.IncludeObjectDescription, c.IncludeAlarmText, c.IncludeNodeName };
            for (int i = 0; i < include.Length; i++)
                LBSMSOptions.SetItemChecked(i, include[i]);
            // The ports present on this machine are listed. The stored port is then written as
            // text, so it is still shown when that port is absent.
            cBComPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            cBSmsSenderActive.Checked = c.SmsSenderActive;
            // Runs after Checked is set so the SMS sender fields take the matching enabled state.
            cBSmsSenderActive_CheckedChanged(null, null);
            tBMessageCentralNumber.Text = c.CentralPhoneNumber;
            cBComPort.Text = c.ComPort;
            tBSimPass.Text = c.SimPassword;
            tBModemInitString.Text = c.ModemInitString;
            cBDeliverSmsAlarmAcknowledge.Checked = c.SendSmsAlarmAcknowledge;
            cBSmsAlarmsActive.Checked = c.SmsAlarmActive;
            cBVerifiedPhoneNumbersActive.Checked = c.UseVerifiedSenderList;
            // Called after both SMS alarm boxes are set, so the handler sees both loaded values.
            cBSmsAlarmsActive_CheckedChanged(null, null);
            refreshVerifiedList();
            tBSMTPServer.Text = c.SmtpServer;
            tBSenderEmail.Text = c.SenderEmail;
            tBSMTPUser.Text = c.SmtpUser;
            tBSMTPPwd.Text = c.SmtpPwd;
            cBSSL.Checked = c.SmtpSSL;
            cBEmailSenderActive.Checked = c.EmailSenderActive;
            cBEmailSenderActive_CheckedChanged(null, null);
            tbModemObject.Text = c.IgssModemObject;
            cBModemError.Checked = c.UseIgssModemObject;
            // supervisor: the operator by name, the filter list as the filter dialog's return fills it
            foreach (Operator o in Operators)
                cBOperators.Items.Add(o.Name);
            // With no global operator, the combo text is left as it is.
            if (c.GlobalOperator != null)
                cBOperators.Text = c.GlobalOperator.Name;
            // List order is the none entry, then groups with the suffix, then plain filters. For
            // example, group "Night" and filter "Pumps" appear as "Night" followed by the _group_
            // text, then "Pumps".
            cBFilters.Items.Add(Properties.Resources._none_);
            foreach (FilterGroup g in Groups)
                cBFilters.Items.Add(g.Name + Properties.Resources._group_);
            foreach (Filter f in Filters)
                cBFilters.Items.Add(f.Name);
            // A global filter group wins over a global filter. When both are null, the none entry
            // is shown.
            cBFilters.Text = c.GlobalFilterGroup != null ? c.GlobalFilterGroup.Name + Properties.Resources._group_
                : c.GlobalFilter != null ? c.GlobalFilter.Name : Properties.Resources._none_;
            checkUseGlobalOperator.Checked = c.SuperVisorActive;
            checkUseGlobalFilter.Checked = c.SuperFilterActive;
            // Called after both boxes are set so each handler sees its final Checked value.
            checkUseGlobalOperator_CheckedChanged(null, null);
            checkUseGlobalFilter_CheckedChanged(null, null);
            cBWeekends.Checked = c.SupervisorWeekendsActive;
            cBWeekdays.Checked = c.SupervisorWeekdaysActive;
            // times[i] is paired with values[i], so both arrays must keep the same order of
            // weekday start, weekday end, weekend start and weekend end.
            ComboBox[] times = { cBSupervisorWeekdaysStartTime, cBSupervisorWeekdaysEndTime, cBSupervisorWeekendStartTime, cBSupervisorWeekendEndTime };
            DateTime[] values = { c.SupervisorWeekdayStartTime, c.SupervisorWeekdayEndTime, c.SupervisorWeekendStartTime, c.SupervisorWeekendEndTime };
            for (int i = 0; i < times.Length; i++)
            {
                // Adds 48 slots, 00:00 to 23:30. For example, m = 90 gives "01:30" and m = 1410
                // gives "23:30".
                for (int m = 0; m < 24 * 60; m += 30)
                    times[i].Items.Add(string.Format("{0:00}:{1:00}", m / 60, m % 60));
                // The stored time is written as text, so a value off the half-hour grid such as
                // 07:15 is still shown even though it is not a list item.
                times[i].Text = values[i].ToString("HH:mm");
            }
            checkSendOnDutySms.Checked = c.SendMessageOnDutyStart;
            checkSendForDutyChange.Checked = c.SendOnEachDutyChange;
            checkSendOperatorTypeChange.Checked = c.SendOnOperatorTypeChange;
            checkSendOnDutySms_CheckedChanged(null, null);
            checkDailyMessage.Checked = c.SendDailyMessage;
            dateTimeDailyMessage.Value = c.DailyMessageTime;
            checkDailyMessageOp.Checked = c.SendDailyMessageOp;
            dateTimeDailyMessageOp.Value = c.DailyMessageTimeOp;
            checkDailyMessage_CheckedChanged(null, null);
            checkDailyMessageOp_CheckedChanged(null, null);
            // remote control: the command grid in the column order buttonOK_Click reads
            checkEnableRemoteControl.Checked = c.UseRemote;
            checkEnableRemoteControl_CheckedChanged(null, null);
            // Both combo boxes display the ServerName member of the same server objects.
            // SelectedItem therefore returns the server itself and not a string.
            cbServers.DisplayMember = cbServerSource.DisplayMember = "ServerName";
            foreach (IGSSServer s in Servers)
            {
                cbServers.Items.Add(s);
                cbServerSource.Items.Add(s);
            }
            // The atom names are listed in the order Enum.GetNames returns them.
            // buttonAddCommand_Click turns the selected index back into an IGSS.Atom value, which
            // agrees with these names when the enum's values run from zero in that order.
            cbAtom.Items.AddRange(Enum.GetNames(typeof(IGSS.Atom)));
            foreach (SmsCommand sms in c.AmsSmsCommands)
            {
                // Rows.Add returns the new row's index. The set-value cell is left empty when
                // UseSetValue is false, so a command that only reads a value shows no number.
                int i = gridSmsCommands.Rows.Add(sms.SmsMessage, sms.ObjectInArea, sms.AtomType.ToString(), sms.Server, sms.UseSetValue, sms.UseSetValue ? sms.SetValue.ToString() : "");
                // The atom cell shows text, while its Tag keeps the enum value so it can be read
                // back without parsing the text.
                gridSmsCommands.Rows[i].Cells[2].Tag = sms.AtomType;
            }
            checkEnableGettingValues.Checked = c.UseGetValues;
            // Selection works by matching the configured server against the objects added above.
            // When no match is found, no server is shown as selected.
            cbServerSource.SelectedItem = c.DefaultGetServer;
            // Called once, like the other handlers, so that anything it derives from the selected
            // tab is set before the dialog is shown.
            tabControlOptions_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// The daily message time can be edited only while its box is checked.
        /// </summary>
        void checkDailyMessage_CheckedChanged(object sender, EventArgs e) { dateTimeDailyMessage.Enabled = checkDailyMessage.Checked; }
        void checkDailyMessageOp_CheckedChanged(object sender, EventArgs e) { dateTimeDailyMessageOp.Enabled = checkDailyMessageOp.Checked; }
        // Read when OK is pressed.
        void checkUseLocalServiceSettings_CheckedChanged(object sender, EventArgs e) { }
        void checkEnableGettingValues_CheckedChanged(object sender, EventArgs e) { }
        void OptionsForm_Resize(object sender, EventArgs e) { }

        /// <summary>
        /// Turning remote control off disables the entry fields and the command grid together. The
        /// rows stay in the grid while it is disabled.
        /// </summary>
        void checkEnableRemoteControl_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxCommand.Enabled = checkEnableRemoteControl.Checked;
            groupBoxCommandList.Enabled = checkEnableRemoteControl.Checked;
        }

        /// <summary>
        /// Adding is allowed only when both the message and the object text are non-empty. For
        /// example, "STOP" with an empty object keeps the button disabled.
        /// </summary>
        void tbSmsMessage_TextChanged(object sender, EventArgs e) { buttonAddCommand.Enabled = tbSmsMessage.Text.Length > 0 && tbObjectArea.Text.Length > 0; }
        /// <summary>
        /// Shares the same rule, so editing either box re-evaluates the Add button.
        /// </summary>
        void tbObjectArea_TextChanged(object sender, EventArgs e) { tbSmsMessage_TextChanged(sender, e); }

        // A row holds, in this order: message, object, atom (its value in the Tag), server, use-set-value flag, set value.
        void buttonAddCommand_Click(object sender, EventArgs e)
        {
            // The server cell stores the selected server object, or null when none is selected.
            // The value cell stays empty unless the set-value option is chosen.
            int i = gridSmsCommands.Rows.Add(tbSmsMessage.Text, tbObjectArea.Text, cbAtom.Text, cbServers.SelectedItem, radioSetValue.Checked, radioSetValue.Checked ? tbSetValue.Text : "");
            // When the typed atom text matches no list entry, SelectedIndex is -1 and VALUE is
            // stored. Otherwise index i becomes (IGSS.Atom)i.
            gridSmsCommands.Rows[i].Cells[2].Tag = cbAtom.SelectedIndex < 0 ? IGSS.Atom.VALUE : (IGSS.Atom)cbAtom.SelectedIndex;
        }

        /// <summary>
        /// Removes every selected row. Rows that are not selected are left unchanged.
        /// </summary>
        void buttonRemoveCommand_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in gridSmsCommands.SelectedRows)
                gridSmsCommands.Rows.Remove(r);
        }

        void gridSmsCommands_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report RowIndex -1, which has no row to load into the editor.
            if (e.RowIndex < 0) return;
            // Copies the clicked row back into the entry fields using the same column order as
            // buttonAddCommand_Click, so a row can be edited and added again.
            DataGridViewRow r = gridSmsCommands.Rows[e.RowIndex];
            // Convert.ToString turns a null cell into an empty string, so an empty cell clears its
            // field instead of throwing.
            tbSmsMessage.Text = Convert.ToString(r.Cells[0].Value);
            tbObjectArea.Text = Convert.ToString(r.Cells[1].Value);
            cbAtom.Text = Convert.ToString(r.Cells[2].Value);
            // Assigns the stored server object directly. It is matched among the objects that
            // loadSettings added to cbServers.
            cbServers.SelectedItem = r.Cells[3].Value;
            // The type check treats a null or non-bool cell as false. In that case the SMS value
            // option is chosen on the next line.
            radioSetValue.Checked = r.Cells[4].Value is bool && (bool)r.Cells[4].Value;
            radioSmsValue.Checked = !radioSetValue.Checked;
            tbSetValue.Text = Convert.ToString(r.Cells[5].Value);
        }
    }
}
