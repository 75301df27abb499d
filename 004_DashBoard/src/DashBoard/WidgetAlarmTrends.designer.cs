namespace DashBoard
{
    partial class WidgetAlarmTrends
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WidgetAlarmTrends));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.clientPanel = new System.Windows.Forms.Panel();
            this.panelPie = new System.Windows.Forms.Panel();
            this.panelInfoAndPie = new System.Windows.Forms.Panel();
            this.pieChart1 = new DashBoard.PieChart();
            this.panelLeftBack = new DevComponents.DotNetBar.PanelEx();
            this.panelInfo = new DevComponents.DotNetBar.PanelEx();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.panelGridHeader = new System.Windows.Forms.Panel();
            this.tabControlAlarmGrid = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabGridHeader = new DevComponents.DotNetBar.TabItem(this.components);
            this.panelGrid = new DevComponents.DotNetBar.PanelEx();
            this.dataGridAlarms = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.alarmSpiker = new DashBoard.AlarmSpiker();
            this.panelTop = new DevComponents.DotNetBar.PanelEx();
            this.panelViewSelect = new System.Windows.Forms.Panel();
            this.comboBoxView = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelNavigator = new System.Windows.Forms.Panel();
            this.buttonRefresh = new DevComponents.DotNetBar.ButtonX();
            this.buttonForward = new DevComponents.DotNetBar.ButtonX();
            this.buttonBack = new DevComponents.DotNetBar.ButtonX();
            this.buttonHome = new DevComponents.DotNetBar.ButtonX();
            this.timerRefreshActiveAlarms = new System.Windows.Forms.Timer(this.components);
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.clientPanel.SuspendLayout();
            this.panelPie.SuspendLayout();
            this.panelInfoAndPie.SuspendLayout();
            this.panelLeftBack.SuspendLayout();
            this.panelInfo.SuspendLayout();
            this.panelGridHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAlarmGrid)).BeginInit();
            this.tabControlAlarmGrid.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAlarms)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelViewSelect.SuspendLayout();
            this.panelNavigator.SuspendLayout();
            this.SuspendLayout();
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.panelPie);
            this.clientPanel.Controls.Add(this.panelTop);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            // 
            // panelPie
            // 
            this.panelPie.BackColor = System.Drawing.Color.White;
            this.panelPie.Controls.Add(this.panelInfoAndPie);
            this.panelPie.Controls.Add(this.panelGrid);
            resources.ApplyResources(this.panelPie, "panelPie");
            this.panelPie.Name = "panelPie";
            // 
            // panelInfoAndPie
            // 
            this.panelInfoAndPie.Controls.Add(this.pieChart1);
            this.panelInfoAndPie.Controls.Add(this.panelLeftBack);
            resources.ApplyResources(this.panelInfoAndPie, "panelInfoAndPie");
            this.panelInfoAndPie.Name = "panelInfoAndPie";
            // 
            // pieChart1
            // 
            this.pieChart1.CenterColor = System.Drawing.Color.GreenYellow;
            this.pieChart1.CenterSlice = null;
            this.pieChart1.CenterText = "Areas";
            resources.ApplyResources(this.pieChart1, "pieChart1");
            this.pieChart1.Name = "pieChart1";
            this.pieChart1.View = DashBoard.PieViewModes.OverView;
            this.pieChart1.rightClick += new System.EventHandler<System.EventArgs>(this.pieChart1_rightClick);
            this.pieChart1.sliceSelected += new System.EventHandler<System.EventArgs>(this.pieChart1_sliceSelected);
            this.pieChart1.Resize += new System.EventHandler(this.pieChart1_Resize);
            this.pieChart1.centerSelected += new System.EventHandler<System.EventArgs>(this.pieChart1_centerSelected);
            // 
            // panelLeftBack
            // 
            this.panelLeftBack.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelLeftBack.Controls.Add(this.panelInfo);
            this.panelLeftBack.Controls.Add(this.panelGridHeader);
            resources.ApplyResources(this.panelLeftBack, "panelLeftBack");
            this.panelLeftBack.MinimumSize = new System.Drawing.Size(240, 0);
            this.panelLeftBack.Name = "panelLeftBack";
            this.panelLeftBack.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelLeftBack.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelLeftBack.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelLeftBack.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelLeftBack.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelLeftBack.Style.GradientAngle = 90;
            // 
            // panelInfo
            // 
            resources.ApplyResources(this.panelInfo, "panelInfo");
            this.panelInfo.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelInfo.Controls.Add(this.labelX17);
            this.panelInfo.Controls.Add(this.labelX16);
            this.panelInfo.Controls.Add(this.labelX15);
            this.panelInfo.Controls.Add(this.labelX14);
            this.panelInfo.Controls.Add(this.labelX13);
            this.panelInfo.Controls.Add(this.labelX12);
            this.panelInfo.Controls.Add(this.labelX11);
            this.panelInfo.Controls.Add(this.labelX10);
            this.panelInfo.Controls.Add(this.labelX9);
            this.panelInfo.Controls.Add(this.labelX8);
            this.panelInfo.Controls.Add(this.labelX7);
            this.panelInfo.Controls.Add(this.labelX6);
            this.panelInfo.Controls.Add(this.labelX5);
            this.panelInfo.Controls.Add(this.labelX4);
            this.panelInfo.Controls.Add(this.labelX3);
            this.panelInfo.Controls.Add(this.labelX2);
            this.panelInfo.Controls.Add(this.labelX1);
            this.panelInfo.MaximumSize = new System.Drawing.Size(0, 1000);
            this.panelInfo.MinimumSize = new System.Drawing.Size(240, 0);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelInfo.Style.BackColor1.Color = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelInfo.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelInfo.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelInfo.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelInfo.Style.BorderWidth = 0;
            this.panelInfo.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelInfo.Style.GradientAngle = 90;
            // 
            // labelX17
            // 
            this.labelX17.BackgroundStyle.Class = "";
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX17, "labelX17");
            this.labelX17.Name = "labelX17";
            this.labelX17.PaddingLeft = 6;
            // 
            // labelX16
            // 
            this.labelX16.BackgroundStyle.Class = "";
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX16, "labelX16");
            this.labelX16.Name = "labelX16";
            this.labelX16.PaddingLeft = 6;
            // 
            // labelX15
            // 
            this.labelX15.BackgroundStyle.Class = "";
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX15, "labelX15");
            this.labelX15.Name = "labelX15";
            this.labelX15.PaddingLeft = 6;
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.Class = "";
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX14, "labelX14");
            this.labelX14.Name = "labelX14";
            this.labelX14.PaddingLeft = 6;
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.Class = "";
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX13, "labelX13");
            this.labelX13.Name = "labelX13";
            this.labelX13.PaddingLeft = 6;
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.Class = "";
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX12, "labelX12");
            this.labelX12.Name = "labelX12";
            this.labelX12.PaddingLeft = 6;
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.Class = "";
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX11, "labelX11");
            this.labelX11.Name = "labelX11";
            this.labelX11.PaddingLeft = 6;
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.Class = "";
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX10, "labelX10");
            this.labelX10.Name = "labelX10";
            this.labelX10.PaddingLeft = 6;
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.Class = "";
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX9, "labelX9");
            this.labelX9.Name = "labelX9";
            this.labelX9.PaddingLeft = 6;
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.Class = "";
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            this.labelX8.PaddingLeft = 6;
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            this.labelX7.PaddingLeft = 6;
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX6, "labelX6");
            this.labelX6.Name = "labelX6";
            this.labelX6.PaddingLeft = 6;
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.Class = "";
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX5, "labelX5");
            this.labelX5.Name = "labelX5";
            this.labelX5.PaddingLeft = 6;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.Class = "";
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX4, "labelX4");
            this.labelX4.Name = "labelX4";
            this.labelX4.PaddingLeft = 6;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX3, "labelX3");
            this.labelX3.Name = "labelX3";
            this.labelX3.PaddingLeft = 6;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.Class = "";
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX2, "labelX2");
            this.labelX2.Name = "labelX2";
            this.labelX2.PaddingLeft = 6;
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(215)))), ((int)(((byte)(236)))));
            this.labelX1.BackgroundStyle.Class = "";
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.Name = "labelX1";
            this.labelX1.PaddingLeft = 4;
            // 
            // panelGridHeader
            // 
            this.panelGridHeader.Controls.Add(this.tabControlAlarmGrid);
            resources.ApplyResources(this.panelGridHeader, "panelGridHeader");
            this.panelGridHeader.MinimumSize = new System.Drawing.Size(0, 24);
            this.panelGridHeader.Name = "panelGridHeader";
            // 
            // tabControlAlarmGrid
            // 
            this.tabControlAlarmGrid.Animate = false;
            this.tabControlAlarmGrid.BackColor = System.Drawing.Color.White;
            this.tabControlAlarmGrid.CanReorderTabs = false;
            this.tabControlAlarmGrid.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.tabControlAlarmGrid.ColorScheme.TabBackgroundGradientAngle = 270;
            this.tabControlAlarmGrid.ColorScheme.TabItemBackground = System.Drawing.Color.White;
            this.tabControlAlarmGrid.ColorScheme.TabItemBackground2 = System.Drawing.Color.White;
            this.tabControlAlarmGrid.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F)});
            this.tabControlAlarmGrid.ColorScheme.TabItemHotBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235)))));
            this.tabControlAlarmGrid.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabControlAlarmGrid.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabControlAlarmGrid.ColorScheme.TabPanelBackground2 = System.Drawing.Color.White;
            this.tabControlAlarmGrid.ColorScheme.TabPanelBackgroundGradientAngle = 255;
            this.tabControlAlarmGrid.Controls.Add(this.tabControlPanel1);
            resources.ApplyResources(this.tabControlAlarmGrid, "tabControlAlarmGrid");
            this.tabControlAlarmGrid.MinimumSize = new System.Drawing.Size(0, 24);
            this.tabControlAlarmGrid.Name = "tabControlAlarmGrid";
            this.tabControlAlarmGrid.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlAlarmGrid.SelectedTabIndex = 0;
            this.tabControlAlarmGrid.ShowFocusRectangle = false;
            this.tabControlAlarmGrid.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005DockContent;
            this.tabControlAlarmGrid.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControlAlarmGrid.Tabs.Add(this.tabGridHeader);
            this.tabControlAlarmGrid.TabStop = false;
            this.tabControlAlarmGrid.ThemeAware = true;
            // 
            // tabControlPanel1
            // 
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 255;
            this.tabControlPanel1.TabItem = this.tabGridHeader;
            // 
            // tabGridHeader
            // 
            this.tabGridHeader.AttachedControl = this.tabControlPanel1;
            this.tabGridHeader.Name = "tabGridHeader";
            resources.ApplyResources(this.tabGridHeader, "tabGridHeader");
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelGrid.Controls.Add(this.dataGridAlarms);
            this.panelGrid.Controls.Add(this.alarmSpiker);
            this.panelGrid.MinimumSize = new System.Drawing.Size(0, 126);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelGrid.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelGrid.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            this.panelGrid.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelGrid.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelGrid.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelGrid.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelGrid.Style.GradientAngle = 90;
            // 
            // dataGridAlarms
            // 
            this.dataGridAlarms.AllowUserToAddRows = false;
            this.dataGridAlarms.AllowUserToDeleteRows = false;
            this.dataGridAlarms.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
            this.dataGridAlarms.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridAlarms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridAlarms.BackgroundColor = System.Drawing.Color.White;
            this.dataGridAlarms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridAlarms.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.dataGridAlarms, "dataGridAlarms");
            this.dataGridAlarms.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridAlarms.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.dataGridAlarms.Name = "dataGridAlarms";
            this.dataGridAlarms.PaintEnhancedSelection = false;
            this.dataGridAlarms.ReadOnly = true;
            this.dataGridAlarms.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridAlarms.ShowCellErrors = false;
            this.dataGridAlarms.ShowEditingIcon = false;
            this.dataGridAlarms.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridAlarms_CellFormatting);
            this.dataGridAlarms.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridAlarms_CellClick);
            // 
            // alarmSpiker
            // 
            this.alarmSpiker.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.alarmSpiker, "alarmSpiker");
            this.alarmSpiker.Name = "alarmSpiker";
            // 
            // panelTop
            // 
            this.panelTop.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelTop.Controls.Add(this.panelViewSelect);
            this.panelTop.Controls.Add(this.panelNavigator);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            this.panelTop.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelTop.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelTop.Style.BackColor2.Color = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelTop.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelTop.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelTop.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelTop.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelTop.Style.GradientAngle = 90;
            // 
            // panelViewSelect
            // 
            this.panelViewSelect.Controls.Add(this.comboBoxView);
            this.panelViewSelect.Controls.Add(this.label1);
            resources.ApplyResources(this.panelViewSelect, "panelViewSelect");
            this.panelViewSelect.Name = "panelViewSelect";
            // 
            // comboBoxView
            // 
            resources.ApplyResources(this.comboBoxView, "comboBoxView");
            this.comboBoxView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxView.FormattingEnabled = true;
            this.comboBoxView.Items.AddRange(new object[] {
            resources.GetString("comboBoxView.Items"),
            resources.GetString("comboBoxView.Items1"),
            resources.GetString("comboBoxView.Items2"),
            resources.GetString("comboBoxView.Items3"),
            resources.GetString("comboBoxView.Items4"),
            resources.GetString("comboBoxView.Items5")});
            this.comboBoxView.Name = "comboBoxView";
            this.comboBoxView.SelectedIndexChanged += new System.EventHandler(this.comboBoxView_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelNavigator
            // 
            this.panelNavigator.Controls.Add(this.buttonRefresh);
            this.panelNavigator.Controls.Add(this.buttonForward);
            this.panelNavigator.Controls.Add(this.buttonBack);
            this.panelNavigator.Controls.Add(this.buttonHome);
            resources.ApplyResources(this.panelNavigator, "panelNavigator");
            this.panelNavigator.Name = "panelNavigator";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonRefresh.Image")));
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonForward.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonForward, "buttonForward");
            this.buttonForward.Image = ((System.Drawing.Image)(resources.GetObject("buttonForward.Image")));
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonBack.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonHome
            // 
            this.buttonHome.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonHome.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buttonHome, "buttonHome");
            this.buttonHome.Image = ((System.Drawing.Image)(resources.GetObject("buttonHome.Image")));
            this.buttonHome.Name = "buttonHome";
            this.buttonHome.Click += new System.EventHandler(this.buttonHome_Click);
            // 
            // timerRefreshActiveAlarms
            // 
            this.timerRefreshActiveAlarms.Interval = 60000;
            this.timerRefreshActiveAlarms.Tick += new System.EventHandler(this.timerRefreshActiveAlarms_Tick);
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new IGSS.CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // WidgetAlarmTrends
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.clientPanel);
            this.Name = "WidgetAlarmTrends";
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.WidgetAlarmTrends_DragOver);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.WidgetAlarmTrends_DragDrop);
            this.Resize += new System.EventHandler(this.WidgetAlarmTrends_Resize);
            this.Controls.SetChildIndex(this.clientPanel, 0);
            this.clientPanel.ResumeLayout(false);
            this.panelPie.ResumeLayout(false);
            this.panelInfoAndPie.ResumeLayout(false);
            this.panelLeftBack.ResumeLayout(false);
            this.panelInfo.ResumeLayout(false);
            this.panelGridHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlAlarmGrid)).EndInit();
            this.tabControlAlarmGrid.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAlarms)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelViewSelect.ResumeLayout(false);
            this.panelNavigator.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel clientPanel;
        private PieChart pieChart1;
        private DevComponents.DotNetBar.PanelEx panelTop;
        private System.Windows.Forms.ComboBox comboBoxView;
        private System.Windows.Forms.Panel panelNavigator;
        private System.Windows.Forms.Panel panelPie;
        private DevComponents.DotNetBar.ButtonX buttonForward;
        private DevComponents.DotNetBar.ButtonX buttonBack;
        private DevComponents.DotNetBar.ButtonX buttonHome;
        private System.Windows.Forms.Panel panelViewSelect;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.PanelEx panelGrid;
        private DevComponents.DotNetBar.PanelEx panelInfo;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridAlarms;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private System.Windows.Forms.Panel panelGridHeader;
        private DevComponents.DotNetBar.TabControl tabControlAlarmGrid;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabGridHeader;
        private System.Windows.Forms.Timer timerRefreshActiveAlarms;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.LabelX labelX15;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX17;
        private DevComponents.DotNetBar.ButtonX buttonRefresh;
        private AlarmSpiker alarmSpiker;
        private DevComponents.DotNetBar.PanelEx panelLeftBack;
        private System.Windows.Forms.Panel panelInfoAndPie;
        private IGSS.CultureManager cultureManager;

    }

}
