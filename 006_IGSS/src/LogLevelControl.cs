using IGSS.SuperGrid;
using IGSS.SuperGrid.Cells;
using IGSS.SuperGrid.Cells.Real;
using IGSS.SuperGrid.VisualModels;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IGSS.Properties;


namespace IGSS
{
    /// <summary>
    /// Description of LogLevelControl.
    /// </summary>
    public class LogLevelControl : UserControl
    {
        // References to IGSS core components
        private comCB com;
        private dbglog dbg;
        private List<FacilityInfoItem> appList;
        private List<FacilityInfoItem> driverList;
        private List<FacilityInfoItem> subList;

        private IContainer components;
        public Grid grid;
        private CultureManager cultureManager;

        /// <summary>
        /// Constructor for LogLevelControl.
        /// </summary>
        public LogLevelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize the IGSS core components.
        /// </summary>
        /// <param name="com">IGSS comCB class instance</param>
        /// <param name="dbg">IGSS dbglog class instance</param>
        /// <returns>void</returns>
        public void initializeControl(comCB com, dbglog dbg)
        {
            this.com = com;
            this.dbg = dbg;
        }

        /// <summary>
        /// Load and display the log levels in the SuperGrid.
        /// </summary>
        /// <param name="showGlobalLimit">Show the global limit settings</param>
        /// <param name="showApps">Show applications settings</param>
        /// <param name="showDrivers">Show drivers settings</param>
        /// <param name="showSubsystems">Show subsystems settings</param>
        /// <param name="defaultSelection">Default selection choice (not supported by the Grid)</param>
        /// <returns>void</returns>
        public void loadLogLevels(bool showGlobalLimit, bool showApps, bool showDrivers, bool showSubsystems, FACILITY defaultSelection)
        {
            // Each shown section takes a headline row plus one row per facility, while the global
            // limit takes a headline and one value row, so 2 rows. For example, the global limit
            // with 3 applications and 2 drivers gives 2 + 4 + 3 = 9 rows.
            int rowCount = 0;
            if (showGlobalLimit)
            {
                rowCount += 2;
            }
            if (showApps)
            {
                // Each list field is assigned only when its section is shown, and it is read only
                // inside the matching branch below.
                appList = dbglog.getFacilityInfoList(FACILITYTYPE.FACILITYAPPL);
                rowCount += 1 + appList.Count;
            }
            if (showDrivers)
            {
                // com is passed here, so initializeControl must run first or null is passed.
                driverList = dbglog.getFacilityInfoListStartingDrivers(com, true);
                rowCount += 1 + driverList.Count;
            }
            if (showSubsystems)
            {
                subList = dbglog.getFacilityInfoList(FACILITYTYPE.FACILITYSUBSYS);
                rowCount += 1 + subList.Count;
            }

            // Initial sizing of the grid with the right number of rows.
            grid.Redim(rowCount, 2);

            // Specify the SuperGrid visual model for Headlines (colors and alignment)
            var headlineModel = new Common(false);
            headlineModel.BackColor = Color.SteelBlue;
            headlineModel.ForeColor = Color.White;
            headlineModel.TextAlignment = ContentAlignment.MiddleCenter;

            // Specify the SuperGrid visual model for Captions (back color)
            var captionModel = new Common(false);
            captionModel.BackColor = grid.BackColor;

            // Rows are filled in the same section order in which they were counted, so the last
            // row written is rowCount - 1.
            int row = 0;
            if (showGlobalLimit)
            {
                grid[row, 0] = new Cell(Resources.IDS_LOGGINGLEVELS_GLOBAL_LIMIT_HEADLINE, null, headlineModel);
                // The headline spans both columns, so it has no value of its own.
                grid[row, 0].ColumnSpan = 2;
                
                row++;

                // Preload with the the Global Limit settings
                var logLevel = dbglog.getFacilityInfo(FACILITY.GLOBAL_LIMIT);
                grid[row, 0] = new Cell(Resources.IDS_LOGGINGLEVELS_GLOBAL_LIMIT_CAPTION, null, captionModel);
                grid[row, 1] = new Cell(logLevel.loglevel, typeof(int));
                // The Tag marks this cell as an editable value row. SaveLogLevels and
                // SetAllLogLevels act only on cells whose Tag is a FacilityInfoItem.
                grid[row, 1].Tag = logLevel;
                row++;
            }
            if (showApps)
            {
                grid[row, 0] = new Cell(Resources.IDS_LOGGINGLEVELS_APPLICATIONS_HEADLINE, null, headlineModel);
                grid[row, 0].ColumnSpan = 2;
                
                row++;

                // Preload application loglevels captions and values into the grid
                for (int i= 0; i < appList.Count; i++)
                {
                    grid[row, 0] = new Cell(appList[i].name, null, captionModel);
                    grid[row, 1] = new Cell(appList[i].loglevel, typeof(int));
                    // The value cell is typed as int, and its Tag keeps the facility it belongs to
                    // so it can be saved by facility.
                    grid[row, 1].Tag = appList[i];
                    row++;
                }
            }

            if (showDrivers)
            {
                grid[row, 0] = new Cell(Resources.IDS_LOGGINGLEVELS_DRIVERS_HEADLINE, null, headlineModel);
                grid[row, 0].ColumnSpan = 2;
                
                row++;

                // Preload driver loglevels captions and values into the grid
                for (int i = 0; i < driverList.Count; i++)
                {
                    grid[row, 0] = new Cell(driverList[i].name, null, captionModel);
                    grid[row, 1] = new Cell(driverList[i].loglevel, typeof(int));
                    grid[row, 1].Tag = driverList[i];
                    row++;
                }
            }

            if (showSubsystems)
            {
                grid[row, 0] = new Cell(Resources.IDS_LOGGINGLEVELS_SUBSYSTEMS_HEADLINE, null, headlineModel);
                grid[row, 0].ColumnSpan = 2;
                
                row++;

                // Preload subsystem loglevels captions and values into the grid
                for (int i = 0; i < subList.Count; i++)
                {
                    grid[row, 0] = new Cell(subList[i].name, null, captionModel);
                    grid[row, 1] = new Cell(subList[i].loglevel, typeof(int));
                    grid[row, 1].Tag = subList[i];
                    row++;
                }
            }

            // Size the cells to their contents first, then stretch the columns so the grid width
            // is filled.
            grid.AutoSizeAll();

            // Stretch the columns to fit the grid width
            grid.AutoStretchColumnsToFitWidth = true;
            grid.StretchColumnsToFitWidth();
        }

