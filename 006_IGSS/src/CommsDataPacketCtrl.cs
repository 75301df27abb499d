namespace IGSS
{
  using System;
  using System.Windows.Forms;

  /// <summary>
  /// Code behind for CommsDataPacketCtrl class.
  /// </summary>
  public partial class CommsDataPacketCtrl : UserControl
  {
    private CommsPacketMgr PacketMgr = null;
    private CommsOptions TheOptions = null;
    private CommsPacket CurrentPacket = null;
    /// <summary>
    /// Null when no external type is chosen, in which case the external column is hidden.
    /// </summary>
    private EXTYPE ShowPacketTypeInfo = null;

    /// <summary>
    /// Constructor
    /// </summary>
    public CommsDataPacketCtrl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Initialization
    /// </summary>
    /// <param name="packetMgr">The shared packet manager</param>
    /// <param name="theOptions">The shared options</param>
    public void Initialize(CommsPacketMgr packetMgr, CommsOptions theOptions)
    {
      PacketMgr = packetMgr;
      TheOptions = theOptions;

      // Must run before SetColumnWidths, because the widths depend on the type's bit length.
      GetExternalTypeInformation();
      SetColumnWidths();

      // Terminate removes this handler. Terminate requires Initialize to have run first, since
      // TheOptions is dereferenced.
      TheOptions.OptionsChangedEvent += OptionsChangedEvent;
    }

    /// <summary>
    /// Termination
    /// </summary>
    public void Terminate()
    {
      TheOptions.OptionsChangedEvent -= OptionsChangedEvent;
    }

    /// <summary>
    /// External interpretation options changed.
    /// </summary>
    /// <param name="sender">Event sender</param>
    private void OptionsChangedEvent(Object sender)
    {
      GetExternalTypeInformation();
      SetColumnWidths();

      // Redisplays the current packet in the new format.
      if (CurrentPacket != null)
      {
        ShowPacket(CurrentPacket);
      }
    }

    /// <summary>
    /// Get external type information.
    /// </summary>
    private void GetExternalTypeInformation()
    {
      // An ID of 0 means no external interpretation.
      if (TheOptions.ShowPacketExtTypeID == 0)
      {
        ShowPacketTypeInfo = null;
      }
      else
      {
        ShowPacketTypeInfo = PacketMgr.com.extypes[TheOptions.ShowPacketExtTypeID];
      }
      if (ShowPacketTypeInfo != null)
      {
        externalColumn.Text = ShowPacketTypeInfo.name;
      }
      else
      {
        externalColumn.Text = "";
      }
    }

    /// <summary>
    /// Set the column widths.
    /// </summary>
    private void SetColumnWidths()
    {
      // Words per row are bitlen / 16, with a minimum of 1. For example, bitlen 32 gives 2 and
      // bitlen 8 gives 1.
      int wordCount = (ShowPacketTypeInfo == null) ? 1 : Math.Max(1, ShowPacketTypeInfo.bitlen / 16);

      // Each column is sized to a sample of its widest possible text.
      SetColumnWidth(wordOffsetColumn, FormatWordOffset(0));
      SetColumnWidth(binaryColumn, FormatBinaryData(0));
      SetColumnWidth(hexColumn, FormatHexData(0));

      // The widest decimal is 65535 for one word and 4294967295 for more than one.
      SetColumnWidth(decColumn, FormatDecData((wordCount == 1) ? 0xFFFF : unchecked((uint) - 1)));

      if (ShowPacketTypeInfo == null)
      {
        // A width of 0 hides the external column.
        externalColumn.Width = 0;
      }
      else
      {
        SetColumnWidth(externalColumn, FormatExternalData(0));
      }
    }

    /// <summary>
    /// Set a column width to fit its contents.
    /// </summary>
    /// <param name="theColumn">The column to set</param>
    /// <param name="toFit">Content to fit</param>
    private void SetColumnWidth(ColumnHeader theColumn, string toFit)
    {
      System.Drawing.Graphics g = contentsListView.CreateGraphics();
      System.Drawing.SizeF strSize = g.MeasureString(toFit, contentsListView.Font);

      // Adds 5 pixels of padding on each side of the measured text.
      theColumn.Width = 5 + (int)Math.Ceiling(strSize.Width) + 5;
    }

    /// <summary>
    /// Clears current contents or inserts passed packet (if any).
    /// </summary>
    /// <param name="thePacket">The packet to show or null to clear</param>
    public void ShowPacket(CommsPacket thePacket)
    {
      // Only inbound and outbound data packets have words to list; anything else clears the view.
      if ((thePacket == null)
      || ((thePacket.Category != CommsPacket.PacketCategory.DataInbound)
      && (thePacket.Category != CommsPacket.PacketCategory.DataOutbound)))
      {
        contentsListView.Items.Clear();
        CurrentPacket = null;
      }
      else
      {
        // Repainting is suspended during the fill, and finally guarantees EndUpdate. CurrentPacket
        // changes only after a successful fill.
        contentsListView.BeginUpdate();
        try
        {
          FillList(thePacket);
          CurrentPacket = thePacket;
        }
        finally
        {
          contentsListView.EndUpdate();
        }
      }
    }

    /// <summary>
    /// Return the information associated with the selected value row (if any).
    /// </summary>
    /// <returns>The information associated with the selected value row (if any).</returns>
    private CommsDataPacketValueInfo GetSelectedValueInfo()
    {
      CommsDataPacketValueInfo theInfo = null;
      // A value is returned only when exactly one row is selected; none or several give null.
      if (contentsListView.SelectedItems.Count == 1)
      {
        if (contentsListView.SelectedItems[0].Tag is CommsDataPacketValueInfo)
        {
          theInfo = contentsListView.SelectedItems[0].Tag as CommsDataPacketValueInfo;
        }
      }
      return (theInfo);
    }

    /// <summary>
    /// Returns the word offset associated with the selected value row.
    /// </summary>
    /// <returns>The word offset associated with the selected value row.</returns>
    public int GetSelectedWordOffset()
    {
      CommsDataPacketValueInfo theInfo = GetSelectedValueInfo();
      if (theInfo != null)
      {
        return (theInfo.WordOffset);
      }

      // -1 means no value row; callers test for >= 0.
      return (-1);
    }

    /// <summary>
    /// Format the given word offset.
    /// </summary>
    /// <param name="wordOffset">The value to format</param>
    private String FormatWordOffset(int wordOffset)
    {
      // For example, offset 26 gives "#001A  00026".
      return ("#" + wordOffset.ToString("X4") + "  " + wordOffset.ToString("d5"));
    }

    /// <summary>
    /// Format the given binary data.
    /// </summary>
    /// <param name="theValue">The value to format</param>
    private String FormatBinaryData(ulong theValue)
    {
      string formattedString = "";
      // Two bytes per word, printed lowest byte first. For example, 0x1234 as one word gives
      // "00110100 00010010".
      int maxWords = ((ShowPacketTypeInfo == null) ? 2 : ((2 * Math.Max(1, ShowPacketTypeInfo.bitlen / 16))));
      for (int loop = 0; loop < maxWords; loop++)
      {
        if (loop > 0)
        {
          formattedString += " ";
        }
        formattedString += Convert.ToString((byte)theValue, 2).PadLeft(8, '0');
        theValue >>= 8;
      }
      return (formattedString);
    }

    /// <summary>
    /// Format the given decimal data.
    /// </summary>
    /// <param name="theValue">The value to format</param>
    private String FormatDecData(ulong theValue)
    {
      string formattedString = theValue.ToString();
      return (formattedString);
    }

    /// <summary>
    /// Format the given hex data.
    /// </summary>
    /// <param name="theValue">The value to format</param>
    private String FormatHexData(ulong theValue)
    {
      int wordCount = Math.Max(1, (ShowPacketTypeInfo == null) ? 1 : ShowPacketTypeInfo.bitlen / 16);
      // Four hex digits per word. For example, 0x1A as one word gives "#001A".
      string formattedString = "#" + theValue.ToString("X" + (wordCount * 4).ToString());
      return (formattedString);
    }

    /// <summary>
    /// Format the given external data.
    /// </summary>
    /// <param name="nDummy">Dummy parameter to prototypes of formatters match</param>
    private String FormatExternalData(int nDummy)
    {
      // Fixed 30-character sample used only to measure column width.
      return ("123456789012345678901234567890");
    }

    /// <summary>
    /// Fill the list with contents appropriate for the source packet and my options.
    /// </summary>
    /// <param name="thePacket">The source packet</param>
    private void FillList(CommsPacket thePacket)
    {
      bool foundOffset = false;
      int nextWordOffset = thePacket.WordOffset;
      contentsListView.Items.Clear();
      int maxWords = (ShowPacketTypeInfo == null) ? 1 : (ShowPacketTypeInfo.bitlen / 16);
      if (maxWords <= 0)
      {
        maxWords = 1;
      }

      // get offsets from the filter
      if (TheOptions.LimitToFilterOffsets)
      {
        // Rows are limited only if some filter that passed this packet uses a word offset;
        // otherwise every row is shown.
        foreach (CommsFilterItem currFilter in thePacket.PassedByFilters)
        {
          if (currFilter.UseWordOffset)
          {
            foundOffset = true;
            break;
          }
        }
      }

      while (nextWordOffset < (thePacket.WordOffset + thePacket.WordCount))
      {
        bool includeOffset = (TheOptions.LimitToFilterOffsets && foundOffset) ? false : true;
        // The last row may be shorter. For example, WordOffset 10, WordCount 5 and 2 words per row
        // give rows at 10, 12 and 14 with 2, 2 and 1 words.
        int currWordCount = Math.Min(maxWords, (thePacket.WordOffset + thePacket.WordCount) - nextWordOffset);

        if (TheOptions.LimitToFilterOffsets)
        {
          if (foundOffset)
          {
            foreach (CommsFilterItem currFilter in thePacket.PassedByFilters)
            {
              if (currFilter.UseWordOffset)
              {
                // A row is kept when a filter's offset falls inside the row's word range.
                if ((nextWordOffset <= currFilter.FilterWordOffset) && (currFilter.FilterWordOffset < (nextWordOffset + currWordCount)))
                {
                  includeOffset = true;
                  break;
                }
              }
            }
          }
        }
        if (includeOffset)
        {
          ulong currValue = 0;
          // The word at the highest offset becomes most significant. For example, 0x1234 followed
          // by 0x5678 gives 0x56781234.
          for (int loop = currWordCount - 1; loop >= 0; loop--)
          {
            int diff = nextWordOffset - thePacket.WordOffset;
            int testOffset = diff + loop;
            currValue = (currValue << 16) + thePacket.DataArray[testOffset];
          }

          string[] columns = new string[5];
          columns[0] = FormatWordOffset(nextWordOffset);
          columns[1] = FormatBinaryData(currValue);
          columns[2] = FormatDecData(currValue);
          columns[3] = FormatHexData(currValue);

          if (TheOptions.ShowPacketExtTypeID == 0)
          {
            columns[4] = "";
          }
          else
          {
            // Type 1 is converted to a double and other types to a string; a failed conversion
            // shows "?".
            int externalType = EXTYPE.getType(TheOptions.ShowPacketExtTypeID);
            if (externalType == 1)
            {
              try
              {
                double extValue = DCI2.DCI2DLLex2in_double(currValue, TheOptions.ShowPacketExtTypeID);
                columns[4] = extValue.ToString("g");
              }
              catch
              {
                columns[4] = "?";
              }
            }
            else
            {
              try
              {
                Int16[] TwoValues =
                    {
                    (Int16) thePacket.DataArray[nextWordOffset - thePacket.WordOffset],
                    };
                string extValue = DCI2.DCI2DLLex2in_string(TwoValues, 2, TheOptions.ShowPacketExtTypeID);
                columns[4] = extValue;
              }
              catch
              {
                columns[4] = "?";
              }
            }
          }

          ListViewItem newItem = new ListViewItem(columns);

          CommsDataPacketValueInfo valueInfo = new CommsDataPacketValueInfo();
          valueInfo.WordOffset = nextWordOffset;
          // The Tag carries the offset that GetSelectedWordOffset reads back.
          newItem.Tag = valueInfo;

          contentsListView.Items.Add(newItem);
        }

        // Steps by the full row size, so a short final row ends the loop.
        nextWordOffset += maxWords;
      }
    }

    /// <summary>
    /// Class to maintain information for a displayed packet value.
    /// </summary>
    private class CommsDataPacketValueInfo
    {
      public int WordOffset;
    }
  }
}
