/*
 * Edits an Expression in place in a dialog built in code. The interval-unit and first-reduction
 * combos decide what the second-reduction combo may offer, so it is refilled whenever either
 * changes, with its current choice passed back as the one to select. The OK handler first requires
 * a name and then checks the syntax of the new text on the expression itself. Only if both pass
 * are the name, interval and reductions written and the dialog closed with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IGSS;
using Excel = Microsoft.Office.Interop.Excel;

namespace RMS
{
    /// <summary>
    /// Edits an expression in place: name, expression text (checked by Expression.checkSyntax),
    /// interval and the two reductions of its result.
    /// </summary>
    public class ExpressionEdit : Form
    {
        private Expression m_exp;
        private TextBox textName, textExp;
        private NumericUpDown numIvl;
        private ComboBox comboIvl, comboRed1, comboRed2;

        public ExpressionEdit(Expression exp, Excel.Application xlApp, RMSconfig conf, dbglog dbg, comCB com)
        {
            m_exp = exp;
            Text = Properties.Resources.IDS_TAGCOMMENT_EXPHEAD;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            textName = new TextBox { Name = "textName", Location = new Point(110, 10), Size = new Size(298, 20), Text = exp.name ?? "" };
            textExp = new TextBox { Name = "textExp", Location = new Point(110, 38), Size = new Size(298, 20), Text = exp.expText ?? "" };
            // A negative stored interval value is shown as 0.
            numIvl = new NumericUpDown { Name = "numIvl", Location = new Point(110, 66), Size = new Size(60, 20), Maximum = 100000, Value = Math.Max(exp.ivlVal, 0) };
            comboIvl = new ComboBox { Name = "comboIvl", Location = new Point(176, 66), Size = new Size(120, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            comboRed1 = new ComboBox { Name = "comboRed1", Location = new Point(110, 94), Size = new Size(186, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            comboRed2 = new ComboBox { Name = "comboRed2", Location = new Point(110, 122), Size = new Size(186, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            // OK closes the form only through the handler's explicit DialogResult, so a rejected
            // input leaves the dialog open.
            Button ok = new Button { Name = "butOK", Text = "OK", Location = new Point(252, 165), Size = new Size(75, 25) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 165), Size = new Size(75, 25) };
            Controls.AddRange(new Control[] {
                new Label { Text = "Name:", Location = new Point(12, 13), AutoSize = true }, textName,
                new Label { Text = Properties.Resources.IDS_TAGCOMMENT_EXP + ":", Location = new Point(12, 41), AutoSize = true }, textExp,
                new Label { Text = Properties.Resources.IDS_LBL_INTERVAL + ":", Location = new Point(12, 69), AutoSize = true }, numIvl, comboIvl,
                new Label { Text = Properties.Resources.IDS_BRHEAD_RED + " 1:", Location = new Point(12, 97), AutoSize = true }, comboRed1,
                new Label { Text = Properties.Resources.IDS_BRHEAD_RED + " 2:", Location = new Point(12, 125), AutoSize = true }, comboRed2,
                ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Utilities.fillIntervalCombo(comboIvl, exp.ivlUnit, false);
            Utilities.fillReduction1Combo(comboRed1, false, false, false, exp.reduction1, false);
            // Filled last because the refill reads the interval and first-reduction selections
            // made just above.
            fillRed2(exp.reduction2);
            // Attached after the initial fill, so filling the combos during construction does not
            // trigger refills.
            comboIvl.SelectedIndexChanged += delegate { fillRed2(selRed2()); };
            comboRed1.SelectedIndexChanged += delegate { fillRed2(selRed2()); };
            ok.Click += butOK_Click;
        }

        /// <summary>
        /// Each of these returns the UNKNOWN value of its enum while nothing is selected in its
        /// combo.
        /// </summary>
        private IVLUNIT selIvl() { return comboIvl.SelectedItem == null ? IVLUNIT.UNKNOWN : (IVLUNIT)((comboItem)comboIvl.SelectedItem).Value; }
        private REDUCTION1 selRed1() { return comboRed1.SelectedItem == null ? REDUCTION1.UNKNOWN : (REDUCTION1)((comboItem)comboRed1.SelectedItem).Value; }
        private REDUCTION2 selRed2() { return comboRed2.SelectedItem == null ? REDUCTION2.UNKNOWN : (REDUCTION2)((comboItem)comboRed2.SelectedItem).Value; }

        private void fillRed2(REDUCTION2 sel)
        {
            Utilities.fillReduction2Combo(comboRed2, selRed1(), sel, selIvl(), false, false);
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (textName.Text.Trim().Length == 0)
            {
                MessageBox.Show(Properties.Resources.IDS_EXP_EMPTYNAME, Properties.Resources.IDS_CAPTION_RMS, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // checkSyntax works on the expression's own text, so the new text is set first. It is
            // restored on failure so a rejected edit leaves no trace.
            string oldText = m_exp.expText;
            m_exp.expText = textExp.Text;
            if (!m_exp.checkSyntax())
            {
                m_exp.expText = oldText;
                return;
            }
            // The name is stored trimmed, the same way it was checked for emptiness.
            m_exp.name = textName.Text.Trim();
            m_exp.ivlVal = (int)numIvl.Value;
            m_exp.ivlUnit = selIvl();
            m_exp.reduction1 = selRed1();
            m_exp.reduction2 = selRed2();
            DialogResult = DialogResult.OK;
        }
    }
}
