namespace Maintenance
{
    partial class PrintOptionsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintOptionsForm));
            this.checkPrintNotes = new System.Windows.Forms.CheckBox();
            this.labelJobsSelected = new System.Windows.Forms.Label();
            this.checkPrintDescription = new System.Windows.Forms.CheckBox();
            this.checkPrintList = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.cultureManager = new IGSS.CultureManager(this.components);
            this.SuspendLayout();
            // 
            // checkPrintNotes
            // 
            resources.ApplyResources(this.checkPrintNotes, "checkPrintNotes");
            this.checkPrintNotes.Name = "checkPrintNotes";
            this.checkPrintNotes.UseVisualStyleBackColor = true;
            this.checkPrintNotes.CheckedChanged += new System.EventHandler(this.checkPrintNotes_CheckedChanged);
            // 
            // labelJobsSelected
            // 
            resources.ApplyResources(this.labelJobsSelected, "labelJobsSelected");
            this.labelJobsSelected.Name = "labelJobsSelected";
            // 
            // checkPrintDescription
            // 
            resources.ApplyResources(this.checkPrintDescription, "checkPrintDescription");
            this.checkPrintDescription.Name = "checkPrintDescription";
            this.checkPrintDescription.UseVisualStyleBackColor = true;
            this.checkPrintDescription.CheckedChanged += new System.EventHandler(this.checkPrintDescription_CheckedChanged);
            // 
            // checkPrintList
            // 
            resources.ApplyResources(this.checkPrintList, "checkPrintList");
            this.checkPrintList.Name = "checkPrintList";
            this.checkPrintList.UseVisualStyleBackColor = true;
            this.checkPrintList.CheckedChanged += new System.EventHandler(this.checkPrintList_CheckedChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // cultureManager
            // 
            this.cultureManager.ManagedControl = this;
            // 
            // PrintOptionsForm
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkPrintList);
            this.Controls.Add(this.checkPrintDescription);
            this.Controls.Add(this.labelJobsSelected);
            this.Controls.Add(this.checkPrintNotes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "PrintOptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.PrintOptionsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkPrintNotes;
        private System.Windows.Forms.Label labelJobsSelected;
        private System.Windows.Forms.CheckBox checkPrintDescription;
        private System.Windows.Forms.CheckBox checkPrintList;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private IGSS.CultureManager cultureManager;
    }
}
