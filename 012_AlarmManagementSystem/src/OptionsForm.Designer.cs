namespace AlarmManagementSystem
{
    partial class OptionsForm
    {
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmManagementSystem.OptionsForm));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelSelector = new global::DevComponents.DotNetBar.PanelEx();
            this.buttonExtendedOptions = new DevComponents.DotNetBar.ButtonX();
            this.buttonServiceProviders = new DevComponents.DotNetBar.ButtonX();
            this.buttonSMSFormat = new DevComponents.DotNetBar.ButtonX();
            this.buttonEventLog = new DevComponents.DotNetBar.ButtonX();
            this.buttonRemoteControl = new DevComponents.DotNetBar.ButtonX();
            this.buttonSMSAlarms = new DevComponents.DotNetBar.ButtonX();
            this.buttonAlarm = new DevComponents.DotNetBar.ButtonX();
            this.buttonPersonalize = new DevComponents.DotNetBar.ButtonX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.menuSMSoptionlist = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.button4 = new System.Windows.Forms.Button();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.panelEx12 = new global::DevComponents.DotNetBar.PanelEx();
            this.label16 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelEx13 = new global::DevComponents.DotNetBar.PanelEx();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.label26 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.panelEx14 = new global::DevComponents.DotNetBar.PanelEx();
            this.panelEx15 = new global::DevComponents.DotNetBar.PanelEx();
            this.label31 = new System.Windows.Forms.Label();
            this.panelEx16 = new global::DevComponents.DotNetBar.PanelEx();
            this.panel8 = new System.Windows.Forms.Panel();
            this.tabPageSMSAlarms = new System.Windows.Forms.TabPage();
            this.gBVerifiedPhoneNumbers = new System.Windows.Forms.GroupBox();
            this.tBVerifiedNumber = new _7TTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tBVerifiedStation = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.buttonRemoveVerified = new System.Windows.Forms.Button();
            this.buttonAddVerified = new System.Windows.Forms.Button();
            this.lBVerifiedPhoneNumbers = new System.Windows.Forms.ListBox();
            this.cBVerifiedPhoneNumbersActive = new System.Windows.Forms.CheckBox();
            this.cBDeliverSmsAlarmAcknowledge = new System.Windows.Forms.CheckBox();
            this.cBSmsAlarmsActive = new System.Windows.Forms.CheckBox();
            this.label37 = new System.Windows.Forms.Label();
            this.panelEx19 = new global::DevComponents.DotNetBar.PanelEx();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tabPageExtended = new System.Windows.Forms.TabPage();
            this.dateTimeDailyMessageOp = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.checkDailyMessageOp = new System.Windows.Forms.CheckBox();
            this.dateTimeDailyMessage = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.checkDailyMessage = new System.Windows.Forms.CheckBox();
            this.checkSendOperatorTypeChange = new System.Windows.Forms.CheckBox();
            this.checkSendForDutyChange = new System.Windows.Forms.CheckBox();
            this.checkSendOnDutySms = new System.Windows.Forms.CheckBox();
            this.panelEx6 = new global::DevComponents.DotNetBar.PanelEx();
            this.cBSupervisorWeekdaysEndTime = new System.Windows.Forms.ComboBox();
            this.cBSupervisorWeekdaysStartTime = new System.Windows.Forms.ComboBox();
            this.cBWeekdays = new System.Windows.Forms.CheckBox();
            this.cBWeekends = new System.Windows.Forms.CheckBox();
            this.cBSupervisorWeekendEndTime = new System.Windows.Forms.ComboBox();
            this.cBSupervisorWeekendStartTime = new System.Windows.Forms.ComboBox();
            this.tBFilterString = new System.Windows.Forms.TextBox();
            this.buttonOpenFilterDialog = new System.Windows.Forms.Button();
            this.cBFilters = new System.Windows.Forms.ComboBox();
            this.buttonOpenOperatorDialog = new System.Windows.Forms.Button();
            this.cBOperators = new System.Windows.Forms.ComboBox();
            this.checkUseGlobalOperator = new System.Windows.Forms.CheckBox();
            this.checkUseGlobalFilter = new System.Windows.Forms.CheckBox();
            this.panelEx11 = new global::DevComponents.DotNetBar.PanelEx();
            this.label15 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panelEx10 = new global::DevComponents.DotNetBar.PanelEx();
            this.tabPageServiceProviders = new System.Windows.Forms.TabPage();
            this.panelEx22 = new global::DevComponents.DotNetBar.PanelEx();
            this.tbModemObject = new System.Windows.Forms.TextBox();
            this.cBModemError = new System.Windows.Forms.CheckBox();
            this.checkUseLocalServiceSettings = new System.Windows.Forms.CheckBox();
            this.bSendTestSMS = new System.Windows.Forms.Button();
            this.tBModemInitString = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.cBSmsSenderActive = new System.Windows.Forms.CheckBox();
            this.cBEmailSenderActive = new System.Windows.Forms.CheckBox();
            this.bSendTestMail = new System.Windows.Forms.Button();
            this.tBSenderEmail = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tBSMTPServer = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.tBMessageCentralNumber = new System.Windows.Forms.TextBox();
            this.tBSimPass = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cBComPort = new System.Windows.Forms.ComboBox();
            this.panelEx9 = new global::DevComponents.DotNetBar.PanelEx();
            this.label6 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panelEx8 = new global::DevComponents.DotNetBar.PanelEx();
            this.tabPageSMS = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LBSMSOptions = new System.Windows.Forms.CheckedListBox();
            this.panelEx1 = new global::DevComponents.DotNetBar.PanelEx();
            this.tBSMSTitle = new System.Windows.Forms.TextBox();
            this.checkSMSTitle = new System.Windows.Forms.CheckBox();
            this.tabPageEventLog = new System.Windows.Forms.TabPage();
            this.tBFileName = new System.Windows.Forms.TextBox();
            this.cBLoggingLevel = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.panelEx3 = new global::DevComponents.DotNetBar.PanelEx();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelEx2 = new global::DevComponents.DotNetBar.PanelEx();
            this.tBFileSize = new _7TTextBox();
            this.tabPageAlarm = new System.Windows.Forms.TabPage();
            this.label34 = new System.Windows.Forms.Label();
            this.tbDualizedIP = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbDualizedPort = new _7TTextBox();
            this.checkDualizedServer = new System.Windows.Forms.CheckBox();
            this.panelEx21 = new global::DevComponents.DotNetBar.PanelEx();
            this.tbIgssAlarmObject = new System.Windows.Forms.TextBox();
            this.checkAlarmOnIgssObject = new System.Windows.Forms.CheckBox();
            this.checkDontSendOnStartUp = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.tbServerErrorLimit = new _7TTextBox();
            this.checkUseSendAlarmOnServerError = new System.Windows.Forms.CheckBox();
            this.checkOnlySendReplyOnErrors = new System.Windows.Forms.CheckBox();
            this.labelMinute = new System.Windows.Forms.Label();
            this.tBCycleAlarms = new _7TTextBox();
            this.checkBoxCycleAlarms = new System.Windows.Forms.CheckBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.cbSendAlarmBackup = new System.Windows.Forms.CheckBox();
            this.panelEx20 = new global::DevComponents.DotNetBar.PanelEx();
            this.labelSeconds = new System.Windows.Forms.Label();
            this.labelDelayAlarms = new System.Windows.Forms.Label();
            this.tBAlarmDelay = new _7TTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.checkRestartAlarmProcess = new System.Windows.Forms.CheckBox();
            this.rBBoth = new System.Windows.Forms.RadioButton();
            this.rBObjectNumber = new System.Windows.Forms.RadioButton();
            this.rBAlarmNumber = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.checkSendOnAcknowledge = new System.Windows.Forms.CheckBox();
            this.checkSendOnAlarmEnded = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.panelEx5 = new global::DevComponents.DotNetBar.PanelEx();
            this.label4 = new System.Windows.Forms.Label();
            this.panelEx4 = new global::DevComponents.DotNetBar.PanelEx();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tBRestartAlarmAfter = new _7TTextBox();
            this.tBMessageToBackupAfter = new _7TTextBox();
            this.tBIgnoreHandledAfter = new _7TTextBox();
            this.tBNewAlarmsEvery = new _7TTextBox();
            this.tabPagePersonalize = new System.Windows.Forms.TabPage();
            this.checkDutyToolTip = new System.Windows.Forms.CheckBox();
            this.cBSubscribeConfigChanges = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.cBShowAlarmNotifier = new System.Windows.Forms.CheckBox();
            this.cBAutoStart = new System.Windows.Forms.CheckBox();
            this.cBAutoRemoveAlarms = new System.Windows.Forms.CheckBox();
            this.panelEx18 = new global::DevComponents.DotNetBar.PanelEx();
            this.cBAutoLoad = new System.Windows.Forms.CheckBox();
            this.panelEx17 = new global::DevComponents.DotNetBar.PanelEx();
            this.cBHalfHourHeight = new System.Windows.Forms.ComboBox();
            this.cBWorkingHourEnd = new System.Windows.Forms.ComboBox();
            this.cBWorkingHourStart = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelEx7 = new global::DevComponents.DotNetBar.PanelEx();
            this.tabControlOptions = new System.Windows.Forms.TabControl();
            this.tabPageSMSRemote = new System.Windows.Forms.TabPage();
            this.groupBoxGetValues = new System.Windows.Forms.GroupBox();
            this.label48 = new System.Windows.Forms.Label();
            this.cbServerSource = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.checkEnableGettingValues = new System.Windows.Forms.CheckBox();
            this.groupBoxCommandList = new System.Windows.Forms.GroupBox();
            this.gridSmsCommands = new System.Windows.Forms.DataGridView();
            this.ColumnSMS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnObjectname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAtom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnServer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSetValue = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonRemoveCommand = new System.Windows.Forms.Button();
            this.groupBoxCommand = new System.Windows.Forms.GroupBox();
            this.cbServers = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.tbSetValue = new System.Windows.Forms.TextBox();
            this.tbObjectArea = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.buttonAddCommand = new System.Windows.Forms.Button();
            this.tbSmsMessage = new System.Windows.Forms.TextBox();
            this.cbAtom = new System.Windows.Forms.ComboBox();
            this.radioSmsValue = new System.Windows.Forms.RadioButton();
            this.radioSetValue = new System.Windows.Forms.RadioButton();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.checkEnableRemoteControl = new System.Windows.Forms.CheckBox();
            this.label42 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.panel14 = new System.Windows.Forms.Panel();
            this._7TTextBox1 = new _7TTextBox();
            this._7TTextBox2 = new _7TTextBox();
            this._7TTextBox3 = new _7TTextBox();
            this._7TTextBox4 = new _7TTextBox();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.label49 = new System.Windows.Forms.Label();
            this.tBSMTPUser = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.tBSMTPPwd = new System.Windows.Forms.TextBox();
            this.cBSSL = new System.Windows.Forms.CheckBox();
            this.panelSelector.SuspendLayout();
            this.menuSMSoptionlist.SuspendLayout();
            this.tabPageSMSAlarms.SuspendLayout();
            this.gBVerifiedPhoneNumbers.SuspendLayout();
            this.tabPageExtended.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeDailyMessageOp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeDailyMessage)).BeginInit();
            this.tabPageServiceProviders.SuspendLayout();
            this.tabPageSMS.SuspendLayout();
            this.tabPageEventLog.SuspendLayout();
            this.tabPageAlarm.SuspendLayout();
            this.panel10.SuspendLayout();
            this.tabPagePersonalize.SuspendLayout();
            this.tabControlOptions.SuspendLayout();
            this.tabPageSMSRemote.SuspendLayout();
            this.groupBoxGetValues.SuspendLayout();
            this.groupBoxCommandList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSmsCommands)).BeginInit();
            this.groupBoxCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelSelector
            // 
            resources.ApplyResources(this.panelSelector, "panelSelector");
            this.panelSelector.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelSelector.Controls.Add(this.buttonExtendedOptions);
            this.panelSelector.Controls.Add(this.buttonServiceProviders);
            this.panelSelector.Controls.Add(this.buttonSMSFormat);
            this.panelSelector.Controls.Add(this.buttonEventLog);
            this.panelSelector.Controls.Add(this.buttonRemoteControl);
            this.panelSelector.Controls.Add(this.buttonSMSAlarms);
            this.panelSelector.Controls.Add(this.buttonAlarm);
            this.panelSelector.Controls.Add(this.buttonPersonalize);
            this.panelSelector.Name = "panelSelector";
            this.panelSelector.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelSelector.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelSelector.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelSelector.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelSelector.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.panelSelector.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelSelector.Style.GradientAngle = 90;
            // 
            // buttonExtendedOptions
            // 
            this.buttonExtendedOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonExtendedOptions.AntiAlias = true;
            this.buttonExtendedOptions.BackColor = System.Drawing.Color.White;
            this.buttonExtendedOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonExtendedOptions, "buttonExtendedOptions");
            this.buttonExtendedOptions.Name = "buttonExtendedOptions";
            this.buttonExtendedOptions.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonExtendedOptions.Click += new System.EventHandler(this.buttonExtendedOptions_Click);
            // 
            // buttonServiceProviders
            // 
            this.buttonServiceProviders.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonServiceProviders.AntiAlias = true;
            this.buttonServiceProviders.BackColor = System.Drawing.Color.White;
            this.buttonServiceProviders.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonServiceProviders, "buttonServiceProviders");
            this.buttonServiceProviders.Name = "buttonServiceProviders";
            this.buttonServiceProviders.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonServiceProviders.Click += new System.EventHandler(this.buttonServiceProviders_Click);
            // 
            // buttonSMSFormat
            // 
            this.buttonSMSFormat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSMSFormat.AntiAlias = true;
            this.buttonSMSFormat.BackColor = System.Drawing.Color.White;
            this.buttonSMSFormat.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonSMSFormat, "buttonSMSFormat");
            this.buttonSMSFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSMSFormat.Name = "buttonSMSFormat";
            this.buttonSMSFormat.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonSMSFormat.Click += new System.EventHandler(this.buttonSMSFormat_Click);
            // 
            // buttonEventLog
            // 
            this.buttonEventLog.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonEventLog.AntiAlias = true;
            this.buttonEventLog.BackColor = System.Drawing.Color.White;
            this.buttonEventLog.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonEventLog, "buttonEventLog");
            this.buttonEventLog.Name = "buttonEventLog";
            this.buttonEventLog.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonEventLog.Click += new System.EventHandler(this.buttonEventLog_Click);
            // 
            // buttonRemoteControl
            // 
            this.buttonRemoteControl.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRemoteControl.AntiAlias = true;
            this.buttonRemoteControl.BackColor = System.Drawing.Color.White;
            this.buttonRemoteControl.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonRemoteControl, "buttonRemoteControl");
            this.buttonRemoteControl.Name = "buttonRemoteControl";
            this.buttonRemoteControl.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonRemoteControl.Click += new System.EventHandler(this.buttonRemoteControl_Click);
            // 
            // buttonSMSAlarms
            // 
            this.buttonSMSAlarms.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSMSAlarms.AntiAlias = true;
            this.buttonSMSAlarms.BackColor = System.Drawing.Color.White;
            this.buttonSMSAlarms.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonSMSAlarms, "buttonSMSAlarms");
            this.buttonSMSAlarms.Name = "buttonSMSAlarms";
            this.buttonSMSAlarms.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonSMSAlarms.Click += new System.EventHandler(this.buttonSMSAlarms_Click);
            // 
            // buttonAlarm
            // 
            this.buttonAlarm.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonAlarm.AntiAlias = true;
            this.buttonAlarm.BackColor = System.Drawing.Color.White;
            this.buttonAlarm.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonAlarm, "buttonAlarm");
            this.buttonAlarm.Name = "buttonAlarm";
            this.buttonAlarm.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonAlarm.Click += new System.EventHandler(this.buttonAlarm_Click);
            // 
            // buttonPersonalize
            // 
            this.buttonPersonalize.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonPersonalize.AntiAlias = true;
            this.buttonPersonalize.BackColor = System.Drawing.Color.White;
            this.buttonPersonalize.Checked = true;
            this.buttonPersonalize.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.buttonPersonalize, "buttonPersonalize");
            this.buttonPersonalize.Name = "buttonPersonalize";
            this.buttonPersonalize.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonPersonalize.Click += new System.EventHandler(this.buttonPersonalize_Click);
            // 
            // tabItem1
            // 
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // menuSMSoptionlist
            // 
            this.menuSMSoptionlist.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuSelect,
            this.toolStripMenuClear});
            this.menuSMSoptionlist.Name = "menuSMSoptionlist";
            resources.ApplyResources(this.menuSMSoptionlist, "menuSMSoptionlist");
            // 
            // toolStripMenuSelect
            // 
            this.toolStripMenuSelect.Name = "toolStripMenuSelect";
            resources.ApplyResources(this.toolStripMenuSelect, "toolStripMenuSelect");
            this.toolStripMenuSelect.Click += new System.EventHandler(this.toolStripMenuSelect_Click);
            // 
            // toolStripMenuClear
            // 
            this.toolStripMenuClear.Name = "toolStripMenuClear";
            resources.ApplyResources(this.toolStripMenuClear, "toolStripMenuClear");
            this.toolStripMenuClear.Click += new System.EventHandler(this.toolStripMenuClear_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            resources.ApplyResources(this.checkBox7, "checkBox7");
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // panelEx12
            // 
            this.panelEx12.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx12, "panelEx12");
            this.panelEx12.Name = "panelEx12";
            this.panelEx12.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx12.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx12.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx12.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx12.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx12.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx12.Style.GradientAngle = 90;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label16.Name = "label16";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Transparent;
            this.panel7.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.supervisor32;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // panelEx13
            // 
            this.panelEx13.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx13, "panelEx13");
            this.panelEx13.Name = "panelEx13";
            this.panelEx13.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx13.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx13.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx13.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx13.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx13.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx13.Style.GradientAngle = 90;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            resources.ApplyResources(this.radioButton3, "radioButton3");
            this.radioButton3.Checked = true;
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabStop = true;
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // panelEx14
            // 
            this.panelEx14.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx14, "panelEx14");
            this.panelEx14.Name = "panelEx14";
            this.panelEx14.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx14.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx14.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx14.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx14.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx14.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx14.Style.GradientAngle = 90;
            // 
            // panelEx15
            // 
            this.panelEx15.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx15, "panelEx15");
            this.panelEx15.Name = "panelEx15";
            this.panelEx15.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx15.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx15.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx15.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx15.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx15.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx15.Style.GradientAngle = 90;
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label31.Name = "label31";
            // 
            // panelEx16
            // 
            this.panelEx16.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx16, "panelEx16");
            this.panelEx16.Name = "panelEx16";
            this.panelEx16.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx16.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx16.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx16.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx16.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx16.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx16.Style.GradientAngle = 90;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
            this.panel8.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.alarmviasta32;
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // tabPageSMSAlarms
            // 
            resources.ApplyResources(this.tabPageSMSAlarms, "tabPageSMSAlarms");
            this.tabPageSMSAlarms.BackColor = System.Drawing.Color.White;
            this.tabPageSMSAlarms.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.optionsOfficeBack;
            this.tabPageSMSAlarms.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSMSAlarms.Controls.Add(this.gBVerifiedPhoneNumbers);
            this.tabPageSMSAlarms.Controls.Add(this.cBVerifiedPhoneNumbersActive);
            this.tabPageSMSAlarms.Controls.Add(this.cBDeliverSmsAlarmAcknowledge);
            this.tabPageSMSAlarms.Controls.Add(this.cBSmsAlarmsActive);
            this.tabPageSMSAlarms.Controls.Add(this.label37);
            this.tabPageSMSAlarms.Controls.Add(this.panelEx19);
            this.tabPageSMSAlarms.Controls.Add(this.panel9);
            this.tabPageSMSAlarms.Name = "tabPageSMSAlarms";
            this.tabPageSMSAlarms.UseVisualStyleBackColor = true;
            // 
            // gBVerifiedPhoneNumbers
            // 
            this.gBVerifiedPhoneNumbers.Controls.Add(this.tBVerifiedNumber);
            this.gBVerifiedPhoneNumbers.Controls.Add(this.label33);
            this.gBVerifiedPhoneNumbers.Controls.Add(this.tBVerifiedStation);
            this.gBVerifiedPhoneNumbers.Controls.Add(this.label32);
            this.gBVerifiedPhoneNumbers.Controls.Add(this.buttonRemoveVerified);
            this.gBVerifiedPhoneNumbers.Controls.Add(this.buttonAddVerified);
            this.gBVerifiedPhoneNumbers.Controls.Add(this.lBVerifiedPhoneNumbers);
            resources.ApplyResources(this.gBVerifiedPhoneNumbers, "gBVerifiedPhoneNumbers");
            this.gBVerifiedPhoneNumbers.Name = "gBVerifiedPhoneNumbers";
            this.gBVerifiedPhoneNumbers.TabStop = false;
            // 
            // tBVerifiedNumber
            // 
            this.tBVerifiedNumber.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBVerifiedNumber, "tBVerifiedNumber");
            this.tBVerifiedNumber.Name = "tBVerifiedNumber";
            this.tBVerifiedNumber.TextChanged += new System.EventHandler(this.tBVerifiedStation_TextChanged);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // tBVerifiedStation
            // 
            resources.ApplyResources(this.tBVerifiedStation, "tBVerifiedStation");
            this.tBVerifiedStation.Name = "tBVerifiedStation";
            this.tBVerifiedStation.TextChanged += new System.EventHandler(this.tBVerifiedStation_TextChanged);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // buttonRemoveVerified
            // 
            resources.ApplyResources(this.buttonRemoveVerified, "buttonRemoveVerified");
            this.buttonRemoveVerified.Name = "buttonRemoveVerified";
            this.buttonRemoveVerified.UseVisualStyleBackColor = true;
            this.buttonRemoveVerified.Click += new System.EventHandler(this.buttonRemoveVerified_Click);
            // 
            // buttonAddVerified
            // 
            resources.ApplyResources(this.buttonAddVerified, "buttonAddVerified");
            this.buttonAddVerified.Name = "buttonAddVerified";
            this.buttonAddVerified.UseVisualStyleBackColor = true;
            this.buttonAddVerified.Click += new System.EventHandler(this.buttonAddVerified_Click);
            // 
            // lBVerifiedPhoneNumbers
            // 
            this.lBVerifiedPhoneNumbers.FormattingEnabled = true;
            resources.ApplyResources(this.lBVerifiedPhoneNumbers, "lBVerifiedPhoneNumbers");
            this.lBVerifiedPhoneNumbers.Name = "lBVerifiedPhoneNumbers";
            this.lBVerifiedPhoneNumbers.SelectedIndexChanged += new System.EventHandler(this.lBVerifiedPhoneNumbers_SelectedIndexChanged);
            // 
            // cBVerifiedPhoneNumbersActive
            // 
            resources.ApplyResources(this.cBVerifiedPhoneNumbersActive, "cBVerifiedPhoneNumbersActive");
            this.cBVerifiedPhoneNumbersActive.Name = "cBVerifiedPhoneNumbersActive";
            this.cBVerifiedPhoneNumbersActive.UseVisualStyleBackColor = true;
            this.cBVerifiedPhoneNumbersActive.CheckedChanged += new System.EventHandler(this.cBVerifiedPhoneNumbersActive_CheckedChanged);
            // 
            // cBDeliverSmsAlarmAcknowledge
            // 
            resources.ApplyResources(this.cBDeliverSmsAlarmAcknowledge, "cBDeliverSmsAlarmAcknowledge");
            this.cBDeliverSmsAlarmAcknowledge.Name = "cBDeliverSmsAlarmAcknowledge";
            this.cBDeliverSmsAlarmAcknowledge.UseVisualStyleBackColor = true;
            // 
            // cBSmsAlarmsActive
            // 
            resources.ApplyResources(this.cBSmsAlarmsActive, "cBSmsAlarmsActive");
            this.cBSmsAlarmsActive.Name = "cBSmsAlarmsActive";
            this.cBSmsAlarmsActive.UseVisualStyleBackColor = true;
            this.cBSmsAlarmsActive.CheckedChanged += new System.EventHandler(this.cBSmsAlarmsActive_CheckedChanged);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label37.Name = "label37";
            // 
            // panelEx19
            // 
            this.panelEx19.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx19, "panelEx19");
            this.panelEx19.Name = "panelEx19";
            this.panelEx19.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx19.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx19.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx19.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx19.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx19.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx19.Style.GradientAngle = 90;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.alarmviasta32;
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // tabPageExtended
            // 
            resources.ApplyResources(this.tabPageExtended, "tabPageExtended");
            this.tabPageExtended.BackColor = System.Drawing.Color.White;
            this.tabPageExtended.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.optionsOfficeBack;
            this.tabPageExtended.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageExtended.Controls.Add(this.dateTimeDailyMessageOp);
            this.tabPageExtended.Controls.Add(this.checkDailyMessageOp);
            this.tabPageExtended.Controls.Add(this.dateTimeDailyMessage);
            this.tabPageExtended.Controls.Add(this.checkDailyMessage);
            this.tabPageExtended.Controls.Add(this.checkSendOperatorTypeChange);
            this.tabPageExtended.Controls.Add(this.checkSendForDutyChange);
            this.tabPageExtended.Controls.Add(this.checkSendOnDutySms);
            this.tabPageExtended.Controls.Add(this.panelEx6);
            this.tabPageExtended.Controls.Add(this.cBSupervisorWeekdaysEndTime);
            this.tabPageExtended.Controls.Add(this.cBSupervisorWeekdaysStartTime);
            this.tabPageExtended.Controls.Add(this.cBWeekdays);
            this.tabPageExtended.Controls.Add(this.cBWeekends);
            this.tabPageExtended.Controls.Add(this.cBSupervisorWeekendEndTime);
            this.tabPageExtended.Controls.Add(this.cBSupervisorWeekendStartTime);
            this.tabPageExtended.Controls.Add(this.tBFilterString);
            this.tabPageExtended.Controls.Add(this.buttonOpenFilterDialog);
            this.tabPageExtended.Controls.Add(this.cBFilters);
            this.tabPageExtended.Controls.Add(this.buttonOpenOperatorDialog);
            this.tabPageExtended.Controls.Add(this.cBOperators);
            this.tabPageExtended.Controls.Add(this.checkUseGlobalOperator);
            this.tabPageExtended.Controls.Add(this.checkUseGlobalFilter);
            this.tabPageExtended.Controls.Add(this.panelEx11);
            this.tabPageExtended.Controls.Add(this.label15);
            this.tabPageExtended.Controls.Add(this.panel6);
            this.tabPageExtended.Controls.Add(this.panelEx10);
            this.tabPageExtended.Name = "tabPageExtended";
            this.tabPageExtended.UseVisualStyleBackColor = true;
            // 
            // dateTimeDailyMessageOp
            // 
            this.dateTimeDailyMessageOp.AllowEmptyState = false;
            this.dateTimeDailyMessageOp.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeDailyMessageOp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeDailyMessageOp.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            resources.ApplyResources(this.dateTimeDailyMessageOp, "dateTimeDailyMessageOp");
            this.dateTimeDailyMessageOp.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeDailyMessageOp.MonthCalendar.AnnuallyMarkedDates")));
            this.dateTimeDailyMessageOp.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeDailyMessageOp.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeDailyMessageOp.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeDailyMessageOp.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeDailyMessageOp.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeDailyMessageOp.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeDailyMessageOp.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeDailyMessageOp.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeDailyMessageOp.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeDailyMessageOp.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeDailyMessageOp.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeDailyMessageOp.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeDailyMessageOp.MonthCalendar.DisplayMonth = new System.DateTime(2011, 3, 1, 0, 0, 0, 0);
            this.dateTimeDailyMessageOp.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeDailyMessageOp.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeDailyMessageOp.MonthCalendar.MarkedDates")));
            this.dateTimeDailyMessageOp.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeDailyMessageOp.MonthCalendar.MonthlyMarkedDates")));
            this.dateTimeDailyMessageOp.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeDailyMessageOp.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeDailyMessageOp.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeDailyMessageOp.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeDailyMessageOp.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeDailyMessageOp.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeDailyMessageOp.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeDailyMessageOp.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeDailyMessageOp.Name = "dateTimeDailyMessageOp";
            this.dateTimeDailyMessageOp.ShowUpDown = true;
            this.dateTimeDailyMessageOp.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeDailyMessageOp.Value = new System.DateTime(2011, 6, 22, 16, 4, 22, 776);
            this.dateTimeDailyMessageOp.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
            // 
            // checkDailyMessageOp
            // 
            resources.ApplyResources(this.checkDailyMessageOp, "checkDailyMessageOp");
            this.checkDailyMessageOp.Name = "checkDailyMessageOp";
            this.checkDailyMessageOp.UseVisualStyleBackColor = true;
            this.checkDailyMessageOp.CheckedChanged += new System.EventHandler(this.checkDailyMessageOp_CheckedChanged);
            // 
            // dateTimeDailyMessage
            // 
            this.dateTimeDailyMessage.AllowEmptyState = false;
            this.dateTimeDailyMessage.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeDailyMessage.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeDailyMessage.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            resources.ApplyResources(this.dateTimeDailyMessage, "dateTimeDailyMessage");
            this.dateTimeDailyMessage.MonthCalendar.AnnuallyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeDailyMessage.MonthCalendar.AnnuallyMarkedDates")));
            this.dateTimeDailyMessage.MonthCalendar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.dateTimeDailyMessage.MonthCalendar.BackgroundStyle.Class = "";
            this.dateTimeDailyMessage.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeDailyMessage.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeDailyMessage.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeDailyMessage.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeDailyMessage.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeDailyMessage.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeDailyMessage.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeDailyMessage.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeDailyMessage.MonthCalendar.CommandsBackgroundStyle.Class = "";
            this.dateTimeDailyMessage.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeDailyMessage.MonthCalendar.DisplayMonth = new System.DateTime(2011, 3, 1, 0, 0, 0, 0);
            this.dateTimeDailyMessage.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dateTimeDailyMessage.MonthCalendar.MarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeDailyMessage.MonthCalendar.MarkedDates")));
            this.dateTimeDailyMessage.MonthCalendar.MonthlyMarkedDates = ((System.DateTime[])(resources.GetObject("dateTimeDailyMessage.MonthCalendar.MonthlyMarkedDates")));
            this.dateTimeDailyMessage.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeDailyMessage.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeDailyMessage.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeDailyMessage.MonthCalendar.NavigationBackgroundStyle.Class = "";
            this.dateTimeDailyMessage.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeDailyMessage.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeDailyMessage.MonthCalendar.WeeklyMarkedDays = ((System.DayOfWeek[])(resources.GetObject("dateTimeDailyMessage.MonthCalendar.WeeklyMarkedDays")));
            this.dateTimeDailyMessage.Name = "dateTimeDailyMessage";
            this.dateTimeDailyMessage.ShowUpDown = true;
            this.dateTimeDailyMessage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeDailyMessage.Value = new System.DateTime(2011, 6, 22, 16, 4, 22, 823);
            this.dateTimeDailyMessage.Format = DevComponents.Editors.eDateTimePickerFormat.Time;
            // 
            // checkDailyMessage
            // 
            resources.ApplyResources(this.checkDailyMessage, "checkDailyMessage");
            this.checkDailyMessage.Name = "checkDailyMessage";
            this.checkDailyMessage.UseVisualStyleBackColor = true;
            this.checkDailyMessage.CheckedChanged += new System.EventHandler(this.checkDailyMessage_CheckedChanged);
            // 
            // checkSendOperatorTypeChange
            // 
            resources.ApplyResources(this.checkSendOperatorTypeChange, "checkSendOperatorTypeChange");
            this.checkSendOperatorTypeChange.Name = "checkSendOperatorTypeChange";
            this.checkSendOperatorTypeChange.UseVisualStyleBackColor = true;
            this.checkSendOperatorTypeChange.CheckedChanged += new System.EventHandler(this.checkSendOperatorTypeChange_CheckedChanged);
            // 
            // checkSendForDutyChange
            // 
            resources.ApplyResources(this.checkSendForDutyChange, "checkSendForDutyChange");
            this.checkSendForDutyChange.Name = "checkSendForDutyChange";
            this.checkSendForDutyChange.UseVisualStyleBackColor = true;
            this.checkSendForDutyChange.CheckedChanged += new System.EventHandler(this.checkSendForDutyChange_CheckedChanged);
            // 
            // checkSendOnDutySms
            // 
            resources.ApplyResources(this.checkSendOnDutySms, "checkSendOnDutySms");
            this.checkSendOnDutySms.Name = "checkSendOnDutySms";
            this.checkSendOnDutySms.UseVisualStyleBackColor = true;
            this.checkSendOnDutySms.CheckedChanged += new System.EventHandler(this.checkSendOnDutySms_CheckedChanged);
            // 
            // panelEx6
            // 
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx6, "panelEx6");
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx6.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx6.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx6.Style.GradientAngle = 90;
            // 
            // cBSupervisorWeekdaysEndTime
            // 
            this.cBSupervisorWeekdaysEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBSupervisorWeekdaysEndTime.FormattingEnabled = true;
            resources.ApplyResources(this.cBSupervisorWeekdaysEndTime, "cBSupervisorWeekdaysEndTime");
            this.cBSupervisorWeekdaysEndTime.Name = "cBSupervisorWeekdaysEndTime";
            // 
            // cBSupervisorWeekdaysStartTime
            // 
            this.cBSupervisorWeekdaysStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBSupervisorWeekdaysStartTime.FormattingEnabled = true;
            resources.ApplyResources(this.cBSupervisorWeekdaysStartTime, "cBSupervisorWeekdaysStartTime");
            this.cBSupervisorWeekdaysStartTime.Name = "cBSupervisorWeekdaysStartTime";
            // 
            // cBWeekdays
            // 
            resources.ApplyResources(this.cBWeekdays, "cBWeekdays");
            this.cBWeekdays.Name = "cBWeekdays";
            this.cBWeekdays.UseVisualStyleBackColor = true;
            // 
            // cBWeekends
            // 
            resources.ApplyResources(this.cBWeekends, "cBWeekends");
            this.cBWeekends.Name = "cBWeekends";
            this.cBWeekends.UseVisualStyleBackColor = true;
            // 
            // cBSupervisorWeekendEndTime
            // 
            this.cBSupervisorWeekendEndTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBSupervisorWeekendEndTime.FormattingEnabled = true;
            resources.ApplyResources(this.cBSupervisorWeekendEndTime, "cBSupervisorWeekendEndTime");
            this.cBSupervisorWeekendEndTime.Name = "cBSupervisorWeekendEndTime";
            // 
            // cBSupervisorWeekendStartTime
            // 
            this.cBSupervisorWeekendStartTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBSupervisorWeekendStartTime.FormattingEnabled = true;
            resources.ApplyResources(this.cBSupervisorWeekendStartTime, "cBSupervisorWeekendStartTime");
            this.cBSupervisorWeekendStartTime.Name = "cBSupervisorWeekendStartTime";
            // 
            // tBFilterString
            // 
            this.tBFilterString.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tBFilterString.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.tBFilterString, "tBFilterString");
            this.tBFilterString.Name = "tBFilterString";
            this.tBFilterString.ReadOnly = true;
            // 
            // buttonOpenFilterDialog
            // 
            resources.ApplyResources(this.buttonOpenFilterDialog, "buttonOpenFilterDialog");
            this.buttonOpenFilterDialog.Name = "buttonOpenFilterDialog";
            this.buttonOpenFilterDialog.UseVisualStyleBackColor = true;
            this.buttonOpenFilterDialog.Click += new System.EventHandler(this.buttonOpenFilterDialog_Click);
            // 
            // cBFilters
            // 
            this.cBFilters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBFilters.FormattingEnabled = true;
            resources.ApplyResources(this.cBFilters, "cBFilters");
            this.cBFilters.Name = "cBFilters";
            this.cBFilters.SelectedIndexChanged += new System.EventHandler(this.cBFilters_SelectedIndexChanged);
            // 
            // buttonOpenOperatorDialog
            // 
            resources.ApplyResources(this.buttonOpenOperatorDialog, "buttonOpenOperatorDialog");
            this.buttonOpenOperatorDialog.Name = "buttonOpenOperatorDialog";
            this.buttonOpenOperatorDialog.UseVisualStyleBackColor = true;
            this.buttonOpenOperatorDialog.Click += new System.EventHandler(this.buttonOpenOperatorDialog_Click);
            // 
            // cBOperators
            // 
            this.cBOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBOperators.FormattingEnabled = true;
            resources.ApplyResources(this.cBOperators, "cBOperators");
            this.cBOperators.Name = "cBOperators";
            // 
            // checkUseGlobalOperator
            // 
            resources.ApplyResources(this.checkUseGlobalOperator, "checkUseGlobalOperator");
            this.checkUseGlobalOperator.Name = "checkUseGlobalOperator";
            this.checkUseGlobalOperator.UseVisualStyleBackColor = true;
            this.checkUseGlobalOperator.CheckedChanged += new System.EventHandler(this.checkUseGlobalOperator_CheckedChanged);
            // 
            // checkUseGlobalFilter
            // 
            resources.ApplyResources(this.checkUseGlobalFilter, "checkUseGlobalFilter");
            this.checkUseGlobalFilter.Name = "checkUseGlobalFilter";
            this.checkUseGlobalFilter.UseVisualStyleBackColor = true;
            this.checkUseGlobalFilter.CheckedChanged += new System.EventHandler(this.checkUseGlobalFilter_CheckedChanged);
            // 
            // panelEx11
            // 
            this.panelEx11.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx11, "panelEx11");
            this.panelEx11.Name = "panelEx11";
            this.panelEx11.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx11.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx11.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx11.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx11.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx11.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx11.Style.GradientAngle = 90;
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label15.Name = "label15";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Transparent;
            this.panel6.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.supervisor32;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panelEx10
            // 
            this.panelEx10.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx10, "panelEx10");
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx10.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx10.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx10.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx10.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx10.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx10.Style.GradientAngle = 90;
            // 
            // tabPageServiceProviders
            // 
            resources.ApplyResources(this.tabPageServiceProviders, "tabPageServiceProviders");
            this.tabPageServiceProviders.BackColor = System.Drawing.Color.White;
            this.tabPageServiceProviders.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.optionsOfficeBack;
            this.tabPageServiceProviders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageServiceProviders.Controls.Add(this.cBSSL);
            this.tabPageServiceProviders.Controls.Add(this.label50);
            this.tabPageServiceProviders.Controls.Add(this.tBSMTPPwd);
            this.tabPageServiceProviders.Controls.Add(this.label49);
            this.tabPageServiceProviders.Controls.Add(this.tBSMTPUser);
            this.tabPageServiceProviders.Controls.Add(this.panelEx22);
            this.tabPageServiceProviders.Controls.Add(this.tbModemObject);
            this.tabPageServiceProviders.Controls.Add(this.cBModemError);
            this.tabPageServiceProviders.Controls.Add(this.checkUseLocalServiceSettings);
            this.tabPageServiceProviders.Controls.Add(this.bSendTestSMS);
            this.tabPageServiceProviders.Controls.Add(this.tBModemInitString);
            this.tabPageServiceProviders.Controls.Add(this.label35);
            this.tabPageServiceProviders.Controls.Add(this.cBSmsSenderActive);
            this.tabPageServiceProviders.Controls.Add(this.cBEmailSenderActive);
            this.tabPageServiceProviders.Controls.Add(this.bSendTestMail);
            this.tabPageServiceProviders.Controls.Add(this.tBSenderEmail);
            this.tabPageServiceProviders.Controls.Add(this.label25);
            this.tabPageServiceProviders.Controls.Add(this.label24);
            this.tabPageServiceProviders.Controls.Add(this.tBSMTPServer);
            this.tabPageServiceProviders.Controls.Add(this.label23);
            this.tabPageServiceProviders.Controls.Add(this.label22);
            this.tabPageServiceProviders.Controls.Add(this.tBMessageCentralNumber);
            this.tabPageServiceProviders.Controls.Add(this.tBSimPass);
            this.tabPageServiceProviders.Controls.Add(this.label21);
            this.tabPageServiceProviders.Controls.Add(this.label20);
            this.tabPageServiceProviders.Controls.Add(this.cBComPort);
            this.tabPageServiceProviders.Controls.Add(this.panelEx9);
            this.tabPageServiceProviders.Controls.Add(this.label6);
            this.tabPageServiceProviders.Controls.Add(this.panel5);
            this.tabPageServiceProviders.Controls.Add(this.panelEx8);
            this.tabPageServiceProviders.Name = "tabPageServiceProviders";
            this.tabPageServiceProviders.UseVisualStyleBackColor = true;
            // 
            // panelEx22
            // 
            this.panelEx22.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx22, "panelEx22");
            this.panelEx22.Name = "panelEx22";
            this.panelEx22.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx22.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx22.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx22.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx22.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx22.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx22.Style.GradientAngle = 90;
            // 
            // tbModemObject
            // 
            resources.ApplyResources(this.tbModemObject, "tbModemObject");
            this.tbModemObject.Name = "tbModemObject";
            // 
            // cBModemError
            // 
            resources.ApplyResources(this.cBModemError, "cBModemError");
            this.cBModemError.Name = "cBModemError";
            this.cBModemError.UseVisualStyleBackColor = true;
            // 
            // checkUseLocalServiceSettings
            // 
            resources.ApplyResources(this.checkUseLocalServiceSettings, "checkUseLocalServiceSettings");
            this.checkUseLocalServiceSettings.Name = "checkUseLocalServiceSettings";
            this.checkUseLocalServiceSettings.UseVisualStyleBackColor = true;
            this.checkUseLocalServiceSettings.CheckedChanged += new System.EventHandler(this.checkUseLocalServiceSettings_CheckedChanged);
            // 
            // bSendTestSMS
            // 
            resources.ApplyResources(this.bSendTestSMS, "bSendTestSMS");
            this.bSendTestSMS.Name = "bSendTestSMS";
            this.bSendTestSMS.UseVisualStyleBackColor = true;
            this.bSendTestSMS.Click += new System.EventHandler(this.bSendTestSMS_Click);
            // 
            // tBModemInitString
            // 
            resources.ApplyResources(this.tBModemInitString, "tBModemInitString");
            this.tBModemInitString.Name = "tBModemInitString";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // cBSmsSenderActive
            // 
            resources.ApplyResources(this.cBSmsSenderActive, "cBSmsSenderActive");
            this.cBSmsSenderActive.Name = "cBSmsSenderActive";
            this.cBSmsSenderActive.UseVisualStyleBackColor = true;
            this.cBSmsSenderActive.CheckedChanged += new System.EventHandler(this.cBSmsSenderActive_CheckedChanged);
            // 
            // cBEmailSenderActive
            // 
            resources.ApplyResources(this.cBEmailSenderActive, "cBEmailSenderActive");
            this.cBEmailSenderActive.Name = "cBEmailSenderActive";
            this.cBEmailSenderActive.UseVisualStyleBackColor = true;
            this.cBEmailSenderActive.CheckedChanged += new System.EventHandler(this.cBEmailSenderActive_CheckedChanged);
            // 
            // bSendTestMail
            // 
            resources.ApplyResources(this.bSendTestMail, "bSendTestMail");
            this.bSendTestMail.Name = "bSendTestMail";
            this.bSendTestMail.UseVisualStyleBackColor = true;
            this.bSendTestMail.Click += new System.EventHandler(this.bSendTestMail_Click);
            // 
            // tBSenderEmail
            // 
            resources.ApplyResources(this.tBSenderEmail, "tBSenderEmail");
            this.tBSenderEmail.Name = "tBSenderEmail";
            this.tBSenderEmail.TextChanged += new System.EventHandler(this.tBSenderEmail_TextChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // tBSMTPServer
            // 
            resources.ApplyResources(this.tBSMTPServer, "tBSMTPServer");
            this.tBSMTPServer.Name = "tBSMTPServer";
            this.tBSMTPServer.TextChanged += new System.EventHandler(this.tBSenderEmail_TextChanged);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // tBMessageCentralNumber
            // 
            resources.ApplyResources(this.tBMessageCentralNumber, "tBMessageCentralNumber");
            this.tBMessageCentralNumber.Name = "tBMessageCentralNumber";
            // 
            // tBSimPass
            // 
            resources.ApplyResources(this.tBSimPass, "tBSimPass");
            this.tBSimPass.Name = "tBSimPass";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // cBComPort
            // 
            this.cBComPort.FormattingEnabled = true;
            resources.ApplyResources(this.cBComPort, "cBComPort");
            this.cBComPort.Name = "cBComPort";
            // 
            // panelEx9
            // 
            this.panelEx9.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx9, "panelEx9");
            this.panelEx9.Name = "panelEx9";
            this.panelEx9.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx9.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx9.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx9.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx9.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx9.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx9.Style.GradientAngle = 90;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label6.Name = "label6";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.service32;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panelEx8
            // 
            this.panelEx8.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx8, "panelEx8");
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx8.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx8.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx8.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx8.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx8.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx8.Style.GradientAngle = 90;
            // 
            // tabPageSMS
            // 
            resources.ApplyResources(this.tabPageSMS, "tabPageSMS");
            this.tabPageSMS.BackColor = System.Drawing.Color.White;
            this.tabPageSMS.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.optionsOfficeBack;
            this.tabPageSMS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSMS.Controls.Add(this.label2);
            this.tabPageSMS.Controls.Add(this.panel1);
            this.tabPageSMS.Controls.Add(this.LBSMSOptions);
            this.tabPageSMS.Controls.Add(this.panelEx1);
            this.tabPageSMS.Controls.Add(this.tBSMSTitle);
            this.tabPageSMS.Controls.Add(this.checkSMSTitle);
            this.tabPageSMS.Name = "tabPageSMS";
            this.tabPageSMS.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.cellphone32;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // LBSMSOptions
            // 
            this.LBSMSOptions.CheckOnClick = true;
            this.LBSMSOptions.ContextMenuStrip = this.menuSMSoptionlist;
            this.LBSMSOptions.FormattingEnabled = true;
            this.LBSMSOptions.Items.AddRange(new object[] {
            resources.GetString("LBSMSOptions.Items"),
            resources.GetString("LBSMSOptions.Items1"),
            resources.GetString("LBSMSOptions.Items2"),
            resources.GetString("LBSMSOptions.Items3"),
            resources.GetString("LBSMSOptions.Items4"),
            resources.GetString("LBSMSOptions.Items5"),
            resources.GetString("LBSMSOptions.Items6"),
            resources.GetString("LBSMSOptions.Items7"),
            resources.GetString("LBSMSOptions.Items8"),
            resources.GetString("LBSMSOptions.Items9"),
            resources.GetString("LBSMSOptions.Items10"),
            resources.GetString("LBSMSOptions.Items11"),
            resources.GetString("LBSMSOptions.Items12")});
            resources.ApplyResources(this.LBSMSOptions, "LBSMSOptions");
            this.LBSMSOptions.Name = "LBSMSOptions";
            this.LBSMSOptions.ThreeDCheckBoxes = true;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // tBSMSTitle
            // 
            resources.ApplyResources(this.tBSMSTitle, "tBSMSTitle");
            this.tBSMSTitle.Name = "tBSMSTitle";
            // 
            // checkSMSTitle
            // 
            resources.ApplyResources(this.checkSMSTitle, "checkSMSTitle");
            this.checkSMSTitle.Name = "checkSMSTitle";
            this.checkSMSTitle.UseVisualStyleBackColor = true;
            // 
            // tabPageEventLog
            // 
            resources.ApplyResources(this.tabPageEventLog, "tabPageEventLog");
            this.tabPageEventLog.BackColor = System.Drawing.Color.White;
            this.tabPageEventLog.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.optionsOfficeBack;
            this.tabPageEventLog.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageEventLog.Controls.Add(this.tBFileName);
            this.tabPageEventLog.Controls.Add(this.cBLoggingLevel);
            this.tabPageEventLog.Controls.Add(this.label19);
            this.tabPageEventLog.Controls.Add(this.label18);
            this.tabPageEventLog.Controls.Add(this.label17);
            this.tabPageEventLog.Controls.Add(this.panelEx3);
            this.tabPageEventLog.Controls.Add(this.label3);
            this.tabPageEventLog.Controls.Add(this.panel2);
            this.tabPageEventLog.Controls.Add(this.panelEx2);
            this.tabPageEventLog.Controls.Add(this.tBFileSize);
            this.tabPageEventLog.Name = "tabPageEventLog";
            this.tabPageEventLog.UseVisualStyleBackColor = true;
            // 
            // tBFileName
            // 
            resources.ApplyResources(this.tBFileName, "tBFileName");
            this.tBFileName.Name = "tBFileName";
            // 
            // cBLoggingLevel
            // 
            this.cBLoggingLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBLoggingLevel.FormattingEnabled = true;
            this.cBLoggingLevel.Items.AddRange(new object[] {
            resources.GetString("cBLoggingLevel.Items"),
            resources.GetString("cBLoggingLevel.Items1"),
            resources.GetString("cBLoggingLevel.Items2"),
            resources.GetString("cBLoggingLevel.Items3"),
            resources.GetString("cBLoggingLevel.Items4")});
            resources.ApplyResources(this.cBLoggingLevel, "cBLoggingLevel");
            this.cBLoggingLevel.Name = "cBLoggingLevel";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx3, "panelEx3");
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx3.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx3.Style.GradientAngle = 90;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label3.Name = "label3";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.eventlog32;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx2.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // tBFileSize
            // 
            this.tBFileSize.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBFileSize, "tBFileSize");
            this.tBFileSize.Name = "tBFileSize";
            // 
            // tabPageAlarm
            // 
            resources.ApplyResources(this.tabPageAlarm, "tabPageAlarm");
            this.tabPageAlarm.BackColor = System.Drawing.Color.White;
            this.tabPageAlarm.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.optionsOfficeBack;
            this.tabPageAlarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageAlarm.Controls.Add(this.label34);
            this.tabPageAlarm.Controls.Add(this.tbDualizedIP);
            this.tabPageAlarm.Controls.Add(this.label1);
            this.tabPageAlarm.Controls.Add(this.tbDualizedPort);
            this.tabPageAlarm.Controls.Add(this.checkDualizedServer);
            this.tabPageAlarm.Controls.Add(this.panelEx21);
            this.tabPageAlarm.Controls.Add(this.tbIgssAlarmObject);
            this.tabPageAlarm.Controls.Add(this.checkAlarmOnIgssObject);
            this.tabPageAlarm.Controls.Add(this.checkDontSendOnStartUp);
            this.tabPageAlarm.Controls.Add(this.label41);
            this.tabPageAlarm.Controls.Add(this.tbServerErrorLimit);
            this.tabPageAlarm.Controls.Add(this.checkUseSendAlarmOnServerError);
            this.tabPageAlarm.Controls.Add(this.checkOnlySendReplyOnErrors);
            this.tabPageAlarm.Controls.Add(this.labelMinute);
            this.tabPageAlarm.Controls.Add(this.tBCycleAlarms);
            this.tabPageAlarm.Controls.Add(this.checkBoxCycleAlarms);
            this.tabPageAlarm.Controls.Add(this.panel10);
            this.tabPageAlarm.Controls.Add(this.panelEx20);
            this.tabPageAlarm.Controls.Add(this.labelSeconds);
            this.tabPageAlarm.Controls.Add(this.labelDelayAlarms);
            this.tabPageAlarm.Controls.Add(this.tBAlarmDelay);
            this.tabPageAlarm.Controls.Add(this.label40);
            this.tabPageAlarm.Controls.Add(this.label39);
            this.tabPageAlarm.Controls.Add(this.label38);
            this.tabPageAlarm.Controls.Add(this.label36);
            this.tabPageAlarm.Controls.Add(this.checkRestartAlarmProcess);
            this.tabPageAlarm.Controls.Add(this.rBBoth);
            this.tabPageAlarm.Controls.Add(this.rBObjectNumber);
            this.tabPageAlarm.Controls.Add(this.rBAlarmNumber);
            this.tabPageAlarm.Controls.Add(this.label14);
            this.tabPageAlarm.Controls.Add(this.checkSendOnAcknowledge);
            this.tabPageAlarm.Controls.Add(this.checkSendOnAlarmEnded);
            this.tabPageAlarm.Controls.Add(this.label12);
            this.tabPageAlarm.Controls.Add(this.label11);
            this.tabPageAlarm.Controls.Add(this.label10);
            this.tabPageAlarm.Controls.Add(this.panelEx5);
            this.tabPageAlarm.Controls.Add(this.label4);
            this.tabPageAlarm.Controls.Add(this.panelEx4);
            this.tabPageAlarm.Controls.Add(this.panel3);
            this.tabPageAlarm.Controls.Add(this.tBRestartAlarmAfter);
            this.tabPageAlarm.Controls.Add(this.tBMessageToBackupAfter);
            this.tabPageAlarm.Controls.Add(this.tBIgnoreHandledAfter);
            this.tabPageAlarm.Controls.Add(this.tBNewAlarmsEvery);
            this.tabPageAlarm.Name = "tabPageAlarm";
            this.tabPageAlarm.UseVisualStyleBackColor = true;
            this.tabPageAlarm.Scroll += new System.Windows.Forms.ScrollEventHandler(this.tabPageAlarm_Scroll);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.BackColor = System.Drawing.Color.Transparent;
            this.label34.Name = "label34";
            // 
            // tbDualizedIP
            // 
            resources.ApplyResources(this.tbDualizedIP, "tbDualizedIP");
            this.tbDualizedIP.Name = "tbDualizedIP";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // tbDualizedPort
            // 
            this.tbDualizedPort.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tbDualizedPort, "tbDualizedPort");
            this.tbDualizedPort.Name = "tbDualizedPort";
            // 
            // checkDualizedServer
            // 
            resources.ApplyResources(this.checkDualizedServer, "checkDualizedServer");
            this.checkDualizedServer.Name = "checkDualizedServer";
            this.checkDualizedServer.UseVisualStyleBackColor = true;
            // 
            // panelEx21
            // 
            this.panelEx21.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx21, "panelEx21");
            this.panelEx21.Name = "panelEx21";
            this.panelEx21.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx21.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx21.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx21.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx21.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx21.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx21.Style.GradientAngle = 90;
            // 
            // tbIgssAlarmObject
            // 
            resources.ApplyResources(this.tbIgssAlarmObject, "tbIgssAlarmObject");
            this.tbIgssAlarmObject.Name = "tbIgssAlarmObject";
            // 
            // checkAlarmOnIgssObject
            // 
            resources.ApplyResources(this.checkAlarmOnIgssObject, "checkAlarmOnIgssObject");
            this.checkAlarmOnIgssObject.Name = "checkAlarmOnIgssObject";
            this.checkAlarmOnIgssObject.UseVisualStyleBackColor = true;
            // 
            // checkDontSendOnStartUp
            // 
            resources.ApplyResources(this.checkDontSendOnStartUp, "checkDontSendOnStartUp");
            this.checkDontSendOnStartUp.Name = "checkDontSendOnStartUp";
            this.checkDontSendOnStartUp.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // tbServerErrorLimit
            // 
            this.tbServerErrorLimit.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tbServerErrorLimit, "tbServerErrorLimit");
            this.tbServerErrorLimit.Name = "tbServerErrorLimit";
            // 
            // checkUseSendAlarmOnServerError
            // 
            resources.ApplyResources(this.checkUseSendAlarmOnServerError, "checkUseSendAlarmOnServerError");
            this.checkUseSendAlarmOnServerError.Name = "checkUseSendAlarmOnServerError";
            this.checkUseSendAlarmOnServerError.UseVisualStyleBackColor = true;
            // 
            // checkOnlySendReplyOnErrors
            // 
            resources.ApplyResources(this.checkOnlySendReplyOnErrors, "checkOnlySendReplyOnErrors");
            this.checkOnlySendReplyOnErrors.Name = "checkOnlySendReplyOnErrors";
            this.checkOnlySendReplyOnErrors.UseVisualStyleBackColor = true;
            // 
            // labelMinute
            // 
            resources.ApplyResources(this.labelMinute, "labelMinute");
            this.labelMinute.Name = "labelMinute";
            // 
            // tBCycleAlarms
            // 
            this.tBCycleAlarms.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBCycleAlarms, "tBCycleAlarms");
            this.tBCycleAlarms.Name = "tBCycleAlarms";
            // 
            // checkBoxCycleAlarms
            // 
            resources.ApplyResources(this.checkBoxCycleAlarms, "checkBoxCycleAlarms");
            this.checkBoxCycleAlarms.Name = "checkBoxCycleAlarms";
            this.checkBoxCycleAlarms.UseVisualStyleBackColor = true;
            this.checkBoxCycleAlarms.CheckedChanged += new System.EventHandler(this.checkBoxCycleAlarms_CheckedChanged);
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Controls.Add(this.cbSendAlarmBackup);
            this.panel10.Name = "panel10";
            // 
            // cbSendAlarmBackup
            // 
            resources.ApplyResources(this.cbSendAlarmBackup, "cbSendAlarmBackup");
            this.cbSendAlarmBackup.Name = "cbSendAlarmBackup";
            this.cbSendAlarmBackup.UseVisualStyleBackColor = true;
            // 
            // panelEx20
            // 
            this.panelEx20.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx20, "panelEx20");
            this.panelEx20.Name = "panelEx20";
            this.panelEx20.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx20.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx20.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx20.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx20.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx20.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx20.Style.GradientAngle = 90;
            // 
            // labelSeconds
            // 
            resources.ApplyResources(this.labelSeconds, "labelSeconds");
            this.labelSeconds.BackColor = System.Drawing.Color.Transparent;
            this.labelSeconds.Name = "labelSeconds";
            // 
            // labelDelayAlarms
            // 
            resources.ApplyResources(this.labelDelayAlarms, "labelDelayAlarms");
            this.labelDelayAlarms.BackColor = System.Drawing.Color.Transparent;
            this.labelDelayAlarms.Name = "labelDelayAlarms";
            // 
            // tBAlarmDelay
            // 
            this.tBAlarmDelay.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBAlarmDelay, "tBAlarmDelay");
            this.tBAlarmDelay.Name = "tBAlarmDelay";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.BackColor = System.Drawing.Color.Transparent;
            this.label38.Name = "label38";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.BackColor = System.Drawing.Color.Transparent;
            this.label36.Name = "label36";
            // 
            // checkRestartAlarmProcess
            // 
            resources.ApplyResources(this.checkRestartAlarmProcess, "checkRestartAlarmProcess");
            this.checkRestartAlarmProcess.Name = "checkRestartAlarmProcess";
            this.checkRestartAlarmProcess.UseVisualStyleBackColor = true;
            this.checkRestartAlarmProcess.CheckedChanged += new System.EventHandler(this.checkRestartAlarmProcess_CheckedChanged);
            // 
            // rBBoth
            // 
            resources.ApplyResources(this.rBBoth, "rBBoth");
            this.rBBoth.Name = "rBBoth";
            this.rBBoth.UseVisualStyleBackColor = true;
            // 
            // rBObjectNumber
            // 
            resources.ApplyResources(this.rBObjectNumber, "rBObjectNumber");
            this.rBObjectNumber.Name = "rBObjectNumber";
            this.rBObjectNumber.UseVisualStyleBackColor = true;
            // 
            // rBAlarmNumber
            // 
            resources.ApplyResources(this.rBAlarmNumber, "rBAlarmNumber");
            this.rBAlarmNumber.Checked = true;
            this.rBAlarmNumber.Name = "rBAlarmNumber";
            this.rBAlarmNumber.TabStop = true;
            this.rBAlarmNumber.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // checkSendOnAcknowledge
            // 
            resources.ApplyResources(this.checkSendOnAcknowledge, "checkSendOnAcknowledge");
            this.checkSendOnAcknowledge.Name = "checkSendOnAcknowledge";
            this.checkSendOnAcknowledge.UseVisualStyleBackColor = true;
            // 
            // checkSendOnAlarmEnded
            // 
            resources.ApplyResources(this.checkSendOnAlarmEnded, "checkSendOnAlarmEnded");
            this.checkSendOnAlarmEnded.Name = "checkSendOnAlarmEnded";
            this.checkSendOnAlarmEnded.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Name = "label10";
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx5, "panelEx5");
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx5.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx5.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx5.Style.GradientAngle = 90;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label4.Name = "label4";
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx4, "panelEx4");
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx4.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx4.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx4.Style.GradientAngle = 90;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.alarmviasta32;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tBRestartAlarmAfter
            // 
            this.tBRestartAlarmAfter.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBRestartAlarmAfter, "tBRestartAlarmAfter");
            this.tBRestartAlarmAfter.Name = "tBRestartAlarmAfter";
            this.tBRestartAlarmAfter.TextChanged += new System.EventHandler(this.tBRestartAlarmAfter_TextChanged);
            // 
            // tBMessageToBackupAfter
            // 
            this.tBMessageToBackupAfter.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBMessageToBackupAfter, "tBMessageToBackupAfter");
            this.tBMessageToBackupAfter.Name = "tBMessageToBackupAfter";
            this.tBMessageToBackupAfter.TextChanged += new System.EventHandler(this.tBMessageToBackupAfter_TextChanged);
            // 
            // tBIgnoreHandledAfter
            // 
            this.tBIgnoreHandledAfter.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBIgnoreHandledAfter, "tBIgnoreHandledAfter");
            this.tBIgnoreHandledAfter.Name = "tBIgnoreHandledAfter";
            // 
            // tBNewAlarmsEvery
            // 
            this.tBNewAlarmsEvery.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this.tBNewAlarmsEvery, "tBNewAlarmsEvery");
            this.tBNewAlarmsEvery.Name = "tBNewAlarmsEvery";
            // 
            // tabPagePersonalize
            // 
            resources.ApplyResources(this.tabPagePersonalize, "tabPagePersonalize");
            this.tabPagePersonalize.BackColor = System.Drawing.Color.White;
            this.tabPagePersonalize.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.optionsOfficeBack;
            this.tabPagePersonalize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPagePersonalize.Controls.Add(this.checkDutyToolTip);
            this.tabPagePersonalize.Controls.Add(this.cBSubscribeConfigChanges);
            this.tabPagePersonalize.Controls.Add(this.label13);
            this.tabPagePersonalize.Controls.Add(this.cBShowAlarmNotifier);
            this.tabPagePersonalize.Controls.Add(this.cBAutoStart);
            this.tabPagePersonalize.Controls.Add(this.cBAutoRemoveAlarms);
            this.tabPagePersonalize.Controls.Add(this.panelEx18);
            this.tabPagePersonalize.Controls.Add(this.cBAutoLoad);
            this.tabPagePersonalize.Controls.Add(this.panelEx17);
            this.tabPagePersonalize.Controls.Add(this.cBHalfHourHeight);
            this.tabPagePersonalize.Controls.Add(this.cBWorkingHourEnd);
            this.tabPagePersonalize.Controls.Add(this.cBWorkingHourStart);
            this.tabPagePersonalize.Controls.Add(this.label9);
            this.tabPagePersonalize.Controls.Add(this.label8);
            this.tabPagePersonalize.Controls.Add(this.label7);
            this.tabPagePersonalize.Controls.Add(this.label5);
            this.tabPagePersonalize.Controls.Add(this.panel4);
            this.tabPagePersonalize.Controls.Add(this.panelEx7);
            this.tabPagePersonalize.Name = "tabPagePersonalize";
            this.tabPagePersonalize.UseVisualStyleBackColor = true;
            // 
            // checkDutyToolTip
            // 
            resources.ApplyResources(this.checkDutyToolTip, "checkDutyToolTip");
            this.checkDutyToolTip.Name = "checkDutyToolTip";
            this.checkDutyToolTip.UseVisualStyleBackColor = true;
            // 
            // cBSubscribeConfigChanges
            // 
            resources.ApplyResources(this.cBSubscribeConfigChanges, "cBSubscribeConfigChanges");
            this.cBSubscribeConfigChanges.Name = "cBSubscribeConfigChanges";
            this.cBSubscribeConfigChanges.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // cBShowAlarmNotifier
            // 
            resources.ApplyResources(this.cBShowAlarmNotifier, "cBShowAlarmNotifier");
            this.cBShowAlarmNotifier.Name = "cBShowAlarmNotifier";
            // 
            // cBAutoStart
            // 
            resources.ApplyResources(this.cBAutoStart, "cBAutoStart");
            this.cBAutoStart.Name = "cBAutoStart";
            this.cBAutoStart.UseVisualStyleBackColor = true;
            // 
            // cBAutoRemoveAlarms
            // 
            resources.ApplyResources(this.cBAutoRemoveAlarms, "cBAutoRemoveAlarms");
            this.cBAutoRemoveAlarms.Name = "cBAutoRemoveAlarms";
            this.cBAutoRemoveAlarms.UseVisualStyleBackColor = true;
            // 
            // panelEx18
            // 
            this.panelEx18.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx18, "panelEx18");
            this.panelEx18.Name = "panelEx18";
            this.panelEx18.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx18.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx18.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx18.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx18.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx18.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx18.Style.GradientAngle = 90;
            // 
            // cBAutoLoad
            // 
            resources.ApplyResources(this.cBAutoLoad, "cBAutoLoad");
            this.cBAutoLoad.Checked = true;
            this.cBAutoLoad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cBAutoLoad.Name = "cBAutoLoad";
            this.cBAutoLoad.UseVisualStyleBackColor = true;
            this.cBAutoLoad.CheckedChanged += new System.EventHandler(this.cBAutoLoad_CheckedChanged);
            // 
            // panelEx17
            // 
            this.panelEx17.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx17, "panelEx17");
            this.panelEx17.Name = "panelEx17";
            this.panelEx17.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx17.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx17.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx17.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx17.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx17.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx17.Style.GradientAngle = 90;
            // 
            // cBHalfHourHeight
            // 
            this.cBHalfHourHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBHalfHourHeight.FormattingEnabled = true;
            this.cBHalfHourHeight.Items.AddRange(new object[] {
            resources.GetString("cBHalfHourHeight.Items"),
            resources.GetString("cBHalfHourHeight.Items1"),
            resources.GetString("cBHalfHourHeight.Items2"),
            resources.GetString("cBHalfHourHeight.Items3"),
            resources.GetString("cBHalfHourHeight.Items4"),
            resources.GetString("cBHalfHourHeight.Items5"),
            resources.GetString("cBHalfHourHeight.Items6"),
            resources.GetString("cBHalfHourHeight.Items7"),
            resources.GetString("cBHalfHourHeight.Items8"),
            resources.GetString("cBHalfHourHeight.Items9"),
            resources.GetString("cBHalfHourHeight.Items10")});
            resources.ApplyResources(this.cBHalfHourHeight, "cBHalfHourHeight");
            this.cBHalfHourHeight.Name = "cBHalfHourHeight";
            // 
            // cBWorkingHourEnd
            // 
            this.cBWorkingHourEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBWorkingHourEnd.FormattingEnabled = true;
            this.cBWorkingHourEnd.Items.AddRange(new object[] {
            resources.GetString("cBWorkingHourEnd.Items"),
            resources.GetString("cBWorkingHourEnd.Items1"),
            resources.GetString("cBWorkingHourEnd.Items2"),
            resources.GetString("cBWorkingHourEnd.Items3"),
            resources.GetString("cBWorkingHourEnd.Items4"),
            resources.GetString("cBWorkingHourEnd.Items5"),
            resources.GetString("cBWorkingHourEnd.Items6"),
            resources.GetString("cBWorkingHourEnd.Items7"),
            resources.GetString("cBWorkingHourEnd.Items8"),
            resources.GetString("cBWorkingHourEnd.Items9"),
            resources.GetString("cBWorkingHourEnd.Items10"),
            resources.GetString("cBWorkingHourEnd.Items11"),
            resources.GetString("cBWorkingHourEnd.Items12"),
            resources.GetString("cBWorkingHourEnd.Items13"),
            resources.GetString("cBWorkingHourEnd.Items14"),
            resources.GetString("cBWorkingHourEnd.Items15"),
            resources.GetString("cBWorkingHourEnd.Items16"),
            resources.GetString("cBWorkingHourEnd.Items17"),
            resources.GetString("cBWorkingHourEnd.Items18"),
            resources.GetString("cBWorkingHourEnd.Items19"),
            resources.GetString("cBWorkingHourEnd.Items20"),
            resources.GetString("cBWorkingHourEnd.Items21"),
            resources.GetString("cBWorkingHourEnd.Items22"),
            resources.GetString("cBWorkingHourEnd.Items23"),
            resources.GetString("cBWorkingHourEnd.Items24"),
            resources.GetString("cBWorkingHourEnd.Items25"),
            resources.GetString("cBWorkingHourEnd.Items26"),
            resources.GetString("cBWorkingHourEnd.Items27"),
            resources.GetString("cBWorkingHourEnd.Items28"),
            resources.GetString("cBWorkingHourEnd.Items29"),
            resources.GetString("cBWorkingHourEnd.Items30"),
            resources.GetString("cBWorkingHourEnd.Items31"),
            resources.GetString("cBWorkingHourEnd.Items32"),
            resources.GetString("cBWorkingHourEnd.Items33"),
            resources.GetString("cBWorkingHourEnd.Items34"),
            resources.GetString("cBWorkingHourEnd.Items35"),
            resources.GetString("cBWorkingHourEnd.Items36"),
            resources.GetString("cBWorkingHourEnd.Items37"),
            resources.GetString("cBWorkingHourEnd.Items38"),
            resources.GetString("cBWorkingHourEnd.Items39"),
            resources.GetString("cBWorkingHourEnd.Items40"),
            resources.GetString("cBWorkingHourEnd.Items41"),
            resources.GetString("cBWorkingHourEnd.Items42"),
            resources.GetString("cBWorkingHourEnd.Items43"),
            resources.GetString("cBWorkingHourEnd.Items44"),
            resources.GetString("cBWorkingHourEnd.Items45"),
            resources.GetString("cBWorkingHourEnd.Items46"),
            resources.GetString("cBWorkingHourEnd.Items47"),
            resources.GetString("cBWorkingHourEnd.Items48")});
            resources.ApplyResources(this.cBWorkingHourEnd, "cBWorkingHourEnd");
            this.cBWorkingHourEnd.Name = "cBWorkingHourEnd";
            this.cBWorkingHourEnd.SelectedIndexChanged += new System.EventHandler(this.cBWorkingHourEnd_SelectedIndexChanged);
            // 
            // cBWorkingHourStart
            // 
            this.cBWorkingHourStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBWorkingHourStart.FormattingEnabled = true;
            this.cBWorkingHourStart.Items.AddRange(new object[] {
            resources.GetString("cBWorkingHourStart.Items"),
            resources.GetString("cBWorkingHourStart.Items1"),
            resources.GetString("cBWorkingHourStart.Items2"),
            resources.GetString("cBWorkingHourStart.Items3"),
            resources.GetString("cBWorkingHourStart.Items4"),
            resources.GetString("cBWorkingHourStart.Items5"),
            resources.GetString("cBWorkingHourStart.Items6"),
            resources.GetString("cBWorkingHourStart.Items7"),
            resources.GetString("cBWorkingHourStart.Items8"),
            resources.GetString("cBWorkingHourStart.Items9"),
            resources.GetString("cBWorkingHourStart.Items10"),
            resources.GetString("cBWorkingHourStart.Items11"),
            resources.GetString("cBWorkingHourStart.Items12"),
            resources.GetString("cBWorkingHourStart.Items13"),
            resources.GetString("cBWorkingHourStart.Items14"),
            resources.GetString("cBWorkingHourStart.Items15"),
            resources.GetString("cBWorkingHourStart.Items16"),
            resources.GetString("cBWorkingHourStart.Items17"),
            resources.GetString("cBWorkingHourStart.Items18"),
            resources.GetString("cBWorkingHourStart.Items19"),
            resources.GetString("cBWorkingHourStart.Items20"),
            resources.GetString("cBWorkingHourStart.Items21"),
            resources.GetString("cBWorkingHourStart.Items22"),
            resources.GetString("cBWorkingHourStart.Items23"),
            resources.GetString("cBWorkingHourStart.Items24"),
            resources.GetString("cBWorkingHourStart.Items25"),
            resources.GetString("cBWorkingHourStart.Items26"),
            resources.GetString("cBWorkingHourStart.Items27"),
            resources.GetString("cBWorkingHourStart.Items28"),
            resources.GetString("cBWorkingHourStart.Items29"),
            resources.GetString("cBWorkingHourStart.Items30"),
            resources.GetString("cBWorkingHourStart.Items31"),
            resources.GetString("cBWorkingHourStart.Items32"),
            resources.GetString("cBWorkingHourStart.Items33"),
            resources.GetString("cBWorkingHourStart.Items34"),
            resources.GetString("cBWorkingHourStart.Items35"),
            resources.GetString("cBWorkingHourStart.Items36"),
            resources.GetString("cBWorkingHourStart.Items37"),
            resources.GetString("cBWorkingHourStart.Items38"),
            resources.GetString("cBWorkingHourStart.Items39"),
            resources.GetString("cBWorkingHourStart.Items40"),
            resources.GetString("cBWorkingHourStart.Items41"),
            resources.GetString("cBWorkingHourStart.Items42"),
            resources.GetString("cBWorkingHourStart.Items43"),
            resources.GetString("cBWorkingHourStart.Items44"),
            resources.GetString("cBWorkingHourStart.Items45"),
            resources.GetString("cBWorkingHourStart.Items46"),
            resources.GetString("cBWorkingHourStart.Items47"),
            resources.GetString("cBWorkingHourStart.Items48")});
            resources.ApplyResources(this.cBWorkingHourStart, "cBWorkingHourStart");
            this.cBWorkingHourStart.Name = "cBWorkingHourStart";
            this.cBWorkingHourStart.SelectedIndexChanged += new System.EventHandler(this.cBWorkingHourStart_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label5.Name = "label5";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.vistaUser32;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panelEx7
            // 
            this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelEx7, "panelEx7");
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx7.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx7.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.panelEx7.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx7.Style.ForeColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.panelEx7.Style.GradientAngle = 90;
            // 
            // tabControlOptions
            // 
            this.tabControlOptions.Controls.Add(this.tabPagePersonalize);
            this.tabControlOptions.Controls.Add(this.tabPageAlarm);
            this.tabControlOptions.Controls.Add(this.tabPageSMSAlarms);
            this.tabControlOptions.Controls.Add(this.tabPageSMSRemote);
            this.tabControlOptions.Controls.Add(this.tabPageEventLog);
            this.tabControlOptions.Controls.Add(this.tabPageSMS);
            this.tabControlOptions.Controls.Add(this.tabPageServiceProviders);
            this.tabControlOptions.Controls.Add(this.tabPageExtended);
            resources.ApplyResources(this.tabControlOptions, "tabControlOptions");
            this.tabControlOptions.Name = "tabControlOptions";
            this.tabControlOptions.SelectedIndex = 0;
            this.tabControlOptions.SelectedIndexChanged += new System.EventHandler(this.tabControlOptions_SelectedIndexChanged);
            // 
            // tabPageSMSRemote
            // 
            resources.ApplyResources(this.tabPageSMSRemote, "tabPageSMSRemote");
            this.tabPageSMSRemote.BackColor = System.Drawing.Color.White;
            this.tabPageSMSRemote.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.optionsOfficeBack;
            this.tabPageSMSRemote.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageSMSRemote.Controls.Add(this.groupBoxGetValues);
            this.tabPageSMSRemote.Controls.Add(this.checkEnableGettingValues);
            this.tabPageSMSRemote.Controls.Add(this.groupBoxCommandList);
            this.tabPageSMSRemote.Controls.Add(this.groupBoxCommand);
            this.tabPageSMSRemote.Controls.Add(this.checkEnableRemoteControl);
            this.tabPageSMSRemote.Controls.Add(this.label42);
            this.tabPageSMSRemote.Controls.Add(this.panel11);
            this.tabPageSMSRemote.Name = "tabPageSMSRemote";
            // 
            // groupBoxGetValues
            // 
            this.groupBoxGetValues.Controls.Add(this.label48);
            this.groupBoxGetValues.Controls.Add(this.cbServerSource);
            this.groupBoxGetValues.Controls.Add(this.label47);
            resources.ApplyResources(this.groupBoxGetValues, "groupBoxGetValues");
            this.groupBoxGetValues.Name = "groupBoxGetValues";
            this.groupBoxGetValues.TabStop = false;
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // cbServerSource
            // 
            this.cbServerSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbServerSource, "cbServerSource");
            this.cbServerSource.Name = "cbServerSource";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // checkEnableGettingValues
            // 
            resources.ApplyResources(this.checkEnableGettingValues, "checkEnableGettingValues");
            this.checkEnableGettingValues.Name = "checkEnableGettingValues";
            this.checkEnableGettingValues.UseVisualStyleBackColor = true;
            this.checkEnableGettingValues.CheckedChanged += new System.EventHandler(this.checkEnableGettingValues_CheckedChanged);
            // 
            // groupBoxCommandList
            // 
            this.groupBoxCommandList.Controls.Add(this.gridSmsCommands);
            this.groupBoxCommandList.Controls.Add(this.buttonRemoveCommand);
            resources.ApplyResources(this.groupBoxCommandList, "groupBoxCommandList");
            this.groupBoxCommandList.Name = "groupBoxCommandList";
            this.groupBoxCommandList.TabStop = false;
            // 
            // gridSmsCommands
            // 
            this.gridSmsCommands.AllowUserToAddRows = false;
            this.gridSmsCommands.AllowUserToDeleteRows = false;
            this.gridSmsCommands.AllowUserToResizeRows = false;
            this.gridSmsCommands.BackgroundColor = System.Drawing.Color.White;
            this.gridSmsCommands.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridSmsCommands.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSmsCommands.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSMS,
            this.ColumnObjectname,
            this.ColumnAtom,
            this.ColumnServer,
            this.ColumnSetValue,
            this.ColumnValue});
            resources.ApplyResources(this.gridSmsCommands, "gridSmsCommands");
            this.gridSmsCommands.MultiSelect = false;
            this.gridSmsCommands.Name = "gridSmsCommands";
            this.gridSmsCommands.ReadOnly = true;
            this.gridSmsCommands.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridSmsCommands.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridSmsCommands_CellContentClick);
            // 
            // ColumnSMS
            // 
            this.ColumnSMS.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnSMS, "ColumnSMS");
            this.ColumnSMS.Name = "ColumnSMS";
            this.ColumnSMS.ReadOnly = true;
            // 
            // ColumnObjectname
            // 
            this.ColumnObjectname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnObjectname, "ColumnObjectname");
            this.ColumnObjectname.Name = "ColumnObjectname";
            this.ColumnObjectname.ReadOnly = true;
            // 
            // ColumnAtom
            // 
            this.ColumnAtom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnAtom, "ColumnAtom");
            this.ColumnAtom.Name = "ColumnAtom";
            this.ColumnAtom.ReadOnly = true;
            // 
            // ColumnServer
            // 
            this.ColumnServer.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnServer, "ColumnServer");
            this.ColumnServer.Name = "ColumnServer";
            this.ColumnServer.ReadOnly = true;
            // 
            // ColumnSetValue
            // 
            this.ColumnSetValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.ColumnSetValue, "ColumnSetValue");
            this.ColumnSetValue.Name = "ColumnSetValue";
            this.ColumnSetValue.ReadOnly = true;
            // 
            // ColumnValue
            // 
            this.ColumnValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.ColumnValue, "ColumnValue");
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // buttonRemoveCommand
            // 
            resources.ApplyResources(this.buttonRemoveCommand, "buttonRemoveCommand");
            this.buttonRemoveCommand.Name = "buttonRemoveCommand";
            this.buttonRemoveCommand.UseVisualStyleBackColor = true;
            this.buttonRemoveCommand.Click += new System.EventHandler(this.buttonRemoveCommand_Click);
            // 
            // groupBoxCommand
            // 
            this.groupBoxCommand.Controls.Add(this.cbServers);
            this.groupBoxCommand.Controls.Add(this.label46);
            this.groupBoxCommand.Controls.Add(this.tbSetValue);
            this.groupBoxCommand.Controls.Add(this.tbObjectArea);
            this.groupBoxCommand.Controls.Add(this.label45);
            this.groupBoxCommand.Controls.Add(this.buttonAddCommand);
            this.groupBoxCommand.Controls.Add(this.tbSmsMessage);
            this.groupBoxCommand.Controls.Add(this.cbAtom);
            this.groupBoxCommand.Controls.Add(this.radioSmsValue);
            this.groupBoxCommand.Controls.Add(this.radioSetValue);
            this.groupBoxCommand.Controls.Add(this.label44);
            this.groupBoxCommand.Controls.Add(this.label43);
            resources.ApplyResources(this.groupBoxCommand, "groupBoxCommand");
            this.groupBoxCommand.Name = "groupBoxCommand";
            this.groupBoxCommand.TabStop = false;
            // 
            // cbServers
            // 
            this.cbServers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbServers, "cbServers");
            this.cbServers.Name = "cbServers";
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // tbSetValue
            // 
            resources.ApplyResources(this.tbSetValue, "tbSetValue");
            this.tbSetValue.Name = "tbSetValue";
            // 
            // tbObjectArea
            // 
            resources.ApplyResources(this.tbObjectArea, "tbObjectArea");
            this.tbObjectArea.Name = "tbObjectArea";
            this.tbObjectArea.TextChanged += new System.EventHandler(this.tbObjectArea_TextChanged);
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // buttonAddCommand
            // 
            resources.ApplyResources(this.buttonAddCommand, "buttonAddCommand");
            this.buttonAddCommand.Name = "buttonAddCommand";
            this.buttonAddCommand.UseVisualStyleBackColor = true;
            this.buttonAddCommand.Click += new System.EventHandler(this.buttonAddCommand_Click);
            // 
            // tbSmsMessage
            // 
            resources.ApplyResources(this.tbSmsMessage, "tbSmsMessage");
            this.tbSmsMessage.Name = "tbSmsMessage";
            this.tbSmsMessage.TextChanged += new System.EventHandler(this.tbSmsMessage_TextChanged);
            // 
            // cbAtom
            // 
            this.cbAtom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAtom, "cbAtom");
            this.cbAtom.Name = "cbAtom";
            // 
            // radioSmsValue
            // 
            resources.ApplyResources(this.radioSmsValue, "radioSmsValue");
            this.radioSmsValue.Name = "radioSmsValue";
            this.radioSmsValue.TabStop = true;
            this.radioSmsValue.UseVisualStyleBackColor = true;
            // 
            // radioSetValue
            // 
            resources.ApplyResources(this.radioSetValue, "radioSetValue");
            this.radioSetValue.Checked = true;
            this.radioSetValue.Name = "radioSetValue";
            this.radioSetValue.TabStop = true;
            this.radioSetValue.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // checkEnableRemoteControl
            // 
            resources.ApplyResources(this.checkEnableRemoteControl, "checkEnableRemoteControl");
            this.checkEnableRemoteControl.Name = "checkEnableRemoteControl";
            this.checkEnableRemoteControl.UseVisualStyleBackColor = true;
            this.checkEnableRemoteControl.CheckedChanged += new System.EventHandler(this.checkEnableRemoteControl_CheckedChanged);
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.BackColor = System.Drawing.Color.Transparent;
            this.label42.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.label42.Name = "label42";
            // 
            // panel11
            // 
            this.panel11.BackColor = System.Drawing.Color.Transparent;
            this.panel11.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.remotemobile;
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.panelSelector);
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Transparent;
            this.panel13.Controls.Add(this.buttonOK);
            this.panel13.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.tabControlOptions);
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.Name = "panel14";
            // 
            // _7TTextBox1
            // 
            this._7TTextBox1.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this._7TTextBox1, "_7TTextBox1");
            this._7TTextBox1.Name = "_7TTextBox1";
            // 
            // _7TTextBox2
            // 
            this._7TTextBox2.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this._7TTextBox2, "_7TTextBox2");
            this._7TTextBox2.Name = "_7TTextBox2";
            // 
            // _7TTextBox3
            // 
            this._7TTextBox3.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this._7TTextBox3, "_7TTextBox3");
            this._7TTextBox3.Name = "_7TTextBox3";
            // 
            // _7TTextBox4
            // 
            this._7TTextBox4.InputType = _7TTextBox.NumEditType.Integer;
            resources.ApplyResources(this._7TTextBox4, "_7TTextBox4");
            this._7TTextBox4.Name = "_7TTextBox4";
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // tBSMTPUser
            // 
            resources.ApplyResources(this.tBSMTPUser, "tBSMTPUser");
            this.tBSMTPUser.Name = "tBSMTPUser";
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // tBSMTPPwd
            // 
            resources.ApplyResources(this.tBSMTPPwd, "tBSMTPPwd");
            this.tBSMTPPwd.Name = "tBSMTPPwd";
            // 
            // cBSSL
            // 
            resources.ApplyResources(this.cBSSL, "cBSSL");
            this.cBSSL.Name = "cBSSL";
            this.cBSSL.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.panel12);
            this.Controls.Add(this.panel13);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OptionsForm_HelpButtonClicked);
            this.Resize += new System.EventHandler(this.OptionsForm_Resize);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsForm_HelpRequested);
            this.panelSelector.ResumeLayout(false);
            this.menuSMSoptionlist.ResumeLayout(false);
            this.tabPageSMSAlarms.ResumeLayout(false);
            this.tabPageSMSAlarms.PerformLayout();
            this.gBVerifiedPhoneNumbers.ResumeLayout(false);
            this.gBVerifiedPhoneNumbers.PerformLayout();
            this.tabPageExtended.ResumeLayout(false);
            this.tabPageExtended.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeDailyMessageOp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeDailyMessage)).EndInit();
            this.tabPageServiceProviders.ResumeLayout(false);
            this.tabPageServiceProviders.PerformLayout();
            this.tabPageSMS.ResumeLayout(false);
            this.tabPageSMS.PerformLayout();
            this.tabPageEventLog.ResumeLayout(false);
            this.tabPageEventLog.PerformLayout();
            this.tabPageAlarm.ResumeLayout(false);
            this.tabPageAlarm.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.tabPagePersonalize.ResumeLayout(false);
            this.tabPagePersonalize.PerformLayout();
            this.tabControlOptions.ResumeLayout(false);
            this.tabPageSMSRemote.ResumeLayout(false);
            this.tabPageSMSRemote.PerformLayout();
            this.groupBoxGetValues.ResumeLayout(false);
            this.groupBoxGetValues.PerformLayout();
            this.groupBoxCommandList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSmsCommands)).EndInit();
            this.groupBoxCommand.ResumeLayout(false);
            this.groupBoxCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