        /// <summary>
        /// Save the log levels from the SuperGrid to the IGSS LogLevel table.
        /// </summary>
        /// <returns>void</returns>
        public void SaveLogLevels()
        {
            // Writes one level per tagged row, top to bottom. If a value cannot be converted, an
            // exception stops the loop, and the rows above it have already been written.
            for (int row = 0; row < grid.RowsCount; row++)
            {
                FacilityInfoItem item = grid[row, 1].Tag as FacilityInfoItem;
                if (item != null)
                {
                    // Convert.ToInt32 rounds a fractional value to the nearest integer, with
                    // halves going to the even number.
                    int logLevel = System.Convert.ToInt32(grid[row, 1].Value);
                    dbglog.setFacilityLogLevel(item.facility, logLevel);
                }
            }
        }

        /// <summary>
        /// Sets all log levels in the grid to a specific number.
        /// </summary>
        /// <param name="logLevel">0 (off) to 10 (verbose) (without decimals)</param>
        /// <returns>void</returns>
        public void SetAllLogLevels(int logLevel)
        {
            // Changes only the grid cells and does no range check. Nothing is stored until
            // SaveLogLevels runs.
            for (int row = 0; row < grid.RowsCount; row++)
            {
                FacilityInfoItem item = grid[row, 1].Tag as FacilityInfoItem;
                if (item != null)
                {
                    // Set the value of the cell
                    grid[row, 1].Value = logLevel;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The cultureManager is created with the components container, so it is disposed along
        /// with it in Dispose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogLevelControl));
            this.grid = new Grid();
            this.cultureManager = new CultureManager(this.components);
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AutoSizeMinHeight = 24;
            this.grid.AutoSizeMinWidth = 32;
            this.grid.AutoStretchColumnsToFitWidth = false;
            this.grid.AutoStretchRowsToFitHeight = false;
            this.grid.ContextMenuStyle = ContextMenuStyle.None;
            this.grid.CustomSort = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.FocusStyle = FocusStyle.None;
            this.grid.GridToolTipActive = true;
            this.grid.Name = "grid";
            this.grid.SpecialKeys = GridSpecialKeys.Default;
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // LogLevelControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Name = "LogLevelControl";
            this.ResumeLayout(false);
        }
    }
}
