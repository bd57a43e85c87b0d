/*
 * Describes one messaging client module as a data contract for serialization, in two shapes:
 * MessagingClientDescription911 adds a module ident, a ForProtocol flag and an in-process receive
 * queue, while MessagingClientDescription92 lacks them. Each shape can be built from a client
 * struct, in which case the module IP is found by asking IPSupport for the local host's addresses
 * and keeping the first one. Each can also be built by copying from another description type.
 * GetDescriptionString turns the identifying fields into readable "Label: value" lines.
 */
using System.Net.Sockets;
using System.Net;
using System.Runtime.Serialization;
using System.Collections.Concurrent;
namespace Pelretro.Messaging
{
    /// <summary>
    /// Serialized description of a client module; only members marked DataMember travel over the
    /// contract, while IPSupport, the trigger delegate and the receive queue stay local to the
    /// process.
    /// </summary>
    [DataContract]
    public class MessagingClientDescription911
    {
        [DataMember]
        public int ModuleType
        {
            get
            {
                return eModuleType;
            }
            set
            {
                eModuleType = value;
            }
        }
        [DataMember]
        public int ModuleID
        {
            get
            {
                return iModuleID;
            }
            set
            {
                iModuleID = value;
            }
        }
        [DataMember]
        public int ModuleThreadID
        {
            get
            {
                return iThreadID;
            }
            set
            {
                iThreadID = value;
            }
        }
        [DataMember]
        public string ModuleIdent
        {
            get
            {
                return szModuleIdent;
            }
            set
            {
                szModuleIdent = value;
            }
        }
        /// <summary>
        /// The getter returns the stored instance itself, so the value a caller sees is the same
        /// one that copy constructors hand on to new descriptions.
        /// </summary>
        [DataMember]
        public MessagingVersion ModuleVersion
        {
            get
            {
                return strModuleVersion;
            }
            set
            {
                strModuleVersion = value;
            }
        }
        [DataMember]
        public string ModuleUser
        {
            get
            {
                return szModuleUser;
            }
            set
            {
                szModuleUser = value;
            }
        }
        [DataMember]
        public string ModuleIP
        {
            get
            {
                return szModuleIP;
            }
            set
            {
                szModuleIP = value;
            }
        }
        [DataMember]
        public int MainModuleType
        {
            get
            {
                return eMainModuleType;
            }
            set
            {
                eMainModuleType = value;
            }
        }
        [DataMember]
        public string MainModuleGUID
        {
            get
            {
                return szMainModuleGUID;
            }
            set
            {
                szMainModuleGUID = value;
            }
        }
        [DataMember]
        public string MainModuleIdent
        {
            get
            {
                return szMainModuleIdent;
            }
            set
            {
                szMainModuleIdent = value;
            }
        }
        [DataMember]
        public int ProcessID
        {
            get
            {
                return iProcessID;
            }
            set
            {
                iProcessID = value;
            }
        }
        [DataMember]
        public System.DateTime ConnectedAt
        {
            get
            {
                return dtConnectedAt;
            }
            set
            {
                dtConnectedAt = value;
            }
        }
        [DataMember]
        public MessagingVersion ServiceVersion
        {
            get
            {
                return strServiceVersion;
            }
            set
            {
                strServiceVersion = value;
            }
        }
        /// <summary>
        /// Set only through the constructors' forProtocol argument or this setter; the conversion
        /// constructors always leave it false.
        /// </summary>
        [DataMember]
        public bool ForProtocol
        {
            get
            {
                return forProtocol;
            }
            set
            {
                forProtocol = value;
            }
        }
        /// <summary>
        /// Has no setter and no DataMember, so it is not serialized; it is filled by the struct
        /// constructor or shared from a source description.
        /// </summary>
        public IPSupport IPSupport
        {
            get
            {
                return clIPSupport;
            }
        }
        /// <summary>
        /// Public delegate field that stays null until a caller assigns it; no constructor here
        /// sets or copies it.
        /// </summary>
        public MessagingTypes.TriggerReceiveMessagesDelegate TriggerReceiveMessages;
        /// <summary>
        /// Each instance gets its own empty thread-safe FIFO queue from this initializer, including
        /// copies made by the copy constructor, because queued messages are never copied.
        /// </summary>
        public ConcurrentQueue<MessagingTypes.ComIntMsg911> ReceiveMsgQueue = new ConcurrentQueue<MessagingTypes.ComIntMsg911>();
        private int eModuleType = 0;
        private int iModuleID = 0;
        private string szModuleIP;
        private int iThreadID = 0;
        private string szModuleIdent;
        private string szModuleUser;
        private int eMainModuleType = 0;
        private string szMainModuleGUID;
        private string szMainModuleIdent;
        private int iProcessID = 0;
        /// <summary>
        /// MinValue means not yet connected; every constructor that does not copy a source keeps
        /// this value.
        /// </summary>
        private System.DateTime dtConnectedAt = System.DateTime.MinValue;
        private bool forProtocol = false;
        private MessagingVersion strModuleVersion = new MessagingVersion(0, 0, 0, 0);
        /// <summary>
        /// Stays at the MessagingVersion default unless it is copied from a source description or
        /// set through ServiceVersion.
        /// </summary>
        private MessagingVersion strServiceVersion = new MessagingVersion();
        private MessagingVersion clComVersion = new MessagingVersion();
        /// <summary>
        /// Null until the struct constructor creates one or a copy or conversion constructor takes
        /// the source's instance.
        /// </summary>
        private IPSupport clIPSupport = null;
        //Diese Defaultkonstruktor wird im Web Service benötigt, sonst beschwert
        //er sich
        public MessagingClientDescription911() : this(new MessagingTypes.ComClientEx911(), false) { }

