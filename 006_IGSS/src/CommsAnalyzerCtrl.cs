namespace IGSS
{
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Code behind for CommsAnalyzerCtrl class.
  /// </summary>
  public partial class CommsAnalyzerCtrl : UserControl
  {
    private CommsPacketMgr PacketMgr = null;

    #region Properties

    /// <summary>
    /// List of packets
    /// </summary>
    public CommsListCtrl CommsList
    { get { return commsListCtrl; } }

    #endregion

    #region Constructor/Destructor

    /// <summary>
    /// Constructor
    /// </summary>
    public CommsAnalyzerCtrl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Initialization
    /// </summary>
    /// <param name="packetMgr">The shared packet manager</param>
    public void Initialize(CommsPacketMgr packetMgr)
    {
      PacketMgr = packetMgr;

      // All child controls share this one packet manager; packetMgr must not be null because it is
      // dereferenced here.
      commsListCtrl.Initialize(PacketMgr, PacketMgr.Packets);
      commsStatusCtrl.Initialize(PacketMgr, PacketMgr.Status);
      commsStatisticsCtrl.Initialize(PacketMgr, PacketMgr.Statistics);
      commsFilterCtrl.Initialize(PacketMgr, PacketMgr.Options, PacketMgr.Filters);
      commsDataPacketCtrl.Initialize(PacketMgr, PacketMgr.Options);
    }

    /// <summary>
    /// Termination
    /// </summary>
    public void Terminate()
    {
      // Children are terminated in reverse order of initialization.
      commsDataPacketCtrl.Terminate();
      commsFilterCtrl.Terminate();
      commsStatisticsCtrl.Terminate();
      commsStatusCtrl.Terminate();
      commsListCtrl.Terminate();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Returns the filter panel
    /// </summary>
    /// <returns>The filter panel</returns>
    public Panel GetFilterPanel()
    {
      return (filterPanel);
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// List of packets has changed selection; update packet panel.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="thePacket">Changed packet</param>
    private void commsListCtrl_SelectedChangedEvent(object sender, CommsPacket thePacket)
    {
      // Only restarts the timer; the detail view updates on the tick, so quick selection changes
      // lead to one ShowPacket call. The timer keeps the WinForms default interval of 100 ms.
      packetChangedTimer.Enabled = true;
    }

    /// <summary>
    /// Timer to delay packet detail update for a split second.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void packetChangedTimer_Tick(object sender, EventArgs e)
    {
      // Stopped first so one burst of selection changes yields exactly one refresh.
      packetChangedTimer.Enabled = false;

      CommsPacket selectedPacket = commsListCtrl.GetSelectedPacket();
      // selectedPacket may be null, which clears the detail view.
      commsDataPacketCtrl.ShowPacket(selectedPacket);
    }

    /// <summary>
    /// Context menu is about to be displayed; update menu items accordingly.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void contextPacketMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      CommsPacket selectedPacket = commsListCtrl.GetSelectedPacket();

      menuCreateFilterFromPacket.Enabled = (selectedPacket != null);
    }

    /// <summary>
    /// Context menu item selected for creating a filter from the given packet.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event aruments</param>
    private void menuCreateFilterFromPacket_Click(object sender, EventArgs e)
    {
      CommsPacket selectedPacket = commsListCtrl.GetSelectedPacket();
      if (selectedPacket != null)
      {
        CommsFilterItem newFilter = commsFilterCtrl.CreateFilterFromPacket(selectedPacket);
        // Filtering is switched on only when a non-empty filter was actually created.
        if ((newFilter != null) && (!newFilter.IsEmpty()))
        {
          commsFilterCtrl.EnableFiltering(true);
        }
      }
    }

    /// <summary>
    /// Context menu is about to be displayed; update menu items accordingly.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event arguments</param>
    private void contextValueMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      CommsPacket selectedPacket = commsListCtrl.GetSelectedPacket();
      int wordOffset = commsDataPacketCtrl.GetSelectedWordOffset();

      // A word offset of -1 means no single value row is selected.
      menuCreateFilterFromValue.Enabled = ((selectedPacket != null) && (wordOffset >= 0));
    }

    /// <summary>
    /// Context menu item selected for creating a filter from the given packet and specific value.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="e">Event aruments</param>
    private void menuCreateFilterFromValue_Click(object sender, EventArgs e)
    {
      CommsPacket selectedPacket = commsListCtrl.GetSelectedPacket();
      int wordOffset = commsDataPacketCtrl.GetSelectedWordOffset();
      // Checked again because the selection may have changed since the menu opened.
      if ((selectedPacket != null) && (wordOffset >= 0))
      {
        CommsFilterItem newFilter = commsFilterCtrl.CreateFilterFromPacket(selectedPacket);
        if ((newFilter != null) && (!newFilter.IsEmpty()))
        {
          // Restricts the new filter to the selected word; the count flag is turned off and the
          // count is left at 1.
          newFilter.UseWordOffset = true;
          newFilter.FilterWordOffset = wordOffset;
          newFilter.UseWordCount = false;
          newFilter.FilterWordCount = 1;

          // The filter list and its controls are refreshed before filtering is enabled, so the
          // changed filter is the one applied.
          commsFilterCtrl.UpdateSelectedFilter();
          commsFilterCtrl.UpdateFilterControls();
          commsFilterCtrl.EnableFiltering(true);
        }
      }
    }

    #endregion
  }
}
