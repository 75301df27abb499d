// Stand-in for the mail server that the Notifier (012) sends its alarm mails to: an SMTP
// receiver on 127.0.0.1 (the served netDumbster does the SMTP talk) that stores each message,
// as received, in a file <folder>/mail-NNNN.eml.
// Start: mono SmtpReceiver.exe <port> <folder>   (ends on Enter or when stdin closes)
using System;
using System.IO;
using System.Net;
using netDumbster.smtp;

namespace SmtpReceiver
{
    public class Receiver : IDisposable
    {
        private readonly SimpleSmtpServer server;
        private readonly string folder;
        private int count;

        public Receiver(int port, string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
            server = Configuration.Configure().WithAddress(IPAddress.Loopback).WithPort(port).Build();
            server.MessageReceived += (s, e) =>
            {
                lock (this)
                    File.WriteAllText(Path.Combine(folder, string.Format("mail-{0:D4}.eml", ++count)), e.Message.Data);
            };
        }

        public void Dispose() { server.Stop(); }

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
