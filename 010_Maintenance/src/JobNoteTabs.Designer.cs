namespace Maintenance
{
  partial class JobNoteTabs
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobNoteTabs));
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tbDescription = new System.Windows.Forms.TextBox();
      this.btnRefreshDescription = new System.Windows.Forms.Button();
      this.tbFilenameDescription = new System.Windows.Forms.TextBox();
      this.btnBrowseDescFilename = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.btnRefreshNote = new System.Windows.Forms.Button();
      this.tbNote = new System.Windows.Forms.TextBox();
      this.tbFilenameNote = new System.Windows.Forms.TextBox();
      this.btnBrowseNoteFilename = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.btnBrowseFolder = new System.Windows.Forms.Button();
      this.btnViewLink = new System.Windows.Forms.Button();
      this.tbLinkLocation = new System.Windows.Forms.TextBox();
      this.btnBrowseLink = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.tabPage4 = new System.Windows.Forms.TabPage();
      this.labelWinHlp = new System.Windows.Forms.Label();
      this.linkWinHlp = new System.Windows.Forms.LinkLabel();
      this.tbHelpIndex = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.btnViewHelpfile = new System.Windows.Forms.Button();
      this.tbHelpfile = new System.Windows.Forms.TextBox();
      this.btnBrowseHelpfile = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.cultureManager = new IGSS.CultureManager(this.components);
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.tabPage3.SuspendLayout();
      this.tabPage4.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.AccessibleDescription = null;
      this.tabControl1.AccessibleName = null;
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.BackgroundImage = null;
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Controls.Add(this.tabPage4);
      this.tabControl1.Font = null;
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabPage1
      // 
      this.tabPage1.AccessibleDescription = null;
      this.tabPage1.AccessibleName = null;
      resources.ApplyResources(this.tabPage1, "tabPage1");
      this.tabPage1.BackgroundImage = null;
      this.tabPage1.Controls.Add(this.tbDescription);
      this.tabPage1.Controls.Add(this.btnRefreshDescription);
      this.tabPage1.Controls.Add(this.tbFilenameDescription);
      this.tabPage1.Controls.Add(this.btnBrowseDescFilename);
      this.tabPage1.Controls.Add(this.label1);
      this.tabPage1.Font = null;
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // tbDescription
      // 
      this.tbDescription.AccessibleDescription = null;
      this.tbDescription.AccessibleName = null;
      resources.ApplyResources(this.tbDescription, "tbDescription");
      this.tbDescription.BackgroundImage = null;
      this.tbDescription.Font = null;
      this.tbDescription.Name = "tbDescription";
      this.tbDescription.TextChanged += new System.EventHandler(this.tbDescription_TextChanged);
      // 
      // btnRefreshDescription
      // 
      this.btnRefreshDescription.AccessibleDescription = null;
      this.btnRefreshDescription.AccessibleName = null;
      resources.ApplyResources(this.btnRefreshDescription, "btnRefreshDescription");
      this.btnRefreshDescription.BackgroundImage = null;
      this.btnRefreshDescription.Font = null;
      this.btnRefreshDescription.Name = "btnRefreshDescription";
      this.btnRefreshDescription.UseVisualStyleBackColor = true;
      this.btnRefreshDescription.Click += new System.EventHandler(this.btnRefreshDescription_Click);
      // 
      // tbFilenameDescription
      // 
      this.tbFilenameDescription.AccessibleDescription = null;
      this.tbFilenameDescription.AccessibleName = null;
      resources.ApplyResources(this.tbFilenameDescription, "tbFilenameDescription");
      this.tbFilenameDescription.BackgroundImage = null;
      this.tbFilenameDescription.Font = null;
      this.tbFilenameDescription.Name = "tbFilenameDescription";
      this.tbFilenameDescription.TextChanged += new System.EventHandler(this.tbFilenameDescription_TextChanged);
      // 
      // btnBrowseDescFilename
      // 
      this.btnBrowseDescFilename.AccessibleDescription = null;
      this.btnBrowseDescFilename.AccessibleName = null;
      resources.ApplyResources(this.btnBrowseDescFilename, "btnBrowseDescFilename");
      this.btnBrowseDescFilename.BackgroundImage = null;
      this.btnBrowseDescFilename.Font = null;
      this.btnBrowseDescFilename.Name = "btnBrowseDescFilename";
      this.btnBrowseDescFilename.UseVisualStyleBackColor = true;
      this.btnBrowseDescFilename.Click += new System.EventHandler(this.btnBrowseDescFilename_Click);
      // 
      // label1
      // 
      this.label1.AccessibleDescription = null;
      this.label1.AccessibleName = null;
      resources.ApplyResources(this.label1, "label1");
      this.label1.Font = null;
      this.label1.Name = "label1";
      // 
      // tabPage2
      // 
      this.tabPage2.AccessibleDescription = null;
      this.tabPage2.AccessibleName = null;
      resources.ApplyResources(this.tabPage2, "tabPage2");
      this.tabPage2.BackgroundImage = null;
      this.tabPage2.Controls.Add(this.btnRefreshNote);
      this.tabPage2.Controls.Add(this.tbNote);
      this.tabPage2.Controls.Add(this.tbFilenameNote);
      this.tabPage2.Controls.Add(this.btnBrowseNoteFilename);
      this.tabPage2.Controls.Add(this.label2);
      this.tabPage2.Font = null;
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // btnRefreshNote
      // 
      this.btnRefreshNote.AccessibleDescription = null;
      this.btnRefreshNote.AccessibleName = null;
      resources.ApplyResources(this.btnRefreshNote, "btnRefreshNote");
      this.btnRefreshNote.BackgroundImage = null;
      this.btnRefreshNote.Font = null;
      this.btnRefreshNote.Name = "btnRefreshNote";
      this.btnRefreshNote.UseVisualStyleBackColor = true;
      this.btnRefreshNote.Click += new System.EventHandler(this.btnRefreshNote_Click);
      // 
      // tbNote
      // 
      this.tbNote.AccessibleDescription = null;
      this.tbNote.AccessibleName = null;
      resources.ApplyResources(this.tbNote, "tbNote");
      this.tbNote.BackgroundImage = null;
      this.tbNote.Font = null;
      this.tbNote.Name = "tbNote";
      this.tbNote.TextChanged += new System.EventHandler(this.tbNote_TextChanged);
      // 
      // tbFilenameNote
      // 
      this.tbFilenameNote.AccessibleDescription = null;
      this.tbFilenameNote.AccessibleName = null;
      resources.ApplyResources(this.tbFilenameNote, "tbFilenameNote");
      this.tbFilenameNote.BackgroundImage = null;
      this.tbFilenameNote.Font = null;
      this.tbFilenameNote.Name = "tbFilenameNote";
      this.tbFilenameNote.TextChanged += new System.EventHandler(this.tbFilenameNote_TextChanged);
      // 
      // btnBrowseNoteFilename
      // 
      this.btnBrowseNoteFilename.AccessibleDescription = null;
      this.btnBrowseNoteFilename.AccessibleName = null;
      resources.ApplyResources(this.btnBrowseNoteFilename, "btnBrowseNoteFilename");
      this.btnBrowseNoteFilename.BackgroundImage = null;
      this.btnBrowseNoteFilename.Font = null;
      this.btnBrowseNoteFilename.Name = "btnBrowseNoteFilename";
      this.btnBrowseNoteFilename.UseVisualStyleBackColor = true;
      this.btnBrowseNoteFilename.Click += new System.EventHandler(this.btnBrowseNoteFilename_Click);
      // 
      // label2
      // 
      this.label2.AccessibleDescription = null;
      this.label2.AccessibleName = null;
      resources.ApplyResources(this.label2, "label2");
      this.label2.Font = null;
      this.label2.Name = "label2";
      // 
      // tabPage3
      // 
      this.tabPage3.AccessibleDescription = null;
      this.tabPage3.AccessibleName = null;
      resources.ApplyResources(this.tabPage3, "tabPage3");
      this.tabPage3.BackgroundImage = null;
      this.tabPage3.Controls.Add(this.btnBrowseFolder);
      this.tabPage3.Controls.Add(this.btnViewLink);
      this.tabPage3.Controls.Add(this.tbLinkLocation);
      this.tabPage3.Controls.Add(this.btnBrowseLink);
      this.tabPage3.Controls.Add(this.label3);
      this.tabPage3.Font = null;
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // btnBrowseFolder
      // 
      this.btnBrowseFolder.AccessibleDescription = null;
      this.btnBrowseFolder.AccessibleName = null;
      resources.ApplyResources(this.btnBrowseFolder, "btnBrowseFolder");
      this.btnBrowseFolder.BackgroundImage = null;
      this.btnBrowseFolder.Font = null;
      this.btnBrowseFolder.Name = "btnBrowseFolder";
      this.btnBrowseFolder.UseVisualStyleBackColor = true;
      this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
      // 
      // btnViewLink
      // 
      this.btnViewLink.AccessibleDescription = null;
      this.btnViewLink.AccessibleName = null;
      resources.ApplyResources(this.btnViewLink, "btnViewLink");
      this.btnViewLink.BackgroundImage = null;
      this.btnViewLink.Font = null;
      this.btnViewLink.Name = "btnViewLink";
      this.btnViewLink.UseVisualStyleBackColor = true;
      this.btnViewLink.Click += new System.EventHandler(this.btnViewLink_Click);
      // 
      // tbLinkLocation
      // 
      this.tbLinkLocation.AccessibleDescription = null;
      this.tbLinkLocation.AccessibleName = null;
      resources.ApplyResources(this.tbLinkLocation, "tbLinkLocation");
      this.tbLinkLocation.BackgroundImage = null;
      this.tbLinkLocation.Font = null;
      this.tbLinkLocation.Name = "tbLinkLocation";
      // 
      // btnBrowseLink
      // 
      this.btnBrowseLink.AccessibleDescription = null;
      this.btnBrowseLink.AccessibleName = null;
      resources.ApplyResources(this.btnBrowseLink, "btnBrowseLink");
      this.btnBrowseLink.BackgroundImage = null;
      this.btnBrowseLink.Font = null;
      this.btnBrowseLink.Name = "btnBrowseLink";
      this.btnBrowseLink.UseVisualStyleBackColor = true;
      this.btnBrowseLink.Click += new System.EventHandler(this.btnBrowseLink_Click);
      // 
      // label3
      // 
      this.label3.AccessibleDescription = null;
      this.label3.AccessibleName = null;
      resources.ApplyResources(this.label3, "label3");
      this.label3.Font = null;
      this.label3.Name = "label3";
      // 
      // tabPage4
      // 
      this.tabPage4.AccessibleDescription = null;
      this.tabPage4.AccessibleName = null;
      resources.ApplyResources(this.tabPage4, "tabPage4");
      this.tabPage4.BackgroundImage = null;
      this.tabPage4.Controls.Add(this.labelWinHlp);
      this.tabPage4.Controls.Add(this.linkWinHlp);
      this.tabPage4.Controls.Add(this.tbHelpIndex);
      this.tabPage4.Controls.Add(this.label5);
      this.tabPage4.Controls.Add(this.btnViewHelpfile);
      this.tabPage4.Controls.Add(this.tbHelpfile);
      this.tabPage4.Controls.Add(this.btnBrowseHelpfile);
      this.tabPage4.Controls.Add(this.label4);
      this.tabPage4.Font = null;
      this.tabPage4.Name = "tabPage4";
      this.tabPage4.UseVisualStyleBackColor = true;
      // 
      // labelWinHlp
      // 
      this.labelWinHlp.AccessibleDescription = null;
      this.labelWinHlp.AccessibleName = null;
      resources.ApplyResources(this.labelWinHlp, "labelWinHlp");
      this.labelWinHlp.Font = null;
      this.labelWinHlp.Name = "labelWinHlp";
      // 
      // linkWinHlp
      // 
      this.linkWinHlp.AccessibleDescription = null;
      this.linkWinHlp.AccessibleName = null;
      resources.ApplyResources(this.linkWinHlp, "linkWinHlp");
      this.linkWinHlp.Font = null;
      this.linkWinHlp.Name = "linkWinHlp";
      this.linkWinHlp.TabStop = true;
      this.linkWinHlp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWinHlp_LinkClicked);
      // 
      // tbHelpIndex
      // 
      this.tbHelpIndex.AccessibleDescription = null;
      this.tbHelpIndex.AccessibleName = null;
      resources.ApplyResources(this.tbHelpIndex, "tbHelpIndex");
      this.tbHelpIndex.BackgroundImage = null;
      this.tbHelpIndex.Font = null;
      this.tbHelpIndex.Name = "tbHelpIndex";
      // 
      // label5
      // 
      this.label5.AccessibleDescription = null;
      this.label5.AccessibleName = null;
      resources.ApplyResources(this.label5, "label5");
      this.label5.Font = null;
      this.label5.Name = "label5";
      // 
      // btnViewHelpfile
      // 
      this.btnViewHelpfile.AccessibleDescription = null;
      this.btnViewHelpfile.AccessibleName = null;
      resources.ApplyResources(this.btnViewHelpfile, "btnViewHelpfile");
      this.btnViewHelpfile.BackgroundImage = null;
      this.btnViewHelpfile.Font = null;
      this.btnViewHelpfile.Name = "btnViewHelpfile";
      this.btnViewHelpfile.UseVisualStyleBackColor = true;
      this.btnViewHelpfile.Click += new System.EventHandler(this.btnViewHelpfile_Click);
      // 
      // tbHelpfile
      // 
      this.tbHelpfile.AccessibleDescription = null;
      this.tbHelpfile.AccessibleName = null;
      resources.ApplyResources(this.tbHelpfile, "tbHelpfile");
      this.tbHelpfile.BackgroundImage = null;
      this.tbHelpfile.Font = null;
      this.tbHelpfile.Name = "tbHelpfile";
      this.tbHelpfile.TextChanged += new System.EventHandler(this.tbHelpfile_TextChanged);
      // 
      // btnBrowseHelpfile
      // 
      this.btnBrowseHelpfile.AccessibleDescription = null;
      this.btnBrowseHelpfile.AccessibleName = null;
      resources.ApplyResources(this.btnBrowseHelpfile, "btnBrowseHelpfile");
      this.btnBrowseHelpfile.BackgroundImage = null;
      this.btnBrowseHelpfile.Font = null;
      this.btnBrowseHelpfile.Name = "btnBrowseHelpfile";
      this.btnBrowseHelpfile.UseVisualStyleBackColor = true;
      this.btnBrowseHelpfile.Click += new System.EventHandler(this.btnBrowseHelpfile_Click);
      // 
      // label4
      // 
      this.label4.AccessibleDescription = null;
      this.label4.AccessibleName = null;
      resources.ApplyResources(this.label4, "label4");
      this.label4.Font = null;
      this.label4.Name = "label4";
      // 
      // cultureManager
      // 
      this.cultureManager.ManagedControl = this;
      // 
      // JobNoteTabs
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Controls.Add(this.tabControl1);
      this.Font = null;
      this.Name = "JobNoteTabs";
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabPage1.PerformLayout();
      this.tabPage2.ResumeLayout(false);
      this.tabPage2.PerformLayout();
      this.tabPage3.ResumeLayout(false);
      this.tabPage3.PerformLayout();
      this.tabPage4.ResumeLayout(false);
      this.tabPage4.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.TabPage tabPage4;
    private System.Windows.Forms.TextBox tbFilenameDescription;
    private System.Windows.Forms.Button btnBrowseDescFilename;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnRefreshDescription;
    private System.Windows.Forms.Button btnRefreshNote;
    private System.Windows.Forms.TextBox tbNote;
    private System.Windows.Forms.TextBox tbFilenameNote;
    private System.Windows.Forms.Button btnBrowseNoteFilename;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnViewLink;
    private System.Windows.Forms.TextBox tbLinkLocation;
    private System.Windows.Forms.Button btnBrowseLink;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button btnViewHelpfile;
    private System.Windows.Forms.TextBox tbHelpfile;
    private System.Windows.Forms.Button btnBrowseHelpfile;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.TextBox tbHelpIndex;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.LinkLabel linkWinHlp;
    private System.Windows.Forms.Label labelWinHlp;
    private System.Windows.Forms.TextBox tbDescription;
    private IGSS.CultureManager cultureManager;
    private System.Windows.Forms.Button btnBrowseFolder;
  }
}
