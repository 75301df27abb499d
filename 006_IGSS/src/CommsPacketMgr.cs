/*
 * Attaches to shared memory, opens the DCA1 driver interface through DCI2 and pulls driver
 * messages off it so they can be shown as decoded packets. Each SENDPACKET message becomes a
 * CommsPacket with a category, addressing fields and a readable information string. If the filters
 * let it through, it is queued in Packets, and error packets are also queued in Errors. Statistics
 * are updated along the way. The usual order is Connect, then Start (with Pause and Start again to
 * resume), then Stop and Disconnect. Either a 10 ms Windows Forms timer or the caller, through
 * FetchAndProcessNextMessage, drains the message queue; all of it shares the
 * connected/started/paused flags and the running packet counter.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IGSS
{
    /// <summary>
    /// Owns the packet and error lists, filters, statistics and status, and is the only place here
    /// that moves messages from the driver interface into them.
    /// </summary>
    public class CommsPacketMgr
    {
        /// <summary>
        /// Return codes checked only when an error packet's group is DCATCPERR. 257 and 258 turn
        /// the packet into a DCA stop or start notice, and 259 drops it.
        /// </summary>
        private const ushort ETCPSTOPDCA = 257;
        private const ushort ETCPSTARTDCA = 258;
        private const ushort ETCPDEBUG = 259;

        /// <summary>
        /// Status texts are pushed here through SetStatus during Start and Stop; the bool argument
        /// is true only once the analyzer is active.
        /// </summary>
        public CommsStatus Status;
        /// <summary>
        /// Counters bumped by AddThisMessage and cleared by Reset.
        /// </summary>
        public CommsStatistics Statistics;
        /// <summary>
        /// Every packet that passes the filters is queued here, including error packets.
        /// </summary>
        public CommsPacketList Packets;
        /// <summary>
        /// Receives only packets whose head type is ERRPKT, in addition to their entry in Packets.
        /// </summary>
        public CommsPacketList Errors;
        /// <summary>
        /// When IsEnabled is false, no packet is filtered out; otherwise PacketInFilters decides.
        /// </summary>
        public CommsFilterList Filters;

        public CommsOptions Options;
        /// <summary>
        /// Passed to CommsErrorsForm in ShowErrorsForm.
        /// </summary>
        public string HelpFile;

        /// <summary>
        /// These three are filled by attachSharedMemory in Connect; com and sc are handed back by
        /// ref to detachSharedMemory in Disconnect.
        /// </summary>
        internal comCB com;
        internal dbglog dbg;
        internal SysCon sc;

        /// <summary>
        /// Set only after a successful attach, so a failed Connect leaves it false and a later
        /// Connect tries again.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// Set only after DLInit succeeds in Start and cleared in Stop; it guards against
        /// initialising the driver interface twice.
        /// </summary>
        private bool isStarted;
        /// <summary>
        /// While true, FetchAndProcessNextMessage stops processing, even though the timer keeps
        /// ticking.
        /// </summary>
        private bool isPaused;

        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread's message loop, the same thread
        /// that calls the public methods from the forms.
        /// </summary>
        private Timer packetTimer;
        /// <summary>
        /// Counts only packets that were queued, and is used to number them; Reset sets it back to
        /// zero.
        /// </summary>
        private int packetCount;

        /// <summary>
        /// Indexed directly by an error packet's errgrp. The 50 entries cover groups 0 to 49, for
        /// example index 30 to 39 are PLCERR 0 to 9. Any group outside that range is shown as
        /// "UNDEF (Not defined)".
        /// </summary>
        private string[] errGroups = {"NOERR (No error)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)",
                                      "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)",
                                      "CONFIGERR (Driver configuration error)", "DRVRESRC (Driver resource problem)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)",
                                      "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)",
                                      "LOWLEVERRI (Communication port problem on input)", "LOWLEVERRO (Communication port problem on output)", "IOERRORI (I/O error on input)", "IOERRORO (I/O error on output)", "COMMERRORI (Communication error on input)",
                                      "COMMERRORO (Communication error on output)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)", "UNDEF (Not defined)",
                                      "PLCERR 0 (PLC error)", "PLCERR 1 (PLC error)", "PLCERR 2 (PLC error)", "PLCERR 3 (PLC error)", "PLCERR 4 (PLC error)",
                                      "PLCERR 5 (PLC error)", "PLCERR 6 (PLC error)", "PLCERR 7 (PLC error)", "PLCERR 8 (PLC error)", "PLCERR 9 (PLC error)",
                                      "PLCSYSERR (PLC system error)", "PROTOCERRI (Protocol error on input)", "PROTOCERRO (Protocol error on output)", "PACKETERRI (Packet error on input)", "PACKETERRO (Packet error on output)",
                                      "BADPACKET (Bad packet format)", "KPALV_TO (Keep alive timeout)", "DIALUPERR (Dialup error)", "DCATCPERR (TCP/IP error)", "ALARMNETERR (Alarmnet error)"};

        /// <summary>
        /// Builds all owned objects up front so every public member is usable before Connect. The
        /// timer is created disabled and is only switched on by Start(true).
        /// </summary>
        public CommsPacketMgr()
        {
            // Initialize objects
            this.Options = new CommsOptions();
            this.Status = new CommsStatus();
            this.Statistics = new CommsStatistics();
            this.Packets = new CommsPacketList();
            // Packet list depth is capped at 10000 and the error list at 1000 through
            // MaxListDepth.
            this.Packets.MaxListDepth = 10000;
            this.Errors = new CommsPacketList();
            this.Errors.MaxListDepth = 1000;
            this.Filters = new CommsFilterList();

            // Intialize packet timer
            this.packetTimer = new Timer();
            this.packetTimer.Enabled = false;
            this.packetTimer.Interval = 10;   /* milliseconds */
            // The handler is attached once here; Start and Stop only toggle Enabled, so ticks are
            // never wired twice.
            this.packetTimer.Tick += new EventHandler(PacketTimerEvent);
        }

        /// <summary>
        /// Calling it again while connected does nothing. On a failed attach it returns without
        /// raising an error, so callers must check Connected.
        /// </summary>
        public void Connect()
        {
            // Are we already connected?
            if (!this.isConnected)
            {
                // Connect to shared memory
                if (!sharedMem.attachSharedMemory(FACILITY.MASTER, (ushort)16060, false, out this.com, out this.sc, out this.dbg))
                {
                    // Failed
                    return;
                }

                // We're connected
                this.isConnected = true;
            }
        }

        /// <summary>
        /// Stop runs first so the driver interface is stopped and uninstalled before the shared
        /// memory it depends on is detached.
        /// </summary>
        public void Disconnect()
        {
            // Are we connectd?
            if (this.isConnected)
            {
                // Stop comms analyzer
                Stop();

                // Disconnect from shared memory
                sharedMem.detachSharedMemory(ref this.com, ref this.sc);

                // Not connected anymore
                this.isConnected = false;
            }
        }

        /// <summary>
        /// Reflects only a successful attach, not whether the driver interface is running.
        /// </summary>
        public bool Connected { get { return this.isConnected; } }

        /// <summary>
        /// On the first call it initialises and activates DCA1 and returns false if initialisation
        /// fails, leaving isStarted false so a later call retries. When already started it only
        /// clears a pause and returns true, which is how a paused analyzer resumes. With startTimer
        /// false, the timer stays off and the caller must call FetchAndProcessNextMessage itself.
        /// </summary>
        public bool Start(bool startTimer)
        {
            if (!this.isStarted)
            {
                this.isPaused = false;

                this.Status.SetStatus(false, IGSS.Properties.Resources.IDS_STATUSLOGGINGONTODRIVERINTERFACE);

                // Open interface
                DLERROR err = DCI2.DCI2DLLCallDLInit(DCA.DCA1);
                // A pending result is reported as "can't start in simulated mode" and is kept
                // apart from the general init failure below.
                if (err == DLERROR.E_IGSS_PENDING)
                {
                    this.Status.SetStatus(false, IGSS.Properties.Resources.IDS_STATUSCANTSTARTINSIMULATEDMODE);
                    return false;
                }
                if (err != DLERROR.EIGSSDLRET_OK)
                {
                    this.Status.SetStatus(false, IGSS.Properties.Resources.IDS_STATUSDCDLINITFAILED);
                    return false;
                }

                // Start driver interface
                DCI2.DCI2DLLActivateDL(DCA.DCA1);

                // The status is marked active only after activation, just before the flag and the
                // timer are switched on.
                this.Status.SetStatus(true, IGSS.Properties.Resources.IDS_STATUSCOMMUNICATIONSANALYZERISACTIVE);

                // We're started
                this.isStarted = true;

                // Start packet timer
                if (startTimer)
                    this.packetTimer.Enabled = true;
            }
            else
            {
                // Packets flushed during the pause are not brought back; processing simply resumes
                // with the next message fetched.
                if (this.isPaused)
                    this.isPaused = false;
            }

            return true;
        }

        /// <summary>
        /// The timer is switched off first so no tick pulls more messages while the queues are
        /// flushed and the interface is stopped. The uninstall call below is outside the isStarted
        /// check, so it runs on every call, including from Disconnect when Start never succeeded.
        /// </summary>
        public void Stop()
        {
            if (this.isStarted)
            {
                // Stop packet timer
                this.packetTimer.Enabled = false;

                // Flush packet queue
                this.Packets.FlushPacketQueue();
                this.Errors.FlushPacketQueue();
  
                // Update status window
                this.Status.SetStatus(false, IGSS.Properties.Resources.IDS_STATUSLOGGINGOFFFROMDRIVERINTERFACE);

                // Stop driver interface
                DCI2.DCI2DLLStopDL(DCA.DCA1);
                // Two status updates bracket DCI2DLLStopDL: one before the stop and one after it.
                this.Status.SetStatus(false, IGSS.Properties.Resources.IDS_STATUSCOMMUNICATIONANALYZERISINACTIVE);

                // Not started anymore
                this.isStarted = false;
                // Clearing the pause here means the next Start begins unpaused.
                this.isPaused = false;
            }

            // Close interface
            DCI2.DCI2DLLCallDLUninstall(DCA.DCA1);
        }

        /// <summary>
        /// True between a successful Start and the next Stop, whether or not paused.
        /// </summary>
        public bool Started { get { return this.isStarted; } }

        /// <summary>
        /// A second call while already paused does nothing. The timer is left running, and
        /// FetchAndProcessNextMessage returns false on every tick until Start clears the flag.
        /// </summary>
        public void Pause()
        {
            if (!this.isPaused)
            {
                this.isPaused = true;

                // Flush packet queue
                this.Packets.FlushPacketQueue();
                this.Errors.FlushPacketQueue();
        }
        }

        /// <summary>
        /// Cleared by Start (on resume) and by Stop.
        /// </summary>
        public bool Paused { get { return this.isPaused; } }

        /// <summary>
        /// Clears statistics and both lists and restarts numbering, so the next queued packet gets
        /// number 1.
        /// </summary>
        public void Reset()
        {
            // Reset
            this.Statistics.Reset();
            this.Packets.Reset();
            this.Errors.Reset();

            this.packetCount = 0;

            // Flush packet queue
            this.Packets.FlushPacketQueue();
            this.Errors.FlushPacketQueue();
        }

        /// <summary>
        /// Blocks until the modal dialog closes. Initialize must run before ShowDialog and
        /// Terminate after it, and the using block disposes the form afterwards.
        /// </summary>
        public void ShowErrorsForm()
        {
            // Launch and init errors form
            using (CommsErrorsForm form = new CommsErrorsForm())
            {
                form.Initialize(this, this.HelpFile);
                form.ShowDialog();
                form.Terminate();
            }
        }

        // --------------------------------------------------------------------
        private unsafe void AddThisMessage(IGSS_MESSAGE theMessage)
        {
            // Catch any errors here
            try
            {
                // Locals
                uint pktSize;
                // Turns one SENDPACKET message into a CommsPacket and routes it. It converts the
                // message with UtMsgToPkt, decodes fields by head type, applies the filters, then
                // queues and counts the packet. Any exception thrown anywhere is swallowed by the
                // outer catch, so that packet is silently dropped and nothing is counted.
                int stationNo = 0;

                // Create a packet
                CommsPacket packet = new CommsPacket();
                packet.PacketMgr = this;

                // Convert IGSS_MESSAGE to PACKET
                PACKET thePacket = new PACKET();
                // The returned size sets how many payload bytes are copied in the loop below.
                pktSize = DCI2.UtMsgToPkt(ref thePacket, ref theMessage);

                // Copy the rest of the data 
                int count;
                try
                {
                    // The payload starts at byte 40 of the message data. If the copy runs past
                    // either array, the inner catch ends it early and stationNo stays 0, because
                    // the station byte is read only after the loop.
                    for (count = 0; count < pktSize; count++)
                    {
                        thePacket.u.dummy.Data[count] = theMessage.u.Data[count + 40];
                    }
                    stationNo = theMessage.u.Data[4];
                }
                catch (System.Exception) { }

                // The number is provisional: packetCount grows only when the packet is queued. For
                // example, with packetCount at 5 a filtered packet is numbered 6 and discarded,
                // and the next packet is numbered 6 again.
                packet.PacketNo = this.packetCount + 1;
                // tstamp is read as a Windows FILETIME, that is 100-ns ticks since 1601 UTC.
                packet.TimeStampUTC = DateTime.FromFileTimeUtc((long)thePacket.head.tstamp);
                packet.DriverID = thePacket.head.drv_id;
                packet.StationNo = stationNo;

                // Decode the PACKET structure
                switch (thePacket.head.type)
                {
                    // --------------------------------------------------------------
                    case PACKETTYPE.DRMPKT:
                    case PACKETTYPE.SPOOLPKT:
                    case PACKETTYPE.INTERNALDATA:
                    case PACKETTYPE.EVENT:
                        PKT_DPKT dpkt = thePacket.u.dpkt;
                        // Both branches take NodeNo from cla.node; only the direction category
                        // differs.
                        if (theMessage.header.stat_opt == 1)  // 1 is DC_INTEGER_WRITE from driver interface
                        {
                            packet.Category = CommsPacket.PacketCategory.DataOutbound;
                            // If the packet is sent from igss, use the node number from the packet
                            packet.NodeNo = (int)dpkt.cla.node;
                        }
                        else
                        {
                            packet.Category = CommsPacket.PacketCategory.DataInbound;
                            packet.NodeNo = (int)dpkt.cla.node;
                        }
                        packet.DataGroup = (int)dpkt.cla.db;
                        packet.WordOffset = (int)dpkt.cla.woffs;
                        // wlen is in 16-bit words, so the cla header's byte size is halved and
                        // subtracted. For example, wlen 10 with an 8-byte cla gives 10 - 4 = 6
                        // values. A negative result is clamped to 0 on the next line, so DataArray
                        // is never given a negative length.
                        packet.WordCount = (int)((thePacket.head.wlen - Marshal.SizeOf(dpkt.cla)/2));
                        packet.WordCount = Math.Max(packet.WordCount, 0);
                        packet.DataArray = new ushort[packet.WordCount];
                        // Values are appended as four-digit hex separated by spaces, e.g. "DRMPKT:
                        // 001A 0200" for 0x1A and 0x200.
                        packet.InformationString = thePacket.head.type.ToString() + ": ";
                        for (count = 0; count < packet.WordCount; count++)
                        {
                            packet.InformationString += (count > 0) ? " " : "";
                            packet.InformationString += String.Format("{0:X4}", dpkt.vals[count]);
                            packet.DataArray[count] = dpkt.vals[count];
                        }
                        break;

                    // --------------------------------------------------------------
                    case PACKETTYPE.DTSMPKT:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONMTSTAMP;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.REQ_TSYNCHPKT:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONREQTSYNCH;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.SET_TSYNCHPKT:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONSETTSYNCH;
                        // The new clock time is also a FILETIME. It is printed with the invariant
                        // culture so the text is the same on every locale.
                        DateTime newTime = DateTime.FromFileTimeUtc((long)thePacket.u.misc.u.time);
                        packet.InformationString += " " + newTime.ToString("yyyy/MM/dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + " (UTC)";
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.SYSTEMSTART:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONSYSSTART;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.SYSRSTPKT:
                        PKT_SYSRST rstpkt = thePacket.u.sysrst;
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.NodeNo = (int)rstpkt.cla.node;
                        packet.DataGroup = (int)rstpkt.cla.db;
                        packet.WordOffset = (int)rstpkt.cla.woffs;
                        // WordCount here comes from the reset packet's own wlen field, and
                        // DataArray is left unset.
                        packet.WordCount = rstpkt.wlen;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONSYSRESET;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.KPALIVEPKT:
                        PKT_KPALIVE kpalivepkt = thePacket.u.kpalive;
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.NodeNo = (int)kpalivepkt.cla.node;
                        packet.DataGroup = (int)kpalivepkt.cla.db;
                        packet.WordOffset = (int)kpalivepkt.cla.woffs;
                        StringBuilder kpaliveString = new StringBuilder(128);
                        // The heartbeat value is formatted into the localized keep-alive text.
                        kpaliveString.AppendFormat(IGSS.Properties.Resources.IDS_PACKETINFORMATIONKEEPALIVE, kpalivepkt.heartbeat);
                        packet.InformationString = thePacket.head.type.ToString() + ": " + kpaliveString.ToString();
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.ALMPKT:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONALMCHANGE;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.ERRPKT:
                        // Error packets in the DCATCPERR group carry driver requests rather than
                        // faults. Stop and start requests become System packets without the type
                        // prefix. Debug and unknown codes return early, so they are neither
                        // queued, counted nor numbered.
                        PKT_ERRPKT errpkt = thePacket.u.errpkt;
                        // Some comms errors are not errors, but request messages from driver, so check for it
                        if (errpkt.errgrp == (uint)IGSSALMNO.DCATCPERR)
                        {
                            if (errpkt.rc == ETCPSTOPDCA)
                            {
                                packet.Category = CommsPacket.PacketCategory.System;
                                packet.InformationString = IGSS.Properties.Resources.IDS_PACKETINFORMATIONDCASTOP;
                            }
                            else if (errpkt.rc == ETCPSTARTDCA)
                            {
                                packet.Category = CommsPacket.PacketCategory.System;
                                packet.InformationString = IGSS.Properties.Resources.IDS_PACKETINFORMATIONDCASTART;
                            }
                            else if (errpkt.rc == ETCPDEBUG)
                            {
                                return;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            packet.Category = CommsPacket.PacketCategory.Error;
                            packet.NodeNo = (int)errpkt.cla.node;
                            packet.DataGroup = (int)errpkt.cla.db;
                            packet.WordOffset = (int)errpkt.cla.woffs;
                            // This length uses the message header's wlen, not the packet head's.
                            // It is in words, and the +1 lets one trailing word count as data.
                            int dataLength = theMessage.header.wlen - Marshal.SizeOf(errpkt)/2 + 1;
                            uint errorData;
                            if (dataLength > 0)
                            {
                                // data[0] is the low word and data[1] the high word; for example
                                // 0x0001 and 0x0002 give 0x00020001.
                                errorData = errpkt.data[0] + ((uint)errpkt.data[1] << 16);
                            }
                            else
                            {
                                errorData = 0;
                            }
                            StringBuilder errpktString = new StringBuilder(256);
                            string error;
                            // Falls back to the UNDEF text for any group beyond the 50-entry table
                            // instead of indexing out of range.
                            if (errpkt.errgrp >= 0 && errpkt.errgrp < errGroups.Length)
                                error = errGroups[errpkt.errgrp];
                            else
                                error = "UNDEF (Not defined)";
                            errpktString.AppendFormat(IGSS.Properties.Resources.IDS_PACKETINFORMATIONERRORPKT, error, (int)errpkt.errgrp, (int)errpkt.errgrp,
                                (int)errpkt.rc, (int)errpkt.rc, errorData, errorData);
                            packet.InformationString = thePacket.head.type.ToString() + ": " + errpktString.ToString();
                        }
                        break;

                    // --------------------------------------------------------------
                    case PACKETTYPE.ADDRSRCHPKT:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONADDRREQST;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.ADDRLSTVAL:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONADDRLIST;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.ASMPKT:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONSICOSALMACK;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.STRINGPKT:
                        packet.Category = CommsPacket.PacketCategory.System;
                        packet.InformationString = thePacket.head.type.ToString() + ": " + IGSS.Properties.Resources.IDS_PACKETINFORMATIONSICOSSTRING;
                        break;
                    
                    // --------------------------------------------------------------
                    case PACKETTYPE.ATOMPKT:
                        // The atom payload is read from fixed byte offsets: group as Int32 at 0,
                        // offset as Int32 at 4, quality as UInt16 at 12. The value is then taken
                        // from bytes 16 and on. Any exception leaves the defaults, with variant
                        // null.
                        PKT_DUMMY atompkt = thePacket.u.dummy;
                        int atomGroup = 0;
                        int atomOffset = 0;
                        IGSSQUALITY atomQuality = new IGSSQUALITY();
                        Object variant = null;
                        IntPtr ptr = new IntPtr(0);

                        try
                        {
                            atomGroup = BitConverter.ToInt32(atompkt.Data, 0);
                            atomOffset = BitConverter.ToInt32(atompkt.Data, 4);
                            atomQuality = (IGSSQUALITY)(uint)BitConverter.ToUInt16(atompkt.Data, 12);
                        

                           // Bytes 16 .. 16+15 : BYTE representation of variant: OPCTYPE (4bytes), Physical data type (6 Bytes) 
					       //		                                         : VARIANT (10 bytes) 
                            byte[] byteString = new byte[512];
                            // Only 40 bytes are copied, and the rest of the 512-byte buffer stays
                            // zero. That zero fill is what the string branch relies on when it
                            // hits its 128-byte limit.
                            for (int i = 0; i < 40; i++)
                                byteString[i] = (byte)atompkt.Data[i + 16];

                           // Check if the it's a string or VARIANT -
                           // first byte is 8 ( => VT_BSTR) for a string
                            if (8 == (int)byteString[0])
                            {
                                // string! find the name ourselves (last element of the string is '\0') 
                                int strSize = 0;
                                // work our way through until the terminator is found or maximum
                                // stringsize has been reached
                                strSize = 0;
                                // Reads the string from byte 24 onward, stopping at the first NUL
                                // or after 128 bytes. Taking element [0] of GetBytes keeps the
                                // byte's own value on a little-endian machine.
                                for (; strSize < 128; strSize++)
                                {
                                    byteString[strSize] = (byte)BitConverter.GetBytes((int)atompkt.Data[24 + strSize])[0];
                                    if (0 == byteString[strSize])
                                        break;
                                }
                                // strSize + 1 copies the terminator too. If no NUL was found,
                                // strSize is 128 and byteString[128] is still zero from the
                                // allocation, so the ANSI read still ends there.
                                ptr = Marshal.AllocHGlobal(strSize + 1);
                                Marshal.Copy(byteString, 0, ptr, strSize + 1);
                                variant = Marshal.PtrToStringAnsi(ptr);
                                Marshal.FreeHGlobal(ptr);
                            }
                            else if (64 != (int)byteString[1])
                            {
                                // Any first byte other than 8 makes the first 20 bytes be handed
                                // to the runtime as a native VARIANT. When the second byte is 64,
                                // no decode is attempted and variant stays null.
                                ptr = Marshal.AllocHGlobal(2 * 10);
                                Marshal.Copy(byteString, 0, ptr, 2 * 10);
                                variant = Marshal.GetObjectForNativeVariant(ptr);
                                Marshal.FreeHGlobal(ptr);
                            }
                        }
                        catch { }

                        // Outbound writes are forced to good OPC quality whatever quality byte the
                        // payload carried.
                        if (theMessage.header.stat_opt == 1)  // 1 is DC_INTEGER_WRITE from driver interface
                        {
                            atomQuality.opcQuality = (byte)OpcQuality.OPC_QUALITY_GOOD;
                            packet.Category = CommsPacket.PacketCategory.DataOutbound;
                        }
                        else
                        {
                            packet.Category = CommsPacket.PacketCategory.DataInbound;
                        }
                        packet.DataGroup = atomGroup;
                        packet.WordOffset = atomOffset;
                        StringBuilder atompktString = new StringBuilder(256);
                        // A null value prints as "Can't decode value". String values are wrapped
                        // in quotes so they stand apart from numeric ones.
                        if (variant == null)
                            atompktString.AppendFormat(IGSS.Properties.Resources.IDS_PACKETINFORMATIONATOMPKT, (uint)atomGroup, (uint)atomOffset, "Can't decode value", atomQuality.ToString());
                        else
                            if ("String" == variant.GetType().Name)
                                atompktString.AppendFormat(IGSS.Properties.Resources.IDS_PACKETINFORMATIONATOMPKT, (uint)atomGroup, (uint)atomOffset, "\"" + variant.ToString() + "\"", atomQuality.ToString());
                            else
                                atompktString.AppendFormat(IGSS.Properties.Resources.IDS_PACKETINFORMATIONATOMPKT, (uint)atomGroup, (uint)atomOffset, variant.ToString(), atomQuality.ToString());
                        packet.InformationString = atompktString.ToString();
                        break;

                    // --------------------------------------------------------------
                    case PACKETTYPE.SPOOLINFOPKT:
                        PKT_SPOOLINFOPKT spoolInfo = thePacket.u.spoolInfo;
                        packet.Category = CommsPacket.PacketCategory.System;
                        StringBuilder spoolInfoString = new StringBuilder(128);
                        // Processed and total sizes are cast to uint and formatted into the
                        // localized spool text.
                        spoolInfoString.AppendFormat(IGSS.Properties.Resources.IDS_PACKETINfORAMTIONSPOOLINFO, (uint)spoolInfo.processed, (uint)spoolInfo.totalSize);
                        packet.InformationString = thePacket.head.type.ToString() + ": " + spoolInfoString.ToString();
                        break;

                    // --------------------------------------------------------------
                    default:
                        // Unknown types are shown as errors with their numeric type. They are not
                        // counted as ErrorPackets and not added to Errors, since that routing
                        // depends on the head type being ERRPKT.
                        packet.Category = CommsPacket.PacketCategory.Error;
                        StringBuilder invalidpktString = new StringBuilder(128);
                        invalidpktString.AppendFormat(IGSS.Properties.Resources.IDS_PACKETINFORMATIONINVALID, (int)thePacket.head.type);
                        packet.InformationString = invalidpktString.ToString();
                        break;
                }

                // Should we enqueue it?
                // Add packet to queue
                if (!this.Filters.IsEnabled || this.Filters.PacketInFilters(packet, true))
                {
                    // Add
                    this.Packets.QueueNewPacket(packet);

                    // Keep track of pkt number
                    this.packetCount++;

                    // Increment statistics
                    switch (thePacket.head.type)
                    {
                        // STRINGPKT is categorized System, not DataOutbound, so it always counts
                        // as from-driver. Any type not listed here is queued but changes no
                        // counter.
                        case PACKETTYPE.DRMPKT:
                        case PACKETTYPE.EVENT:
                        case PACKETTYPE.INTERNALDATA:
                        case PACKETTYPE.SPOOLPKT:
                        case PACKETTYPE.STRINGPKT:
                        case PACKETTYPE.ATOMPKT:
                            if (packet.Category == CommsPacket.PacketCategory.DataOutbound)
                                this.Statistics.PacketsToDriver++;
                            else
                                this.Statistics.PacketsFromDriver++;
                            break;
                        // Every queued ERRPKT is counted and mirrored into Errors, including the
                        // DCATCPERR start/stop notices that were categorized System.
                        case PACKETTYPE.ERRPKT:
                            this.Statistics.ErrorPackets++;
                            this.Errors.QueueNewPacket(packet);     /* Enqueue in the error packet queue */
                            break;
                    }
                }
                else
                {
                    // Increment statistics
                    this.Statistics.FilteredPackets++;
                }
            }
            catch
            {
            }
        }

        // --------------------------------------------------------------------
        private void ProcessThisMessage(IGSS_MESSAGE theMessage)
        {
            // Process this message
            switch (theMessage.header.opcode)
            {
                // --------------------------------------
                case IGSSMSGTYPES.SENDPACKET:
                    // Only SENDPACKET messages are decoded; STARTSTOP and any other opcode are
                    // consumed and ignored.
                    AddThisMessage(theMessage);
                    break;

                // --------------------------------------
                case IGSSMSGTYPES.STARTSTOP:
                    break;
            }
        }

        /// <summary>
        /// Returns false when the driver queue is empty or the analyzer is paused, which ends the
        /// timer's drain loop. The message is fetched before the pause check, so a message fetched
        /// while paused is taken off the queue and not processed.
        /// </summary>
        public bool FetchAndProcessNextMessage()
        {
            // A fresh struct is filled by the DCI2 call for each fetch.
            IGSS_MESSAGE newMessage = new IGSS_MESSAGE();

            // Fetch a new message
            if (!DCI2.DCI2DLLget_i2_message(ref newMessage, DCA.DCA1) || this.isPaused)
            {
                return false;
            }

            // Process the new message
            ProcessThisMessage(newMessage);
            return true;
        }

        /// <summary>
        /// Disabling the timer while draining keeps new ticks from piling up during a long drain.
        /// The loop runs until the driver queue is empty or the analyzer is paused.
        /// </summary>
        private void PacketTimerEvent(object sender, EventArgs e)
        {
            this.packetTimer.Enabled = false;

            // Process comm packets
            try
            {
                while (FetchAndProcessNextMessage()) ;
            }
            catch { }
            finally
            {
                // The finally turns the timer back on even after an exception, so one bad message
                // stops only the current drain and polling carries on.
                this.packetTimer.Enabled = true;
            }
        }
    }
}
