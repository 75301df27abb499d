using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;

namespace IGSS {
    /// <summary>
    /// Object describing a generic database element with no atom access. IGSSElement props can be used in expressions.
    /// </summary>
    public class Element {
        /// <summary>
        /// Element type.
        /// </summary>
        public ETYPE type;
        /// <summary>
        /// Object name atom.
        /// </summary>
        public IGSSOBJOAN oan;
        /// <summary>
        /// Index to other atoms of same element.
        /// </summary>
        public IGSSOBJOAN aix;
        /// <summary>
        /// Index to type atoms.
        /// </summary>
        public IGSSOBJOAN typix;
        /// <summary>
        /// Element name.
        /// </summary>
        public string name;
        /// <summary>
        /// Element state.
        /// </summary>
        public ELMSTATE elmstate;
        /// <summary>
        /// ELmDrmtr IDA (element update direction).
        /// </summary>
        public ElmDrmtr elmdrm;
        /// <summary>
        /// Description.
        /// </summary>
        public string description;
        /// <summary>
        /// Unit description for TAB.
        /// </summary>
        public string unit;
        /// <summary>
        /// Decimals for TAB.
        /// </summary>
        public Int32 decimals;
        /// <summary>
        /// Scan frequency.
        /// </summary>
        public Int32 scan_freq;
        /// <summary>
        /// Atoms
        /// </summary>
        public List<IgssAtom> Atoms;

        /// <summary>
        /// Create empty Element. Better to call IGSSapp.getExistingElement() or IGSSapp.createElement()...
        /// </summary>
        public Element() {
            // Always 10 atom slots, the most any element type uses (MANA or MTAB). maxAtoms tells
            // how many of them are meaningful for this type. Each slot starts undefined.
            Atoms = new List<IgssAtom>();
            for (int i = 0; i < 10; i++) {
                IgssAtom atom = new IgssAtom();
                atom.atix = (IGSS_ATOMIX)i;
                atom.atomaccess.defined = false;
                Atoms.Add(atom);
            }
        }
        /// <summary>
        /// Get the total number of possible atoms.
        /// </summary>
        public Int32 maxAtoms {
            get {
                // The TXTYPE bit is masked off, so a type element reports the same atom count as
                // its M-type instance.
                switch ((type & ~ETYPE.TXTYPE)) {
                    case ETYPE.MANA: return 10;
                    case ETYPE.MDIG: return 5;
                    case ETYPE.MCNT: return 4;
                    case ETYPE.MTAB: return 10;
                    case ETYPE.MSTR: return 1;
                    default:
                        return 0;
                }
            }
        }
    }

    /// <summary>
    /// Object describing a digital with access to atom values.
    /// </summary>
    public class Digital : Element {
        private string[] m_states;
        private string[] m_cmds;
        private CFelms m_felms;
        /// <summary>
        /// Create digital.
        /// </summary>
        /// <param name="cmdCount">Number of command text slots.</param>
        /// <param name="stateCount">Number of state text slots.</param>
        /// <param name="felms">File with CF elements.</param>
        public Digital(Int32 cmdCount, Int32 stateCount, CFelms felms) {
            type = ETYPE.MDIG;
            m_felms = felms;
            // A count of 0 or less leaves the array null rather than empty.
            if (stateCount > 0) {
                m_states = new string[stateCount];
            }
            if (cmdCount > 0) {
                m_cmds = new string[cmdCount];
            }
        }
        internal void setFelms(CFelms felms) { m_felms = felms; }
        /// <summary>
        /// Get states text.
        /// </summary>
        public string[] states {
            get {
                // Only the type element (TDIG) holds the texts. An instance fetches them from the
                // element at typix in m_felms, which must be a Digital.
                if (type == ETYPE.TDIG) {
                    return m_states;
                }
                return ((Digital)m_felms[typix]).states;
            }
        }
        /// <summary>
        /// Get commands text.
        /// </summary>
        public string[] cmds {
            get {
                if (type == ETYPE.TDIG) {
                    return m_cmds;
                }
                return ((Digital)m_felms[typix]).cmds;
            }
        }
    }

