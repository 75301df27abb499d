/*
 * Wraps a native report-storage client so that reports can be added, replaced, renamed, deleted,
 * downloaded and listed, each keyed by a GUID. Every public operation first calls newSession,
 * which closes any open handle and opens a new one on the server and access mode the object was
 * built with. Operations made of two native calls, such as insert, update and download, open a
 * second session between the calls. Native failures arrive as a false or null return plus a code
 * in rc, and each is turned into a dataClientExeption.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace IGSS
{
  public class CGetRmsData : CGetData, System.IDisposable
  {
    /// <summary>
    /// Opens a session and returns its handle, which every other native call here takes first; the
    /// connect result is written into rc.
    /// </summary>
    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern UInt32 initGetRMSData([MarshalAs(UnmanagedType.LPStr)] string lpServerName,
                                      bool remoteAccess,
                                      ref CONNECT_RC rc);

    /// <summary>
    /// Boolean results of these calls come back as a single byte (I1), and rc receives the native
    /// error code when they return false.
    /// </summary>
    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool addFile(UInt32 handle
                                      , [MarshalAs(UnmanagedType.LPStr)] string id
                                      , [MarshalAs(UnmanagedType.LPStr)] string name
                                      , [MarshalAs(UnmanagedType.LPStr)] string ext
                                      , bool hidden
                                      , ref int rc);

    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool renameFile(UInt32 handle
                                      , [MarshalAs(UnmanagedType.LPStr)] string id
                                      , [MarshalAs(UnmanagedType.LPStr)] string newName
                                      , ref int rc);

    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool deleteFile(UInt32 handle, [MarshalAs(UnmanagedType.LPStr)] string id, ref int rc);

    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool updateFile(UInt32 handle
                                    , [MarshalAs(UnmanagedType.LPStr)] string id
                                    , [MarshalAs(UnmanagedType.LPStr)] string path
                                    , ref int rc);
    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool getFile(UInt32 handle
                                    , [MarshalAs(UnmanagedType.LPStr)] string id
                                    , [MarshalAs(UnmanagedType.LPStr)] string path
                                    , ref int rc);
    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I1)]
    private static extern bool requestList(UInt32 handle, ref int rc);

    /// <summary>
    /// Returns a pointer to a raw record for the given id, or null on failure; its fields are read
    /// at fixed byte offsets in getRMSreportFile.
    /// </summary>
    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr getFileInfo(UInt32 handle
                                    , [MarshalAs(UnmanagedType.LPStr)] string id
                                    , ref int rc);

    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr getCurRmsRec(UInt32 handle);

    [DllImport("IGSSdataClient9.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    private static extern void closeGetRmsData(UInt32 handle);
    
    #region CTOR/DTOR
    internal CGetRmsData(string serverName, bool remoteAccess)
      : base(serverName, remoteAccess)
    {}

    /// <summary>
    /// The base is disposed first, then the native session is closed.
    /// </summary>
    public override void Dispose()
    {
      base.Dispose();
      cleanupSession();
    }
    #endregion

    //********************************************************
    // Func   : Close current session
    // Inputs :
    // Outputs:
    //********************************************************
    private void cleanupSession()
    {
      // A zero handle means no session is open, so nothing is closed; resetting it to zero
      // afterwards makes repeated cleanup calls harmless.
      if (m_hndl != 0)
      {
        closeGetRmsData(m_hndl);
      }
      m_hndl = 0;
    }
    //********************************************************
    // Func   : Create new session
    // Inputs :
    // Outputs:
    //********************************************************
    private void newSession()
    {
      // Closing first ensures at most one native handle is held by this object at a time.
      cleanupSession();
      m_hndl = initGetRMSData(m_serverName, m_remoteAccess, ref m_rcInit);
      if (m_rcInit != CONNECT_RC.SUCCESS)
      {
        throw new dataClientExeption("CGetRmsData"
                                    , m_rcInit);
      }
    }

    public void deleteRMSreport(Guid id)
    {
      newSession();
      int rc = 0;
      // Format "D" gives the 36-character hyphenated GUID text, the form every call here uses for
      // ids.
      if (!deleteFile(m_hndl, id.ToString("D"), ref rc))
      {
        throw new dataClientExeption("deleteRMSreport"
                                    , rc);
      }
    }

    public Guid insertRMSreport(string filePath, bool hidden)
    {
      // The id is generated on the client side and returned to the caller as the report's key.
      Guid id = System.Guid.NewGuid();
      string name = System.IO.Path.GetFileNameWithoutExtension(filePath);
      // GetExtension includes the leading dot, which Substring(1) drops; for "C:\r\sales.pdf" name
      // is "sales" and ext is "pdf". A path with no extension yields an empty string, and
      // Substring(1) then throws ArgumentOutOfRangeException.
      string ext = System.IO.Path.GetExtension(filePath).Substring(1);
      int rc = 0;

      newSession();
      // Insertion takes two steps: addFile registers the entry, then updateFile, on a fresh
      // session, sends the file content.
      if (addFile(m_hndl, id.ToString("D"), name, ext, hidden, ref rc))
      {
        newSession();
        if (updateFile(m_hndl, id.ToString("D"), filePath, ref rc))
        {
          return id;
        }
        else
        {
          throw new dataClientExeption("insertRMSreport, updateFile", rc);
        }
      }
      else
      {
        throw new dataClientExeption("insertRMSreport, addFile", rc);
      }
    }
    //********************************************************
    // Func   : Update a RMS report
    // Inputs : id        - id of report to update
    //          filePath  - path of new report file
    // Outputs:
    //********************************************************
    public void updateRMSreport(Guid id, string filePath)
    {
      // Only the base name is used for the rename, so "C:\r\q3.xlsx" renames the report to "q3";
      // the stored extension is not passed on by this method.
      string name = System.IO.Path.GetFileNameWithoutExtension(filePath);
      int rc = 0;
      newSession();
      if (renameFile(m_hndl, id.ToString("D"), name, ref rc))
      {
        newSession();
        if (!updateFile(m_hndl, id.ToString("D"), filePath, ref rc))
        {
          throw new dataClientExeption("updateRMSreport, updateFile", rc);
        }
      }
      else
      {
        throw new dataClientExeption("updateRMSreport, renameFile", rc);
      }
    }

    //********************************************************
    // Func   : Rename a RMS report
    // Inputs : id        - id of report to update
    //          newName   - new name of report
    // Outputs:
    //********************************************************
    public void renameRMSreport(Guid id, string newName)
    {
      int rc = 0;
      newSession();
      if (!renameFile(m_hndl, id.ToString("D"), newName, ref rc))
      {
        throw new dataClientExeption("renameRMSreport"
                                    , rc);
      }
    }

    //********************************************************
    // Func   : Get a RMS report file
    // Inputs : id        - id of report to get
    // Outputs: filePath  - filename with path to the file
    //********************************************************
    public bool getRMSreportFile(Guid id, ref string filePath)
    {
      // On entry filePath names the target directory; on return it holds the full path of the
      // downloaded file.
      newSession();
      int rc = 0;
      bool res = false;
      string strGuid = id.ToString("D");
      IntPtr bufPtr = getFileInfo(m_hndl, strGuid, ref rc);
      if (IntPtr.Zero != bufPtr)
      {
        // In the returned record the name string starts 40 bytes in and the extension 64 bytes
        // after that, at offset 104.
        bufPtr = IntPtr.Add(bufPtr, 40);
        string fileName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(bufPtr);
        bufPtr = IntPtr.Add(bufPtr, 64);
        string fileExt = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(bufPtr);
        bufPtr = IntPtr.Add(bufPtr, 5);

        // Because filePath is passed by ref, the caller's variable already holds the combined path
        // if getFile then throws; for directory "C:\tmp", name "sales" and ext "pdf" it becomes
        // "C:\tmp\sales.pdf".
        filePath = System.IO.Path.Combine(filePath, string.Format("{0}.{1}", fileName, fileExt));

        newSession();
        res = getFile(m_hndl, strGuid, filePath, ref rc);
        if (!res)
        {
          throw new dataClientExeption("getRMSreportFile, getFile", rc);
        }
      }
      else
      {
        throw new dataClientExeption("getRMSreportFile, getFileInfo", rc);
      }
      // The method either throws or returns true.
      return res;
    }
    //********************************************************
    // Func   : Get a list of reports
    // Inputs :
    // Outputs:
    //********************************************************
    public List<RMSreport> listRMSreports()
    {
      // The list stays null only on the throwing path, so a normal return always gives a list,
      // possibly empty.
      List<RMSreport> list = null;
      int rc = 0;

      newSession();
      if (requestList(m_hndl, ref rc))
      {
        IntPtr bufPtr = IntPtr.Zero;

        list = new List<RMSreport>();
        READSTATE res;
        // Records are pulled one at a time until readNextRecord reports something other than
        // AVAILIBLE_DATA.
        while ((res = readNextRecord(m_hndl, ref rc)) == READSTATE.AVAILIBLE_DATA)
        {
          // A record with a null pointer is skipped rather than treated as an error.
          if (IntPtr.Zero != (bufPtr = getCurRmsRec(m_hndl)))
          {
            RMSreport item = new RMSreport();
            // The id text sits at offset 0 of each record; new Guid throws FormatException if it
            // does not parse.
            string buffer = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(bufPtr);

            bufPtr = IntPtr.Add(bufPtr, 40);
            item.id = new Guid(buffer);

            item.name = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(bufPtr);
            bufPtr = IntPtr.Add(bufPtr, 64);
            item.ext = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(bufPtr);
            bufPtr = IntPtr.Add(bufPtr, 5);
            // The byte at offset 109 (40 + 64 + 5) is the hidden flag, and any nonzero value
            // counts as true.
            item.hidden = (0 == System.Runtime.InteropServices.Marshal.ReadByte(bufPtr)) ? false : true;
            bufPtr = IntPtr.Add(bufPtr, 1);
            list.Add(item);
          }
        }
        // Only FAILED raises an error; any other end state returns the records gathered so far.
        if (READSTATE.FAILED == res)
        {
          throw new dataClientExeption("listRMSreports, readNextRecord", rc);
        }
      }
      else
      {
        throw new dataClientExeption("listRMSreports, requestList", rc);
      }
      return list;
    }
  }
}
