/*
 * A dialog that chooses which parts of the selected jobs to print. Each checkbox state is read
 * from and written to the profile section cSection, so the choices carry over to the next time the
 * dialog opens.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IGSS;

namespace Maintenance
{
    public partial class PrintOptionsForm : Form
    {
        private static String cSection = "Mnt32";
        /// <summary>
        /// Set by the caller before showing the dialog; its value replaces the placeholder in the
        /// label text.
        /// </summary>
        private int jobCount = 1;

        private static reg.REGDEST regdest = reg.REGDEST.TOUSERINI;

        public static String REG_PRT_LIST = "Print Grid Data";
        public static String REG_PRT_DESCR = "Print Description";
        public static String REG_PRT_NOTES = "Print Notes";

        public int JobCount
        {
            get { return jobCount; }
            set { jobCount = value; }
        }

        public PrintOptionsForm()
        {
            InitializeComponent();
        }

        private void PrintOptionsForm_Load(object sender, EventArgs e)
        {
            // Every "3" character in the label text is replaced, so a jobCount of 12 turns "3"
            // into "12".
            labelJobsSelected.Text = labelJobsSelected.Text.Replace("3", jobCount.ToString());
            // A stored value of 1 means checked. The list and description default to on and the
            // notes default to off.
            checkPrintList.Checked = reg.myGetPrivateProfileInt(cSection, REG_PRT_LIST, 1, regdest) == 1;
            checkPrintDescription.Checked = reg.myGetPrivateProfileInt(cSection, REG_PRT_DESCR, 1, regdest) == 1;
            checkPrintNotes.Checked = reg.myGetPrivateProfileInt(cSection, REG_PRT_NOTES, 0, regdest) == 1;
        }

        /// <summary>
        /// The value is written as soon as the box changes, so the choice is kept even if the
        /// dialog is cancelled. Setting Checked in Load also triggers these handlers when the
        /// stored value differs from the designer value.
        /// </summary>
        private void checkPrintList_CheckedChanged(object sender, EventArgs e)
        {
            reg.myWritePrivateProfileInt(cSection, REG_PRT_LIST, Convert.ToInt32(checkPrintList.Checked), regdest);
        }

        private void checkPrintDescription_CheckedChanged(object sender, EventArgs e)
        {
            reg.myWritePrivateProfileInt(cSection, REG_PRT_DESCR, Convert.ToInt32(checkPrintDescription.Checked), regdest);
        }

        private void checkPrintNotes_CheckedChanged(object sender, EventArgs e)
        {
            reg.myWritePrivateProfileInt(cSection, REG_PRT_NOTES, Convert.ToInt32(checkPrintNotes.Checked), regdest);
        }
    }
}
