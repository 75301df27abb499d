using System;
using System.Net.Sockets;
using System.Threading;

namespace AlarmManagementSystem
{
    /// <summary>
    /// Dual-server link: this instance listens on the configured port so that a backup instance
    /// can see it is up, and checks whether the master at DualServerIP answers on that port.
    /// </summary>
    public class TCPServer
    {
        public event Action ServerUpEvent, ServerDownEvent;
        private readonly MainForm form;
        private string ipAddress = "";
        private int port;
        private TcpListener listener;
        private bool? masterUp; // unknown until the first check, which always raises up or down

        public TCPServer(MainForm form)
        {
            this.form = form;
            UpdateIPAddress(form.getConguration().DualServerIP);
            UpdatePort();
        }

        public void UpdateIPAddress(string ip) { ipAddress = ip ?? ""; }

        public void UpdatePort()
        {
            TcpServerEnd();
            port = form.getConguration().DualServerPort;
            try
            {
                listener = new TcpListener(System.Net.IPAddress.Any, port);
                listener.Start();
                new Thread(accept) { IsBackground = true }.Start(listener);
            }
            catch (SocketException) { listener = null; }
        }

        private void accept(object l)
        {
            try { while (true) ((TcpListener)l).AcceptTcpClient().Close(); }
            catch (Exception) { }
        }

        public void checkIfMasterNotifierIsUp()
        {
            if (ipAddress.Length == 0) return;
            bool up;
            try { using (TcpClient c = new TcpClient()) up = c.ConnectAsync(ipAddress, port).Wait(2000) && c.Connected; }
            catch (Exception) { up = false; }
            if (up != masterUp)
            {
                masterUp = up;
                Action a = up ? ServerUpEvent : ServerDownEvent;
                if (a != null) a();
            }
        }

        public void TcpServerEnd()
        {
            if (listener != null) listener.Stop();
            listener = null;
        }
    }
}
