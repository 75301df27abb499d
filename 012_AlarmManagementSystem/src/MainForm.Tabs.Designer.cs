namespace AlarmManagementSystem {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class MainForm {

        private void InitializeComponentPart3() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            // 
            // buttonViewAllDuties
            // 
            this.buttonViewAllDuties.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonViewAllDuties.Click += new System.EventHandler(this.buttonViewAllDuties_Click);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.White;
            this.panel8.Controls.Add(this.cBCalendars);
            this.panel8.Controls.Add(this.buttonOpenCalendarForm);
            this.panel8.Controls.Add(this.buttonDatePicker);
            this.panel8.Controls.Add(this.buttonMonth);
            this.panel8.Controls.Add(this.button14days);
            this.panel8.Controls.Add(this.button7Days);
            this.panel8.Controls.Add(this.button5Days);
            this.panel8.Controls.Add(this.button3Days);
            this.panel8.Controls.Add(this.button1Day);
            this.panel8.Controls.Add(this.buttonHome);
            this.panel8.Controls.Add(this.labelCalendarDayRange);
            this.panel8.Controls.Add(this.buttonForward);
            this.panel8.Controls.Add(this.buttonBack);
            this.panel8.Controls.Add(this.dateTimePickerCalendarDate);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // cBCalendars
            // 
            this.cBCalendars.DisplayMember = "Text";
            this.cBCalendars.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cBCalendars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cBCalendars, "cBCalendars");
            this.cBCalendars.FormattingEnabled = true;
            this.cBCalendars.Images = this.imageList1;
            this.cBCalendars.Name = "cBCalendars";
            this.cBCalendars.SelectedIndexChanged += new System.EventHandler(this.cBCalendars_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "filter.ico");
            this.imageList1.Images.SetKeyName(1, "operator.ico");
            this.imageList1.Images.SetKeyName(2, "deleteFilters.ico");
            this.imageList1.Images.SetKeyName(3, "deleteOperator.ico");
            this.imageList1.Images.SetKeyName(4, "operator.ico");
            this.imageList1.Images.SetKeyName(5, "backup.ico");
            this.imageList1.Images.SetKeyName(6, "reference.ico");
            this.imageList1.Images.SetKeyName(7, "operatordelete.ico");
            this.imageList1.Images.SetKeyName(8, "backupdelete.ico");
            this.imageList1.Images.SetKeyName(9, "referencedelete.ico");
            this.imageList1.Images.SetKeyName(10, "server16.ico");
            this.imageList1.Images.SetKeyName(11, "filter.ico");
            this.imageList1.Images.SetKeyName(12, "filtergroup.ico");
            this.imageList1.Images.SetKeyName(13, "groupSmall.ico");
            this.imageList1.Images.SetKeyName(14, "cycleAlarmsSmall.ico");
            this.imageList1.Images.SetKeyName(15, "on1.png");
            this.imageList1.Images.SetKeyName(16, "off1.png");
            // 
            // buttonOpenCalendarForm
            // 
            this.buttonOpenCalendarForm.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonOpenCalendarForm.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonOpenCalendarForm.Image = global::AlarmManagementSystem.Properties.Resources.vcalendar2;
            resources.ApplyResources(this.buttonOpenCalendarForm, "buttonOpenCalendarForm");
            this.buttonOpenCalendarForm.Name = "buttonOpenCalendarForm";
            this.buttonOpenCalendarForm.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonOpenCalendarForm.Click += new System.EventHandler(this.buttonCalendar_Click);
            // 
            // buttonDatePicker
            // 
            this.buttonDatePicker.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonDatePicker.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonDatePicker.Image = global::AlarmManagementSystem.Properties.Resources.date;
            resources.ApplyResources(this.buttonDatePicker, "buttonDatePicker");
            this.buttonDatePicker.Name = "buttonDatePicker";
            this.buttonDatePicker.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonDatePicker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDatePicker_MouseDown);
            // 
            // buttonMonth
            // 
            this.buttonMonth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonMonth.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonMonth.Image = global::AlarmManagementSystem.Properties.Resources.month;
            this.buttonMonth.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            resources.ApplyResources(this.buttonMonth, "buttonMonth");
            this.buttonMonth.Name = "buttonMonth";
            this.buttonMonth.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonMonth.Tag = "30";
            this.buttonMonth.Click += new System.EventHandler(this.buttonDayRange_Click);
            // 
            // button14days
            // 
            this.button14days.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button14days.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button14days.Image = global::AlarmManagementSystem.Properties.Resources.days14;
            this.button14days.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            resources.ApplyResources(this.button14days, "button14days");
            this.button14days.Name = "button14days";
            this.button14days.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button14days.Tag = "14";
            this.button14days.Click += new System.EventHandler(this.buttonDayRange_Click);
            // 
            // button7Days
            // 
            this.button7Days.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button7Days.Checked = true;
            this.button7Days.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button7Days.Image = global::AlarmManagementSystem.Properties.Resources.days7;
            this.button7Days.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            resources.ApplyResources(this.button7Days, "button7Days");
            this.button7Days.Name = "button7Days";
            this.button7Days.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button7Days.Tag = "7";
            this.button7Days.Click += new System.EventHandler(this.buttonDayRange_Click);
            // 
            // button5Days
            // 
            this.button5Days.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button5Days.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button5Days.Image = global::AlarmManagementSystem.Properties.Resources.days5;
            this.button5Days.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            resources.ApplyResources(this.button5Days, "button5Days");
            this.button5Days.Name = "button5Days";
            this.button5Days.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button5Days.Tag = "5";
            this.button5Days.Click += new System.EventHandler(this.buttonDayRange_Click);
            // 
            // button3Days
            // 
            this.button3Days.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button3Days.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button3Days.Image = global::AlarmManagementSystem.Properties.Resources.days3;
            this.button3Days.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            resources.ApplyResources(this.button3Days, "button3Days");
            this.button3Days.Name = "button3Days";
            this.button3Days.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button3Days.Tag = "3";
            this.button3Days.Click += new System.EventHandler(this.buttonDayRange_Click);
            // 
            // button1Day
            // 
            this.button1Day.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button1Day.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.button1Day.Image = global::AlarmManagementSystem.Properties.Resources.day1;
            this.button1Day.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
            resources.ApplyResources(this.button1Day, "button1Day");
            this.button1Day.Name = "button1Day";
            this.button1Day.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.button1Day.Tag = "1";
            this.button1Day.Click += new System.EventHandler(this.buttonDayRange_Click);
            // 
            // buttonHome
            // 
            this.buttonHome.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHome.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonHome.Image = global::AlarmManagementSystem.Properties.Resources.gohome;
            resources.ApplyResources(this.buttonHome, "buttonHome");
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // labelCalendarDayRange
            // 
            resources.ApplyResources(this.labelCalendarDayRange, "labelCalendarDayRange");
            this.labelCalendarDayRange.Name = "labelCalendarDayRange";
            // 
            // buttonForward
            // 
            this.buttonForward.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonForward.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonForward.Image = global::AlarmManagementSystem.Properties.Resources.rightarrow;
            resources.ApplyResources(this.buttonForward, "buttonForward");
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBack.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonBack.Image = global::AlarmManagementSystem.Properties.Resources.leftarrow;
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // dateTimePickerCalendarDate
            // 
            resources.ApplyResources(this.dateTimePickerCalendarDate, "dateTimePickerCalendarDate");
            this.dateTimePickerCalendarDate.CalendarForeColor = System.Drawing.Color.Black;
            this.dateTimePickerCalendarDate.CalendarMonthBackground = System.Drawing.Color.White;
            this.dateTimePickerCalendarDate.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(174)))), ((int)(((byte)(217)))));
            this.dateTimePickerCalendarDate.CalendarTitleForeColor = System.Drawing.Color.Black;
            this.dateTimePickerCalendarDate.CalendarTrailingForeColor = System.Drawing.Color.Silver;
            this.dateTimePickerCalendarDate.Name = "dateTimePickerCalendarDate";
            this.dateTimePickerCalendarDate.ValueChanged += new System.EventHandler(this.dateTimePickerCalendarDate_ValueChanged);
            // 
            // tabCalendar
            // 
            this.tabCalendar.AttachedControl = this.tabControlPanel1;
            this.tabCalendar.Name = "tabCalendar";
            resources.ApplyResources(this.tabCalendar, "tabCalendar");
            this.tabCalendar.Click += new System.EventHandler(this.tabCalendar_Click);
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.panel4);
            this.tabControlPanel2.Controls.Add(this.listViewAlarmLog);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabAlarmLog;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.dataGridViewOpcAlarms);
            this.panel4.Controls.Add(this.dataGridViewSmsAlarms);
            this.panel4.Controls.Add(this.dataGridAlarms);
            this.panel4.Controls.Add(this.tabStrip1);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // dataGridViewOpcAlarms
            // 
            this.dataGridViewOpcAlarms.AllowUserToAddRows = false;
            this.dataGridViewOpcAlarms.AllowUserToDeleteRows = false;
            this.dataGridViewOpcAlarms.AllowUserToOrderColumns = true;
            this.dataGridViewOpcAlarms.AllowUserToResizeRows = false;
            this.dataGridViewOpcAlarms.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewOpcAlarms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewOpcAlarms.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewOpcAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewOpcAlarms.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewOpcAlarms.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewOpcAlarms.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            resources.ApplyResources(this.dataGridViewOpcAlarms, "dataGridViewOpcAlarms");
            this.dataGridViewOpcAlarms.Name = "dataGridViewOpcAlarms";
            this.dataGridViewOpcAlarms.ReadOnly = true;
            this.dataGridViewOpcAlarms.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewOpcAlarms.SelectionChanged += new System.EventHandler(this.dataGridAlarms_SelectionChanged);
            // 
            // dataGridViewSmsAlarms
            // 
            this.dataGridViewSmsAlarms.AllowUserToAddRows = false;
            this.dataGridViewSmsAlarms.AllowUserToDeleteRows = false;
            this.dataGridViewSmsAlarms.AllowUserToOrderColumns = true;
            this.dataGridViewSmsAlarms.AllowUserToResizeColumns = false;
            this.dataGridViewSmsAlarms.AllowUserToResizeRows = false;
            this.dataGridViewSmsAlarms.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dataGridViewSmsAlarms.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSmsAlarms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewSmsAlarms.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            resources.ApplyResources(this.dataGridViewSmsAlarms, "dataGridViewSmsAlarms");
            this.dataGridViewSmsAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewSmsAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnMobileStation,
            this.ColumnSmsAlarmText,
            this.ColumnSmsStartDate,
            this.ColumnSmsStartTime,
            this.ColumnSmsAcknowledgeDate,
            this.ColumnSmsAcknowledgeTime,
            this.ColumnSmsUser,
            this.ColumnSmsAlarmState,
            this.ColumnSmsId});
            this.dataGridViewSmsAlarms.ContextMenuStrip = this.contextMenuAlarmLog;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSmsAlarms.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSmsAlarms.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewSmsAlarms.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridViewSmsAlarms.Name = "dataGridViewSmsAlarms";
            this.dataGridViewSmsAlarms.ReadOnly = true;
            this.dataGridViewSmsAlarms.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewSmsAlarms.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSmsAlarms.RowTemplate.Height = 56;
            this.dataGridViewSmsAlarms.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSmsAlarms.SelectionChanged += new System.EventHandler(this.dataGridAlarms_SelectionChanged);
            // 
            // ColumnMobileStation
            // 
            this.ColumnMobileStation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnMobileStation.FillWeight = 110F;
            resources.ApplyResources(this.ColumnMobileStation, "ColumnMobileStation");
            this.ColumnMobileStation.Name = "ColumnMobileStation";
            this.ColumnMobileStation.ReadOnly = true;
            // 
            // ColumnSmsAlarmText
            // 
            this.ColumnSmsAlarmText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSmsAlarmText.FillWeight = 140F;
            resources.ApplyResources(this.ColumnSmsAlarmText, "ColumnSmsAlarmText");
            this.ColumnSmsAlarmText.Name = "ColumnSmsAlarmText";
            this.ColumnSmsAlarmText.ReadOnly = true;
            // 
            // ColumnSmsStartDate
            // 
            this.ColumnSmsStartDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSmsStartDate.FillWeight = 70F;
            resources.ApplyResources(this.ColumnSmsStartDate, "ColumnSmsStartDate");
            this.ColumnSmsStartDate.Name = "ColumnSmsStartDate";
            this.ColumnSmsStartDate.ReadOnly = true;
            // 
            // ColumnSmsStartTime
            // 
            this.ColumnSmsStartTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSmsStartTime.FillWeight = 70F;
            resources.ApplyResources(this.ColumnSmsStartTime, "ColumnSmsStartTime");
            this.ColumnSmsStartTime.Name = "ColumnSmsStartTime";
            this.ColumnSmsStartTime.ReadOnly = true;
            // 
            // ColumnSmsAcknowledgeDate
            // 
            this.ColumnSmsAcknowledgeDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSmsAcknowledgeDate.FillWeight = 70F;
            resources.ApplyResources(this.ColumnSmsAcknowledgeDate, "ColumnSmsAcknowledgeDate");
            this.ColumnSmsAcknowledgeDate.Name = "ColumnSmsAcknowledgeDate";
            this.ColumnSmsAcknowledgeDate.ReadOnly = true;
            // 
            // ColumnSmsAcknowledgeTime
            // 
            this.ColumnSmsAcknowledgeTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSmsAcknowledgeTime.FillWeight = 70F;
            resources.ApplyResources(this.ColumnSmsAcknowledgeTime, "ColumnSmsAcknowledgeTime");
            this.ColumnSmsAcknowledgeTime.Name = "ColumnSmsAcknowledgeTime";
            this.ColumnSmsAcknowledgeTime.ReadOnly = true;
            // 
            // ColumnSmsUser
            // 
            this.ColumnSmsUser.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnSmsUser.FillWeight = 70F;
            resources.ApplyResources(this.ColumnSmsUser, "ColumnSmsUser");
            this.ColumnSmsUser.Name = "ColumnSmsUser";
            this.ColumnSmsUser.ReadOnly = true;
            // 
            // ColumnSmsAlarmState
            // 
            this.ColumnSmsAlarmState.FillWeight = 60F;
            resources.ApplyResources(this.ColumnSmsAlarmState, "ColumnSmsAlarmState");
            this.ColumnSmsAlarmState.Name = "ColumnSmsAlarmState";
            this.ColumnSmsAlarmState.ReadOnly = true;
            // 
            // ColumnSmsId
            // 
            this.ColumnSmsId.FillWeight = 10F;
            resources.ApplyResources(this.ColumnSmsId, "ColumnSmsId");
            this.ColumnSmsId.Name = "ColumnSmsId";
            this.ColumnSmsId.ReadOnly = true;
            // 
            // contextMenuAlarmLog
            // 
            this.contextMenuAlarmLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acknowledgeAlarmToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.contextMenuAlarmLog.Name = "contextMenuAlarmLog";
            resources.ApplyResources(this.contextMenuAlarmLog, "contextMenuAlarmLog");
            // 
            // acknowledgeAlarmToolStripMenuItem
            // 
            this.acknowledgeAlarmToolStripMenuItem.Name = "acknowledgeAlarmToolStripMenuItem";
            resources.ApplyResources(this.acknowledgeAlarmToolStripMenuItem, "acknowledgeAlarmToolStripMenuItem");
            this.acknowledgeAlarmToolStripMenuItem.Click += new System.EventHandler(this.acknowledgeAlarmToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // dataGridAlarms
            // 
            this.dataGridAlarms.AllowUserToAddRows = false;
            this.dataGridAlarms.AllowUserToDeleteRows = false;
            this.dataGridAlarms.AllowUserToOrderColumns = true;
            this.dataGridAlarms.BackgroundColor = System.Drawing.Color.White;
            this.dataGridAlarms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridAlarms.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnStation,
            this.ColumnObjectName,
            this.ColumnDescription,
            this.ColumnStartDate,
            this.ColumnStartTime,
            this.ColumnAcknowledgeDate,
            this.ColumnAcknowledgeTime,
            this.ColumnEndDate,
            this.ColumnEndTime,
            this.ColumnValue,
            this.ColumnAnalogValue,
            this.ColumnWorst,
            this.ColumnWorstValue,
            this.ColumnPriority,
            this.ColumnAlarmText,
            this.ColumnAreaName,
            this.ColumnUser,
            this.ColumnAlarmNumber,
            this.ColumnAlarmState,
            this.ColumnDriverID,
            this.ColumnNodeID,
            this.ColumnAlarmListId});
            this.dataGridAlarms.ContextMenuStrip = this.contextMenuAlarmLog;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridAlarms.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridAlarms.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridAlarms.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            resources.ApplyResources(this.dataGridAlarms, "dataGridAlarms");
            this.dataGridAlarms.Name = "dataGridAlarms";
            this.dataGridAlarms.ReadOnly = true;
            this.dataGridAlarms.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridAlarms.RowTemplate.Height = 24;
            this.dataGridAlarms.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridAlarms_SortCompare);
            this.dataGridAlarms.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridAlarms_CellDoubleClick);
            this.dataGridAlarms.SelectionChanged += new System.EventHandler(this.dataGridAlarms_SelectionChanged);
            // 
            // ColumnStation
            // 
            resources.ApplyResources(this.ColumnStation, "ColumnStation");
            this.ColumnStation.Name = "ColumnStation";
            this.ColumnStation.ReadOnly = true;
            // 
            // ColumnObjectName
            // 
            resources.ApplyResources(this.ColumnObjectName, "ColumnObjectName");
            this.ColumnObjectName.Name = "ColumnObjectName";
            this.ColumnObjectName.ReadOnly = true;
            // 
            // ColumnDescription
            // 
            resources.ApplyResources(this.ColumnDescription, "ColumnDescription");
            this.ColumnDescription.Name = "ColumnDescription";
            this.ColumnDescription.ReadOnly = true;
            // 
            // ColumnStartDate
            // 
            resources.ApplyResources(this.ColumnStartDate, "ColumnStartDate");
            this.ColumnStartDate.Name = "ColumnStartDate";
            this.ColumnStartDate.ReadOnly = true;
            // 
            // ColumnStartTime
            // 
            resources.ApplyResources(this.ColumnStartTime, "ColumnStartTime");
            this.ColumnStartTime.Name = "ColumnStartTime";
            this.ColumnStartTime.ReadOnly = true;
            // 
            // ColumnAcknowledgeDate
            // 
            resources.ApplyResources(this.ColumnAcknowledgeDate, "ColumnAcknowledgeDate");
            this.ColumnAcknowledgeDate.Name = "ColumnAcknowledgeDate";
            this.ColumnAcknowledgeDate.ReadOnly = true;
            // 
            // ColumnAcknowledgeTime
            // 
            resources.ApplyResources(this.ColumnAcknowledgeTime, "ColumnAcknowledgeTime");
            this.ColumnAcknowledgeTime.Name = "ColumnAcknowledgeTime";
            this.ColumnAcknowledgeTime.ReadOnly = true;
            // 
            // ColumnEndDate
            // 
            resources.ApplyResources(this.ColumnEndDate, "ColumnEndDate");
            this.ColumnEndDate.Name = "ColumnEndDate";
            this.ColumnEndDate.ReadOnly = true;
            // 
            // ColumnEndTime
            // 
            resources.ApplyResources(this.ColumnEndTime, "ColumnEndTime");
            this.ColumnEndTime.Name = "ColumnEndTime";
            this.ColumnEndTime.ReadOnly = true;
            // 
            // ColumnValue
            // 
            resources.ApplyResources(this.ColumnValue, "ColumnValue");
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            // 
            // ColumnAnalogValue
            // 
            resources.ApplyResources(this.ColumnAnalogValue, "ColumnAnalogValue");
            this.ColumnAnalogValue.Name = "ColumnAnalogValue";
            this.ColumnAnalogValue.ReadOnly = true;
            // 
            // ColumnWorst
            // 
            resources.ApplyResources(this.ColumnWorst, "ColumnWorst");
            this.ColumnWorst.Name = "ColumnWorst";
            this.ColumnWorst.ReadOnly = true;
            // 
            // ColumnWorstValue
            // 
            resources.ApplyResources(this.ColumnWorstValue, "ColumnWorstValue");
            this.ColumnWorstValue.Name = "ColumnWorstValue";
            this.ColumnWorstValue.ReadOnly = true;
            // 
            // ColumnPriority
            // 
            resources.ApplyResources(this.ColumnPriority, "ColumnPriority");
            this.ColumnPriority.Name = "ColumnPriority";
            this.ColumnPriority.ReadOnly = true;
            // 
            // ColumnAlarmText
            // 
            resources.ApplyResources(this.ColumnAlarmText, "ColumnAlarmText");
            this.ColumnAlarmText.Name = "ColumnAlarmText";
            this.ColumnAlarmText.ReadOnly = true;
            // 
            // ColumnAreaName
            // 
            resources.ApplyResources(this.ColumnAreaName, "ColumnAreaName");
            this.ColumnAreaName.Name = "ColumnAreaName";
            this.ColumnAreaName.ReadOnly = true;
            // 
            // ColumnUser
            // 
            resources.ApplyResources(this.ColumnUser, "ColumnUser");
            this.ColumnUser.Name = "ColumnUser";
            this.ColumnUser.ReadOnly = true;
            // 
            // ColumnAlarmNumber
            // 
            resources.ApplyResources(this.ColumnAlarmNumber, "ColumnAlarmNumber");
            this.ColumnAlarmNumber.Name = "ColumnAlarmNumber";
            this.ColumnAlarmNumber.ReadOnly = true;
            // 
            // ColumnAlarmState
            // 
            resources.ApplyResources(this.ColumnAlarmState, "ColumnAlarmState");
            this.ColumnAlarmState.Name = "ColumnAlarmState";
            this.ColumnAlarmState.ReadOnly = true;
            // 
            // ColumnDriverID
            // 
            resources.ApplyResources(this.ColumnDriverID, "ColumnDriverID");
            this.ColumnDriverID.Name = "ColumnDriverID";
            this.ColumnDriverID.ReadOnly = true;
            // 
            // ColumnNodeID
            // 
            resources.ApplyResources(this.ColumnNodeID, "ColumnNodeID");
            this.ColumnNodeID.Name = "ColumnNodeID";
            this.ColumnNodeID.ReadOnly = true;
            // 
            // ColumnAlarmListId
            // 
            resources.ApplyResources(this.ColumnAlarmListId, "ColumnAlarmListId");
            this.ColumnAlarmListId.Name = "ColumnAlarmListId";
            this.ColumnAlarmListId.ReadOnly = true;
            // 
            // tabStrip1
            // 
            this.tabStrip1.AutoHideSystemBox = true;
            this.tabStrip1.AutoSelectAttachedControl = true;
            this.tabStrip1.CanReorderTabs = true;
            this.tabStrip1.CloseButtonVisible = false;
            // 
            // 
            // 
            this.tabStrip1.ColorScheme.TabBackground = System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabBackground2 = System.Drawing.Color.Transparent;
            this.tabStrip1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 230, 249), 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(199, 220, 248), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(179, 208, 245), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(215, 229, 247), 1F)});
            this.tabStrip1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
            this.tabStrip1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 0.45F),
                    new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(253, 253, 254), 1F)});
            this.tabStrip1.Controls.Add(this.panelPassedByFilter);
            resources.ApplyResources(this.tabStrip1, "tabStrip1");
            this.tabStrip1.Name = "tabStrip1";
            this.tabStrip1.SelectedTab = this.tabItemIGSSAlarms;
            this.tabStrip1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStrip1.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabStrip1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
            this.tabStrip1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabStrip1.Tabs.Add(this.tabItemIGSSAlarms);
            this.tabStrip1.Tabs.Add(this.tabItemSmsAlarms);
            this.tabStrip1.Tabs.Add(this.tabItemOpcAlarms);
            this.tabStrip1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabStrip1_SelectedTabChanged);
            // 
            // panelPassedByFilter
            // 
            this.panelPassedByFilter.Controls.Add(this.buttonClearGridFilter);
            this.panelPassedByFilter.Controls.Add(this.label1);
            this.panelPassedByFilter.Controls.Add(this.cBGridFilter);
            resources.ApplyResources(this.panelPassedByFilter, "panelPassedByFilter");
            this.panelPassedByFilter.Name = "panelPassedByFilter";
            // 
            // buttonClearGridFilter
            // 
            this.buttonClearGridFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClearGridFilter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonClearGridFilter, "buttonClearGridFilter");
            this.buttonClearGridFilter.Name = "buttonClearGridFilter";
            this.buttonClearGridFilter.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonClearGridFilter.Click += new System.EventHandler(this.buttonClearGridFilter_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cBGridFilter
            // 
            this.cBGridFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cBGridFilter.FormattingEnabled = true;
            resources.ApplyResources(this.cBGridFilter, "cBGridFilter");
            this.cBGridFilter.Name = "cBGridFilter";
            this.cBGridFilter.SelectedIndexChanged += new System.EventHandler(this.cBGridFilter_SelectedIndexChanged);
            // 
            // tabItemIGSSAlarms
            // 
            this.tabItemIGSSAlarms.Icon = ((System.Drawing.Icon)(resources.GetObject("tabItemIGSSAlarms.Icon")));
            this.tabItemIGSSAlarms.Name = "tabItemIGSSAlarms";
            resources.ApplyResources(this.tabItemIGSSAlarms, "tabItemIGSSAlarms");
            // 
            // tabItemSmsAlarms
            // 
            this.tabItemSmsAlarms.Icon = ((System.Drawing.Icon)(resources.GetObject("tabItemSmsAlarms.Icon")));
            this.tabItemSmsAlarms.Name = "tabItemSmsAlarms";
            resources.ApplyResources(this.tabItemSmsAlarms, "tabItemSmsAlarms");
            // 
            // tabItemOpcAlarms
            // 
            this.tabItemOpcAlarms.Icon = ((System.Drawing.Icon)(resources.GetObject("tabItemOpcAlarms.Icon")));
            this.tabItemOpcAlarms.Name = "tabItemOpcAlarms";
            resources.ApplyResources(this.tabItemOpcAlarms, "tabItemOpcAlarms");
            // 
            // listViewAlarmLog
            // 
            this.listViewAlarmLog.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.listViewAlarmLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            resources.ApplyResources(this.listViewAlarmLog, "listViewAlarmLog");
            this.listViewAlarmLog.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewAlarmLog.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewAlarmLog.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listViewAlarmLog.Groups2")))});
            this.listViewAlarmLog.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAlarmLog.Items"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAlarmLog.Items1"))),
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("listViewAlarmLog.Items2")))});
            this.listViewAlarmLog.Name = "listViewAlarmLog";
            this.listViewAlarmLog.TileSize = new System.Drawing.Size(10, 10);
            this.listViewAlarmLog.UseCompatibleStateImageBehavior = false;
            // 
            // tabAlarmLog
            // 
            this.tabAlarmLog.AttachedControl = this.tabControlPanel2;
            this.tabAlarmLog.Name = "tabAlarmLog";
            resources.ApplyResources(this.tabAlarmLog, "tabAlarmLog");
            this.tabAlarmLog.Click += new System.EventHandler(this.tabAlarmLog_Click);
            // 
            // tabControlPanel4
            // 
            this.tabControlPanel4.AntiAlias = false;
            this.tabControlPanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tabControlPanel4.Controls.Add(this.panelOverview);
            this.tabControlPanel4.Controls.Add(this.naviPanel);
            resources.ApplyResources(this.tabControlPanel4, "tabControlPanel4");
            this.tabControlPanel4.Name = "tabControlPanel4";
            this.tabControlPanel4.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.tabControlPanel4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel4.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel4.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel4.Style.GradientAngle = 90;
            this.tabControlPanel4.TabItem = this.tabStatus;
            // 
            // panelOverview
            // 
            this.panelOverview.BackColor = System.Drawing.Color.Transparent;
            this.panelOverview.Controls.Add(this.panelDefFilter);
            this.panelOverview.Controls.Add(this.panelDefServer);
            this.panelOverview.Controls.Add(this.panelDefOperator);
            this.panelOverview.Controls.Add(this.panelObjectAMS);
            resources.ApplyResources(this.panelOverview, "panelOverview");
            this.panelOverview.Name = "panelOverview";
            this.panelOverview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOverview_Paint);
            // 
            // panelDefFilter
            // 
            this.panelDefFilter.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDefFilter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.panelDefFilter, "panelDefFilter");
            this.panelDefFilter.Name = "panelDefFilter";
            this.panelDefFilter.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panelDefFilter.Style.BackColor2.Color = System.Drawing.Color.Gold;
            this.panelDefFilter.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelDefFilter.Style.BackgroundImage")));
            this.panelDefFilter.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopCenter;
            this.panelDefFilter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelDefFilter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelDefFilter.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.panelDefFilter.Style.CornerDiameter = 6;
            this.panelDefFilter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.panelDefFilter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelDefFilter.Style.GradientAngle = 90;
            this.panelDefFilter.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // panelDefServer
            // 
            this.panelDefServer.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDefServer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.panelDefServer, "panelDefServer");
            this.panelDefServer.Name = "panelDefServer";
            this.panelDefServer.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.panelDefServer.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(230)))), ((int)(((byte)(190)))));
            this.panelDefServer.Style.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.server16;
            this.panelDefServer.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopCenter;
            this.panelDefServer.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelDefServer.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelDefServer.Style.CornerDiameter = 3;
            this.panelDefServer.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelDefServer.Style.GradientAngle = 90;
            this.panelDefServer.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // panelDefOperator
            // 
            this.panelDefOperator.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelDefOperator.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.panelDefOperator, "panelDefOperator");
            this.panelDefOperator.Name = "panelDefOperator";
            this.panelDefOperator.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelDefOperator.Style.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.operator16;
            this.panelDefOperator.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopCenter;
            this.panelDefOperator.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelDefOperator.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelDefOperator.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelDefOperator.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelDefOperator.Style.GradientAngle = 90;
            this.panelDefOperator.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // panelObjectAMS
            // 
            this.panelObjectAMS.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelObjectAMS.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelObjectAMS.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.panelObjectAMS, "panelObjectAMS");
            this.panelObjectAMS.Name = "panelObjectAMS";
            this.panelObjectAMS.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelObjectAMS.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelObjectAMS.Style.BackColor2.Color = System.Drawing.Color.Silver;
            this.panelObjectAMS.Style.BackgroundImage = global::AlarmManagementSystem.Properties.Resources.NotifierOverview;
            this.panelObjectAMS.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.BottomCenter;
            this.panelObjectAMS.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelObjectAMS.Style.BorderColor.Alpha = ((byte)(180));
            this.panelObjectAMS.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(100)))));
            this.panelObjectAMS.Style.CornerDiameter = 12;
            this.panelObjectAMS.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelObjectAMS.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelObjectAMS.Style.GradientAngle = 90;
            this.panelObjectAMS.Style.LineAlignment = System.Drawing.StringAlignment.Far;
            this.panelObjectAMS.DoubleClick += new System.EventHandler(this.panelObjectAMS_DoubleClick);
            this.panelObjectAMS.Click += new System.EventHandler(this.panelObjectAMS_Click);
            // 
            // naviPanel
            // 
            this.naviPanel.ConfigureAddRemoveVisible = false;
            this.naviPanel.ConfigureItemVisible = false;
            this.naviPanel.ConfigureNavOptionsVisible = false;
            this.naviPanel.ConfigureShowHideVisible = false;
            this.naviPanel.Controls.Add(this.navigationPanePanel4);
            this.naviPanel.Controls.Add(this.navigationPanePanel6);
            this.naviPanel.Controls.Add(this.navigationPanePanel5);
            this.naviPanel.Controls.Add(this.navigationPanePanel3);
            this.naviPanel.Controls.Add(this.navigationPanePanel1);
            this.naviPanel.Controls.Add(this.navigationPanePanel2);
            resources.ApplyResources(this.naviPanel, "naviPanel");
            this.naviPanel.ItemPaddingBottom = 2;
            this.naviPanel.ItemPaddingTop = 2;
            this.naviPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.panelButOperator,
            this.panelButServer,
            this.panelButFilter,
            this.panelButAMS,
            this.panelButGroup});
            this.naviPanel.Name = "naviPanel";
            this.naviPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // naviPanel.TitlePanel
            // 
            this.naviPanel.TitlePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.naviPanel.TitlePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("naviPanel.TitlePanel.Dock")));
            this.naviPanel.TitlePanel.Font = ((System.Drawing.Font)(resources.GetObject("naviPanel.TitlePanel.Font")));
            this.naviPanel.TitlePanel.Location = ((System.Drawing.Point)(resources.GetObject("naviPanel.TitlePanel.Location")));
            this.naviPanel.TitlePanel.Name = "panelTitle";
            this.naviPanel.TitlePanel.Size = ((System.Drawing.Size)(resources.GetObject("naviPanel.TitlePanel.Size")));
            this.naviPanel.TitlePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.naviPanel.TitlePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.naviPanel.TitlePanel.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.naviPanel.TitlePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.naviPanel.TitlePanel.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.naviPanel.TitlePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.naviPanel.TitlePanel.Style.GradientAngle = 90;
            this.naviPanel.TitlePanel.Style.MarginLeft = 4;
            this.naviPanel.TitlePanel.TabIndex = ((int)(resources.GetObject("naviPanel.TitlePanel.TabIndex")));
            this.naviPanel.TitlePanel.Text = resources.GetString("naviPanel.TitlePanel.Text");
            // 
            // navigationPanePanel4
            // 
            this.navigationPanePanel4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.navigationPanePanel4.Controls.Add(this.groupBox2);
            this.navigationPanePanel4.Controls.Add(this.groupBox1);
            this.navigationPanePanel4.Controls.Add(this.labelAMSFileName);
            resources.ApplyResources(this.navigationPanePanel4, "navigationPanePanel4");
            this.navigationPanePanel4.Name = "navigationPanePanel4";
            this.navigationPanePanel4.ParentItem = this.panelButAMS;
            this.navigationPanePanel4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.navigationPanePanel4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.navigationPanePanel4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.navigationPanePanel4.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.navigationPanePanel4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.navigationPanePanel4.Style.GradientAngle = 90;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelAMSActiveTime);
            this.groupBox2.Controls.Add(this.labelAMSActiveSince);
            this.groupBox2.Controls.Add(this.labelAMSMessagesSent);
            this.groupBox2.Controls.Add(this.labelAMSAlarmsAcknowledged);
            this.groupBox2.Controls.Add(this.labelAMSAlarmsRecieved);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // labelAMSActiveTime
            // 
            resources.ApplyResources(this.labelAMSActiveTime, "labelAMSActiveTime");
            this.labelAMSActiveTime.Name = "labelAMSActiveTime";
            // 
            // labelAMSActiveSince
            // 
            resources.ApplyResources(this.labelAMSActiveSince, "labelAMSActiveSince");
            this.labelAMSActiveSince.Name = "labelAMSActiveSince";
            // 
            // labelAMSMessagesSent
            // 
            resources.ApplyResources(this.labelAMSMessagesSent, "labelAMSMessagesSent");
            this.labelAMSMessagesSent.Name = "labelAMSMessagesSent";
            // 
            // labelAMSAlarmsAcknowledged
            // 
            resources.ApplyResources(this.labelAMSAlarmsAcknowledged, "labelAMSAlarmsAcknowledged");
            this.labelAMSAlarmsAcknowledged.Name = "labelAMSAlarmsAcknowledged";
            // 
            // labelAMSAlarmsRecieved
            // 
            resources.ApplyResources(this.labelAMSAlarmsRecieved, "labelAMSAlarmsRecieved");
            this.labelAMSAlarmsRecieved.Name = "labelAMSAlarmsRecieved";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.linkLabelGroups);
            this.groupBox1.Controls.Add(this.linkLabel5);
            this.groupBox1.Controls.Add(this.linkLabel4);
            this.groupBox1.Controls.Add(this.linkLabel3);
            this.groupBox1.Controls.Add(this.linkLabel2);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.linkLabelWatchPlans);
            this.groupBox1.Controls.Add(this.linkLabelFilters);
            this.groupBox1.Controls.Add(this.linkLabelOperators);
            this.groupBox1.Controls.Add(this.linkLabelServers);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // linkLabelGroups
            // 
            resources.ApplyResources(this.linkLabelGroups, "linkLabelGroups");
            this.linkLabelGroups.LinkColor = System.Drawing.Color.Blue;
            this.linkLabelGroups.Name = "linkLabelGroups";
            this.linkLabelGroups.TabStop = true;
            this.linkLabelGroups.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelGroups.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGroups_LinkClicked);
            // 
            // linkLabel5
            // 
            resources.ApplyResources(this.linkLabel5, "linkLabel5");
            this.linkLabel5.Name = "linkLabel5";
            this.linkLabel5.TabStop = true;
            this.linkLabel5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGroups_LinkClicked);
            // 
            // linkLabel4
            // 
            resources.ApplyResources(this.linkLabel4, "linkLabel4");
            this.linkLabel4.Name = "linkLabel4";
            this.linkLabel4.TabStop = true;
            this.linkLabel4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWatchPlans_LinkClicked);
            // 
            // linkLabel3
            // 
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabStop = true;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFilters_LinkClicked);
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOperators_LinkClicked);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelServers_LinkClicked);
            // 
            // linkLabelWatchPlans
            // 
            resources.ApplyResources(this.linkLabelWatchPlans, "linkLabelWatchPlans");
            this.linkLabelWatchPlans.LinkColor = System.Drawing.Color.Blue;
            this.linkLabelWatchPlans.Name = "linkLabelWatchPlans";
            this.linkLabelWatchPlans.TabStop = true;
            this.linkLabelWatchPlans.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelWatchPlans.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWatchPlans_LinkClicked);
            // 
            // linkLabelFilters
            // 
            resources.ApplyResources(this.linkLabelFilters, "linkLabelFilters");
            this.linkLabelFilters.LinkColor = System.Drawing.Color.Blue;
            this.linkLabelFilters.Name = "linkLabelFilters";
            this.linkLabelFilters.TabStop = true;
            this.linkLabelFilters.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelFilters.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFilters_LinkClicked);
            // 
            // linkLabelOperators
            // 
            resources.ApplyResources(this.linkLabelOperators, "linkLabelOperators");
            this.linkLabelOperators.LinkColor = System.Drawing.Color.Blue;
            this.linkLabelOperators.Name = "linkLabelOperators";
            this.linkLabelOperators.TabStop = true;
            this.linkLabelOperators.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelOperators.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOperators_LinkClicked);
            // 
            // linkLabelServers
            // 
            resources.ApplyResources(this.linkLabelServers, "linkLabelServers");
            this.linkLabelServers.LinkColor = System.Drawing.Color.Blue;
            this.linkLabelServers.Name = "linkLabelServers";
            this.linkLabelServers.TabStop = true;
            this.linkLabelServers.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabelServers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelServers_LinkClicked);
            // 
            // labelAMSFileName
            // 
            resources.ApplyResources(this.labelAMSFileName, "labelAMSFileName");
            this.labelAMSFileName.Name = "labelAMSFileName";
            // 
            // panelButAMS
            // 
            this.panelButAMS.Checked = true;
            this.panelButAMS.Icon = ((System.Drawing.Icon)(resources.GetObject("panelButAMS.Icon")));
            this.panelButAMS.Image = global::AlarmManagementSystem.Properties.Resources.bell16;
            this.panelButAMS.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.panelButAMS.Name = "panelButAMS";
            this.panelButAMS.OptionGroup = "navBar";
            this.panelButAMS.Stretch = true;
            resources.ApplyResources(this.panelButAMS, "panelButAMS");
            // 
            // navigationPanePanel6
            // 
            this.navigationPanePanel6.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            resources.ApplyResources(this.navigationPanePanel6, "navigationPanePanel6");
            this.navigationPanePanel6.Name = "navigationPanePanel6";
            this.navigationPanePanel6.ParentItem = null;
            this.navigationPanePanel6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.navigationPanePanel6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.navigationPanePanel6.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.navigationPanePanel6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.navigationPanePanel6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.navigationPanePanel6.Style.GradientAngle = 90;
            // 
            // navigationPanePanel5
            // 
            this.navigationPanePanel5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.navigationPanePanel5.Controls.Add(this.labelGroupInverted);
            this.navigationPanePanel5.Controls.Add(this.labelSelectedGroupFilter);
            this.navigationPanePanel5.Controls.Add(this.groupBox9);
            this.navigationPanePanel5.Controls.Add(this.tBSelectedFilter);
            this.navigationPanePanel5.Controls.Add(this.lBFilters);
            this.navigationPanePanel5.Controls.Add(this.label2);
            this.navigationPanePanel5.Controls.Add(this.labelGroupName);
            resources.ApplyResources(this.navigationPanePanel5, "navigationPanePanel5");
            this.navigationPanePanel5.Name = "navigationPanePanel5";
            this.navigationPanePanel5.ParentItem = this.panelButGroup;
            this.navigationPanePanel5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.navigationPanePanel5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
        }
    }
}
