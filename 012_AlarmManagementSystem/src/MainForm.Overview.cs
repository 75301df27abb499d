/*
 * Builds and refreshes the overview panel of the main form as a set of clickable colored blocks:
 * one per operator and per server, plus one per filter or filter group attached to an operator or
 * server. It also fills the detail labels when the AMS object or an operator block is clicked.
 * updatePanelOverviewItems throws away every child of panelOverview past the first four and
 * rebuilds the blocks from AMSOperators and IGSS_Servers. updateOverviewStatusColors only recolors
 * the existing operator and server blocks in place, so it depends on a rebuild having run since
 * those lists last changed. Each block carries its kind in Tag and its owner in Name ("!!" suffix
 * for operators, "??" for servers), and click and double-click handlers are attached only when
 * CalendarMode is 0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using DevComponents.DotNetBar;
using Calendar;
using AlarmManagementSystem.Properties;

namespace AlarmManagementSystem
{
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm
    {
        //functions
        private void updatePanelOverviewItems()
        {
            //delete all old blocks
            while (this.panelOverview.Controls.Count > 4)
            {
                // Removing from the end keeps the first four children of panelOverview in place,
                // and every block this method adds goes after them, which is why
                // updateOverviewStatusColors starts scanning at index 4. Calling this method twice
                // in a row therefore leaves exactly one set of blocks.
                this.panelOverview.Controls.RemoveAt(this.panelOverview.Controls.Count - 1);
            }

            //create new operator blocks
            if (this.AMSOperators.Count > 0)
            {
                // The array is sized to the operator count and filled in list order, so i is the
                // block's position among the operator blocks and also feeds its TabIndex.
                DevComponents.DotNetBar.PanelEx[] newElements = new DevComponents.DotNetBar.PanelEx[AMSOperators.Count];
                int i = 0;
                foreach (Operator op in AMSOperators)
                {
                    // A new PanelEx is built for each operator on every call; blocks from an
                    // earlier rebuild are not reused.
                    newElements[i] = new DevComponents.DotNetBar.PanelEx();

                    //
                    // panelAOperator
                    //
                    newElements[i].CanvasColor = global::System.Drawing.SystemColors.Control;
                    newElements[i].ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                    newElements[i].Cursor = global::System.Windows.Forms.Cursors.Hand;
                    newElements[i].Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    // Every block starts off screen at (-150, -150), and nothing in this method
                    // gives it another position.
                    newElements[i].Location = new System.Drawing.Point(-150, -150);
                    newElements[i].Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
                    // Image index 4 of imageList1 goes on operator blocks; server blocks use 10,
                    // filter blocks 11 and group blocks 12.
                    newElements[i].Style.BackgroundImage = imageList1.Images[4];
                    newElements[i].Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.BottomRight;
                    newElements[i].Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                    newElements[i].Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
                    newElements[i].Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                    // On-duty operators get a fixed green gradient running horizontally (angle 0),
                    // while the others fall back to the panel colors of the color scheme with a
                    // vertical gradient. The same choice is repeated in
                    // updateOverviewStatusColors, so a change to one must be mirrored in the
                    // other.
                    if (isOperatorOnDuty(op.Name))
                    {
                        newElements[i].Style.BackColor2.Color = Color.FromKnownColor(KnownColor.MediumAquamarine);
                        newElements[i].Style.BackColor1.Color = Color.FromKnownColor(KnownColor.Honeydew);
                        newElements[i].Style.ForeColor.Color = Color.FromKnownColor(KnownColor.DarkGreen);
                        newElements[i].Style.BorderColor.Color = Color.FromKnownColor(KnownColor.DarkSeaGreen);
                        newElements[i].Style.GradientAngle = 0;
                    }
                    else
                    {
                        newElements[i].Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                        newElements[i].Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                        newElements[i].Style.GradientAngle = 90;
                    }
                    // TabIndex starts at 1, so with three operators the operator blocks get 1, 2
                    // and 3.
                    newElements[i].TabIndex = i + 1;
                    newElements[i].Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
                    newElements[i].Style.LineAlignment = global::System.Drawing.StringAlignment.Near;
                    // Size is copied from panelDefOperator, so resizing that panel resizes every
                    // operator block on the next rebuild.
                    newElements[i].Size = new System.Drawing.Size(panelDefOperator.Size.Width, panelDefOperator.Size.Height);
                    // Tag holds the block kind as a string, and updateOverviewStatusColors
                    // compares it with "Operator" and "Server" to decide how to recolor a block.
                    newElements[i].Tag = "Operator";
                    newElements[i].Text = op.Name;
                    //send a reference of each PanelEx to the events
                    newElements[i].Name = op.Name + "!!";
                    // When CalendarMode is anything other than 0, the block is still shown but
                    // gets no click or double-click handler.
                    if (CalendarMode == 0)
                    {
                        newElements[i].Click += new System.EventHandler(this.panelAOperator_Click);
                        newElements[i].DoubleClick += new System.EventHandler(this.panelAnOperator_DoubleClick);
                    }
                    // Adding in this order puts the operator blocks first after the four kept
                    // children, followed by servers, then filters, then groups.
                    this.panelOverview.Controls.Add(newElements[i]);
                    i++;
                }
            }

            //create new server blocks
            if (this.IGSS_Servers.Count > 0)
            {
                DevComponents.DotNetBar.PanelEx[] newElements = new DevComponents.DotNetBar.PanelEx[IGSS_Servers.Count];
                int i = 0;
                // A block is built for every server in IGSS_Servers, disabled ones included;
                // Disable only changes the colors.
                foreach (IGSSServer serv in IGSS_Servers)
                {
                    newElements[i] = new DevComponents.DotNetBar.PanelEx();

                    //
                    // panelAServer
                    //
                    newElements[i].CanvasColor = global::System.Drawing.SystemColors.Control;
                    newElements[i].ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                    newElements[i].Cursor = global::System.Windows.Forms.Cursors.Hand;
                    newElements[i].Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    newElements[i].Location = new System.Drawing.Point(-150, -150);
                    newElements[i].Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
                    // Color depends on two flags: an ErrorCount of 0 gives green and any other
                    // value gives red, while a disabled server gets a pale, greyed version of
                    // either. For example, a disabled server with errors gets the muted red
                    // gradient from (230, 220, 220) to (210, 190, 190).
                    if (serv.ErrorCount == 0)
                    {
                        if (serv.Disable)
                        {
                            newElements[i].Style.BackColor1.Color = Color.FromArgb(220, 230, 220);
                            newElements[i].Style.BackColor2.Color = Color.FromArgb(190, 210, 190);
                            newElements[i].Style.BorderColor.Color = Color.FromArgb(140, 170, 140);
                        }
                        else
                        {
                            newElements[i].Style.BackColor1.Color = Color.FromArgb(160, 250, 160);
                            newElements[i].Style.BackColor2.Color = Color.FromArgb(105, 210, 105);
                            newElements[i].Style.BorderColor.Color = Color.FromArgb(30, 128, 30);
                        }
                    }
                    else
                    {
                        if (serv.Disable)
                        {
                            newElements[i].Style.BackColor1.Color = Color.FromArgb(230, 220, 220);
                            newElements[i].Style.BackColor2.Color = Color.FromArgb(210, 190, 190);
                            newElements[i].Style.BorderColor.Color = Color.FromArgb(170, 140, 140);
                        }
                        else
                        {
                            newElements[i].Style.BackColor1.Color = Color.FromArgb(246, 150, 150);
                            newElements[i].Style.BackColor2.Color = Color.FromArgb(200, 90, 90);
                            newElements[i].Style.BorderColor.Color = Color.FromArgb(128, 30, 30);
                        }
                    }
                    newElements[i].Style.BackgroundImage = imageList1.Images[10];
                    newElements[i].Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                    newElements[i].Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.BottomRight;
                    newElements[i].Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
                    newElements[i].Style.GradientAngle = 90;
                    // Server TabIndex continues after the operators, so with three operators and
                    // two servers the server blocks get 4 and 5.
                    newElements[i].TabIndex = i + AMSOperators.Count + 1;
                    // Square corners set server blocks apart from the rounded operator blocks and
                    // the diagonal-cornered filter and group blocks.
                    newElements[i].Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                    newElements[i].Style.LineAlignment = global::System.Drawing.StringAlignment.Near;
                    newElements[i].Size = new System.Drawing.Size(panelDefServer.Size.Width, panelDefServer.Size.Height);
                    newElements[i].Tag = "Server";
                    // Text holds the server name, which updateOverviewStatusColors passes to
                    // getServerByName to find the server again.
                    newElements[i].Text = serv.ServerName;
                    //send a reference of each PanelEx to the events
                    newElements[i].Name = serv.ServerName + "??";
                    if (CalendarMode == 0)
                    {
                        newElements[i].Click += new System.EventHandler(this.panelAServer_Click);
                        newElements[i].DoubleClick += new System.EventHandler(this.panelAServer_DoubleClick);
                    }
                    this.panelOverview.Controls.Add(newElements[i]);
                    i++;
                }
            }

            //create new filter blocks
            int filterCount = 0;
            // A first pass counts the operators that have a filter so the array can be sized
            // exactly; a second pass over the same list then fills it.
            foreach (Operator op in AMSOperators)
            {
                if (op.OperatorFilter != null)
                {
                    filterCount++;
                }
            }
            if (filterCount > 0)
            {
                DevComponents.DotNetBar.PanelEx[] newElements = new DevComponents.DotNetBar.PanelEx[filterCount];
                int i = 0;
                // In this second pass i counts only operators that have a filter, so it stays
                // within the array sized by filterCount.
                foreach (Operator op in AMSOperators)
                {
                    if (op.OperatorFilter != null)
                    {
                        newElements[i] = new DevComponents.DotNetBar.PanelEx();
                        //
                        // panelAFilter
                        //
                        newElements[i].CanvasColor = global::System.Drawing.SystemColors.Control;
                        newElements[i].ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                        newElements[i].Cursor = global::System.Windows.Forms.Cursors.Hand;
                        newElements[i].Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        newElements[i].Location = new System.Drawing.Point(-150, -150);
                        newElements[i].Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
                        // All filter and group blocks share this yellow-to-gold gradient with
                        // brown border and text; only the image and border width differ between
                        // filters and groups.
                        newElements[i].Style.BackColor1.Color = Color.FromArgb(255, 255, 192);
                        newElements[i].Style.BackColor2.Color = Color.Gold;
                        newElements[i].Style.BorderColor.Color = Color.FromArgb(125, 73, 43);
                        newElements[i].Style.ForeColor.Color = Color.FromArgb(125, 73, 43);
                        newElements[i].Style.BackgroundImage = imageList1.Images[11];
                        newElements[i].Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.BottomRight;
                        newElements[i].Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                        newElements[i].Style.GradientAngle = 90;
                        newElements[i].Style.CornerDiameter = 6;
                        // Operator filter numbering continues after the servers, so with three
                        // operators and two servers the first filter block gets 6.
                        newElements[i].TabIndex = i + IGSS_Servers.Count + AMSOperators.Count + 1;
                        newElements[i].Style.CornerType = DevComponents.DotNetBar.eCornerType.Diagonal;
                        newElements[i].Style.LineAlignment = global::System.Drawing.StringAlignment.Near;
                        newElements[i].Size = new System.Drawing.Size(panelDefFilter.Size.Width, panelDefFilter.Size.Height);
                        newElements[i].Tag = "Filter";
                        // Text is the filter's name, not the operator's, so the owner survives
                        // only in the Name.
                        newElements[i].Text = op.OperatorFilter.Name;
                        //send a reference of each PanelEx to the events
                        newElements[i].Name = op.Name + "!!";
                        if (CalendarMode == 0)
                        {
                            newElements[i].Click += new System.EventHandler(this.panelAFilter_Click);
                            newElements[i].DoubleClick += new System.EventHandler(this.panelAFilter_DoubleClick);
                        }
                        this.panelOverview.Controls.Add(newElements[i]);
                        i++;
                    }
                }
            }

            //create new servers' filter blocks
            int filter_serv_count = 0;
            // Servers that have a Filter get their own filter blocks, counted and filled in two
            // passes the same way as the operator filters.
            foreach (IGSSServer serv in IGSS_Servers)
            {
                if (serv.Filter != null)
                {
                    filter_serv_count++;
                }
            }
            if (filter_serv_count > 0)
            {
                DevComponents.DotNetBar.PanelEx[] newElements = new DevComponents.DotNetBar.PanelEx[filter_serv_count];
                int i = 0;
                // As with the operator filters, i advances only for servers with a Filter,
                // matching the count from the first pass.
                foreach (IGSSServer serv in IGSS_Servers)
                {
                    if (serv.Filter != null)
                    {
                        newElements[i] = new DevComponents.DotNetBar.PanelEx();
                        //
                        // panelAFilter
                        //
                        newElements[i].CanvasColor = global::System.Drawing.SystemColors.Control;
                        newElements[i].ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                        newElements[i].Cursor = global::System.Windows.Forms.Cursors.Hand;
                        newElements[i].Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        newElements[i].Location = new System.Drawing.Point(-150, -150);
                        newElements[i].Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
                        newElements[i].Style.BackColor1.Color = Color.FromArgb(255, 255, 192);
                        newElements[i].Style.BackColor2.Color = Color.Gold;
                        newElements[i].Style.BorderColor.Color = Color.FromArgb(125, 73, 43);
                        newElements[i].Style.ForeColor.Color = Color.FromArgb(125, 73, 43);
                        newElements[i].Style.BackgroundImage = imageList1.Images[11];
                        newElements[i].Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.BottomRight;
                        newElements[i].Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                        newElements[i].Style.GradientAngle = 90;
                        newElements[i].Style.CornerDiameter = 6;
                        // Server filter numbering adds filterCount so it follows the operator
                        // filter blocks. With three operators, two servers and one operator
                        // filter, the first server filter block gets 7.
                        newElements[i].TabIndex = i + filterCount + IGSS_Servers.Count + AMSOperators.Count + 1;
                        newElements[i].Style.CornerType = DevComponents.DotNetBar.eCornerType.Diagonal;
                        newElements[i].Style.LineAlignment = global::System.Drawing.StringAlignment.Near;
                        newElements[i].Size = new System.Drawing.Size(panelDefFilter.Size.Width, panelDefFilter.Size.Height);
                        // Tag is "Filter" here too, so only the "??" suffix on Name tells a
                        // server's filter block from an operator's.
                        newElements[i].Tag = "Filter";
                        newElements[i].Text = serv.Filter.Name;
                        //send a reference of each PanelEx to the events
                        newElements[i].Name = serv.ServerName + "??";
                        if (CalendarMode == 0)
                        {
                            // Server and operator filter blocks share the same click and
                            // double-click handlers.
                            newElements[i].Click += new System.EventHandler(this.panelAFilter_Click);
                            newElements[i].DoubleClick += new System.EventHandler(this.panelAFilter_DoubleClick);
                        }
                        this.panelOverview.Controls.Add(newElements[i]);
                        i++;
                    }
                }
            }

            //create new operators' filter group blocks
            int group_count = 0;
            // Group blocks are counted and built like filter blocks, but they are tagged "Group"
            // and drawn with image 12 and a 1-pixel border width.
            foreach (Operator op in AMSOperators)
            {
                if (op.FilterGroup != null)
                {
                    group_count++;
                }
            }
            if (group_count > 0)
            {
                DevComponents.DotNetBar.PanelEx[] newElements = new DevComponents.DotNetBar.PanelEx[group_count];
                int i = 0;
                foreach (Operator op in AMSOperators)
                {
                    if (op.FilterGroup != null)
                    {
                        newElements[i] = new DevComponents.DotNetBar.PanelEx();
                        //
                        // panelAFilter
                        //
                        newElements[i].CanvasColor = global::System.Drawing.SystemColors.Control;
                        newElements[i].ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                        newElements[i].Cursor = global::System.Windows.Forms.Cursors.Hand;
                        newElements[i].Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        newElements[i].Location = new System.Drawing.Point(-150, -150);
                        newElements[i].Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
                        newElements[i].Style.BackColor1.Color = Color.FromArgb(255, 255, 192);
                        newElements[i].Style.BackColor2.Color = Color.Gold;
                        newElements[i].Style.BorderColor.Color = Color.FromArgb(125, 73, 43);
                        newElements[i].Style.ForeColor.Color = Color.FromArgb(125, 73, 43);
                        newElements[i].Style.BackgroundImage = imageList1.Images[12];
                        newElements[i].Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.BottomRight;
                        newElements[i].Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                        newElements[i].Style.BorderWidth = 1;
                        newElements[i].Style.GradientAngle = 90;
                        newElements[i].Style.CornerDiameter = 6;
                        // This index starts from IGSS_Servers.Count + AMSOperators.Count + 1
                        // without adding the filter counts, the same base the operator filter
                        // blocks use.
                        newElements[i].TabIndex = i + IGSS_Servers.Count + AMSOperators.Count + 1;
                        newElements[i].Style.CornerType = DevComponents.DotNetBar.eCornerType.Diagonal;
                        newElements[i].Style.LineAlignment = global::System.Drawing.StringAlignment.Near;
                        newElements[i].Size = new System.Drawing.Size(panelDefFilter.Size.Width, panelDefFilter.Size.Height);
                        // "Group" is neither "Operator" nor "Server", so
                        // updateOverviewStatusColors leaves these blocks as built.
                        newElements[i].Tag = "Group";
                        newElements[i].Text = op.FilterGroup.Name;
                        //send a reference of each PanelEx to the events
                        newElements[i].Name = op.Name + "!!";
                        if (CalendarMode == 0)
                        {
                            newElements[i].Click += new System.EventHandler(this.panelAGroup_Click);
                            newElements[i].DoubleClick += new System.EventHandler(this.panelAGroup_DoubleClick);
                        }
                        this.panelOverview.Controls.Add(newElements[i]);
                        i++;
                    }
                }
            }

            //create new servers' filter group blocks
            int group_serv_count = 0;
            foreach (IGSSServer serv in IGSS_Servers)
            {
                if (serv.FilterGroup != null)
                {
                    group_serv_count++;
                }
            }
            if (group_serv_count > 0)
            {
                DevComponents.DotNetBar.PanelEx[] newElements = new DevComponents.DotNetBar.PanelEx[group_serv_count];
                int i = 0;
                foreach (IGSSServer serv in IGSS_Servers)
                {
                    if (serv.FilterGroup != null)
                    {
                        newElements[i] = new DevComponents.DotNetBar.PanelEx();
                        //
                        // panelAFilter
                        //
                        newElements[i].CanvasColor = global::System.Drawing.SystemColors.Control;
                        newElements[i].ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
                        newElements[i].Cursor = global::System.Windows.Forms.Cursors.Hand;
                        newElements[i].Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        newElements[i].Location = new System.Drawing.Point(-150, -150);
                        newElements[i].Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
                        newElements[i].Style.BackColor1.Color = Color.FromArgb(255, 255, 192);
                        newElements[i].Style.BackColor2.Color = Color.Gold;
                        newElements[i].Style.BorderColor.Color = Color.FromArgb(125, 73, 43);
                        newElements[i].Style.ForeColor.Color = Color.FromArgb(125, 73, 43);
                        newElements[i].Style.BackgroundImage = imageList1.Images[12];
                        newElements[i].Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.BottomRight;
                        newElements[i].Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                        newElements[i].Style.BorderWidth = 1;
                        newElements[i].Style.GradientAngle = 90;
                        newElements[i].Style.CornerDiameter = 6;
                        // Server group numbering uses the same base as operator groups, so with
                        // three operators and two servers both start at 6.
                        newElements[i].TabIndex = i + IGSS_Servers.Count + AMSOperators.Count + 1;
                        newElements[i].Style.CornerType = DevComponents.DotNetBar.eCornerType.Diagonal;
                        newElements[i].Style.LineAlignment = global::System.Drawing.StringAlignment.Near;
                        newElements[i].Size = new System.Drawing.Size(panelDefFilter.Size.Width, panelDefFilter.Size.Height);
                        newElements[i].Tag = "Group";
                        newElements[i].Text = serv.FilterGroup.Name;
                        //send a reference of each PanelEx to the events
                        newElements[i].Name = serv.ServerName + "??";
                        if (CalendarMode == 0)
                        {
                            newElements[i].Click += new System.EventHandler(this.panelAGroup_Click);
                            newElements[i].DoubleClick += new System.EventHandler(this.panelAGroup_DoubleClick);
                        }
                        this.panelOverview.Controls.Add(newElements[i]);
                        i++;
                    }
                }
            }

            // The slider's change handler is called directly with a null sender and null arguments
            // once every block has been added, so that handler has to cope with both being null.
            slider1_ValueChanged(null, null);
        }
        /// <summary>
        /// Recolors existing operator and server blocks in place from the current duty state and
        /// server flags, without rebuilding, and leaves filter and group blocks untouched. It uses
        /// each block's Text as the lookup key, so it assumes the blocks still match AMSOperators
        /// and IGSS_Servers.
        /// </summary>
        private void updateOverviewStatusColors()
        {
            // Starting at index 4 skips the same four kept children that updatePanelOverviewItems
            // preserves.
            for (int idx = 4; idx < panelOverview.Controls.Count; idx++)
            {
                Control ctrl = panelOverview.Controls[idx];
                PanelEx elem = null;
                // Every control from index 4 on needs a non-null Tag; every block built by
                // updatePanelOverviewItems has one.
                if (ctrl.Tag.ToString() == "Operator")
                {
                    elem = (PanelEx)ctrl;
                    if (this.isOperatorOnDuty(elem.Text))
                    {
                        elem.Style.BackColor2.Color = Color.FromKnownColor(KnownColor.MediumAquamarine);
                        elem.Style.BackColor1.Color = Color.FromKnownColor(KnownColor.Honeydew);
                        elem.Style.ForeColor.Color = Color.FromKnownColor(KnownColor.DarkGreen);
                        elem.Style.BorderColor.Color = Color.FromKnownColor(KnownColor.DarkSeaGreen);
                        elem.Style.GradientAngle = 0;
                    }
                    else
                    {
                        elem.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
                        elem.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
                        // Unlike the creation code, the off-duty branch also resets text and
                        // border colors from panelDefOperator, undoing the dark green and sea
                        // green an on-duty block was given.
                        elem.Style.ForeColor.Color = panelDefOperator.Style.ForeColor.Color;
                        elem.Style.BorderColor.Color = panelDefOperator.Style.BorderColor.Color;
                        elem.Style.GradientAngle = 90;
                    }
                }
                else if (ctrl.Tag.ToString() == "Server")
                {
                    elem = (PanelEx)ctrl;
                    // The lookup key is the block's Text, which was set to ServerName when the
                    // block was built.
                    IGSSServer s = getServerByName(elem.Text);
                    // These four server color cases match those in updatePanelOverviewItems value
                    // for value, so the two must be kept in step.
                    if (s.ErrorCount == 0)
                    {
                        if (s.Disable)
                        {
                            elem.Style.BackColor1.Color = Color.FromArgb(220, 230, 220);
                            elem.Style.BackColor2.Color = Color.FromArgb(190, 210, 190);
                            elem.Style.BorderColor.Color = Color.FromArgb(140, 170, 140);
                        }
                        else
                        {
                            elem.Style.BackColor1.Color = Color.FromArgb(160, 250, 160);
                            elem.Style.BackColor2.Color = Color.FromArgb(105, 210, 105);
                            elem.Style.BorderColor.Color = Color.FromArgb(30, 128, 30);
                        }
                    }
                    else
                    {
                        if (s.Disable)
                        {
                            elem.Style.BackColor1.Color = Color.FromArgb(230, 220, 220);
                            elem.Style.BackColor2.Color = Color.FromArgb(210, 190, 190);
                            elem.Style.BorderColor.Color = Color.FromArgb(170, 140, 140);
                        }
                        else
                        {
                            elem.Style.BackColor1.Color = Color.FromArgb(246, 150, 150);
                            elem.Style.BackColor2.Color = Color.FromArgb(200, 90, 90);
                            elem.Style.BorderColor.Color = Color.FromArgb(128, 30, 30);
                        }
                    }
                }
            }
        }

        //events
        private void panelObjectAMS_Click(object sender, EventArgs e)
        {
            //update labels
            this.labelAMSFileName.Text = AMSConfig.CurrentFile;

            // The start time is shown only while an engine exists and reports itself active;
            // otherwise the NotActive text takes its place, though the active time below is still
            // shown.
            if ((AMSEngine != null) && AMSEngine.IsEngineActive())
            {
                // Day/month and short time are shown without a year or zero padding. For example,
                // the 5th of March at 14:07 shows as "5/3 14:07" when the short time format is
                // 24-hour.
                this.labelAMSActiveSince.Text = AMSConfig.ActiveSince.Day + @"/" + AMSConfig.ActiveSince.Month + @" " + AMSConfig.ActiveSince.ToShortTimeString();
            }
            else
            {
                this.labelAMSActiveSince.Text = Resources.NotActive;
            }
            // Whole hours are taken from TotalHours, so a span of 1 day 2 hours 5
            // minutes shows as "26h 5m"; whole days are included.
            this.labelAMSActiveTime.Text = ((int)AMSConfig.ActiveTime.TotalHours).ToString() + @"h " + AMSConfig.ActiveTime.Minutes % 60 + @"m";
            // The three session counters are shown as plain numbers.
            this.labelAMSAlarmsAcknowledged.Text = AMSConfig.AlarmsAcknowledgedSession.ToString();
            this.labelAMSAlarmsRecieved.Text = AMSConfig.AlarmsRecievedSession.ToString();
            this.labelAMSMessagesSent.Text = AMSConfig.SmsMessagesSentSession.ToString();
            // The link labels show the current count of each list at the moment of the click.
            this.linkLabelFilters.Text = AMSFilters.Count.ToString();
            this.linkLabelGroups.Text = AMSFilterGroups.Count.ToString();
            this.linkLabelOperators.Text = AMSOperators.Count.ToString();
            this.linkLabelServers.Text = IGSS_Servers.Count.ToString();
            this.linkLabelWatchPlans.Text = AMSAppointments.Count.ToString();

            // The AMS panel button's click is raised only after every label is filled, so its
            // handler runs with the new values already in place.
            this.panelButAMS.RaiseClick();
        }
        /// <summary>
        /// Handles clicks on operator blocks: it reads the operator name from the clicked block's
        /// Text and fills the operator detail labels from the first operator whose Name matches it
        /// exactly.
        /// </summary>
        private void panelAOperator_Click(object sender, EventArgs e)
        {
            // Here the operator button's click is raised before the labels are filled, the reverse
            // of the order in panelObjectAMS_Click.
            this.panelButOperator.RaiseClick();

            // The sender must be a PanelEx; the operator blocks built by updatePanelOverviewItems
            // are, and their Text is the operator name.
            String operatorName = ((PanelEx)sender).Text;
            this.labelOperatorName.Text = operatorName;
            
            Operator o = null;
            // Matching is exact and case sensitive, and the break keeps the first operator when
            // names repeat.
            foreach (Operator op in AMSOperators)
            {
                if (op.Name == operatorName)
                {
                    o = op;
                    break;
                }
            }

            // When no operator matches, only the name label changes and every other label keeps
            // the values of the operator shown before.
            if (o != null)
            {
                this.labelOperatorAlarmsRecieved.Text = o.AlarmsRecievedSession.ToString();
                this.labelOperatorAlarmsAcknowledged.Text = o.AcknowledgedSession.ToString();
                this.labelOperatorAlarmsTotal.Text = o.AlarmsRecievedTotal.ToString();
                this.labelOperatorAlarmsAckTotal.Text = o.AcknowledgedTotal.ToString();
                // DateTime.MinValue means no alarm has been recorded and shows as the Never text.
                // A first alarm today shows the Today_ text followed by the time, and any other
                // date shows day/month and time, as in "5/3 14:07".
                if (o.FirstAlarm == DateTime.MinValue)
                {
                    this.labelOperatorFirst.Text = Resources.Never;
                }
                else
                {
                    if (o.FirstAlarm.Date == DateTime.Today)
                    {
                        this.labelOperatorFirst.Text = Resources.Today_ + o.FirstAlarm.ToShortTimeString();
                    }
                    else
                    {
                        this.labelOperatorFirst.Text = o.FirstAlarm.Day + @"/" + o.FirstAlarm.Month + @" " + o.FirstAlarm.ToShortTimeString();
                    }
                }
                // The latest alarm follows the same three-way rule as the first alarm: Never,
                // Today_ with the time, or day/month with the time.
                if (o.LastestAlarm == DateTime.MinValue)
                {
                    this.labelOperatorLatest.Text = Resources.Never;
                }
                else
                {
                    if (o.LastestAlarm.Date == DateTime.Today)
                    {
                        this.labelOperatorLatest.Text = Resources.Today_ + o.LastestAlarm.ToShortTimeString();
                    }
                    else
                    {
                        this.labelOperatorLatest.Text = o.LastestAlarm.Day + @"/" + o.LastestAlarm.Month + @" " + o.LastestAlarm.ToShortTimeString();
                    }
                }

                // EmailAddress and PhoneNumber have to be non-null here; an empty string shows the
                // Undefined text instead.
                if (o.EmailAddress.Length > 0)
                {
                    this.labelOperatorEmail.Text = o.EmailAddress;
                }
                else
                {
                    this.labelOperatorEmail.Text = Resources.Undefined;
                }

                if (o.PhoneNumber.Length > 0)
                {
                    this.labelOperatorMobile.Text = o.PhoneNumber;
                }
                else
                {
                    this.labelOperatorMobile.Text = Resources.Undefined;
                }

                // The SMS info label shows the FutureDuties text, a colon, then the text
                // generateOperatorDutySms builds for this operator with false as its second
                // argument.
                this.labelOperatorSmsInfo.Text = Resources.FutureDuties + ":" + this.generateOperatorDutySms(o, false);
            }
        }
    }
}
