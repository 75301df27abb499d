// Stand-in for the mail server that the Notifier (012) and the reports (013) send their mails to:
// an SMTP receiver on 127.0.0.1 that stores each message, as received (headers, body and any
// attachments, dot-stuffing undone), in a file <folder>/mail-NNNN.eml. It takes any sender,
// recipient and login; it offers no TLS.
// Start: mono SmtpReceiver.exe <port> <folder>   (ends on Enter or when stdin closes)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpReceiver
{
    public class Receiver : IDisposable
    {
        // one byte a character both ways, so a message is stored byte for byte
        private static readonly Encoding Bytes = Encoding.GetEncoding("iso-8859-1");
        private readonly TcpListener listener;
        private readonly string folder;
        private int count;

        public Receiver(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(accept) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Stop(); }

        private void accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => session(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }         // stopped
            catch (ObjectDisposedException) { }
        }

        /// <summary>One SMTP session: each command answered, DATA's lines up to the lone "." stored as one message.</summary>
        private void session(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader input = new StreamReader(stream, Bytes);
                StreamWriter output = new StreamWriter(stream, Bytes) { NewLine = "\r\n", AutoFlush = true };
                output.WriteLine("220 localhost SMTP receiver");
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    string[] words = line.Split(' ');
                    switch (words[0].ToUpperInvariant())
                    {
                        case "EHLO":
                            output.WriteLine("250-localhost");
                            output.WriteLine("250 AUTH PLAIN LOGIN");
                            break;
                        case "AUTH":
                            // PLAIN with its answer on the line, else one (PLAIN) or two (LOGIN) answers asked for
                            for (int asked = words.Length > 2 ? 0 : words.Length > 1 && words[1].ToUpperInvariant() == "LOGIN" ? 2 : 1; asked > 0; asked--)
                            {
                                output.WriteLine("334 ");
                                input.ReadLine();
                            }
                            output.WriteLine("235 Authentication successful");
                            break;
                        case "DATA":
                            output.WriteLine("354 Start mail input; end with <CRLF>.<CRLF>");
                            StringBuilder message = new StringBuilder();
                            while ((line = input.ReadLine()) != null && line != ".")
                                message.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                            lock (this)
                                File.WriteAllText(Path.Combine(folder, string.Format("mail-{0:D4}.eml", ++count)), message.ToString(), Bytes);
                            output.WriteLine("250 OK");
                            break;
                        case "QUIT":
                            output.WriteLine("221 Bye");
                            return;
                        case "HELO":
                        case "MAIL":
                        case "RCPT":
                        case "RSET":
                        case "NOOP":
                            output.WriteLine("250 OK");
                            break;
                        default:
                            output.WriteLine("500 Command not recognized");
                            break;
                    }
                }
            }
        }

        public static void Main(string[] args)
        {
            using (new Receiver(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine("SMTP receiver on 127.0.0.1:" + args[0] + ", messages into " + args[1]);
                Console.ReadLine();
            }
        }
    }
}
