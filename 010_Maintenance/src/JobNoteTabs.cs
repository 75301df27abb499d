/*
 * Lets a user view and edit the description text, note text, link and help file attached to a Job,
 * across four tabs. A caller sets Job, calls InitializeJobNotes to fill the boxes from it, may
 * call SetMode to lock the control for viewing, and later calls SaveAll to write edited text to
 * files under reportPath and copy the box values back onto the job. The TextChanged handlers mark
 * the description and note boxes through their Tag, and SaveAll writes a text file only when its
 * box carries the changed state. SaveAll casts both tags to textInputState, so they must have been
 * set first, which InitializeJobNotes does for a non-null job.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
namespace Maintenance
{
  public partial class JobNoteTabs : UserControl
  {
    /// <summary>
    /// Read once per process; tbHelpfile_TextChanged uses its major version to decide whether to
    /// show the WinHlp link and label.
    /// </summary>
    private static OperatingSystem osInfo = Environment.OSVersion;
    /// <summary>
    /// Stays null until Job is set; InitializeJobNotes does nothing while it is null, and SaveAll
    /// writes into it.
    /// </summary>
    private Job m_job = null;

    /// <summary>
    /// Boxed into the Tag of tbDescription and tbNote to record whether that text, or its file
    /// name, has changed since the last load.
    /// </summary>
    private enum textInputState
    {
      None = 0,
      TextChanged = 1,
    }

    /// <summary>
    /// The two states are kept as fields so they can be boxed into Tag and compared after unboxing
    /// in SaveAll.
    /// </summary>
    private textInputState notChanged = textInputState.None;
    private textInputState changed = textInputState.TextChanged;

    /// <summary>
    /// Cache for reportPath; it starts empty so the first read fetches the path.
    /// </summary>
    private string ReportPath = string.Empty;

    public string reportPath
    {
      get
      {
        // An empty result from getReportPath is not cached, so the next read asks again.
        if (string.IsNullOrEmpty(ReportPath))
        {
          ReportPath = IGSS.sharedMem.getReportPath();
        }
        return ReportPath;
      }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JobNoteTabs"/> class.
    /// </summary>
    public JobNoteTabs()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Both view and viewdesc hide the browse buttons and disable the input boxes; viewdesc then
    /// opens the description tab and view the note tab, while any other mode leaves the control
    /// unchanged.
    /// </summary>
    public void SetMode(NoteFormMode mode)
    {
      if (mode == NoteFormMode.view || mode == NoteFormMode.viewdesc)
      {
        // disable browse buttons
        btnBrowseDescFilename.Visible = false;
        btnBrowseHelpfile.Visible = false;
        btnBrowseLink.Visible = false;
        btnBrowseNoteFilename.Visible = false;
        // set read only mode to filename and others
        tbFilenameNote.Enabled = false;
        tbFilenameDescription.Enabled = false;
        tbLinkLocation.Enabled = false;
        tbHelpIndex.Enabled = false;
        tbHelpfile.Enabled = false;
        tbDescription.Enabled = false;
        tbNote.Enabled = false;
      }

      if (mode == NoteFormMode.viewdesc)
        tabControl1.SelectTab(tabPage1);
      else if (mode == NoteFormMode.view)
        tabControl1.SelectTab(tabPage2);
    }

    public Job Job
    {
      get
      {
        return m_job;
      }
      set
      {
        m_job = value;
      }
    }

    /// <summary>
    /// For description and note alike, a stored file name is shown and its text loaded from
    /// reportPath; an empty name gets a proposed one, e.g. element "Pump1" in area "Hall" gives
    /// "Pump1_Hall_desc.txt", and the text box is left as it was.
    /// </summary>
    public void InitializeJobNotes()
    {
      if (this.m_job != null)
      {
        // initialize the file names first
        if (this.m_job.jobDesc.Length > 0)
        {
          this.tbFilenameDescription.Text = this.m_job.jobDesc;
          tbDescription.Text = this.LoadText(this.tbFilenameDescription.Text);
        }
        else
          tbFilenameDescription.Text = m_job.elementname+"_"+m_job.areaname+"_desc.txt";

        if (m_job.jobNote.Length > 0)
        {
          tbFilenameNote.Text = m_job.jobNote;
          tbNote.Text = LoadText(this.tbFilenameNote.Text);
        }
        else
          tbFilenameNote.Text = m_job.elementname+"_"+m_job.areaname +"_note.txt";

        tbLinkLocation.Text = m_job.videoFile;

        tbHelpfile.Text = m_job.hlpFile;
        // Shown as text here; SaveAll parses it back.
        tbHelpIndex.Text = m_job.hlpIndex.ToString();

        // reset tags
        tbDescription.Tag = this.notChanged;
        // Both resets must follow every Text assignment above, because those assignments fire the
        // TextChanged handlers that mark the boxes changed; after the reset SaveAll writes nothing
        // unless the user edits again.
        tbNote.Tag = this.notChanged;
      }
    }

    /// <summary>
    /// Resolves fileName against reportPath, where a rooted name comes back unchanged from
    /// Path.Combine, and returns an empty string for a missing file or any exception. The file is
    /// read twice: once by DetectEncoding and once with the encoding it chose.
    /// </summary>
    private string LoadText(string fileName)
    {
      string text = string.Empty;
      try
      {
        string path = System.IO.Path.Combine(this.reportPath, fileName);
        if (System.IO.File.Exists(path))
        {
          string contents;
          System.IO.TextReader reader;
          System.Text.Encoding enc = DetectEncoding(path, out contents);
          reader = new System.IO.StreamReader(path, enc);
          text = reader.ReadToEnd();
          reader.Close();
        }
      }
      catch { }

        return text;
    }

    /// <summary>
    /// Same reading steps as LoadText, but takes the path as given, such as a full path from a file
    /// dialog.
    /// </summary>
    private string LoadContentText(string path)
    {
      string text = string.Empty;
      try
      {
        if (System.IO.File.Exists(path))
        {
          string contents;
          System.IO.TextReader reader;
          System.Text.Encoding enc = DetectEncoding(path, out contents);
          reader = new System.IO.StreamReader(path, enc);
          text = reader.ReadToEnd();
          reader.Close();
        }
      }
      catch { }

     return text;
    }

    /// <summary>
    /// Decodes the whole file with the system default encoding and hands that text back through
    /// contents. UTF-8 accented letters start with byte 0xC3, which a Windows-1252 default shows as
    /// "Ã"; for example "é" (C3 A9) reads as "Ã©", so finding "Ã" selects UTF-8.
    /// </summary>
    public System.Text.Encoding DetectEncoding(string fileName, out string contents)
    {
      using (System.IO.StreamReader reader = new System.IO.StreamReader(fileName, System.Text.Encoding.Default))
      {
        // default the output to a string. Read the contents, to return it later
        contents = reader.ReadToEnd();

        // If the sequence "Ã" is contained in the contents, we are almost certain that the file is in UTF-8
        // ----------------------------------------------------------------------------------------------------
        // this is based on the fact that for 98% of the files, I've found an "Ã" inside the comments, whereas a 
        //  "Ä" didn't show up once. Besides, looking at the UTF-8 characters list, most accentuated letters are above "Ã", 
        //  therefore chosen as baseline for a quick detection of encodings.
        if (contents.Contains("Ã"))
          return System.Text.Encoding.UTF8;

        // hopefully, not a UTF-8 file
        return System.Text.Encoding.Default;
      }
    }

    #region Save all
    public void SaveAll()
    {
      string file;

      // save the description
      if ((textInputState)this.tbDescription.Tag == changed)
      {
        // The job takes the new file name only after the write succeeds; a failed write is reported.
        string descName = this.tbFilenameDescription.Text.Trim();
        // A rooted name in the box is used as is; a bare name lands in reportPath.
        file = System.IO.Path.Combine(reportPath, descName);

        try
        {
          // StreamWriter writes UTF-8 here, so a file saved with accented text loads back through
          // the "Ã" check in DetectEncoding.
          // An empty name unlinks the description; there is nothing to write.
          if (descName.Length > 0)
          {
            System.IO.TextWriter output = new System.IO.StreamWriter(file);
            output.Write(tbDescription.Text);
            output.Close();
          }
          this.m_job.jobDesc = descName;
        }
        catch (Exception ex)
        {
          // The job keeps its old name, and the method goes on to the note and the remaining
          // fields.
          MessageBox.Show(ex.Message);
        }
      }

      // save the note
      if ((textInputState)this.tbNote.Tag == changed)
      {
        // Follows the same rules as the description above: write only a non-empty name, then store
        // the name on the job.
        string noteName = this.tbFilenameNote.Text.Trim();
        file = System.IO.Path.Combine(reportPath, noteName);
        try
        {
          if (noteName.Length > 0)
          {
            System.IO.TextWriter output = new
            System.IO.StreamWriter(file);
            output.Write(tbNote.Text);
            output.Close();
          }
          this.m_job.jobNote = noteName;
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
      }

      // save the help 
      m_job.hlpFile = this.tbHelpfile.Text.Trim();
      // Empty or non-numeric text leaves hlpIndex as it was; "12" sets 12, "abc" keeps the old
      // value.
      if (tbHelpIndex.Text.Trim().Length > 0)
      {
        int index = 0;
        if (int.TryParse(tbHelpIndex.Text.Trim(), out index))
          m_job.hlpIndex = index;
      }

      // save the link
      m_job.videoFile = tbLinkLocation.Text.Trim();
    }
    #endregion

    #region Browse
    /// <summary>
    /// CheckFileExists is off so a new name can be typed. Only the bare file name is kept, and
    /// LoadText, Refresh and SaveAll later combine it with reportPath, so a file picked in another
    /// folder is read once from where it is but afterwards read from and written to reportPath.
    /// </summary>
    private void btnBrowseDescFilename_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = Properties.Resources.TextFiles + " (*.txt)|*.txt|" + Properties.Resources.AllFiles + " (*.*)|*.*";
      openFileDialog.DefaultExt = "txt";
      openFileDialog.Title = Properties.Resources.OpenMntDesc;

      openFileDialog.Multiselect = false;
      openFileDialog.ValidateNames = true;
      openFileDialog.InitialDirectory = reportPath;
      openFileDialog.AutoUpgradeEnabled = true;
      openFileDialog.CheckFileExists = false;
      if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.SafeFileName.Length > 0)
      {
        this.tbFilenameDescription.Text = openFileDialog.SafeFileName;
        // Setting either box fires a TextChanged handler, so SaveAll will write this text under
        // the chosen name.
        this.tbDescription.Text = this.LoadContentText(openFileDialog.FileName);
      }
    }
    private void btnBrowseNoteFilename_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = Properties.Resources.TextFiles + " (*.txt)|*.txt|" + Properties.Resources.AllFiles + " (*.*)|*.*";
      openFileDialog.DefaultExt = "txt";
      openFileDialog.Title = Properties.Resources.OpenMntNote;

      openFileDialog.Multiselect = false;
      openFileDialog.ValidateNames = true;
      openFileDialog.InitialDirectory = reportPath;
      openFileDialog.AutoUpgradeEnabled = true;
      openFileDialog.CheckFileExists = false;
      if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.SafeFileName.Length > 0)
      {
        this.tbFilenameNote.Text = openFileDialog.SafeFileName;
        this.tbNote.Text = this.LoadContentText(openFileDialog.FileName);
      }
    }
    /// <summary>
    /// Unlike the text tabs, the full path is stored, and the file must exist.
    /// </summary>
    private void btnBrowseHelpfile_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = Properties.Resources.HelpFiles + " (*.hlp;*.txt;*.chm)|*.hlp;*.txt;*.chm|" + Properties.Resources.AllFiles + " (*.*)|*.*";
      openFileDialog.DefaultExt = "hlp";
      openFileDialog.Title = Properties.Resources.OpenMntHelpFiles;
      openFileDialog.Multiselect = false;
      openFileDialog.ValidateNames = true;
      openFileDialog.InitialDirectory = reportPath;
      openFileDialog.AutoUpgradeEnabled = true;
      openFileDialog.CheckFileExists = true;
      if (openFileDialog.ShowDialog() == DialogResult.OK)
        this.tbHelpfile.Text = openFileDialog.FileName;
    }
    /// <summary>
    /// The full path is stored; the file need not exist but its folder must.
    /// </summary>
    private void btnBrowseLink_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = Properties.Resources.VideoFiles + " (*.avi)|*.avi|" + Properties.Resources.WordFiles + " (*.doc,*.docx)|*.doc,*.docx|" + Properties.Resources.PdfFiles + " (*.pdf)|*.pdf|" + Properties.Resources.AllFiles + " (*.*)|*.*";
      openFileDialog.DefaultExt = "doc";
      openFileDialog.Title = Properties.Resources.OpenMntLink;
      openFileDialog.Multiselect = false;
      openFileDialog.ValidateNames = true;
      openFileDialog.InitialDirectory = reportPath;
      openFileDialog.AutoUpgradeEnabled = true;
      openFileDialog.CheckFileExists = false;
      openFileDialog.CheckPathExists = true;
      if (openFileDialog.ShowDialog() == DialogResult.OK)
        this.tbLinkLocation.Text = openFileDialog.FileName;
    }

    /// <summary>
    /// A folder path goes into the same box as a file link, and btnViewLink_Click passes either on
    /// unchanged.
    /// </summary>
    void btnBrowseFolder_Click(object sender, EventArgs e)
    {
      System.Windows.Forms.FolderBrowserDialog folderDialog = new FolderBrowserDialog();
      folderDialog.SelectedPath = reportPath;
      folderDialog.ShowNewFolderButton = true;
      if (folderDialog.ShowDialog() == DialogResult.OK)
        this.tbLinkLocation.Text = folderDialog.SelectedPath;
    }

    #endregion

    #region Text changed event

    private void tbDescription_TextChanged(object sender, EventArgs e)
    {
      tbDescription.Tag = changed;
    }

    /// <summary>
    /// A name change marks the text box, not the name box, so renaming alone makes SaveAll write
    /// the current text under the new name.
    /// </summary>
    private void tbFilenameDescription_TextChanged(object sender, EventArgs e)
    {
      tbDescription.Tag = changed;
    }

    private void tbNote_TextChanged(object sender, EventArgs e)
    {
      tbNote.Tag = changed;
    }

    private void tbFilenameNote_TextChanged(object sender, EventArgs e)
    {
      tbNote.Tag = changed;
    }

    #endregion

    #region Viewers
    /// <summary>
    /// Reloads from reportPath and drops unsaved edits; the reload still marks the box changed
    /// through its TextChanged handler.
    /// </summary>
    private void btnRefreshDescription_Click(object sender, EventArgs e)
    {
      this.tbDescription.Text = this.LoadText(this.tbFilenameDescription.Text.Trim());
    }

    private void btnRefreshNote_Click(object sender, EventArgs e)
    {
      this.tbNote.Text = this.LoadText(this.tbFilenameNote.Text.Trim());
    }

    /// <summary>
    /// Each branch passes the same lowercased, trimmed string to MainForm.openDocument, so the
    /// extension checks do not alter what happens; any exception is shown to the user.
    /// </summary>
    private void btnViewLink_Click(object sender, EventArgs e)
    {
      if (tbLinkLocation.Text.Trim().Length > 0)
      {
        string link = tbLinkLocation.Text.ToLower().Trim();

        try
        {
          if (link.EndsWith(".avi"))
          {
            MainForm.openDocument(link);
          }
          else if (link.EndsWith(".doc"))
          {
            MainForm.openDocument(link);
          }
          else if (link.EndsWith(".docx"))
          {
            MainForm.openDocument(link);
          }
          else if (link.StartsWith("http:/") || link.EndsWith(".htm") || link.EndsWith(".html"))
          {
            MainForm.openDocument(link);
          }
          else
          {
            MainForm.openDocument(link);
          }
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
      }
    }

    /// <summary>
    /// A .chm opens at its default page; a .hlp opens with the index text as keyword unless it is
    /// "0". Any other extension does nothing.
    /// </summary>
    private void btnViewHelpfile_Click(object sender, EventArgs e)
    {
      if (tbHelpfile.Text.ToLower().Trim().EndsWith(".chm"))
        Help.ShowHelp(this, this.tbHelpfile.Text.Trim());

      else if (tbHelpfile.Text.ToLower().Trim().EndsWith(".hlp"))
      {
        if (tbHelpIndex.Text != "0")
          Help.ShowHelp(this, this.tbHelpfile.Text.Trim(), this.tbHelpIndex.Text);
        else
          Help.ShowHelp(this, this.tbHelpfile.Text.Trim());
      }
    }

    #endregion

    #region Help file events

    private void linkWinHlp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Starts whatever the link label's text names through the shell.
      System.Diagnostics.Process.Start(this.linkWinHlp.Text);
    }

    private void tbHelpfile_TextChanged(object sender, EventArgs e)
    {
      // This handler only shows the link and label; it never hides them when the name changes
      // again.
      if (tbHelpfile.Text.ToLower().Trim().EndsWith(".hlp") && osInfo.Version.Major >= 6)
      {
        this.linkWinHlp.Visible = true;
        this.labelWinHlp.Visible = true;
      }
    }

    #endregion


  }
}
