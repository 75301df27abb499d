/*
 * DataServer holds one server entry (ID, name and two address fields) and moves it between a
 * worksheet row and memory. writeToSheet writes four adjacent cells and readFromSheet reads them
 * back, and both record the row in loadedFromRow. Static helpers convert between the ID text and a
 * numeric conf index and look up display names through the workbook's reportServers.srvList, which
 * is keyed by that ID text. Failures while accessing a sheet are caught and logged through the
 * dbglog given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace RMS
{
  public class DataServer
  {

    /// <summary>
    /// Logger used by the catch blocks of both sheet methods.
    /// </summary>
    private IGSS.dbglog m_dbg;

    #region constructor
    public DataServer(IGSS.dbglog dbg)
    {
      m_dbg = dbg;
    }
    #endregion constructor

    #region predefined constants

    // server index value for values from local offline
    public const int SRVIDXLOCAL = 0;
    public const int SRVIDXUNKNOWN = -1;

    #endregion predefined constants

    public string srvID;

    public string name;

    public string addr1;

    public string addr2;

    public int loadedFromRow;

    #region public methods
      
    public bool writeToSheet(Microsoft.Office.Interop.Excel.Worksheet sheet, int r, int c)
    {
      bool bRet = false;
      int idx = 0;
      try
      {
        object[,] valueArray = new object[1, 4];
        // Set before the write, so it holds r even when the write throws.
        loadedFromRow = r;

        valueArray[0, idx++] = srvID;
        valueArray[0, idx++] = name;
        valueArray[0, idx++] = addr1;
        valueArray[0, idx++] = addr2;

        // The range spans four columns (c to c+3) for a four-element array.
        sheet.get_Range(sheet.Cells[r, c],
          sheet.Cells[r, c + 3]).Value2 = valueArray;

        bRet = true;
      }
      catch (Exception e)
      {
        // idx is the number of array slots filled before the failure, not a sheet column.
        m_dbg.logException(0, e, "dataServer.writeToSheet row {0} col {1}", r, idx);
      }
      return bRet;
    }

    public bool readFromSheet(Microsoft.Office.Interop.Excel.Worksheet sheet, int r, int c)
    {
      bool bRet = false;

      loadedFromRow = r;

      try
      {
        Microsoft.Office.Interop.Excel.Range range = sheet.get_Range(sheet.Cells[r, c],
                                                                     sheet.Cells[r, c + 4]);
        // Value2 of a multi-cell range comes back as a 1-based object[,], so the first row is
        // index 1.
        object[,] valueArray = (object[,])range.Value2;

        c = 1; // Arrays start with 1,1 
        
        // Is it a valid server?
        srvID = (string)valueArray[1, c++];
        // An empty or missing ID returns false and leaves name and the address fields unchanged. A
        // cell holding a non-string value makes the cast throw, which ends up in the catch block.
        if (srvID != null && srvID.Length > 0)
        {
          name = (string)valueArray[1, c++];
          addr1 = (string)valueArray[1, c++];
          addr2 = (string)valueArray[1, c++];
          bRet = true;
        }
 
      }
      catch (Exception e)
      {
        m_dbg.logException(0, e, "DataServer.readFromSheet");
        MessageBox.Show(string.Format(Properties.Resources.IDS_ERR_READCELL,
                                          r, c, sheet.Name),
                        Properties.Resources.IDS_CAPTION_RMS,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
      }

      return bRet;
    }
    #endregion

    #region properties
    // Conf index of the server
    public int confIndex
    {
      get
      {
        return confIndexFromID(srvID);
      }
    }


    #endregion
    #region statics

    public static int confIndexFromID(string id)
    {
      // Expects the form built by idFromConfIndex: Substring(4, 9) skips "<SRV" and parses nine
      // digits, so "<SRV000000012>" gives 12.
      return int.Parse(id.Substring(4, 9));
    }

    public static string idFromConfIndex(int index)
    {
      // Inverse of confIndexFromID: for example, 12 becomes "<SRV000000012>".
      return string.Format("<{0}{1:d9}>", "SRV", index);
    }

    public static int confIndexFromName(string name)
    {
      // Linear search where the first server with a matching name wins; with no match the result
      // is SRVIDXUNKNOWN (-1).
      foreach (KeyValuePair<string, DataServer> de in Globals.ThisWorkbook.reportServers.srvList)
        if (de.Value.name == name)
          return de.Value.confIndex;

      return DataServer.SRVIDXUNKNOWN;
    }

    public static string nameFromALMNO(RMSALMNO almno)
    {
      // Server ID 0 means local data; any other value is turned into an ID key for the list
      // lookup.
      if (almno.serverID == DataServer.SRVIDXLOCAL)
        return Properties.Resources.IDS_DATASRV_LOCAL;
      else // a server from the server list
        return Globals.ThisWorkbook.reportServers.srvList[DataServer.idFromConfIndex(almno.serverID)].name;
    }


    public static string nameFromOAN(RMSOBJOAN oan)
    {
      switch (oan.serverType)
      {
        case RMSSERVERTYPE.IGSS_LOCAL:
          return Properties.Resources.IDS_DATASRV_LOCAL;
        case RMSSERVERTYPE.IGSS_FOREIGN:
          return Globals.ThisWorkbook.reportServers.srvList[DataServer.idFromConfIndex(oan.serverID)].name;
        case RMSSERVERTYPE.SQL_FOREIGN:
          return Properties.Resources.IDS_DATASRV_SQL;
      }

      // Reached for any server type not handled above.
      return "???";
    }
    #endregion
  }
}
