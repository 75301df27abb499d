namespace IGSS
{
    partial class ClientStartPageControl
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientStartPageControl));
            this.webPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.startedInnerPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.startedDelimiterPanel = new System.Windows.Forms.Panel();
            this.startedHelp10Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp9Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp8Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp7Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp6Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp5Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp4Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp3Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp2Label = new DevComponents.DotNetBar.LabelX();
            this.startedHelp1Label = new DevComponents.DotNetBar.LabelX();
            this.recentInnerPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this.recentCreateLabel = new DevComponents.DotNetBar.LabelX();
            this.recentOpenLabel = new DevComponents.DotNetBar.LabelX();
            this.recentProject8Label = new DevComponents.DotNetBar.LabelX();
            this.recentProjectMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeFromListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentProject7Label = new DevComponents.DotNetBar.LabelX();
            this.recentProject6Label = new DevComponents.DotNetBar.LabelX();
            this.recentProject5Label = new DevComponents.DotNetBar.LabelX();
            this.recentProject4Label = new DevComponents.DotNetBar.LabelX();
            this.recentProject3Label = new DevComponents.DotNetBar.LabelX();
            this.recentProject2Label = new DevComponents.DotNetBar.LabelX();
            this.recentProject1Label = new DevComponents.DotNetBar.LabelX();
            this.recentOuterPanel = new System.Windows.Forms.Panel();
            this.startedOuterPanel = new System.Windows.Forms.Panel();
            this.clientPanel = new System.Windows.Forms.Panel();
            this.bodyPanel = new System.Windows.Forms.Panel();
            this.cultureManager = new CultureManager(this.components);
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.webPanel.SuspendLayout();
            this.startedInnerPanel.SuspendLayout();
            this.recentInnerPanel.SuspendLayout();
            this.recentProjectMenuStrip.SuspendLayout();
            this.recentOuterPanel.SuspendLayout();
            this.startedOuterPanel.SuspendLayout();
            this.clientPanel.SuspendLayout();
            this.bodyPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // webPanel
            // 
            this.webPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.webPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.webPanel.Controls.Add(this.webBrowser);
            resources.ApplyResources(this.webPanel, "webPanel");
            this.webPanel.ExpandButtonVisible = false;
            this.webPanel.Name = "webPanel";
            this.webPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.webPanel.Style.BackColor1.Color = System.Drawing.Color.White;
            this.webPanel.Style.BackColor2.Color = System.Drawing.Color.White;
            this.webPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.webPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.webPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.webPanel.Style.GradientAngle = 90;
            this.webPanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.webPanel.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.webPanel.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.webPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.webPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.webPanel.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.webPanel.TitleStyle.GradientAngle = 90;
            // 
            // webBrowser
            // 
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // startedInnerPanel
            // 
            this.startedInnerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.startedInnerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedInnerPanel.Controls.Add(this.startedDelimiterPanel);
            this.startedInnerPanel.Controls.Add(this.startedHelp10Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp9Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp8Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp7Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp6Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp5Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp4Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp3Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp2Label);
            this.startedInnerPanel.Controls.Add(this.startedHelp1Label);
            resources.ApplyResources(this.startedInnerPanel, "startedInnerPanel");
            this.startedInnerPanel.ExpandButtonVisible = false;
            this.startedInnerPanel.Name = "startedInnerPanel";
            this.startedInnerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.startedInnerPanel.Style.BackColor1.Color = System.Drawing.Color.White;
            this.startedInnerPanel.Style.BackColor2.Color = System.Drawing.Color.White;
            this.startedInnerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.startedInnerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.startedInnerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.startedInnerPanel.Style.GradientAngle = 90;
            this.startedInnerPanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.startedInnerPanel.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.startedInnerPanel.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.startedInnerPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.startedInnerPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.startedInnerPanel.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.startedInnerPanel.TitleStyle.GradientAngle = 90;
            // 
            // startedDelimiterPanel
            // 
            this.startedDelimiterPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.startedDelimiterPanel, "startedDelimiterPanel");
            this.startedDelimiterPanel.Name = "startedDelimiterPanel";
            // 
            // startedHelp10Label
            // 
            this.startedHelp10Label.BackgroundStyle.Class = "";
            this.startedHelp10Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp10Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp10Label, "startedHelp10Label");
            this.startedHelp10Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp10Label.Name = "startedHelp10Label";
            this.startedHelp10Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp10Label.Tag = "pdf GetStart.pdf";
            this.startedHelp10Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp9Label
            // 
            this.startedHelp9Label.BackgroundStyle.Class = "";
            this.startedHelp9Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp9Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp9Label, "startedHelp9Label");
            this.startedHelp9Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp9Label.Name = "startedHelp9Label";
            this.startedHelp9Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp9Label.Tag = "pdf QuickStart.pdf";
            this.startedHelp9Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp8Label
            // 
            this.startedHelp8Label.BackgroundStyle.Class = "";
            this.startedHelp8Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp8Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp8Label, "startedHelp8Label");
            this.startedHelp8Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp8Label.Name = "startedHelp8Label";
            this.startedHelp8Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp8Label.Tag = "IGSSmaster.chm HowTo/Design-Procedures/Check%20and%20Install%20(Deploy).htm";
            this.startedHelp8Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp7Label
            // 
            this.startedHelp7Label.BackgroundStyle.Class = "";
            this.startedHelp7Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp7Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp7Label, "startedHelp7Label");
            this.startedHelp7Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp7Label.Name = "startedHelp7Label";
            this.startedHelp7Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp7Label.Tag = "IGSSmaster.chm HowTo/Design-Procedures/Design%20reports.htm";
            this.startedHelp7Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp6Label
            // 
            this.startedHelp6Label.BackgroundStyle.Class = "";
            this.startedHelp6Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp6Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp6Label, "startedHelp6Label");
            this.startedHelp6Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp6Label.Name = "startedHelp6Label";
            this.startedHelp6Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp6Label.Tag = "IGSSmaster.chm HowTo/Design-Procedures/Design%20graphs.htm";
            this.startedHelp6Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp5Label
            // 
            this.startedHelp5Label.BackgroundStyle.Class = "";
            this.startedHelp5Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp5Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp5Label, "startedHelp5Label");
            this.startedHelp5Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp5Label.Name = "startedHelp5Label";
            this.startedHelp5Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp5Label.Tag = "IGSSmaster.chm HowTo/Design-Procedures/Configure%20alarms%20and%20trends.htm";
            this.startedHelp5Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp4Label
            // 
            this.startedHelp4Label.BackgroundStyle.Class = "";
            this.startedHelp4Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp4Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp4Label, "startedHelp4Label");
            this.startedHelp4Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp4Label.Name = "startedHelp4Label";
            this.startedHelp4Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp4Label.Tag = "IGSSmaster.chm HowTo/Design-Procedures/Create%20templates%20and%20objects.htm";
            this.startedHelp4Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp3Label
            // 
            this.startedHelp3Label.BackgroundStyle.Class = "";
            this.startedHelp3Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp3Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp3Label, "startedHelp3Label");
            this.startedHelp3Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp3Label.Name = "startedHelp3Label";
            this.startedHelp3Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp3Label.Tag = "IGSSmaster.chm HowTo/Design-Procedures/Design%20mimics%20and%20navigation.htm";
            this.startedHelp3Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp2Label
            // 
            this.startedHelp2Label.BackgroundStyle.Class = "";
            this.startedHelp2Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp2Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp2Label, "startedHelp2Label");
            this.startedHelp2Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp2Label.Name = "startedHelp2Label";
            this.startedHelp2Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp2Label.Tag = "IGSSmaster.chm HowTo/Design-Procedures/Create%20and%20set%20up%20a%20project.htm";
            this.startedHelp2Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // startedHelp1Label
            // 
            this.startedHelp1Label.BackgroundStyle.Class = "";
            this.startedHelp1Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.startedHelp1Label.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.startedHelp1Label, "startedHelp1Label");
            this.startedHelp1Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.startedHelp1Label.Name = "startedHelp1Label";
            this.startedHelp1Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.startedHelp1Label.Tag = "def.chm Checklist%20For%20Planning%20a%20New%20IGSS%20Project/Mandatory%20Checklist.htm";
            this.startedHelp1Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.startedHelpLabel_MouseClick);
            // 
            // recentInnerPanel
            // 
            this.recentInnerPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.recentInnerPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentInnerPanel.Controls.Add(this.recentCreateLabel);
            this.recentInnerPanel.Controls.Add(this.recentOpenLabel);
            this.recentInnerPanel.Controls.Add(this.recentProject8Label);
            this.recentInnerPanel.Controls.Add(this.recentProject7Label);
            this.recentInnerPanel.Controls.Add(this.recentProject6Label);
            this.recentInnerPanel.Controls.Add(this.recentProject5Label);
            this.recentInnerPanel.Controls.Add(this.recentProject4Label);
            this.recentInnerPanel.Controls.Add(this.recentProject3Label);
            this.recentInnerPanel.Controls.Add(this.recentProject2Label);
            this.recentInnerPanel.Controls.Add(this.recentProject1Label);
            resources.ApplyResources(this.recentInnerPanel, "recentInnerPanel");
            this.recentInnerPanel.ExpandButtonVisible = false;
            this.recentInnerPanel.Name = "recentInnerPanel";
            this.recentInnerPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.recentInnerPanel.Style.BackColor1.Color = System.Drawing.Color.White;
            this.recentInnerPanel.Style.BackColor2.Color = System.Drawing.Color.White;
            this.recentInnerPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.recentInnerPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.recentInnerPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.recentInnerPanel.Style.GradientAngle = 90;
            this.recentInnerPanel.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.recentInnerPanel.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.recentInnerPanel.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.recentInnerPanel.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.recentInnerPanel.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.recentInnerPanel.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.recentInnerPanel.TitleStyle.GradientAngle = 90;
            // 
            // recentCreateLabel
            // 
            this.recentCreateLabel.BackgroundStyle.Class = "";
            this.recentCreateLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentCreateLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.recentCreateLabel, "recentCreateLabel");
            this.recentCreateLabel.Name = "recentCreateLabel";
            this.recentCreateLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentCreateLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentCreateLabel_MouseClick);
            // 
            // recentOpenLabel
            // 
            this.recentOpenLabel.BackgroundStyle.Class = "";
            this.recentOpenLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentOpenLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.recentOpenLabel, "recentOpenLabel");
            this.recentOpenLabel.Name = "recentOpenLabel";
            this.recentOpenLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentOpenLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentOpenLabel_MouseClick);
            // 
            // recentProject8Label
            // 
            resources.ApplyResources(this.recentProject8Label, "recentProject8Label");
            this.recentProject8Label.BackgroundStyle.Class = "";
            this.recentProject8Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentProject8Label.ContextMenuStrip = this.recentProjectMenuStrip;
            this.recentProject8Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProject8Label.EnableMarkup = false;
            this.recentProject8Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.recentProject8Label.Name = "recentProject8Label";
            this.recentProject8Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentProject8Label.UseMnemonic = false;
            this.recentProject8Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentProjectLabel_MouseClick);
            this.recentProject8Label.MouseEnter += new System.EventHandler(this.recentProjectLabel_MouseEnter);
            // 
            // recentProjectMenuStrip
            // 
            this.recentProjectMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeFromListToolStripMenuItem});
            this.recentProjectMenuStrip.Name = "recentProjectMenuStrip";
            resources.ApplyResources(this.recentProjectMenuStrip, "recentProjectMenuStrip");
            // 
            // removeFromListToolStripMenuItem
            // 
            this.removeFromListToolStripMenuItem.Name = "removeFromListToolStripMenuItem";
            resources.ApplyResources(this.removeFromListToolStripMenuItem, "removeFromListToolStripMenuItem");
            this.removeFromListToolStripMenuItem.Click += new System.EventHandler(this.removeFromListToolStripMenuItem_Click);
            // 
            // recentProject7Label
            // 
            resources.ApplyResources(this.recentProject7Label, "recentProject7Label");
            this.recentProject7Label.BackgroundStyle.Class = "";
            this.recentProject7Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentProject7Label.ContextMenuStrip = this.recentProjectMenuStrip;
            this.recentProject7Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProject7Label.EnableMarkup = false;
            this.recentProject7Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.recentProject7Label.Name = "recentProject7Label";
            this.recentProject7Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentProject7Label.UseMnemonic = false;
            this.recentProject7Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentProjectLabel_MouseClick);
            this.recentProject7Label.MouseEnter += new System.EventHandler(this.recentProjectLabel_MouseEnter);
            // 
            // recentProject6Label
            // 
            resources.ApplyResources(this.recentProject6Label, "recentProject6Label");
            this.recentProject6Label.BackgroundStyle.Class = "";
            this.recentProject6Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentProject6Label.ContextMenuStrip = this.recentProjectMenuStrip;
            this.recentProject6Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProject6Label.EnableMarkup = false;
            this.recentProject6Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.recentProject6Label.Name = "recentProject6Label";
            this.recentProject6Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentProject6Label.UseMnemonic = false;
            this.recentProject6Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentProjectLabel_MouseClick);
            this.recentProject6Label.MouseEnter += new System.EventHandler(this.recentProjectLabel_MouseEnter);
            // 
            // recentProject5Label
            // 
            resources.ApplyResources(this.recentProject5Label, "recentProject5Label");
            this.recentProject5Label.BackgroundStyle.Class = "";
            this.recentProject5Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentProject5Label.ContextMenuStrip = this.recentProjectMenuStrip;
            this.recentProject5Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProject5Label.EnableMarkup = false;
            this.recentProject5Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.recentProject5Label.Name = "recentProject5Label";
            this.recentProject5Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentProject5Label.UseMnemonic = false;
            this.recentProject5Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentProjectLabel_MouseClick);
            this.recentProject5Label.MouseEnter += new System.EventHandler(this.recentProjectLabel_MouseEnter);
            // 
            // recentProject4Label
            // 
            resources.ApplyResources(this.recentProject4Label, "recentProject4Label");
            this.recentProject4Label.BackgroundStyle.Class = "";
            this.recentProject4Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentProject4Label.ContextMenuStrip = this.recentProjectMenuStrip;
            this.recentProject4Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProject4Label.EnableMarkup = false;
            this.recentProject4Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.recentProject4Label.Name = "recentProject4Label";
            this.recentProject4Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentProject4Label.UseMnemonic = false;
            this.recentProject4Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentProjectLabel_MouseClick);
            this.recentProject4Label.MouseEnter += new System.EventHandler(this.recentProjectLabel_MouseEnter);
            // 
            // recentProject3Label
            // 
            resources.ApplyResources(this.recentProject3Label, "recentProject3Label");
            this.recentProject3Label.BackgroundStyle.Class = "";
            this.recentProject3Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentProject3Label.ContextMenuStrip = this.recentProjectMenuStrip;
            this.recentProject3Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProject3Label.EnableMarkup = false;
            this.recentProject3Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.recentProject3Label.Name = "recentProject3Label";
            this.recentProject3Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentProject3Label.UseMnemonic = false;
            this.recentProject3Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentProjectLabel_MouseClick);
            this.recentProject3Label.MouseEnter += new System.EventHandler(this.recentProjectLabel_MouseEnter);
            // 
            // recentProject2Label
            // 
            resources.ApplyResources(this.recentProject2Label, "recentProject2Label");
            this.recentProject2Label.BackgroundStyle.Class = "";
            this.recentProject2Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentProject2Label.ContextMenuStrip = this.recentProjectMenuStrip;
            this.recentProject2Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProject2Label.EnableMarkup = false;
            this.recentProject2Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.recentProject2Label.Name = "recentProject2Label";
            this.recentProject2Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentProject2Label.UseMnemonic = false;
            this.recentProject2Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentProjectLabel_MouseClick);
            this.recentProject2Label.MouseEnter += new System.EventHandler(this.recentProjectLabel_MouseEnter);
            // 
            // recentProject1Label
            // 
            resources.ApplyResources(this.recentProject1Label, "recentProject1Label");
            this.recentProject1Label.BackgroundStyle.Class = "";
            this.recentProject1Label.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.recentProject1Label.ContextMenuStrip = this.recentProjectMenuStrip;
            this.recentProject1Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recentProject1Label.EnableMarkup = false;
            this.recentProject1Label.ForeColor = System.Drawing.SystemColors.WindowText;
            this.recentProject1Label.Name = "recentProject1Label";
            this.recentProject1Label.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.recentProject1Label.UseMnemonic = false;
            this.recentProject1Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.recentProjectLabel_MouseClick);
            this.recentProject1Label.MouseEnter += new System.EventHandler(this.recentProjectLabel_MouseEnter);
            // 
            // recentOuterPanel
            // 
            this.recentOuterPanel.Controls.Add(this.recentInnerPanel);
            resources.ApplyResources(this.recentOuterPanel, "recentOuterPanel");
            this.recentOuterPanel.Name = "recentOuterPanel";
            // 
            // startedOuterPanel
            // 
            resources.ApplyResources(this.startedOuterPanel, "startedOuterPanel");
            this.startedOuterPanel.Controls.Add(this.startedInnerPanel);
            this.startedOuterPanel.Name = "startedOuterPanel";
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.recentOuterPanel);
            this.clientPanel.Controls.Add(this.startedOuterPanel);
            this.clientPanel.Controls.Add(this.bodyPanel);
            resources.ApplyResources(this.clientPanel, "clientPanel");
            this.clientPanel.Name = "clientPanel";
            // 
            // bodyPanel
            // 
            resources.ApplyResources(this.bodyPanel, "bodyPanel");
            this.bodyPanel.Controls.Add(this.webPanel);
            this.bodyPanel.Name = "bodyPanel";
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            this.cultureManager.UICultureChanged += new CultureManager.CultureChangedHandler(this.cultureManager_UICultureChanged);
            // 
            // updateTimer
            // 
            this.updateTimer.Interval = 1000;
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // ClientStartPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.clientPanel);
            this.DoubleBuffered = true;
            this.Name = "ClientStartPageControl";
            this.Resize += new System.EventHandler(this.ClientStartPageControl_Resize);
            this.webPanel.ResumeLayout(false);
            this.startedInnerPanel.ResumeLayout(false);
            this.recentInnerPanel.ResumeLayout(false);
            this.recentProjectMenuStrip.ResumeLayout(false);
            this.recentOuterPanel.ResumeLayout(false);
            this.startedOuterPanel.ResumeLayout(false);
            this.clientPanel.ResumeLayout(false);
            this.bodyPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.ExpandablePanel webPanel;
        private DevComponents.DotNetBar.ExpandablePanel startedInnerPanel;
        private DevComponents.DotNetBar.LabelX startedHelp3Label;
        private DevComponents.DotNetBar.LabelX startedHelp2Label;
        private DevComponents.DotNetBar.LabelX startedHelp4Label;
        private DevComponents.DotNetBar.ExpandablePanel recentInnerPanel;
        private DevComponents.DotNetBar.LabelX recentProject8Label;
        private DevComponents.DotNetBar.LabelX recentCreateLabel;
        private DevComponents.DotNetBar.LabelX recentOpenLabel;
        private DevComponents.DotNetBar.LabelX recentProject7Label;
        private DevComponents.DotNetBar.LabelX recentProject6Label;
        private DevComponents.DotNetBar.LabelX recentProject5Label;
        private DevComponents.DotNetBar.LabelX recentProject4Label;
        private DevComponents.DotNetBar.LabelX recentProject3Label;
        private DevComponents.DotNetBar.LabelX recentProject2Label;
        private DevComponents.DotNetBar.LabelX recentProject1Label;
        private DevComponents.DotNetBar.LabelX startedHelp5Label;
        private DevComponents.DotNetBar.LabelX startedHelp8Label;
        private DevComponents.DotNetBar.LabelX startedHelp7Label;
        private DevComponents.DotNetBar.LabelX startedHelp6Label;
        private System.Windows.Forms.Panel recentOuterPanel;
        private System.Windows.Forms.Panel startedOuterPanel;
        private DevComponents.DotNetBar.LabelX startedHelp1Label;
        private System.Windows.Forms.Panel clientPanel;
        private System.Windows.Forms.Panel bodyPanel;
        private System.Windows.Forms.ContextMenuStrip recentProjectMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem removeFromListToolStripMenuItem;
        private DevComponents.DotNetBar.LabelX startedHelp9Label;
        private DevComponents.DotNetBar.LabelX startedHelp10Label;
        private System.Windows.Forms.Panel startedDelimiterPanel;
        private CultureManager cultureManager;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Timer updateTimer;
    }
}
