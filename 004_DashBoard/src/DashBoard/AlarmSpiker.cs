using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DashBoard
{
    /// <summary>
    /// A strip that shows the alarms of a period as spikes on a time line: one vertical line a
    /// start time between the period's start and end, whose text is the pointed spike's tooltip.
    /// </summary>
    public class AlarmSpiker : Control
    {
        private DateTime m_start, m_end;
        private List<KeyValuePair<DateTime, string>> m_spikes = new List<KeyValuePair<DateTime, string>>();
        private ToolTip m_tip = new ToolTip();

        public AlarmSpiker()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void setTimes(DateTime start, DateTime end)
        {
            m_start = start;
            m_end = end;
        }

        public void addSpike(DateTime time, string text)
        {
            m_spikes.Add(new KeyValuePair<DateTime, string>(time, text));
        }

        public void clearSpikes()
        {
            m_spikes.Clear();
        }

        private int xOf(DateTime t)
        {
            double span = (m_end - m_start).TotalSeconds;
            return span <= 0 ? -1 : (int)((t - m_start).TotalSeconds / span * (Width - 1));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(Pens.Gray, 0, Height - 1, Width, Height - 1);
            foreach (KeyValuePair<DateTime, string> s in m_spikes)
            {
                int x = xOf(s.Key);
                if (x >= 0 && x < Width)
                    e.Graphics.DrawLine(Pens.Red, x, 2, x, Height - 1);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string text = null;
            foreach (KeyValuePair<DateTime, string> s in m_spikes)
                if (Math.Abs(xOf(s.Key) - e.X) <= 2)
                    text = text == null ? s.Value : text + "\n" + s.Value;
            if (text != m_tip.GetToolTip(this))
                m_tip.SetToolTip(this, text);
        }
    }
}
