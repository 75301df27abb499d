/*
 * Holds the state of one serial modem read: the port, a fixed 1024-byte buffer, the text gathered
 * so far and a count of bytes received.
 */
using System.Text;

namespace AlarmManagementSystem
{
    public class ModemStateObject
    {
        public System.IO.Ports.SerialPort workSerial = null;
        public const int BufferSize = 1024;
        public byte[] buffer = new byte[BufferSize];
        public StringBuilder sb = new StringBuilder();
        public long recievedBytes = 0;
    }
}