        /// <summary>
        /// Copies every identifying field from desc, but takes forProtocol from the argument
        /// instead of from desc. The IPSupport instance is shared with desc, not recreated. The
        /// trigger delegate and the queue are not copied.
        /// </summary>
        public MessagingClientDescription911(MessagingClientDescription911 desc, bool forProtocol)
        {
            this.eModuleType = desc.eModuleType;
            this.iModuleID = desc.iModuleID;
            this.szModuleIP = desc.szModuleIP;
            this.iThreadID = desc.iThreadID;
            // This is the only constructor that fills ModuleIdent; every other construction path
            // leaves it null unless the property is set afterwards.
            this.szModuleIdent = desc.szModuleIdent;
            this.szModuleUser = desc.szModuleUser;
            this.eMainModuleType = desc.eMainModuleType;
            this.szMainModuleGUID = desc.szMainModuleGUID;
            this.szMainModuleIdent = desc.szMainModuleIdent;
            this.iProcessID = desc.iProcessID;
            this.strModuleVersion = desc.strModuleVersion;
            this.strServiceVersion = desc.strServiceVersion;
            this.dtConnectedAt = desc.dtConnectedAt;
            this.clIPSupport = desc.clIPSupport;
            this.forProtocol = forProtocol;
        }
        /// <summary>
        /// Builds a description for the local process from the struct. The module IP is resolved
        /// from this machine's host name instead of being taken from the struct. ModuleIdent and
        /// ServiceVersion are not taken from the struct.
        /// </summary>
        public MessagingClientDescription911(MessagingTypes.ComClientEx911 comClientStruct, bool forProtocol)
        {
            this.clIPSupport = new IPSupport();
            this.eModuleType = comClientStruct.ModuleType;
            this.iModuleID = comClientStruct.ModuleID;
            // The struct's IgnoreIPList is passed along with the host name from Dns.GetHostName,
            // so the result depends on both that list and the machine's network setup.
            IPSupport.IPAndMask[] addrList = this.clIPSupport.GetIPAndMask(Dns.GetHostName(), comClientStruct.IgnoreIPList);

            // Empty string rather than null when no address comes back; for example, with three
            // entries the IP of entry 0 is used, and with zero entries ModuleIP stays "".
            this.szModuleIP = "";
            if (addrList.Length > 0)
                this.szModuleIP = addrList[0].IP;

            this.iThreadID = comClientStruct.ThreadID;
            // Repeats the field initializer on purpose, so a newly built description always reads
            // as not yet connected.
            this.dtConnectedAt = System.DateTime.MinValue;
            this.eMainModuleType = comClientStruct.MainModuleType;
            this.szMainModuleGUID = comClientStruct.MainModuleGUID;
            this.szMainModuleIdent = comClientStruct.MainModuleIdent;
            this.szModuleUser = comClientStruct.ModuleUser;
            this.strModuleVersion = new MessagingVersion(comClientStruct.ModuleVersion);
            this.iProcessID = comClientStruct.ProcessID;
            this.forProtocol = forProtocol;
        }
        /// <summary>
        /// Converts the shape without ModuleIdent. ModuleIdent therefore stays null, ForProtocol is
        /// forced to false, and the source's IPSupport instance is shared.
        /// </summary>
        public MessagingClientDescription911(MessagingClientDescription92 OldDescription)
        {
            this.eModuleType = OldDescription.ModuleType;
            this.iModuleID = OldDescription.ModuleID;
            this.szModuleIP = OldDescription.ModuleIP;
            this.iThreadID = OldDescription.ModuleThreadID;
            this.szModuleUser = OldDescription.ModuleUser;
            this.strModuleVersion = OldDescription.ModuleVersion;
            this.eMainModuleType = OldDescription.MainModuleType;
            this.szMainModuleGUID = OldDescription.MainModuleGUID;
            this.szMainModuleIdent = OldDescription.MainModuleIdent;
            this.iProcessID = OldDescription.ProcessID;
            this.dtConnectedAt = OldDescription.ConnectedAt;
            this.strServiceVersion = OldDescription.ServiceVersion;
            this.clIPSupport = OldDescription.IPSupport;
            this.forProtocol = false;
        }
        /// <summary>
        /// Same mapping as the conversion above, except that ModuleType and MainModuleType are cast
        /// to int from the source's types. ModuleIdent again stays null and ForProtocol is false.
        /// </summary>
        public MessagingClientDescription911(MessagingClientDescription OldDescription)
        {
            this.eModuleType = (int)OldDescription.ModuleType;
            this.iModuleID = OldDescription.ModuleID;
            this.szModuleIP = OldDescription.ModuleIP;
            this.iThreadID = OldDescription.ModuleThreadID;
            this.szModuleUser = OldDescription.ModuleUser;
            this.strModuleVersion = OldDescription.ModuleVersion;
            this.eMainModuleType = (int)OldDescription.MainModuleType;
            this.szMainModuleGUID = OldDescription.MainModuleGUID;
            this.szMainModuleIdent = OldDescription.MainModuleIdent;
            this.iProcessID = OldDescription.ProcessID;
            this.dtConnectedAt = OldDescription.ConnectedAt;
            this.strServiceVersion = OldDescription.ServiceVersion;
            this.clIPSupport = OldDescription.IPSupport;
            this.forProtocol = false;
        }
        /// <summary>
        /// Builds one newline-terminated "Label: value" line per field, main module fields first.
        /// For example, MainModuleType 2, MainModuleIdent "A", MainModuleGUID "g", ModuleType 5,
        /// ModuleIdent null, ModuleID 7, ModuleIP "", ProcessID 99 gives "MainType: 2\nMainIdent:
        /// A\nMainGUID: g\nType: 5\nIdent: \nID: 7\nIP: \nProcessID: 99\n". Null strings print as
        /// nothing because string concatenation treats null as empty.
        /// </summary>
        public string GetDescriptionString()
        {
            string str = "";
            str += "MainType: " + this.MainModuleType + "\n";
            str += "MainIdent: " + this.MainModuleIdent + "\n";
            str += "MainGUID: " + this.MainModuleGUID + "\n";
            str += "Type: " + this.ModuleType + "\n";
            str += "Ident: " + this.ModuleIdent + "\n";
            str += "ID: " + this.ModuleID.ToString() + "\n";
            str += "IP: " + this.ModuleIP + "\n";
            str += "ProcessID: " + this.ProcessID + "\n";
            return str;
        }
    }