    /// <summary>
    /// A table element: len values under one name.
    /// </summary>
    public class Table : Element {
        /// <summary>
        /// Number of values (table atoms).
        /// </summary>
        public Int32 len;
    }

    /// <summary>
    /// Static class with functions dealing with IGSS station tyupes.
    /// </summary>
    public static class StationInfo {
        /// <summary>
        /// Get text name of station type.
        /// </summary>
        /// <param name="type">Station type.</param>
        /// <returns>Type name.</returns>
        public static string getStationTypeName(STATION_TYPES type) {
            string result;
            switch (type) {
            // Unlisted station types show as "?".
            case STATION_TYPES.SERVER: result = IGSS.Properties.Resources.IDS_STATION_SERVER; break;
            case STATION_TYPES.OPERATOR: result = IGSS.Properties.Resources.IDS_STATION_OP; break;
            case STATION_TYPES.OPERATOR_DISP_DRV: result = IGSS.Properties.Resources.IDS_STATION_OP_DD_SUB; break;
            case STATION_TYPES.OPERATOR_SUB: result = IGSS.Properties.Resources.IDS_STATION_OP_SUB; break;
            case STATION_TYPES.DUAL_SERVER1: result = IGSS.Properties.Resources.IDS_STATION_DUAL_SERVER1; break;
            case STATION_TYPES.DUAL_SERVER2: result = IGSS.Properties.Resources.IDS_STATION_DUAL_SERVER2; break;
            case STATION_TYPES.AB_PRI_SERVER: result = IGSS.Properties.Resources.IDS_STATION_AB_PRIMARY_SERVER; break;
            case STATION_TYPES.AB_SEC_SERVER: result = IGSS.Properties.Resources.IDS_STATION_AB_SECONDARY_SERVER; break;
            case STATION_TYPES.SINGLE_USER: result = IGSS.Properties.Resources.IDS_STATION_SINGLE_USER; break;
            default: result = "?"; break;
            }
            return result;
        }
    }

    /// <summary>
    /// Head with icon params.
    /// </summary>
    public class elmHead : Element {
        /// <summary>
        /// Passive color.
        /// </summary>
        public Color icPasive;
        /// <summary>
        /// Passive blink color.
        /// </summary>
        public Color icBlinkPasive;
        /// <summary>
        /// True if fast passive blink.
        /// </summary>
        public Boolean bFastBlinkPasive;
    }

    /// <summary>
    /// Descriptor describing an atom.
    /// </summary>
    public class IgssAtom {
        /// <summary>
        /// AtomAccess describing access properties for an atom in a database.
        /// </summary>
        public AtomAccess atomaccess;
        /// <summary>
        /// Atom atix.
        /// </summary>
        public IGSS_ATOMIX atix;
        /// <summary>
        /// Timestamp.
        /// </summary>
        public IGSSTIME itTime;
        /// <summary>
        /// String value.
        /// </summary>
        public String strValue;
        /// <summary>
        /// Quality.
        /// </summary>
        public IGSSQUALITY iqQuality;
        /// <summary>
        /// AnaVal value.
        /// </summary>
        public IGSSANAVAL avValue;
    }

