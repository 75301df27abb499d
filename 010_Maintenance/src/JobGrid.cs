/*
 * Keeps a grid of maintenance jobs that the user can configure, and reports the user's actions on
 * it to the main form. Job objects are copied into rows of a typed data table, and the grid is
 * bound to that table. While a cell is drawn, its raw value becomes display text, an icon or a
 * drawn progress bar, and the row is coloured from the job object found by its Guid in the main
 * form. Column titles, widths, order, sort and row colours are read from per-user registry
 * settings when the control is built, and are written back after the columns dialog. Context-menu,
 * selection and double-click actions raise events that carry the job's Guid as the sender.
 * Filtering hides grid rows and keeps every table row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Reflection;
using Microsoft.Win32;
using IGSS;

namespace Maintenance
{
    /// <summary>
    /// Control to maintain a maintenance jobs view
    /// </summary>
    public partial class JobGrid : UserControl
    {
        /// <summary>
        /// Number of possible columns of the job grid
        /// </summary>
        public const int LISTCOL = 19; // 19 listCol

        /// <summary>
        /// Columnindex constants
        /// </summary>
        public enum COLUMNINDEX { 
            ID_HIDDEN = 0, 
            FIRST = 1,
            NOTEIMAGE=1,
            DESCIMAGE = 2,
            TITLE = 3,
            OBJECT = 4,
            TYPE = 5,
            STARTED = 6,
            ACTIVATED = 7,
            ACKNOWLEDGED = 8,
            COMPLETED = 9,
            VALUE= 10,
            PROGRESSIMAGE= 11,
            DUE= 12,
            INTERVAL = 13,
            AREA = 14,
            ALARMNO = 15,
            ALARMTEXT = 16,
            OBJECTDESCRIPTION = 17,
            RECID = 18, 
            LAST = 18};

        /// <summary>
        /// Which jobs the grid shows when no filter is applied
        /// </summary>
        public enum GridJobs
        {
            /// <summary>
            /// Used by applyGridFilter only when no filter is set: All shows every row, and Active
            /// shows only jobs whose status is active or acknowledged.
            /// </summary>
            All = 0,
            Active = 1
        }

        /// <summary>
        /// Register keys for the grid values
        /// </summary>
        private const string ColText = "Mnt32\\Column Text";
        /// <summary>
        /// Column texts go under ColText with a language subkey, such as "Mnt32\Column Text\ENG".
        /// Widths, order, sort and colours are stored once for all languages.
        /// </summary>
        private const string ColWidth = "Mnt32\\Column Width";
        private const string ColOrder = "Mnt32\\List Order";
        private const string ColSort = "Mnt32\\Sort Order";
        private const string Colors = "Mnt32\\Colours";

        /// <summary>
        /// Tabcolors, stored in Registry, Mostly public for easy color change. Opaque: a zero alpha
        /// draws no text where the grid honours it (GDI+).
        /// </summary>
        public static Color colorAcknowledged = Color.FromArgb(255, Color.FromArgb(0x008000)); // Dark green = 0x008000 = 32768
        public static Color colorActive = Color.FromArgb(255, Color.FromArgb(0x0000FF));       // Blue       = 0x0000FF = 255
        public static Color colorCreate = Color.FromArgb(255, Color.FromArgb(0xFF00FF));       // Magenta    = 0xFF00FF = 16711935
        public static Color colorEnded = Color.FromArgb(255, Color.FromArgb(0xFF0000));        // Red        = 0xFF0000 = 16711680
        public static Color colorNotActive = Color.FromArgb(255, Color.FromArgb(0x000000));    // Black      = 0x000000 = 0

        /// <summary>
        /// Parent MainForm
        /// </summary>
        private MainForm MainFormRef;

        /// <summary>
        /// Controls Column definitions
        /// </summary>
        public int HeadSort = 3;
        /// <summary>
        /// The arrays are indexed by COLUMNINDEX. Only entries 3 to 17 are loaded, saved and
        /// applied. Entries 0, 1, 2 and 18 keep their zero or null start values, and the reorder
        /// loop in SetupColumns depends on that. The HeadSort default of 3 is the job-name column.
        /// </summary>
        public int[] HeadOrder = new int[LISTCOL];
        public int[] HeadWidth = new int[LISTCOL];
        /// <summary>
        /// DefWidth and DefTitle hold the designer values captured by InitializeDefaults and are
        /// the fallback when the registry has no entry. HeadWidth and HeadTitle hold the values
        /// that are applied and saved.
        /// </summary>
        public int[] DefWidth = new int[LISTCOL];
        public string[] HeadTitle = new string[LISTCOL];
        public string[] DefTitle = new string[LISTCOL];

        /// <summary>
        /// Current language
        /// </summary>
        string loadedLang = "ENG"; 

        /// <summary>
        /// Job rows update
        /// </summary>
        private static Color currentRowColor = Color.Black;
        /// <summary>
        /// These fields are static, so every JobGrid instance shares the cached row index, colour
        /// and job. The start value of -1 makes the first formatted cell look up its job.
        /// </summary>
        private static int currentRowIndex = -1;
        private static Job job=null;
        /// <summary>
        /// Far alignment makes the percentage text end at the x coordinate passed to DrawString, so
        /// the number grows to the left.
        /// </summary>
        private static StringFormat format = new StringFormat();
        /// <summary>
        /// scrollSave sets these and scrollRestore reads them, so the view can be put back after
        /// the rows are rebuilt.
        /// </summary>
        private int scrollRowIndex;
        private int scrollColIndex;
        private Font percentFont = new Font("Verdana", 9, FontStyle.Bold);
        private Font percentFontSmall = new Font("Verdana", 8, FontStyle.Regular);
        private Font percentFontSmaller = new Font("Verdana", 6, FontStyle.Regular);
        /// <summary>
        /// Holds the most recent bitmap from getProgressImage, so the next call can dispose it
        /// before making a new one.
        /// </summary>
        private Image lastProgressImage;
        /// <summary>
        /// The last filter passed to applyGridFilter, which may be null. The Sorted handler keeps
        /// it so it can apply the same filter again.
        /// </summary>
        private Filter applyFilter;
        /// <summary>
        /// Set while SetupColumns moves and resizes columns. While it is set, the
        /// DisplayIndexChanged and WidthChanged handlers do nothing, so the stored HeadOrder and
        /// HeadWidth are not overwritten by changes the code makes itself.
        /// </summary>
        private bool initializing;


        #region constructors, mainFormRef, Context menu events
        /// <summary>
        /// Constructor
        /// </summary>
        public JobGrid()
        {
            // The order matters. InitializeComponent creates the columns, and InitializeDefaults
            // reads their designer texts and widths. LoadRegSettings uses those as fallbacks, and
            // SetupColumns applies the result.
            initializing=true;
            format.Alignment = StringAlignment.Far;
            InitializeComponent();
            // Passing false also captures widths, which LoadRegSettings needs as defaults.
            InitializeDefaults(false);
            DoubleBuffered = true;
            this.LoadRegSettings();
            // Runs before LoadColors. The colours are read only while a cell is formatted, so
            // their order here makes no difference to the layout.
            SetupColumns();
            this.LoadColors();
            initializing=false;
        }

        /// <summary>
        /// Set reference to mainform
        /// </summary>
        /// <param name="mainForm">MainForm</param>
        public void SetMainForm(MainForm mainForm){
            MainFormRef = mainForm;
        }

        /// <summary>
        /// Show the columnchoose form and refresh if needed
        /// </summary>
        public void showColumnsForm(){
            // The dialog edits the public Head* arrays and colour fields directly. The new values
            // are saved and applied only when the dialog returns OK.
            ColumnsForm f = new ColumnsForm(this);
            if (f.ShowDialog() == DialogResult.OK) {
                SaveRegSettings();
                SaveColors();
                // Stops the column event handlers from writing the intermediate display indexes
                // and widths back into HeadOrder and HeadWidth.
                initializing = true;
                SetupColumns();
                initializing = false;
            }
        }
        #endregion


        #region Settings/Reg
        /// <summary>
        /// Set up default texsts for the grid columns
        /// </summary>
        private void InitializeDefaults(bool NamesOnly)
        {
            // Header texts come from the resources applied in InitializeComponent, so they follow
            // the current UI culture. Columns 0, 1, 2 and 18 have no title entry.
            this.DefTitle[3] = dataGridView.Columns["ColumnJobName"].HeaderText;
            this.DefTitle[4] = dataGridView.Columns["ColumnObjectName"].HeaderText;
            this.DefTitle[5] = dataGridView.Columns["ColumnJobType"].HeaderText;
            this.DefTitle[6] = dataGridView.Columns["ColumnStarted"].HeaderText;
            this.DefTitle[7] = dataGridView.Columns["ColumnActivated"].HeaderText;
            this.DefTitle[8] = dataGridView.Columns["ColumnAcknowledged"].HeaderText;
            this.DefTitle[9] = dataGridView.Columns["ColumnCompleted"].HeaderText;
            this.DefTitle[10] = dataGridView.Columns["ColumnValue"].HeaderText;
            this.DefTitle[11] = dataGridView.Columns["ColumnProgress"].HeaderText;
            this.DefTitle[12] = dataGridView.Columns["ColumnDueIn"].HeaderText;
            this.DefTitle[13] = dataGridView.Columns["ColumnInterval"].HeaderText;
            this.DefTitle[14] = dataGridView.Columns["ColumnAreaName"].HeaderText;
            this.DefTitle[15] = dataGridView.Columns["ColumnAlarmNumber"].HeaderText;
            this.DefTitle[16] = dataGridView.Columns["ColumnAlarmText"].HeaderText;
            this.DefTitle[17] = dataGridView.Columns["ColumnObjectDescription"].HeaderText;
            // With NamesOnly true, only the titles are refreshed and the default widths are left
            // as they are.
            if (!NamesOnly) {
                // Save full settings incl width
                this.DefWidth[3] = dataGridView.Columns["ColumnJobName"].Width;
                this.DefWidth[4] = dataGridView.Columns["ColumnObjectName"].Width;
                this.DefWidth[5] = dataGridView.Columns["ColumnJobType"].Width;
                this.DefWidth[6] = dataGridView.Columns["ColumnStarted"].Width;
                this.DefWidth[7] = dataGridView.Columns["ColumnActivated"].Width;
                this.DefWidth[8] = dataGridView.Columns["ColumnAcknowledged"].Width;
                this.DefWidth[9] = dataGridView.Columns["ColumnCompleted"].Width;
                this.DefWidth[10] = dataGridView.Columns["ColumnValue"].Width;
                this.DefWidth[11] = dataGridView.Columns["ColumnProgress"].Width;
                this.DefWidth[12] = dataGridView.Columns["ColumnDueIn"].Width;
                this.DefWidth[13] = dataGridView.Columns["ColumnInterval"].Width;
                this.DefWidth[14] = dataGridView.Columns["ColumnAreaName"].Width;
                this.DefWidth[15] = dataGridView.Columns["ColumnAlarmNumber"].Width;
                this.DefWidth[16] = dataGridView.Columns["ColumnAlarmText"].Width;
                this.DefWidth[17] = dataGridView.Columns["ColumnObjectDescription"].Width;
            }
        }

        /// <summary>
        /// Load color settings in registry.
        /// </summary>
        private void LoadColors()
        {
            // Each colour uses its current value, which starts as the static initializer, as the
            // fallback when the registry has no entry.
            reg.REGDEST dest = reg.REGDEST.USER;
            // The value is stored as a full ARGB integer. The opaque dark green default is stored
            // as ToArgb, which is negative because the alpha byte is 255, and FromArgb restores it
            // exactly.
            colorAcknowledged = Color.FromArgb(reg.myGetPrivateProfileInt(Colors, "Acknowledged", colorAcknowledged.ToArgb(), dest));
            colorActive = Color.FromArgb(reg.myGetPrivateProfileInt(Colors, "Active", colorActive.ToArgb(), dest));
            colorCreate = Color.FromArgb(reg.myGetPrivateProfileInt(Colors, "Create", colorCreate.ToArgb(), dest));
            colorEnded = Color.FromArgb(reg.myGetPrivateProfileInt(Colors, "Ended", colorEnded.ToArgb(), dest));
            colorNotActive = Color.FromArgb(reg.myGetPrivateProfileInt(Colors, "NotActive", colorNotActive.ToArgb(), dest));
        }

        /// <summary>
        /// Save color settings to registry.
        /// </summary>
        private void SaveColors()
        {
            reg.REGDEST dest = reg.REGDEST.USER;
            // ToArgb keeps the alpha, so the colour LoadColors reads back is the same one that was
            // written.
            reg.myWritePrivateProfileInt(Colors, "Acknowledged", colorAcknowledged.ToArgb(), dest);
            reg.myWritePrivateProfileInt(Colors, "Active", colorActive.ToArgb(), dest);
            reg.myWritePrivateProfileInt(Colors, "Create", colorCreate.ToArgb(), dest);
            reg.myWritePrivateProfileInt(Colors, "Ended", colorEnded.ToArgb(), dest);
            reg.myWritePrivateProfileInt(Colors, "NotActive", colorNotActive.ToArgb(), dest);
        }

        /// <summary>
        /// Load Column settings from registry. If any missing, fallback to defaults.
        /// </summary>
        private void LoadRegSettings()
        {

            // The language is recorded here so that SaveRegSettings writes the titles back under
            // the same language subkey they were read from, even if the UI language changes later.
            string lang = this.loadedLang = Lang.GetCurrentLanguage3LetterCode();
            string ColTextLang = ColText + "\\" + lang;

            // Load texts
            reg.REGDEST dest = reg.REGDEST.USER;
            // A missing entry falls back to the designer title captured by InitializeDefaults, so
            // a user with no stored settings sees the localized resource text.
            HeadTitle[3] = reg.myGetPrivateProfileString(ColTextLang, "title", this.DefTitle[3], dest);
            HeadTitle[4] = reg.myGetPrivateProfileString(ColTextLang, "obj_name", this.DefTitle[4], dest);
            HeadTitle[5] = reg.myGetPrivateProfileString(ColTextLang, "mnt_type", this.DefTitle[5], dest);
            HeadTitle[6] = reg.myGetPrivateProfileString(ColTextLang, "started", this.DefTitle[6], dest);
            HeadTitle[7] = reg.myGetPrivateProfileString(ColTextLang, "activated", this.DefTitle[7], dest);
            HeadTitle[8] = reg.myGetPrivateProfileString(ColTextLang, "acknowledged", this.DefTitle[8], dest);
            HeadTitle[9] = reg.myGetPrivateProfileString(ColTextLang, "completed", this.DefTitle[9], dest);
            HeadTitle[10] = reg.myGetPrivateProfileString(ColTextLang, "value", this.DefTitle[10], dest);
            HeadTitle[11] = reg.myGetPrivateProfileString(ColTextLang, "progress", this.DefTitle[11], dest);
            HeadTitle[12] = reg.myGetPrivateProfileString(ColTextLang, "due_in", this.DefTitle[12], dest);
            HeadTitle[13] = reg.myGetPrivateProfileString(ColTextLang, "interval", this.DefTitle[13], dest);
            HeadTitle[14] = reg.myGetPrivateProfileString(ColTextLang, "area_name", this.DefTitle[14], dest);
            HeadTitle[15] = reg.myGetPrivateProfileString(ColTextLang, "almno", this.DefTitle[15], dest);
            HeadTitle[16] = reg.myGetPrivateProfileString(ColTextLang, "alm_text", this.DefTitle[16], dest);
            HeadTitle[17] = reg.myGetPrivateProfileString(ColTextLang, "óbj_descr", this.DefTitle[17], dest);

            // Load Widths
            HeadWidth[3] = reg.myGetPrivateProfileInt(ColWidth, "title", this.DefWidth[3], dest);
            // Width fallbacks are the designer widths, so on a first run the columns keep their
            // designed sizes.
            HeadWidth[4] = reg.myGetPrivateProfileInt(ColWidth, "obj_name", this.DefWidth[4], dest);
            HeadWidth[5] = reg.myGetPrivateProfileInt(ColWidth, "mnt_type", this.DefWidth[5], dest);
            HeadWidth[6] = reg.myGetPrivateProfileInt(ColWidth, "started", this.DefWidth[6], dest);
            HeadWidth[7] = reg.myGetPrivateProfileInt(ColWidth, "activated", this.DefWidth[7], dest);
            HeadWidth[8] = reg.myGetPrivateProfileInt(ColWidth, "acknowledged", this.DefWidth[8], dest);
            HeadWidth[9] = reg.myGetPrivateProfileInt(ColWidth, "completed", this.DefWidth[9], dest);
            HeadWidth[10] = reg.myGetPrivateProfileInt(ColWidth, "value", this.DefWidth[10], dest);
            HeadWidth[11] = reg.myGetPrivateProfileInt(ColWidth, "progress", this.DefWidth[11], dest);
            HeadWidth[12] = reg.myGetPrivateProfileInt(ColWidth, "due_in", this.DefWidth[12], dest);
            HeadWidth[13] = reg.myGetPrivateProfileInt(ColWidth, "interval", this.DefWidth[13], dest);
            HeadWidth[14] = reg.myGetPrivateProfileInt(ColWidth, "area_name", this.DefWidth[14], dest);
            HeadWidth[15] = reg.myGetPrivateProfileInt(ColWidth, "almno", this.DefWidth[15], dest);
            HeadWidth[16] = reg.myGetPrivateProfileInt(ColWidth, "alm_text", this.DefWidth[16], dest);
            HeadWidth[17] = reg.myGetPrivateProfileInt(ColWidth, "óbj_descr", this.DefWidth[17], dest);

            // Load order and visible values (an order <= 0 hides the column)
            HeadOrder[3] = reg.myGetPrivateProfileInt(ColOrder, "title", 3, dest);
            // Each default order is the column's own index, so with nothing stored the columns
            // appear in designer order. A stored value of zero or less hides the column in
            // SetupColumns.
            HeadOrder[4] = reg.myGetPrivateProfileInt(ColOrder, "obj_name", 4, dest);
            HeadOrder[5] = reg.myGetPrivateProfileInt(ColOrder, "mnt_type", 5, dest);
            HeadOrder[6] = reg.myGetPrivateProfileInt(ColOrder, "started", 6, dest);
            HeadOrder[7] = reg.myGetPrivateProfileInt(ColOrder, "activated", 7, dest);
            HeadOrder[8] = reg.myGetPrivateProfileInt(ColOrder, "acknowledged", 8, dest);
            HeadOrder[9] = reg.myGetPrivateProfileInt(ColOrder, "completed", 9, dest);
            HeadOrder[10] = reg.myGetPrivateProfileInt(ColOrder, "value", 10, dest);
            HeadOrder[11] = reg.myGetPrivateProfileInt(ColOrder, "progress", 11, dest);
            HeadOrder[12] = reg.myGetPrivateProfileInt(ColOrder, "due_in", 12, dest);
            HeadOrder[13] = reg.myGetPrivateProfileInt(ColOrder, "interval", 13, dest);
            HeadOrder[14] = reg.myGetPrivateProfileInt(ColOrder, "area_name", 14, dest);
            HeadOrder[15] = reg.myGetPrivateProfileInt(ColOrder, "almno", 15, dest);
            HeadOrder[16] = reg.myGetPrivateProfileInt(ColOrder, "alm_text", 16, dest);
            HeadOrder[17] = reg.myGetPrivateProfileInt(ColOrder, "óbj_descr", 17, dest);

            //load sort order
            HeadSort = reg.myGetPrivateProfileInt(ColOrder, "sort_by", 3, dest);
        }

        /// <summary>
        /// Save settings to registry
        /// </summary>
        public void SaveRegSettings()
        {
            // Save texts
            string lang = this.loadedLang;
            // This uses the language recorded at load time, not the current one, so the titles
            // land in the subkey they came from.
            string ColTextLang = ColText + "\\" + lang;
            
            // Save texts
            reg.REGDEST dest = reg.REGDEST.USER;
            // The titles are written for every column, including columns that are hidden.
            reg.myWritePrivateProfileString(ColTextLang, "title", HeadTitle[3], dest);
            reg.myWritePrivateProfileString(ColTextLang, "obj_name", HeadTitle[4], dest);
            reg.myWritePrivateProfileString(ColTextLang, "mnt_type", HeadTitle[5], dest);
            reg.myWritePrivateProfileString(ColTextLang, "started", HeadTitle[6], dest);
            reg.myWritePrivateProfileString(ColTextLang, "activated", HeadTitle[7], dest);
            reg.myWritePrivateProfileString(ColTextLang, "acknowledged", HeadTitle[8], dest);
            reg.myWritePrivateProfileString(ColTextLang, "completed", HeadTitle[9], dest);
            reg.myWritePrivateProfileString(ColTextLang, "value", HeadTitle[10], dest);
            reg.myWritePrivateProfileString(ColTextLang, "progress", HeadTitle[11], dest);
            reg.myWritePrivateProfileString(ColTextLang, "due_in", HeadTitle[12], dest);
            reg.myWritePrivateProfileString(ColTextLang, "interval", HeadTitle[13], dest);
            reg.myWritePrivateProfileString(ColTextLang, "area_name", HeadTitle[14], dest);
            reg.myWritePrivateProfileString(ColTextLang, "almno", HeadTitle[15], dest);
            reg.myWritePrivateProfileString(ColTextLang, "alm_text", HeadTitle[16], dest);
            reg.myWritePrivateProfileString(ColTextLang, "óbj_descr", HeadTitle[17], dest);

            //save widths
            reg.myWritePrivateProfileInt(ColWidth, "title", HeadWidth[3], dest);
            reg.myWritePrivateProfileInt(ColWidth, "obj_name", HeadWidth[4], dest);
            reg.myWritePrivateProfileInt(ColWidth, "mnt_type", HeadWidth[5], dest);
            reg.myWritePrivateProfileInt(ColWidth, "started", HeadWidth[6], dest);
            reg.myWritePrivateProfileInt(ColWidth, "activated", HeadWidth[7], dest);
            reg.myWritePrivateProfileInt(ColWidth, "acknowledged", HeadWidth[8], dest);
            reg.myWritePrivateProfileInt(ColWidth, "completed", HeadWidth[9], dest);
            reg.myWritePrivateProfileInt(ColWidth, "value", HeadWidth[10], dest);
            reg.myWritePrivateProfileInt(ColWidth, "progress", HeadWidth[11], dest);
            reg.myWritePrivateProfileInt(ColWidth, "due_in", HeadWidth[12], dest);
            reg.myWritePrivateProfileInt(ColWidth, "interval", HeadWidth[13], dest);
            reg.myWritePrivateProfileInt(ColWidth, "area_name", HeadWidth[14], dest);
            reg.myWritePrivateProfileInt(ColWidth, "almno", HeadWidth[15], dest);
            reg.myWritePrivateProfileInt(ColWidth, "alm_text", HeadWidth[16], dest);
            reg.myWritePrivateProfileInt(ColWidth, "óbj_descr", HeadWidth[17], dest);

            //save order
            reg.myWritePrivateProfileInt(ColOrder, "title", HeadOrder[3], dest);
            reg.myWritePrivateProfileInt(ColOrder, "obj_name", HeadOrder[4], dest);
            reg.myWritePrivateProfileInt(ColOrder, "mnt_type", HeadOrder[5], dest);
            reg.myWritePrivateProfileInt(ColOrder, "started", HeadOrder[6], dest);
            reg.myWritePrivateProfileInt(ColOrder, "activated", HeadOrder[7], dest);
            reg.myWritePrivateProfileInt(ColOrder, "acknowledged", HeadOrder[8], dest);
            reg.myWritePrivateProfileInt(ColOrder, "completed", HeadOrder[9], dest);
            reg.myWritePrivateProfileInt(ColOrder, "value", HeadOrder[10], dest);
            reg.myWritePrivateProfileInt(ColOrder, "progress", HeadOrder[11], dest);
            reg.myWritePrivateProfileInt(ColOrder, "due_in", HeadOrder[12], dest);
            reg.myWritePrivateProfileInt(ColOrder, "interval", HeadOrder[13], dest);
            reg.myWritePrivateProfileInt(ColOrder, "area_name", HeadOrder[14], dest);
            reg.myWritePrivateProfileInt(ColOrder, "almno", HeadOrder[15], dest);
            reg.myWritePrivateProfileInt(ColOrder, "alm_text", HeadOrder[16], dest);
            reg.myWritePrivateProfileInt(ColOrder, "óbj_descr", HeadOrder[17], dest);
            // The sorted column index is stored, and it is negated for ascending order. For
            // example, descending by Started gives 6, ascending by Started gives -6, and no sort
            // gives 0.
            int sortOrder=0;
            if (dataGridView.SortedColumn != null) {
                sortOrder = dataGridView.SortedColumn.Index; 
                if(dataGridView.SortOrder == SortOrder.Ascending)
                    sortOrder= -(sortOrder);
            }
            // This value goes to the ColSort key under the name "sort_order".
            reg.myWritePrivateProfileInt(ColSort, "sort_order", sortOrder, dest);
        }

        /// <summary>
        /// Setup flexible columns display
        /// </summary>
        private void SetupColumns()
        {
            // The layout is suspended so that the many DisplayIndex, Width and Visible changes
            // below cause a single relayout at ResumeLayout.
            this.SuspendLayout();
            //First make all columns displayed
            foreach (DataGridViewColumn Col in dataGridView.Columns){
                // Every column is first pushed to display slot 17. That clears the slots before
                // the stored order is placed, so a column can be given any index without clashing
                // with its old position.
                Col.DisplayIndex = 17;
            }

            // Special handlig for image columns first
            ColumnID.DisplayIndex = 0;
            // These three columns have no registry settings and are pinned to the front. Each
            // assignment of 0 pushes the column placed before it one slot to the right.
            ColumnHasNote.DisplayIndex = 0;
            ColumnHasDesc.DisplayIndex = 0;

            // The same pattern repeats for columns 3 to 17: apply the stored title and width, hide
            // the column when its order is zero or less, and otherwise show it at its stored
            // index.
            ColumnJobName.HeaderText = HeadTitle[3];
            ColumnJobName.Width = HeadWidth[3];
            // A hidden column keeps its current display index. The reorder loop below can still
            // move it, but only when its stored order is 0.
            if (HeadOrder[3] <= 0)
                ColumnJobName.Visible = false;
            else 
            {
                ColumnJobName.Visible = true;
                ColumnJobName.DisplayIndex = HeadOrder[3];
            }

            ColumnObjectName.HeaderText = HeadTitle[4];
            ColumnObjectName.Width = HeadWidth[4];
            if (HeadOrder[4] <= 0)
                ColumnObjectName.Visible = false;
            else 
            {
                ColumnObjectName.Visible = true;
                ColumnObjectName.DisplayIndex = HeadOrder[4];
            }

            ColumnJobType.HeaderText = HeadTitle[5];
            ColumnJobType.Width = HeadWidth[5];
            if (HeadOrder[5] <= 0)
                ColumnJobType.Visible = false;
            else 
            {
                ColumnJobType.Visible = true;
                ColumnJobType.DisplayIndex = HeadOrder[5];
            }

            ColumnStarted.HeaderText = HeadTitle[6];
            ColumnStarted.Width = HeadWidth[6];
            if (HeadOrder[6] <= 0)
                ColumnStarted.Visible = false;
            else 
            {
                ColumnStarted.Visible = true;
                ColumnStarted.DisplayIndex = HeadOrder[6];
            }

            ColumnActivated.HeaderText = HeadTitle[7];
            ColumnActivated.Width = HeadWidth[7];
            if (HeadOrder[7] <= 0)
                ColumnActivated.Visible = false;
            else 
            {
                ColumnActivated.Visible = true;
                ColumnActivated.DisplayIndex = HeadOrder[7];
            }

            ColumnAcknowledged.HeaderText = HeadTitle[8];
            ColumnAcknowledged.Width = HeadWidth[8];
            if (HeadOrder[8] <= 0)
                ColumnAcknowledged.Visible = false;
            else 
            {
                ColumnAcknowledged.Visible = true;
                ColumnAcknowledged.DisplayIndex = HeadOrder[8];
            }

            ColumnCompleted.HeaderText = HeadTitle[9];
            ColumnCompleted.Width = HeadWidth[9];
            if (HeadOrder[9] <= 0)
                ColumnCompleted.Visible = false;
            else 
            {
                ColumnCompleted.Visible = true;
                ColumnCompleted.DisplayIndex = HeadOrder[9];
            }

            ColumnValue.HeaderText = HeadTitle[10];
            ColumnValue.Width = HeadWidth[10];
            if (HeadOrder[10] <= 0)
                ColumnValue.Visible = false;
            else 
            {
                ColumnValue.Visible = true;
                ColumnValue.DisplayIndex = HeadOrder[10];
            }

            ColumnProgress.HeaderText = HeadTitle[11];
            // This column fills the free space, so the stored width becomes its minimum width
            // rather than its width, with a floor of 2 pixels. For example, a stored width of 0
            // gives a minimum of 2.
            if (HeadWidth[11] >= 2)
                ColumnProgress.MinimumWidth = HeadWidth[11];
            else
                 ColumnProgress.MinimumWidth = 2;
            // The progress column's visibility and order follow the same rule as the other
            // columns.
            if (HeadOrder[11] <= 0)
                ColumnProgress.Visible = false;
            else 
            {
                ColumnProgress.Visible = true;
                ColumnProgress.DisplayIndex = HeadOrder[11];
            }

            ColumnDueIn.HeaderText = HeadTitle[12];
            ColumnDueIn.Width = HeadWidth[12];
            if (HeadOrder[12] <= 0)
                ColumnDueIn.Visible = false;
            else 
            {
                ColumnDueIn.Visible = true;
                ColumnDueIn.DisplayIndex = HeadOrder[12];
            }

            ColumnInterval.HeaderText = HeadTitle[13];
            ColumnInterval.Width = HeadWidth[13];
            if (HeadOrder[13] <= 0)
                ColumnInterval.Visible = false;
            else 
            {
                ColumnInterval.Visible = true;
                ColumnInterval.DisplayIndex = HeadOrder[13];
            }

            ColumnAreaName.HeaderText = HeadTitle[14];
            ColumnAreaName.Width = HeadWidth[14];
            if (HeadOrder[14] <= 0)
                ColumnAreaName.Visible = false;
            else 
            {
                ColumnAreaName.Visible = true;
                ColumnAreaName.DisplayIndex = HeadOrder[14];
            }

            ColumnAlarmNumber.HeaderText = HeadTitle[15];
            ColumnAlarmNumber.Width = HeadWidth[15];
            if (HeadOrder[15] <= 0)
                ColumnAlarmNumber.Visible = false;
            else 
            {
                ColumnAlarmNumber.Visible = true;
                ColumnAlarmNumber.DisplayIndex = HeadOrder[15];
            }

            ColumnAlarmText.HeaderText = HeadTitle[16];
            ColumnAlarmText.Width = HeadWidth[16];
            if (HeadOrder[16] <= 0)
                ColumnAlarmText.Visible = false;
            else 
            {
                ColumnAlarmText.Visible = true;
                ColumnAlarmText.DisplayIndex = HeadOrder[16];
            }

            ColumnObjectDescription.HeaderText = HeadTitle[17];
            ColumnObjectDescription.Width = HeadWidth[17];
            if (HeadOrder[17] <= 0)
                ColumnObjectDescription.Visible = false;
            else 
            {
                ColumnObjectDescription.Visible = true;
                ColumnObjectDescription.DisplayIndex = HeadOrder[17];
            }

            // Reorder all
            for (int i = 0; i < (int)COLUMNINDEX.LAST; i++)
            {
                // For each slot i from 0 to 17, the first column whose HeadOrder equals i is moved
                // to that slot. For i = 0 that is ColumnID, index 0, because its entry is never
                // loaded and stays 0. Columns with a negative order never match.
                foreach (DataGridViewColumn Col in dataGridView.Columns){
                    if (HeadOrder[Col.Index] == i){
                        Col.DisplayIndex = i;
                        break;
                    }
                }
            }
            // Placing Note and then Desc at 0 leaves Desc first, Note second and ID after them,
            // whatever the loop did.
            ColumnHasNote.DisplayIndex = 0;
            ColumnHasDesc.DisplayIndex = 0;
            // All the queued column changes take effect in one layout pass here.
            this.ResumeLayout();
        }
        #endregion

        #region Events
        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnEditJob;

        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnNewJob;

        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnDeleteJob;

        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnCompleteJob;

        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnAcknowledeJob;

        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnRestartJob;

        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnShowJobNote;

        
        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnShowJobFile;
	 

        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnJobSelected;

        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnJobUnSelected;
        
        /// <summary>
        /// Event as parameters is Guid
        /// </summary>
        public event EventHandler<EventArgs> OnJobDoubleClick;
        #endregion
        /// <summary>
        /// Gives callers direct access to the inner grid control.
        /// </summary>
        public DataGridView getDataGrid()
        {
            return this.dataGridView;
        }

        #region publicMethods
        /// <summary>
        /// Add a new jobs row to the grid
        /// </summary>
        /// <param name="job">Job</param>
        public void AddJob(Job job)
        {
            // A typed row is filled from the job and added to the bound table, and the binding
            // source shows it in the grid without further calls.
            JobDataSet.JobTableRow newRowJob = (JobDataSet.JobTableRow)jobDataSet.JobTable.NewRow();
            newRowJob.Acknowledged = job.acknowledged;
            newRowJob.Activated = job.activated;
            newRowJob.Completed = job.completed;
            newRowJob.Started = job.compstart;
            newRowJob.AlarmNo = job.alarmNo;
            newRowJob.AlarmText = job.alarmTitle;
            newRowJob.AreaName = job.areaname;
            newRowJob.Description = job.jobDesc;
            newRowJob.ID = job.GUID;
            newRowJob.JobName = job.jobTitle;
            newRowJob.JobType = (int)job.mtype;
            newRowJob.Note = job.jobNote;
            newRowJob.ObjectDescription = job.elementdesc;
            newRowJob.ObjectName = job.elementname;
            // Progress is computed first because DueIn is derived from the progress value through
            // getDueSecs.
            newRowJob.Progress = job.calculatePercent();
            newRowJob.Value = job.calculateValue();
            newRowJob.Interval = job.getIntervalValue();
            // The same progress value is passed on, so DueIn is based on the percentage stored in
            // this row.
            newRowJob.DueIn = job.getDueSecs(newRowJob.Progress);
            newRowJob.RecId = job.recid;
            jobDataSet.JobTable.AddJobTableRow(newRowJob);
        }

        /// <summary>
        /// Update a row based on a job
        /// </summary>
        /// <param name="job">Job</param>
        public void updateJob(Job job)
        {
            // The row is looked up by primary-key value job.GUID.
            DataRow row = jobDataSet.JobTable.Rows.Find(job.GUID);
            if (row == null)
            {
                //Guid integration error, column sometimes missing
                row = this.FindJobByRecId(job.recid);
            }
            // When neither the Guid nor the recid matches, the call does nothing.
            if (row != null)
            {
                // Only names, dates, alarm data, notes and the computed values are refreshed.
                // ObjectName, AreaName, JobType, ID and RecId keep the values set by AddJob.
                JobDataSet.JobTableRow jobrow = (JobDataSet.JobTableRow)row;
                jobrow.JobName = job.jobTitle;
                jobrow.Acknowledged = job.acknowledged;
                jobrow.Activated = job.activated;
                jobrow.Completed = job.completed;
                jobrow.Started = job.compstart;
                jobrow.AlarmNo = job.alarmNo;
                jobrow.AlarmText = job.alarmTitle;
                jobrow.Description = job.jobDesc;
                jobrow.JobName = job.jobTitle;
                jobrow.Note = job.jobNote;
                jobrow.Progress = job.calculatePercent();
                jobrow.Value = job.calculateValue();
                jobrow.Interval = job.getIntervalValue();
                jobrow.DueIn = job.getDueSecs(jobrow.Progress);
            }
        }

        /// <summary>
        /// Try to find the job based on the recid
        /// </summary>
        /// <param name="redId">recid</param>
        /// <returns>Row found</returns>
        private DataRow FindJobByRecId(int redId)
        {
            // This is a linear scan that returns the first row with a matching RecId. It is used
            // when the Guid lookup finds nothing.
            foreach (JobDataSet.JobTableRow row in jobDataSet.JobTable.Rows)
            {
                if (row.RecId == redId)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Remove a job from the grid
        /// </summary>
        /// <param name="job">Job</param>
        public void removeJob(Job job)
        {
            // The row is removed by Guid first, with recid as the fallback. If neither matches,
            // the table is unchanged.
            DataRow row = jobDataSet.JobTable.Rows.Find(job.GUID);
            if (row != null)
            {
                jobDataSet.JobTable.Rows.Remove(row);
            }
            else
            {
                row = this.FindJobByRecId(job.recid);
                if (row != null)
                {
                    jobDataSet.JobTable.Rows.Remove(row);
                }
            }
        }

        /// <summary>
        /// User clicked some property in the tree
        /// </summary>
        public void applyGridFilter(Filter filter, GridJobs gridJobs)
        {
            // The filter is stored even when it is null, so the Sorted handler applies the same
            // choice again.
            applyFilter = filter;
            bool visible;
            Job job=null;
            foreach (DataGridViewRow gridRow in dataGridView.Rows)
            {
                visible = false;
                // Cells[0] is the ID column, which holds the job's Guid. The full job, with its
                // status, comes from the main form.
                job = MainForm.getJobByGUID((Guid)gridRow.Cells[0].Value);
                // With no filter, gridJobs decides what is shown. When a filter is set, gridJobs
                // is ignored and the filter's Parent decides instead.
                if (applyFilter == null)
                {
                    if (gridJobs == GridJobs.Active)
                    {
                        if (job.status == tagMNTSTATUS.MNTSTATUS_ACTIVE || job.status == tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED)
                            visible = true;
                    }
                    else
                        visible = true;
                }
                else
                {
                    // Under the Active parent, a job must be active or acknowledged and must also
                    // pass the filter. Any other job stays hidden.
                    if (filter.Parent == FilterTreeParent.Active)
                    {
                        if (job.status == tagMNTSTATUS.MNTSTATUS_ACTIVE || job.status == tagMNTSTATUS.MNTSTATUS_ACKNOWLEDGED)
                            visible = applyFilter.isJobFiltered(job);
                    }
                    else
                    {
                        visible = applyFilter.isJobFiltered(job);
                    }
                }
                // The grid refuses to hide the row that holds the current cell, so the current
                // cell is cleared before Visible changes. Mono refuses to hide the row at the
                // currency manager's position, which clearing the cell leaves: the position goes.
                dataGridView.CurrentCell = null;
                // The currency manager that the grid uses for this binding is found through the
                // grid's BindingContext, using the same data source and member.
                CurrencyManager manager = (CurrencyManager)dataGridView.BindingContext[dataGridView.DataSource, dataGridView.DataMember];
                // The private field of the currency manager is set to -1 by reflection, so that no
                // row is the current position. Only rows that are about to be hidden are changed
                // this way.
                if (!visible && manager.Position == gridRow.Index)
                    typeof(CurrencyManager).GetField("listposition", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, -1);
                // Only the grid row's visibility changes, and the table row stays. Selection and
                // list methods therefore check Visible.
                gridRow.Visible = visible;
            }
        }

        /// <summary>
        /// Get the Id of the selected job
        /// </summary>
        /// <returns>Job Guid</returns>
        public Guid getSelectedJob()
        {
            // Guid.Empty is returned when nothing is selected. Otherwise the Guid of the first
            // entry in SelectedRows is returned.
            Guid selected = Guid.Empty;
            if (dataGridView.SelectedRows.Count != 0)
            {
                selected = (Guid)dataGridView.SelectedRows[0].Cells[0].Value;
            }
            return selected;
        }

        /// <summary>
        /// Get the Ids of the selected jobs
        /// </summary>
        /// <returns></returns>
        public List<Guid> getSelectedJobs()
        {
            List<Guid> guidList = new List<Guid>();
            if (dataGridView.SelectedRows.Count != 0)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows){
                    // Hidden rows can still be selected, so they are skipped here. A filtered-out
                    // job therefore never reaches the caller.
                    if (row.Visible)
                   guidList.Add((Guid)row.Cells[0].Value);
                }
            }
            return guidList;
        }

        public List<int> getSelectedRecs()
        {
            List<int> recList = new List<int>();
            if (dataGridView.SelectedRows.Count != 0)
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    // Unlike getSelectedJobs, this includes hidden selected rows. The cell is read
                    // by the column name "RecId".
                    recList.Add((int)row.Cells["RecId"].Value);
                }
            }
            return recList;
        }

        public void setSelectedRecs(List<int> recs)
        {
            // Every row is set: rows whose RecId is in the list become selected and all others are
            // deselected. An empty list clears the selection.
            dataGridView.SuspendLayout();
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (recs.Contains((int)row.Cells["RecId"].Value))
                {
                    row.Selected = true;
                }
                else 
                {
                    row.Selected = false;
                }
            }
            // Forces a layout before resuming, so that the selection changes are drawn at once.
            dataGridView.PerformLayout();
            dataGridView.ResumeLayout();
        }

        public int countSelectedRecsVisible()
        {
            int retCount = 0;
            // Counts rows that are both selected and visible. This can be lower than
            // SelectedRows.Count when a filter hides selected rows.
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                if (row.Selected && row.Visible)
                {
                    retCount++;
                }
            }
            return retCount;
        }

        /// <summary>
        /// Get all jobs in the list
        /// </summary>
        /// <returns>Guid of the jobs</returns>
        public List<Guid> getAllListJobs()
        {
            List<Guid> guidList = new List<Guid>();
            if (dataGridView.Rows.Count != 0)
            {
                // Only visible rows are returned, so the list matches what the current filter
                // shows.
                foreach (DataGridViewRow row in dataGridView.Rows){
                    if (row.Visible){
                        guidList.Add((Guid)row.Cells[0].Value);
                    }
                }
            }
            return guidList;
        }

        /// <summary>
        /// Draw a image with a % bar image
        /// </summary>
        /// <param name="width">Size of the bitmap</param>
        /// <param name="height">Height of the bitmap</param>
        /// <param name="percent">The % to show</param>
        /// <returns>The drawn image</returns>
        private Image getProgressImage(int width, int height, double percent)
        {
            // A new bitmap is made on every format call. It is sized to the current column width
            // and is 20 pixels high.
            // The grid paints each cell right after formatting it, so the bitmap from the
            // previous call is no longer needed and is released here.
            if (lastProgressImage != null)
                lastProgressImage.Dispose();
            // A new bitmap is made for each call. The caller passes the column width and a height
            // of 20.
            Bitmap bm = new Bitmap(width, height);
            lastProgressImage = bm;
            Graphics g = Graphics.FromImage(bm);
            // Negative percentages are clamped to 0 so the bar never has a negative length.
            if (percent < 0)
                percent = 0;
            // percWhite is the unfilled part of the width in pixels. For a width of 100 at 50%, it
            // is 50.
            double percButton = (width * percent / 100);
            double percWhite = width - percButton;
            // The outer frame is 1 pixel in from the top-left, 4 pixels narrower and 2 pixels
            // shorter than the bitmap. For 100 by 20 that gives (1,1,96,18).
            Rectangle rec = new Rectangle(1, 1, width-4, height -2);
            int R = 0;
            int G = 0;
            int B = 255;
            int B2 = 220;
            // Below 70%, R and G stay 0 and the bar is green, shaded by a cosine. At 50%, B =
            // (int)(cos 0.5 × 255) = 223 and B2 = 193.
            if (percent != 100)
            {
                if (percent > 70)
                {
                    // Above 70%, red and the darker green rise linearly. At 85%, R = 127 and G =
                    // 110. The cosine gives B = 168 and B2 = 145, and subtracting R/5 = 25 gives
                    // 143 and 120.
                    R = (int)((percent -70)/ 30 * 255);
                    G = (int)((percent -70) / 30 * 220);
                }
                // The cosine argument runs from 0 to 1, so the green term falls slowly from 255 at
                // 0% to about 0.54 × 255 at 100%.
                B = (int)(Math.Cos(percent / 100) * 255);
                B2 = (int)(Math.Cos(percent / 100) * 220);
                B -= R/5;
                B2 -= R/5;
            }
            else
            {
                // Exactly 100% gives a fixed red bar: the body is (220,0,0) and the highlight is
                // (255,0,0).
                R = 255;
                G = 220;
                B = 0;
                B2 = 0;
            }
        
            // Two frames are drawn: a white box with a black border, then a light-grey inner well
            // 1 pixel further in. For a width of 100 the well is (2,2,94,16).
            g.FillRectangle(Brushes.White, rec);
            g.DrawRectangle(Pens.Black, rec);
            rec.Inflate(-1, -1);
            g.FillRectangle(Brushes.WhiteSmoke, rec);
            g.DrawRectangle(Pens.LightGray, rec);
            // The well shrinks by half of percWhite on each side and then moves left by the same
            // amount, so the bar starts at the left edge. At 50% and width 100, it becomes
            // (2,2,44,16).
            rec.Inflate(-(int)percWhite / 2, 0);
            rec.Offset(-(int)percWhite / 2, 0);
            
            // The bar body uses (G, B2, 0) as its red, green and blue, so the red channel is G. At
            // 50% it is (0,193,0).
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(G, B2, 0)))
            {
                g.FillRectangle(brush, rec);
            }
            using (Pen pen = new Pen(Color.FromArgb(G, B2, 0)))
            {
                g.DrawRectangle(pen, rec);
            }
            // A lighter strip uses the top third of the bar. With a height of 16, the offset and
            // inflate by 5 give y=2 and height=6, filled with (R, B, 0).
            rec.Offset(0, -rec.Height / 3);
            rec.Inflate(0, -rec.Height / 3);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(R, B, 0)))
            {
                g.FillRectangle(brush, rec);
            }

            // The text size follows the width. Above 55 pixels the 9-point bold font ends at
            // width/1.9 + 20, which is about 72.6 for a width of 100. Widths of 28 or less get no
            // text. The percentage is truncated, so 49.9 shows "49%".
            if (width > 55)
            {
                g.DrawString(((int)percent).ToString() + "%",
                            percentFont,
                            Brushes.Black,
                            (float)(width / 1.9) + 20,
                            3,
                            format);
            }
            else if (width > 36)
            {
                g.DrawString(((int)percent).ToString() + "%",
                            percentFontSmall,
                            Brushes.Black,
                            (float)(width / 1.9) + 17,
                            3,
                            format);   
            }
            else if (width > 28)
            {
                g.DrawString(((int)percent).ToString() + "%",
                            percentFontSmaller,
                            Brushes.Black,
                            (float)(width / 1.9) + 12,
                            5,
                            format);   
            }
            g.Dispose();
            return (Image)bm;
        }

        /// <summary>
        /// Grid painting, formating some columns for job information
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e){
            COLUMNINDEX index;
            // Header cells and empty or null values show as blank text and skip all job lookups.
            if (e.ColumnIndex < 0 || e.Value == System.DBNull.Value || e.Value == null) { 
                e.Value = "";
                return;
            }
            index = (COLUMNINDEX)e.ColumnIndex;
            // The job is looked up again when the row changes. It is also looked up on these four
            // columns even within the same row, so their text and the pending flags come from a
            // fresh job object rather than the cached one.
            if (e.RowIndex != currentRowIndex ||  
                    index == COLUMNINDEX.ACKNOWLEDGED ||
                    index == COLUMNINDEX.COMPLETED ||
                    index == COLUMNINDEX.VALUE ||
                    index == COLUMNINDEX.INTERVAL){         
                        Guid id = (Guid)dataGridView.Rows[e.RowIndex].Cells[0].Value;
                        job = MainForm.getJobByGUID(id);
                        currentRowColor = job.getForeColor();
                        currentRowIndex=e.RowIndex;
            }
            // Every cell in the row takes the job's colour, and the colour stays the same when the
            // row is selected.
            e.CellStyle.ForeColor = currentRowColor;
            e.CellStyle.SelectionForeColor = currentRowColor;
            switch ((COLUMNINDEX)e.ColumnIndex)
            {
                case COLUMNINDEX.STARTED:
                case COLUMNINDEX.ACTIVATED:
                case COLUMNINDEX.ACKNOWLEDGED:
                case COLUMNINDEX.COMPLETED:
                    try
                    {
                        // Dates are stored as they come, and they are converted to local time
                        // unless the time setting asks for UTC.
                        DateTime temp = (DateTime)e.Value;
                        if (!IGSSTIME.bGetShowUTCTime()) {
                            temp = temp.ToLocalTime();
                        }
                        // A year of 2000 or earlier counts as unset and shows blank. Other dates
                        // use the culture's general date and time format.
                        if (temp.Year > 2000)
                            e.Value = temp.ToString("G");
                        else
                            e.Value = "";
                        
                        // A pending acknowledge or complete replaces the date with the localized
                        // Pending text followed by "...".
                        if (job.acknowledgePending && e.ColumnIndex == (int)COLUMNINDEX.ACKNOWLEDGED)
                            e.Value = Maintenance.Properties.Resources.Pending + "...";
                        else if (job.completePending && e.ColumnIndex == (int)COLUMNINDEX.COMPLETED)
                            e.Value = Maintenance.Properties.Resources.Pending + "...";
                    }
                    catch { 
                        e.Value = ""; 
                    }
                    break;

                case COLUMNINDEX.TYPE:
                    // The stored int is matched against JobTypes. A value that matches none of the
                    // four types is left as it is.
                    if ((JobTypes)e.Value == JobTypes.Changes)
                        e.Value = Maintenance.Properties.Resources.MNT_TYPE_CHANGES;
                    else if ((JobTypes)e.Value == JobTypes.Counter)
                        e.Value = Maintenance.Properties.Resources.MVT_TYPE_COUNTER;
                    else if ((JobTypes)e.Value == JobTypes.Periodical)
                        e.Value = Maintenance.Properties.Resources.MNT_TYPE_PERIODICAL;
                    else if ((JobTypes)e.Value == JobTypes.UsedTime)
                        e.Value = Maintenance.Properties.Resources.MNT_TYPE_USEDTIME;
                    break;

                case COLUMNINDEX.DESCIMAGE:
                    if (e.Value.ToString().Length > 0)    
                        e.Value = Maintenance.Properties.Resources.info16;
                    else
                        e.Value = Maintenance.Properties.Resources.blank;
                    break;

                // FIRST has the same value as NOTEIMAGE, so this case shows the note icon when the
                // Note text is not empty.
                case COLUMNINDEX.FIRST:
                    if (e.Value.ToString().Length > 0)
                        e.Value = Maintenance.Properties.Resources.note16;
                    else
                        e.Value = Maintenance.Properties.Resources.blank;
                    break;

                case COLUMNINDEX.VALUE:
                    e.Value = job.getValueString();
                    break;

                case COLUMNINDEX.PROGRESSIMAGE:
                    // Progress is stored as a double percentage and drawn as a bitmap as wide as
                    // the column's current width.
                    e.Value = getProgressImage(dataGridView.Columns[e.ColumnIndex].Width, 20, (double)e.Value);
                    break;

                case COLUMNINDEX.ALARMNO:
                    // Alarm number 0 means no alarm and is shown as blank.
                    if ((double)e.Value == 0)
                        e.Value = string.Empty;
                    break;

                case COLUMNINDEX.DUE:
                    // DueIn holds seconds, and the static helper turns them into the displayed due
                    // text.
                    e.Value = Job.getDueDays((double)(e.Value));
                    break;

                case COLUMNINDEX.INTERVAL:
                    // The interval cell shows the job's formatted interval instead of the stored
                    // numeric value.
                    e.Value = job.getInterval();
                    break;
            }
        }
        #endregion

        #region Events to parent (MainForm)
        /// <summary>
        /// Context menu item edit clicked
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 0)
            {
                // Subscribers receive the selected row's Guid as the sender, boxed as object, with
                // null EventArgs. The same pattern holds for the other job events below.
                OnEditJob(dataGridView.SelectedRows[0].Cells[0].Value, null);
            }
        }

        /// <summary>
        /// Context menu item new alarm clicked
        /// </summary>
        private void newJobToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // No job applies here, so both sender and EventArgs are null.
            OnNewJob(null, null);
        }

        /// <summary>
        /// Context menu item acknowledge clicked
        /// </summary>
        private void acknowledgeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 0)
            {
                OnAcknowledeJob(dataGridView.SelectedRows[0].Cells[0].Value, null);
            }
        }

        /// <summary>
        /// Context menu item complete clicked
        /// </summary>
        private void completeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 0)
            {
                OnCompleteJob(dataGridView.SelectedRows[0].Cells[0].Value, null);
            }
        }

        /// <summary>
        /// Context menu item restart clicked
        /// </summary>
        private void restartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 0)
            {
                OnRestartJob(dataGridView.SelectedRows[0].Cells[0].Value, null);
            }
        }

        /// <summary>
        /// Context menu item note clicked
        /// </summary>
        private void notesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 0)
            {
                OnShowJobNote(dataGridView.SelectedRows[0].Cells[0].Value, null);
            }
        }

        /// <summary>
        /// Context menu item jobfile clicked
        /// </summary>
        private void jobFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 0)
            {
                OnShowJobFile(dataGridView.SelectedRows[0].Cells[0].Value, null);
            }
        }

        /// <summary>
        /// Context menu item delete alarm clicked
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count != 0)
            {
                OnDeleteJob(dataGridView.SelectedRows[0].Cells[0].Value, null);
            }
        }

        /// <summary>
        /// Propagate event up to mainform, signaling the user DoubleClicked on a job
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row, index -1, is ignored.
            if (e.RowIndex == -1)
                return;
            if (dataGridView.SelectedRows.Count != 0)
            {
                OnJobDoubleClick(dataGridView.SelectedRows[0].Cells[0].Value, null);
            }
        }

        private void dataGridView_SelectionChanged(object sender, EventArgs e){
            // The grid is passed as the sender. Subscribers read the selection from the control
            // rather than from the arguments.
            OnJobSelected(sender, e);
        }

        private void dataGridView_Click(object sender, EventArgs e){
            // Any click on the grid raises this, even one on a row.
            OnJobUnSelected(sender, e);
        }
        #endregion

        /// <summary>
        /// Selects rows whose name and area match and whose Started time is within the last 20
        /// seconds of UTC now. If none match, an empty list is passed and every row is deselected.
        /// </summary>
        public void tryToSelectRestartedJob(string jobName, string areaName){
            List<int> retval=new List<int>();
            foreach(JobDataSet.JobTableRow row in jobDataSet.JobTable.Rows){
                DateTime start = (DateTime)row.Started;
                if (row.JobName == jobName && row.AreaName == areaName) {
                    // Started is compared to the current UTC time, so the stored Started values
                    // are expected in UTC.
                    if (row.Started > DateTime.Now.ToUniversalTime().AddSeconds(-20)){
                        retval.Add(row.RecId);
                    }
                }
            }
            this.setSelectedRecs(retval);
        }

        public void clearJobList()
        {
            // Clearing the table empties the bound grid. Any filter is applied again only on the
            // next applyGridFilter call.
            jobDataSet.JobTable.Rows.Clear();
        }

        public void scrollSave()
        {
            // Saves the first displayed row and column so that scrollRestore can return to the
            // same view.
            scrollRowIndex = dataGridView.FirstDisplayedScrollingRowIndex;
            scrollColIndex = dataGridView.FirstDisplayedScrollingColumnIndex;
        }

        public void scrollRestore(){
            try
            {
                // The row and column are restored only if they still exist and are visible. Any
                // exception from the grid is swallowed, so a failed restore leaves the scroll
                // position unchanged.
                if (scrollRowIndex>=0 
                    && dataGridView.Rows.Count>scrollRowIndex
                    && dataGridView.Rows[scrollRowIndex].Visible)
                    dataGridView.FirstDisplayedScrollingRowIndex = scrollRowIndex;
                if (scrollColIndex >= 0
                        && dataGridView.Columns.Count > scrollColIndex
                        && dataGridView.Columns[scrollColIndex].Visible)
                        dataGridView.FirstDisplayedScrollingColumnIndex = scrollColIndex;
            }
            catch{}

        }

        /// <summary>
        /// Reapply the current filter after sorting
        /// </summary>
        private void dataGridView_Sorted(object sender, EventArgs e)
        {
            // The main form decides whether the Active mode is used. The stored filter, which may
            // be null, is applied again after each sort.
            if (MainFormRef.isActiveFilterSelected())
                applyGridFilter(applyFilter, GridJobs.Active);
            else
                applyGridFilter(applyFilter, GridJobs.All);
        }

        private void contextMenuJobGrid_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool isAnySelected = false;
            if (dataGridView.SelectedRows.Count != 0)
                isAnySelected = true;
            // With no selection, every row action and both separators are hidden, so only "New
            // job" remains.
            contextMenuJobGrid.Items["acknowledgeToolStripMenuItem"].Visible = isAnySelected;
            contextMenuJobGrid.Items["completeToolStripMenuItem"].Visible = isAnySelected;
            contextMenuJobGrid.Items["editToolStripMenuItem"].Visible = isAnySelected;
            contextMenuJobGrid.Items["restartToolStripMenuItem"].Visible = isAnySelected;
            contextMenuJobGrid.Items["jobFileToolStripMenuItem"].Visible = isAnySelected;
            contextMenuJobGrid.Items["notesToolStripMenuItem"].Visible = isAnySelected;
            contextMenuJobGrid.Items["deleteToolStripMenuItem"].Visible = isAnySelected;
            contextMenuJobGrid.Items["toolStripSeparator1"].Visible = isAnySelected;
            contextMenuJobGrid.Items["toolStripSeparator2"].Visible = isAnySelected;
        }

        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e){
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on an already selected row keeps the whole multi-selection, so the
                // menu acts on it. A header click, index -1, also changes nothing.
                int rowIndex = e.RowIndex;
                if (rowIndex == -1 || dataGridView.Rows[rowIndex].Selected == true)
                    return;
                // With nothing selected, the clicked row is selected directly.
                if (dataGridView.SelectedRows.Count == 0){
                    dataGridView.Rows[rowIndex].Selected = true;
                    return;
                }
                // Otherwise the old selection is cleared, so that only the clicked row is
                // selected.
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    row.Selected = false;
                }
                dataGridView.Rows[rowIndex].Selected = true;
            }
        }

        private void cultureManager_UICultureChanged(CultureInfo newCulture) {
            // Refreshes the default titles and widths, then reloads the settings for the new
            // language. The grid shows the new values the next time SetupColumns runs.
            this.InitializeDefaults(false);
            this.LoadRegSettings();

            
        }

        private void dataGridView_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e) {
            // Column moves made by SetupColumns itself are ignored.
            if (initializing)
                return;
            // Only visible columns record their new display index. Hidden columns keep their
            // stored order, so a value of zero or less still hides them.
            if (ColumnJobName.Visible)
                HeadOrder[3] = ColumnJobName.DisplayIndex;
            if (ColumnObjectName.Visible)
                HeadOrder[4] = ColumnObjectName.DisplayIndex;
            if (ColumnJobType.Visible)
                HeadOrder[5] = ColumnJobType.DisplayIndex;
            if (ColumnStarted.Visible)
                HeadOrder[6] = ColumnStarted.DisplayIndex;
            if (ColumnActivated.Visible)
                HeadOrder[7] = ColumnActivated.DisplayIndex;
            if (ColumnAcknowledged.Visible)
                HeadOrder[8] = ColumnAcknowledged.DisplayIndex;
            if (ColumnCompleted.Visible)
                HeadOrder[9] = ColumnCompleted.DisplayIndex;
            if (ColumnValue.Visible)
                HeadOrder[10] = ColumnValue.DisplayIndex;
            if (ColumnProgress.Visible)
                HeadOrder[11] = ColumnProgress.DisplayIndex;
            if (ColumnDueIn.Visible)
                HeadOrder[12] = ColumnDueIn.DisplayIndex;
            if (ColumnInterval.Visible)
                HeadOrder[13] = ColumnInterval.DisplayIndex;
            if (ColumnAreaName.Visible)
                HeadOrder[14] = ColumnAreaName.DisplayIndex;
            if (ColumnAlarmNumber.Visible)
                HeadOrder[15] = ColumnAlarmNumber.DisplayIndex;
            if (ColumnAlarmText.Visible)
                HeadOrder[16] = ColumnAlarmText.DisplayIndex;
            if (ColumnObjectDescription.Visible)
                HeadOrder[17] = ColumnObjectDescription.DisplayIndex;
        }

        private void dataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            if (initializing)
                return;
            // Index 11 is the fill-mode progress column, whose width changes with the control's
            // size. Its stored value is used as a minimum width, so its changes are not recorded.
            if (e.Column.Index == 11) { return; }//This is image column...
            // Widths under 2 pixels are not recorded, which matches the 2-pixel floor in
            // SetupColumns.
            if (e.Column.Width >= 2) HeadWidth[e.Column.Index] = e.Column.Width;
        }
    }
}
