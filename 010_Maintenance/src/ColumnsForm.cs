/*
 * Lets the user edit a JobGrid's column layout and five static status colours, working on a list
 * and a colour array of its own until OK. Each list row stands for one grid column index, held in
 * the row's Tag, so Up and Down can reorder rows without losing which column a row edits. Defaults
 * copies DefTitle and DefWidth into the rows and leaves Show and order alone. buttonOk_Click walks
 * the rows in their final order and writes HeadOrder, HeadTitle, HeadWidth and the JobGrid colour
 * fields; Cancel writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Maintenance
{
    /// <summary>
    /// Chooses the job grid's columns (shown or not, title, width, order) and the text colour of
    /// each job status. On OK the grid's column arrays and colours hold the choice; the grid saves
    /// and applies them.
    /// </summary>
    public partial class ColumnsForm : Form
    {
        private JobGrid grid;
        private DataGridView list = new DataGridView();
        private Button[] colorButtons = new Button[5];
        private string[] colorNames = { "Created", "Active", "Acknowledged", "Completed", "Not active" };
        private Color[] colors;

        public ColumnsForm(JobGrid grid)
        {
            this.grid = grid;
            Text = "Columns and colours";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 400);

            list.SetBounds(12, 12, 380, 340);
            list.AllowUserToAddRows = list.AllowUserToDeleteRows = list.RowHeadersVisible = false;
            list.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            list.MultiSelect = false;
            list.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Show", HeaderText = "Show", Width = 50 });
            list.Columns.Add("Title", "Title");
            list.Columns.Add("Width", "Width");
            list.Columns[1].Width = 220;
            list.Columns[2].Width = 80;
            Controls.Add(list);

            // The rows stand in display order; hidden columns keep their place after the shown ones.
            int[] cols = new int[(int)JobGrid.COLUMNINDEX.OBJECTDESCRIPTION - 2];
            // cols holds column indexes 3 through OBJECTDESCRIPTION: the length is
            // OBJECTDESCRIPTION - 2, so the last entry is (OBJECTDESCRIPTION - 3) + 3; indexes 0
            // to 2 are never offered.
            for (int i = 0; i < cols.Length; i++)
                cols[i] = i + 3;
            Array.Sort(cols, (a, b) => order(a).CompareTo(order(b)));
            foreach (int c in cols)
            {
                int row = list.Rows.Add(grid.HeadOrder[c] > 0, grid.HeadTitle[c], grid.HeadWidth[c]);
                list.Rows[row].Tag = c;
            }

            addButton("Up", 400, 12, delegate { move(-1); });
            addButton("Down", 400, 42, delegate { move(1); });
            addButton("Defaults", 400, 72, delegate
            {
                foreach (DataGridViewRow r in list.Rows)
                {
                    int c = (int)r.Tag;
                    r.Cells[1].Value = grid.DefTitle[c];
                    r.Cells[2].Value = grid.DefWidth[c];
                }
            });

            colors = new Color[] { JobGrid.colorCreate, JobGrid.colorActive, JobGrid.colorAcknowledged, JobGrid.colorEnded, JobGrid.colorNotActive };
            for (int i = 0; i < 5; i++)
            {
                // ix is a fresh variable each pass; delegates capturing i itself would all see 5
                // once the loop has ended.
                int ix = i;
                colorButtons[i] = addButton(colorNames[i], 400, 130 + 30 * i, delegate
                {
                    ColorDialog dlg = new ColorDialog();
                    dlg.Color = colors[ix];
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        colors[ix] = dlg.Color;
                        colorButtons[ix].ForeColor = dlg.Color;
                    }
                });
                colorButtons[i].ForeColor = colors[i];
            }

            Button ok = addButton("OK", 330, 365, new EventHandler(buttonOk_Click));
            Button cancel = addButton("Cancel", 420, 365, null);
            cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Sort key: a shown column's HeadOrder, else 1000 plus its index. With HeadOrder[5] = 4
        /// and HeadOrder[3] = 0 the keys are 4 and 1003, so column 3 lists after column 5.
        /// </summary>
        private int order(int c)
        {
            return grid.HeadOrder[c] > 0 ? grid.HeadOrder[c] : 1000 + c;
        }

        private Button addButton(string text, int x, int y, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.SetBounds(x, y, 100, 25);
            if (click != null)
                b.Click += click;
            Controls.Add(b);
            return b;
        }

        private void move(int step)
        {
            if (list.CurrentRow == null)
                return;
            int from = list.CurrentRow.Index, to = from + step;
            if (to < 0 || to >= list.Rows.Count)
                return;
            DataGridViewRow row = list.Rows[from];
            list.Rows.RemoveAt(from);
            list.Rows.Insert(to, row);
            list.CurrentCell = list.Rows[to].Cells[1];
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Commits a cell still in edit, such as a just-clicked Show box or a typed width,
            // before the values are read.
            list.EndEdit();
            // Shown columns get consecutive positions from 3 in row order and hidden ones get 0:
            // rows A shown, B hidden, C shown give A 3, B 0, C 4.
            int pos = 3;
            foreach (DataGridViewRow r in list.Rows)
            {
                int c = (int)r.Tag, width;
                grid.HeadOrder[c] = (bool)r.Cells[0].Value ? pos++ : 0;
                grid.HeadTitle[c] = Convert.ToString(r.Cells[1].Value);
                // A width that doesn't parse or is 0 or less, such as "abc" or "-5", leaves the
                // grid's old width in place.
                if (Int32.TryParse(Convert.ToString(r.Cells[2].Value), out width) && width > 0)
                    grid.HeadWidth[c] = width;
            }
            JobGrid.colorCreate = colors[0];
            JobGrid.colorActive = colors[1];
            JobGrid.colorAcknowledged = colors[2];
            JobGrid.colorEnded = colors[3];
            JobGrid.colorNotActive = colors[4];
            DialogResult = DialogResult.OK;
        }
    }
}