    public static class EnumTexts {
        /// <summary>
        /// Get text matching the element type.
        /// </summary>
        /// <param name="etype">Element type.</param>
        /// <returns>Text for element type.</returns>
        public static string etypeText(ETYPE etype) {
            // Only the M-types have texts. Any other value, including one with the TXTYPE bit set,
            // gives "???".
            switch (etype) {
                case ETYPE.MANA: return IGSS.Properties.Resources.IDS_ETYPE_ANA;
                case ETYPE.MCNT: return IGSS.Properties.Resources.IDS_ETYPE_CNT;
                case ETYPE.MDIG: return IGSS.Properties.Resources.IDS_ETYPE_DIG;
                case ETYPE.MSTR: return IGSS.Properties.Resources.IDS_ETYPE_STR;
                case ETYPE.MTAB: return IGSS.Properties.Resources.IDS_ETYPE_TAB;
                default: return "???";
            }
        }
        /// <summary>
        /// Get text matching the DR (reduction).
        /// </summary>
        /// <param name="dr">DR value.</param>
        /// <returns>Text describing DR value.</returns>
        public static string reductionText(DR dr) {
            switch (dr) {
                case DR.AVG: return IGSS.Properties.Resources.IDS_DR_AVG;
                case DR.MIN: return IGSS.Properties.Resources.IDS_DR_MIN;
                case DR.MAX: return IGSS.Properties.Resources.IDS_DR_MAX;
                case DR.SUM: return IGSS.Properties.Resources.IDS_DR_SUM;
                case DR.ACT: return IGSS.Properties.Resources.IDS_DR_ACT;
                case DR.CHG: return IGSS.Properties.Resources.IDS_DR_CHG;
                case DR.DIF: return IGSS.Properties.Resources.IDS_DR_DIF;
                default: return "???";
            }
        }
        /// <summary>
        /// Get text matching the element and atom index.
        /// </summary>
        /// <param name="etype">Element type.</param>
        /// <param name="at">Atom atix.</param>
        /// <returns>Text describing atix.</returns>
        public static string atomText(ETYPE etype, IGSS_ATOMIX at) {
            switch (etype) {
            case ETYPE.MDIG:
                // Atom numbering is per element type. The same atix means a different atom for a
                // digital, an analog or a counter.
                switch ((int)at) {
                case 0: return IGSS.Properties.Resources.ATIX_DIG_CMD;
                case 1: return IGSS.Properties.Resources.ATIX_DIG_ST;
                case 2: return IGSS.Properties.Resources.ATIX_DIG_ANAVAL;
                case 3: return IGSS.Properties.Resources.ATIX_DIG_ALMIN;
                case 4: return IGSS.Properties.Resources.ATIX_DIG_ALMOUT;
                }
                break;
            case ETYPE.MANA:
                switch ((int)at) {
                case 0: return IGSS.Properties.Resources.ATIX_ANA_HAL;
                case 1: return IGSS.Properties.Resources.ATIX_ANA_HLM;
                case 2: return IGSS.Properties.Resources.ATIX_ANA_ACT;
                case 3: return IGSS.Properties.Resources.ATIX_ANA_SETP;
                case 4: return IGSS.Properties.Resources.ATIX_ANA_LLM;
                case 5: return IGSS.Properties.Resources.ATIX_ANA_LAL;
                case 6: return IGSS.Properties.Resources.ATIX_ANA_ALMIN;
                case 7: return IGSS.Properties.Resources.ATIX_ANA_ALMOUT;
                case 8: return IGSS.Properties.Resources.ATIX_ANA_HSCAL;
                case 9: return IGSS.Properties.Resources.ATIX_ANA_LSCAL;
                }
                break;
            case ETYPE.MCNT:
                switch ((int)at) {
                case 0: return IGSS.Properties.Resources.ATIX_CNT_DIGCMD;
                case 1: return IGSS.Properties.Resources.ATIX_CNT_CNT;
                case 2: return IGSS.Properties.Resources.ATIX_CNT_LIMIT;
                case 3: return IGSS.Properties.Resources.ATIX_CNT_PRESET;
                }
                break;
            case ETYPE.MTAB:
                // Table atoms have no fixed meaning, so the atom index is formatted into the
                // resource text.
                return String.Format(IGSS.Properties.Resources.ATIX_TAB_TABLE, at);
            case ETYPE.MSTR:
                return IGSS.Properties.Resources.ATIX_STR_STRING;
            }
            // An atix outside the range listed for its type, or an unknown element type, gives
            // "???".
            return "???";
        }
    }
}
