// Stand-in for the GSM modem (a device) that the Notifier (012, SmsSender) drives with AT commands
// on a serial port. It holds the master side of a pseudo-terminal and makes <link> a symbolic link
// to the terminal, so the Notifier's modem port setting can name it. Answers:
//   AT+CMGS="<number>"  "> ", then the text up to Ctrl-Z is appended to <folder>/sent.txt as
//                       "<number>|<text>" (GSM 03.38 bytes decoded) and "+CMGS: <n>" OK follows;
//   AT+CMGL="REC UNREAD" / "REC READ"  the messages of <folder>/inbox.txt (lines "<number>|<text>",
//                       written by whoever sends the Notifier an SMS), each listed once as unread;
//   AT+CMGD=<i>         deletes message i;  AT+CPIN?  "+CPIN: READY";  any other line  OK.
// Every line received is appended to <folder>/modem.log.   Start: mono GsmModem.exe <link> <folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace GsmModem
{
    public static class Modem
    {
        [DllImport("libc")] private static extern int posix_openpt(int flags);
        [DllImport("libc")] private static extern int grantpt(int fd);
        [DllImport("libc")] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);
        [DllImport("libc")] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] private static extern int symlink(string target, string link);
        [DllImport("libc")] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] private static extern int tcsetattr(int fd, int when, byte[] termios);

        private const string gsm = "@£$¥èéùìòÇ\nØø\rÅåΔ_ΦΓΛΩΠΨΣΘΞ\u001bÆæßÉ !\"#¤%&'()*+,-./0123456789:;<=>?¡ABCDEFGHIJKLMNOPQRSTUVWXYZÄÖÑÜ§¿abcdefghijklmnopqrstuvwxyzäöñüà";
        private static int fd, sentCount;
        private static string folder;
        private static readonly HashSet<int> listed = new HashSet<int>();

        public static void Main(string[] args)
        {
            folder = args[1];
            Directory.CreateDirectory(folder);
            fd = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            if (fd < 0 || grantpt(fd) != 0 || unlockpt(fd) != 0)
                throw new IOException("no pseudo-terminal");
            byte[] tio = new byte[256]; // raw line: no echo of the answers, bytes as they come
            tcgetattr(fd, tio);
            cfmakeraw(tio);
            tcsetattr(fd, 0, tio);
            if (File.Exists(args[0])) File.Delete(args[0]);
            File.WriteAllText(Path.Combine(folder, "inbox.txt"), "", Encoding.UTF8);
            Console.WriteLine("GSM modem on " + Marshal.PtrToStringAnsi(ptsname(fd)) + " (" + args[0] + "), files in " + folder);
            symlink(Marshal.PtrToStringAnsi(ptsname(fd)), args[0]);
            StringBuilder line = new StringBuilder();
            string body = null;
            byte[] buf = new byte[1024];
            while (true)
            {
                int n = (int)read(fd, buf, (IntPtr)buf.Length);
                if (n <= 0) { Thread.Sleep(100); continue; } // no one has the terminal open
                for (int i = 0; i < n; i++)
                {
                    if (body != null)
                    {
                        if (buf[i] != 26) { line.Append(buf[i] < gsm.Length ? gsm[buf[i]] : '?'); continue; }
                        File.AppendAllText(Path.Combine(folder, "sent.txt"), body + "|" + line + "\n");
                        answer("\r\n+CMGS: " + ++sentCount + "\r\n\r\nOK\r\n");
                        body = null;
                    }
                    else if (buf[i] == '\r' || buf[i] == '\n')
                    {
                        if (line.Length > 0) body = command(line.ToString().Trim());
                    }
                    else { line.Append((char)buf[i]); continue; }
                    line.Clear();
                }
            }
        }

        /// <summary>Answers one command line; returns the number an AT+CMGS text goes to.</summary>
        private static string command(string cmd)
        {
            File.AppendAllText(Path.Combine(folder, "modem.log"), DateTime.UtcNow.ToString("HH:mm:ss ") + cmd + "\n");
            string up = cmd.ToUpperInvariant();
            if (up.StartsWith("AT+CMGS="))
            {
                answer("\r\n> ");
                return cmd.Substring(8).Trim('"');
            }
            StringBuilder a = new StringBuilder();
            string[] inbox = File.ReadAllLines(Path.Combine(folder, "inbox.txt"));
            if (up.StartsWith("AT+CPIN?"))
                a.Append("\r\n+CPIN: READY\r\n");
            else if (up.StartsWith("AT+CMGL="))
                for (int i = 0; i < inbox.Length; i++)
                {
                    string[] m = inbox[i].Split(new[] { '|' }, 2);
                    if (m.Length < 2 || listed.Contains(i + 1) != up.Contains("REC READ")) continue;
                    listed.Add(i + 1);
                    a.Append("\r\n+CMGL: " + (i + 1) + ",\"" + (up.Contains("REC READ") ? "REC READ" : "REC UNREAD") + "\",\"" + m[0] + "\",,\"" + DateTime.UtcNow.ToString("yy/MM/dd,HH:mm:ss") + "+00\"\r\n" + m[1]);
                }
            else if (up.StartsWith("AT+CMGD=") && int.Parse(cmd.Substring(8)) <= inbox.Length)
            {
                inbox[int.Parse(cmd.Substring(8)) - 1] = "";
                File.WriteAllLines(Path.Combine(folder, "inbox.txt"), inbox);
            }
            answer(a + "\r\nOK\r\n");
            return null;
        }

        private static void answer(string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s);
            write(fd, b, (IntPtr)b.Length);
        }
    }
}
