namespace RMS.Properties {
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("RMS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ATIX_ANA_ACT {
            get {
                return ResourceManager.GetString("ATIX_ANA_ACT", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_ALMIN {
            get {
                return ResourceManager.GetString("ATIX_ANA_ALMIN", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_ALMOUT {
            get {
                return ResourceManager.GetString("ATIX_ANA_ALMOUT", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_HAL {
            get {
                return ResourceManager.GetString("ATIX_ANA_HAL", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_HLM {
            get {
                return ResourceManager.GetString("ATIX_ANA_HLM", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_HSCAL {
            get {
                return ResourceManager.GetString("ATIX_ANA_HSCAL", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_LAL {
            get {
                return ResourceManager.GetString("ATIX_ANA_LAL", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_LLM {
            get {
                return ResourceManager.GetString("ATIX_ANA_LLM", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_LSCAL {
            get {
                return ResourceManager.GetString("ATIX_ANA_LSCAL", resourceCulture);
            }
        }
        
        internal static string ATIX_ANA_SETP {
            get {
                return ResourceManager.GetString("ATIX_ANA_SETP", resourceCulture);
            }
        }
        
        internal static string ATIX_CNT_CNT {
            get {
                return ResourceManager.GetString("ATIX_CNT_CNT", resourceCulture);
            }
        }
        
        internal static string ATIX_CNT_DIGCMD {
            get {
                return ResourceManager.GetString("ATIX_CNT_DIGCMD", resourceCulture);
            }
        }
        
        internal static string ATIX_CNT_LIMIT {
            get {
                return ResourceManager.GetString("ATIX_CNT_LIMIT", resourceCulture);
            }
        }
        
        internal static string ATIX_CNT_PRESET {
            get {
                return ResourceManager.GetString("ATIX_CNT_PRESET", resourceCulture);
            }
        }
        
        internal static string ATIX_DIG_ALMIN {
            get {
                return ResourceManager.GetString("ATIX_DIG_ALMIN", resourceCulture);
            }
        }
        
        internal static string ATIX_DIG_ALMOUT {
            get {
                return ResourceManager.GetString("ATIX_DIG_ALMOUT", resourceCulture);
            }
        }
        
        internal static string ATIX_DIG_ANAVAL {
            get {
                return ResourceManager.GetString("ATIX_DIG_ANAVAL", resourceCulture);
            }
        }
        
        internal static string ATIX_DIG_CMD {
            get {
                return ResourceManager.GetString("ATIX_DIG_CMD", resourceCulture);
            }
        }
        
        internal static string ATIX_DIG_ST {
            get {
                return ResourceManager.GetString("ATIX_DIG_ST", resourceCulture);
            }
        }
        
        internal static string ATIX_STR_STRING {
            get {
                return ResourceManager.GetString("ATIX_STR_STRING", resourceCulture);
            }
        }
        
        internal static string ATIX_TAB_TABLE {
            get {
                return ResourceManager.GetString("ATIX_TAB_TABLE", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap help_icon {
            get {
                object obj = ResourceManager.GetObject("help_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon IDI_RMSREP {
            get {
                object obj = ResourceManager.GetObject("IDI_RMSREP", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon IDI_RMSREPNOEXCEL {
            get {
                object obj = ResourceManager.GetObject("IDI_RMSREPNOEXCEL", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon IDI_STDREP_ACT {
            get {
                object obj = ResourceManager.GetObject("IDI_STDREP_ACT", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon IDI_STDREP_ALM {
            get {
                object obj = ResourceManager.GetObject("IDI_STDREP_ALM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon IDI_STDREP_PER {
            get {
                object obj = ResourceManager.GetObject("IDI_STDREP_PER", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string IDS_ALMGRP_ALNO {
            get {
                return ResourceManager.GetString("IDS_ALMGRP_ALNO", resourceCulture);
            }
        }
        
        internal static string IDS_ALMGRP_ELEM {
            get {
                return ResourceManager.GetString("IDS_ALMGRP_ELEM", resourceCulture);
            }
        }
        
        internal static string IDS_ALMGRP_NONE {
            get {
                return ResourceManager.GetString("IDS_ALMGRP_NONE", resourceCulture);
            }
        }
        
        internal static string IDS_ALMGRP_PRIO {
            get {
                return ResourceManager.GetString("IDS_ALMGRP_PRIO", resourceCulture);
            }
        }
        
        internal static string IDS_ALMGRP_USER {
            get {
                return ResourceManager.GetString("IDS_ALMGRP_USER", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_ACK {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_ACK", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_ALMNO {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_ALMNO", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_END {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_END", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_GRP {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_GRP", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_PRIO {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_PRIO", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_RED {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_RED", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_START {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_START", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_TEXT {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_TEXT", resourceCulture);
            }
        }
        
        internal static string IDS_ALMPREVHEAD_TIME {
            get {
                return ResourceManager.GetString("IDS_ALMPREVHEAD_TIME", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_ACKTIME {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_ACKTIME", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_ACKUSER {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_ACKUSER", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_ALNO {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_ALNO", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_BEGTIME {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_BEGTIME", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_DURATION {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_DURATION", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_ENDTIME {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_ENDTIME", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_OBJECT {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_OBJECT", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_PRIO {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_PRIO", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_TITLE {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_TITLE", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_UNACKDURATION {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_UNACKDURATION", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED1_WORST {
            get {
                return ResourceManager.GetString("IDS_ALMRED1_WORST", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_AVG {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_AVG", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_COUNT {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_COUNT", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_MAX {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_MAX", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_MIN {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_MIN", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_MINMAXDEV {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_MINMAXDEV", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_NONE {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_NONE", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_RAW {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_RAW", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_STDDEV {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_STDDEV", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_SUM {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_SUM", resourceCulture);
            }
        }
        
        internal static string IDS_ALMRED2_VAR {
            get {
                return ResourceManager.GetString("IDS_ALMRED2_VAR", resourceCulture);
            }
        }
        
        internal static string IDS_ALMREDFILTER_ALNO {
            get {
                return ResourceManager.GetString("IDS_ALMREDFILTER_ALNO", resourceCulture);
            }
        }
        
        internal static string IDS_ALMREDFILTER_DURATION {
            get {
                return ResourceManager.GetString("IDS_ALMREDFILTER_DURATION", resourceCulture);
            }
        }
        
        internal static string IDS_ALMREDFILTER_NONE {
            get {
                return ResourceManager.GetString("IDS_ALMREDFILTER_NONE", resourceCulture);
            }
        }
        
        internal static string IDS_ALMREDFILTER_PRIO {
            get {
                return ResourceManager.GetString("IDS_ALMREDFILTER_PRIO", resourceCulture);
            }
        }
        
        internal static string IDS_ALMREDFILTER_UNACKDURATION {
            get {
                return ResourceManager.GetString("IDS_ALMREDFILTER_UNACKDURATION", resourceCulture);
            }
        }
        
        internal static string IDS_ALMREDFILTER_WORST {
            get {
                return ResourceManager.GetString("IDS_ALMREDFILTER_WORST", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_ARG {
            get {
                return ResourceManager.GetString("IDS_ARG_ARG", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_CLEARSTD {
            get {
                return ResourceManager.GetString("IDS_ARG_CLEARSTD", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_DBFMT {
            get {
                return ResourceManager.GetString("IDS_ARG_DBFMT", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_DEST {
            get {
                return ResourceManager.GetString("IDS_ARG_DEST", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_DETAIL {
            get {
                return ResourceManager.GetString("IDS_ARG_DETAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_E {
            get {
                return ResourceManager.GetString("IDS_ARG_E", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_ED {
            get {
                return ResourceManager.GetString("IDS_ARG_ED", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_ET {
            get {
                return ResourceManager.GetString("IDS_ARG_ET", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_EVT {
            get {
                return ResourceManager.GetString("IDS_ARG_EVT", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_EXCEL {
            get {
                return ResourceManager.GetString("IDS_ARG_EXCEL", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_FILE {
            get {
                return ResourceManager.GetString("IDS_ARG_FILE", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_FMT {
            get {
                return ResourceManager.GetString("IDS_ARG_FMT", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_HTML {
            get {
                return ResourceManager.GetString("IDS_ARG_HTML", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_LANDSCAPE {
            get {
                return ResourceManager.GetString("IDS_ARG_LANDSCAPE", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_LOCAL {
            get {
                return ResourceManager.GetString("IDS_ARG_LOCAL", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_MAIL {
            get {
                return ResourceManager.GetString("IDS_ARG_MAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_OVERVIEW {
            get {
                return ResourceManager.GetString("IDS_ARG_OVERVIEW", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_PERTYPE {
            get {
                return ResourceManager.GetString("IDS_ARG_PERTYPE", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_PREVIEW {
            get {
                return ResourceManager.GetString("IDS_ARG_PREVIEW", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_PRFROM {
            get {
                return ResourceManager.GetString("IDS_ARG_PRFROM", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_PRINT {
            get {
                return ResourceManager.GetString("IDS_ARG_PRINT", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_PRINTER {
            get {
                return ResourceManager.GetString("IDS_ARG_PRINTER", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_PRTO {
            get {
                return ResourceManager.GetString("IDS_ARG_PRTO", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_READONLY {
            get {
                return ResourceManager.GetString("IDS_ARG_READONLY", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_REGISTER {
            get {
                return ResourceManager.GetString("IDS_ARG_REGISTER", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_RMSEXPORT {
            get {
                return ResourceManager.GetString("IDS_ARG_RMSEXPORT", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_RMSIMPORT {
            get {
                return ResourceManager.GetString("IDS_ARG_RMSIMPORT", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_RMSUPDATE {
            get {
                return ResourceManager.GetString("IDS_ARG_RMSUPDATE", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_SD {
            get {
                return ResourceManager.GetString("IDS_ARG_SD", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_ST {
            get {
                return ResourceManager.GetString("IDS_ARG_ST", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_SUPRHEAD {
            get {
                return ResourceManager.GetString("IDS_ARG_SUPRHEAD", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_TITLE {
            get {
                return ResourceManager.GetString("IDS_ARG_TITLE", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_UTC {
            get {
                return ResourceManager.GetString("IDS_ARG_UTC", resourceCulture);
            }
        }
        
        internal static string IDS_ARG_WEEKST {
            get {
                return ResourceManager.GetString("IDS_ARG_WEEKST", resourceCulture);
            }
        }
        
        internal static string IDS_ARGUMENTS {
            get {
                return ResourceManager.GetString("IDS_ARGUMENTS", resourceCulture);
            }
        }
        
        internal static string IDS_AST_HEADDAILY {
            get {
                return ResourceManager.GetString("IDS_AST_HEADDAILY", resourceCulture);
            }
        }
        
        internal static string IDS_AST_HEADMONTH {
            get {
                return ResourceManager.GetString("IDS_AST_HEADMONTH", resourceCulture);
            }
        }
        
        internal static string IDS_AST_HEADQUARTER {
            get {
                return ResourceManager.GetString("IDS_AST_HEADQUARTER", resourceCulture);
            }
        }
        
        internal static string IDS_AST_HEADWEEK {
            get {
                return ResourceManager.GetString("IDS_AST_HEADWEEK", resourceCulture);
            }
        }
        
        internal static string IDS_AST_HEADYEAR {
            get {
                return ResourceManager.GetString("IDS_AST_HEADYEAR", resourceCulture);
            }
        }
        
        internal static string IDS_BRFILT_IS {
            get {
                return ResourceManager.GetString("IDS_BRFILT_IS", resourceCulture);
            }
        }
        
        internal static string IDS_BRFILT_UNLIM {
            get {
                return ResourceManager.GetString("IDS_BRFILT_UNLIM", resourceCulture);
            }
        }
        
        internal static string IDS_BRHEAD_ALNO {
            get {
                return ResourceManager.GetString("IDS_BRHEAD_ALNO", resourceCulture);
            }
        }
        
        internal static string IDS_BRHEAD_ALTEXT {
            get {
                return ResourceManager.GetString("IDS_BRHEAD_ALTEXT", resourceCulture);
            }
        }
        
        internal static string IDS_BRHEAD_AREA {
            get {
                return ResourceManager.GetString("IDS_BRHEAD_AREA", resourceCulture);
            }
        }
        
        internal static string IDS_BRHEAD_ATOM {
            get {
                return ResourceManager.GetString("IDS_BRHEAD_ATOM", resourceCulture);
            }
        }
        
        internal static string IDS_BRHEAD_DESCR {
            get {
                return ResourceManager.GetString("IDS_BRHEAD_DESCR", resourceCulture);
            }
        }
        
        internal static string IDS_BRHEAD_OBJECT {
            get {
                return ResourceManager.GetString("IDS_BRHEAD_OBJECT", resourceCulture);
            }
        }
        
        internal static string IDS_BRHEAD_RED {
            get {
                return ResourceManager.GetString("IDS_BRHEAD_RED", resourceCulture);
            }
        }
        
        internal static string IDS_BRHEAD_TYPE {
            get {
                return ResourceManager.GetString("IDS_BRHEAD_TYPE", resourceCulture);
            }
        }
        
        internal static string IDS_CAPTION_RMS {
            get {
                return ResourceManager.GetString("IDS_CAPTION_RMS", resourceCulture);
            }
        }
        
        internal static string IDS_COMBO_ALLEVENTS {
            get {
                return ResourceManager.GetString("IDS_COMBO_ALLEVENTS", resourceCulture);
            }
        }
        
        internal static string IDS_COMBO_LASTEVENT {
            get {
                return ResourceManager.GetString("IDS_COMBO_LASTEVENT", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_ALNOALARM {
            get {
                return ResourceManager.GetString("IDS_DATASRC_ALNOALARM", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_BCL {
            get {
                return ResourceManager.GetString("IDS_DATASRC_BCL", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_DAY {
            get {
                return ResourceManager.GetString("IDS_DATASRC_DAY", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_ELMALARM {
            get {
                return ResourceManager.GetString("IDS_DATASRC_ELMALARM", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_FOREIGN {
            get {
                return ResourceManager.GetString("IDS_DATASRC_FOREIGN", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_HOUR {
            get {
                return ResourceManager.GetString("IDS_DATASRC_HOUR", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_LOG {
            get {
                return ResourceManager.GetString("IDS_DATASRC_LOG", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_MONTH {
            get {
                return ResourceManager.GetString("IDS_DATASRC_MONTH", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRC_ONLINE {
            get {
                return ResourceManager.GetString("IDS_DATASRC_ONLINE", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRV_LOCAL {
            get {
                return ResourceManager.GetString("IDS_DATASRV_LOCAL", resourceCulture);
            }
        }
        
        internal static string IDS_DATASRV_SQL {
            get {
                return ResourceManager.GetString("IDS_DATASRV_SQL", resourceCulture);
            }
        }
        
        internal static string IDS_DAY {
            get {
                return ResourceManager.GetString("IDS_DAY", resourceCulture);
            }
        }
        
        internal static string IDS_DELRMS {
            get {
                return ResourceManager.GetString("IDS_DELRMS", resourceCulture);
            }
        }
        
        internal static string IDS_DR_ACT {
            get {
                return ResourceManager.GetString("IDS_DR_ACT", resourceCulture);
            }
        }
        
        internal static string IDS_DR_AVG {
            get {
                return ResourceManager.GetString("IDS_DR_AVG", resourceCulture);
            }
        }
        
        internal static string IDS_DR_CHG {
            get {
                return ResourceManager.GetString("IDS_DR_CHG", resourceCulture);
            }
        }
        
        internal static string IDS_DR_DIF {
            get {
                return ResourceManager.GetString("IDS_DR_DIF", resourceCulture);
            }
        }
        
        internal static string IDS_DR_MAX {
            get {
                return ResourceManager.GetString("IDS_DR_MAX", resourceCulture);
            }
        }
        
        internal static string IDS_DR_MIN {
            get {
                return ResourceManager.GetString("IDS_DR_MIN", resourceCulture);
            }
        }
        
        internal static string IDS_DR_SUM {
            get {
                return ResourceManager.GetString("IDS_DR_SUM", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_ARGERR {
            get {
                return ResourceManager.GetString("IDS_ERR_ARGERR", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_CONDATASERVER {
            get {
                return ResourceManager.GetString("IDS_ERR_CONDATASERVER", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_CREATEFOLDER {
            get {
                return ResourceManager.GetString("IDS_ERR_CREATEFOLDER", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_DELETERMSREPORT {
            get {
                return ResourceManager.GetString("IDS_ERR_DELETERMSREPORT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_DESTNAMEMISS {
            get {
                return ResourceManager.GetString("IDS_ERR_DESTNAMEMISS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_EVENT_COND_NULL {
            get {
                return ResourceManager.GetString("IDS_ERR_EVENT_COND_NULL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_EVENT_OBJ_NULL {
            get {
                return ResourceManager.GetString("IDS_ERR_EVENT_OBJ_NULL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_EVENTNAME_CANNOT_BLANK {
            get {
                return ResourceManager.GetString("IDS_ERR_EVENTNAME_CANNOT_BLANK", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_EVTTAGINFOMISS {
            get {
                return ResourceManager.GetString("IDS_ERR_EVTTAGINFOMISS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_EXCELSTARTFAIL {
            get {
                return ResourceManager.GetString("IDS_ERR_EXCELSTARTFAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FAILEDMAIL {
            get {
                return ResourceManager.GetString("IDS_ERR_FAILEDMAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FAILEDMAIL_DESTADDR {
            get {
                return ResourceManager.GetString("IDS_ERR_FAILEDMAIL_DESTADDR", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FAILEDMAIL_DETAILS {
            get {
                return ResourceManager.GetString("IDS_ERR_FAILEDMAIL_DETAILS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FAILEDMAIL_SENDER {
            get {
                return ResourceManager.GetString("IDS_ERR_FAILEDMAIL_SENDER", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FAILEDMAIL_SMTP {
            get {
                return ResourceManager.GetString("IDS_ERR_FAILEDMAIL_SMTP", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FETCHALARM {
            get {
                return ResourceManager.GetString("IDS_ERR_FETCHALARM", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FETCHDATA {
            get {
                return ResourceManager.GetString("IDS_ERR_FETCHDATA", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FETCHLOG {
            get {
                return ResourceManager.GetString("IDS_ERR_FETCHLOG", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FILEFMTMISS {
            get {
                return ResourceManager.GetString("IDS_ERR_FILEFMTMISS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FILEMISS {
            get {
                return ResourceManager.GetString("IDS_ERR_FILEMISS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FINALISEFAIL1 {
            get {
                return ResourceManager.GetString("IDS_ERR_FINALISEFAIL1", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FINALISEFAIL2 {
            get {
                return ResourceManager.GetString("IDS_ERR_FINALISEFAIL2", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FMTMISS {
            get {
                return ResourceManager.GetString("IDS_ERR_FMTMISS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FOREIGNDATA {
            get {
                return ResourceManager.GetString("IDS_ERR_FOREIGNDATA", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FOREIGNNAME {
            get {
                return ResourceManager.GetString("IDS_ERR_FOREIGNNAME", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FRG_DATETYPE {
            get {
                return ResourceManager.GetString("IDS_ERR_FRG_DATETYPE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FRG_FIELDCOUNT {
            get {
                return ResourceManager.GetString("IDS_ERR_FRG_FIELDCOUNT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FRG_NOSELECT {
            get {
                return ResourceManager.GetString("IDS_ERR_FRG_NOSELECT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FRG_NUMVALTYPE {
            get {
                return ResourceManager.GetString("IDS_ERR_FRG_NUMVALTYPE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FRG_QUALTYPE {
            get {
                return ResourceManager.GetString("IDS_ERR_FRG_QUALTYPE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_FRG_STRVALTYPE {
            get {
                return ResourceManager.GetString("IDS_ERR_FRG_STRVALTYPE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_GENFAIL {
            get {
                return ResourceManager.GetString("IDS_ERR_GENFAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_GENRMS_EXISTS {
            get {
                return ResourceManager.GetString("IDS_ERR_GENRMS_EXISTS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_GENRMS_FAIL {
            get {
                return ResourceManager.GetString("IDS_ERR_GENRMS_FAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_HIDEFAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_HIDEFAILED", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_IMPFILEEXT {
            get {
                return ResourceManager.GetString("IDS_ERR_IMPFILEEXT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_IMPFILEFAIL {
            get {
                return ResourceManager.GetString("IDS_ERR_IMPFILEFAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_IMPFILEMISS {
            get {
                return ResourceManager.GetString("IDS_ERR_IMPFILEMISS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_IMPFILETYPE {
            get {
                return ResourceManager.GetString("IDS_ERR_IMPFILETYPE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_INSRMS_FAIL1 {
            get {
                return ResourceManager.GetString("IDS_ERR_INSRMS_FAIL1", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_INSRMS_FAIL2 {
            get {
                return ResourceManager.GetString("IDS_ERR_INSRMS_FAIL2", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_INVALID_CHAR {
            get {
                return ResourceManager.GetString("IDS_ERR_INVALID_CHAR", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_INVALID_FILENAME {
            get {
                return ResourceManager.GetString("IDS_ERR_INVALID_FILENAME", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_INVALID_FMTNAME {
            get {
                return ResourceManager.GetString("IDS_ERR_INVALID_FMTNAME", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_LOADCON {
            get {
                return ResourceManager.GetString("IDS_ERR_LOADCON", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_LOADLOCALCONF {
            get {
                return ResourceManager.GetString("IDS_ERR_LOADLOCALCONF", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOOUTPUT {
            get {
                return ResourceManager.GetString("IDS_ERR_NOOUTPUT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOPRINTSHEETS {
            get {
                return ResourceManager.GetString("IDS_ERR_NOPRINTSHEETS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOREPTYPE_DB {
            get {
                return ResourceManager.GetString("IDS_ERR_NOREPTYPE_DB", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOREPTYPE_RMS {
            get {
                return ResourceManager.GetString("IDS_ERR_NOREPTYPE_RMS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOREPTYPE_STD {
            get {
                return ResourceManager.GetString("IDS_ERR_NOREPTYPE_STD", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOREPTYPE_UI {
            get {
                return ResourceManager.GetString("IDS_ERR_NOREPTYPE_UI", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOREPTYPE1 {
            get {
                return ResourceManager.GetString("IDS_ERR_NOREPTYPE1", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOREPTYPE2 {
            get {
                return ResourceManager.GetString("IDS_ERR_NOREPTYPE2", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_NOSTARTDATE {
            get {
                return ResourceManager.GetString("IDS_ERR_NOSTARTDATE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_PERTYPE {
            get {
                return ResourceManager.GetString("IDS_ERR_PERTYPE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_POLISH_BINARYOP {
            get {
                return ResourceManager.GetString("IDS_ERR_POLISH_BINARYOP", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_POLISH_OPERAND {
            get {
                return ResourceManager.GetString("IDS_ERR_POLISH_OPERAND", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_POLISH_TOKEN {
            get {
                return ResourceManager.GetString("IDS_ERR_POLISH_TOKEN", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_POLISH_UNARYOP {
            get {
                return ResourceManager.GetString("IDS_ERR_POLISH_UNARYOP", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_POLISH_VAR {
            get {
                return ResourceManager.GetString("IDS_ERR_POLISH_VAR", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_PRINTPAGES {
            get {
                return ResourceManager.GetString("IDS_ERR_PRINTPAGES", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_RANGENAMEUNIQUE {
            get {
                return ResourceManager.GetString("IDS_ERR_RANGENAMEUNIQUE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_READCELL {
            get {
                return ResourceManager.GetString("IDS_ERR_READCELL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_RMSCREATEFAIL {
            get {
                return ResourceManager.GetString("IDS_ERR_RMSCREATEFAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_RMSEXPORTFAIL {
            get {
                return ResourceManager.GetString("IDS_ERR_RMSEXPORTFAIL", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_RMSMISSTEMPLATE {
            get {
                return ResourceManager.GetString("IDS_ERR_RMSMISSTEMPLATE", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_RMSRENAMEFAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_RMSRENAMEFAILED", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_RWDATASERVER {
            get {
                return ResourceManager.GetString("IDS_ERR_RWDATASERVER", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_SAVEFAILED {
            get {
                return ResourceManager.GetString("IDS_ERR_SAVEFAILED", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_SERVERNAME_CANNOT_BLANK {
            get {
                return ResourceManager.GetString("IDS_ERR_SERVERNAME_CANNOT_BLANK", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_SETRANGENAME {
            get {
                return ResourceManager.GetString("IDS_ERR_SETRANGENAME", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_STDFMTMISSING {
            get {
                return ResourceManager.GetString("IDS_ERR_STDFMTMISSING", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_STDOUTPUT {
            get {
                return ResourceManager.GetString("IDS_ERR_STDOUTPUT", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_TAGERR {
            get {
                return ResourceManager.GetString("IDS_ERR_TAGERR", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_TEMPLMISS {
            get {
                return ResourceManager.GetString("IDS_ERR_TEMPLMISS", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_TMPXLSLOCKED {
            get {
                return ResourceManager.GetString("IDS_ERR_TMPXLSLOCKED", resourceCulture);
            }
        }
        
        internal static string IDS_ERR_UNKNOWNARG {
            get {
                return ResourceManager.GetString("IDS_ERR_UNKNOWNARG", resourceCulture);
            }
        }
        
        internal static string IDS_ERRCALLLER_EVTTAG {
            get {
                return ResourceManager.GetString("IDS_ERRCALLLER_EVTTAG", resourceCulture);
            }
        }
        
        internal static string IDS_ERRCALLLER_EXPTAG {
            get {
                return ResourceManager.GetString("IDS_ERRCALLLER_EXPTAG", resourceCulture);
            }
        }
        
        internal static string IDS_ERRCALLLER_REPTAG {
            get {
                return ResourceManager.GetString("IDS_ERRCALLLER_REPTAG", resourceCulture);
            }
        }
        
        internal static string IDS_ETYPE_ANA {
            get {
                return ResourceManager.GetString("IDS_ETYPE_ANA", resourceCulture);
            }
        }
        
        internal static string IDS_ETYPE_CNT {
            get {
                return ResourceManager.GetString("IDS_ETYPE_CNT", resourceCulture);
            }
        }
        
        internal static string IDS_ETYPE_DIG {
            get {
                return ResourceManager.GetString("IDS_ETYPE_DIG", resourceCulture);
            }
        }
        
        internal static string IDS_ETYPE_STR {
            get {
                return ResourceManager.GetString("IDS_ETYPE_STR", resourceCulture);
            }
        }
        
        internal static string IDS_ETYPE_TAB {
            get {
                return ResourceManager.GetString("IDS_ETYPE_TAB", resourceCulture);
            }
        }
        
        internal static string IDS_EVENTINFOTYPE_DURATION {
            get {
                return ResourceManager.GetString("IDS_EVENTINFOTYPE_DURATION", resourceCulture);
            }
        }
        
        internal static string IDS_EVENTINFOTYPE_ENDTIME {
            get {
                return ResourceManager.GetString("IDS_EVENTINFOTYPE_ENDTIME", resourceCulture);
            }
        }
        
        internal static string IDS_EVENTINFOTYPE_STARTTIME {
            get {
                return ResourceManager.GetString("IDS_EVENTINFOTYPE_STARTTIME", resourceCulture);
            }
        }
        
        internal static string IDS_EVENTINFOTYPE_XX_YY {
            get {
                return ResourceManager.GetString("IDS_EVENTINFOTYPE_XX_YY", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_ARAMISS {
            get {
                return ResourceManager.GetString("IDS_EXP_ARAMISS", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_EMPTYEXPR {
            get {
                return ResourceManager.GetString("IDS_EXP_EMPTYEXPR", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_EMPTYNAME {
            get {
                return ResourceManager.GetString("IDS_EXP_EMPTYNAME", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_GENSYNTAX {
            get {
                return ResourceManager.GetString("IDS_EXP_GENSYNTAX", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_OBJMISS {
            get {
                return ResourceManager.GetString("IDS_EXP_OBJMISS", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_OBJSYNT {
            get {
                return ResourceManager.GetString("IDS_EXP_OBJSYNT", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_PARENIMBAL {
            get {
                return ResourceManager.GetString("IDS_EXP_PARENIMBAL", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_SRVMISS {
            get {
                return ResourceManager.GetString("IDS_EXP_SRVMISS", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_SYNTAX {
            get {
                return ResourceManager.GetString("IDS_EXP_SYNTAX", resourceCulture);
            }
        }
        
        internal static string IDS_EXP_TAGSYNTAX {
            get {
                return ResourceManager.GetString("IDS_EXP_TAGSYNTAX", resourceCulture);
            }
        }
        
        internal static string IDS_FILT_ERR_NEARPOS {
            get {
                return ResourceManager.GetString("IDS_FILT_ERR_NEARPOS", resourceCulture);
            }
        }
        
        internal static string IDS_FILT_ERRHEAD {
            get {
                return ResourceManager.GetString("IDS_FILT_ERRHEAD", resourceCulture);
            }
        }
        
        internal static string IDS_FILT_EXP_BOOL {
            get {
                return ResourceManager.GetString("IDS_FILT_EXP_BOOL", resourceCulture);
            }
        }
        
        internal static string IDS_FILT_EXP_EQ {
            get {
                return ResourceManager.GetString("IDS_FILT_EXP_EQ", resourceCulture);
            }
        }
        
        internal static string IDS_FILT_EXP_NUM {
            get {
                return ResourceManager.GetString("IDS_FILT_EXP_NUM", resourceCulture);
            }
        }
        
        internal static string IDS_IVL_ALL {
            get {
                return ResourceManager.GetString("IDS_IVL_ALL", resourceCulture);
            }
        }
        
        internal static string IDS_IVL_DAY {
            get {
                return ResourceManager.GetString("IDS_IVL_DAY", resourceCulture);
            }
        }
        
        internal static string IDS_IVL_EVT {
            get {
                return ResourceManager.GetString("IDS_IVL_EVT", resourceCulture);
            }
        }
        
        internal static string IDS_IVL_HOUR {
            get {
                return ResourceManager.GetString("IDS_IVL_HOUR", resourceCulture);
            }
        }
        
        internal static string IDS_IVL_MIN {
            get {
                return ResourceManager.GetString("IDS_IVL_MIN", resourceCulture);
            }
        }
        
        internal static string IDS_IVL_MONTH {
            get {
                return ResourceManager.GetString("IDS_IVL_MONTH", resourceCulture);
            }
        }
        
        internal static string IDS_IVL_SEC {
            get {
                return ResourceManager.GetString("IDS_IVL_SEC", resourceCulture);
            }
        }
        
        internal static string IDS_IVL_YEAR {
            get {
                return ResourceManager.GetString("IDS_IVL_YEAR", resourceCulture);
            }
        }
        
        internal static string IDS_LABEL_ATOM {
            get {
                return ResourceManager.GetString("IDS_LABEL_ATOM", resourceCulture);
            }
        }
        
        internal static string IDS_LABEL_REDUCTION {
            get {
                return ResourceManager.GetString("IDS_LABEL_REDUCTION", resourceCulture);
            }
        }
        
        internal static string IDS_LBL_INTERVAL {
            get {
                return ResourceManager.GetString("IDS_LBL_INTERVAL", resourceCulture);
            }
        }
        
        internal static string IDS_LOCAL_SERVER {
            get {
                return ResourceManager.GetString("IDS_LOCAL_SERVER", resourceCulture);
            }
        }
        
        internal static string IDS_MAIL_SUBJECT {
            get {
                return ResourceManager.GetString("IDS_MAIL_SUBJECT", resourceCulture);
            }
        }
        
        internal static string IDS_MENU_ASSOCIATE {
            get {
                return ResourceManager.GetString("IDS_MENU_ASSOCIATE", resourceCulture);
            }
        }
        
        internal static string IDS_MENU_DELETE {
            get {
                return ResourceManager.GetString("IDS_MENU_DELETE", resourceCulture);
            }
        }
        
        internal static string IDS_MENU_PROPERTIES {
            get {
                return ResourceManager.GetString("IDS_MENU_PROPERTIES", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ABORTCONVERT {
            get {
                return ResourceManager.GetString("IDS_MSG_ABORTCONVERT", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_DELEVT {
            get {
                return ResourceManager.GetString("IDS_MSG_DELEVT", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_DELEXP {
            get {
                return ResourceManager.GetString("IDS_MSG_DELEXP", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_DELSERVER {
            get {
                return ResourceManager.GetString("IDS_MSG_DELSERVER", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_DELTAGPROMPT {
            get {
                return ResourceManager.GetString("IDS_MSG_DELTAGPROMPT", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ERRCONVERT1 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERRCONVERT1", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ERRCONVERT2 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERRCONVERT2", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ERRCONVERT3 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERRCONVERT3", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ERRCONVERT4 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERRCONVERT4", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ERRCONVERT5 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERRCONVERT5", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ERRCONVERT6 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERRCONVERT6", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ERRCONVERT7 {
            get {
                return ResourceManager.GetString("IDS_MSG_ERRCONVERT7", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_ERRSTART {
            get {
                return ResourceManager.GetString("IDS_MSG_ERRSTART", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_HTMLFILENAMEMISSING {
            get {
                return ResourceManager.GetString("IDS_MSG_HTMLFILENAMEMISSING", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_IMPRMSXLS {
            get {
                return ResourceManager.GetString("IDS_MSG_IMPRMSXLS", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_MAILADDRMISSING {
            get {
                return ResourceManager.GetString("IDS_MSG_MAILADDRMISSING", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_RESETSTD {
            get {
                return ResourceManager.GetString("IDS_MSG_RESETSTD", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_RMSDELETE {
            get {
                return ResourceManager.GetString("IDS_MSG_RMSDELETE", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_RMSNAMEDUP {
            get {
                return ResourceManager.GetString("IDS_MSG_RMSNAMEDUP", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_RMSNAMEEMPTY {
            get {
                return ResourceManager.GetString("IDS_MSG_RMSNAMEEMPTY", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_TESTCON_FAIL {
            get {
                return ResourceManager.GetString("IDS_MSG_TESTCON_FAIL", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_TESTCON_HEAD {
            get {
                return ResourceManager.GetString("IDS_MSG_TESTCON_HEAD", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_TESTCON_OK {
            get {
                return ResourceManager.GetString("IDS_MSG_TESTCON_OK", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_WARNCONVERT1 {
            get {
                return ResourceManager.GetString("IDS_MSG_WARNCONVERT1", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_WARNCONVERT2 {
            get {
                return ResourceManager.GetString("IDS_MSG_WARNCONVERT2", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_WARNCONVERT3 {
            get {
                return ResourceManager.GetString("IDS_MSG_WARNCONVERT3", resourceCulture);
            }
        }
        
        internal static string IDS_MSG_XLFILENAMEMISSING {
            get {
                return ResourceManager.GetString("IDS_MSG_XLFILENAMEMISSING", resourceCulture);
            }
        }
        
        internal static string IDS_MSGHEAD_EVENT_DEL {
            get {
                return ResourceManager.GetString("IDS_MSGHEAD_EVENT_DEL", resourceCulture);
            }
        }
        
        internal static string IDS_MSGHEAD_EXPRESSION_DEL {
            get {
                return ResourceManager.GetString("IDS_MSGHEAD_EXPRESSION_DEL", resourceCulture);
            }
        }
        
        internal static string IDS_MSGHEAD_SERVER_DEL {
            get {
                return ResourceManager.GetString("IDS_MSGHEAD_SERVER_DEL", resourceCulture);
            }
        }
        
        internal static string IDS_NAN {
            get {
                return ResourceManager.GetString("IDS_NAN", resourceCulture);
            }
        }
        
        internal static string IDS_NOEXCEL {
            get {
                return ResourceManager.GetString("IDS_NOEXCEL", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_BUILDRMS {
            get {
                return ResourceManager.GetString("IDS_PGRS_BUILDRMS", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_CALC {
            get {
                return ResourceManager.GetString("IDS_PGRS_CALC", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_EVENTS {
            get {
                return ResourceManager.GetString("IDS_PGRS_EVENTS", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_EXPRESSIONS {
            get {
                return ResourceManager.GetString("IDS_PGRS_EXPRESSIONS", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_FINALISE {
            get {
                return ResourceManager.GetString("IDS_PGRS_FINALISE", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_FORMAT {
            get {
                return ResourceManager.GetString("IDS_PGRS_FORMAT", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_GETSTART {
            get {
                return ResourceManager.GetString("IDS_PGRS_GETSTART", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_HEAD_CONVERT {
            get {
                return ResourceManager.GetString("IDS_PGRS_HEAD_CONVERT", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_HEAD_FETCH {
            get {
                return ResourceManager.GetString("IDS_PGRS_HEAD_FETCH", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_HEAD_GEN {
            get {
                return ResourceManager.GetString("IDS_PGRS_HEAD_GEN", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_INITCONV {
            get {
                return ResourceManager.GetString("IDS_PGRS_INITCONV", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_INITXLS {
            get {
                return ResourceManager.GetString("IDS_PGRS_INITXLS", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_LOAD {
            get {
                return ResourceManager.GetString("IDS_PGRS_LOAD", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_PREPAREQUERY {
            get {
                return ResourceManager.GetString("IDS_PGRS_PREPAREQUERY", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_QUERY {
            get {
                return ResourceManager.GetString("IDS_PGRS_QUERY", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_QUERYALM {
            get {
                return ResourceManager.GetString("IDS_PGRS_QUERYALM", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_QUERYBCL {
            get {
                return ResourceManager.GetString("IDS_PGRS_QUERYBCL", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_QUERYDAY {
            get {
                return ResourceManager.GetString("IDS_PGRS_QUERYDAY", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_QUERYHOUR {
            get {
                return ResourceManager.GetString("IDS_PGRS_QUERYHOUR", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_QUERYLOG {
            get {
                return ResourceManager.GetString("IDS_PGRS_QUERYLOG", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_QUERYMONTH {
            get {
                return ResourceManager.GetString("IDS_PGRS_QUERYMONTH", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_QUERYONLINE {
            get {
                return ResourceManager.GetString("IDS_PGRS_QUERYONLINE", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_SAVE {
            get {
                return ResourceManager.GetString("IDS_PGRS_SAVE", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_TAGS {
            get {
                return ResourceManager.GetString("IDS_PGRS_TAGS", resourceCulture);
            }
        }
        
        internal static string IDS_PGRS_VARIOUS {
            get {
                return ResourceManager.GetString("IDS_PGRS_VARIOUS", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_AVG {
            get {
                return ResourceManager.GetString("IDS_RED1_AVG", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_CHG {
            get {
                return ResourceManager.GetString("IDS_RED1_CHG", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_COUNT {
            get {
                return ResourceManager.GetString("IDS_RED1_COUNT", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_DIFF {
            get {
                return ResourceManager.GetString("IDS_RED1_DIFF", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_FIRSTVALUE {
            get {
                return ResourceManager.GetString("IDS_RED1_FIRSTVALUE", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_INTEGRAL {
            get {
                return ResourceManager.GetString("IDS_RED1_INTEGRAL", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_LASTVALUE {
            get {
                return ResourceManager.GetString("IDS_RED1_LASTVALUE", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_MAX {
            get {
                return ResourceManager.GetString("IDS_RED1_MAX", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_MINIMUM {
            get {
                return ResourceManager.GetString("IDS_RED1_MINIMUM", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_MINMAXDEV {
            get {
                return ResourceManager.GetString("IDS_RED1_MINMAXDEV", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_PERIOD {
            get {
                return ResourceManager.GetString("IDS_RED1_PERIOD", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_PREVIOUSVALUE {
            get {
                return ResourceManager.GetString("IDS_RED1_PREVIOUSVALUE", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_RAW {
            get {
                return ResourceManager.GetString("IDS_RED1_RAW", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_STDEV {
            get {
                return ResourceManager.GetString("IDS_RED1_STDEV", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_SUM {
            get {
                return ResourceManager.GetString("IDS_RED1_SUM", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_TXTSTRING {
            get {
                return ResourceManager.GetString("IDS_RED1_TXTSTRING", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_VALUES {
            get {
                return ResourceManager.GetString("IDS_RED1_VALUES", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_VAR {
            get {
                return ResourceManager.GetString("IDS_RED1_VAR", resourceCulture);
            }
        }
        
        internal static string IDS_RED1_WGTAVG {
            get {
                return ResourceManager.GetString("IDS_RED1_WGTAVG", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_AVG {
            get {
                return ResourceManager.GetString("IDS_RED2_AVG", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_COUNT {
            get {
                return ResourceManager.GetString("IDS_RED2_COUNT", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_DIFF {
            get {
                return ResourceManager.GetString("IDS_RED2_DIFF", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_DUR_PERIOD {
            get {
                return ResourceManager.GetString("IDS_RED2_DUR_PERIOD", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_DUR_SUM_PERIOD {
            get {
                return ResourceManager.GetString("IDS_RED2_DUR_SUM_PERIOD", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_INTEGRAL {
            get {
                return ResourceManager.GetString("IDS_RED2_INTEGRAL", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_LASTVALUE {
            get {
                return ResourceManager.GetString("IDS_RED2_LASTVALUE", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_MAX {
            get {
                return ResourceManager.GetString("IDS_RED2_MAX", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_MINIMUM {
            get {
                return ResourceManager.GetString("IDS_RED2_MINIMUM", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_NOTUSED {
            get {
                return ResourceManager.GetString("IDS_RED2_NOTUSED", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_STARTTIME {
            get {
                return ResourceManager.GetString("IDS_RED2_STARTTIME", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_STDEV {
            get {
                return ResourceManager.GetString("IDS_RED2_STDEV", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_STOPTIME {
            get {
                return ResourceManager.GetString("IDS_RED2_STOPTIME", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_SUM {
            get {
                return ResourceManager.GetString("IDS_RED2_SUM", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_VALUE_STARTTIME {
            get {
                return ResourceManager.GetString("IDS_RED2_VALUE_STARTTIME", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_VALUE_STOPTIME {
            get {
                return ResourceManager.GetString("IDS_RED2_VALUE_STOPTIME", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_VALUETIME {
            get {
                return ResourceManager.GetString("IDS_RED2_VALUETIME", resourceCulture);
            }
        }
        
        internal static string IDS_RED2_VAR {
            get {
                return ResourceManager.GetString("IDS_RED2_VAR", resourceCulture);
            }
        }
        
        internal static string IDS_RESP_CHANGE {
            get {
                return ResourceManager.GetString("IDS_RESP_CHANGE", resourceCulture);
            }
        }
        
        internal static string IDS_RESP_DELETE {
            get {
                return ResourceManager.GetString("IDS_RESP_DELETE", resourceCulture);
            }
        }
        
        internal static string IDS_RMS {
            get {
                return ResourceManager.GetString("IDS_RMS", resourceCulture);
            }
        }
        
        internal static string IDS_RUNTIME_CMDARG {
            get {
                return ResourceManager.GetString("IDS_RUNTIME_CMDARG", resourceCulture);
            }
        }
        
        internal static string IDS_RUNTIME_EXETIME {
            get {
                return ResourceManager.GetString("IDS_RUNTIME_EXETIME", resourceCulture);
            }
        }
        
        internal static string IDS_RUNTIMEINFO_STARTTIME {
            get {
                return ResourceManager.GetString("IDS_RUNTIMEINFO_STARTTIME", resourceCulture);
            }
        }
        
        internal static string IDS_RUNTIMEINFO_STOPTIME {
            get {
                return ResourceManager.GetString("IDS_RUNTIMEINFO_STOPTIME", resourceCulture);
            }
        }
        
        internal static string IDS_RUNTIMEINFO_TIT0_PATH {
            get {
                return ResourceManager.GetString("IDS_RUNTIMEINFO_TIT0_PATH", resourceCulture);
            }
        }
        
        internal static string IDS_RUNTIMEINFO_TIT0_PIC {
            get {
                return ResourceManager.GetString("IDS_RUNTIMEINFO_TIT0_PIC", resourceCulture);
            }
        }
        
        internal static string IDS_RUNTIMEINFO_TITLE1 {
            get {
                return ResourceManager.GetString("IDS_RUNTIMEINFO_TITLE1", resourceCulture);
            }
        }
        
        internal static string IDS_RUNTIMEINFO_TITLE2 {
            get {
                return ResourceManager.GetString("IDS_RUNTIMEINFO_TITLE2", resourceCulture);
            }
        }
        
        internal static string IDS_SHEETLIST_EVT {
            get {
                return ResourceManager.GetString("IDS_SHEETLIST_EVT", resourceCulture);
            }
        }
        
        internal static string IDS_SPOOLER_TEXT {
            get {
                return ResourceManager.GetString("IDS_SPOOLER_TEXT", resourceCulture);
            }
        }
        
        internal static string IDS_SRCCOPY_NAME {
            get {
                return ResourceManager.GetString("IDS_SRCCOPY_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_SRCNAME_BCL {
            get {
                return ResourceManager.GetString("IDS_SRCNAME_BCL", resourceCulture);
            }
        }
        
        internal static string IDS_SRCNAME_DAY {
            get {
                return ResourceManager.GetString("IDS_SRCNAME_DAY", resourceCulture);
            }
        }
        
        internal static string IDS_SRCNAME_HOUR {
            get {
                return ResourceManager.GetString("IDS_SRCNAME_HOUR", resourceCulture);
            }
        }
        
        internal static string IDS_SRCNAME_LOG {
            get {
                return ResourceManager.GetString("IDS_SRCNAME_LOG", resourceCulture);
            }
        }
        
        internal static string IDS_SRCNAME_MONTH {
            get {
                return ResourceManager.GetString("IDS_SRCNAME_MONTH", resourceCulture);
            }
        }
        
        internal static string IDS_SRCNAME_NEUTRAL {
            get {
                return ResourceManager.GetString("IDS_SRCNAME_NEUTRAL", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADALMCOUNT {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADALMCOUNT", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADALMTITLE {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADALMTITLE", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADALNO {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADALNO", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADCOUNT {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADCOUNT", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADDESC {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADDESC", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADDURAVG {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADDURAVG", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADDURMAX {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADDURMAX", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADDURTOTAL {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADDURTOTAL", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADOBJ {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADOBJ", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADPRIO {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADPRIO", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADQUAL {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADQUAL", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADRED {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADRED", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADREDUCED {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADREDUCED", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADTIME {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADTIME", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADTOTAL {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADTOTAL", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADUNIT {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADUNIT", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADVALUE {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADVALUE", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADVAR {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADVAR", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADWORSTHIGH {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADWORSTHIGH", resourceCulture);
            }
        }
        
        internal static string IDS_STD_COLHEADWORSTLOW {
            get {
                return ResourceManager.GetString("IDS_STD_COLHEADWORSTLOW", resourceCulture);
            }
        }
        
        internal static string IDS_STD_HEADDAILY {
            get {
                return ResourceManager.GetString("IDS_STD_HEADDAILY", resourceCulture);
            }
        }
        
        internal static string IDS_STD_HEADMONTH {
            get {
                return ResourceManager.GetString("IDS_STD_HEADMONTH", resourceCulture);
            }
        }
        
        internal static string IDS_STD_HEADQUARTER {
            get {
                return ResourceManager.GetString("IDS_STD_HEADQUARTER", resourceCulture);
            }
        }
        
        internal static string IDS_STD_HEADSNAPSHOT {
            get {
                return ResourceManager.GetString("IDS_STD_HEADSNAPSHOT", resourceCulture);
            }
        }
        
        internal static string IDS_STD_HEADWEEK {
            get {
                return ResourceManager.GetString("IDS_STD_HEADWEEK", resourceCulture);
            }
        }
        
        internal static string IDS_STD_HEADYEAR {
            get {
                return ResourceManager.GetString("IDS_STD_HEADYEAR", resourceCulture);
            }
        }
        
        internal static string IDS_STD_PAGEFOOTPAGE {
            get {
                return ResourceManager.GetString("IDS_STD_PAGEFOOTPAGE", resourceCulture);
            }
        }
        
        internal static string IDS_STD_PERIOD {
            get {
                return ResourceManager.GetString("IDS_STD_PERIOD", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_ALARMHEAD {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_ALARMHEAD", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_ALARMNO {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_ALARMNO", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_ALMNOALARMS {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_ALMNOALARMS", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_ARG {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_ARG", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_DATSOURCE {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_DATSOURCE", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_EVENT {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_EVENT", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_EVTHEAD {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_EVTHEAD", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_EVTNO {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_EVTNO", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_EXP {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_EXP", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_EXPHEAD {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_EXPHEAD", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_FILTER {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_FILTER", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_HISTHEAD {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_HISTHEAD", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_ID {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_ID", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_INFOHEAD {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_INFOHEAD", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_OBJALARMS {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_OBJALARMS", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_OBJECT {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_OBJECT", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_ONLHEAD {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_ONLHEAD", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_PARM {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_PARM", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_PERIODE {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_PERIODE", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_RANGE {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_RANGE", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_RED {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_RED", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_RED2 {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_RED2", resourceCulture);
            }
        }
        
        internal static string IDS_TAGCOMMENT_SERVER {
            get {
                return ResourceManager.GetString("IDS_TAGCOMMENT_SERVER", resourceCulture);
            }
        }
        
        internal static string IDS_TOOLBAR_CELL {
            get {
                return ResourceManager.GetString("IDS_TOOLBAR_CELL", resourceCulture);
            }
        }
        
        internal static string IDS_WIZBUTFINISH {
            get {
                return ResourceManager.GetString("IDS_WIZBUTFINISH", resourceCulture);
            }
        }
        
        internal static string IDS_WIZBUTNEXT {
            get {
                return ResourceManager.GetString("IDS_WIZBUTNEXT", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap New {
            get {
                object obj = ResourceManager.GetObject("New", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap XLadvancedProp {
            get {
                object obj = ResourceManager.GetObject("XLadvancedProp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
