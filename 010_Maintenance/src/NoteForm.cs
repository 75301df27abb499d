/*
 * A dialog that shows a job's notes in a JobNoteTabs control. Job and Mode must be set before the
 * form is shown, because Load copies both into the tabs and then initializes the notes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Maintenance
{
    public partial class NoteForm : Form
    {
        private NoteFormMode mode;
        private Job m_job;

        public Job Job
        {
            get { return m_job; }
            set { m_job = value; }
        }


        public NoteFormMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public NoteForm()
        {
            InitializeComponent();
        }

        private void NoteForm_Load(object sender, EventArgs e)
        {
            jobNoteTabs1.SetMode(mode);
            jobNoteTabs1.Job = m_job;
            jobNoteTabs1.InitializeJobNotes();
        }

        private void jobNoteTabs1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The button's DialogResult closes the form after this save; Cancel closes it without
        /// saving anything.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            jobNoteTabs1.SaveAll();
        }

        private void NoteForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "Maintenance");
            // Cancelling the event stops WinForms from switching to the help cursor, because the
            // help has already been shown.
            e.Cancel = true;
        }

        private void NoteForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "Maintenance");
            hlpevent.Handled = true;
        }
    }
}
