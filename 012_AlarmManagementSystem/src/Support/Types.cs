using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AlarmManagementSystem
{
    public enum ServerTypes { IGSS }
    public enum SmsAlarmStates { Received, SendAcknowledge, Acknowledged, Deleted }
    public enum SmsSendLevel { None, CallbackSent }
    public enum MailType { Alarm, AlarmEnded, AlarmCallback, AlarmAcknowledged }

    /// <summary>A value reply from a data server, to be sent to the operator who asked.</summary>
    public class ElementInfo
    {
        public int requestId;
        public string replyTo = "";
        public string elementName = "";
        public string elementArea = "";
        public string elementStringValue = "";
        public DateTime replyTime = DateTime.Now;
        public bool badName;
    }

    /// <summary>A value request received by SMS, waiting to be sent to a data server.</summary>
    public class ElementRequest
    {
        public int requestId;
        public string requestBy = "";
        public string requestName = "";
    }

    public class ElementInfoList<T> : List<T> where T : ElementInfo
    {
        public T getNextElementToReply()
        {
            if (Count == 0) return null;
            T e = this[0];
            RemoveAt(0);
            return e;
        }
    }

    public class ElementRequestList<T> : List<T> where T : ElementRequest
    {
        private int sent;
        public T getRequestById(int id) { return Find(r => r.requestId == id); }
        public T getNextRequestToSend() { return sent < Count ? this[sent++] : null; }
    }

    /// <summary>A text box that takes only numbers of its InputType.</summary>
    public class _7TTextBox : TextBox
    {
        public enum NumEditType { Integer, Decimal }
        public NumEditType InputType { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-'
                && !(InputType == NumEditType.Decimal && e.KeyChar == sep))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>A panel painted double buffered (the overview tiles).</summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel() { DoubleBuffered = true; }
    }
}

namespace IGSS
{
    public enum Atom { VALUE }
}

namespace Utility
{
    /// <summary>
    /// The Notifier's settings under HKCU. SubKey is the key in use; the callers append a
    /// sub key to it and call subKeyRestore after.
    /// </summary>
    public static class ModifyRegistry
    {
        private const string baseKey = @"Software\dalroRa\IGSS32\V9.00.00\Notifier";
        private const string previousKey = @"Software\dalroRa\IGSS32\V8.00.00\Notifier";
        public static string SubKey = baseKey;

        public static void subKeyRestore() { SubKey = baseKey; }
        public static void subKeyPreviousVersion() { SubKey = previousKey; }
        /// <summary>Creates the settings key; a first start gets the documents folder as its configuration folder.</summary>
        public static void InitRegistry()
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(baseKey + @"\Directories"))
                if (k.GetValue("Current Folder") == null)
                    k.SetValue("Current Folder", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        }

        public static bool CurrentVersionSettingsExists()
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(SubKey + @"\Settings"))
                return k != null;
        }

        public static string Read(string name)
        {
            using (RegistryKey k = Registry.CurrentUser.OpenSubKey(SubKey))
            {
                object v = k == null ? null : k.GetValue(name);
                return v == null ? null : v.ToString();
            }
        }

        public static bool Write(string name, object value)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(SubKey))
                k.SetValue(name, value ?? ""); // a slot read empty is written back empty
            return true;
        }


        /// <summary>
        /// The interface language: 005's ModifyRegistry is this class with fewer members, so its reader is the one.
        /// </summary>
        public static string getLanguage() => BroadcastViewer.ModifyRegistry.getLanguage();
    }
}
