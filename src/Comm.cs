/*
 * Holds the settings for one named communication link: a connection type, two free-form string
 * parameters, a timeout, a retry limit and an optional address override. It does no validation,
 * and each property reads or writes its field directly, so every value passed in is stored as is.
 * The six-argument constructor leaves the override address at 0 and the override flag false. The
 * eight-argument constructor chains to it and then stores both.
 */
namespace AutomatedScriptUtility
{
    public class Comm
    {
        private string communicationName;
        private Comm.ConnectionType communicationConnection;
        private string param1;
        private string param2;
        private int timeOut;
        private short maxRetries;
        private int addressOverride;
        private bool useOverride;

        /// <summary>
        /// Direct has the value 0 and Remote has 1, so a zero-initialized value or a cast from 0
        /// means Direct.
        /// </summary>
        public enum ConnectionType
        {
            Direct = 0,
            Remote
        }

        public string CommunicationName
        {
            get
            {
                return this.communicationName;
            }
            set
            {
                this.communicationName = value;
            }
        }

        public Comm.ConnectionType CommunicationConnection
        {
            get
            {
                return this.communicationConnection;
            }
            set
            {
                this.communicationConnection = value;
            }
        }

        public string Param1
        {
            get
            {
                return this.param1;
            }
            set
            {
                this.param1 = value;
            }
        }

        public string Param2
        {
            get
            {
                return this.param2;
            }
            set
            {
                this.param2 = value;
            }
        }

        public int TimeOut
        {
            get
            {
                return this.timeOut;
            }
            set
            {
                this.timeOut = value;
            }
        }

        public short MaxRetries
        {
            get
            {
                return this.maxRetries;
            }
            set
            {
                this.maxRetries = value;
            }
        }

        public int AddressOverride
        {
            get
            {
                return this.addressOverride;
            }
            set
            {
                this.addressOverride = value;
            }
        }

        public bool UseOverride
        {
            get
            {
                return this.useOverride;
            }
            set
            {
                this.useOverride = value;
            }
        }

        /// <summary>
        /// The override address and flag are not set here, so they keep their defaults of 0 and
        /// false.
        /// </summary>
        public Comm(string newName, Comm.ConnectionType newConnection, string newParam1, string newParam2, int newTimeOut, short newMaxRetries)
        {
            this.communicationName = newName;
            this.communicationConnection = newConnection;
            this.param1 = newParam1;
            this.param2 = newParam2;
            this.timeOut = newTimeOut;
            this.maxRetries = newMaxRetries;
        }

        /// <summary>
        /// The six-argument constructor runs first, so both constructors set the shared fields the
        /// same way; this body only adds the override pair.
        /// </summary>
        public Comm(string newName, Comm.ConnectionType newConnection, string newParam1, string newParam2, int newTimeOut, short newMaxRetries, int newAddressOverride, bool newUseOverride)
            : this(newName, newConnection, newParam1, newParam2, newTimeOut, newMaxRetries)
        {
            this.addressOverride = newAddressOverride;
            this.useOverride = newUseOverride;
        }
    }
}
