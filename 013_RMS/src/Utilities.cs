/*
 * Static helpers for the report system that keep no state of their own apart from the thread
 * culture they switch. One group turns reduction, data source, alarm, atom and tag enums into
 * resource texts, returning "???" or an empty string for values they do not know. The combo
 * fillers clear a ComboBox, add comboItem entries whose Value is the enum (or a boxed int for
 * atoms and data reductions), and then select the caller's value. The second-stage reduction and
 * alarm group combos depend on the combo before them, so they must be refilled after it changes,
 * and matchReduction2Combo maps an old selection onto the new list. Other helpers format times and
 * values, convert between column letters and numbers, find a cell by the ID tag at the end of its
 * comment, manage Excel names, calculation, VSTO customization and shutdown of the Excel COM
 * object, and check prerequisites.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualStudio.Tools.Applications;
using Microsoft.Win32;
using IGSS;
using Excel = Microsoft.Office.Interop.Excel;

namespace RMS
{
    /// <summary>
    /// Common helper functions for the report system.
    /// </summary>
    public class Utilities
    {
        public const string helpfile = "REPORT";
        /// <summary>
        /// Column and row limits of a worksheet in the modern Excel grid, where the last column is
        /// XFD; callers can use them to bound ranges.
        /// </summary>
        public const int MAX_XL_COLS = 16384;
        public const int MAX_XL_ROWS = 1048576;

        /// <summary>
        /// Alphabet indexed by letter position, so m_ch[0] is A and m_ch[25] is Z. getColStrBycolNo
        /// reads from it and getColNoBycolStr searches it, so both conversions depend on this exact
        /// order.
        /// </summary>
        private const string m_ch = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// Windows Installer state that MsiQueryProductState returns when a product is installed
        /// for the current user. The product checks accept only this value, so any other state,
        /// including absent or advertised, counts as not installed.
        /// </summary>
        private const int INSTALLSTATE_DEFAULT = 5;

        /// <summary>
        /// Imports the Windows Installer query that takes a product code string and returns its
        /// installation state as an int.
        /// </summary>
        [DllImport("msi.dll", EntryPoint = "MsiQueryProductState")]
        private static extern int MsiQueryProductState(string szProduct);

        #region reduction and data source texts

        /// <summary>
        /// Maps a data reduction to its resource text; any value without a case, such as DR.NONE,
        /// yields "???".
        /// </summary>
        public static string reductionText(DR dr)
        {
            switch (dr)
            {
                case DR.AVG:
                    return Properties.Resources.IDS_DR_AVG;
                case DR.MIN:
                    return Properties.Resources.IDS_DR_MIN;
                case DR.MAX:
                    return Properties.Resources.IDS_DR_MAX;
                case DR.SUM:
                    return Properties.Resources.IDS_DR_SUM;
                case DR.ACT:
                    return Properties.Resources.IDS_DR_ACT;
                case DR.CHG:
                    return Properties.Resources.IDS_DR_CHG;
                case DR.DIF:
                    return Properties.Resources.IDS_DR_DIF;
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Builds the display text for a first-stage reduction. The string variants STR_ACT,
        /// STR_FIRST and STR_VALUES share the texts of their numeric counterparts, so the user sees
        /// one name for both. A value with no case, for example UNKNOWN, keeps the "???" start
        /// value.
        /// </summary>
        public static string getReduction1String(REDUCTION1 red)
        {
            string text = "???";
            switch (red)
            {
                case REDUCTION1.ACT:
                case REDUCTION1.STR_ACT:
                    text = Properties.Resources.IDS_RED1_LASTVALUE;
                    break;
                case REDUCTION1.AVG:
                    text = Properties.Resources.IDS_RED1_AVG;
                    break;
                case REDUCTION1.MIN:
                    text = Properties.Resources.IDS_RED1_MINIMUM;
                    break;
                case REDUCTION1.MAX:
                    text = Properties.Resources.IDS_RED1_MAX;
                    break;
                case REDUCTION1.SUM:
                    text = Properties.Resources.IDS_RED1_SUM;
                    break;
                case REDUCTION1.CHG:
                    text = Properties.Resources.IDS_RED1_CHG;
                    break;
                case REDUCTION1.DIFF:
                    text = Properties.Resources.IDS_RED1_DIFF;
                    break;
                case REDUCTION1.COUNT:
                    text = Properties.Resources.IDS_RED1_COUNT;
                    break;
                case REDUCTION1.STDEV:
                    text = Properties.Resources.IDS_RED1_STDEV;
                    break;
                case REDUCTION1.VAR:
                    text = Properties.Resources.IDS_RED1_VAR;
                    break;
                case REDUCTION1.FIRST:
                case REDUCTION1.STR_FIRST:
                    text = Properties.Resources.IDS_RED1_FIRSTVALUE;
                    break;
                case REDUCTION1.VALUES:
                case REDUCTION1.STR_VALUES:
                    text = Properties.Resources.IDS_RED1_VALUES;
                    break;
                case REDUCTION1.WGTAVG:
                    text = Properties.Resources.IDS_RED1_WGTAVG;
                    break;
                case REDUCTION1.PERIOD:
                    text = Properties.Resources.IDS_RED1_PERIOD;
                    break;
                case REDUCTION1.STRING:
                    text = Properties.Resources.IDS_RED1_TXTSTRING;
                    break;
                case REDUCTION1.PREVVAL:
                    text = Properties.Resources.IDS_RED1_PREVIOUSVALUE;
                    break;
                case REDUCTION1.MINMAXDEV:
                    text = Properties.Resources.IDS_RED1_MINMAXDEV;
                    break;
                case REDUCTION1.INTEGRAL:
                    text = Properties.Resources.IDS_RED1_INTEGRAL;
                    break;
                case REDUCTION1.RAW:
                    text = Properties.Resources.IDS_RED1_RAW;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Display text for an alarm first-stage reduction; unmatched values keep the "???" start
        /// value.
        /// </summary>
        public static string getAlmReduction1String(ALMREDUCTION1 red)
        {
            string text = "???";
            switch (red)
            {
                case ALMREDUCTION1.DURATION:
                    text = Properties.Resources.IDS_ALMRED1_DURATION;
                    break;
                case ALMREDUCTION1.UNACKDURATION:
                    text = Properties.Resources.IDS_ALMRED1_UNACKDURATION;
                    break;
                case ALMREDUCTION1.WORST:
                    text = Properties.Resources.IDS_ALMRED1_WORST;
                    break;
                case ALMREDUCTION1.PRIO:
                    text = Properties.Resources.IDS_ALMRED1_PRIO;
                    break;
                case ALMREDUCTION1.ALNO:
                    text = Properties.Resources.IDS_ALMRED1_ALNO;
                    break;
                case ALMREDUCTION1.BEGTIME:
                    text = Properties.Resources.IDS_ALMRED1_BEGTIME;
                    break;
                case ALMREDUCTION1.ACKTIME:
                    text = Properties.Resources.IDS_ALMRED1_ACKTIME;
                    break;
                case ALMREDUCTION1.ENDTIME:
                    text = Properties.Resources.IDS_ALMRED1_ENDTIME;
                    break;
                case ALMREDUCTION1.TITLE:
                    text = Properties.Resources.IDS_ALMRED1_TITLE;
                    break;
                case ALMREDUCTION1.ACKUSER:
                    text = Properties.Resources.IDS_ALMRED1_ACKUSER;
                    break;
                case ALMREDUCTION1.OBJECTNAME:
                    text = Properties.Resources.IDS_ALMRED1_OBJECT;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Display text for an alarm second-stage reduction; NONE has its own text, and unmatched
        /// values keep "???".
        /// </summary>
        public static string getAlmReduction2String(ALMREDUCTION2 red)
        {
            string text = "???";
            switch (red)
            {
                case ALMREDUCTION2.NONE:
                    text = Properties.Resources.IDS_ALMRED2_NONE;
                    break;
                case ALMREDUCTION2.AVG:
                    text = Properties.Resources.IDS_ALMRED2_AVG;
                    break;
                case ALMREDUCTION2.COUNT:
                    text = Properties.Resources.IDS_ALMRED2_COUNT;
                    break;
                case ALMREDUCTION2.MAX:
                    text = Properties.Resources.IDS_ALMRED2_MAX;
                    break;
                case ALMREDUCTION2.MIN:
                    text = Properties.Resources.IDS_ALMRED2_MIN;
                    break;
                case ALMREDUCTION2.SUM:
                    text = Properties.Resources.IDS_ALMRED2_SUM;
                    break;
                case ALMREDUCTION2.STDDEV:
                    text = Properties.Resources.IDS_ALMRED2_STDDEV;
                    break;
                case ALMREDUCTION2.VAR:
                    text = Properties.Resources.IDS_ALMRED2_VAR;
                    break;
                case ALMREDUCTION2.MINMAXDEV:
                    text = Properties.Resources.IDS_ALMRED2_MINMAXDEV;
                    break;
                case ALMREDUCTION2.RAW:
                    text = Properties.Resources.IDS_ALMRED2_RAW;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Second-stage reduction text. Values shared with the first stage reuse the IDS_RED1_
        /// resources, and only the time and period values have IDS_RED2_ texts of their own. Unlike
        /// most lookups here, the start value is an empty string, so an unmatched value shows
        /// nothing rather than "???".
        /// </summary>
        public static string getReduction2String(REDUCTION2 red)
        {
            string text = "";
            switch (red)
            {
                case REDUCTION2.ACT:
                    text = Properties.Resources.IDS_RED1_LASTVALUE;
                    break;
                case REDUCTION2.AVG:
                    text = Properties.Resources.IDS_RED1_AVG;
                    break;
                case REDUCTION2.MIN:
                    text = Properties.Resources.IDS_RED1_MINIMUM;
                    break;
                case REDUCTION2.MAX:
                    text = Properties.Resources.IDS_RED1_MAX;
                    break;
                case REDUCTION2.SUM:
                    text = Properties.Resources.IDS_RED1_SUM;
                    break;
                case REDUCTION2.DIFF:
                    text = Properties.Resources.IDS_RED1_DIFF;
                    break;
                case REDUCTION2.COUNT:
                    text = Properties.Resources.IDS_RED1_COUNT;
                    break;
                case REDUCTION2.STDEV:
                    text = Properties.Resources.IDS_RED1_STDEV;
                    break;
                case REDUCTION2.VAR:
                    text = Properties.Resources.IDS_RED1_VAR;
                    break;
                case REDUCTION2.STRING:
                    text = Properties.Resources.IDS_RED1_TXTSTRING;
                    break;
                case REDUCTION2.STOPTIME:
                    text = Properties.Resources.IDS_RED2_STOPTIME;
                    break;
                case REDUCTION2.STARTTIME:
                    text = Properties.Resources.IDS_RED2_STARTTIME;
                    break;
                case REDUCTION2.VALUETIME:
                    text = Properties.Resources.IDS_RED2_VALUETIME;
                    break;
                case REDUCTION2.DURATIONPER:
                    text = Properties.Resources.IDS_RED2_DUR_PERIOD;
                    break;
                case REDUCTION2.DURATIONSUM:
                    text = Properties.Resources.IDS_RED2_DUR_SUM_PERIOD;
                    break;
                case REDUCTION2.VALATSTOP:
                    text = Properties.Resources.IDS_RED2_VALUE_STOPTIME;
                    break;
                case REDUCTION2.VALATSTART:
                    text = Properties.Resources.IDS_RED2_VALUE_STARTTIME;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Data-source text. All six FOREIGN variants collapse to one text, so the resolution of a
        /// foreign source cannot be seen from it. UNKNOWN and any other unmatched source give an
        /// empty string.
        /// </summary>
        public static string getDataSrcString(DATASOURCE ds)
        {
            string text = "";
            switch (ds)
            {
                case DATASOURCE.LOG:
                    text = Properties.Resources.IDS_DATASRC_LOG;
                    break;
                case DATASOURCE.BCL:
                    text = Properties.Resources.IDS_DATASRC_BCL;
                    break;
                case DATASOURCE.HDM_HOUR:
                    text = Properties.Resources.IDS_DATASRC_HOUR;
                    break;
                case DATASOURCE.HDM_DAY:
                    text = Properties.Resources.IDS_DATASRC_DAY;
                    break;
                case DATASOURCE.HDM_MONTH:
                    text = Properties.Resources.IDS_DATASRC_MONTH;
                    break;
                case DATASOURCE.ONLINE:
                    text = Properties.Resources.IDS_DATASRC_ONLINE;
                    break;
                case DATASOURCE.FOREIGN:
                case DATASOURCE.FOREIGN_SEC:
                case DATASOURCE.FOREIGN_HOUR:
                case DATASOURCE.FOREIGN_DAY:
                case DATASOURCE.FOREIGN_MONTH:
                case DATASOURCE.FOREIGN_ONLINE:
                    text = Properties.Resources.IDS_DATASRC_FOREIGN;
                    break;
                case DATASOURCE.ELM_ALARM:
                    text = Properties.Resources.IDS_DATASRC_ELMALARM;
                    break;
                case DATASOURCE.ALNO_ALARM:
                    text = Properties.Resources.IDS_DATASRC_ALNOALARM;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Renders the group value of an alarm reduction as text; grp decides how grpVal is read,
        /// and NONE or any unmatched group gives an empty string.
        /// </summary>
        public static string getAlmGroupString(ALMREDGROUP grp, int grpVal, Config conf)
        {
            string text = "";
            switch (grp)
            {
                case ALMREDGROUP.ELEM:
                    // For element grouping, grpVal is the key into conf.Felms. When the lookup
                    // yields an element, the result joins its name and the name of the element
                    // stored at its aix with "@".
                    Element elm = conf.Felms[(IGSSOBJOAN)grpVal];
                    if (elm != null)
                    {
                        text = elm.name + "@" + conf.Felms[elm.aix].name;
                    }
                    break;
                case ALMREDGROUP.USER:
                    // For user grouping, grpVal is looked up in conf.users; an unknown user leaves
                    // the text empty.
                    USERINFO user;
                    if (conf.users.TryGetValue((IGSSUSER)grpVal, out user))
                    {
                        text = user.userName;
                    }
                    break;
                case ALMREDGROUP.ALNO:
                case ALMREDGROUP.PRIO:
                    // Alarm number and priority print as the number itself, except that 0 prints
                    // as empty: grpVal 7 gives "7" and grpVal 0 gives "".
                    if (grpVal != 0)
                    {
                        text = grpVal.ToString();
                    }
                    break;
                case ALMREDGROUP.NONE:
                    text = "";
                    break;
            }
            return text;
        }

        #endregion

        #region combo filling

        /// <summary>
        /// Rebuilds a data-source combo and selects defVal. useUnknown puts a blank UNKNOWN item
        /// first, and histOnly drops ONLINE. The foreign and alarm sources are never offered here.
        /// </summary>
        public static void fillDataSrcCombo(ComboBox cb, DATASOURCE defVal, bool histOnly, bool useUnknown)
        {
            cb.Items.Clear();
            if (useUnknown)
            {
                cb.Items.Add(new comboItem("", DATASOURCE.UNKNOWN));
            }
            cb.Items.Add(new comboItem(Properties.Resources.IDS_DATASRC_LOG, DATASOURCE.LOG));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_DATASRC_BCL, DATASOURCE.BCL));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_DATASRC_HOUR, DATASOURCE.HDM_HOUR));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_DATASRC_DAY, DATASOURCE.HDM_DAY));
            cb.Items.Add(new comboItem(Properties.Resources.IDS_DATASRC_MONTH, DATASOURCE.HDM_MONTH));
            if (!histOnly)
            {
                cb.Items.Add(new comboItem(Properties.Resources.IDS_DATASRC_ONLINE, DATASOURCE.ONLINE));
            }
            // The loop has no break, so the last matching item wins. There is no fallback either:
            // if defVal is not in the list, for example ONLINE with histOnly set, the combo keeps
            // the -1 selection that clearing its items leaves.
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if ((DATASOURCE)((comboItem)cb.Items[i]).Value == defVal)
                {
                    cb.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Switches the calling thread to en-US formatting and returns the culture it replaced. The
        /// caller must hand that value to SetCulture when done, as releaseXL does. Until then,
        /// everything on the thread formats in en-US, including the date strings from fmtDate.
        /// </summary>
        public static CultureInfo SetXLculture()
        {
            CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            return oldCulture;
        }

        /// <summary>
        /// Sets the thread culture and returns the previous one. It can restore what SetXLculture
        /// saved, or start a new save-and-restore pair of its own.
        /// </summary>
        public static CultureInfo SetCulture(CultureInfo newCi)
        {
            CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = newCi;
            return oldCulture;
        }

        /// <summary>
        /// Fills the first-stage reduction combo. When isString is set, only the three STR_
        /// variants are offered, and IsDataTag and isDigStatCmd are ignored. Otherwise the fifteen
        /// numeric reductions from AVG to RAW are always listed. CHG, VALUES and PERIOD need
        /// IsDataTag, and STRING needs both IsDataTag and isDigStatCmd.
        /// </summary>
        public static void fillReduction1Combo(ComboBox RedCombo, bool IsDataTag, bool isString, bool isDigStatCmd, REDUCTION1 sel, bool useUnknown)
        {
            RedCombo.Items.Clear();
            if (useUnknown)
            {
                RedCombo.Items.Add(new comboItem("", REDUCTION1.UNKNOWN));
            }
            if (isString)
            {
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_LASTVALUE, REDUCTION1.STR_ACT));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_FIRSTVALUE, REDUCTION1.STR_FIRST));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_VALUES, REDUCTION1.STR_VALUES));
            }
            else
            {
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_AVG, REDUCTION1.AVG));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_MINIMUM, REDUCTION1.MIN));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_MAX, REDUCTION1.MAX));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_SUM, REDUCTION1.SUM));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_LASTVALUE, REDUCTION1.ACT));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_DIFF, REDUCTION1.DIFF));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_COUNT, REDUCTION1.COUNT));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_STDEV, REDUCTION1.STDEV));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_VAR, REDUCTION1.VAR));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_FIRSTVALUE, REDUCTION1.FIRST));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_WGTAVG, REDUCTION1.WGTAVG));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_PREVIOUSVALUE, REDUCTION1.PREVVAL));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_MINMAXDEV, REDUCTION1.MINMAXDEV));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_INTEGRAL, REDUCTION1.INTEGRAL));
                RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_RAW, REDUCTION1.RAW));
                if (IsDataTag)
                {
                    RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_CHG, REDUCTION1.CHG));
                    RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_VALUES, REDUCTION1.VALUES));
                    RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_PERIOD, REDUCTION1.PERIOD));
                    if (isDigStatCmd)
                    {
                        RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_TXTSTRING, REDUCTION1.STRING));
                    }
                }
            }
            // The last match wins. When sel is absent, index 0 is chosen: the blank UNKNOWN item
            // if useUnknown is set, otherwise STR_ACT for strings or AVG for numbers.
            for (int i = 0; i < RedCombo.Items.Count; i++)
            {
                if ((REDUCTION1)((comboItem)RedCombo.Items[i]).Value == sel)
                {
                    RedCombo.SelectedIndex = i;
                }
            }
            if (RedCombo.SelectedIndex < 0)
            {
                RedCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the second-stage combo with the choices that are valid after red1, so it must be
        /// refilled whenever the first-stage selection changes. Afterwards, matchReduction2Combo
        /// can map a previously chosen reduction onto the new list.
        /// </summary>
        public static void fillReduction2Combo(ComboBox red2Combo, REDUCTION1 red1, REDUCTION2 sel, IVLUNIT ivl, bool useUnknown, bool isDigStatCmd)
        {
            red2Combo.Items.Clear();
            if (useUnknown)
            {
                red2Combo.Items.Add(new comboItem("", REDUCTION2.UNKNOWN));
            }
            // PERIOD gets no NOTUSED entry, so one of its period items has to be chosen. For red1
            // values without a case below, such as UNKNOWN, STRING and the STR_ variants, NOTUSED
            // is the only real choice.
            if (red1 != REDUCTION1.PERIOD)
            {
                red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_NOTUSED, REDUCTION2.NOTUSED));
            }
            switch (red1)
            {
                // Aggregating first stages get the ten statistical second stages, from ACT to
                // INTEGRAL.
                case REDUCTION1.AVG:
                case REDUCTION1.SUM:
                case REDUCTION1.DIFF:
                case REDUCTION1.COUNT:
                case REDUCTION1.STDEV:
                case REDUCTION1.VAR:
                case REDUCTION1.WGTAVG:
                case REDUCTION1.MINMAXDEV:
                case REDUCTION1.INTEGRAL:
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_LASTVALUE, REDUCTION2.ACT));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_COUNT, REDUCTION2.COUNT));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_MINIMUM, REDUCTION2.MIN));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_MAX, REDUCTION2.MAX));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_SUM, REDUCTION2.SUM));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_DIFF, REDUCTION2.DIFF));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_AVG, REDUCTION2.AVG));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_VAR, REDUCTION2.VAR));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_STDEV, REDUCTION2.STDEV));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_INTEGRAL, REDUCTION2.INTEGRAL));
                    break;
                // Value-picking first stages get the same ten items plus VALUETIME. STRING is
                // added for digital status commands, except after CHG.
                case REDUCTION1.MIN:
                case REDUCTION1.MAX:
                case REDUCTION1.ACT:
                case REDUCTION1.FIRST:
                case REDUCTION1.PREVVAL:
                case REDUCTION1.CHG:
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_LASTVALUE, REDUCTION2.ACT));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_COUNT, REDUCTION2.COUNT));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_MINIMUM, REDUCTION2.MIN));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_MAX, REDUCTION2.MAX));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_SUM, REDUCTION2.SUM));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_DIFF, REDUCTION2.DIFF));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_AVG, REDUCTION2.AVG));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_STDEV, REDUCTION2.STDEV));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_VAR, REDUCTION2.VAR));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_INTEGRAL, REDUCTION2.INTEGRAL));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_VALUETIME, REDUCTION2.VALUETIME));
                    if (red1 != REDUCTION1.CHG)
                    {
                        if (isDigStatCmd)
                        {
                            red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_TXTSTRING, REDUCTION2.STRING));
                        }
                    }
                    break;
                // RAW gets a shorter statistics list without ACT, DIFF and INTEGRAL, plus STRING
                // for digital status commands.
                case REDUCTION1.RAW:
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_COUNT, REDUCTION2.COUNT));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_MINIMUM, REDUCTION2.MIN));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_MAX, REDUCTION2.MAX));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_SUM, REDUCTION2.SUM));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_AVG, REDUCTION2.AVG));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_STDEV, REDUCTION2.STDEV));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_VAR, REDUCTION2.VAR));
                    if (isDigStatCmd)
                    {
                        red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED1_TXTSTRING, REDUCTION2.STRING));
                    }
                    break;
                // After VALUES, the only choice besides NOTUSED is VALUETIME.
                case REDUCTION1.VALUES:
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_VALUETIME, REDUCTION2.VALUETIME));
                    break;
                // PERIOD lists count, duration, start/stop time and value-at-start/stop items;
                // COUNTPER reuses the plain count text.
                case REDUCTION1.PERIOD:
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_COUNT, REDUCTION2.COUNTPER));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_DUR_SUM_PERIOD, REDUCTION2.DURATIONSUM));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_DUR_PERIOD, REDUCTION2.DURATIONPER));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_STOPTIME, REDUCTION2.STOPTIME));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_STARTTIME, REDUCTION2.STARTTIME));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_VALUE_STARTTIME, REDUCTION2.VALATSTART));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_RED2_VALUE_STOPTIME, REDUCTION2.VALATSTOP));
                    // Selecting index 0 here gives PERIOD a default even when sel matches nothing:
                    // COUNTPER, or the blank item if useUnknown is set. The other red1 values have
                    // no such fallback and stay at -1 when sel is missing.
                    red2Combo.SelectedIndex = 0;
                    break;
            }
            // A matching sel overrides the PERIOD default; the last match wins.
            for (int i = 0; i < red2Combo.Items.Count; i++)
            {
                if ((REDUCTION2)((comboItem)red2Combo.Items[i]).Value == sel)
                {
                    red2Combo.SelectedIndex = i;
                }
            }
        }

        /// <summary>
        /// Fills the alarm first-stage combo with a fixed list of eleven reductions and selects
        /// sel, falling back to index 0 when sel is not listed.
        /// </summary>
        public static void fillAlmReduction1Combo(ComboBox RedCombo, ALMREDUCTION1 sel, bool useUnknown)
        {
            RedCombo.Items.Clear();
            if (useUnknown)
            {
                RedCombo.Items.Add(new comboItem("", REDUCTION2.UNKNOWN));
            }
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_DURATION, ALMREDUCTION1.DURATION));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_UNACKDURATION, ALMREDUCTION1.UNACKDURATION));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_WORST, ALMREDUCTION1.WORST));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_PRIO, ALMREDUCTION1.PRIO));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_ALNO, ALMREDUCTION1.ALNO));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_BEGTIME, ALMREDUCTION1.BEGTIME));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_ACKTIME, ALMREDUCTION1.ACKTIME));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_ENDTIME, ALMREDUCTION1.ENDTIME));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_TITLE, ALMREDUCTION1.TITLE));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_ACKUSER, ALMREDUCTION1.ACKUSER));
            RedCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED1_OBJECT, ALMREDUCTION1.OBJECTNAME));
            for (int i = 0; i < RedCombo.Items.Count; i++)
            {
                if ((ALMREDUCTION1)((comboItem)RedCombo.Items[i]).Value == sel)
                {
                    RedCombo.SelectedIndex = i;
                }
            }
            if (RedCombo.SelectedIndex < 0)
            {
                RedCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the alarm second-stage combo for red1, with NONE always present. Durations, worst
        /// state, priority and alarm number get the statistics and RAW, and TITLE and OBJECTNAME
        /// add only RAW. The time reductions and ACKUSER offer NONE alone, so the combo must be
        /// refilled after red1 changes.
        /// </summary>
        public static void fillAlmReduction2Combo(ComboBox red2Combo, ALMREDUCTION1 red1, ALMREDUCTION2 sel, IVLUNIT ivl, bool useUnknown)
        {
            red2Combo.Items.Clear();
            if (useUnknown)
            {
                red2Combo.Items.Add(new comboItem("", REDUCTION2.UNKNOWN));
            }
            red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_NONE, ALMREDUCTION2.NONE));
            switch (red1)
            {
                case ALMREDUCTION1.DURATION:
                case ALMREDUCTION1.UNACKDURATION:
                case ALMREDUCTION1.WORST:
                case ALMREDUCTION1.PRIO:
                case ALMREDUCTION1.ALNO:
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_AVG, ALMREDUCTION2.AVG));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_COUNT, ALMREDUCTION2.COUNT));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_MAX, ALMREDUCTION2.MAX));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_MIN, ALMREDUCTION2.MIN));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_SUM, ALMREDUCTION2.SUM));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_STDDEV, ALMREDUCTION2.STDDEV));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_VAR, ALMREDUCTION2.VAR));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_MINMAXDEV, ALMREDUCTION2.MINMAXDEV));
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_RAW, ALMREDUCTION2.RAW));
                    break;
                case ALMREDUCTION1.TITLE:
                case ALMREDUCTION1.OBJECTNAME:
                    red2Combo.Items.Add(new comboItem(Properties.Resources.IDS_ALMRED2_RAW, ALMREDUCTION2.RAW));
                    break;
            }
            // If sel is not in the new list, the fallback to index 0 picks the blank item or NONE.
            for (int i = 0; i < red2Combo.Items.Count; i++)
            {
                if ((ALMREDUCTION2)((comboItem)red2Combo.Items[i]).Value == sel)
                {
                    red2Combo.SelectedIndex = i;
                }
            }
            if (red2Combo.SelectedIndex < 0)
            {
                red2Combo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the alarm grouping combo. Its choices depend on the second stage, so refill it
        /// after red2 changes.
        /// </summary>
        public static void fillAlmGroupCombo(ComboBox grpCombo, ALMREDGROUP sel, ALMREDUCTION2 red2, bool useUnknown)
        {
            grpCombo.Items.Clear();
            if (useUnknown)
            {
                grpCombo.Items.Add(new comboItem("", REDUCTION2.UNKNOWN));
            }
            // A RAW second stage can only be grouped by alarm number, so only that item is
            // offered, and any other sel falls back to it (or to the blank item if useUnknown is
            // set).
            if (red2 == ALMREDUCTION2.RAW)
            {
                grpCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMGRP_ALNO, ALMREDGROUP.ALNO));
            }
            else
            {
                grpCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMGRP_NONE, ALMREDGROUP.NONE));
                grpCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMGRP_ALNO, ALMREDGROUP.ALNO));
                grpCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMGRP_PRIO, ALMREDGROUP.PRIO));
                grpCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMGRP_USER, ALMREDGROUP.USER));
                grpCombo.Items.Add(new comboItem(Properties.Resources.IDS_ALMGRP_ELEM, ALMREDGROUP.ELEM));
            }
            for (int i = 0; i < grpCombo.Items.Count; i++)
            {
                if ((ALMREDGROUP)((comboItem)grpCombo.Items[i]).Value == sel)
                {
                    grpCombo.SelectedIndex = i;
                }
            }
            if (grpCombo.SelectedIndex < 0)
            {
                grpCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Offers sample condition strings as plain text items rather than comboItem objects, so
        /// the chosen condition must be read from cb.Text. defVal replaces the text, and null
        /// clears it.
        /// </summary>
        public static void fillCondition(ComboBox cb, string defVal)
        {
            cb.Items.Clear();
            cb.Items.Add("< 10");
            cb.Items.Add(">= 15");
            cb.Items.Add("> 10 AND < 20");
            cb.Items.Add("< 20 OR > 80");
            cb.Items.Add("= 0");
            cb.Items.Add("<> 0");
            cb.Text = defVal != null ? defVal : "";
        }

        /// <summary>
        /// Keeps a second-stage reduction if the refilled combo still offers it, otherwise returns
        /// the first item's value. For example, after refilling for VALUES the items are NOTUSED
        /// and VALUETIME, so testRed AVG returns NOTUSED while VALUETIME returns itself. An empty
        /// combo returns UNKNOWN.
        /// </summary>
        public static REDUCTION2 matchReduction2Combo(ComboBox red2Combo, REDUCTION2 testRed)
        {
            for (int i = 0; i < red2Combo.Items.Count; i++)
            {
                if ((REDUCTION2)((comboItem)red2Combo.Items[i]).Value == testRed)
                {
                    return testRed;
                }
            }
            if (red2Combo.Items.Count <= 0)
            {
                return REDUCTION2.UNKNOWN;
            }
            return (REDUCTION2)((comboItem)red2Combo.Items[0]).Value;
        }

        /// <summary>
        /// Interval unit text; EVENT, UNKNOWN and any other value without a case give "???".
        /// </summary>
        public static string getIvlUnitText(IVLUNIT sel)
        {
            switch (sel)
            {
                case IVLUNIT.SEC:
                    return Properties.Resources.IDS_IVL_SEC;
                case IVLUNIT.MIN:
                    return Properties.Resources.IDS_IVL_MIN;
                case IVLUNIT.HOUR:
                    return Properties.Resources.IDS_IVL_HOUR;
                case IVLUNIT.DAY:
                    return Properties.Resources.IDS_IVL_DAY;
                case IVLUNIT.MONTH:
                    return Properties.Resources.IDS_IVL_MONTH;
                case IVLUNIT.YEAR:
                    return Properties.Resources.IDS_IVL_YEAR;
                case IVLUNIT.ALL:
                    return Properties.Resources.IDS_IVL_ALL;
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Short form that includes ALL and leaves out the EVENT item.
        /// </summary>
        public static void fillIntervalCombo(ComboBox ivlCombo, IVLUNIT sel, bool useUnknown)
        {
            fillIntervalCombo(ivlCombo, sel, false, false, useUnknown);
        }

        /// <summary>
        /// Fills the interval unit combo with SEC through YEAR, then optional ALL and EVENT items,
        /// and selects sel.
        /// </summary>
        public static void fillIntervalCombo(ComboBox ivlCombo, IVLUNIT sel, bool excludeAll, bool addEvent, bool useUnknown)
        {
            ivlCombo.Items.Clear();
            if (useUnknown)
            {
                ivlCombo.Items.Add(new comboItem("", IVLUNIT.UNKNOWN));
            }
            ivlCombo.Items.Add(new comboItem(Properties.Resources.IDS_IVL_SEC, IVLUNIT.SEC));
            ivlCombo.Items.Add(new comboItem(Properties.Resources.IDS_IVL_MIN, IVLUNIT.MIN));
            ivlCombo.Items.Add(new comboItem(Properties.Resources.IDS_IVL_HOUR, IVLUNIT.HOUR));
            ivlCombo.Items.Add(new comboItem(Properties.Resources.IDS_IVL_DAY, IVLUNIT.DAY));
            ivlCombo.Items.Add(new comboItem(Properties.Resources.IDS_IVL_MONTH, IVLUNIT.MONTH));
            ivlCombo.Items.Add(new comboItem(Properties.Resources.IDS_IVL_YEAR, IVLUNIT.YEAR));
            if (!excludeAll)
            {
                ivlCombo.Items.Add(new comboItem(Properties.Resources.IDS_IVL_ALL, IVLUNIT.ALL));
            }
            if (addEvent)
            {
                ivlCombo.Items.Add(new comboItem(Properties.Resources.IDS_IVL_EVT, IVLUNIT.EVENT));
            }
            for (int i = 0; i < ivlCombo.Items.Count; i++)
            {
                if ((IVLUNIT)((comboItem)ivlCombo.Items[i]).Value == sel)
                {
                    ivlCombo.SelectedIndex = i;
                }
            }
            // The fallback picks index 1, not 0: with useUnknown that is SEC (after the blank
            // item), without it MIN.
            if (ivlCombo.SelectedIndex < 0)
            {
                ivlCombo.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Fills the event number combo: 0 means all events, -2 the last event, and 1 to 100 a
        /// specific event. defVal must lie in -2..100, and -1 selects nothing. A null combo is
        /// ignored.
        /// </summary>
        public static void fillEventNoCombo(ComboBox cbEventNumber, int defVal)
        {
            if (cbEventNumber == null)
            {
                return;
            }
            cbEventNumber.Items.Clear();
            cbEventNumber.Items.Add(new comboItem(Properties.Resources.IDS_COMBO_ALLEVENTS, 0));
            cbEventNumber.Items.Add(new comboItem(Properties.Resources.IDS_COMBO_LASTEVENT, -2));
            // The numbered items come after the two special items, so event n sits at index n + 1.
            for (int i = 1; i <= 100; i++)
            {
                cbEventNumber.Items.Add(new comboItem(i.ToString(), i));
            }
            switch (defVal)
            {
                case -1:
                    cbEventNumber.SelectedIndex = -1;
                    return;
                case 0:
                    cbEventNumber.SelectedIndex = 0;
                    return;
                case -2:
                    cbEventNumber.SelectedIndex = 1;
                    return;
            }
            // For a numbered event the index is defVal + 1, so defVal 5 selects index 6, the item
            // "5". Values outside the list make the SelectedIndex assignment throw.
            cbEventNumber.SelectedIndex = defVal + 1;
        }

        /// <summary>
        /// Overload that always adds the blank event item.
        /// </summary>
        public static bool fillEventComboes(ComboBox cbEventName, string defID, ComboBox cbEventNumber, int defNum)
        {
            return fillEventComboes(cbEventName, defID, cbEventNumber, defNum, true);
        }

        /// <summary>
        /// Fills the event name combo from the running workbook's
        /// Globals.ThisWorkbook.reportEvents.evtList, with each item holding its Event object, then
        /// fills the number combo. It returns true when the name combo holds more than one item,
        /// which with the blank item means at least one event exists.
        /// </summary>
        public static bool fillEventComboes(ComboBox cbEventName, string defID, ComboBox cbEventNumber, int defNum, bool blank)
        {
            cbEventName.Items.Clear();
            if (blank)
            {
                // The blank item carries a null value, which is why the match loop checks for null
                // before casting to Event.
                cbEventName.Items.Add(new comboItem("", null));
            }
            foreach (KeyValuePair<string, Event> evt in Globals.ThisWorkbook.reportEvents.evtList)
            {
                cbEventName.Items.Add(new comboItem(evt.Value.name, evt.Value));
            }
            // A non-null defID that matches no event leaves the -1 selection from the Clear, the
            // same result as a null defID.
            if (defID != null)
            {
                for (int i = 0; i < cbEventName.Items.Count; i++)
                {
                    comboItem item = (comboItem)cbEventName.Items[i];
                    if (item.Value != null && ((Event)item.Value).eventID == defID)
                    {
                        cbEventName.SelectedIndex = i;
                        break;
                    }
                }
            }
            else
            {
                cbEventName.SelectedIndex = -1;
            }
            fillEventNoCombo(cbEventNumber, defNum);
            return cbEventName.Items.Count > 1;
        }

        /// <summary>
        /// Inverse of the event number combo: 0 and -2 get their resource texts, -1 gives "???",
        /// and any other value prints as its number, so 12 gives "12".
        /// </summary>
        public static string evtNoText(int eventNumber)
        {
            string text;
            switch (eventNumber)
            {
                case 0:
                    text = Properties.Resources.IDS_COMBO_ALLEVENTS;
                    break;
                case -2:
                    text = Properties.Resources.IDS_COMBO_LASTEVENT;
                    break;
                case -1:
                    text = "???";
                    break;
                default:
                    text = eventNumber.ToString();
                    break;
            }
            return text;
        }

        #endregion

        #region element and atom texts

        /// <summary>
        /// Element type text; unmatched types give "???".
        /// </summary>
        public static string etypeText(ETYPE etype)
        {
            switch (etype)
            {
                case ETYPE.ANA:
                    return Properties.Resources.IDS_ETYPE_ANA;
                case ETYPE.CNT:
                    return Properties.Resources.IDS_ETYPE_CNT;
                case ETYPE.DIG:
                    return Properties.Resources.IDS_ETYPE_DIG;
                case ETYPE.STR:
                    return Properties.Resources.IDS_ETYPE_STR;
                case ETYPE.TAB:
                    return Properties.Resources.IDS_ETYPE_TAB;
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Text for the event info and runtime info tag types; types without a case give "???".
        /// </summary>
        public static string getTagTypeText(TAGTYPE type)
        {
            switch (type)
            {
                case TAGTYPE.EVENTINFO_XOFY:
                    return Properties.Resources.IDS_EVENTINFOTYPE_XX_YY;
                case TAGTYPE.EVENTINFO_START:
                    return Properties.Resources.IDS_EVENTINFOTYPE_STARTTIME;
                case TAGTYPE.EVENTINFO_END:
                    return Properties.Resources.IDS_EVENTINFOTYPE_ENDTIME;
                case TAGTYPE.EVENTINFO_DUR:
                    return Properties.Resources.IDS_EVENTINFOTYPE_DURATION;
                case TAGTYPE.RUNTIME_STARTTIME:
                    return Properties.Resources.IDS_RUNTIMEINFO_STARTTIME;
                case TAGTYPE.RUNTIME_STOPTIME:
                    return Properties.Resources.IDS_RUNTIMEINFO_STOPTIME;
                case TAGTYPE.RUNTIME_TITLE1:
                    return Properties.Resources.IDS_RUNTIMEINFO_TITLE1;
                case TAGTYPE.RUNTIME_TITLE2:
                    return Properties.Resources.IDS_RUNTIMEINFO_TITLE2;
                case TAGTYPE.RUNTIME_TIT0_PATH:
                    return Properties.Resources.IDS_RUNTIMEINFO_TIT0_PATH;
                case TAGTYPE.RUNTIME_TIT0_PIC:
                    return Properties.Resources.IDS_RUNTIMEINFO_TIT0_PIC;
                case TAGTYPE.RUNTIME_CMDARG:
                    return Properties.Resources.IDS_RUNTIME_CMDARG;
                case TAGTYPE.RUNTIME_EXETIME:
                    return Properties.Resources.IDS_RUNTIME_EXETIME;
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Names an atom of an element type. Atom values only have meaning within their type, so
        /// the outer switch on etype picks the atom set to compare against. An atom outside that
        /// set, or an unknown type, falls through to "???".
        /// </summary>
        public static string atomText(ETYPE etype, IGSS_ATOMIX at)
        {
            switch (etype)
            {
                case ETYPE.DIG:
                    switch (at)
                    {
                        // Each case is a guarded var pattern compared with ==, tested in order, so
                        // the first equal atom decides the text.
                        case var _ when at == IGSS_ATOMIX.ATIX_DIG_CMD:
                            return Properties.Resources.ATIX_DIG_CMD;
                        case var _ when at == IGSS_ATOMIX.ATIX_DIG_ST:
                            return Properties.Resources.ATIX_DIG_ST;
                        case var _ when at == IGSS_ATOMIX.ATIX_DIG_ANAVAL:
                            return Properties.Resources.ATIX_DIG_ANAVAL;
                        case var _ when at == IGSS_ATOMIX.ATIX_DIG_ALMIN:
                            return Properties.Resources.ATIX_DIG_ALMIN;
                        case var _ when at == IGSS_ATOMIX.ATIX_DIG_ALMOUT:
                            return Properties.Resources.ATIX_DIG_ALMOUT;
                    }
                    break;
                case ETYPE.ANA:
                    switch (at)
                    {
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_HAL:
                            return Properties.Resources.ATIX_ANA_HAL;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_HLM:
                            return Properties.Resources.ATIX_ANA_HLM;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_ACT:
                            return Properties.Resources.ATIX_ANA_ACT;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_SETP:
                            return Properties.Resources.ATIX_ANA_SETP;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_LLM:
                            return Properties.Resources.ATIX_ANA_LLM;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_LAL:
                            return Properties.Resources.ATIX_ANA_LAL;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_ALMIN:
                            return Properties.Resources.ATIX_ANA_ALMIN;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_ALMOUT:
                            return Properties.Resources.ATIX_ANA_ALMOUT;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_HSCAL:
                            return Properties.Resources.ATIX_ANA_HSCAL;
                        case var _ when at == IGSS_ATOMIX.ATIX_ANA_LSCAL:
                            return Properties.Resources.ATIX_ANA_LSCAL;
                    }
                    break;
                case ETYPE.CNT:
                    switch (at)
                    {
                        case var _ when at == IGSS_ATOMIX.ATIX_CNT_DIGCMD:
                            return Properties.Resources.ATIX_CNT_DIGCMD;
                        case var _ when at == IGSS_ATOMIX.ATIX_CNT_CNT:
                            return Properties.Resources.ATIX_CNT_CNT;
                        case var _ when at == IGSS_ATOMIX.ATIX_CNT_LIMIT:
                            return Properties.Resources.ATIX_CNT_LIMIT;
                        case var _ when at == IGSS_ATOMIX.ATIX_CNT_PRESET:
                            return Properties.Resources.ATIX_CNT_PRESET;
                    }
                    break;
                case ETYPE.TAB:
                    // Table atoms are 0-based positions shown 1-based, so atom 0 formats
                    // ATIX_TAB_TABLE with 1.
                    return string.Format(Properties.Resources.ATIX_TAB_TABLE, (int)at + 1);
                case ETYPE.STR:
                    // A string element has a single atom, so any value of at gives the same text.
                    return Properties.Resources.ATIX_STR_STRING;
            }
            return "???";
        }

        /// <summary>
        /// Adds an atom only when it is defined for the element. The blank ATIX_NONE item and every
        /// table position skip that check, and the short-circuit keeps e.Atoms from being indexed
        /// for them. The value is stored as a boxed int.
        /// </summary>
        private static void addSingleAtomToAtomCombo(ComboBox cb, Element e, string atomTxt, IGSS_ATOMIX atom)
        {
            if (atom == IGSS_ATOMIX.ATIX_NONE || e.type == ETYPE.TAB || e.Atoms[(int)atom].atomaccess.defined)
            {
                cb.Items.Add(new comboItem(atomTxt, (int)atom));
            }
        }

        /// <summary>
        /// Adds a data reduction only when the caller says it is defined. The value is boxed as an
        /// int, which fillDRcombo later unboxes straight to DR.
        /// </summary>
        private static void addSingleDrToDrCombo(ComboBox cb, string drTxt, DR dr, bool defined)
        {
            if (defined)
            {
                cb.Items.Add(new comboItem(drTxt, (int)dr));
            }
        }

        /// <summary>
        /// Fills the atom combo with the atoms defined for the element and selects defVal.
        /// </summary>
        public static void fillAtomCombo(ComboBox cb, Element e, IGSS_ATOMIX defVal, bool useUnknown)
        {
            cb.Items.Clear();
            if (useUnknown)
            {
                addSingleAtomToAtomCombo(cb, e, "", IGSS_ATOMIX.ATIX_NONE);
            }
            switch (e.type)
            {
                case ETYPE.ANA:
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_HAL, IGSS_ATOMIX.ATIX_ANA_HAL);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_HLM, IGSS_ATOMIX.ATIX_ANA_HLM);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_ACT, IGSS_ATOMIX.ATIX_ANA_ACT);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_SETP, IGSS_ATOMIX.ATIX_ANA_SETP);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_LLM, IGSS_ATOMIX.ATIX_ANA_LLM);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_LAL, IGSS_ATOMIX.ATIX_ANA_LAL);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_ALMIN, IGSS_ATOMIX.ATIX_ANA_ALMIN);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_ALMOUT, IGSS_ATOMIX.ATIX_ANA_ALMOUT);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_HSCAL, IGSS_ATOMIX.ATIX_ANA_HSCAL);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_ANA_LSCAL, IGSS_ATOMIX.ATIX_ANA_LSCAL);
                    // With no blank item and no given default, each type preselects its usual
                    // value atom: ACT for analog, CNT for counter, ST for digital and STRING for
                    // string elements.
                    if (!useUnknown && defVal == IGSS_ATOMIX.ATIX_NONE)
                    {
                        defVal = IGSS_ATOMIX.ATIX_ANA_ACT;
                    }
                    break;
                case ETYPE.CNT:
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_CNT_DIGCMD, IGSS_ATOMIX.ATIX_CNT_DIGCMD);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_CNT_CNT, IGSS_ATOMIX.ATIX_CNT_CNT);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_CNT_LIMIT, IGSS_ATOMIX.ATIX_CNT_LIMIT);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_CNT_PRESET, IGSS_ATOMIX.ATIX_CNT_PRESET);
                    if (!useUnknown && defVal == IGSS_ATOMIX.ATIX_NONE)
                    {
                        defVal = IGSS_ATOMIX.ATIX_CNT_CNT;
                    }
                    break;
                case ETYPE.DIG:
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_DIG_CMD, IGSS_ATOMIX.ATIX_DIG_CMD);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_DIG_ST, IGSS_ATOMIX.ATIX_DIG_ST);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_DIG_ANAVAL, IGSS_ATOMIX.ATIX_DIG_ANAVAL);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_DIG_ALMIN, IGSS_ATOMIX.ATIX_DIG_ALMIN);
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_DIG_ALMOUT, IGSS_ATOMIX.ATIX_DIG_ALMOUT);
                    if (!useUnknown && defVal == IGSS_ATOMIX.ATIX_NONE)
                    {
                        defVal = IGSS_ATOMIX.ATIX_DIG_ST;
                    }
                    break;
                case ETYPE.STR:
                    addSingleAtomToAtomCombo(cb, e, Properties.Resources.ATIX_STR_STRING, IGSS_ATOMIX.ATIX_STR_STRING);
                    if (!useUnknown && defVal == IGSS_ATOMIX.ATIX_NONE)
                    {
                        defVal = IGSS_ATOMIX.ATIX_STR_STRING;
                    }
                    break;
                case ETYPE.TAB:
                    // Adds one item per table position from 0 to len-1, labelled 1 to len.
                    for (int i = 0; i < ((Table)e).len; i++)
                    {
                        addSingleAtomToAtomCombo(cb, e, string.Format(Properties.Resources.ATIX_TAB_TABLE, i + 1), (IGSS_ATOMIX)i);
                    }
                    if (!useUnknown && defVal == IGSS_ATOMIX.ATIX_NONE)
                    {
                        defVal = IGSS_ATOMIX.ATIX_STR_STRING;
                    }
                    break;
            }
            // The first match wins; item values are boxed ints, hence the double cast. Without a
            // match, index 0 is taken.
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if ((IGSS_ATOMIX)(int)((comboItem)cb.Items[i]).Value == defVal)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
            if (cb.SelectedIndex < 0)
            {
                cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the data reduction combo with the reductions the element records for the given
        /// data source, and selects defVal.
        /// </summary>
        public static void fillDRcombo(ComboBox cb, Element e, DATASOURCE dataSource, DR defVal, bool useUnknown)
        {
            cb.Items.Clear();
            if (useUnknown)
            {
                addSingleDrToDrCombo(cb, "", DR.NONE, true);
            }
            switch (dataSource)
            {
                // BCL offers each reduction whose elmdrm Drm_ flag is set.
                case DATASOURCE.BCL:
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_ACT, DR.ACT, e.elmdrm.Drm_Act);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_AVG, DR.AVG, e.elmdrm.Drm_Avg);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_MIN, DR.MIN, e.elmdrm.Drm_Min);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_MAX, DR.MAX, e.elmdrm.Drm_Max);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_SUM, DR.SUM, e.elmdrm.Drm_Sum);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_CHG, DR.CHG, e.elmdrm.Drm_Chg);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_DIF, DR.DIF, e.elmdrm.Drm_Dif);
                    break;
                // Hour, day and month data also require the matching Drtr_ value to be below 3.
                // Any other data source adds nothing, leaving only the blank item if useUnknown is
                // set.
                case DATASOURCE.HDM_HOUR:
                case DATASOURCE.HDM_DAY:
                case DATASOURCE.HDM_MONTH:
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_ACT, DR.ACT, e.elmdrm.Drm_Act && (int)e.elmdrm.Drtr_Act < 3);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_AVG, DR.AVG, e.elmdrm.Drm_Avg && (int)e.elmdrm.Drtr_Avg < 3);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_MIN, DR.MIN, e.elmdrm.Drm_Min && (int)e.elmdrm.Drtr_Min < 3);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_MAX, DR.MAX, e.elmdrm.Drm_Max && (int)e.elmdrm.Drtr_Max < 3);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_SUM, DR.SUM, e.elmdrm.Drm_Sum && (int)e.elmdrm.Drtr_Sum < 3);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_CHG, DR.CHG, e.elmdrm.Drm_Chg && (int)e.elmdrm.Drtr_Chg < 3);
                    addSingleDrToDrCombo(cb, Properties.Resources.IDS_DR_DIF, DR.DIF, e.elmdrm.Drm_Dif && (int)e.elmdrm.Drtr_Dif < 3);
                    break;
            }
            for (int i = 0; i < cb.Items.Count; i++)
            {
                if ((DR)((comboItem)cb.Items[i]).Value == defVal)
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
            // Index 0 is selected only when the list is not empty, so an element with no matching
            // reductions leaves the combo with no selection instead of throwing.
            if (cb.SelectedIndex < 0 && cb.Items.Count > 0)
            {
                cb.SelectedIndex = 0;
            }
        }

        #endregion

        #region formatting

        /// <summary>
        /// Formats with the fixed yyyy/MM/dd date part; the time part follows the data source as in
        /// fmtDateBase.
        /// </summary>
        public static string fmtDate(IGSSTIME it, DATASOURCE src, bool utc)
        {
            return fmtDateBase(it, src, utc, "yyyy/MM/dd");
        }

        /// <summary>
        /// Takes the date part from the user's HTMLreportDateFormat setting in the Report section,
        /// falling back to yyyy/MM/dd.
        /// </summary>
        public static string fmtDateUser(IGSSTIME it, DATASOURCE src, bool utc)
        {
            string dateFmt = reg.myGetPrivateProfileString("Report", "HTMLreportDateFormat", "yyyy/MM/dd", reg.REGDEST.USER);
            return fmtDateBase(it, src, utc, dateFmt);
        }

        /// <summary>
        /// Formats an IGSS time for display, with a precision chosen by the data source. A zero
        /// time returns null, so callers must handle null.
        /// </summary>
        private static string fmtDateBase(IGSSTIME it, DATASOURCE src, bool utc, string dateFmt)
        {
            if (IGSSTIME.isZeroIGSSTime(it))
            {
                return null;
            }
            // Unless utc is set, the time is shifted with AddUtcOffset(true) before it is
            // converted to DateTime.
            if (!utc)
            {
                it = it.AddUtcOffset(true);
            }
            DateTime dt = (DateTime)it;
            // The source sets the precision: milliseconds for log, online, foreign, foreign online
            // and alarm data; seconds for BCL, foreign seconds and unknown; minutes for hour data;
            // and the date alone for day and month data. With the default format, a log time
            // prints as yyyy/MM/dd HH:mm:ss.fff. The "/" and ":" in the pattern become the current
            // culture's separators, so the output depends on the thread culture.
            switch (src)
            {
                case DATASOURCE.LOG:
                case DATASOURCE.ONLINE:
                case DATASOURCE.FOREIGN:
                case DATASOURCE.FOREIGN_ONLINE:
                case DATASOURCE.ELM_ALARM:
                case DATASOURCE.ALNO_ALARM:
                    return dt.ToString(dateFmt + " HH:mm:ss.fff");
                case DATASOURCE.BCL:
                case DATASOURCE.FOREIGN_SEC:
                    return dt.ToString(dateFmt + " HH:mm:ss");
                case DATASOURCE.HDM_HOUR:
                case DATASOURCE.FOREIGN_HOUR:
                    return dt.ToString(dateFmt + " HH:mm");
                case DATASOURCE.HDM_DAY:
                case DATASOURCE.FOREIGN_DAY:
                    return dt.ToString(dateFmt);
                case DATASOURCE.HDM_MONTH:
                case DATASOURCE.FOREIGN_MONTH:
                    return dt.ToString(dateFmt);
                case DATASOURCE.UNKNOWN:
                    return dt.ToString(dateFmt + " HH:mm:ss");
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Alarm durations get a fixed day-hour layout, so 1 day 2 h 3 min 4 s 5 ms gives
        /// "001-02:03:04.005", and days above 999 widen the first field. Other sources use
        /// TimeSpan.ToString, which gives "1.02:03:04.0050000" for the same span.
        /// </summary>
        public static string fmtTimeSpan(TimeSpan ts, DATASOURCE src)
        {
            switch (src)
            {
                case DATASOURCE.ELM_ALARM:
                case DATASOURCE.ALNO_ALARM:
                    return string.Format("{0:d3}-{1:d2}:{2:d2}:{3:d2}.{4:d3}",
                                         ts.Days, ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds);
                default:
                    return ts.ToString();
            }
        }

        /// <summary>
        /// Joins a value with the layout's inserted text: after the value when afterData is set,
        /// before it otherwise. For example, value "12.5" and text " kg" give "12.5 kg" or "
        /// kg12.5".
        /// </summary>
        public static string fmtValue(string sval, TAGLAYOUT layout)
        {
            if (layout.text.afterData)
            {
                return string.Format("{0}{1}", sval, layout.text.text);
            }
            return string.Format("{0}{1}", layout.text.text, sval);
        }

        /// <summary>
        /// Turns a data record into display text: a string value wins, a NaN number gives an empty
        /// string, and anything else uses val.ToString() in the current culture.
        /// </summary>
        public static string fmtValue(RMSdataRecord dr, TAGLAYOUT layout)
        {
            string text;
            if (dr.sval != null)
            {
                text = dr.sval;
            }
            else if (dr.val.IsNaN())
            {
                text = "";
            }
            else
            {
                text = dr.val.ToString();
            }
            // The layout text is added only when textInserted is set. When dFound is also set, it
            // is added only for a non-NaN number, so under dFound a record with only a string
            // value gets no text.
            if (layout.text.textInserted)
            {
                if (!layout.text.dFound || (layout.text.dFound && !dr.val.IsNaN()))
                {
                    text = fmtValue(text, layout);
                }
            }
            return text;
        }

        /// <summary>
        /// Alarm variant of the data record formatting; it reads the value and string from
        /// redAlrec.
        /// </summary>
        public static string fmtValue(RMSalarmRecord dr, TAGLAYOUT layout)
        {
            string text;
            if (dr.redAlrec.sval != null)
            {
                text = dr.redAlrec.sval;
            }
            else if (dr.redAlrec.val.IsNaN())
            {
                text = "";
            }
            else
            {
                text = dr.redAlrec.val.ToString();
            }
            if (layout.text.textInserted)
            {
                // Unlike the data record overload, a string value here also counts as data under
                // dFound, so it still gets the layout text.
                if (!layout.text.dFound || (layout.text.dFound && (!dr.redAlrec.val.IsNaN() || dr.redAlrec.sval != null)))
                {
                    text = fmtValue(text, layout);
                }
            }
            return text;
        }

        /// <summary>
        /// Converts a 1-based column number to its letter notation (1 = A, 27 = AA).
        /// </summary>
        public static string getColStrBycolNo(int colno)
        {
            // Worked examples: 27 gives mod 0, appends A and leaves rest 1, then mod 0 again gives
            // "AA". 52 gives mod 25 (Z) and rest (52-25)/26 = 1 (A), so "AZ". Subtracting 1 before
            // the modulo makes 26 map to Z instead of a zero digit. A value of 0 or less returns
            // an empty string.
            int rest = colno;
            string colStr = "";
            while (rest > 0)
            {
                int mod = (rest - 1) % 26;
                colStr = m_ch[mod].ToString() + colStr;
                rest = (rest - mod) / 26;
            }
            return colStr;
        }

        /// <summary>
        /// Converts a column letter notation to its 1-based column number, -1 if not valid.
        /// </summary>
        public static int getColNoBycolStr(string colstr)
        {
            // Reads letters right to left, each weighing 26 times the one to its right, so "AB"
            // gives 2 for B, then 2 + 26*1 = 28. Input is trimmed and upper-cased first, so " ab "
            // is accepted too; any character outside A to Z returns -1.
            int colNo = 0;
            int factor = 1;
            if (colstr.Length == 0)
            {
                return -1;
            }
            colstr = colstr.Trim().ToUpper();
            for (int i = colstr.Length - 1; i >= 0; i--)
            {
                int index = m_ch.IndexOf(colstr[i]);
                if (index >= 0)
                {
                    colNo += factor * (index + 1);
                    factor *= 26;
                }
                else
                {
                    return -1;
                }
            }
            return colNo;
        }

        /// <summary>
        /// Extracts an ID of the form &lt;DATnnnnnnnnn&gt; from the end of a comment.
        /// </summary>
        public static bool parseID(string comment, out string strID)
        {
            strID = "";
            // The tag must be the last 14 characters of the comment, and since the length test is
            // strictly greater, at least one character must precede it.
            if (comment.Length > 14)
            {
                // strID keeps the last 14 characters even when they turn out not to be an ID. The
                // angle brackets stay part of it, and findReferencingCell compares this whole
                // string with the tag ID.
                strID = comment.Substring(comment.Length - 14);
                // Example: "Temp <DAT000000123>" gives strID "<DAT000000123>" and true, because
                // the nine characters after DAT parse as an int.
                if (strID[0] == '<' && strID[13] == '>' && strID.Substring(1, 3) == "DAT")
                {
                    int id;
                    return int.TryParse(strID.Substring(4, 9), out id);
                }
            }
            return false;
        }

        #endregion

        #region sheets and names

        /// <summary>
        /// Sheets with these exact names are the design sheets that calculation toggling and tag
        /// searches skip. The match is case-sensitive.
        /// </summary>
        public static bool isDesignSheet(Excel.Worksheet sh)
        {
            switch (sh.Name)
            {
                case "DefineEvents":
                case "DefineExpressions":
                case "DefineReportTags":
                case "DefineVarious":
                case "DefineServers":
                case "DefineSources":
                case "xml":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Moves dt by ivlVal units, and negative values step back. AddMonths and AddYears clamp to
        /// the last valid day, so a time on day 31 plus one month lands on the last day of a
        /// shorter month. ALL, EVENT and other units return dt unchanged.
        /// </summary>
        public static DateTime offSetDateReportPeriode(DateTime dt, int ivlVal, IVLUNIT ivlUnit)
        {
            switch (ivlUnit)
            {
                case IVLUNIT.SEC:
                    dt = dt.AddSeconds(ivlVal);
                    break;
                case IVLUNIT.MIN:
                    dt = dt.AddMinutes(ivlVal);
                    break;
                case IVLUNIT.HOUR:
                    dt = dt.AddHours(ivlVal);
                    break;
                case IVLUNIT.DAY:
                    dt = dt.AddDays(ivlVal);
                    break;
                case IVLUNIT.MONTH:
                    dt = dt.AddMonths(ivlVal);
                    break;
                case IVLUNIT.YEAR:
                    dt = dt.AddYears(ivlVal);
                    break;
            }
            return dt;
        }

        /// <summary>
        /// Steps a report time by an interval through offSetDateReportPeriode, converting to
        /// IGSSTIME and back so the UTC offset helpers can be applied.
        /// </summary>
        public static DateTime stepTime(DateTime time, int ivlVal, IVLUNIT ivlUnit, bool utc)
        {
            IGSSTIME it = (IGSSTIME)time;
            // Only non-UTC day, month and year steps are done on the time shifted with
            // AddUtcOffset(true) and shifted back with AddUtcOffset(false), so calendar units
            // count on the shifted clock. Second, minute and hour steps, and all UTC steps, move
            // the raw value.
            bool local = !utc && (ivlUnit == IVLUNIT.DAY || ivlUnit == IVLUNIT.MONTH || ivlUnit == IVLUNIT.YEAR);
            if (local)
            {
                it = it.AddUtcOffset(true);
            }
            it = (IGSSTIME)offSetDateReportPeriode((DateTime)it, ivlVal, ivlUnit);
            if (local)
            {
                it = it.AddUtcOffset(false);
            }
            return (DateTime)it;
        }

        /// <summary>
        /// Turns sheet calculation on or off for every non-design sheet, using the 1-based
        /// Worksheets collection. Each sheet is recalculated as it is turned on.
        /// </summary>
        public static void enableCalculations(Excel.Workbook book, bool enable)
        {
            for (int i = 1; i <= book.Worksheets.Count; i++)
            {
                Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[i];
                if (!isDesignSheet(sheet))
                {
                    sheet.EnableCalculation = enable;
                    // The cast to _Worksheet selects the Calculate method, because the Worksheet
                    // interop interface also has a Calculate event with the same name.
                    if (enable)
                    {
                        ((Excel._Worksheet)sheet).Calculate();
                    }
                }
            }
        }

        /// <summary>
        /// Tests a name by actually defining it. A new name is added for A1 and deleted again, and
        /// Excel's rejection of an illegal name surfaces as an exception, which shows a message box
        /// and returns false.
        /// </summary>
        public static bool isNameLegal(Excel.Application app, string name)
        {
            bool legal = false;
            try
            {
                // A name that already exists is not added again, so it is reported legal without
                // any test.
                if (!doesNameExist(app, name))
                {
                    // The test name refers to A1 of the first sheet of the active workbook, so an
                    // active workbook is needed; a failure here also lands in the catch.
                    Excel.Worksheet sheet = (Excel.Worksheet)app.ActiveWorkbook.Worksheets[1];
                    Excel.Range range = sheet.get_Range("a1", "a1");
                    app.Names.Add(name, range, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                  Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    deleteName(app, name);
                }
                legal = true;
            }
            catch
            {
                MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_SETRANGENAME, name), Properties.Resources.IDS_RMS,
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return legal;
        }

        public static bool doesNameExist(Excel.Application app, string name)
        {
            foreach (Excel.Name xlName in app.Names)
            {
                // The comparison ignores case, as Excel does, so a name differing only in case is
                // found.
                if (string.Equals(xlName.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes the first name whose text matches exactly, including case, and reports whether
        /// one was found; null returns false.
        /// </summary>
        public static bool deleteName(Excel.Application app, string name)
        {
            if (name == null)
            {
                return false;
            }
            foreach (Excel.Name xlName in app.Names)
            {
                if (xlName.Name == name)
                {
                    xlName.Delete();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches the comments of all report sheets for the cell holding the given tag ID.
        /// </summary>
        public static Excel.Range findReferencingCell(Excel.Workbook book, string tagID, dbglog dbg)
        {
            // These hold the last sheet, comment and ID seen, so the exception log shows where the
            // search stopped.
            string sheetName = "";
            string commentText = "";
            string foundID = "";
            try
            {
                for (int i = 1; i <= book.Worksheets.Count; i++)
                {
                    Excel.Worksheet sheet = (Excel.Worksheet)book.Worksheets[i];
                    sheetName = sheet.Name;
                    if (isDesignSheet(sheet))
                    {
                        continue;
                    }
                    Excel.Range start = sheet.get_Range("a1", "a1");
                    // Searches comments for ">" as a part match, by columns and case-sensitive,
                    // which finds every comment that could end in an ID tag.
                    Excel.Range first = sheet.Cells.Find(">", start, Excel.XlFindLookIn.xlComments, Excel.XlLookAt.xlPart,
                                                         Excel.XlSearchOrder.xlByColumns, Excel.XlSearchDirection.xlNext,
                                                         true, Type.Missing, Type.Missing);
                    // Find returns null when no comment on the sheet contains ">", and such sheets
                    // are skipped.
                    if (first != null)
                    {
                        Excel.Range cell = first;
                        // FindNext wraps around, so the loop ends when it is back at the first
                        // hit's cell or gets null. The first cell whose comment parses to tagID is
                        // returned.
                        do
                        {
                            // Text with an empty string, start 1 and no overwrite returns the
                            // comment's full text.
                            commentText = cell.Comment.Text("", 1, false);
                            if (parseID(commentText, out foundID) && foundID == tagID)
                            {
                                return cell;
                            }
                            cell = sheet.Cells.FindNext(cell);
                        } while (cell != null && (cell.Row != first.Row || cell.Column != first.Column));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any COM failure ends the search for all remaining sheets. It is logged, and null
                // is returned, the same as when no cell matches.
                dbg.logException(0, ex, "Utilities.findReferencingCell sheet '{0}' comment '{1}' ID '{2}'",
                                 sheetName, commentText, foundID);
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Folds a new quality into a running one. LOCAL_OVERRIDE is sticky: once either side has
        /// it, the result stays LOCAL_OVERRIDE. Otherwise the lower unsigned value wins, so qSum
        /// must start at least as high as any quality it should give way to.
        /// </summary>
        public static void accumulateQuality(ref IGSSQUALITY qSum, IGSSQUALITY qNew)
        {
            if (qNew == IGSSQUALITY.LOCAL_OVERRIDE || qSum == IGSSQUALITY.LOCAL_OVERRIDE)
            {
                qSum = IGSSQUALITY.LOCAL_OVERRIDE;
                return;
            }
            qSum = (IGSSQUALITY)Math.Min((uint)qSum, (uint)qNew);
        }

        #region document customization

        /// <summary>
        /// Strips the customization from a workbook file. Version 3 is removed, but only if the
        /// file is customized. Version 2 is logged as an error and left in place, and other
        /// versions pass without notice. Exceptions are logged, not thrown.
        /// </summary>
        public static void removeRMSDLLreference(string xlsFile, dbglog dbg)
        {
            try
            {
                int version = ServerDocument.GetCustomizationVersion(xlsFile);
                if (version == 3)
                {
                    if (ServerDocument.IsCustomized(xlsFile))
                    {
                        ServerDocument.RemoveCustomization(xlsFile);
                    }
                }
                else if (version == 2)
                {
                    dbg.logEvent(SEVERITY.Error, 0, "Could not remove customization.");
                }
            }
            catch (Exception ex)
            {
                dbg.logException(0, ex, "RMSreport.removeRMSreference: file {0}", xlsFile);
            }
        }

        /// <summary>
        /// Binds the document to RMS.VSTO in the folder returned by optCB.getIGSSWORK(). An
        /// existing customization is removed first, so the new manifest replaces it. Returns true
        /// only if AddCustomization completed, and failures are logged.
        /// </summary>
        public static bool addRMSDLLreference(string docPath, dbglog dbg)
        {
            bool added = false;
            string manifest = Path.Combine(optCB.getIGSSWORK(), "RMS.VSTO");
            try
            {
                if (ServerDocument.IsCustomized(docPath))
                {
                    ServerDocument.RemoveCustomization(docPath);
                }
                // Building a Uri from the combined path yields a file URI; a malformed path throws
                // into the catch and returns false.
                Uri manifestUri = new Uri(manifest);
                ServerDocument.AddCustomization(docPath, manifestUri);
                added = true;
            }
            catch (Exception ex)
            {
                dbg.logException(0, ex, "Utilities.addRMSDLLreference to {0} failed", docPath);
            }
            return added;
        }

        /// <summary>
        /// Opens the file as a ServerDocument for read/write and checks whether its deployment
        /// manifest file name is RMS.VSTO, ignoring case. A file that cannot be opened, or has no
        /// manifest, is logged and returns false. The finally block closes the document whenever it
        /// was opened.
        /// </summary>
        public static bool isRMSfile(string xlsFile, dbglog dbg)
        {
            ServerDocument doc = null;
            bool isRMS = false;
            try
            {
                doc = new ServerDocument(xlsFile, FileAccess.ReadWrite);
                string manifest = doc.DeploymentManifestUrl.OriginalString;
                isRMS = Path.GetFileName(manifest).ToUpper() == "RMS.VSTO";
            }
            catch (Exception ex)
            {
                dbg.logException(0, ex, "Utilities.isRMSfile to {0}", xlsFile);
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close();
                }
            }
            return isRMS;
        }

        #endregion

        #region folders

        /// <summary>
        /// Returns the IGSS.RMS folder under the user's temp path, creating it on first use.
        /// </summary>
        public static string getRMStempPath()
        {
            string path = Path.Combine(Path.GetTempPath(), "IGSS.RMS");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Returns IGSS.RMS under the user's Documents folder (SpecialFolder.Personal), creating it
        /// when it is missing.
        /// </summary>
        public static string getRMSdocPath()
        {
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string path = Path.Combine(personal, "IGSS.RMS");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        /// <summary>
        /// Returns the IGSSreports folder under Documents, creating it when it is missing.
        /// </summary>
        public static string getRMSdefaultOutputPath()
        {
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string path = Path.Combine(personal, "IGSSreports");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        #endregion

        /// <summary>
        /// Closes all workbooks, quits Excel and releases the COM object.
        /// </summary>
        public static void releaseXL(ref Excel.Application app)
        {
            // Excel is shut down under en-US culture. The old culture is restored after the
            // finally block, so it also comes back when closing fails.
            CultureInfo oldCulture = SetXLculture();
            try
            {
                if (app != null)
                {
                    // Always closing workbook 1 until none remain avoids skipping workbooks as the
                    // 1-based collection shrinks. Passing false discards unsaved changes.
                    while (app.Workbooks.Count > 0)
                    {
                        app.Workbooks[1].Close(false, Type.Missing, Type.Missing);
                    }
                    app.Quit();
                    // ReleaseComObject returns the remaining count on the runtime wrapper, so
                    // looping until it reaches 0 drops every reference this process holds.
                    while (Marshal.ReleaseComObject(app) > 0)
                    {
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Clearing the caller's reference and collecting twice, with finalizers run in
                // between, lets any leftover wrappers be released so the Excel process can end.
                // Shutdown errors are swallowed, so the caller always gets null back.
                app = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            SetCulture(oldCulture);
        }

        /// <summary>
        /// Builds, logs and shows one error message for a data server failure. When the connection
        /// itself succeeded (conRc OK), the read/write code rwRc is reported, otherwise the connect
        /// code conRc. The message box blocks until it is dismissed.
        /// </summary>
        public static void reportConDataServerExeption(string message, dataClientExeption ex, dbglog dbg)
        {
            string text = message + "\n\n\n";
            if (ex.conRc == CONNECT_RC.OK)
            {
                text += string.Format(Properties.Resources.IDS_ERR_RWDATASERVER, ex.rwRc);
            }
            else
            {
                text += string.Format(Properties.Resources.IDS_ERR_CONDATASERVER, ex.conRc);
            }
            dbg.logException(0, ex, text);
            MessageBox.Show(text, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Reports whether the code has unrestricted file access, which serves as the full-trust
        /// test. Any exception while checking yields false.
        /// </summary>
        public static bool hasFullTrust()
        {
            bool fullTrust = false;
            try
            {
                FileIOPermission permission = new FileIOPermission(PermissionState.Unrestricted);
                fullTrust = SecurityManager.IsGranted(permission);
            }
            catch (Exception)
            {
            }
            return fullTrust;
        }

        /// <summary>
        /// Picks an ISO 8859 character set name for a language code. The code is lower-cased but
        /// not trimmed or split, so "RU" gives iso-8859-5, while "ru-RU" or any unlisted code gets
        /// the default iso-8859-1.
        /// </summary>
        public static string charSetFromLang(string lang)
        {
            string charSet;
            switch (lang.ToLower())
            {
                case "cs":
                case "hu":
                case "pl":
                case "ro":
                case "hr":
                case "sk":
                case "sl":
                    charSet = "iso-8859-2";
                    break;
                case "eo":
                case "mt":
                    charSet = "iso-8859-3";
                    break;
                case "et":
                case "lv":
                case "lt":
                case "kl":
                    charSet = "iso-8859-4";
                    break;
                case "bg":
                case "be":
                case "mk":
                case "ru":
                case "sr":
                case "uk":
                    charSet = "iso-8859-5";
                    break;
                case "ar":
                case "fa":
                case "ur":
                    charSet = "iso-8859-6";
                    break;
                case "el":
                    charSet = "iso-8859-7";
                    break;
                case "iw":
                case "ji":
                    charSet = "iso-8859-8";
                    break;
                default:
                    charSet = "iso-8859-1";
                    break;
            }
            return charSet;
        }

        #region prerequisites

        /// <summary>
        /// Reads the default value of Excel.Application\CurVer under HKEY_CLASSES_ROOT and compares
        /// its third dot-separated part with ver, so "Excel.Application.14" yields 14. A missing
        /// key or value, a shorter string or a non-number all end in the catch and return false.
        /// </summary>
        private static bool checkExcelInstalled(int ver)
        {
            try
            {
                RegistryKey key = Registry.ClassesRoot.OpenSubKey("Excel.Application\\CurVer", false);
                string curVer = (string)key.GetValue(null);
                string[] parts = curVer.Split('.');
                int installed = int.Parse(parts[2]);
                return installed == ver;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Asks Windows Installer for the state of the product with this code; only
        /// INSTALLSTATE_DEFAULT counts as installed.
        /// </summary>
        private static bool check2007PIAsInstalled()
        {
            string productCode = "{50120000-1105-0000-0000-0000000FF1CE}";
            return INSTALLSTATE_DEFAULT == MsiQueryProductState(productCode);
        }

        /// <summary>
        /// Same query for the product code below; any state other than INSTALLSTATE_DEFAULT returns
        /// false.
        /// </summary>
        private static bool checkVSTOinstalled()
        {
            string productCode = "{8FB53850-246A-3507-8ADE-0060093FFEA6}";
            return INSTALLSTATE_DEFAULT == MsiQueryProductState(productCode);
        }

        /// <summary>
        /// Prerequisites are met when the registered Excel version is 12, 14 or 15 and the product
        /// checked by checkVSTOinstalled is installed. Any other Excel version fails the check.
        /// </summary>
        public static bool checkPrerequisites()
        {
            return (checkExcelInstalled(12) || checkExcelInstalled(14) || checkExcelInstalled(15)) && checkVSTOinstalled();
        }

        #endregion
    }
}
