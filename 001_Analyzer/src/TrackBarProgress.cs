/*
 * Paints two progress marks inside a WinForms TrackBar's channel by intercepting the native
 * custom-draw notifications the trackbar sends to its parent. The owner creates a TrackBarProgress
 * for its TrackBar, sets progressHour and progressStep, and forwards its window messages to
 * handleMessages. Each setter clamps the value and forces a repaint. The repaint arrives as
 * WM_NOTIFY/NM_CUSTOMDRAW, which handleMessages answers by drawing the channel with GDI+ and
 * telling Windows to skip its default channel drawing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Analyzer
{
    class TrackBarProgress
    {
        /// <summary>
        /// The trackbar whose channel is painted; its Maximum bounds both progress values, and its
        /// Minimum..Maximum span scales them to pixels.
        /// </summary>
        private TrackBar m_bar;
        /// <summary>
        /// Both progress values are in trackbar units and are kept within 0..Maximum by their
        /// setters.
        /// </summary>
        private int m_progressHour;
        private int m_progressStep;
	    /// <summary>
	    /// Fill colours for the part of the channel beyond the step mark, the hour mark and the
	    /// step mark; public so the owner can change them.
	    /// </summary>
	    public Color pgrsBackColor = Color.Red;
	    public Color pgrsHourForeColor = Color.Green;        
        public Color pgrsStepForeColor = Color.Yellow;        

        public TrackBarProgress(TrackBar bar)
        {
            m_bar = bar;
        }

        public int progressHour
        {
            get { return m_progressHour; }
            set
            {
                int val = value;
                // Clamp to 0..Maximum, so for Maximum 100 a value of 120 is stored as 100 and -5
                // as 0.
                if (val < 0)
                {
                    val = 0;
                }

                if (val > m_bar.Maximum)
                {
                    val = m_bar.Maximum;
                }

                if (m_progressHour != val)
                {
                    m_progressHour = val;
                    // Lowering Minimum and restoring it changes the range and puts it back, which
                    // makes the control repaint so the new mark is drawn; it only happens when the
                    // value actually changed.
                    m_bar.Minimum -= 1;
                    m_bar.Minimum += 1;
                }
            }
        }
        
        public int progressStep
        {
            get { return m_progressStep; }
            set
            {
                int val = value;
                if (val < 0)
                {
                    val = 0;
                }

                if (val > m_bar.Maximum)
                {
                    val = m_bar.Maximum;
                }

                if (m_progressStep != val)
                {
                    m_progressStep = val;
                    // Same repaint nudge as in progressHour.
                    m_bar.Minimum -= 1;
                    m_bar.Minimum += 1;
                }
            }
        }

        #region Trackbar customdraw handling
        /// <summary>
        /// Win32 message, notification, draw-stage, item and return codes used by trackbar custom
        /// draw.
        /// </summary>
        const int WM_NOTIFY = 0x4e;
        const int NM_CUSTOMDRAW = -12;
        const int TBCD_CHANNEL = 0x0003;
        const int CDDS_PREPAINT = 0x1;
        const int CDDS_ITEMPREPAINT = 0x10001;
        const int CDRF_DODEFAULT = 0x0;
        const int CDRF_SKIPDEFAULT = 0x4;
        const int CDRF_NOTIFYITEMDRAW = 0x20;

        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        /// <summary>
        /// Field order and types must mirror the native NMCUSTOMDRAW, which begins with an NMHDR,
        /// so that GetLParam reads the draw stage, device context, rectangle and item id at the
        /// right offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NMCUSTOMDRAW
        {
            public NMHDR hdr;
            public int dwDrawStage;
            public IntPtr hdc;
            public RECT rc;
            public IntPtr dwItemSpec;
            public int uItemState;
            public int lItemlParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Returns true when it has handled a custom-draw stage and set m.Result. It returns false
        /// for everything else, including other controls' notifications and other draw stages, and
        /// then leaves m.Result as it was.
        /// </summary>
        public bool handleMessages(ref Message m) {
            // Handle notifications
            if (m.Msg == WM_NOTIFY)
            {
                // Only the common header is read first, to find out which control sent the
                // notification before treating lParam as a custom-draw structure.
                NMHDR header = (NMHDR)m.GetLParam(typeof(NMHDR));
                // Handle the trackbar (all messages are sent no matter which
                // control it belongs to)
                if (header.hwndFrom == m_bar.Handle)
                {
                    // Handle customdraw
                    switch (header.code)
                    {
                        case NM_CUSTOMDRAW:
                            // Default to normal drawing
                            m.Result = (IntPtr)CDRF_DODEFAULT;
                            // The same lParam is reinterpreted as the full custom-draw structure
                            // now that NM_CUSTOMDRAW is known.
                            NMCUSTOMDRAW nmcd = (NMCUSTOMDRAW)m.GetLParam(typeof(NMCUSTOMDRAW));
                            switch (nmcd.dwDrawStage)
                            {
                                case CDDS_PREPAINT:                                    
                                    // We need this to tell the control to send
                                    // CDDS_ITEMPREPAINT messages for the items.
                                    m.Result = (IntPtr)CDRF_NOTIFYITEMDRAW;
                                    return true;

                                // Thumb and tic items fall through with CDRF_DODEFAULT, so only
                                // the channel is painted here.
                                case CDDS_ITEMPREPAINT:
                                    // Only IF we are drawing the channel item,
                                    // draw the part of the channel that displays the progress                                
                                    if ((int)nmcd.dwItemSpec == TBCD_CHANNEL)
                                    {                                      
                                        // Create a GDI+ object representing the trackbar HDC, using which 
                                        // we will now be able to use GDI+ methods on it.
                                        Graphics gr = Graphics.FromHdc(nmcd.hdc); ;

                                        if (m_bar.Enabled)
                                        {
                                            // Example: range 0..100, channel 200 px wide, step 30
                                            // and hour 10 give progressStepPos 60 and
                                            // progressHourPos 20.
                                            int range = m_bar.Maximum - m_bar.Minimum;
                                            int width = nmcd.rc.right - nmcd.rc.left;
                                            int progressStepPos = width * progressStep / range;
                                            int progressHourPos = width * progressHour / range;

                                            // The background colour fills from the step mark to
                                            // the right edge, so the part not yet reached shows
                                            // red by default.
                                            gr.FillRectangle(new SolidBrush(pgrsBackColor),
                                                nmcd.rc.left + progressStepPos,
                                                nmcd.rc.top,
                                                nmcd.rc.right - nmcd.rc.left - progressStepPos,                                     // from x pos to end of track
                                                nmcd.rc.bottom - nmcd.rc.top
                                                );

                                            gr.FillRectangle(new SolidBrush(pgrsStepForeColor),
                                                nmcd.rc.left,
                                                nmcd.rc.top,
                                                progressStepPos,
                                                nmcd.rc.bottom - nmcd.rc.top
                                                );

                                            // The hour fill is drawn after the step fill and over
                                            // it, so where hour is smaller its colour covers the
                                            // start of the step fill.
                                            gr.FillRectangle(new SolidBrush(pgrsHourForeColor),
                                                nmcd.rc.left,
                                                nmcd.rc.top,
                                                progressHourPos,
                                                nmcd.rc.bottom - nmcd.rc.top
                                                );
                                        }
                                        else
                                        {
                                            // While disabled, the whole channel takes the parent's
                                            // background colour and no progress is shown.
                                            gr.FillRectangle(new SolidBrush(m_bar.Parent.BackColor),
                                                nmcd.rc.left,
                                                nmcd.rc.top,
                                                nmcd.rc.right - nmcd.rc.left,
                                                nmcd.rc.bottom - nmcd.rc.top
                                            );
                                        }

                                        // draw border
                                        gr.DrawLine(Pens.White, nmcd.rc.left, nmcd.rc.bottom, nmcd.rc.right, nmcd.rc.bottom);
                                        // White bottom and right edges with dark grey top and left
                                        // edges give the channel a sunken look.
                                        gr.DrawLine(Pens.White, nmcd.rc.right, nmcd.rc.bottom, nmcd.rc.right, nmcd.rc.top);
                                        gr.DrawLine(Pens.DarkGray, nmcd.rc.left, nmcd.rc.top, nmcd.rc.right, nmcd.rc.top);
                                        gr.DrawLine(Pens.DarkGray, nmcd.rc.left, nmcd.rc.top, nmcd.rc.left, nmcd.rc.bottom);
                                        
                                        // Tell Windows that we have drawn the item and it should skip the default channel drawing                                    
                                        m.Result = (IntPtr)CDRF_SKIPDEFAULT;
                                        // Skipping default drawing keeps Windows from painting the
                                        // standard channel over the fills.
                                        return true;
                                    }
                                    break;
                            }
                            break;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
