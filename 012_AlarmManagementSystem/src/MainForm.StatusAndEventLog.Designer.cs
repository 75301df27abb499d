using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Timers;

using DevComponents.DotNetBar;
using System.Net.Sockets;


using System.Diagnostics.Eventing.Reader;

namespace AlarmManagementSystem
{
    public partial class MainForm : Office2007RibbonForm
    {
        /// <summary>
        /// Finishes form setup; both file watchers raise their events on the form's UI thread.
        /// </summary>
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));

            //
            // navigationPanePanel5
            //
            this.navigationPanePanel5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ControlBackground;
            this.navigationPanePanel5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.navigationPanePanel5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.navigationPanePanel5.Style.GradientAngle = 90;

            // 
            // labelGroupInverted
            // 
            resources.ApplyResources(this.labelGroupInverted, "labelGroupInverted");
            this.labelGroupInverted.Name = "labelGroupInverted";

            // 
            // labelSelectedGroupFilter
            // 
            resources.ApplyResources(this.labelSelectedGroupFilter, "labelSelectedGroupFilter");
            this.labelSelectedGroupFilter.Name = "labelSelectedGroupFilter";
            
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.labelFiltersPassed);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Controls.Add(this.labelFiltersBlocked);
            this.groupBox9.Controls.Add(this.label17);
            resources.ApplyResources(this.groupBox9, "groupBox9");
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.TabStop = false;

            // 
            // labelFiltersPassed
            // 
            resources.ApplyResources(this.labelFiltersPassed, "labelFiltersPassed");
            this.labelFiltersPassed.Name = "labelFiltersPassed";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";

            //
            // labelFiltersBlocked
            //
            resources.ApplyResources(this.labelFiltersBlocked, "labelFiltersBlocked");
            this.labelFiltersBlocked.Name = "labelFiltersBlocked";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";

            // 
            // tBSelectedFilter
            // 
            this.tBSelectedFilter.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // tBSelectedFilter.Border
            // 
            this.tBSelectedFilter.Border.Class = "TextBoxBorder";
            this.tBSelectedFilter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tBSelectedFilter.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.tBSelectedFilter, "tBSelectedFilter");
            this.tBSelectedFilter.Name = "tBSelectedFilter";
            this.tBSelectedFilter.ReadOnly = true;

            // 
            // lBFilters
            // 
            this.lBFilters.FormattingEnabled = true;
            resources.ApplyResources(this.lBFilters, "lBFilters");
            this.lBFilters.Name = "lBFilters";
            this.lBFilters.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lBFilters_MouseDoubleClick);
            this.lBFilters.SelectedIndexChanged += new System.EventHandler(this.lBFilters_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelGroupName
            // 
            resources.ApplyResources(this.labelGroupName, "labelGroupName");
            this.labelGroupName.Name = "labelGroupName";

            // 
            // panelButGroup
            // 
            this.panelButGroup.Icon = ((System.Drawing.Icon)(resources.GetObject("panelButGroup.Icon")));
            this.panelButGroup.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.panelButGroup.Name = "panelButGroup";
            this.panelButGroup.OptionGroup = "navBar";
            resources.ApplyResources(this.panelButGroup, "panelButGroup");

            // 
            // navigationPanePanel3
            // 
            this.navigationPanePanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.navigationPanePanel3.Controls.Add(this.labelFilterstate);
            this.navigationPanePanel3.Controls.Add(this.groupBox6);
            this.navigationPanePanel3.Controls.Add(this.groupBox5);
            this.navigationPanePanel3.Controls.Add(this.tBFilterString);
            this.navigationPanePanel3.Controls.Add(this.labelFilterName);
            resources.ApplyResources(this.navigationPanePanel3, "navigationPanePanel3");
            this.navigationPanePanel3.Name = "navigationPanePanel3";
            this.navigationPanePanel3.ParentItem = this.panelButFilter;
            // 
            // navigationPanePanel3.Style
            // 
            this.navigationPanePanel3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.navigationPanePanel3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.navigationPanePanel3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ControlBackground;
            this.navigationPanePanel3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.navigationPanePanel3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.navigationPanePanel3.Style.GradientAngle = 90;
            // 
            // labelFilterstate
            // 
            resources.ApplyResources(this.labelFilterstate, "labelFilterstate");
            this.labelFilterstate.Name = "labelFilterstate";

          // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.labelFilterPassedTotal);
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.labelFilterBlockedTotal);
            this.groupBox6.Controls.Add(this.label34);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;

            // 
            // labelFilterPassedTotal
            // 
            resources.ApplyResources(this.labelFilterPassedTotal, "labelFilterPassedTotal");
            this.labelFilterPassedTotal.Name = "labelFilterPassedTotal";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";

            //
            // labelFilterBlockedTotal
            //
            resources.ApplyResources(this.labelFilterBlockedTotal, "labelFilterBlockedTotal");
            this.labelFilterBlockedTotal.Name = "labelFilterBlockedTotal";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";

            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelFilterPassed);
            this.groupBox5.Controls.Add(this.label31);
            this.groupBox5.Controls.Add(this.labelFilterBlocked);
            this.groupBox5.Controls.Add(this.label33);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;

            // 
            // labelFilterPassed
            // 
            resources.ApplyResources(this.labelFilterPassed, "labelFilterPassed");
            this.labelFilterPassed.Name = "labelFilterPassed";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";

            //
            // labelFilterBlocked
            //
            resources.ApplyResources(this.labelFilterBlocked, "labelFilterBlocked");
            this.labelFilterBlocked.Name = "labelFilterBlocked";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";

            // 
            // tBFilterString
            // 
            this.tBFilterString.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tBFilterString.ForeColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.tBFilterString, "tBFilterString");
            this.tBFilterString.Name = "tBFilterString";
            this.tBFilterString.ReadOnly = true;

            // 
            // labelFilterName
            // 
            resources.ApplyResources(this.labelFilterName, "labelFilterName");
            this.labelFilterName.Name = "labelFilterName";

            // 
            // panelButFilter
            // 
            this.panelButFilter.Icon = ((System.Drawing.Icon)(resources.GetObject("panelButFilter.Icon")));
            this.panelButFilter.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.panelButFilter.Name = "panelButFilter";
            this.panelButFilter.OptionGroup = "navBar";
            resources.ApplyResources(this.panelButFilter, "panelButFilter");

            // 
            // navigationPanePanel1
            // 
            this.navigationPanePanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.navigationPanePanel1.Controls.Add(this.labelOperatorSmsInfo);
            this.navigationPanePanel1.Controls.Add(this.groupBox4);
            this.navigationPanePanel1.Controls.Add(this.groupBox3);
            this.navigationPanePanel1.Controls.Add(this.labelOperatorMobile);
            this.navigationPanePanel1.Controls.Add(this.labelOperatorEmail);
            this.navigationPanePanel1.Controls.Add(this.label24);
            this.navigationPanePanel1.Controls.Add(this.label23);
            this.navigationPanePanel1.Controls.Add(this.labelOperatorName);
            resources.ApplyResources(this.navigationPanePanel1, "navigationPanePanel1");
            this.navigationPanePanel1.Name = "navigationPanePanel1";
            this.navigationPanePanel1.ParentItem = this.panelButOperator;
            // 
            // navigationPanePanel1.Style
            // 
            this.navigationPanePanel1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.navigationPanePanel1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.navigationPanePanel1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ControlBackground;
            this.navigationPanePanel1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.navigationPanePanel1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.navigationPanePanel1.Style.GradientAngle = 90;
            // 
            // labelOperatorSmsInfo
            // 
            resources.ApplyResources(this.labelOperatorSmsInfo, "labelOperatorSmsInfo");
            this.labelOperatorSmsInfo.Name = "labelOperatorSmsInfo";
            //
            // groupBox4
            //
            this.groupBox4.Controls.Add(this.labelOperatorFirst);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.labelOperatorAlarmsAckTotal);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Controls.Add(this.labelOperatorAlarmsTotal);
            this.groupBox4.Controls.Add(this.label30);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;

            // 
            // labelOperatorFirst
            // 
            resources.ApplyResources(this.labelOperatorFirst, "labelOperatorFirst");
            this.labelOperatorFirst.Name = "labelOperatorFirst";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";

            //
            // labelOperatorAlarmsAckTotal
            //
            resources.ApplyResources(this.labelOperatorAlarmsAckTotal, "labelOperatorAlarmsAckTotal");
            this.labelOperatorAlarmsAckTotal.Name = "labelOperatorAlarmsAckTotal";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";

            //
            // labelOperatorAlarmsTotal
            //
            resources.ApplyResources(this.labelOperatorAlarmsTotal, "labelOperatorAlarmsTotal");
            this.labelOperatorAlarmsTotal.Name = "labelOperatorAlarmsTotal";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";

            //
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.labelOperatorLatest);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.labelOperatorAlarmsAcknowledged);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.labelOperatorAlarmsRecieved);
            this.groupBox3.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;

            // 
            // labelOperatorLatest
            // 
            resources.ApplyResources(this.labelOperatorLatest, "labelOperatorLatest");
            this.labelOperatorLatest.Name = "labelOperatorLatest";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";

            //
            // labelOperatorAlarmsAcknowledged
            //
            resources.ApplyResources(this.labelOperatorAlarmsAcknowledged, "labelOperatorAlarmsAcknowledged");
            this.labelOperatorAlarmsAcknowledged.Name = "labelOperatorAlarmsAcknowledged";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";

            //
            // labelOperatorAlarmsRecieved
            //
            resources.ApplyResources(this.labelOperatorAlarmsRecieved, "labelOperatorAlarmsRecieved");
            this.labelOperatorAlarmsRecieved.Name = "labelOperatorAlarmsRecieved";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";

            // 
            // labelOperatorMobile
            // 
            resources.ApplyResources(this.labelOperatorMobile, "labelOperatorMobile");
            this.labelOperatorMobile.Name = "labelOperatorMobile";

            //
            // labelOperatorEmail
            //
            resources.ApplyResources(this.labelOperatorEmail, "labelOperatorEmail");
            this.labelOperatorEmail.Name = "labelOperatorEmail";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";

            //
            // label23
            //
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            
            // 
            // labelOperatorName
            // 
            resources.ApplyResources(this.labelOperatorName, "labelOperatorName");
            this.labelOperatorName.Name = "labelOperatorName";
            
            // 
            // panelButOperator
            // 
            this.panelButOperator.Icon = ((System.Drawing.Icon)(resources.GetObject("panelButOperator.Icon")));
            this.panelButOperator.Image = global::AlarmManagementSystem.Properties.Resources.operator16;
            this.panelButOperator.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.panelButOperator.Name = "panelButOperator";
            this.panelButOperator.OptionGroup = "navBar";
            resources.ApplyResources(this.panelButOperator, "panelButOperator");
            // 
            // navigationPanePanel2
            // 
            this.navigationPanePanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.navigationPanePanel2.Controls.Add(this.groupBox8);
            this.navigationPanePanel2.Controls.Add(this.groupBox7);
            this.navigationPanePanel2.Controls.Add(this.labelServerName);
            resources.ApplyResources(this.navigationPanePanel2, "navigationPanePanel2");
            this.navigationPanePanel2.Name = "navigationPanePanel2";
            this.navigationPanePanel2.ParentItem = this.panelButServer;
            // 
            // navigationPanePanel2.Style
            // 
            this.navigationPanePanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.navigationPanePanel2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.navigationPanePanel2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ControlBackground;
            this.navigationPanePanel2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.navigationPanePanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.navigationPanePanel2.Style.GradientAngle = 90;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.labelServerLatestAlarm);
            this.groupBox8.Controls.Add(this.labelServerAckTotal);
            this.groupBox8.Controls.Add(this.labelServerAckSession);
            this.groupBox8.Controls.Add(this.label32);
            this.groupBox8.Controls.Add(this.label29);
            this.groupBox8.Controls.Add(this.labelServerAlarmsTotal);
            this.groupBox8.Controls.Add(this.label27);
            this.groupBox8.Controls.Add(this.label19);
            this.groupBox8.Controls.Add(this.labelServerAlarmsSession);
            this.groupBox8.Controls.Add(this.label12);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;

            // 
            // labelServerLatestAlarm
            // 
            resources.ApplyResources(this.labelServerLatestAlarm, "labelServerLatestAlarm");
            this.labelServerLatestAlarm.Name = "labelServerLatestAlarm";

            //
            // labelServerAckTotal
            //
            resources.ApplyResources(this.labelServerAckTotal, "labelServerAckTotal");
            this.labelServerAckTotal.Name = "labelServerAckTotal";

            //
            // labelServerAckSession
            //
            resources.ApplyResources(this.labelServerAckSession, "labelServerAckSession");
            this.labelServerAckSession.Name = "labelServerAckSession";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";

            //
            // labelServerAlarmsTotal
            //
            resources.ApplyResources(this.labelServerAlarmsTotal, "labelServerAlarmsTotal");
            this.labelServerAlarmsTotal.Name = "labelServerAlarmsTotal";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";

            //
            // label19
            //
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";

            //
            // labelServerAlarmsSession
            //
            resources.ApplyResources(this.labelServerAlarmsSession, "labelServerAlarmsSession");
            this.labelServerAlarmsSession.Name = "labelServerAlarmsSession";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";

            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.labelServerUptime);
            this.groupBox7.Controls.Add(this.labelServerFirstConnection);
            this.groupBox7.Controls.Add(this.labelServerLastConnection);
            this.groupBox7.Controls.Add(this.label16);
            this.groupBox7.Controls.Add(this.labelServerConnState);
            this.groupBox7.Controls.Add(this.label15);
            this.groupBox7.Controls.Add(this.label21);
            this.groupBox7.Controls.Add(this.label14);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;

            // 
            // labelServerUptime
            // 
            resources.ApplyResources(this.labelServerUptime, "labelServerUptime");
            this.labelServerUptime.Name = "labelServerUptime";
            // 
            // labelServerFirstConnection
            // 
            resources.ApplyResources(this.labelServerFirstConnection, "labelServerFirstConnection");
            this.labelServerFirstConnection.Name = "labelServerFirstConnection";

            //
            // labelServerLastConnection
            //
            resources.ApplyResources(this.labelServerLastConnection, "labelServerLastConnection");
            this.labelServerLastConnection.Name = "labelServerLastConnection";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";

            // 
            // labelServerConnState
            // 
            this.labelServerConnState.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.labelServerConnState, "labelServerConnState");
            this.labelServerConnState.Name = "labelServerConnState";

            //
            // label15
            //
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";

            //
            // label21
            //
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";

            // 
            // labelServerName
            // 
            resources.ApplyResources(this.labelServerName, "labelServerName");
            this.labelServerName.Name = "labelServerName";

            // 
            // panelButServer
            // 
            this.panelButServer.Icon = ((System.Drawing.Icon)(resources.GetObject("panelButServer.Icon")));
            this.panelButServer.Image = global::AlarmManagementSystem.Properties.Resources.server16;
            this.panelButServer.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.panelButServer.Name = "panelButServer";
            this.panelButServer.OptionGroup = "navBar";
            resources.ApplyResources(this.panelButServer, "panelButServer");
            // 
            // tabStatus
            // 
            this.tabStatus.AttachedControl = this.tabControlPanel4;
            this.tabStatus.Name = "tabStatus";
            resources.ApplyResources(this.tabStatus, "tabStatus");
            this.tabStatus.Click += new System.EventHandler(this.tabStatus_Click);
            // 
            // tabControlPanel3
            // 
            this.tabControlPanel3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tabControlPanel3.Controls.Add(this.panel10);
            this.tabControlPanel3.Controls.Add(this.panel9);
            resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
            this.tabControlPanel3.Name = "tabControlPanel3";
            this.tabControlPanel3.TabItem = this.tabEventLog;
            // 
            // tabControlPanel3.Style
            // 
            this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(247, 251, 255);
            this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(146, 165, 199);
            this.tabControlPanel3.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel3.Style.GradientAngle = 90;
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.White;
            this.panel10.Controls.Add(this.tBEventLogFiltered);
            this.panel10.Controls.Add(this.tBEventLog);
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // tBEventLogFiltered
            // 
            this.tBEventLogFiltered.BackColor = System.Drawing.Color.White;
            this.tBEventLogFiltered.CausesValidation = false;
            resources.ApplyResources(this.tBEventLogFiltered, "tBEventLogFiltered");
            this.tBEventLogFiltered.Name = "tBEventLogFiltered";
            this.tBEventLogFiltered.ReadOnly = true;
            // 
            // tBEventLog
            // 
            this.tBEventLog.BackColor = System.Drawing.Color.White;
            this.tBEventLog.CausesValidation = false;
            resources.ApplyResources(this.tBEventLog, "tBEventLog");
            this.tBEventLog.Name = "tBEventLog";
            this.tBEventLog.ReadOnly = true;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Transparent;
            this.panel9.Controls.Add(this.panelLogfilter);
            this.panel9.Controls.Add(this.bOpenFileLogFolder);
            this.panel9.Controls.Add(this.bClear);
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // panelLogfilter
            // 
            this.panelLogfilter.BackColor = System.Drawing.Color.Transparent;
            this.panelLogfilter.Controls.Add(this.label10);
            this.panelLogfilter.Controls.Add(this.buttonClearLogFilter);
            this.panelLogfilter.Controls.Add(this.tBLogFilter);
            resources.ApplyResources(this.panelLogfilter, "panelLogfilter");
            this.panelLogfilter.Name = "panelLogfilter";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            //
            // buttonClearLogFilter
            //
            this.buttonClearLogFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonClearLogFilter.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.buttonClearLogFilter, "buttonClearLogFilter");
            this.buttonClearLogFilter.Name = "buttonClearLogFilter";
            this.buttonClearLogFilter.Click += new System.EventHandler(this.buttonClearLogFilter_Click);
            // 
            // tBLogFilter
            // 
            resources.ApplyResources(this.tBLogFilter, "tBLogFilter");
            this.tBLogFilter.Name = "tBLogFilter";
            this.toolTip1.SetToolTip(this.tBLogFilter, resources.GetString("tBLogFilter.ToolTip"));
            this.tBLogFilter.TextChanged += new System.EventHandler(this.tBLogFilter_TextChanged);
            //
            // bOpenFileLogFolder
            //
            this.bOpenFileLogFolder.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bOpenFileLogFolder.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.bOpenFileLogFolder, "bOpenFileLogFolder");
            this.bOpenFileLogFolder.Name = "bOpenFileLogFolder";
            this.bOpenFileLogFolder.Click += new System.EventHandler(this.bOpenFileLogFolder_Click);
            // 
            // bClear
            // 
            this.bClear.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.bClear.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.bClear, "bClear");
            this.bClear.Name = "bClear";
            this.bClear.Click += new System.EventHandler(this.bClear_Click);
            // 
            // tabEventLog
            // 
            this.tabEventLog.AttachedControl = this.tabControlPanel3;
            this.tabEventLog.Name = "tabEventLog";
            resources.ApplyResources(this.tabEventLog, "tabEventLog");
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // contextMenuSeleted
            //
            this.contextMenuSeleted.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopy,
            this.CopyDayToolStripMenuItem,
            this.toolStripMenuItemCut,
            this.toolStripMenuItemDelete,
            this.recurrenceToolStripMenuItem,
            this.addOperatorToolStripMenuItem,
            this.moveToToolStripMenuItem});
            this.contextMenuSeleted.Name = "contextMenuSeleted";
            resources.ApplyResources(this.contextMenuSeleted, "contextMenuSeleted");
            // 
            // toolStripMenuItemCopy
            // 
            resources.ApplyResources(this.toolStripMenuItemCopy, "toolStripMenuItemCopy");
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            //
            // CopyDayToolStripMenuItem
            //
            this.CopyDayToolStripMenuItem.Name = "CopyDayToolStripMenuItem";
            resources.ApplyResources(this.CopyDayToolStripMenuItem, "CopyDayToolStripMenuItem");
            this.CopyDayToolStripMenuItem.Click += new System.EventHandler(this.CopyDayToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCut
            // 
            resources.ApplyResources(this.toolStripMenuItemCut, "toolStripMenuItemCut");
            this.toolStripMenuItemCut.Name = "toolStripMenuItemCut";
            this.toolStripMenuItemCut.Click += new System.EventHandler(this.buttonCut_Click);
            //
            // toolStripMenuItemDelete
            //
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            resources.ApplyResources(this.toolStripMenuItemDelete, "toolStripMenuItemDelete");
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            //
            // recurrenceToolStripMenuItem
            //
            this.recurrenceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.breakToolStripMenuItem,
            this.editToolStripMenuItem,
            this.exceptThisDayToolStripMenuItem,
            this.enableRecurrencesThisDayToolStripMenuItem,
            this.goTofirstToolStripMenuItem});
            this.recurrenceToolStripMenuItem.Name = "recurrenceToolStripMenuItem";
            resources.ApplyResources(this.recurrenceToolStripMenuItem, "recurrenceToolStripMenuItem");
            // 
            // breakToolStripMenuItem
            // 
            this.breakToolStripMenuItem.Name = "breakToolStripMenuItem";
            resources.ApplyResources(this.breakToolStripMenuItem, "breakToolStripMenuItem");
            this.breakToolStripMenuItem.Click += new System.EventHandler(this.breakToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // exceptThisDayToolStripMenuItem
            // 
            this.exceptThisDayToolStripMenuItem.Name = "exceptThisDayToolStripMenuItem";
            resources.ApplyResources(this.exceptThisDayToolStripMenuItem, "exceptThisDayToolStripMenuItem");
            this.exceptThisDayToolStripMenuItem.Click += new System.EventHandler(this.exceptThisDayToolStripMenuItem_Click);
            // 
            // enableRecurrencesThisDayToolStripMenuItem
            // 
            this.enableRecurrencesThisDayToolStripMenuItem.Name = "enableRecurrencesThisDayToolStripMenuItem";
            resources.ApplyResources(this.enableRecurrencesThisDayToolStripMenuItem, "enableRecurrencesThisDayToolStripMenuItem");
            this.enableRecurrencesThisDayToolStripMenuItem.Click += new System.EventHandler(this.enableRecToolStripMenuItem_Click);
            // 
            // goTofirstToolStripMenuItem
            // 
            this.goTofirstToolStripMenuItem.Name = "goTofirstToolStripMenuItem";
            resources.ApplyResources(this.goTofirstToolStripMenuItem, "goTofirstToolStripMenuItem");
            this.goTofirstToolStripMenuItem.Click += new System.EventHandler(this.goTofirstToolStripMenuItem_Click);
            //
            // addOperatorToolStripMenuItem
            //
            this.addOperatorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.operatorToolStripMenuItem,
            this.backupToolStripMenuItem,
            this.referenceToolStripMenuItem});
            this.addOperatorToolStripMenuItem.Name = "addOperatorToolStripMenuItem";
            resources.ApplyResources(this.addOperatorToolStripMenuItem, "addOperatorToolStripMenuItem");
            // 
            // operatorToolStripMenuItem
            // 
            this.operatorToolStripMenuItem.Name = "operatorToolStripMenuItem";
            resources.ApplyResources(this.operatorToolStripMenuItem, "operatorToolStripMenuItem");
            // 
            // backupToolStripMenuItem
            // 
            this.backupToolStripMenuItem.Name = "backupToolStripMenuItem";
            resources.ApplyResources(this.backupToolStripMenuItem, "backupToolStripMenuItem");
            // 
            // referenceToolStripMenuItem
            // 
            this.referenceToolStripMenuItem.Name = "referenceToolStripMenuItem";
            resources.ApplyResources(this.referenceToolStripMenuItem, "referenceToolStripMenuItem");
            // 
            // moveToToolStripMenuItem
            // 
            this.moveToToolStripMenuItem.Name = "moveToToolStripMenuItem";
            resources.ApplyResources(this.moveToToolStripMenuItem, "moveToToolStripMenuItem");

            // 
           // toolTip1
            // 
            this.toolTip1.Active = false;
            this.toolTip1.AutomaticDelay = 200;

            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.AllowCurrentPage = true;
            this.printDialog1.AllowSelection = true;
            this.printDialog1.AllowSomePages = true;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.PrintToFile = true;
            this.printDialog1.UseEXDialog = true;

            //
            // pageSetupDialog1
            //
            this.pageSetupDialog1.Document = this.printDocument1;
            this.pageSetupDialog1.EnableMetric = true;

            //
            // fileConfigWatcher
            //
            this.fileConfigWatcher.EnableRaisingEvents = true;
            this.fileConfigWatcher.Filter = "*.ams";
            this.fileConfigWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.fileConfigWatcher.SynchronizingObject = this;

            //
            // fileWatcherChecker
            //
            this.fileWatcherChecker.EnableRaisingEvents = true;
            this.fileWatcherChecker.Filter = "*.chk";
            this.fileWatcherChecker.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.fileWatcherChecker.SynchronizingObject = this;

            //
            // imageList2
            //
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "server16backup.ico");
            this.imageList2.Images.SetKeyName(1, "server16backupactive.ico");

            // 
            // styleManager1
            //
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Black;

            //
            // cultureManager
            //
            this.cultureManager.ManagedControl = this;
            //
            // MainForm
            //


            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(252,252,252);
            
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ribbonCalendar);
            this.Controls.Add(this.barLeftDockSite);
            this.Controls.Add(this.barRightDockSite);
            this.Controls.Add(this.barTopDockSite);
            this.Controls.Add(this.barBottomDockSite);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.MouseMove += new MouseEventHandler(this.MainForm_MouseMove);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.MainForm_HelpRequested);
            // 
            // contextMenuCalendar
            // 
            this.contextMenuCalendar.ResumeLayout(false);
            // 
            // ribbonCalendar
            // 
            this.ribbonCalendar.ResumeLayout(false);
            this.ribbonCalendar.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonPlan.ResumeLayout(false);
            this.ribbonPanel3.ResumeLayout(false);
            this.ribbonPanel2.ResumeLayout(false);
            // 
            // dockSite4
            // 
            this.dockSite4.ResumeLayout(false);
            // 
            // statusBar1
            // 
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).EndInit();
            // 
            // tabControl1
            // 
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.tabControlPanel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            // 
            // dataGridViewOpcAlarms
            // 
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOpcAlarms)).EndInit();
            // 
            // dataGridViewSmsAlarms
            // 
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSmsAlarms)).EndInit();
            // 
            // contextMenuAlarmLog
            // 
            this.contextMenuAlarmLog.ResumeLayout(false);
            // 
            // dataGridAlarms
            // 
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAlarms)).EndInit();
            // 
            // tabStrip1
            // 
            this.tabStrip1.ResumeLayout(false);
            this.panelPassedByFilter.ResumeLayout(false);
            this.panelPassedByFilter.PerformLayout();
            this.tabControlPanel4.ResumeLayout(false);
            this.panelOverview.ResumeLayout(false);
            //
            // naviPanel
            //
            this.naviPanel.ResumeLayout(false);
            this.navigationPanePanel4.ResumeLayout(false);
            this.navigationPanePanel4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.navigationPanePanel5.ResumeLayout(false);
            this.navigationPanePanel5.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.navigationPanePanel3.ResumeLayout(false);
            this.navigationPanePanel3.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.navigationPanePanel1.ResumeLayout(false);
            this.navigationPanePanel1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.navigationPanePanel2.ResumeLayout(false);
            this.navigationPanePanel2.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.tabControlPanel3.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panelLogfilter.ResumeLayout(false);
            this.panelLogfilter.PerformLayout();

            //
            // contextMenuSeleted
            // 
            this.contextMenuSeleted.ResumeLayout(false);


            ((System.ComponentModel.ISupportInitialize)(this.fileConfigWatcher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileWatcherChecker)).EndInit();
            this.ResumeLayout(false);
        }
     }
}
