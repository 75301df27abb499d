using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using Calendar;
using IGSS;

namespace AlarmManagementSystem
{
    public enum Option { SMS, OPC }

    /// <summary>Licence and station facts the Notifier reads from the runtime's shared memory.</summary>
    public static class win32
    {
        private static comCB com;
        private static SysCon sc;
        private static dbglog log;

        /// <summary>Modules of this option in the licence (SMS: the paging module; OPC: none is licensed here).</summary>
        public static int getAMSmodule(Option option)
        {
            return option == Option.SMS && optCB.isOptProg(O_MOD.WINPAGER) ? 1 : 0;
        }
        public static bool isDemo() { return optCB.isDemo(); }
        /// <summary>An operator station with distributed drivers (its type in the stations database): its Notifier sends while the station runs as single-user backup.</summary>
        public static bool IsDistributedDriver() { return sharedMem.getStationType() == STATION_TYPES.OPERATOR_DISP_DRV; }
        public static bool StartAsSingleUserBackup() { comCB c = com ?? Program.cb; return c != null && c.bStartAsSingleUserBackup; }
        public static void AttachSharedMemoryRo(IntPtr handle) { sharedMem.attachSharedMemory(FACILITY.NOTIFIER, 0, false, out com, out sc, out log); }
        public static void DetachSharedMemory() { sharedMem.detachSharedMemory(ref com, ref sc); }
    }

    public static class atd { public const APPSTATE APPSTATE_LOADED = APPSTATE.RS_LOADED; }

    public static class RaiseType { public const SEVERITY Warning = SEVERITY.Warning; }

    /// <summary>Opens the help file beside the program at the form's topic.</summary>
    public static class AmsHelp
    {
        public static void ShowMainHelp(Control parent) { ShowFormHelp(parent, "MainForm", "Notifier.chm"); }
        public static void ShowFormHelp(Control parent, string topic, string helpFile)
        {
            if (!helpFile.EndsWith(".chm")) helpFile += ".chm";
            Help.ShowHelp(parent, System.IO.Path.Combine(Application.StartupPath, helpFile), HelpNavigator.KeywordIndex, topic);
        }
    }

    /// <summary>Text to and from the GSM 03.38 default alphabet that the modem uses in text mode.</summary>
    public static class GSMString
    {
        private const string table = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";

        public static byte[] String2GSM(string s)
        {
            List<byte> b = new List<byte>();
            foreach (char c in s)
            {
                int i = table.IndexOf(c);
                b.Add((byte)(i < 0 ? table.IndexOf('?') : i));
            }
            return b.ToArray();
        }

        public static string GSM2String(byte[] buffer, int offset, int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = offset; i < offset + count; i++)
                sb.Append(buffer[i] < table.Length ? table[buffer[i]] : '?');
            return sb.ToString();
        }
    }

    /// <summary>Asks for the operator (or a number) and the text of a test SMS.</summary>
    public class SmsTestForm : Form
    {
        private readonly ComboBox cbPhone = new ComboBox { Left = 10, Top = 10, Width = 260 };
        private readonly TextBox tbMessage = new TextBox { Left = 10, Top = 40, Width = 260, Text = "Test" };
        public string Phone { get { Operator op = cbPhone.SelectedItem as Operator; return op != null ? op.PhoneNumber : cbPhone.Text; } }
        public string Message { get { return tbMessage.Text; } }

        public SmsTestForm(List<Operator> operators)
        {
            Text = "SMS";
            ClientSize = new System.Drawing.Size(280, 105);
            foreach (Operator op in operators) cbPhone.Items.Add(op);
            Button ok = new Button { Text = "OK", Left = 110, Top = 72, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", Left = 195, Top = 72, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { cbPhone, tbMessage, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
