namespace DashBoard
{
    partial class PieChart
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerBlink;
        private DevComponents.DotNetBar.PanelEx pieToolTipPanel;
        private System.Windows.Forms.Timer timerTooltip;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerBlink = new System.Windows.Forms.Timer(this.components);
            this.pieToolTipPanel = new DevComponents.DotNetBar.PanelEx();
            this.timerTooltip = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerBlink
            // 
            this.timerBlink.Interval = 1000;
            this.timerBlink.Tick += new System.EventHandler(this.timerBlink_Tick);
            // 
            // pieToolTipPanel
            // 
            this.pieToolTipPanel.AutoSize = true;
            this.pieToolTipPanel.CanvasColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pieToolTipPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pieToolTipPanel.Location = new System.Drawing.Point(40, 64);
            this.pieToolTipPanel.MarkupUsesStyleAlignment = true;
            this.pieToolTipPanel.Name = "pieToolTipPanel";
            this.pieToolTipPanel.Size = new System.Drawing.Size(85, 45);
            this.pieToolTipPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pieToolTipPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pieToolTipPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pieToolTipPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pieToolTipPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pieToolTipPanel.Style.CornerDiameter = 4;
            this.pieToolTipPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pieToolTipPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pieToolTipPanel.Style.GradientAngle = 90;
            this.pieToolTipPanel.Style.LineAlignment = System.Drawing.StringAlignment.Near;
            this.pieToolTipPanel.Style.WordWrap = true;
            this.pieToolTipPanel.TabIndex = 0;
            this.pieToolTipPanel.Text = "<b>PumpPipe1</b><br/>Alarms: 200<br/>Dur.: 5H 23M";
            this.pieToolTipPanel.Visible = false;
            // 
            // timerTooltip
            // 
            this.timerTooltip.Enabled = true;
            this.timerTooltip.Tick += new System.EventHandler(this.timerTooltip_Tick);
            // 
            // PieChart
            // 
            this.Controls.Add(this.pieToolTipPanel);
            this.DoubleBuffered = true;
            this.Name = "PieChart";
            this.MouseLeave += new System.EventHandler(this.PieChart_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PieChart_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PieChart_MouseDown);
            this.Resize += new System.EventHandler(this.PieChart_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