    /// <summary>
    /// Serialized description of a client module without ModuleIdent, the ForProtocol flag or the
    /// receive queue; the 911 shape can be built from it.
    /// </summary>
    [DataContract]
    public class MessagingClientDescription92
    {
        [DataMember]
        public int ModuleType
        {
            get
            {
                return eModuleType;
            }
            set
            {
                eModuleType = value;
            }
        }
        [DataMember]
        public int ModuleID
        {
            get
            {
                return iModuleID;
            }
            set
            {
                iModuleID = value;
            }
        }
        [DataMember]
        public int ModuleThreadID
        {
            get
            {
                return iThreadID;
            }
            set
            {
                iThreadID = value;
            }
        }
        [DataMember]
        public MessagingVersion ModuleVersion
        {
            get
            {
                return strModuleVersion;
            }
            set
            {
                strModuleVersion = value;
            }
        }
        [DataMember]
        public string ModuleUser
        {
            get
            {
                return szModuleUser;
            }
            set
            {
                szModuleUser = value;
            }
        }
        [DataMember]
        public string ModuleIP
        {
            get
            {
                return szModuleIP;
            }
            set
            {
                szModuleIP = value;
            }
        }
        [DataMember]
        public int MainModuleType
        {
            get
            {
                return eMainModuleType;
            }
            set
            {
                eMainModuleType = value;
            }
        }
        [DataMember]
        public string MainModuleGUID
        {
            get
            {
                return szMainModuleGUID;
            }
            set
            {
                szMainModuleGUID = value;
            }
        }
        [DataMember]
        public string MainModuleIdent
        {
            get
            {
                return szMainModuleIdent;
            }
            set
            {
                szMainModuleIdent = value;
            }
        }
        [DataMember]
        public int ProcessID
        {
            get
            {
                return iProcessID;
            }
            set
            {
                iProcessID = value;
            }
        }
        [DataMember]
        public System.DateTime ConnectedAt
        {
            get
            {
                return dtConnectedAt;
            }
            set
            {
                dtConnectedAt = value;
            }
        }
        [DataMember]
        public MessagingVersion ServiceVersion
        {
            get
            {
                return strServiceVersion;
            }
            set
            {
                strServiceVersion = value;
            }
        }
        /// <summary>
        /// Not a DataMember and has no setter; it is set only by the constructors.
        /// </summary>
        public IPSupport IPSupport
        {
            get
            {
                return clIPSupport;
            }
        }
        private int eModuleType = 0;
        private int iModuleID = 0;
        private string szModuleIP;
        private int iThreadID = 0;
        private string szModuleUser;
        private int eMainModuleType = 0;
        private string szMainModuleGUID;
        private string szMainModuleIdent;
        private int iProcessID = 0;
        private System.DateTime dtConnectedAt = System.DateTime.MinValue;
        private MessagingVersion strModuleVersion = new MessagingVersion(0, 0, 0, 0);
        private MessagingVersion strServiceVersion = new MessagingVersion();
        private MessagingVersion clComVersion = new MessagingVersion();
        /// <summary>
        /// Null until the struct constructor creates one or the conversion constructor shares the
        /// source's instance.
        /// </summary>
        private IPSupport clIPSupport = null;
        //Diese Defaultkonstruktor wird im Web Service benötigt, sonst beschwert
        //er sich
        public MessagingClientDescription92()
            : this(new MessagingTypes.ComClientEx92())
        {
        }

