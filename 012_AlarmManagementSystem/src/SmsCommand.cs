/*
 * Holds one SMS command: the message text, the target object, whether a numeric set value is used,
 * the atom type and the server it is for. The server is kept both as an object and as a name. When
 * XML serialization is used, the name is written through ServerName, while Server and
 * SetStringValue are skipped.
 */
using System.Xml.Serialization;

namespace AlarmManagementSystem
{
    public class SmsCommand
    {
        private string smsMessage;
        private string objectInArea;
        private bool useSetValue;
        private double setValue;
        private IGSS.Atom atomType;
        private string serverName;
        private IGSSServer server;
        private string setStringValue;

        public SmsCommand()
        {
            smsMessage = "";
            objectInArea = "";
            // A new command uses the numeric set value unless it is turned off.
            useSetValue = true;
            setValue = 0.0;
            atomType = IGSS.Atom.VALUE;
            serverName = string.Empty;
            setStringValue = string.Empty;
        }

        public string SmsMessage
        {
            get { return smsMessage; }
            set { smsMessage = value; }
        }

        public string ObjectInArea
        {
            get { return objectInArea; }
            set { objectInArea = value; }
        }

        public bool UseSetValue
        {
            get { return useSetValue; }
            set { useSetValue = value; }
        }

        public double SetValue
        {
            get { return setValue; }
            set { setValue = value; }
        }

        [XmlIgnore]
        public string SetStringValue
        {
            get { return setStringValue; }
            set { setStringValue = value; }
        }


        public IGSS.Atom AtomType
        {
            get { return atomType; }
            set { atomType = value; }
        }

        /// <summary>
        /// Note, that this is shourtxt
        /// This is legacy for deserializing
        /// </summary>
        public string ServerName
        {
            get
            {
                // The attached server's name takes precedence over the stored string.
                if (server != null)
                {
                    return server.ServerName;
                }
                else
                {
                    return serverName;
                }
            }
            // Stores only the name; while a server is attached, the getter still reports that
            // server's name.
            set { serverName = value; }
        }

        [XmlIgnore]
        public IGSSServer Server
        {
            get { return server; }
            // Keeps the name in step with the server, and uses an empty name for null.
            set
            {
                server = value;
                serverName = server == null ? "" : server.ServerName;
            }
        }

        /// <summary>
        /// Has the same effect as assigning Server.
        /// </summary>
        public void setServer(IGSSServer igssServer)
        {
            server = igssServer;
            if (igssServer == null)
            {
                serverName = "";
            }
            else
            {
                serverName = igssServer.ServerName;
            }
        }
    }
}
