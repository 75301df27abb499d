/*
 * Filters a fixed list of duties as the search text changes, and a double click hands the chosen
 * duty to the main form. Every change rebuilds the list from scratch. Each row keeps its duty in
 * Tag for the double-click handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Calendar;
using DevComponents.DotNetBar;

namespace AlarmManagementSystem
{
    /// <summary>Lists the duties whose title or operators contain the search text; a double click shows the duty in the calendar.</summary>
    public class WatchFindForm : Office2007Form
    {
        private readonly List<Appointment> duties;
        private readonly MainForm mainForm;
        private readonly TextBox search = new TextBox { Dock = DockStyle.Top };
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };

        public WatchFindForm(List<Appointment> appointments, MainForm form)
        {
            duties = appointments;
            mainForm = form;
            Text = "Find duty";
            ClientSize = new Size(520, 320);
            list.Columns.Add("Duty", 150);
            list.Columns.Add("Start", 120);
            list.Columns.Add("End", 120);
            list.Columns.Add("Operators", 120);
            Controls.Add(list);
            // Added after the list so it docks to the top first and the list fills the rest.
            Controls.Add(search);
            search.TextChanged += delegate { Fill(); };
            list.DoubleClick += delegate
            {
                if (list.SelectedItems.Count > 0) mainForm.SetCalendarDuty((Appointment)list.SelectedItems[0].Tag);
            };
            Fill();
        }

        private void Fill()
        {
            list.Items.Clear();
            string text = search.Text.Trim();
            foreach (Appointment a in duties)
            {
                string ops = string.Join(", ", a.OperatorNames.ToArray());
                // An empty search keeps every duty. Otherwise the text must occur,
                // case-insensitively, in the title or in the comma-joined operator names, so a
                // search can also match across two adjacent names.
                if (text.Length > 0 && a.Title.IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0 && ops.IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                ListViewItem item = new ListViewItem(new[] { a.Title, a.StartDate.ToString("g"), a.EndDate.ToString("g"), ops });
                item.Tag = a;
                list.Items.Add(item);
            }
        }
    }
}
