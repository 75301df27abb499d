/*
 * Defines the data types behind the maintenance program's browse lists, combo boxes, digital state
 * lists and job filters, plus the logic that evaluates and stores filters. BrowseItem turns a
 * config element and atom index, or a DR value, into display texts taken from the resource table.
 * A Filter owns an ordered list of Condition objects, and isJobFiltered walks them in order,
 * treating runs linked by the And flag as one group. saveFilters and loadFilters write and read
 * whole filter lists through the IGSS.reg profile functions under numbered filterN keys. The
 * default filter's position and the filter count are stored next to those keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IGSS;

namespace Maintenance
{
    /// <summary>
    /// One browsable row per element atom, holding both display texts and the raw identifiers (oan,
    /// etype, atom, dr) that callers use to address the element again.
    /// </summary>
    public class BrowseItem
    {
        public String objName;
        public String areaName;
        public String descr;
        public String type;
        public String atomRed;
        public IGSS.IGSSOBJOAN oan;

        public IGSS.ETYPE etype;
        public IGSS.IGSS_ATOMIX atom;
        public DR dr;

        /// <summary>
        /// Builds a row for a plain atom. The area name is looked up in the config through the
        /// element's area index, and atomRed receives the atom's display text as chosen by
        /// atomText.
        /// </summary>
        public BrowseItem(IGSS.Config conf,IGSS.Element e,IGSS.IGSS_ATOMIX a)
        {
            this.objName = e.name;
            this.areaName = conf.Felms[e.aix].name;
            this.descr = e.description;
            this.type = etypeText(e.type);
            this.atomRed = atomText(e.type, a);

            this.oan = e.oan;
            this.etype = e.type;
            this.atom = a;

        }

        /// <summary>
        /// Builds a row for a DR entry instead of a plain atom. atomRed holds the reduction text
        /// from reductionText rather than an atom name. areaName is left null.
        /// </summary>
        public BrowseItem(IGSS.Config conf, IGSS.Element e, IGSS.IGSS_ATOMIX a ,DR drm)
        {
            this.descr = e.description;
            this.type = etypeText(e.type);
            this.atomRed = reductionText(drm);

            // Table elements get their atom index appended so rows for the same table stay
            // distinct. For example, atom 3 of element "T1" becomes "T1[3]".
            if (e.type == IGSS.ETYPE.IGSS_ETYPE_TAB)
            {
                this.objName = String.Format("{0}[{1}]", e.name, ((int)a).ToString());
            }
            else
            {
                this.objName = e.name;
            }

            this.oan = e.oan;
            this.etype = e.type;
            this.atom = a;
            this.dr = drm;

        }

        /// <summary>
        /// Maps an element type to its localized resource name. Any type not listed here returns
        /// "???".
        /// </summary>
        String etypeText(IGSS.ETYPE etype)
        {
            switch (etype)
            {
                case IGSS.ETYPE.IGSS_ETYPE_ANA:
                    return Maintenance.Properties.Resources.IDS_ETYPE_ANA;

                case IGSS.ETYPE.IGSS_ETYPE_CNT:
                    return Maintenance.Properties.Resources.IDS_ETYPE_CNT;

                case IGSS.ETYPE.IGSS_ETYPE_DIG:
                    return Maintenance.Properties.Resources.IDS_ETYPE_DIG;

                case IGSS.ETYPE.IGSS_ETYPE_STR:
                    return Maintenance.Properties.Resources.IDS_ETYPE_STR;

                case IGSS.ETYPE.IGSS_ETYPE_TAB:
                    return Maintenance.Properties.Resources.IDS_ETYPE_TAB;

                default:
                    return "???";
            }
            
        }

        /// <summary>
        /// Chooses a localized atom name from the element type and the numeric atom index. Each
        /// type has its own numbering: digital 0..4, analog 0..9, counter 0..3. An index outside a
        /// type's range falls through to "???".
        /// </summary>
        String atomText(IGSS.ETYPE etype,IGSS.IGSS_ATOMIX at)
        {
            switch (etype)
            {
                case IGSS.ETYPE.IGSS_ETYPE_DIG:

                    switch ((int)at)
                    {
                        case 0:
                            return Maintenance.Properties.Resources.ATIX_DIG_CMD;

                        case 1:
                            return Maintenance.Properties.Resources.ATIX_DIG_ST;

                        case 2:
                            return Maintenance.Properties.Resources.ATIX_DIG_ANAVAL;

                        case 3:
                            return Maintenance.Properties.Resources.ATIX_DIG_ALMIN;

                        case 4:
                            return Maintenance.Properties.Resources.ATIX_DIG_ALMOUT;

                        default:
                            break;
                    }

                    break;

                case IGSS.ETYPE.IGSS_ETYPE_ANA:

                    switch ((int)at)
                    {
                        case 0:
                            return Maintenance.Properties.Resources.ATIX_ANA_HAL;

                        case 1:
                            return Maintenance.Properties.Resources.ATIX_ANA_HLM;

                        case 2:
                            return Maintenance.Properties.Resources.ATIX_ANA_ACT;

                        case 3:
                            return Maintenance.Properties.Resources.ATIX_ANA_SETP;

                        case 4:
                            return Maintenance.Properties.Resources.ATIX_ANA_LLM;

                        case 5:
                            return Maintenance.Properties.Resources.ATIX_ANA_LAL;

                        case 6:
                            return Maintenance.Properties.Resources.ATIX_ANA_ALMIN;

                        case 7:
                            return Maintenance.Properties.Resources.ATIX_ANA_ALMOUT;

                        case 8:
                            return Maintenance.Properties.Resources.ATIX_ANA_HSCAL;

                        case 9:
                            return Maintenance.Properties.Resources.ATIX_ANA_LSCAL;

                        default:
                            break;
                    }

                    break;

                case IGSS.ETYPE.IGSS_ETYPE_CNT:

                    switch ((int)at)
                    {
                        case 0:
                            return Maintenance.Properties.Resources.ATIX_CNT_DIGCMD;

                        case 1:
                            return Maintenance.Properties.Resources.ATIX_CNT_CNT;

                        case 2:
                            return Maintenance.Properties.Resources.ATIX_CNT_LIMIT;

                        case 3:
                            return Maintenance.Properties.Resources.ATIX_CNT_PRESET;

                        default:
                            break;
                    }

                    break;

                // Every table atom shares one format resource, filled with the atom value. A
                // string element has a single atom, so its index is not checked.
                case IGSS.ETYPE.IGSS_ETYPE_TAB:
                    return String.Format(Maintenance.Properties.Resources.ATIX_TAB_TABLE, at);


                case IGSS.ETYPE.IGSS_ETYPE_STR:
                    return Maintenance.Properties.Resources.ATIX_STR_STRING;

            }

            return "???";
        }

        /// <summary>
        /// Maps a DR value to its localized text, with "???" for values not listed.
        /// </summary>
        static String reductionText(DR dr)
        {
            switch (dr)
            {
                case DR.AVG:
                    return Maintenance.Properties.Resources.IDS_DR_AVG;
          
                case DR.MIN:
                    return Maintenance.Properties.Resources.IDS_DR_MIN;
                    
                case DR.MAX:
                    return Maintenance.Properties.Resources.IDS_DR_MAX;

                case DR.SUM:
                    return Maintenance.Properties.Resources.IDS_DR_SUM;
         
                case DR.ACT:
                    return Maintenance.Properties.Resources.IDS_DR_ACT;

                case DR.CHG:
                    return Maintenance.Properties.Resources.IDS_DR_CHG;
                    
                case DR.DIF:
                    return Maintenance.Properties.Resources.IDS_DR_DIF;

                default:
                    return "???";
            }
        }

    }

    /// <summary>
    /// Pairs a display text with an arbitrary payload. ToString returns Text, so list controls that
    /// render items through ToString show the text while Value carries the data.
    /// </summary>
    class comboItem
    {
        public String Text;
        public Object Value;

        public comboItem(String text,Object value)
        {
            Text = text;
            Value = value;
        }

        public override String ToString()
        {
            return this.Text;
        }
    }

    /// <summary>
    /// One named state of a digital element.
    /// </summary>
    public class State
    {
        public Int32 state;
        public String name;

        /// <summary>
        /// Shows the state name when one is set. Otherwise it falls back to the default type-name
        /// text.
        /// </summary>
        public override String ToString()
        {
            if (name != null)
                return name;

            return base.ToString();
        }

    }

    /// <summary>
    /// The ordered state names for one element, keyed by its oan.
    /// </summary>
    public class States 
    {
        public IGSS.IGSSOBJOAN oan;
        public List<State> states = new List<State>();
    }

    /// <summary>
    /// A list of per-element state sets. m_confRef must be assigned before initState is called,
    /// because initState reads the element from it.
    /// </summary>
    public class DigtalStatesList : List<States> 
    {
        public IGSS.Config m_confRef;

        public void AddState(States states)
        {
            base.Add(states);
        }

        /// <summary>
        /// Linear search by oan. Returns the first match, or null when no entry has that oan.
        /// </summary>
        public States getState(IGSS.IGSSOBJOAN oan)
        {
            foreach (States e in this)
            {
                if (e.oan == oan)
                    return e;
            }

            return null;
        }

        /// <summary>
        /// Builds a new States from the config without adding it to this list and without setting
        /// its oan; the caller does both. A non-digital element yields an empty states list.
        /// </summary>
        public States initState(IGSS.IGSSOBJOAN oan)
        {
            States state = new States();
            IGSS.Element el = m_confRef.Felms[oan];
            if (el.type == IGSS.ETYPE.IGSS_ETYPE_DIG)
            {
                IGSS.Digital dig = (IGSS.Digital)el;
                Int32 i = 0;
                foreach (String s in dig.states)
                {
                    State st = new State();
                    // A missing state name is replaced by "<-" plus its position, so the third
                    // unnamed state becomes "<-2" and the list keeps one entry per slot.
                    if (s != null)
                    {
                        st.name = s;
                    } else
                    {
                        st.name = "<-" + i;
                    }
                    state.states.Add(st);
                    i++;
                }
            }

            return state;
        }
    }

    /// <summary>
    /// One test in a filter: a job property, a comparison token and the operands that token needs.
    /// Which operands matter depends on condType and on the token.
    /// </summary>
    public class Condition : ICloneable
    {
        public enum CondType
        {
            CE_String = 1,
            CE_Type = 2,
            CE_Date = 3,
            CE_Value = 4,
            CE_Bool = 5,
        }

        /// <summary>
        /// The numeric values here are written to and read from storage by saveFilter and
        /// loadFilter, so renumbering them would misread filters already saved.
        /// </summary>
        public enum Properties
        {
            AreaName = 0,
            ObjectName = 1,
            Type = 2,
            Started = 3,
            Activated = 4,
            Acknowledged = 5,
            Completed = 6,
            Value = 7,
            Percent = 8,
            Title = 9
        }

        /// <summary>
        /// Tokens are grouped by property kind: 0..4 for numbers, 5..6 for strings, 7..11 for
        /// dates, and 12 for type. saveFilter stores them relative to the start of their group.
        /// </summary>
        public enum Tokens
        {
            Greater = 0,
            Less = 1,
            Equal = 2,
            Different = 3,
            Between = 4,
            Begins = 5,
            Match = 6,
            On = 7,
            BetweenTimes = 8,
            Yesterday = 9,
            Today = 10,
            InTheLastDays = 11,
            Type = 12                
        }

        private bool   and;                 // And/or
        private Properties property;        // The property
        private Tokens token;               // The token
        private DateTime date1;             // 1st date
        private DateTime date2;             // 2nd date
        private Single value1;              // 1st value
        private Single value2;              // 2nd value
        private String valueText;           // string value

        /// <summary>
        /// New conditions default to an And-linked AreaName test with the Greater token.
        /// isStringConditionTrue answers false for that token until it is changed.
        /// </summary>
        public Condition()
        {
            this.and = true;
            this.property = Properties.AreaName;
            this.token = Tokens.Greater;
        }

        /// <summary>
        /// Shallow copy. Every field is a value type or an immutable string, so the copy does not
        /// share mutable state with the original.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Field-by-field copy. It gives the same result as Clone, but is typed as a Condition.
        /// </summary>
        public Condition(Condition Cd)
        {
            this.and = Cd.and;
            this.property = Cd.property;
            this.token = Cd.token;
            this.value1 = Cd.value1;
            this.value2 = Cd.value2;
            this.date1 = Cd.date1;
            this.date2 = Cd.date2;
            this.valueText = Cd.valueText;
        }

        /// <summary>
        /// Classifies the property so storage and evaluation know which operands apply. Started,
        /// Activated, Acknowledged and Completed fall to the CE_Date default. CE_Bool is never
        /// returned here.
        /// </summary>
        public CondType condType()
        {
            CondType type = Condition.CondType.CE_Date; ;
            
            if (this.Property.Equals(Properties.AreaName) ||
                this.Property.Equals(Properties.ObjectName) ||
                this.Property.Equals(Properties.Title))
            {
                type = CondType.CE_String;
            } else if (this.Property.Equals(Properties.Percent) ||
                       this.Property.Equals(Properties.Value))
            {
                type = CondType.CE_Value;
            } else if (this.Property.Equals(Properties.Type))
            {
                type = CondType.CE_Type;
            }
            
            return type;
        }

        /// <summary>
        /// When true, this condition is joined by AND to the condition before it in the filter's
        /// list; see isTheJobFiltered for the grouping.
        /// </summary>
        public bool And
        {
            set
            {
                and = value;
            }
            get
            {
                return and;
            }
        }

         public Properties Property
        {
            set
            {
                property = value;
            }
            get
            {
                return property;
            }
        }

        public Tokens Token
        {
            set
            {
                token = value;
            }
            get
            {
                return token;
            }
        }

        /// <summary>
        /// Numeric operand. It also holds the day count for InTheLastDays and the type number for
        /// the Type property.
        /// </summary>
        public Single Value1
        {
            set
            {
                value1 = value;
            }
            get
            {
                return value1;
            }
        }

        /// <summary>
        /// Upper bound, used only by Between.
        /// </summary>
        public Single Value2
        {
            set
            {
                value2 = value;
            }
            get
            {
                return value2;
            }
        }

        public String ValueText
        {
            set
            {
                valueText = value;
            }
            get
            {
                return valueText;
            }
        }

        public DateTime Date1
        {
            set
            {
                date1 = value;
            }
            get
            {
                return date1;
            }
        }

        public DateTime Date2
        {
            set
            {
                date2 = value;
            }
            get
            {
                return date2;
            }
        }

    }

    /// <summary>
    /// A named, ordered list of conditions with a global inversion flag, plus the protect, default
    /// and parent attributes stored with it.
    /// </summary>
    public class Filter : ICloneable
    {

        public List<Condition> conditions;
        private String name;
        private Boolean notFilter;
        private String filterString;
        private Boolean isDefault;
        private Boolean bProtect;
        private FilterTreeParent parent;

        /// <summary>
        /// Shallow copy: the clone shares the same conditions list object, so adding or removing
        /// conditions on one affects the other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        public Filter()
        {
            conditions = new List<Condition>();
        }

        private static String subKey = "Software\\dalroRa\\" +
                                        Application.ProductName +
                                        "\\v" +
                                        Application.ProductVersion.Substring(0, 1) +
                                        ".00.00\\Mnt32";
        
        private static String REG_FLT_NOOFCONDITEMS = "NoofCondItems";
        private static String REG_FLT_PROMPTFORDATE = "Promt for date-time";
        private static String REG_FLT_PROTECT = "Protect";
        private static String REG_FLT_EXCLUSIVE = "Exclusive";
        private static String REG_FLT_ASPRINT = "AsPrint";
        private static String REG_FLT_PARENTIDX = "Parent Index";
        private static String REG_FLT_FILTERTEXT = "FilterText";
        private static String REG_FLT_GLOBALNOT = "Global Not Condition";
        /// <summary>
        /// Per-condition key names. {0} is the condition index, and {1} picks the first (0) or
        /// second (1) date or number.
        /// </summary>
        private static String REG_FLT_LISTVALUE = "List Value{0}";
        private static String REG_FLT_CHECKLIST = "Check List{0}";
        private static String REG_FLT_RELATION = "Relation{0}";
        private static String REG_FLT_LISTDATE = "List Date{0}{1}";
        private static String REG_FLT_LISTNUMBER = "List Number{0}{1}";
        private static String REG_FLT_LISTSTRING = "List String{0}";
        private static String REG_FLT_MAXFILTERS = "Maxfilters";
        private static String REG_FLT_FILTERPATH = "Mnt32\\Mnt Filters";
        private static String REG_FLT_DEFAULTFILTER_ITEM = "Default Filter";
        /// <summary>
        /// With the +2 offset applied by saveFilters and reversed by loadFilters, this default
        /// becomes -2 on load, so no filter is marked default when the key is missing.
        /// </summary>
        private static int REG_FLT_DEFAULTFILTER_DEFVAL = 0;

        public override String ToString()
        {
            return Name;
        }

        public Boolean Protect
        {
            get { return bProtect; }
            set { bProtect = value; }
        }

        public Boolean IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        public FilterTreeParent Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Public entry point. It returns true when the job passes this filter, with the inversion
        /// flag already applied.
        /// </summary>
        public Boolean isJobFiltered(Job rec)
        {
            bool ok = isTheJobFiltered(rec);  
            return ok ;
        }

        /// <summary>
        /// Evaluates the conditions in order as OR-separated groups of AND-joined conditions. A
        /// condition whose And flag is set joins the group of the one before it. Once a group is
        /// wholly true, the method returns !notFilter at once. If no group matches, it returns
        /// notFilter. For example, with flags [false, true, false] the groups are (0 AND 1) OR 2.
        /// </summary>
        Boolean isTheJobFiltered(Job job)
        {
            Boolean ret = false;
            Boolean tempRet = true;
            Boolean retNot = notFilter;

            int x = 0;
            int finnish = conditions.Count - 1;

            // An empty filter matches nothing, so the result is just the inversion flag.
            if (conditions.Count == 0)
            {
                if ((notFilter))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

            foreach (Condition cond in conditions)
            {
                ret = false;

                // Dispatches on the property to the matching comparison helper. Any property not
                // handled leaves ret false.
                switch (cond.Property)
                {
                    case Condition.Properties.Acknowledged:
                        ret = isDateConditionTrue(cond.Token, job.acknowledged, cond.Date1, cond.Date2, cond.Value1);
                        break;

                    case Condition.Properties.Activated:
                        ret = isDateConditionTrue(cond.Token, job.activated, cond.Date1, cond.Date2, cond.Value1);
                        break;

                    case Condition.Properties.Completed:
                        ret = isDateConditionTrue(cond.Token, job.completed, cond.Date1, cond.Date2, cond.Value1);
                        break;

                    case Condition.Properties.Started:
                        ret = isDateConditionTrue(cond.Token,job.compstart,cond.Date1,cond.Date2,cond.Value1);
                        break;

                    case Condition.Properties.AreaName:
                        ret = isStringConditionTrue(cond.Token,job.areaname,cond.ValueText);
                        break;

                    case Condition.Properties.ObjectName:
                        ret = isStringConditionTrue(cond.Token, job.elementname, cond.ValueText);
                        break;

                    case Condition.Properties.Title:
                        ret = isStringConditionTrue(cond.Token, job.jobTitle, cond.ValueText);
                        break;

                    case Condition.Properties.Percent:
                        ret = isConditionTrue(cond.Token, (Single)job.calculatePercent(), cond.Value1, cond.Value2);
                        break;

                    case Condition.Properties.Type:
                        ret = isTypeConditionTrue(cond.Token, job.mtype, cond.Value1);
                        break; ;
                        
                    case Condition.Properties.Value:
                        ret = isConditionTrue(cond.Token, (Single)job.calculateValue(), cond.Value1, cond.Value2);
                        break;

                    default:
                        break;
                }

                // x always lies within the list inside this loop, so this reads the current
                // condition's own And flag.
                bool cond_and_p = false;
                if (x <= finnish)
                    cond_and_p = conditions[x].And;

                // For the last condition there is no successor, so succ_cond_and_p stays false and
                // any open group is closed there.
                bool succ_cond_and_p = false;
                if (x + 1 <= finnish)
                    succ_cond_and_p = conditions[x + 1].And;
                // A standalone condition that is not linked on either side. A true result ends the
                // search at once.
                if (!(cond_and_p) && !(succ_cond_and_p))   // no previous or no succeeding condition
                {
                    if (ret)
                        return notFilter == true ? false : true;
                }
                else if (cond_and_p && (!succ_cond_and_p)) // terminated sequence 
                {
                    tempRet &= ret;
                    if (tempRet) return notFilter == true ? false : true;
                    tempRet = true;
                }
                else if (succ_cond_and_p)  // ongoing sequence	
                {
                    tempRet &= ret;
                }
                x++;
            }

            // Reached only when no group matched. notFilter flips that into a pass.
            if (!notFilter)    // no condition matched
                return false;            
            return true;
        }

        /// <summary>
        /// Numeric test against Value1. Between excludes both ends, so 5 between 0 and 5 is false.
        /// Tokens that do not belong to numbers return false.
        /// </summary>
        Boolean isConditionTrue(Condition.Tokens token, Single theValue, Single value1, Single value2)
        {
            switch (token)
            {
                case Condition.Tokens.Greater:
                    if (theValue > value1)
                        return true;
                    break;

                case Condition.Tokens.Equal:
                    if (theValue == value1)
                        return true;
                    break;

                case Condition.Tokens.Less:
                    if (theValue < value1)
                        return true;
                    break;

                case Condition.Tokens.Between:
                    if ((theValue > value1) && (theValue < value2))
                        return true;
                    break;

                case Condition.Tokens.Different:
                    if (theValue != value1)
                        return true;
                    break;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Ignores the token and compares the job's type number with Value1 truncated to an
        /// integer, so 2.7 matches type 2.
        /// </summary>
        Boolean isTypeConditionTrue(Condition.Tokens token, tagMNTTYPE type , Single typeValue)
        {
            if ((Int32)type == (Int32)typeValue)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Date tests. The IGSSTIME values are converted to DateTime where only the calendar day
        /// matters. BetweenTimes compares the full timestamps with both ends included.
        /// </summary>
        Boolean isDateConditionTrue(Condition.Tokens token, IGSS.IGSSTIME theDate, IGSS.IGSSTIME dateOne, IGSS.IGSSTIME dateTwo, Single value1Days)
        {
            DateTime dt;
            DateTime d;
            
            switch (token)
            {
                case Condition.Tokens.Today:
                    dt = (DateTime)theDate;
                    if (dt.Date == DateTime.Today.Date)
                        return true;
                    break;

                case Condition.Tokens.On:
                    dt = (DateTime)theDate;
                    if (dt.Date == ((DateTime)dateOne).Date)
                        return true;
                    break;

                // True when the date falls on the calendar day before today.
                case Condition.Tokens.Yesterday:
                    dt = (DateTime)theDate;
                    d = dt.Date;
                    if (d.AddDays(1) == DateTime.Today.Date)
                        return true;
                    break;

                case Condition.Tokens.BetweenTimes:
                    if ((theDate >= dateOne) && (theDate <= dateTwo))
                        return true;
                    break;

                // Keeps dates whose day plus N is after today, which covers today and the N-1 days
                // before it. With N=3 on day 10, day 8 matches (8+3 > 10) but day 7 does not (7+3
                // = 10).
                case Condition.Tokens.InTheLastDays:
                    dt = (DateTime)theDate;
                    d = dt.Date;
                    if (d.AddDays((Int32)value1Days) > DateTime.Today.Date)
                        return true;
                    break;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Begins is a case-insensitive prefix test; passing a null culture makes StartsWith use
        /// the current culture. Match is an exact, case-sensitive comparison. Other tokens return
        /// false.
        /// </summary>
        Boolean isStringConditionTrue(Condition.Tokens token, String theString, String value1)
        {
            switch (token)
            {
                case Condition.Tokens.Begins:
                    return theString.StartsWith(value1, true, null);

                case Condition.Tokens.Match:
                    return (theString == value1);
                                    
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// Writes this filter under the filterN subkey of the filter path. The prompt-for-date,
        /// exclusive and print flags are always written as 0, and loadFilter does not read them
        /// back.
        /// </summary>
        private void saveFilter(Int32 index)
        {
            String filterPath;
            IGSS.reg.REGDEST dest = IGSS.reg.REGDEST.REG_USER;
            String s;
            Condition.Tokens condToken;

            // index selects the subkey, so filter 0 is stored under "Mnt32\Mnt Filters\filter0".
            filterPath = String.Format(REG_FLT_FILTERPATH + "\\filter" + index);

            IGSS.reg.myWritePrivateProfileInt(filterPath, REG_FLT_NOOFCONDITEMS, conditions.Count, dest);
            IGSS.reg.myWritePrivateProfileInt(filterPath, REG_FLT_PROMPTFORDATE, 0, dest);
            IGSS.reg.myWritePrivateProfileInt(filterPath, REG_FLT_PROTECT, Convert.ToInt32(this.bProtect), dest);
            IGSS.reg.myWritePrivateProfileInt(filterPath, REG_FLT_EXCLUSIVE, 0, dest);
            IGSS.reg.myWritePrivateProfileInt(filterPath, REG_FLT_ASPRINT, 0, dest);
            IGSS.reg.myWritePrivateProfileInt(filterPath, REG_FLT_PARENTIDX, (int)this.parent, dest);

            IGSS.reg.myWritePrivateProfileString(filterPath, REG_FLT_FILTERTEXT, this.Name, dest);
            IGSS.reg.myWritePrivateProfileInt(filterPath, REG_FLT_GLOBALNOT, Convert.ToInt32(this.notFilter), dest);

            // Each condition stores its property, a token offset within its group, a relation
            // flag, and then only the operands its type needs.
            for (int i = 0; i < conditions.Count; i++)
            {
                Condition.CondType type = conditions[i].condType();
                Int32 condList = (int)conditions[i].Token;

                // Stores tokens relative to their group: Begins→0, Match→1; On→0 through
                // InTheLastDays→4. Type conditions always store 0, and numeric tokens are stored
                // unchanged. loadFilter adds the same offsets back.
                if (type == Condition.CondType.CE_String)
                {
                    condList = (int)condList - (int)Condition.Tokens.Begins; 
                }
                else if (type == Condition.CondType.CE_Date)
                {

                    condList = (int) condList - (int) Condition.Tokens.On;
                }
                else if (type == Condition.CondType.CE_Type)
                {
                    condList = 0;
                }

                s = String.Format(REG_FLT_LISTVALUE, i);
                IGSS.reg.myWritePrivateProfileInt(filterPath, s, (int)conditions[i].Property, dest);
                s = String.Format(REG_FLT_CHECKLIST, i);
                IGSS.reg.myWritePrivateProfileInt(filterPath, s, condList, dest);
                s = String.Format(REG_FLT_RELATION, i);

                // Relation is 1 for And and 2 otherwise. loadFilter treats only 1 as And.
                Int32 relVal = 2;
                if (conditions[i].And)
                    relVal = 1;

                IGSS.reg.myWritePrivateProfileInt(filterPath, s, relVal, dest);

                switch (type)
                {
                    case Condition.CondType.CE_Bool:
                        break;

                    case Condition.CondType.CE_String:
                        s = String.Format(REG_FLT_LISTSTRING, i);
                        IGSS.reg.myWritePrivateProfileString(filterPath, s, conditions[i].ValueText, dest); 
                        break;

                    case Condition.CondType.CE_Type:
                        // The type number is written as an integer under the same key name that
                        // string conditions use for their text.
                        s = String.Format(REG_FLT_LISTSTRING, i);
                        IGSS.reg.myWritePrivateProfileInt(filterPath, s, (int) conditions[i].Value1, dest);
                        break;

                    case Condition.CondType.CE_Date:
                        condToken = conditions[i].Token;

                        // Only tokens that carry operands write anything. Today and Yesterday
                        // store no extra value.
                        switch (condToken)
                        {
                            case Condition.Tokens.BetweenTimes:
                                s = String.Format(REG_FLT_LISTDATE, i, 1);
                                // Dates are stored in UTC as "Y//M//D h/:m/:s /0". For example,
                                // 14:05:09 on month 3, day 7 becomes "...//3//7 14/:5/:9 /0",
                                // which RegDateToDate reads back and converts to local time.
                                DateTime dt = conditions[i].Date2.ToUniversalTime();

                                String datS = String.Format("{0}//{1}//{2} {3}/:{4}/:{5} /{6}",
                                                                dt.Year, dt.Month, dt.Day,
                                                                dt.Hour, dt.Minute, dt.Second, 0);
                                IGSS.reg.myWritePrivateProfileString(filterPath, s, datS, dest);
                                s = String.Format(REG_FLT_LISTDATE, i, 0);
                                DateTime dt1 = conditions[i].Date1.ToUniversalTime() ;
                                
                                datS = String.Format("{0}//{1}//{2} {3}/:{4}/:{5} /{6}",
                                                               dt1.Year, dt1.Month, dt1.Day,
                                                               dt1.Hour, dt1.Minute, dt1.Second, 0);

                                IGSS.reg.myWritePrivateProfileString(filterPath, s, datS, dest);
                                break;

                            case Condition.Tokens.On:
                                s = String.Format(REG_FLT_LISTDATE, i, 0);
                                DateTime dt2 = conditions[i].Date1.ToUniversalTime();
                                datS = String.Format("{0}//{1}//{2} {3}/:{4}/:{5} /{6}",
                                                                dt2.Year, dt2.Month, dt2.Day,
                                                                dt2.Hour, dt2.Minute, dt2.Second, 0);
                                IGSS.reg.myWritePrivateProfileString(filterPath, s, datS, dest);
                                break;

                            case Condition.Tokens.InTheLastDays:
                                // The day count is written as an integer string, so a fractional
                                // Value1 loses its fraction.
                                s = String.Format(REG_FLT_LISTNUMBER,i,0);
                                IGSS.reg.myWritePrivateProfileString(filterPath, s, ((Int32)conditions[i].Value1).ToString(), dest);
                                break;

                            default:
                                break;

                        }
                        break;

                    case Condition.CondType.CE_Value:
                        s = String.Format(REG_FLT_LISTNUMBER,i,0);

                        // Numbers are written with the current culture's Single formatting.
                        // loadFilter parses them with Single.Parse, which also uses the current
                        // culture.
                        String sValue = (conditions[i].Value1).ToString();
                        IGSS.reg.myWritePrivateProfileString(filterPath, s, sValue, dest);

                        if (conditions[i].Token == Condition.Tokens.Between)
                        {
                            s = String.Format(REG_FLT_LISTNUMBER, i, 1);
                            sValue = (conditions[i].Value2).ToString();
                            IGSS.reg.myWritePrivateProfileString(filterPath, s, sValue, dest);
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Rewrites the whole filter set. It deletes the existing key tree first, saves each filter
        /// under its list position, then records the default filter's position and the count.
        /// </summary>
        public static void saveFilters(List<Filter> filters)
        {
            String keyPath = subKey + "\\Mnt Filters";
            Int32 defIndex = -1;

            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser;

            Microsoft.Win32.RegistryKey skey = key.OpenSubKey(keyPath);
            if (skey != null)
            {
                key.DeleteSubKeyTree(keyPath);
            }

            int i = 0;
            foreach (Filter f in filters)
            {
                f.saveFilter(i);
                // If several filters are flagged default, the last one wins.
                if (f.isDefault)
                    defIndex = i;
                i++;
            }

            if (filters.Count > 0)
            {
                // The default position is stored offset by 2, so index 0 is written as 2. With no
                // default, -1 becomes 1, which loadFilters turns back into -1 and matches no
                // filter. An empty list skips this write.
                defIndex += 2;
                IGSS.reg.myWritePrivateProfileInt(REG_FLT_FILTERPATH, REG_FLT_DEFAULTFILTER_ITEM, defIndex, IGSS.reg.REGDEST.REG_USER);
            }

            // The count tells loadFilters how many filterN keys to read.
            IGSS.reg.myWritePrivateProfileInt(REG_FLT_FILTERPATH, REG_FLT_MAXFILTERS, i, IGSS.reg.REGDEST.REG_USER);
        }


        /// <summary>
        /// Fills this filter from the filterN subkey. It appends to the existing conditions rather
        /// than replacing them, so it is meant for a new Filter, as loadFilters uses it.
        /// </summary>
        public void loadFilter(Int32 index)
        {
            String filterPath;
            IGSS.reg.REGDEST dest = IGSS.reg.REGDEST.REG_USER;
            String s;
            Int32 condIx;

            int condNumbers = 0;
            int parentIx = 0;

            filterPath = String.Format(REG_FLT_FILTERPATH + "\\filter" + index);

            condNumbers = IGSS.reg.myGetPrivateProfileInt(filterPath, REG_FLT_NOOFCONDITEMS, 0, dest);
            parentIx = IGSS.reg.myGetPrivateProfileInt(filterPath, REG_FLT_PARENTIDX, 0, dest);

            // Only a stored parent index of 1 sets Parent. Any other value leaves the field as it
            // was.
            if (parentIx == 1)
                parent = FilterTreeParent.Active;

            name = IGSS.reg.myGetPrivateProfileString(filterPath,REG_FLT_FILTERTEXT,"",dest);
            // The inversion and protect flags are read only when the filter has at least one
            // condition. Otherwise they keep their defaults.
            if (condNumbers > 0)
            {
                notFilter = (IGSS.reg.myGetPrivateProfileInt(filterPath,REG_FLT_GLOBALNOT,0,dest) == 1);
                bProtect = (IGSS.reg.myGetPrivateProfileInt(filterPath, REG_FLT_PROTECT, 0, dest) == 1);

                for (int i = 0; i < condNumbers; i++)
                {
                    conditions.Add(new Condition());

                    s = String.Format(REG_FLT_LISTVALUE,i);
                    // The property is read first because condType depends on it, and condType
                    // decides how to interpret the token offset that follows.
                    conditions[i].Property = (Condition.Properties)IGSS.reg.myGetPrivateProfileInt(filterPath,s,0,dest);

                    s = String.Format(REG_FLT_CHECKLIST,i);
                    condIx = IGSS.reg.myGetPrivateProfileInt(filterPath, s, 0, dest);

                    Condition.CondType type = conditions[i].condType();

                    if (type == Condition.CondType.CE_String)
                    {
                        condIx += (int)Condition.Tokens.Begins;
                    }
                    else if (type == Condition.CondType.CE_Date)
                    {
                        condIx = (int)condIx +(int)Condition.Tokens.On;
                    }
                    else if (type == Condition.CondType.CE_Type)
                    {
                        condIx = 0;
                    }

                    conditions[i].Token = (Condition.Tokens)condIx;

                    s = String.Format(REG_FLT_RELATION,i);
                    // A missing relation key defaults to 1, so such a condition loads as And.
                    conditions[i].And = (IGSS.reg.myGetPrivateProfileInt(filterPath, s, 1, dest) == 1);

                    switch (type)
                    {
                        case Condition.CondType.CE_Bool:

                            break;

                        case Condition.CondType.CE_String:
                            s = String.Format(REG_FLT_LISTSTRING,i);
                            conditions[i].ValueText = IGSS.reg.myGetPrivateProfileString(filterPath, s, "", dest);
                            break;

                        case Condition.CondType.CE_Type:
                            s = String.Format(REG_FLT_LISTSTRING, i);
                            conditions[i].Value1 = IGSS.reg.myGetPrivateProfileInt(filterPath, s, 0, dest);
                            break;

                        case Condition.CondType.CE_Date:
                            switch (conditions[i].Token)
                            {
                                case Condition.Tokens.BetweenTimes:
                                    s = String.Format(REG_FLT_LISTDATE, i, 1);
                                    string d = IGSS.reg.myGetPrivateProfileString(filterPath, s, "", dest);
                                    conditions[i].Date2 =  RegDateToDate(d);
                                    s = String.Format(REG_FLT_LISTDATE, i, 0);            
                                    string d1 = IGSS.reg.myGetPrivateProfileString(filterPath, s, "", dest);
                                    conditions[i].Date1 = RegDateToDate(d1);
                                    break;

                                case Condition.Tokens.On:
                                    s = String.Format(REG_FLT_LISTDATE, i, 0);
                                    string d2 = IGSS.reg.myGetPrivateProfileString(filterPath, s, "", dest);
                                    conditions[i].Date1 = RegDateToDate(d2);
                                    break;

                                case Condition.Tokens.InTheLastDays:
                                    s = String.Format(REG_FLT_LISTNUMBER, i, 0);
                                    string s2 = IGSS.reg.myGetPrivateProfileString(filterPath, s, "", dest);
                                    // A missing key yields empty text, which Single.Parse rejects
                                    // with a FormatException. Nothing in this method catches it,
                                    // so it reaches the caller.
                                    conditions[i].Value1 = Single.Parse(s2);
                                    break;

                                default:
                                    break;
                            }
                            break;

                        case Condition.CondType.CE_Value:
                            s = String.Format(REG_FLT_LISTNUMBER,i,0);
                            String s1 = IGSS.reg.myGetPrivateProfileString(filterPath, s, "", dest);
                            conditions[i].Value1 = Single.Parse(s1);
                            if (conditions[i].Token == Condition.Tokens.Between)
                            {
                                s = String.Format(REG_FLT_LISTNUMBER, i, 1);
                                String s2 = IGSS.reg.myGetPrivateProfileString(filterPath, s, "", dest);
                                conditions[i].Value2 = Single.Parse(s2);
                            }
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Parses the "%d//%d//%d %d/:%d/:%d /%d" text written by saveFilter. The result is
        /// converted back from UTC to local time.
        /// </summary>
        DateTime RegDateToDate(String regDate)
        {
            // "%d//%d//%d %d/:%d/:%d /%d"
            try
            {
                // Splits "Y//M//D h/:m/:s /0" on spaces into the date part, the time part and the
                // trailing "/0", which is not used.
                string[] split = regDate.Split(new string[] { " " }, StringSplitOptions.None);
                string[] year = split[0].Split(new string[] { "//" }, StringSplitOptions.None);
                string[] time = split[1].Split(new string[] { "/:" }, StringSplitOptions.None);

                int iYear = Int32.Parse(year[0]);
                int month = Int32.Parse(year[1]);
                int day = Int32.Parse(year[2]);

                int hour = Int32.Parse(time[0]);
                int min = Int32.Parse(time[1]);
                int sec = Int32.Parse(time[2]);

                // The parts are taken as UTC, reversing saveFilter's ToUniversalTime. Any parse or
                // range failure lands in the catch block.
                DateTime date = new DateTime(iYear, month, day, hour, min, sec, DateTimeKind.Utc).ToLocalTime();

                return date;
            }
            catch
            {
                // On failure the error is logged and the current local time is used instead.
                Program.log.logEvent(IGSS.SEVERITY.IGSS_SEVERITY_ERROR, IGSS.LOGLEVEL.IGSS_LL_0, "Not able to read registy filter date.");
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Reads the filter count and default position written by saveFilters and loads each
        /// filterN in order. The filter at the stored default position minus 2 is flagged as
        /// default.
        /// </summary>
        public static List<Filter> loadFilters()
        {
            List<Filter> filters = new List<Filter>();

            Int32 i,len,defIx;
            IGSS.reg.REGDEST dest = IGSS.reg.REGDEST.REG_USER;

            defIx = IGSS.reg.myGetPrivateProfileInt(REG_FLT_FILTERPATH, REG_FLT_DEFAULTFILTER_ITEM, REG_FLT_DEFAULTFILTER_DEFVAL, dest);
            // Removes the +2 offset added by saveFilters. A stored 2 marks filter 0, while a
            // stored 1 or a missing key (0) marks none.
            defIx -= 2;

            len = IGSS.reg.myGetPrivateProfileInt(REG_FLT_FILTERPATH, REG_FLT_MAXFILTERS, 0, dest);

            for (i = 0; i < len; i++)
            {
                // A new Filter is used for each index, because loadFilter appends conditions
                // instead of clearing them.
                Filter filBro = new Filter();
                filBro.loadFilter(i);

                if (i == defIx)
                {
                    filBro.IsDefault = true;
                }
                filters.Add(filBro);
            }

            return filters;
        }



        public String Name
        {
            set
            {
                name = value;
            }
            get
            {
                return name;
            }
        }

        public String FilterString
        {
            set
            {
                filterString = value;
            }
            get
            {
                return filterString;
            }
        }

        /// <summary>
        /// When true, the filter's result is inverted: jobs matching a condition group are
        /// rejected, and all other jobs pass.
        /// </summary>
        public Boolean NotFilter
        {
            set
            {
                notFilter = value;
            }
            get
            {
                return notFilter;
            }
        }

    }
}
