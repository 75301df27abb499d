/*
 * Modal dialog around a CtrlObjectBrowser that leaves the chosen BrowseItem in selection. OK
 * starts disabled. It is enabled when the browser reports an index of 0 or more, and disabled
 * again whenever a check changes. An itemSelected event sets selection and closes the dialog with
 * OK at once. When the close reason is CloseReason.None, selection is read again from the browser,
 * and the close is cancelled with a message if it is null.
 */
using System;
using System.Windows.Forms;

namespace Maintenance
{
    public partial class ObjBrowseDlg : Form
    {
        IGSS.dbglog m_dbg;
        public BrowseItem selection;
		private CtrlObjectBrowser objectBrowser1;
		private Button butOK;
		private Button butCancel;
        private IGSS.CultureManager cultureManager;

        public JobTypes getJobType()
        {
            return this.objectBrowser1.SelectedJobType;
        }
        public void setJobType(JobTypes jobtype)
        {
            objectBrowser1.SelectedJobType = jobtype;
        }
        public ObjBrowseDlg(IGSS.Config conf, IGSS.dbglog dbg, BROWSEPANE panes)
        {
			// Must run first, so that objectBrowser1 exists before it is initialized and its
			// events are wired.
			this.InitializeComponent();
            this.m_dbg = dbg;
            this.objectBrowser1.initialize(conf,this.m_dbg,panes);
            this.objectBrowser1.onItemSelected += new ITEMSELECTED(this.itemSelected);
            this.objectBrowser1.onSelectionChanged += new SELECTINCHANGED(this.selectedIndexChanged);
            this.objectBrowser1.onCheckChanged += new CHECKCHANGED(this.checkChanged);
            this.butOK.Enabled = false;
		}
        public DATASOURCE dataSource
        {
            get
            {
                return this.objectBrowser1.dataSource;
            }
        }
		private void itemSelected(BrowseItem item)
        {
            this.selection = item;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
		private void selectedIndexChanged(int index)
        {
			this.butOK.Enabled = (index >= 0);
		}
        private void checkChanged()
        {
            this.butOK.Enabled = false;
        }
        private void butOK_Click(object sender, EventArgs e)
        {
            // The dialog result itself comes from the button's DialogResult, which the designer
            // sets.
            this.selection = this.objectBrowser1.selectedItem();
        }
        private void butCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void ObjBrowseDlg_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IGSS.IgssHelp.ShowFormHelp(this, this.Name, "Maintenance");
            e.Cancel = true; // Signal that this was worked on
        }
        private void ObjBrowseDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.None)
            {
                this.selection = this.objectBrowser1.selectedItem();
                if (this.selection == null)
                {
                    MessageBox.Show(Properties.Resources.PleaseSelectObject);
                    e.Cancel = true;
                }
            }
        }
    }
}