        /// <summary>
        /// Works like the 911 struct constructor: it resolves the local host's first address,
        /// filtered through IgnoreIPList, into ModuleIP, or uses "" when none is returned. It
        /// leaves ServiceVersion at its default and ConnectedAt at MinValue.
        /// </summary>
        public MessagingClientDescription92(MessagingTypes.ComClientEx92 comClientStruct)
        {
            this.clIPSupport = new IPSupport();
            this.eModuleType = comClientStruct.ModuleType;
            this.iModuleID = comClientStruct.ModuleID;
            // The IP comes from Dns.GetHostName and the struct's ignore list, not from any address
            // field in the struct.
            IPSupport.IPAndMask[] addrList = this.clIPSupport.GetIPAndMask(Dns.GetHostName(), comClientStruct.IgnoreIPList);

            this.szModuleIP = "";
            if (addrList.Length > 0)
                this.szModuleIP = addrList[0].IP;

            this.iThreadID = comClientStruct.ThreadID;
            this.dtConnectedAt = System.DateTime.MinValue;
            this.eMainModuleType = comClientStruct.MainModuleType;
            this.szMainModuleGUID = comClientStruct.MainModuleGUID;
            this.szMainModuleIdent = comClientStruct.MainModuleIdent;
            this.szModuleUser = comClientStruct.ModuleUser;
            this.strModuleVersion = new MessagingVersion(comClientStruct.ModuleVersion);
            this.iProcessID = comClientStruct.ProcessID;
        }

        /// <summary>
        /// Copies each field from the source description, casting ModuleType and MainModuleType to
        /// int, and shares the source's IPSupport instance.
        /// </summary>
        public MessagingClientDescription92(MessagingClientDescription OldDescription)
        {
            this.eModuleType = (int)OldDescription.ModuleType;
            this.iModuleID = OldDescription.ModuleID;
            this.szModuleIP = OldDescription.ModuleIP;
            this.iThreadID = OldDescription.ModuleThreadID;
            this.szModuleUser = OldDescription.ModuleUser;
            this.strModuleVersion = OldDescription.ModuleVersion;
            this.eMainModuleType = (int)OldDescription.MainModuleType;
            this.szMainModuleGUID = OldDescription.MainModuleGUID;
            this.szMainModuleIdent = OldDescription.MainModuleIdent;
            this.iProcessID = OldDescription.ProcessID;
            this.dtConnectedAt = OldDescription.ConnectedAt;
            this.strServiceVersion = OldDescription.ServiceVersion;
            this.clIPSupport = OldDescription.IPSupport;
        }
        public string GetDescriptionString()
        {
            string str = "";
            str += "MainType: " + this.MainModuleType + "\n";
            str += "Type: " + this.ModuleType + "\n";
            str += "ID: " + this.ModuleID.ToString() + "\n";
            str += "GUID: " + this.MainModuleGUID + "\n";
            str += "Ident: " + this.MainModuleIdent + "\n";
            str += "IP: " + this.ModuleIP + "\n";
            str += "ProcessID: " + this.ProcessID + "\n";
            return str;
        }
    }
}
