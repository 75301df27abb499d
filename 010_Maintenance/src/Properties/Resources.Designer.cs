namespace Maintenance.Properties
{
    /// <summary>Strongly typed access to the texts and images of Resources.resx.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Maintenance.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }
        internal static string ATIX_ANA_ACT { get { return ResourceManager.GetString("ATIX_ANA_ACT", Culture); } }
        internal static string ATIX_ANA_ALMIN { get { return ResourceManager.GetString("ATIX_ANA_ALMIN", Culture); } }
        internal static string ATIX_ANA_ALMOUT { get { return ResourceManager.GetString("ATIX_ANA_ALMOUT", Culture); } }
        internal static string ATIX_ANA_HAL { get { return ResourceManager.GetString("ATIX_ANA_HAL", Culture); } }
        internal static string ATIX_ANA_HLM { get { return ResourceManager.GetString("ATIX_ANA_HLM", Culture); } }
        internal static string ATIX_ANA_HSCAL { get { return ResourceManager.GetString("ATIX_ANA_HSCAL", Culture); } }
        internal static string ATIX_ANA_LAL { get { return ResourceManager.GetString("ATIX_ANA_LAL", Culture); } }
        internal static string ATIX_ANA_LLM { get { return ResourceManager.GetString("ATIX_ANA_LLM", Culture); } }
        internal static string ATIX_ANA_LSCAL { get { return ResourceManager.GetString("ATIX_ANA_LSCAL", Culture); } }
        internal static string ATIX_ANA_SETP { get { return ResourceManager.GetString("ATIX_ANA_SETP", Culture); } }
        internal static string ATIX_CNT_CNT { get { return ResourceManager.GetString("ATIX_CNT_CNT", Culture); } }
        internal static string ATIX_CNT_DIGCMD { get { return ResourceManager.GetString("ATIX_CNT_DIGCMD", Culture); } }
        internal static string ATIX_CNT_LIMIT { get { return ResourceManager.GetString("ATIX_CNT_LIMIT", Culture); } }
        internal static string ATIX_CNT_PRESET { get { return ResourceManager.GetString("ATIX_CNT_PRESET", Culture); } }
        internal static string ATIX_DIG_ALMIN { get { return ResourceManager.GetString("ATIX_DIG_ALMIN", Culture); } }
        internal static string ATIX_DIG_ALMOUT { get { return ResourceManager.GetString("ATIX_DIG_ALMOUT", Culture); } }
        internal static string ATIX_DIG_ANAVAL { get { return ResourceManager.GetString("ATIX_DIG_ANAVAL", Culture); } }
        internal static string ATIX_DIG_CMD { get { return ResourceManager.GetString("ATIX_DIG_CMD", Culture); } }
        internal static string ATIX_DIG_ST { get { return ResourceManager.GetString("ATIX_DIG_ST", Culture); } }
        internal static string ATIX_STR_STRING { get { return ResourceManager.GetString("ATIX_STR_STRING", Culture); } }
        internal static string ATIX_TAB_TABLE { get { return ResourceManager.GetString("ATIX_TAB_TABLE", Culture); } }
        internal static string AllFiles { get { return ResourceManager.GetString("AllFiles", Culture); } }
        internal static string AllJobs { get { return ResourceManager.GetString("AllJobs", Culture); } }
        internal static string AreYouSure { get { return ResourceManager.GetString("AreYouSure", Culture); } }
        internal static string ConfirmAcknowledge { get { return ResourceManager.GetString("ConfirmAcknowledge", Culture); } }
        internal static string ConfirmAcknowledging { get { return ResourceManager.GetString("ConfirmAcknowledging", Culture); } }
        internal static string ConfirmComplete { get { return ResourceManager.GetString("ConfirmComplete", Culture); } }
        internal static string ConfirmCompleting { get { return ResourceManager.GetString("ConfirmCompleting", Culture); } }
        internal static string ConfirmDeletingJob { get { return ResourceManager.GetString("ConfirmDeletingJob", Culture); } }
        internal static string ConfirmRestart { get { return ResourceManager.GetString("ConfirmRestart", Culture); } }
        internal static string ConfirmRestartJob { get { return ResourceManager.GetString("ConfirmRestartJob", Culture); } }
        internal static string ConfirmRestarting { get { return ResourceManager.GetString("ConfirmRestarting", Culture); } }
        internal static string ConfirmRestartingJob { get { return ResourceManager.GetString("ConfirmRestartingJob", Culture); } }
        internal static string ConfirmSelectedJobs { get { return ResourceManager.GetString("ConfirmSelectedJobs", Culture); } }
        internal static string DcNotRunning { get { return ResourceManager.GetString("DcNotRunning", Culture); } }
        internal static string DeleteFilterConfirm { get { return ResourceManager.GetString("DeleteFilterConfirm", Culture); } }
        internal static string DeleteWarning { get { return ResourceManager.GetString("DeleteWarning", Culture); } }
        internal static string Description { get { return ResourceManager.GetString("Description", Culture); } }
        internal static string HelpFiles { get { return ResourceManager.GetString("HelpFiles", Culture); } }
        internal static string IDS_BRFILT_IS { get { return ResourceManager.GetString("IDS_BRFILT_IS", Culture); } }
        internal static string IDS_BRFILT_UNLIM { get { return ResourceManager.GetString("IDS_BRFILT_UNLIM", Culture); } }
        internal static string IDS_BRHEAD_AREA { get { return ResourceManager.GetString("IDS_BRHEAD_AREA", Culture); } }
        internal static string IDS_BRHEAD_ATOM { get { return ResourceManager.GetString("IDS_BRHEAD_ATOM", Culture); } }
        internal static string IDS_BRHEAD_DESCR { get { return ResourceManager.GetString("IDS_BRHEAD_DESCR", Culture); } }
        internal static string IDS_BRHEAD_OBJECT { get { return ResourceManager.GetString("IDS_BRHEAD_OBJECT", Culture); } }
        internal static string IDS_BRHEAD_RED { get { return ResourceManager.GetString("IDS_BRHEAD_RED", Culture); } }
        internal static string IDS_BRHEAD_TYPE { get { return ResourceManager.GetString("IDS_BRHEAD_TYPE", Culture); } }
        internal static string IDS_DATASRC_BCL { get { return ResourceManager.GetString("IDS_DATASRC_BCL", Culture); } }
        internal static string IDS_DATASRC_DAY { get { return ResourceManager.GetString("IDS_DATASRC_DAY", Culture); } }
        internal static string IDS_DATASRC_HOUR { get { return ResourceManager.GetString("IDS_DATASRC_HOUR", Culture); } }
        internal static string IDS_DATASRC_LOG { get { return ResourceManager.GetString("IDS_DATASRC_LOG", Culture); } }
        internal static string IDS_DATASRC_MONTH { get { return ResourceManager.GetString("IDS_DATASRC_MONTH", Culture); } }
        internal static string IDS_DATASRC_OBJECTS { get { return ResourceManager.GetString("IDS_DATASRC_OBJECTS", Culture); } }
        internal static string IDS_DATASRC_ONLINE { get { return ResourceManager.GetString("IDS_DATASRC_ONLINE", Culture); } }
        internal static string IDS_DR_ACT { get { return ResourceManager.GetString("IDS_DR_ACT", Culture); } }
        internal static string IDS_DR_AVG { get { return ResourceManager.GetString("IDS_DR_AVG", Culture); } }
        internal static string IDS_DR_CHG { get { return ResourceManager.GetString("IDS_DR_CHG", Culture); } }
        internal static string IDS_DR_DIF { get { return ResourceManager.GetString("IDS_DR_DIF", Culture); } }
        internal static string IDS_DR_MAX { get { return ResourceManager.GetString("IDS_DR_MAX", Culture); } }
        internal static string IDS_DR_MIN { get { return ResourceManager.GetString("IDS_DR_MIN", Culture); } }
        internal static string IDS_DR_SUM { get { return ResourceManager.GetString("IDS_DR_SUM", Culture); } }
        internal static string IDS_ERR_FAILEDCONF1 { get { return ResourceManager.GetString("IDS_ERR_FAILEDCONF1", Culture); } }
        internal static string IDS_ERR_FAILEDCONF3 { get { return ResourceManager.GetString("IDS_ERR_FAILEDCONF3", Culture); } }
        internal static string IDS_ETYPE_ANA { get { return ResourceManager.GetString("IDS_ETYPE_ANA", Culture); } }
        internal static string IDS_ETYPE_CNT { get { return ResourceManager.GetString("IDS_ETYPE_CNT", Culture); } }
        internal static string IDS_ETYPE_DIG { get { return ResourceManager.GetString("IDS_ETYPE_DIG", Culture); } }
        internal static string IDS_ETYPE_STR { get { return ResourceManager.GetString("IDS_ETYPE_STR", Culture); } }
        internal static string IDS_ETYPE_TAB { get { return ResourceManager.GetString("IDS_ETYPE_TAB", Culture); } }
        internal static string JobAcknowledged { get { return ResourceManager.GetString("JobAcknowledged", Culture); } }
        internal static string JobCompleted { get { return ResourceManager.GetString("JobCompleted", Culture); } }
        internal static string JobDeleted { get { return ResourceManager.GetString("JobDeleted", Culture); } }
        internal static string JobRestarted { get { return ResourceManager.GetString("JobRestarted", Culture); } }
        internal static string JobSheet { get { return ResourceManager.GetString("JobSheet", Culture); } }
        internal static string JobsAcknowledged { get { return ResourceManager.GetString("JobsAcknowledged", Culture); } }
        internal static string JobsCompleted { get { return ResourceManager.GetString("JobsCompleted", Culture); } }
        internal static string JobsDue { get { return ResourceManager.GetString("JobsDue", Culture); } }
        internal static string JobsRestarted { get { return ResourceManager.GetString("JobsRestarted", Culture); } }
        internal static string MNT_TYPE_CHANGES { get { return ResourceManager.GetString("MNT_TYPE_CHANGES", Culture); } }
        internal static string MNT_TYPE_PERIODICAL { get { return ResourceManager.GetString("MNT_TYPE_PERIODICAL", Culture); } }
        internal static string MNT_TYPE_USEDTIME { get { return ResourceManager.GetString("MNT_TYPE_USEDTIME", Culture); } }
        internal static string MVT_TYPE_COUNTER { get { return ResourceManager.GetString("MVT_TYPE_COUNTER", Culture); } }
        internal static string MakeSureIgssRuns { get { return ResourceManager.GetString("MakeSureIgssRuns", Culture); } }
        internal static string Measured { get { return ResourceManager.GetString("Measured", Culture); } }
        internal static string NoAccess { get { return ResourceManager.GetString("NoAccess", Culture); } }
        internal static string NoDbAccess { get { return ResourceManager.GetString("NoDbAccess", Culture); } }
        internal static string NoJobsToAck { get { return ResourceManager.GetString("NoJobsToAck", Culture); } }
        internal static string NoJobsToComplete { get { return ResourceManager.GetString("NoJobsToComplete", Culture); } }
        internal static string NoJobsToCompleteAckFirst { get { return ResourceManager.GetString("NoJobsToCompleteAckFirst", Culture); } }
        internal static string NoJobsToPrint { get { return ResourceManager.GetString("NoJobsToPrint", Culture); } }
        internal static string NoJobsToRestart { get { return ResourceManager.GetString("NoJobsToRestart", Culture); } }
        internal static string NotFoundInIGSSConf { get { return ResourceManager.GetString("NotFoundInIGSSConf", Culture); } }
        internal static string Note { get { return ResourceManager.GetString("Note", Culture); } }
        internal static string Now { get { return ResourceManager.GetString("Now", Culture); } }
        internal static string OpenMntDesc { get { return ResourceManager.GetString("OpenMntDesc", Culture); } }
        internal static string OpenMntHelpFiles { get { return ResourceManager.GetString("OpenMntHelpFiles", Culture); } }
        internal static string OpenMntLink { get { return ResourceManager.GetString("OpenMntLink", Culture); } }
        internal static string OpenMntNote { get { return ResourceManager.GetString("OpenMntNote", Culture); } }
        internal static string PRINTHEAD_JOB_DESCR { get { return ResourceManager.GetString("PRINTHEAD_JOB_DESCR", Culture); } }
        internal static string PRINTHEAD_JOB_NOTES { get { return ResourceManager.GetString("PRINTHEAD_JOB_NOTES", Culture); } }
        internal static string PdfFiles { get { return ResourceManager.GetString("PdfFiles", Culture); } }
        internal static string Pending { get { return ResourceManager.GetString("Pending", Culture); } }
        internal static string PleaseMakeSureDcRunning { get { return ResourceManager.GetString("PleaseMakeSureDcRunning", Culture); } }
        internal static string PleaseSelectObject { get { return ResourceManager.GetString("PleaseSelectObject", Culture); } }
        internal static string PleaseStartSupervise { get { return ResourceManager.GetString("PleaseStartSupervise", Culture); } }
        internal static string SelectedFromSupervise { get { return ResourceManager.GetString("SelectedFromSupervise", Culture); } }
        internal static string TextFiles { get { return ResourceManager.GetString("TextFiles", Culture); } }
        internal static string VideoFiles { get { return ResourceManager.GetString("VideoFiles", Culture); } }
        internal static string WordFiles { get { return ResourceManager.GetString("WordFiles", Culture); } }
        internal static string active { get { return ResourceManager.GetString("active", Culture); } }
        internal static string changes { get { return ResourceManager.GetString("changes", Culture); } }
        internal static string daysgrid { get { return ResourceManager.GetString("daysgrid", Culture); } }
        internal static string hours { get { return ResourceManager.GetString("hours", Culture); } }
        internal static string minutes { get { return ResourceManager.GetString("minutes", Culture); } }
        internal static string months { get { return ResourceManager.GetString("months", Culture); } }
        internal static string reached { get { return ResourceManager.GetString("reached", Culture); } }
        internal static string weeks { get { return ResourceManager.GetString("weeks", Culture); } }
        internal static string years { get { return ResourceManager.GetString("years", Culture); } }
        internal static global::System.Drawing.Bitmap Close_16x16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Close_16x16", Culture); } }
        internal static global::System.Drawing.Bitmap EditFilter16icon { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("EditFilter16icon", Culture); } }
        internal static global::System.Drawing.Bitmap Filter16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Filter16", Culture); } }
        internal static global::System.Drawing.Bitmap MENU_PAGE_SETUP_32x32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MENU_PAGE_SETUP_32x32", Culture); } }
        internal static global::System.Drawing.Bitmap MENU_PRINT_32x32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MENU_PRINT_32x32", Culture); } }
        internal static global::System.Drawing.Bitmap ackalarm32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ackalarm32", Culture); } }
        internal static global::System.Drawing.Bitmap blank { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("blank", Culture); } }
        internal static global::System.Drawing.Bitmap buttonDeleteFilterIcon { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("buttonDeleteFilterIcon", Culture); } }
        internal static global::System.Drawing.Bitmap complete32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("complete32", Culture); } }
        internal static global::System.Drawing.Bitmap description32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("description32", Culture); } }
        internal static global::System.Drawing.Bitmap document32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("document32", Culture); } }
        internal static global::System.Drawing.Bitmap editjob32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("editjob32", Culture); } }
        internal static global::System.Drawing.Bitmap filter32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("filter32", Culture); } }
        internal static global::System.Drawing.Bitmap find32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("find32", Culture); } }
        internal static global::System.Drawing.Bitmap grid32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("grid32", Culture); } }
        internal static global::System.Drawing.Bitmap help32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("help32", Culture); } }
        internal static global::System.Drawing.Bitmap igssbird16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("igssbird16", Culture); } }
        internal static global::System.Drawing.Bitmap info16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("info16", Culture); } }
        internal static global::System.Drawing.Bitmap info32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("info32", Culture); } }
        internal static global::System.Drawing.Bitmap job48 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("job48", Culture); } }
        internal static global::System.Drawing.Bitmap note16 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("note16", Culture); } }
        internal static global::System.Drawing.Bitmap note32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("note32", Culture); } }
        internal static global::System.Drawing.Bitmap printpreview32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("printpreview32", Culture); } }
        internal static global::System.Drawing.Bitmap refresh32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("refresh32", Culture); } }
        internal static global::System.Drawing.Bitmap restart32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("restart32", Culture); } }
        internal static global::System.Drawing.Bitmap utilities32 { get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("utilities32", Culture); } }
    }
}
