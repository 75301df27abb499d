/*
 * Binds a caller-owned options object and filter list to a set of WinForms controls and keeps the
 * two in step. Initialize stores the packet manager, options and filter list, fills the three
 * combo boxes, then pushes the current state into the controls through UpdateDisplay. From then on
 * data flows two ways. The Update methods copy model state into the controls while the
 * IgnoreEvents counter is raised, and the UI handlers copy control state back into TheOptions,
 * TheFilters or the selected CommsFilterItem only when that counter is zero. SelectedFilter
 * follows the list selection and decides which filter the detail controls edit, so Initialize must
 * run before the user can change anything.
 */
namespace IGSS
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ComponentModel;

    using IGSS;

    /// <summary>
    /// Summary description for CommsFilterCtrl: a control that allows
    /// the user to specify display options for TCP packets and to
    /// set up filters that only display certain types of packets.
    /// This version of the control may be used at the same time as
    /// other CommsFilterCtrls, if they are associated with other
    /// CommsPacketMgr objects.
    /// </summary>
    public partial class CommsFilterCtrl : UserControl
    {
        /// <summary>
        /// Supplied by Initialize. Its com member provides the extended type names and the driver
        /// list, and every filter added through this control is pointed at it.
        /// </summary>
        private CommsPacketMgr PacketMgr;
        /// <summary>
        /// Caller-owned filter collection. Every add, remove and clear done here is applied both to
        /// it and to listFilters, so the two hold the same filters.
        /// </summary>
        private CommsFilterList TheFilters;
        /// <summary>
        /// Caller-owned display options, read by UpdateOptions and written by the option handlers.
        /// </summary>
        private CommsOptions TheOptions;

        /// <summary>
        /// The filter whose fields the detail controls show and edit. When it is null,
        /// UpdateFilterControls disables those controls.
        /// </summary>
        private CommsFilterItem SelectedFilter = null;
        // when > 0, ignore events from the UI, because we are just syncing with 
        // the underlying data structures for now...
        int IgnoreEvents;

        /// <summary>
        /// A constructor for this user control.
        /// </summary>
        public CommsFilterCtrl()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Allow the client of this control to set the packet manager, as well as
        /// pointers to a storage place for its options and filters.
        /// </summary>
        /// <param name="packetMgr"></param>
        /// <param name="theOptions"></param>
        /// <param name="theFilters"></param>
        public void Initialize(CommsPacketMgr packetMgr,
            CommsOptions theOptions, CommsFilterList theFilters)
        {
            PacketMgr = packetMgr;
            TheOptions = theOptions;
            TheFilters = theFilters;

            // Categories whose display string is null are not offered in the combo.
            comboCategory.Items.Clear();
            foreach (CommsPacket.PacketCategory theCategory in Enum.GetValues(
                typeof(CommsPacket.PacketCategory)))
            {
                string name = CommsPacket.CategoryDisplayString(theCategory);
                if (name != null)
                {
                    comboCategory.Items.Add(new ComboItem<CommsPacket.PacketCategory>(theCategory, name));
                }
            }

            // Each ext type keeps its index i as the item id, so ShowPacketExtTypeID is an index
            // into com.extypes. Entries with empty names are skipped, so combo positions can
            // differ from ids. Example: if extypes[1] has an empty name, the second combo item
            // carries id 2.
            for (int i = 0; i < PacketMgr.com.extypes.Count; i++)
            {
                string extName = PacketMgr.com.extypes[i].name;
                if (!StringUtils.IsEmpty(extName))
                {
                    comboShowAs.Items.Add(new ComboItem<int>(i, extName));
                }
            }

            // The true argument is passed straight to listStartingDrivers. Each returned driver is
            // listed by its long name with its DRVID as the item id.
            List<DRVID> DriversWithFilters = sharedMem.listStartingDrivers(PacketMgr.com, true);
            foreach (DRVID theDriver in DriversWithFilters)
            {
                string name = sharedMem.getDriverLongName(theDriver);
                comboDriver.Items.Add(new ComboItem<DRVID>(theDriver, name));
            }
            // look at our current options, and update the display
            UpdateDisplay();
        }

        /// <summary>
        /// Lets the client free up anything allocated in Initialize.
        /// Note that this is no longer needed, as there is no static
        /// data to clean up.
        /// </summary>
        public void Terminate()
        {
        }

        /// <summary>
        /// Allow the client to create a filter aimed at this packet.
        /// </summary>
        /// <param name="thePacket"></param>
        public CommsFilterItem CreateFilterFromPacket(CommsPacket thePacket)
        {
            // The category is always copied. Every other field is copied and switched on only when
            // the packet has a value for it, where -1 (or DRVID.UNDEFINED for the driver) means
            // absent. Example: a packet with NodeNo 3 and DataGroup -1 yields UseNodeNo true and
            // FilterNodeNo 3, while UseDataGroup keeps its default.
            CommsFilterItem theFilter = new CommsFilterItem();
            theFilter.IsEnabled = true;

            theFilter.UseCategory = true;
            theFilter.FilterCategory = thePacket.Category;

            if (thePacket.DriverID != DRVID.UNDEFINED)
            {
                theFilter.UseDriverID = true;
                theFilter.FilterDriverID = thePacket.DriverID;
            }

            if (thePacket.NodeNo != -1)
            {
                theFilter.UseNodeNo = true;
                theFilter.FilterNodeNo = thePacket.NodeNo;
            }
            if (thePacket.DataGroup != -1)
            {
                theFilter.UseDataGroup = true;
                theFilter.FilterDataGroup = thePacket.DataGroup;
            }
            if (thePacket.WordOffset != -1)
            {
                theFilter.UseWordOffset = true;
                theFilter.FilterWordOffset = thePacket.WordOffset;
            }
            if (thePacket.WordCount != -1)
            {
                theFilter.UseWordCount = true;
                theFilter.FilterWordCount = thePacket.WordCount;
            }
            // Adds the filter to both the list box and TheFilters, and selects it so the detail
            // controls show it at once.
            AddFilter(theFilter, true);
            return theFilter;
        }

        /// <summary>
        /// Turns filtering on or off.
        /// </summary>
        /// <param name="doFilter"></param>
        public void EnableFiltering(bool doFilter)
        {
            // Setting Checked raises checkEnableFilter_CheckedChanged, which copies the value into
            // TheFilters.IsEnabled when no sync is in progress.
            checkEnableFilter.Checked = doFilter;
        }

        /// <summary>
        /// Add a filter to the list of filters.
        /// </summary>
        /// <param name="theFilter"></param>
        private void AddFilter(CommsFilterItem theFilter, bool selectIt)
        {
            // Adding an item with a checked state can raise ItemCheck. The raised counter keeps
            // listFilters_ItemCheck from writing back while the item is being added.
            IgnoreEvents++;
            try
            {
                // Set here as well as in buttonAdd_Click, so filters built by
                // CreateFilterFromPacket also get the manager.
                theFilter.PacketMgr = this.PacketMgr;

                listFilters.Items.Add(theFilter, theFilter.IsEnabled);
                TheFilters.AddNewFilter(theFilter);
            }
            finally
            {
                IgnoreEvents--;
            }
            // when we create the filter for the first time, we want it to be
            // selected...
            if (theFilter != null && selectIt)
            {
                // This runs after the counter drops, and listFilters_SelectedValueChanged does not
                // check the counter anyway. SelectedFilter therefore moves to the new filter.
                listFilters.SelectedItem = theFilter;
            }
            // When selectIt is false, this redraws the controls for whichever filter was already
            // selected.
            UpdateFilterControls();
        }

        /// <summary>
        /// Resyncs the whole UI from the model. The nested Update methods raise the counter again,
        /// which is why it is a counter and not a flag: returning from an inner call brings it back
        /// to 1, not 0.
        /// </summary>
        private void UpdateDisplay()
        {
            IgnoreEvents++;
            try
            {

                // Update the string format
                UpdateOptions();

                // Update the filter list and the filter contents
                UpdateFilterList();
                // Rebuilding the list clears its selection, so this normally leaves SelectedFilter
                // null and the detail controls disabled.
                SelectedFilter = listFilters.SelectedItem as CommsFilterItem;
                UpdateFilterControls();
            }
            finally
            {
                IgnoreEvents--;
            }
        }

        private void UpdateOptions()
        {
            IgnoreEvents++;
            try
            {
                checkUTC.Checked = TheOptions.ShowUTCTimestamps;
                checkLimitToFilter.Checked = TheOptions.LimitToFilterOffsets;
                // Selects the combo item whose id matches the stored ext type index.
                ComboItem<int>.setSelectedItem(comboShowAs, TheOptions.ShowPacketExtTypeID);
            }
            finally
            {
                IgnoreEvents--;
            }
        }

        private void UpdateFilterList()
        {
            IgnoreEvents++;
            try
            {

                // This assignment happens under the raised counter, so it does not write back into
                // TheFilters.
                checkEnableFilter.Checked = TheFilters.IsEnabled;

                listFilters.Items.Clear();
                foreach (CommsFilterItem theFilter in TheFilters.FilterList)
                {
                    listFilters.Items.Add(theFilter, theFilter.IsEnabled);
                }
            }
            finally
            {
                IgnoreEvents--;
            }
        }

        /// <summary>
        /// Tells the display that the name of the currently selected filter has gone stale,
        /// and needs to be reconstructed from the filter contents.
        /// </summary>
        public void UpdateSelectedFilter()
        {
            // Repainting the list makes each entry redraw its text from the filter's current
            // fields. The per-field handlers call this after every change.
            listFilters.Refresh();
        }

        /// <summary>
        /// Update the state of the controls to reflect the current setting.
        /// </summary>
        public void UpdateFilterControls()
        {
            // The raised counter stops the assignments below from firing the per-field handlers.
            // Those handlers would otherwise write the values back and call this method again.
            IgnoreEvents++;
            try
            {
                if (SelectedFilter == null)
                {
                    buttonRemove.Enabled = false;
                    buttonClear.Enabled = false;
                    // A chained assignment is evaluated right to left, so the combo is disabled,
                    // then the checkbox is unchecked and disabled.
                    checkCategory.Enabled = checkCategory.Checked = comboCategory.Enabled = false;
                    checkDriver.Enabled = checkDriver.Checked = comboDriver.Enabled = false;
                    // Clearing the driver combo also happens under the counter, so
                    // comboDriver_SelectedIndexChanged does not cast a null item.
                    comboDriver.SelectedItem = null;
                    checkNode.Enabled = checkNode.Checked = numericNode.Enabled = false;
                    checkGroup.Enabled = checkGroup.Checked = numericGroup.Enabled = false;
                    checkOffset.Enabled = checkOffset.Checked = numericOffset.Enabled = false;
                    checkCount.Enabled = checkCount.Checked = numericCount.Enabled = false;
                    checkData.Enabled = checkData.Checked = numericData.Enabled = false;
                }
                else
                {
                    buttonRemove.Enabled = true;
                    buttonClear.Enabled = true;

                    // Update category
                    checkCategory.Enabled = true;
                    // The checkbox stays enabled so the user can switch the criterion on. The
                    // value control is enabled only while the criterion is in use.
                    checkCategory.Checked = comboCategory.Enabled = SelectedFilter.UseCategory;
                    ComboItem<CommsPacket.PacketCategory>.setSelectedItem(
                        comboCategory, SelectedFilter.FilterCategory);

                    // Update driver ID
                    checkDriver.Enabled = true;
                    checkDriver.Checked = comboDriver.Enabled = SelectedFilter.UseDriverID;
                    ComboItem<DRVID>.setSelectedItem(
                       comboDriver, SelectedFilter.FilterDriverID);

                    checkNode.Enabled = true;
                    checkNode.Checked = numericNode.Enabled = SelectedFilter.UseNodeNo;
                    // NumericUpDown.Value throws ArgumentOutOfRangeException outside
                    // Minimum..Maximum. The stored value must therefore fit the designer range,
                    // which has a Maximum of 99999 for node, group, offset and count.
                    numericNode.Value = SelectedFilter.FilterNodeNo;

                    checkGroup.Enabled = true;
                    checkGroup.Checked = numericGroup.Enabled = SelectedFilter.UseDataGroup;
                    numericGroup.Value = SelectedFilter.FilterDataGroup;

                    checkOffset.Enabled = true;
                    checkOffset.Checked = numericOffset.Enabled = SelectedFilter.UseWordOffset;
                    numericOffset.Value = SelectedFilter.FilterWordOffset;

                    checkCount.Enabled = true;
                    checkCount.Checked = numericCount.Enabled = SelectedFilter.UseWordCount;
                    numericCount.Value = SelectedFilter.FilterWordCount;

                    checkData.Enabled = true;
                    checkData.Checked = numericData.Enabled = SelectedFilter.UseData;
                    // The designer sets the data spinner's Maximum to 65535.
                    numericData.Value = SelectedFilter.FilterData;

                }
            }
            finally
            {
                IgnoreEvents--;
            }
        }

        // Callbacks from the UI
        private void checkUTC_CheckedChanged(object sender, EventArgs e)
        {
            // Handlers of this form act only on changes the user makes, not on those made while
            // syncing.
            if (IgnoreEvents == 0)
            {
                TheOptions.ShowUTCTimestamps = checkUTC.Checked;
            }
        }

        private void checkLimitToFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0)
            {
                TheOptions.LimitToFilterOffsets = checkLimitToFilter.Checked;
            }
        }

        private void comboShowAs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0)
            {
                // The id is the extypes index stored by Initialize, not the combo position.
                TheOptions.ShowPacketExtTypeID = ((ComboItem<int>)(comboShowAs.SelectedItem)).id;
            }
        }

        private void checkEnableFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0)
            {
                TheFilters.IsEnabled = checkEnableFilter.Checked;
            }
        }

        private void listFilters_SelectedValueChanged(object sender, EventArgs e)
        {
            // There is no IgnoreEvents check here, so selection changes made by code in AddFilter
            // and buttonRemove_Click also move SelectedFilter.
            SelectedFilter = listFilters.SelectedItem as CommsFilterItem;
            UpdateFilterControls();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Create a new filter
            CommsFilterItem theFilter = new CommsFilterItem();
            theFilter.PacketMgr = this.PacketMgr;
            theFilter.IsEnabled = true;
            // AddFilter selects the new empty filter, so its fields can be set straight away.
            AddFilter(theFilter, true);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            IgnoreEvents++;
            try
            {
                int itemNo = listFilters.SelectedIndex;
                if (itemNo >= 0)
                {
                    // The filter is removed from TheFilters by object and from the list by
                    // position.
                    TheFilters.RemoveFilter(listFilters.Items[itemNo] as CommsFilterItem);
                    listFilters.Items.RemoveAt(itemNo);

                    // Selects the item that moved into the removed slot, or the new last item.
                    // Example: with three filters, removing index 2 leaves two, so index 1 is
                    // selected. Removing the only filter gives -1, and nothing is selected.
                    if (itemNo >= listFilters.Items.Count)
                    {
                        itemNo = listFilters.Items.Count - 1;
                    }
                    if (itemNo >= 0)
                    {
                        listFilters.SelectedIndex = itemNo;
                    }
                }

            }
            finally
            {
                IgnoreEvents--;
            }
            // Called after the counter drops, so the controls reflect whatever the selection
            // became.
            UpdateFilterControls();
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            IgnoreEvents++;
            try
            {
                // Both the collection and the list are emptied, keeping them in step.
                TheFilters.RemoveAllFilters();
                listFilters.Items.Clear();
            }
            finally
            {
                IgnoreEvents--;
            }
            // Reset here so that the cleared filters can no longer be edited through the detail
            // controls.
            SelectedFilter = null;
            UpdateFilterControls();
        }

        private void listFilters_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (IgnoreEvents == 0)
            {
                // ItemCheck fires before the check state changes, so the new state is read from
                // e.NewValue rather than from the list.
                CommsFilterItem theItem = listFilters.Items[e.Index] as CommsFilterItem;
                theItem.IsEnabled = e.NewValue == CheckState.Checked;
            }
        }

        private void checkCategory_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                // Each field handler writes one value to SelectedFilter, redraws the list text,
                // then resyncs the controls. The resync is what enables or disables the matching
                // value control after a checkbox toggle.
                SelectedFilter.UseCategory = checkCategory.Checked;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void comboCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                // The item id is the enum value itself, as filled in by Initialize.
                SelectedFilter.FilterCategory = ((ComboItem<CommsPacket.PacketCategory>)
                    (comboCategory.SelectedItem)).id;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void checkDriver_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                SelectedFilter.UseDriverID = checkDriver.Checked;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void comboDriver_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                // The item id is the DRVID taken from the driver list built in Initialize.
                SelectedFilter.FilterDriverID = ((ComboItem<DRVID>)(comboDriver.SelectedItem)).id;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void checkNode_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                SelectedFilter.UseNodeNo = checkNode.Checked;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void numericNode_ValueChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                // The spinner's decimal is cast to int. The designer Maximum keeps it well inside
                // int range.
                SelectedFilter.FilterNodeNo = (int)numericNode.Value;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void checkGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                SelectedFilter.UseDataGroup = checkGroup.Checked;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void numericGroup_ValueChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                SelectedFilter.FilterDataGroup = (int)numericGroup.Value;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void checkOffset_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                SelectedFilter.UseWordOffset = checkOffset.Checked;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void numericOffset_ValueChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                // Same pattern as the node handler: write the value, redraw the list text, resync
                // the controls.
                SelectedFilter.FilterWordOffset = (int)numericOffset.Value;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void checkCount_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                SelectedFilter.UseWordCount = checkCount.Checked;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void numericCount_ValueChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                SelectedFilter.FilterWordCount = (int)numericCount.Value;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void checkData_CheckedChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                SelectedFilter.UseData = checkData.Checked;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }

        private void numericData_ValueChanged(object sender, EventArgs e)
        {
            if (IgnoreEvents == 0 && SelectedFilter != null)
            {
                // Values here are capped at 65535 by the designer, not 99999 as for the other
                // spinners.
                SelectedFilter.FilterData = (int)numericData.Value;
                UpdateSelectedFilter();
                UpdateFilterControls();
            }
        }
    }
}
