/*
 * Defines the shared data types of a module-to-module messaging layer: module and message codes,
 * process-control and process-state payloads, connection settings, log items and small file and
 * license payloads. All of them are nested in one container class. There are three message shapes.
 * ComIntMsg uses enum-typed fields, ComIntMsg92 holds every code as an Int32, and ComIntMsg911
 * adds main sender and receiver types plus a separate manager message ID. Their constructors
 * convert between these shapes, and the client-settings structs (ComClientEx, ComClientEx911,
 * ComClientEx92) convert the same way. Several payloads use BinaryFormatter. Their OptionalField
 * and OnDeserializing hooks let streams written without the newer fields still load with non-null
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Pelretro.Messaging
{
	/// <summary>
	/// Container class only: every type below is nested in it, so callers write MessagingTypes.X.
	/// It holds no instance state of its own.
	/// </summary>
	public class MessagingTypes
	{
		/// <summary>
		/// Signature for receive events; the second argument wraps one ComIntMsg911.
		/// </summary>
		public delegate void RcvEventHandler(object Sender, HandleRcvEventArgs EventArgs);

		#region Common Types

        /// <summary>
        /// Size limits kept as enum members, so callers must cast them to int. MaxDataLength is
        /// 131072 (128 × 1024) and MaxTextLength is 1048576 (1024 × 1024).
        /// </summary>
        public enum Consts
        {
            MaxDataLength = 131072,
            MaxTextLength = 1048576
        }

        /// <summary>
        /// Event payload holding one ComIntMsg911, fixed at construction. Because the message is a
        /// struct, the ComIntMsg getter returns a copy, so assigning fields on the result changes
        /// nothing stored here. Its arrays (MessageData, SentOverService, MD5Hash) are still the
        /// same array objects, so writing into their elements is visible to every holder.
        /// </summary>
        public class HandleRcvEventArgs : EventArgs
        {
            private ComIntMsg911 comint;
            public MessagingTypes.ComIntMsg911 ComIntMsg { get { return comint; } }
            public HandleRcvEventArgs(MessagingTypes.ComIntMsg911 ComIntMsg)
            {
                comint = ComIntMsg;
            }
        }

        /// <summary>
        /// Numeric module identifiers, grouped in sparse ranges (1–37, 40–64, 101–102, 200s, 300s,
        /// 400s, 500s, 600s, 4000s, 9000 and up). Several names share one value: LDTEXPORT and LDT
        /// are 501, HL7EXPORT and HL7 are 504, LDT3EXPORT and LDT3 are 512. For those values
        /// Enum.ToString yields only one name of the pair, and a switch cannot list both names as
        /// separate case labels.
        /// </summary>
        public enum ModulTypes
        {
            NONE = 0,
            SCANTRAY = 1,
            SCAN = 2,
            INTERPRETER = 3,
            VERIFY = 4,
            SERVER = 5,
            WIZARD = 6,
            BELEGGENERATOR = 7,
            ARCHIMEDIS = 8,
            TIFFIMPORTER = 9,
            TXTIMPORTER = 10,
            TIFFVIEWER = 11,
            TCPIPCON = 12,
            PRINTCOLLECT = 13,
            EXPORTSERVER = 14,
            MESSAGINGSERVICE = 15,
            DBMOVE = 16,
            ADMINTOOL = 17,
            FILESYSTEMWATCHER = 18,
            ELATDECRYPTSERVICE = 19,
            LABELPROFI = 20,
            LABELPROFICONFIGURATOR = 21,
            LABELPROFIDATA = 22,
            LABELPROFIMULTIUSER = 23,
            ARMILLAPRINT = 30,
            ARMILLAPRINTCONFIGURATOR = 31,
            ARMILLAPRINTDATA = 32,
            ARMILLAPRINTMULTIUSER = 33,
            SAMPLEREGISTER = 34,
            FORMVERSIONMANAGER = 35,
            STACKMONITOR = 36,
            APPLICATIONREMOTECONTROL = 37,

            DATACENTERASSEMBLER = 40,
            ORDERENTRYSERVICE = 41,
            QUALITYSAFEGUARDIANSERVICE = 42,
            IMPORTSERVICE = 43,
            HOUSEKEEPERSERVICE = 44,
            EXPORTSERVICE = 45,
            LICENSESERVICE = 50,
            UPDATESERVICE = 51,
            BGCONVERTERSERVICE = 52,
            PRINTSERVICE = 53,
            FORMDESIGNERSERVICE = 54,
            APPLICATIONSTARTERSERVICE = 55,
            ORDERMANAGERSERVICE = 56,
            ARCHIMEDISIMPORTSERVICE = 57,
            ORDERTREATMENTSERVICE = 58,
            DATACENTERCLEANUP = 59,
            ScanTool = 60,
            ExportOld = 61,
            TemplateEditor = 62,
            SetupManager = 63,
            DummyServer = 64,

            /// <summary>
            /// These two group values are reused by the ModuleTypes enum further down, so a
            /// receiver group and a module number can be cast into each other.
            /// </summary>
            ALL_UI_MODULS = 101,
            ALL_PROCESS_MODULS = 102,
            BARCODE = 201,
            DBEXPORT = 203,
            SERIALEXPORT = 204,
            SELFSIZE = 205,
            COLORTOBW = 206,
            RECBARCODE = 207,
            PDFIMG = 208,
            BCPDF = 210,
            BCDM = 211,
            RULEBASE = 301,
            REQUEST = 302,
            LG = 303,
            SPEZIAL = 304,
            MARK = 305,
            ADREMA = 306,
            KOPF = 307,
            INSERT = 308,
            MODULO11 = 309,
            IMAGEINFO = 310,
            DIALOG = 311,
            KVK = 312,
            KADMOSM = 313,
            CORNER = 314,
            ELATDLL = 315,
            WEBSERVICEDLL = 316,
            FREEMARKSDLL = 317,
            OLRDLL = 318,
            XMLFORMSDLL = 319,
            HTTPDLL = 320,
            KADMOSDLL = 321,

            AUFTRAG = 401,
            DBCONNECTDLL = 402,

            /// <summary>
            /// Aliases start here: this name and the next carry the same value, so comparisons
            /// treat them as one module.
            /// </summary>
            LDTEXPORT = 501,
            LDT = 501,
            LDS = 502,
            QS = 503,
            HL7EXPORT = 504,
            HL7 = 504,
            EXPINI = 505,
            ANADOK = 506,
            DUCK = 507,
            ALLEXPORT = 508,
            CSV = 509,
            ASTM = 510,
            XML = 511,
            LDT3EXPORT = 512,
            LDT3 = 512,
            TIFF6DLL = 513,

            WIZARD_FORMMANAGER = 601,
            WIZARD_ADREMACONFIGURATOR = 602,
            WIZARD_DBMANAGER = 603,
            WIZARD_RULESCONFIGURATOR = 604,
            WIZARD_FILEMANAGER = 605,
            WIZARD_BARCODECONFIGURATOR = 606,
            WIZARD_EDITOR = 607,
            WIZARD_CONVERTER = 608,
            WIZARD_TESTTOOLS = 609,
            WIZARD_OLRCONFIGURATOR = 610,

            DATACENTERSERVICES = 4001,
            DATACENTERCLIENT = 4002,
            OESREMOTECONTROL = 4100,
            LDTIMPORTDLL = 4101,
            HL7IMPORTDLL = 4102,
            ASTMIMPORTDLL = 4103,
            HCTSIMPORTDLL = 4104,
            IXSERVIMPORTDLL = 4105,
            LABORDERIMPORTDLL = 4106,
            STARNETIMPORTDLL = 4107,
            CSVIMPORTDLL = 4108,
            SORTPROIMPORT = 4109,
            LDT3IMPORT = 4110,
            DIMUSIMPORT = 4111,
            LABACCESSIMPORT = 4112,
            SARSTEDTIMPORT = 4113,
            BACKGROUNDWORKER = 9000,
            LISTENER = 10001,
            TESTER = 10002,
            MANAGER = 10004,
            WORKER = 10005,
            EXTERNAL = 20000,

            /// <summary>
            /// ALL is the only negative member and is the default module type of ProcessControl's
            /// shortest constructor. Enum.IsDefined accepts -1, so ProcessControl.ModuleType
            /// returns ALL for it instead of NONE.
            /// </summary>
            ALL = -1
        }

        /// <summary>
        /// Process-control command that cannot be changed after construction: every member is a
        /// get-only property over a private field. The enum-valued parts are stored as plain ints
        /// and checked only on read. The type is serializable, and its later fields are marked
        /// optional so streams that lack them still deserialize.
        /// </summary>
        [Serializable]
        public struct ProcessControl
        {
            /// <summary>
            /// Stored as int rather than as the enum, so a code the reading side does not define
            /// still deserializes; the getter below decides what callers see.
            /// </summary>
            private int controlType;
            /// <summary>The type of process control</summary>
            public MessagingTypes.ProcessControlType ControlType
            {
                get
                {
                    // Example: a stored 10 returns SendVersions, while a stored 42 is not defined
                    // and returns None. Callers therefore never receive an out-of-range
                    // ProcessControlType.
                    if (!Enum.IsDefined(typeof(ProcessControlType), controlType))
                        return MessagingTypes.ProcessControlType.None;

                    return (MessagingTypes.ProcessControlType)controlType;
                }
            }

            private int moduleType;
            /// <summary>The type of module that should be controlled</summary>
            public MessagingTypes.ModulTypes ModuleType
            {
                get
                {
                    // Same guard for the module: 7 gives BELEGGENERATOR, 25 (in the gap between 23
                    // and 30) gives NONE, and -1 gives ALL.
                    if (!Enum.IsDefined(typeof(ModulTypes), moduleType))
                        return MessagingTypes.ModulTypes.NONE;

                    return (MessagingTypes.ModulTypes)moduleType;
                }
            }

            private int moduleID;
            /// <summary>The ID of the module that should be controlled</summary>
            public int ModuleID { get { return moduleID; } }

            private string additionallText;
            /// <summary>Additional control text</summary>
            public string AdditionallText { get { return additionallText; } }

            /// <summary>
            /// When built by a constructor this is never null, because a null argument is replaced
            /// by an empty array. The getter returns the array itself, so writing into its elements
            /// changes this struct's data.
            /// </summary>
            private byte[] additionalData;
            /// <summary>Additional control data</summary>
            public byte[] AdditionalData { get { return additionalData; } }

            /// <summary>
            /// OptionalField lets BinaryFormatter read a stream without this field instead of
            /// throwing. The field then keeps the value OnDeserializing assigned below.
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            private string userName;
            /// <summary>Provides the possibility of addressing the specific user.</summary>
            public string UserName { get { return userName; } }
            
            [OptionalField(VersionAdded = 2)]
            private string executable;
            /// <summary>Executable name</summary>
            public string Executable { get { return executable; } }

            [OptionalField(VersionAdded = 2)]
            private string address;
            /// <summary>Process address </summary>
            public string Address { get { return address; } }

            [OptionalField(VersionAdded = 2)]
            private int processID;
            /// <summary>Process ID</summary>
            public int ProcessID { get { return processID; } }

            /// <summary>
            /// Marked as added in version 3, so a stream that carries the version-2 fields but not
            /// this one still loads, leaving the timeout at 0.
            /// </summary>
            [OptionalField(VersionAdded = 3)]
            private int timeout;
            /// <summary>Timeout in sceonds</summary>
            public int Timeout { get { return timeout; } }

            /// <summary>
            /// Constructor of ProcessControl - Type
            /// </summary>
            /// <param name="ControlType">Set the process control type </param>
            /// <param name="ModuleType">Set the module type</param>
            /// <param name="ID">Specific ID of the addressed module</param>
            /// <param name="AddText">Additional text</param>
            /// <param name="AddData">Additional Data as binary array</param>
            /// <param name="UserName">User Name; who.</param>
            /// <param name="Executable">Name of the executable.</param>
            /// <param name="Address">Process address.</param>
            /// <param name="ProcessID">Process ID.</param>
            /// <param name="Timeout">Timeout in seconds.</param>
            public ProcessControl(ProcessControlType ControlType, ModulTypes ModuleType, int ID, string AddText, byte[] AddData, string UserName, string Executable, string Address, int ProcessID, int Timeout)
                : this(ControlType, ModuleType, ID, AddText, AddData, UserName, Executable, Address, ProcessID)
            {
                // The nine-argument constructor runs first, and it runs the five-argument one, so
                // only the timeout is left to set here. It is stored as given, with no range
                // check.
                this.timeout = Timeout;
            }
            /// <summary>
            /// Constructor of ProcessControl - Type
            /// </summary>
            /// <param name="ControlType">Set the process control type </param>
            /// <param name="ModuleType">Set the module type</param>
            /// <param name="ID">Specific ID of the addressed module</param>
            /// <param name="AddText">Additional text</param>
            /// <param name="AddData">Additional Data as binary array</param>
            /// <param name="UserName">User Name; who.</param>
            /// <param name="Executable">Name of the executable.</param>
            /// <param name="Address">Process address.</param>
            /// <param name="ProcessID">Process ID.</param>
            public ProcessControl(ProcessControlType ControlType, ModulTypes ModuleType, int ID, string AddText, byte[] AddData, string UserName, string Executable, string Address, int ProcessID)
                :this(ControlType, ModuleType, ID, AddText, AddData)
            {
                // The chained constructor has already assigned every field, as a struct
                // constructor must. These lines replace its empty-string and zero defaults with
                // the caller's values, and null strings are kept as null.
                this.userName = UserName;
                this.executable = Executable;
                this.address = Address;
                this.processID = ProcessID;
            }
            /// <summary>
            /// Constructor of ProcessControl - Type
            /// </summary>
            /// <param name="ControlType">Set the process control type </param>
            /// <param name="ModuleType">Set the module type</param>
            /// <param name="ID">Specific ID of the addressed module</param>
            /// <param name="AddText">Additional text</param>
            /// <param name="AddData">Additional Data as binary array</param>
            public ProcessControl(ProcessControlType ControlType, ModulTypes ModuleType = ModulTypes.ALL, int ID = -1, string AddText = "",byte[] AddData = null)
            {
                // Base constructor; enums are stored as their int values. With only ControlType
                // given, the defaults are ModulTypes.ALL, ID -1, empty text and an empty data
                // array.
                controlType = (int)ControlType;
                moduleType = (int)ModuleType;
                moduleID = ID;
                // AddText is stored exactly as passed, so an explicit null stays null, unlike
                // AddData on the next line.
                additionallText = AddText;
                additionalData = AddData != null ? AddData : new byte[0];


                // Each field must be assigned before a struct constructor returns. The optional
                // fields therefore start as empty strings or zero here and are overwritten only by
                // the longer overloads.
                this.userName = string.Empty;
                this.executable = string.Empty;
                this.address = string.Empty;
                this.processID = 0;

                this.timeout = 0;
            }
            
            /// <summary>
            /// BinaryFormatter calls this before it fills fields from the stream. Presetting the
            /// optional fields means a stream written without them yields empty strings and zeros
            /// instead of nulls. Fields present in the stream overwrite these presets.
            /// </summary>
            [OnDeserializing]
            private void OnDeserializing(StreamingContext context)
            {
                this.userName = string.Empty;
                this.executable = string.Empty;
                this.address = string.Empty;
                this.processID = 0;
                this.timeout = 0;
            }
        }

        [Serializable]
        public enum ProcessControlType
        {
            /// <summary>
            /// Zero is None, so a zero-initialised or undefined control type reads as no command.
            /// </summary>
            None = 0,
            Stop = 1,
            Start = 2, 
            Restart = 3,
            Suspend = 4,
            Resume = 5,
            DatabaseDisconnect = 6,
            DatabaseConnect = 7,
            DatabaseReconnect = 8,
            SetVersion = 9,
            SendVersions = 10,
        }

        [Serializable]
        public enum ProcessStates
        {
            /// <summary>
            /// Busy, Error and Stopped take 1, 2 and 3 implicitly. Counter is set apart at 99, so a
            /// member added after Stopped would take 4 without disturbing Counter.
            /// </summary>
            Idle = 0,
            Busy,
            Error,
            Stopped,
            Counter = 99
        }

        /// <summary>
        /// Mutable serializable record whose defaults are never null: numbers 0, strings empty,
        /// Barcodes an empty list. The setters accept null, so a reader cannot rely on non-null
        /// values after a caller has assigned them.
        /// </summary>
        [Serializable]
		public class ProcessStateData
		{
            private long id = 0;
            public long ID
            {
                get
                {
                    return id;
                }
                set
                {
                    id = value;
                }
            }

            private int sessionid = 0;
            public int SessionId
            {
                get
                {
                    return sessionid;
                }
                set
                {
                    sessionid = value;
                }
            }

            private string sessionname =string.Empty;
            public string SessionName
            {
                get
                {
                    return sessionname;
                }
                set
                {
                    sessionname = value;
                }
            }

            private string formid = string.Empty;
            public string FormID
            {
                get
                {
                    return formid;
                }
                set
                {
                    formid = value;
                }
            }

            /// <summary>
            /// The getter returns the list itself, so callers add barcodes in place. The setter
            /// replaces the reference; the list is not copied in either direction.
            /// </summary>
            private List<string> barcodes = new List<string>();
            public List<string> Barcodes
            {
                get
                {
                    return barcodes;
                }
                set
                {
                    barcodes = value;
                }
            }

            private int errorcode = 0;
            public int ErrorCode
            {
                get
                {
                    return errorcode;
                }
                set
                {
                    errorcode = value;
                }
            }

            private string errormessage = string.Empty;
            public string ErrorMessage
            {
                get
                {
                    return errormessage;
                }
                set
                {
                    errormessage = value;
                }
            }


        }
		
        #region Struct TextMsg

        /// <summary>
        /// Text message tagged with the sender module's type, ID, address, thread and GUID.
        /// Sequential layout with Pack = 1 fixes the field order and removes padding when
        /// marshaled. The strings have no MarshalAs and use default string marshaling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TextMsg
        {
            public string Text;
            public Int32 ModulType;
            public Int32 ModulID;
            public string ModulIP;
            public Int32 ModulThread;
            public string ModulGUID;
            public Int32 Type;

            /// <summary>
            /// The parameter order differs from the field order (type comes before ip, thread and
            /// guid), so positional callers must follow this parameter list, not the field list.
            /// </summary>
            public TextMsg(string text, Int32 modulType, Int32 modulID, Int32 type, string ip, Int32 thread, string guid)
            {
                this.Text = text;
                this.ModulType = modulType;
                this.ModulID = modulID;
                this.Type = type;
                this.ModulIP = ip;
                this.ModulThread = thread;
                this.ModulGUID = guid;
            }
        }

        #endregion

        #region Struct BaseMsg

        /// <summary>
        /// Same layout idea as TextMsg with an extra byte-array payload.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BaseMsg
        {
            public string Text;
            public byte[] Data;
            public Int32 ModulType;
            public Int32 ModulID;
            public string ModulIP;
            public Int32 ModulThread;
            public string ModulGUID; 
            public Int32 Type;

            /// <summary>
            /// The data array is stored by reference, not copied, so later writes by the caller
            /// into that array show through this struct.
            /// </summary>
            public BaseMsg(string text, byte[] data, Int32 modulType, Int32 modulID, Int32 type, string ip, Int32 thread, string guid)
            {
                this.Text = text;
                this.ModulType = modulType;
                this.ModulID = modulID;
                this.Type = type;
                this.ModulIP = ip;
                this.ModulThread = thread;
                this.ModulGUID = guid;
                this.Data = data;
            }
        }

        #endregion

        #region Struct ComGetFileParamter

        /// <summary>
        /// Carries a subfolder selector plus a fixed-size list of module/version pairs. It is both
        /// serializable and laid out for marshaling, with the array declared inline.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        [Serializable]
        public struct ComGetFileParamter
        {
            public GetFileSubfolderType SubFolderType;
			/// <summary>
			/// Grösse hat erstmal willkürlich festgelegt auf 20
			/// </summary> 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public ModuleAndVersion[] ModulesAndVersions;
            /// <summary>
            /// The marshaling attribute declares 20 inline elements, and the constructor allocates
            /// exactly 20 empty entries, each holding two inline 32-character strings. A
            /// default(ComGetFileParamter) has a null array instead.
            /// </summary>
            public ComGetFileParamter(GetFileSubfolderType subFolderType)
            {
                this.SubFolderType = subFolderType;
                this.ModulesAndVersions = new ModuleAndVersion[20];
            }
        }
        /// <summary>
        /// None is 0, so a zero-initialised ComGetFileParamter selects None.
        /// </summary>
        public enum GetFileSubfolderType
        {
            None = 0,
            All = 1,
            ByID = 2,
            ByUser = 3
        }

        #endregion

        /// <summary>
        /// Pairs an original text with a resource key and its parameters. Params is
        /// List&lt;object&gt;, so when BinaryFormatter serializes this struct every element must be
        /// of a serializable type, or serialization throws.
        /// </summary>
        [Serializable]
        public struct MessageInfoResourcesWithParams
        {
            public string OriginalText;
            public string MessageResource;
            public List<object> Params;

            public MessageInfoResourcesWithParams(string OriginalText, string MessageResource, List<object> Params)
            {
                this.OriginalText = OriginalText;
                this.MessageResource = MessageResource;
                this.Params = Params;
            }
        }


        /// <summary>
        /// Extra message information that converts itself to and from a byte array: ToBytearray
        /// writes it with BinaryFormatter and the byte[] constructor reads it back. The later
        /// fields are optional, and SetDefaults keeps them non-null for streams that lack them.
        /// </summary>
        [Serializable]
        public struct AdditionalMessageInfo
        {
            /// <summary>
            /// MessageType
            /// </summary>
            public int Type;

            /// <summary>
            /// ID of resource based message
            /// </summary>
            public string MessageResource;

            /// <summary>
            /// Parameters of resource based message
            /// </summary>
            public List<object> Params;

            /// <summary>
            /// Addtext
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public bool AddText;

            /// <summary>
            /// List of resource messages with parameters
            /// </summary>
            [OptionalField(VersionAdded = 2)]
            public List<MessageInfoResourcesWithParams> MessageResourcesAndParams; 
            

            /// <summary>
            /// Primary constructor, through which the other two chain. It assigns every field and
            /// starts the pair list empty rather than null, so callers can add to it directly.
            /// </summary>
            public AdditionalMessageInfo(int Type, string Resource, List<object> Params)
            {
                this.Type = Type;
                this.MessageResource = Resource;
                this.Params = Params;

                this.MessageResourcesAndParams = new List<MessageInfoResourcesWithParams>();

                this.AddText = false;
            }
            public AdditionalMessageInfo(int Type, bool AddText, List<MessageInfoResourcesWithParams> messageInfoResourcesWithParams)
                : this(Type, string.Empty, new List<object>())
            {
                // The chained constructor has already set resource "" and an empty Params list;
                // this line repeats Type and then records AddText. Entries of the caller's list
                // are copied into this struct's own list, so later changes to the caller's list do
                // not reach it, and a null list simply leaves it empty.
                this.Type = Type;
                this.AddText = AddText;

                if (messageInfoResourcesWithParams != null)
                {
                    this.MessageResourcesAndParams.AddRange(messageInfoResourcesWithParams);
                }
            }

            public AdditionalMessageInfo(Byte[] array)
                : this(0, string.Empty, new List<object>())
            {
                // The MemoryStream is created outside the try block, so a null array throws
                // ArgumentNullException to the caller instead of producing defaults.
                using (MemoryStream memoryStream = new MemoryStream(array))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // Fields are copied only after Deserialize and the cast both succeed. Any
                    // failure, such as a truncated stream or a different stored type, leaves every
                    // field at the chained defaults: Type 0, empty resource, empty Params and pair
                    // list, AddText false. The exception is not passed on, so an undecodable array
                    // yields a default-valued info.
                    try
                    {
                        AdditionalMessageInfo tmpAMI = (AdditionalMessageInfo)formatter.Deserialize(memoryStream);

                        this.Type = tmpAMI.Type;
                        this.MessageResource = tmpAMI.MessageResource;
                        this.Params = tmpAMI.Params;
                        this.MessageResourcesAndParams = tmpAMI.MessageResourcesAndParams;
                        this.AddText = tmpAMI.AddText;
                    }
                    catch {}
                }
            }

            /// <summary>
            /// Serializes a boxed copy of this struct; the result is exactly what the byte[]
            /// constructor reads back. If any Params element or pair parameter is not serializable,
            /// Serialize throws and this method does not catch it.
            /// </summary>
            public byte[] ToBytearray()
            {
                Byte[] bytearray = new byte[0];
                using (MemoryStream stream = new MemoryStream())
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, this);
                    bytearray = stream.ToArray();
                }
                return bytearray;
            }

            /// <summary>
            /// Runs before fields are read from a stream. A stream without the version-2 fields
            /// therefore gives an empty pair list and AddText false instead of null.
            /// </summary>
            [OnDeserializing]
            private void SetDefaults(StreamingContext sc)
            {
                this.MessageResourcesAndParams = new List<MessageInfoResourcesWithParams>();
                AddText = false;
            }
        }

        #region Struct ComClientNode

        /// <summary>
        /// Tree node for a connected module, with its sub-modules held by value in SubNodes.
        /// </summary>
        [Serializable]
        public struct ComClientNode
        {
            public Int32 ModuleType;			
            public Int32 ModuleID;			
            public string ModuleIP;
            public Int32 ModuleThread;
            public String MainModuleGUID;
            public String MainModuleIdent;
            public String ModuleUser;

            public MessagingTypes.ComClientNode[] SubNodes;

            /// <summary>
            /// The constructor starts SubNodes as an empty array, which AddNode relies on. On
            /// default(ComClientNode) SubNodes is null, and AddNode throws NullReferenceException
            /// when it reads SubNodes.Length.
            /// </summary>
            public ComClientNode(Int32 Type, Int32 ID, String IP, Int32 Thread, String guid, String ident, String User)
            {
                ModuleType = Type;
                ModuleID = ID;
                ModuleIP = IP;
                ModuleThread = Thread;
                ModuleUser = User;
                MainModuleGUID = guid;
                MainModuleIdent = ident;
                SubNodes = new MessagingTypes.ComClientNode[0];
            }

            /// <summary>
            /// Grows the array by one and appends, and every resize copies all existing entries.
            /// Adding n nodes one by one copies n(n-1)/2 entries, so 4 additions copy 0+1+2+3 = 6.
            /// Because the node is a struct, it is stored as a copy. Two copies of a parent share
            /// one SubNodes array until one of them calls AddNode, which reallocates only that
            /// copy's field. Calling AddNode on a node read out of a List changes only that
            /// temporary copy.
            /// </summary>
            public void AddNode(MessagingTypes.ComClientNode Node)
            {
                Array.Resize(ref SubNodes, SubNodes.Length + 1);
                SubNodes[SubNodes.Length - 1] = Node;
            }
        }

       
        #endregion

        #region Struct ComClientEx

        /// <summary>
        /// Connection and logging settings of one client: host and port, module identity, log
        /// levels and local-log flags, ignored address prefixes, network block size and log queue
        /// size. Module types are ModulTypes enums here, while ComClientEx911 and ComClientEx92
        /// hold them as Int32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ComClientEx
        {
            public String Host;
            public Int32 Port;
            public MessagingTypes.ModulTypes ModuleType;
            public Int32 ModuleID;
            public Int32 ThreadID;
            public String ModuleVersion;
            public String ModuleUser;
            public MessagingTypes.ModulTypes MainModuleType;
            public String MainModuleGUID;
            public string MainModuleIdent;
            public Int32 ProcessID;
            public String LocalLogFolder;
            public MessagingTypes.ProtocolLevels LogLevelSupport;
            public Boolean LogSupportLocal;
            public MessagingTypes.ProtocolLevels LogLevelDebug;
            public Boolean LogDebugLocal;

            /// <summary>
            /// Property for internet protocoll local addresses which are part
            /// of the ignorelist of communication class.
            /// Caution: returns a reference to the string array!!!
            /// </summary>
            public string[] IgnoreIPList;

            /// <summary>
            /// Property for the maximal network block length in bytes
            /// </summary>
            public int MaxBlockLength;

            /// <summary>
            /// Private backing field. The main constructor sets it to 10 and the copy constructor
            /// copies it. The property accepts any int, including zero or negative values.
            /// </summary>
            private int protocolQueueSize;

            /// <summary>
            /// Maximale Grösse der Protokollqueue, ist diese voll,
            /// wird die FlushLog Methode aufgerufen
            /// </summary>
            public int ProtocolQueueSize
            {
                get { return protocolQueueSize; }
                set { protocolQueueSize = value; }
            }

            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="Host"></param>
            /// <param name="Port"></param>
            /// <param name="ModulType"></param>
            /// <param name="ModuleID"></param>
            /// <param name="ProcessID"></param>
            /// <param name="LogLevelSupport"></param>
            /// <param name="LogSupportLocal"></param>
            /// <param name="LogLevelDebug"></param>
            /// <param name="LogDebugLocal"></param>
            /// <param name="LocalLogFolder"></param>
            /// <param name="ThreadID"></param>
            /// <param name="MainModuleGUID"></param>
            /// <param name="MainModuleIdent"></param>
            /// <param name="MainModuleType"></param>
            /// <param name="MaxBlockLength"></param>
            /// <param name="IgnoreIPList"></param>
            public ComClientEx(string Host,
                            Int32 Port,
                            ModulTypes ModulType,
                            Int32 ModuleID,
                            Int32 ProcessID,
                            ProtocolLevels LogLevelSupport,
                            bool LogSupportLocal = false,
                            ProtocolLevels LogLevelDebug = ProtocolLevels.Internals,
                            bool LogDebugLocal = false,
                            string LocalLogFolder = "",
                            Int32 ThreadID = 0,
                            string MainModuleGUID = "",
                            string MainModuleIdent = "",
                            MessagingTypes.ModulTypes MainModuleType = ModulTypes.NONE,
                            Int32 MaxBlockLength = 4096,
                            string[] IgnoreIPList = null)
            {
                // Assigning a fresh default value to this zeroes every field first. This satisfies
                // the rule that a struct constructor assigns all fields, including the private
                // queue size, before the individual assignments below.
                this = new ComClientEx();

                this.Host = Host;
                this.Port = Port;
                this.ModuleType = ModulType;
                this.ModuleID = ModuleID;
                this.ThreadID = ThreadID;
                // ModuleVersion and ModuleUser are not constructor parameters; they always start
                // empty and must be set on the fields afterwards.
                this.ModuleVersion = "";
                this.ModuleUser = "";
                this.MainModuleType = MainModuleType;
                this.MainModuleGUID = MainModuleGUID;
                this.MainModuleIdent = MainModuleIdent;
                this.LogLevelSupport = LogLevelSupport;
                this.LogSupportLocal = LogSupportLocal;
                this.LogLevelDebug = LogLevelDebug;
                this.LogDebugLocal = LogDebugLocal;
                this.ProcessID = ProcessID;
                this.protocolQueueSize = 10;//Default

                // The default is a Log.Local folder next to the assembly that contains this code
                // (GetExecutingAssembly): an assembly in folder X gives X\Log.Local. It is
                // computed even when the caller supplies a folder.
                this.LocalLogFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Log.Local";
                // Inside this constructor, LocalLogFolder without this. names the parameter, not
                // the field. A null or empty argument keeps the default, and any other string
                // replaces it unchecked.
                if (LocalLogFolder != null && LocalLogFolder != String.Empty)
                {
                    this.LocalLogFolder = LocalLogFolder;
                }


                // A supplied array is stored by reference, not copied. The caller, this struct and
                // every struct copy made from it by assignment share that one array, while the
                // copy constructor below makes a new array. A null argument gets a one-entry
                // default list.
                if (IgnoreIPList != null)
                {
                    this.IgnoreIPList = IgnoreIPList;
                }
                else
                {
                    this.IgnoreIPList = new String[] { "169.254" };//default automatic private ip-addresses
                }

                // Stored with no range check; the parameter default is 4096.
                this.MaxBlockLength = MaxBlockLength;
            }

            /// <summary>
            /// Copy constructor
            /// </summary>
            /// <param name="ComClientToCopy"></param>
            public ComClientEx(ComClientEx ComClientToCopy)
            {
                // Copy constructor: zero all fields, then copy each public field and the queue
                // size. Strings are shared references, which is harmless because strings are
                // immutable.
                this = new ComClientEx();

                this.Host = ComClientToCopy.Host;
                this.Port = ComClientToCopy.Port;
                this.ModuleType = ComClientToCopy.ModuleType;
                this.ModuleID = ComClientToCopy.ModuleID;
                this.ThreadID = ComClientToCopy.ThreadID;
                this.ModuleVersion = ComClientToCopy.ModuleVersion;
                this.ModuleUser = ComClientToCopy.ModuleUser;
                this.MainModuleType = ComClientToCopy.MainModuleType;
                this.MainModuleGUID = ComClientToCopy.MainModuleGUID;
                this.MainModuleIdent = ComClientToCopy.MainModuleIdent;
                this.LogLevelSupport = ComClientToCopy.LogLevelSupport;
                this.LogSupportLocal = ComClientToCopy.LogSupportLocal;
                this.LogLevelDebug = ComClientToCopy.LogLevelDebug;
                this.LogDebugLocal = ComClientToCopy.LogDebugLocal;
                this.ProcessID = ComClientToCopy.ProcessID;
                this.LocalLogFolder = ComClientToCopy.LocalLogFolder;
                this.protocolQueueSize = ComClientToCopy.ProtocolQueueSize;

                // A non-null source list is copied into a new array, so editing one struct's list
                // elements does not affect the other. A null source list stays null here from the
                // zeroing step; it does not get the default list the main constructor would
                // assign.
                if (ComClientToCopy.IgnoreIPList != null)
                {
                    this.IgnoreIPList = new String[ComClientToCopy.IgnoreIPList.Length];
                    ComClientToCopy.IgnoreIPList.CopyTo(this.IgnoreIPList, 0);
                }

                this.MaxBlockLength = ComClientToCopy.MaxBlockLength;
            }
        }

        #endregion

        #region Struct ComIntMsg911
        /// <summary>
        /// Message shape carrying both a main type and a module type for sender and for receiver,
        /// plus separate client and manager message IDs. It can be copied or built from
        /// ComIntMsg92, or from ComIntMsg by way of ComIntMsg92.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ComIntMsg911
        {
            /// <summary>
            /// Int32 rather than MsgTypes, so every code is carried unchanged, including values
            /// MsgTypes does not define.
            /// </summary>
            public Int32 MessageType;
            public String MessageText;
            public Byte[] MessageData;

            public Int32 SenderMainType;
            public Int32 SenderModuleType;
            public Int32 SenderID;
            public Int32 SenderThread;
            public String SenderIP;
            public String SenderGUID;
            public string SenderIdent;
            public Int64 SenderClientMessageID;
            public Int64 SenderManagerMessageID;
            public Int64 OriginalClientMessageID;
            public DateTime SenderTime;

            public Int32 ReceiverMainType;
            public Int32 ReceiverModuleType;
            public Int32 ReceiverID;
            public Int32 ReceiverThread;
            public String ReceiverGUID;
            public String ReceiverIP;

            /// <summary>
            /// Int32 list copied element by element into a new array by every constructor here;
            /// null stays null.
            /// </summary>
            public Int32[] SentOverService;

            public Int32 MessageNumber;
            public Int32 MaxMessageNumber;

            public Byte[] MD5Hash;

            /// <summary>
            /// Constructor for copy
            /// </summary>
            /// <param name="comMsg"></param>
            /// <param name="copyData"></param>
            public ComIntMsg911(ComIntMsg911 comMsg, Boolean copyData)
            {
                // Copy constructor. Header fields are copied by value and strings by reference.
                // The payload depends on copyData, and the hash is never carried over.
                this.SenderMainType = comMsg.SenderMainType;
                this.SenderModuleType = comMsg.SenderModuleType;
                this.SenderID = comMsg.SenderID;
                this.SenderThread = comMsg.SenderThread;
                this.SenderGUID = comMsg.SenderGUID;
                this.SenderIdent = comMsg.SenderIdent;
                this.SenderIP = comMsg.SenderIP;
                this.SenderClientMessageID = comMsg.SenderClientMessageID;
                this.SenderManagerMessageID = comMsg.SenderManagerMessageID;
                this.OriginalClientMessageID = comMsg.OriginalClientMessageID;
                this.SenderTime = comMsg.SenderTime;

                this.ReceiverMainType = comMsg.ReceiverMainType;
                this.ReceiverModuleType = comMsg.ReceiverModuleType;
                this.ReceiverID = comMsg.ReceiverID;
                this.ReceiverThread = comMsg.ReceiverThread;
                this.ReceiverGUID = comMsg.ReceiverGUID;
                this.ReceiverIP = comMsg.ReceiverIP;

                this.MessageNumber = comMsg.MessageNumber;
                this.MaxMessageNumber = comMsg.MaxMessageNumber;


                // Buffer.BlockCopy counts bytes, not elements, hence Length * 4 for Int32: a
                // 3-entry array copies 12 bytes. The new array is independent of the source array.
                if (comMsg.SentOverService != null)
                {
                    this.SentOverService = new Int32[comMsg.SentOverService.Length];
                    Buffer.BlockCopy(comMsg.SentOverService, 0, this.SentOverService, 0, comMsg.SentOverService.Length * 4);
                }
                else
                {
                    this.SentOverService = null;
                }

                this.MessageType = comMsg.MessageType;
                this.MessageText = comMsg.MessageText;

                // With copyData false the payload is replaced by an empty array even when the
                // source had data. With copyData true, a null payload also becomes an empty array.
                // Either way MessageData is never null afterwards, and the Length check skips
                // BlockCopy for an empty source.
                if (copyData && comMsg.MessageData != null)
                {
                    this.MessageData = new Byte[comMsg.MessageData.Length];
                    if (comMsg.MessageData.Length > 0)
                        Buffer.BlockCopy(comMsg.MessageData, 0, this.MessageData, 0, comMsg.MessageData.Length);
                }
                else
                {
                    this.MessageData = new Byte[0];
                }

                // The copy always starts with MD5Hash null, whatever the source held.
                this.MD5Hash = null;
            }

            /// <summary>
            /// Constructor for conversion from standard ComIntMsg
            /// </summary>
            /// <param name="comMsg">Base message.</param>
            /// <param name="MainSenderType">SenderModuleType could be changed before if number > 100</param>
            /// <param name="MainReceiverType">ReceiverModuleType could be changed before if number > 100</param>
            public ComIntMsg911(ComIntMsg comMsg, int MainSenderType, int MainReceiverType)
                : this(new ComIntMsg92(comMsg), MainSenderType, MainReceiverType)
            {
            }

            /// <summary>
            /// Constructor for conversion from ComIntMsg92
            /// </summary>
            /// <param name="comMsg">Base message.</param>
            /// <param name="MainSenderType">SenderModuleType could be changed before if number > 100</param>
            /// <param name="MainReceiverType">ReceiverModuleType could be changed before if number > 100</param>
            public ComIntMsg911(ComIntMsg92 comMsg, int MainSenderType, int MainReceiverType)
            {
                // ComIntMsg92 has no main types, so they come from the arguments. Its single
                // SenderMessageID fills both the client and the manager ID: SenderMessageID 17
                // gives 17 for both. A ComIntMsg reaches this constructor after being converted to
                // ComIntMsg92, which turns its enums into ints.
                this.SenderMainType = MainSenderType;
                this.SenderModuleType = comMsg.SenderType;
                this.SenderID = comMsg.SenderID;
                this.SenderThread = comMsg.SenderThread;
                this.SenderGUID = comMsg.SenderGUID;
                this.SenderIdent = comMsg.SenderIdent;
                this.SenderIP = comMsg.SenderIP;
                this.SenderClientMessageID = comMsg.SenderMessageID;
                this.SenderManagerMessageID = comMsg.SenderMessageID;
                this.OriginalClientMessageID = comMsg.OriginalMessageID;
                this.SenderTime = comMsg.SenderTime;

                this.ReceiverMainType = MainReceiverType;
                this.ReceiverModuleType = comMsg.ReceiverType;
                this.ReceiverID = comMsg.ReceiverID;
                this.ReceiverThread = comMsg.ReceiverThread;
                this.ReceiverGUID = comMsg.ReceiverGUID;
                this.ReceiverIP = comMsg.ReceiverIP;

                this.MessageNumber = comMsg.MessageNumber;
                this.MaxMessageNumber = comMsg.MaxMessageNumber;


                if (comMsg.SentOverService != null)
                {
                    this.SentOverService = new Int32[comMsg.SentOverService.Length];
                    Buffer.BlockCopy(comMsg.SentOverService, 0, this.SentOverService, 0, comMsg.SentOverService.Length * 4);
                }
                else
                {
                    this.SentOverService = null;
                }

                this.MessageType = comMsg.MessageType;
                this.MessageText = comMsg.MessageText;
                // Unlike the copy constructor, the payload array is shared with the source, not
                // copied, and a null payload stays null.
                this.MessageData = comMsg.MessageData;

                this.MD5Hash = null;
            }
        }
        #endregion

        #region Struct ComClientEx911
        /// <summary>
        /// Same settings as ComClientEx, with module types held as plain Int32, so values outside
        /// ModulTypes pass through unchanged. It can be built directly, copied, or converted from
        /// ComClientEx.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ComClientEx911
        {
            public String Host;
            public Int32 Port;
            public Int32 ModuleType;
            public Int32 ModuleID;
            public Int32 ThreadID;
            public String ModuleVersion;
            public String ModuleUser;
            public Int32 MainModuleType;
            public String MainModuleGUID;
            public string MainModuleIdent;
            public Int32 ProcessID;
            public String LocalLogFolder;
            public ProtocolLevels LogLevelSupport;
            public Boolean LogSupportLocal;
            public ProtocolLevels LogLevelDebug;
            public Boolean LogDebugLocal;

            /// <summary>
            /// Property for internet protocoll local addresses which are part
            /// of the ignorelist of communication class
	        /// Caution: returns a reference to the string array!!!
            /// </summary>
            public string[] IgnoreIPList;

            /// <summary>
            /// Property for the maximal network block length in bytes
            /// </summary>
            public int MaxBlockLength;

            private int protocolQueueSize;

            /// <summary>
            /// Maximale Grösse der Protokollqueue, ist diese voll,
            /// wird die FlushLog Methode aufgerufen
            /// </summary>
            public int ProtocolQueueSize
            {
                get { return protocolQueueSize; }
                set { protocolQueueSize = value; }
            }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="Host"></param>
            /// <param name="Port"></param>
            /// <param name="ModulType"></param>
            /// <param name="ModuleID"></param>
            /// <param name="ProcessID"></param>
            /// <param name="LogLevelSupport"></param>
            /// <param name="LogSupportLocal"></param>
            /// <param name="LogLevelDebug"></param>
            /// <param name="LogDebugLocal"></param>
            /// <param name="LocalLogFolder"></param>
            /// <param name="ThreadID"></param>
            /// <param name="MainModuleGUID"></param>
            /// <param name="MainModuleIdent"></param>
            /// <param name="MainModuleType"></param>
            /// <param name="MaxBlockLength"></param>
            /// <param name="IgnoreIPList"></param>
            public ComClientEx911(string Host,
                            Int32 Port,
                            Int32 ModulType,
                            Int32 ModuleID,
                            Int32 ProcessID,
                            MessagingTypes.ProtocolLevels LogLevelSupport,
                            bool LogSupportLocal = false,
                            MessagingTypes.ProtocolLevels LogLevelDebug = MessagingTypes.ProtocolLevels.Internals,
                            bool LogDebugLocal = false,
                            string LocalLogFolder = "",
                            Int32 ThreadID = 0,
                            string MainModuleGUID = "",
                            string MainModuleIdent = "",
                            Int32 MainModuleType = 0,
                            Int32 MaxBlockLength = 4096,
                            string[] IgnoreIPList = null)
            {
                // Zeroes all fields first, as in ComClientEx, so the private queue size counts as
                // assigned.
                this = new ComClientEx911();

                this.Host = Host;
                this.Port = Port;
                this.ModuleType = ModulType;
                this.ModuleID = ModuleID;
                this.ThreadID = ThreadID;
                this.ModuleVersion = "";
                this.ModuleUser = "";
                this.MainModuleType = MainModuleType;
                this.MainModuleGUID = MainModuleGUID;
                this.MainModuleIdent = MainModuleIdent;
                this.LogLevelSupport = LogLevelSupport;
                this.LogSupportLocal = LogSupportLocal;
                this.LogLevelDebug = LogLevelDebug;
                this.LogDebugLocal = LogDebugLocal;
                this.ProcessID = ProcessID;
                this.protocolQueueSize = 10;//Default

                // Same default-then-override rule as ComClientEx: Log.Local next to the executing
                // assembly unless a non-empty folder is passed; the name without this. refers to
                // the parameter.
                this.LocalLogFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Log.Local";
                if (LocalLogFolder != null && LocalLogFolder != String.Empty)
                {
                    this.LocalLogFolder = LocalLogFolder;
                }

                
                // A supplied array is shared by reference; null gets the one-entry default list.
                if (IgnoreIPList != null)
                {
                    this.IgnoreIPList = IgnoreIPList;
                }
                else
                {
                    this.IgnoreIPList = new String[] { "169.254" };//default automatic private ip-addresses
                }

                this.MaxBlockLength = MaxBlockLength;
            }

            /// <summary>
            /// Constructor to make an copy
            /// </summary>
            /// <param name="ComClientToCopy"></param>
            public ComClientEx911(ComClientEx911 ComClientToCopy)
            {
                // Copy constructor: zero, then copy every field. The ignore list is copied into a
                // new array.
                this = new ComClientEx911();

                this.Host = ComClientToCopy.Host;
                this.Port = ComClientToCopy.Port;
                this.ModuleType = ComClientToCopy.ModuleType;
                this.ModuleID = ComClientToCopy.ModuleID;
                this.ThreadID = ComClientToCopy.ThreadID;
                this.ModuleVersion = ComClientToCopy.ModuleVersion;
                this.ModuleUser = ComClientToCopy.ModuleUser;
                this.MainModuleType = ComClientToCopy.MainModuleType;
                this.MainModuleGUID = ComClientToCopy.MainModuleGUID;
                this.MainModuleIdent = ComClientToCopy.MainModuleIdent;
                this.LogLevelSupport = ComClientToCopy.LogLevelSupport;
                this.LogSupportLocal = ComClientToCopy.LogSupportLocal;
                this.LogLevelDebug = ComClientToCopy.LogLevelDebug;
                this.LogDebugLocal = ComClientToCopy.LogDebugLocal;
                this.ProcessID = ComClientToCopy.ProcessID;
                this.LocalLogFolder = ComClientToCopy.LocalLogFolder;
                this.protocolQueueSize = ComClientToCopy.ProtocolQueueSize;

                // Unlike ComClientEx's copy constructor, a null source list is replaced here by
                // the one-entry default, so a copy made here always has a non-null IgnoreIPList.
                if (ComClientToCopy.IgnoreIPList != null)
                {
                    this.IgnoreIPList = new String[ComClientToCopy.IgnoreIPList.Length];
                    ComClientToCopy.IgnoreIPList.CopyTo(this.IgnoreIPList, 0);
                }
                else
                {
                    this.IgnoreIPList = new String[] { "169.254" };//default automatic private ip-addresses
                }

                this.MaxBlockLength = ComClientToCopy.MaxBlockLength;
            }

            /// <summary>
            /// Constructor that converted ComClientEx to ComClientEx911
            /// </summary>
            /// <param name="ComClientToCopy"></param>
            public ComClientEx911(ComClientEx ComClientToCopy)
            {
                // Conversion from ComClientEx: the enum module types become their int values, so
                // SCAN becomes 2 and ALL becomes -1. Every other field follows the
                // copy-constructor rules, including the default list for a null source list.
                this = new ComClientEx911();

                this.Host = ComClientToCopy.Host;
                this.Port = ComClientToCopy.Port;
                this.ModuleType = (int)ComClientToCopy.ModuleType;
                this.ModuleID = ComClientToCopy.ModuleID;
                this.ThreadID = ComClientToCopy.ThreadID;
                this.ModuleVersion = ComClientToCopy.ModuleVersion;
                this.ModuleUser = ComClientToCopy.ModuleUser;
                this.MainModuleType = (int)ComClientToCopy.MainModuleType;
                this.MainModuleGUID = ComClientToCopy.MainModuleGUID;
                this.MainModuleIdent = ComClientToCopy.MainModuleIdent;
                this.LogLevelSupport = ComClientToCopy.LogLevelSupport;
                this.LogSupportLocal = ComClientToCopy.LogSupportLocal;
                this.LogLevelDebug = ComClientToCopy.LogLevelDebug;
                this.LogDebugLocal = ComClientToCopy.LogDebugLocal;
                this.ProcessID = ComClientToCopy.ProcessID;
                this.LocalLogFolder = ComClientToCopy.LocalLogFolder;
                this.protocolQueueSize = ComClientToCopy.ProtocolQueueSize;

                if (ComClientToCopy.IgnoreIPList != null)
                {
                    this.IgnoreIPList = new String[ComClientToCopy.IgnoreIPList.Length];
                    ComClientToCopy.IgnoreIPList.CopyTo(this.IgnoreIPList, 0);
                }
                else
                {
                    this.IgnoreIPList = new String[] { "169.254" };//default automatic private ip-addresses
                }

                this.MaxBlockLength = ComClientToCopy.MaxBlockLength;
            }
        }
        #endregion

        #region Struct ComIntMsg92
        /// <summary>
        /// Message shape with one type per side and a single sender message ID, every code held as
        /// Int32. It converts from ComIntMsg911 and from ComIntMsg and can copy itself.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ComIntMsg92
        {
            public Int32 SenderType;
            public Int32 SenderID;
            public Int32 SenderThread;
            public String SenderIP;
            public String SenderGUID;
            public string SenderIdent;
            public Int64 SenderMessageID;
            public Int64 OriginalMessageID;
            public DateTime SenderTime;

            public Int32 ReceiverType;
            public Int32 ReceiverID;
            public Int32 ReceiverThread;
            public String ReceiverGUID;
            public String ReceiverIP;

            public Int32[] SentOverService;

            public Int32 MessageNumber;
            public Int32 MaxMessageNumber;

            public Int32 MessageType;
            public String MessageText;
            public Byte[] MessageData;

            public Byte[] MD5Hash;

            /// <summary>
            /// Kopier Konstruktor
            /// </summary>
            /// <param name="comMsg"></param>
            /// <param name="copyData"></param>
            public ComIntMsg92(ComIntMsg92 comMsg, Boolean copyData)
            {
                // Copy constructor with the same rules as ComIntMsg911's. SentOverService is
                // copied into a new array, the payload is copied or emptied according to copyData,
                // and the hash is cleared.
                this.SenderType = comMsg.SenderType;
                this.SenderID = comMsg.SenderID;
                this.SenderThread = comMsg.SenderThread;
                this.SenderGUID = comMsg.SenderGUID;
                this.SenderIdent = comMsg.SenderIdent;
                this.SenderIP = comMsg.SenderIP;
                this.SenderMessageID = comMsg.SenderMessageID;
                this.OriginalMessageID = comMsg.OriginalMessageID;
                this.SenderTime = comMsg.SenderTime;

                this.ReceiverType = comMsg.ReceiverType;
                this.ReceiverID = comMsg.ReceiverID;
                this.ReceiverThread = comMsg.ReceiverThread;
                this.ReceiverGUID = comMsg.ReceiverGUID;
                this.ReceiverIP = comMsg.ReceiverIP;

                this.MessageNumber = comMsg.MessageNumber;
                this.MaxMessageNumber = comMsg.MaxMessageNumber;


                if (comMsg.SentOverService != null)
                {
                    this.SentOverService = new Int32[comMsg.SentOverService.Length];
                    Buffer.BlockCopy(comMsg.SentOverService, 0, this.SentOverService, 0, comMsg.SentOverService.Length * 4);
                }
                else
                {
                    this.SentOverService = null;
                }

                this.MessageType = comMsg.MessageType;
                this.MessageText = comMsg.MessageText;

                if (copyData && comMsg.MessageData != null)
                {
                    this.MessageData = new Byte[comMsg.MessageData.Length];
                    if (comMsg.MessageData.Length > 0)
                        Buffer.BlockCopy(comMsg.MessageData, 0, this.MessageData, 0, comMsg.MessageData.Length);
                }
                else
                {
                    this.MessageData = new Byte[0];
                }

                this.MD5Hash = null;
            }

            /// <summary>
            /// Konvertierung ComIntMsg911
            /// </summary>
            /// <param name="comMsg"></param>
            public ComIntMsg92(ComIntMsg911 comMsg)
            {
                // Conversion from ComIntMsg911 keeps only the module types and the client message
                // ID. SenderMainType, ReceiverMainType and SenderManagerMessageID have no field
                // here and are dropped, so converting back to ComIntMsg911 needs the main types
                // supplied again.
                this.SenderType = comMsg.SenderModuleType;
                this.SenderID = comMsg.SenderID;
                this.SenderThread = comMsg.SenderThread;
                this.SenderGUID = comMsg.SenderGUID;
                this.SenderIdent = comMsg.SenderIdent;
                this.SenderIP = comMsg.SenderIP;
                this.SenderMessageID = comMsg.SenderClientMessageID;
                this.OriginalMessageID = comMsg.OriginalClientMessageID;
                this.SenderTime = comMsg.SenderTime;

                this.ReceiverType = comMsg.ReceiverModuleType;
                this.ReceiverID = comMsg.ReceiverID;
                this.ReceiverThread = comMsg.ReceiverThread;
                this.ReceiverGUID = comMsg.ReceiverGUID;
                this.ReceiverIP = comMsg.ReceiverIP;

                this.MessageNumber = comMsg.MessageNumber;
                this.MaxMessageNumber = comMsg.MaxMessageNumber;


                if (comMsg.SentOverService != null)
                {
                    this.SentOverService = new Int32[comMsg.SentOverService.Length];
                    Buffer.BlockCopy(comMsg.SentOverService, 0, this.SentOverService, 0, comMsg.SentOverService.Length * 4);
                }
                else
                {
                    this.SentOverService = null;
                }

                this.MessageType = comMsg.MessageType;
                this.MessageText = comMsg.MessageText;
                // The payload array is shared with the source, not copied.
                this.MessageData = comMsg.MessageData;

                this.MD5Hash = null;
            }

            /// <summary>
            /// Konvertierung ComIntMsg
            /// </summary>
            /// <param name="comMsg"></param>
            public ComIntMsg92(MessagingTypes.ComIntMsg comMsg)
            {
                // Enum fields become their numeric values: a MessageType of MsgTypes.KeepAlive
                // becomes 20001 and a SenderType of ModulTypes.ALL becomes -1. The payload array
                // is shared.
                this.SenderType = (int)comMsg.SenderType;
                this.SenderID = comMsg.SenderID;
                this.SenderThread = comMsg.SenderThread;
                this.SenderGUID = comMsg.SenderGUID;
                this.SenderIdent = comMsg.SenderIdent;
                this.SenderIP = comMsg.SenderIP;
                this.SenderMessageID = comMsg.SenderMessageID;
                this.OriginalMessageID = comMsg.OriginalMessageID;
                this.SenderTime = comMsg.SenderTime;

                this.ReceiverType = (int)comMsg.ReceiverType;
                this.ReceiverID = comMsg.ReceiverID;
                this.ReceiverThread = comMsg.ReceiverThread;
                this.ReceiverGUID = comMsg.ReceiverGUID;
                this.ReceiverIP = comMsg.ReceiverIP;

                this.MessageNumber = comMsg.MessageNumber;
                this.MaxMessageNumber = comMsg.MaxMessageNumber;

                if (comMsg.SentOverService != null)
                {
                    this.SentOverService = new Int32[comMsg.SentOverService.Length];
                    Buffer.BlockCopy(comMsg.SentOverService, 0, this.SentOverService, 0, comMsg.SentOverService.Length * 4);
                }
                else
                {
                    this.SentOverService = null;
                }

                this.MessageType = (int)comMsg.MessageType;
                this.MessageText = comMsg.MessageText;
                this.MessageData = comMsg.MessageData;

                this.MD5Hash = null;
            }

        }
        #endregion

        #region Struct ComClientEx92
        /// <summary>
        /// Field-for-field the same settings as ComClientEx911, module types as Int32.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ComClientEx92
        {
            public String Host;
            public Int32 Port;
            public Int32 ModuleType;
            public Int32 ModuleID;
            public Int32 ThreadID;
            public String ModuleVersion;
            public String ModuleUser;
            public Int32 MainModuleType;
            public String MainModuleGUID;
            public string MainModuleIdent;
            public Int32 ProcessID;
            public String LocalLogFolder;
            public ProtocolLevels LogLevelSupport;
            public Boolean LogSupportLocal;
            public ProtocolLevels LogLevelDebug;
            public Boolean LogDebugLocal;

            /// <summary>
            /// Property for internet protocoll local addresses which are part
            /// of the ignorelist of communication class
	        /// Caution: returns a reference to the string array!!!
            /// </summary>
            public string[] IgnoreIPList;

            /// <summary>
            /// Property for the maximal network block length in bytes
            /// </summary>
            public int MaxBlockLength;

            private int protocolQueueSize;

            /// <summary>
            /// Maximale Grösse der Protokollqueue, ist diese voll,
            /// wird die FlushLog Methode aufgerufen
            /// </summary>
            public int ProtocolQueueSize
            {
                get { return protocolQueueSize; }
                set { protocolQueueSize = value; }
            }

            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="Host"></param>
            /// <param name="Port"></param>
            /// <param name="ModulType"></param>
            /// <param name="ModuleID"></param>
            /// <param name="ProcessID"></param>
            /// <param name="LogLevelSupport"></param>
            /// <param name="LogSupportLocal"></param>
            /// <param name="LogLevelDebug"></param>
            /// <param name="LogDebugLocal"></param>
            /// <param name="LocalLogFolder"></param>
            /// <param name="ThreadID"></param>
            /// <param name="MainModuleGUID"></param>
            /// <param name="MainModuleIdent"></param>
            /// <param name="MainModuleType"></param>
            /// <param name="MaxBlockLength"></param>
            /// <param name="IgnoreIPList"></param>
            public ComClientEx92(string Host,
                            Int32 Port,
                            Int32 ModulType,
                            Int32 ModuleID,
                            Int32 ProcessID,
                            MessagingTypes.ProtocolLevels LogLevelSupport,
                            bool LogSupportLocal = false,
                            MessagingTypes.ProtocolLevels LogLevelDebug = MessagingTypes.ProtocolLevels.Internals,
                            bool LogDebugLocal = false,
                            string LocalLogFolder = "",
                            Int32 ThreadID = 0,
                            string MainModuleGUID = "",
                            string MainModuleIdent = "",
                            Int32 MainModuleType = 0,
                            Int32 MaxBlockLength = 4096,
                            string[] IgnoreIPList = null)
            {
                // Zeroes all fields first so every field, including the private one, counts as
                // assigned.
                this = new ComClientEx92();

                this.Host = Host;
                this.Port = Port;
                this.ModuleType = ModulType;
                this.ModuleID = ModuleID;
                this.ThreadID = ThreadID;
                this.ModuleVersion = "";
                this.ModuleUser = "";
                this.MainModuleType = MainModuleType;
                this.MainModuleGUID = MainModuleGUID;
                this.MainModuleIdent = MainModuleIdent;
                this.LogLevelSupport = LogLevelSupport;
                this.LogSupportLocal = LogSupportLocal;
                this.LogLevelDebug = LogLevelDebug;
                this.LogDebugLocal = LogDebugLocal;
                this.ProcessID = ProcessID;
                this.protocolQueueSize = 10;//Default

                // Log.Local next to the executing assembly unless the parameter is non-empty.
                this.LocalLogFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Log.Local";
                if (LocalLogFolder != null && LocalLogFolder != String.Empty)
                {
                    this.LocalLogFolder = LocalLogFolder;
                }

                // Caller's array shared by reference; null gets the one-entry default.
                if (IgnoreIPList != null)
                {
                    this.IgnoreIPList = IgnoreIPList;
                }
                else
                {
                    this.IgnoreIPList = new String[] { "169.254" };//default automatic private ip-addresses
                }

                this.MaxBlockLength = MaxBlockLength;
            }

            /// <summary>
            /// Constructor for copy
            /// </summary>
            /// <param name="ComClientToCopy"></param>
            public ComClientEx92(ComClientEx92 ComClientToCopy)
            {
                // Copy constructor. Unlike ComClientEx911's, a null source IgnoreIPList stays null
                // here; a non-null list is copied into a new array.
                this = new ComClientEx92();

                this.Host = ComClientToCopy.Host;
                this.Port = ComClientToCopy.Port;
                this.ModuleType = ComClientToCopy.ModuleType;
                this.ModuleID = ComClientToCopy.ModuleID;
                this.ThreadID = ComClientToCopy.ThreadID;
                this.ModuleVersion = ComClientToCopy.ModuleVersion;
                this.ModuleUser = ComClientToCopy.ModuleUser;
                this.MainModuleType = ComClientToCopy.MainModuleType;
                this.MainModuleGUID = ComClientToCopy.MainModuleGUID;
                this.MainModuleIdent = ComClientToCopy.MainModuleIdent;
                this.LogLevelSupport = ComClientToCopy.LogLevelSupport;
                this.LogSupportLocal = ComClientToCopy.LogSupportLocal;
                this.LogLevelDebug = ComClientToCopy.LogLevelDebug;
                this.LogDebugLocal = ComClientToCopy.LogDebugLocal;
                this.ProcessID = ComClientToCopy.ProcessID;
                this.LocalLogFolder = ComClientToCopy.LocalLogFolder;
                this.protocolQueueSize = ComClientToCopy.ProtocolQueueSize;

                if (ComClientToCopy.IgnoreIPList != null)
                {
                    this.IgnoreIPList = new String[ComClientToCopy.IgnoreIPList.Length];
                    ComClientToCopy.IgnoreIPList.CopyTo(this.IgnoreIPList, 0);
                }

                this.MaxBlockLength = ComClientToCopy.MaxBlockLength;
            }

            /// <summary>
            /// Constructor for conversion
            /// </summary>
            /// <param name="ComClientToCopy"></param>
            public ComClientEx92(ComClientEx ComClientToCopy)
            {
                // Conversion from ComClientEx: enum module types become ints, other fields are
                // copied, and a null ignore list stays null.
                this = new ComClientEx92();

                this.Host = ComClientToCopy.Host;
                this.Port = ComClientToCopy.Port;
                this.ModuleType = (int)ComClientToCopy.ModuleType;
                this.ModuleID = ComClientToCopy.ModuleID;
                this.ThreadID = ComClientToCopy.ThreadID;
                this.ModuleVersion = ComClientToCopy.ModuleVersion;
                this.ModuleUser = ComClientToCopy.ModuleUser;
                this.MainModuleType = (int)ComClientToCopy.MainModuleType;
                this.MainModuleGUID = ComClientToCopy.MainModuleGUID;
                this.MainModuleIdent = ComClientToCopy.MainModuleIdent;
                this.LogLevelSupport = ComClientToCopy.LogLevelSupport;
                this.LogSupportLocal = ComClientToCopy.LogSupportLocal;
                this.LogLevelDebug = ComClientToCopy.LogLevelDebug;
                this.LogDebugLocal = ComClientToCopy.LogDebugLocal;
                this.ProcessID = ComClientToCopy.ProcessID;
                this.LocalLogFolder = ComClientToCopy.LocalLogFolder;
                this.protocolQueueSize = ComClientToCopy.ProtocolQueueSize;

                if (ComClientToCopy.IgnoreIPList != null)
                {
                    this.IgnoreIPList = new String[ComClientToCopy.IgnoreIPList.Length];
                    ComClientToCopy.IgnoreIPList.CopyTo(this.IgnoreIPList, 0);
                }

                this.MaxBlockLength = ComClientToCopy.MaxBlockLength;
            }


        }
        #endregion

        /// <summary>
        /// Module name and version, each marshaled as an inline 32-character buffer; the marshaler
        /// cuts longer strings to fit. With Pack = 1, the 20-element array in ComGetFileParamter
        /// marshals as 20 consecutive pairs.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ModuleAndVersion
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string Module;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string ModuleVersion;
        }

        #endregion

        #region CommunicationTypes

        #region Message Type enumeration

        /// <summary>
        /// Message codes grouped by numeric range: 1–5, the 100s, 300s, 350s, 400s, 450s, 500s,
        /// 600s, 700s, 800s, the 10000s and 20001. Zero is not a member, and ComIntMsg's conversion
        /// uses it for codes it cannot map.
        /// </summary>
        public enum MsgTypes
        {
            Error = 1,
            Warning = 2,
            Message = 3,
            SystemError = 4,
            ChecksumError = 5,

            SendTagList = 101,
            ProcessState = 102,
            ProcessControl = 103,

            GetFiles = 301,
            SendFile = 302,
            ReturnGetFiles = 303,
            RenameFile = 304,
            FileSendResult = 305,
            FileRenameResult = 306,
            GetFolderContent = 307,
            ReturnGetFolderContent = 308,

            AskConnections = 350,
            SendNewConnection = 351,
            SendDelConnection = 352,
            EraseConnection = 353,

            AskLicense = 401,
            SendLicense = 402,
            LicenseManipulated = 405,
            PagesMade = 410,
            NewSleepTime = 411,
            AskLicenseInfo = 412,
            SendLicenseInfo = 413,
            AskModuleLicenseInfo = 414,
            SendModuleLicenseInfo = 415,
            MessagingRefused = 416,
            AskServiceInformation = 417,
            SendServiceInformation = 418,

            SendFormsLicense = 450,
            SendFormsLicenseOW = 451,
            AskFormsLicense = 452,
            BlockFormRecognition = 455,

            SendConnectionList = 503,
            LicenseServiceConnected = 504,

            StartBackup = 601,
            DBDisconnectBackup = 602,
            FinishedBackup = 603,
            DBConnectPostBackup = 604,

            ShowImage = 701,

            SendUpdateFile = 801,

            Connect = 10001,
            DisConnect = 10002,
            SetAdditionalClientInformation = 10003,

            KeepAlive = 20001
        }

        #endregion

        /// <summary>
        /// Internal message codes of the messaging service, apart from the MsgTypes codes.
        /// </summary>
        public class ComMessageTypes911
        {
            /// <summary>
            /// Int constants in the 30000s, above the largest MsgTypes value 20001, so they never
            /// equal a MsgTypes code. They fit the Int32 MessageType of ComIntMsg911 and
            /// ComIntMsg92, but converting such a message to ComIntMsg turns them into 0.
            /// </summary>
            public const int NEW_CLIENT_CONNECTED = 30001;
            public const int CLIENT_DISCONNECTED = 30002;
            public const int CONNECTION_DENIED = 30003;
            public const int STOP_FORCE = 30101;
            public const int STOP_FORCE_EX = 30102;
            public const int STOP_SERVICE = 30103;
            public const int RESTART_SERVICE = 30104;
        }

        /// <summary>
        /// Receiver groups of a message.
        /// </summary>
        public enum ModuleTypes
        {
            /// <summary>
            /// Group values reuse ModulTypes numbers (UI_Modules is 101, like ALL_UI_MODULS), so
            /// casting between the two enums keeps the value. Ping 10003 lies between TESTER 10002
            /// and MANAGER 10004 and has no ModulTypes member, so ComIntMsg's conversion maps it to
            /// NONE.
            /// </summary>
            UI_Modules = ModulTypes.ALL_UI_MODULS,
            ProcessState_Modules = ModulTypes.ALL_PROCESS_MODULS,
            MessagingService = ModulTypes.MESSAGINGSERVICE,
            Ping = 10003
        }

        [Serializable]
        public enum ProtocolTypes
        {
            /// <summary>
            /// Only two distinct values exist: four names share 0 and two share 1. ToString on 0
            /// yields just one of the four names, and a switch can have only the cases 0 and 1.
            /// </summary>
            Logging = 0,
            Support = 0,
            Information = 0,
            Log = 0,
            Debugging = 1,
            Develop = 1
        }

        [Serializable]
        public enum ProtocolLevels
        {
            /// <summary>
            /// Five distinct levels from Exceptions (0) to Internals (4). Each alias below equals
            /// one of them, so numeric comparison orders every name: Warning is 2 and Debug is 4.
            /// </summary>
            Exceptions = 0,
            Errors,
            Importants,
            Informations,
            Internals,

            // the names the PrintService and the ScanTools give these levels
            Fatal = Exceptions,
            Error = Errors,
            ERROR = Errors,
            error = Errors,
            Warning = Importants,
            Level2 = Importants,
            Info = Informations,
            Extended = Informations,
            Support = Informations,
            event1 = Informations,
            Debug = Internals,
            Noise = Internals,
            Data = Internals,
            detail = Internals,
            detailMessage = Internals,
            event2 = Internals
        }

        [Serializable]
        public enum ProtocolItemTypes
        {
            /// <summary>
            /// Numbering starts at 1, so a zero item type is not a named value.
            /// </summary>
            StartProtocolBlock = 1,
            AddProtocolLines = 2,
            CloseProtocolBlock = 3,
            WriteSingleProtocolLine = 4,
            FlushLog = 5,
            ReInit = 6
        }

        #region ProtocolItem

        /// <summary>
        /// One log operation (block start, lines, block close, single line, flush or reinit) with
        /// its payload and a size estimate. ItemSize is computed once in each public constructor,
        /// and later changes to Line, Lines or ProtKeyItems do not update it.
        /// </summary>
        [Serializable]
        public class ProtocolItem
        {
            public ProtocolItemTypes ProtocolItemType
            {
                get;
                set;
            }
            public List<ProtocolHelper.ProtKeyItem> ProtKeyItems
            {
                get;
                set;
            }
            public System.DateTime DT
            {
                get;
                set;
            }
            public ProtocolTypes Type
            {
                get;
                set;
            }
            public List<string> Lines
            {
                get;
                set;
            }
            public string Line
            {
                get;
                set;
            }

            /// <summary>
            /// Beinhaltet im Deserialisierten Zustand den SpeicherVerbrauch dieses Items in Bytes
            /// </summary>
            public Int64 ItemSize
            {
                get;
                set;
            }

            /// <summary>
            /// Berechnet den Speicherverbrauch in Bytes
            /// </summary>
            /// <returns></returns>
            private Int64 ComputeItemSize()
            {
                // The estimate is a fixed 24, plus two bytes per character of Line and of each
                // Lines entry, plus 4 per key item and 2 × Value.Length for each non-null value.
                // Line "abc" with no lists gives 24 + 6 = 30. A null entry in Lines makes
                // item.Length throw NullReferenceException.
                Int64 tmpSize = 24;//DateTime(8Bytes) + ProtocolEnums + Type

                if (Line != null) { tmpSize += Line.Length * 2; }
                if (Lines != null)
                {
                    foreach (var item in Lines)
                    {
                        tmpSize += item.Length * 2;
                    }
                }

                if (ProtKeyItems != null)
                {
                    foreach (var item in ProtKeyItems)
                    {
                        tmpSize += 4;
                        if (item.Value != null)
                        {
                            tmpSize += item.Value.Length * 2;
                        }
                    }
                }

                return tmpSize;
            }

            /// <summary>
            /// Private base constructor that gives every property a neutral value: null payloads,
            /// DateTime.MinValue, Logging and size 0. Each public overload then sets only what its
            /// kind of item carries.
            /// </summary>
            private ProtocolItem(MessagingTypes.ProtocolItemTypes ProtocolItemType)
            {
                this.ProtocolItemType = ProtocolItemType;
                this.ProtKeyItems = null;
                this.DT = DateTime.MinValue;
                this.Type = MessagingTypes.ProtocolTypes.Logging;
                this.Lines = null;
                this.Line = null;
                this.ItemSize = 0;
            }
            public ProtocolItem(MessagingTypes.ProtocolItemTypes ProtocolItemType, List<ProtocolHelper.ProtKeyItem> ProtKeyItems, DateTime dT, MessagingTypes.ProtocolTypes type)
                :this(ProtocolItemType)
            {
                // The key list is copied, so the caller may reuse or change its own list. A null
                // argument makes the List constructor throw ArgumentNullException.
                this.ProtKeyItems = new List<ProtocolHelper.ProtKeyItem>(ProtKeyItems);
                this.DT = dT;
                this.Type = type;
                
                this.ItemSize = ComputeItemSize();
            }
            public ProtocolItem(MessagingTypes.ProtocolItemTypes ProtocolItemType, List<string> lines, DateTime dT, MessagingTypes.ProtocolTypes type)
                :this(ProtocolItemType)
            {
                this.DT = dT;
                this.Type = type;
                // Lines are copied the same way; a null list throws ArgumentNullException, and a
                // null entry fails later inside ComputeItemSize.
                this.Lines = new List<string>(lines);

                this.ItemSize = ComputeItemSize();
            }

            public ProtocolItem(MessagingTypes.ProtocolItemTypes ProtocolItemType, string line, DateTime dT, MessagingTypes.ProtocolTypes type)
                : this(ProtocolItemType)
            {
                this.DT = dT;
                this.Type = type;
                this.Line = line;

                this.ItemSize = ComputeItemSize();
            }
            /// <summary>
            /// An item with no date and no payload; its estimated size is the bare 24.
            /// </summary>
            public ProtocolItem(MessagingTypes.ProtocolItemTypes ProtocolItemType, MessagingTypes.ProtocolTypes type)
                : this(ProtocolItemType)
            {
                this.Type = type;

                this.ItemSize = ComputeItemSize();
            }
            public ProtocolItem(MessagingTypes.ProtocolItemTypes ProtocolItemType, DateTime dT, MessagingTypes.ProtocolTypes type)
                : this(ProtocolItemType)
            {
                // Repeats the base constructor's nulls; only the item type, DT and Type carry
                // information, and the size is again 24.
                this.ProtocolItemType = ProtocolItemType;
                this.ProtKeyItems = null;
                this.DT = dT;
                this.Type = type;
                this.Lines = null;
                this.Line = null;

                this.ItemSize = ComputeItemSize();
            }
        }

        #endregion

        #region ProtocolIdentifier [Class]

        /// <summary>
        /// Identifies the source of a log item by six values. The parameterless constructor leaves
        /// the ints 0 and the strings null.
        /// </summary>
        [Serializable]
        public class ProtocolIdentifier
        {
            public int MainModuleType
            {
                get;
                set;
            }
            public int ModuleID
            {
                get;
                set;
            }
            public int ModuleType
            {
                get;
                set;
            }
            public int ModuleThreadID
            {
                get;
                set;
            }
            public string MainModuleIdent
            {
                get;
                set;
            }
            public string MainModuleGUID
            {
                get;
                set;
            }

            public ProtocolIdentifier()
            {
            }
            /// <summary>
            /// Parameter order (main type, ID, module type, thread, ident, GUID) differs from the
            /// order of the properties above; ModuleID comes before ModuleType.
            /// </summary>
            public ProtocolIdentifier(Int32 MainModuleType, Int32 ModuleID, Int32 ModuleType, Int32 ModuleThreadID, String MainModuleIdent, String MainModuleGUID)
            {
                this.ModuleType = ModuleType;
                this.MainModuleType = MainModuleType;
                this.ModuleID = ModuleID;
                this.ModuleThreadID = ModuleThreadID;
                this.MainModuleIdent = MainModuleIdent;
                this.MainModuleGUID = MainModuleGUID;
            }

            /// <summary>
            /// Two identifiers are equal when all six values match. Strings compare by content, and
            /// two nulls count as equal. A null argument throws NullReferenceException. Equals and
            /// GetHashCode are not overridden, so dictionaries and List.Contains use reference
            /// identity, not this method.
            /// </summary>
            public bool IsEqual(MessagingTypes.ProtocolIdentifier identifier)
            {
                if (this.MainModuleType != identifier.MainModuleType ||
                    this.ModuleType != identifier.ModuleType ||
                    this.ModuleID != identifier.ModuleID ||
                    this.ModuleThreadID != identifier.ModuleThreadID ||
                    this.MainModuleIdent != identifier.MainModuleIdent ||
                    this.MainModuleGUID != identifier.MainModuleGUID)
                    return false;//Not equal

                return true;
            }
        }

        #endregion

        #region ProtocolItem911 [Class]

        /// <summary>
        /// Extended log item. It also carries a header flag, a target file name and a
        /// ProtocolIdentifier copied from the client. Its constructors leave ItemSize at 0; the
        /// size comes only from SetMemSize.
        /// </summary>
        [Serializable]
        public class ProtocolItem911
        {
            /// <summary>
            /// Beinhaltet im Deserialisierten Zustand den SpeicherVerbrauch dieses Items in Bytes
            /// </summary>
            public Int64 ItemSize
            {
                get;
                set;
            }
            /// <summary>
            /// Populate semantics of this item.
            /// </summary>
            public ProtocolItemTypes ProtocolItemType
            {
                get;
                set;
            }
            /// <summary>
            /// Custom tags of this item.
            /// </summary>
            public List<ProtocolHelper.ProtKeyItem> ProtKeyItems
            {
                get;
                set;
            }
            /// <summary>
            /// Point in time when this item take place.
            /// </summary>
            public DateTime DT
            {
                get;
                set;
            }
            /// <summary>
            /// Protocol type of this item: debug or trace
            /// </summary>
            public ProtocolTypes Type
            {
                get;
                set;
            }
            /// <summary>
            /// data lines in this item.
            /// </summary>
            public List<string> Lines
            {
                get;
                set;
            }
            /// <summary>
            /// single data line in this item.
            /// </summary>
            public string Line
            {
                get;
                set;
            }
            /// <summary>
            /// Relevant if ProtocolItem has the ProtocolItemType = WriteHeader,
            /// determine to writ a header in necessary
            /// </summary>
            public bool WriteHeader
            {
                get;
                set;
            }
            /// <summary>
            /// Holds the file name to write header into
            /// </summary>
            public string FileOnDisc
            {
                get;
                set;
            }
            /// <summary>
            /// Identifies the source of this item.
            /// </summary>
            public ProtocolIdentifier Identifier
            {
                get;
                set;
            }

            #region internals

            /// <summary>
            /// Each item takes a snapshot of the client's identity in a new ProtocolIdentifier,
            /// with the client's ModuleType cast to int. Later changes to the client do not alter
            /// items already built.
            /// </summary>
            private ProtocolItem911(MessagingClientDescription911 client, MessagingTypes.ProtocolItemTypes ProtocolItemType)
            {
                this.ProtocolItemType = ProtocolItemType;
                this.ProtKeyItems = null;
                this.DT = DateTime.MinValue;
				this.Type = MessagingTypes.ProtocolTypes.Logging;
                this.Lines = null;
                this.Line = null;
                this.FileOnDisc = null;
                this.WriteHeader = false;
                this.ItemSize = 0;

                this.Identifier = new ProtocolIdentifier(client.MainModuleType, client.ModuleID, (int)client.ModuleType, client.ModuleThreadID, client.MainModuleIdent, client.MainModuleGUID);
            }
            public ProtocolItem911(MessagingClientDescription911 client, MessagingTypes.ProtocolItemTypes ProtocolItemType, List<ProtocolHelper.ProtKeyItem> ProtKeyItems, DateTime dT, MessagingTypes.ProtocolTypes type)
                : this(client, ProtocolItemType)
            {
                // Unlike ProtocolItem, a null key list is accepted here and leaves ProtKeyItems
                // null; a non-null list is copied.
                if (ProtKeyItems != null)
                {
                    this.ProtKeyItems = new List<ProtocolHelper.ProtKeyItem>(ProtKeyItems);
                }
                this.DT = dT;
                this.Type = type;
            }
            public ProtocolItem911(MessagingClientDescription911 client, MessagingTypes.ProtocolItemTypes ProtocolItemType, List<string> lines, DateTime dT, MessagingTypes.ProtocolTypes type)
                : this(client, ProtocolItemType)
            {
                this.DT = dT;
                this.Type = type;
                // Lines are still copied with the List constructor, so a null list throws
                // ArgumentNullException.
                this.Lines = new List<string>(lines);
            }
            public ProtocolItem911(MessagingClientDescription911 client, MessagingTypes.ProtocolItemTypes ProtocolItemType, string line, DateTime dT, MessagingTypes.ProtocolTypes type)
                : this(client, ProtocolItemType)
            {
                this.DT = dT;
                this.Type = type;
                this.Line = line;
            }
            public ProtocolItem911(MessagingClientDescription911 client, MessagingTypes.ProtocolItemTypes ProtocolItemType, MessagingTypes.ProtocolTypes type)
                : this(client, ProtocolItemType)
            {
                this.Type = type;
            }
            public ProtocolItem911(MessagingClientDescription911 client, MessagingTypes.ProtocolItemTypes ProtocolItemType, DateTime dT, MessagingTypes.ProtocolTypes type)
                : this(client, ProtocolItemType)
            {
                // Repeats values the private constructor already set; only ProtocolItemType, DT
                // and Type differ from the defaults.
                this.ProtocolItemType = ProtocolItemType;
                this.ProtKeyItems = null;
                this.DT = dT;
                this.Type = type;
                this.Lines = null;
                this.Line = null;
            }
            public ProtocolItem911(MessagingClientDescription911 client, MessagingTypes.ProtocolItemTypes ProtocolItemType, Boolean WriteHeader, MessagingTypes.ProtocolTypes type)
                : this(client, ProtocolItemType)
            {
                // DT stays DateTime.MinValue and FileOnDisc stays null in this overload; both are
                // left for the caller to set through their properties.
                this.WriteHeader = WriteHeader;
                this.Type = type;
            }



            /// <summary>
            /// Computes the estimate, stores it in ItemSize and returns it; it must be called again
            /// after the payload changes. The base is 4 + 398 + 4. Each key item adds 12, plus 20 +
            /// 2 × Value.Length when Value is non-null. Line and each non-null Lines entry add 20 +
            /// 2 per character. Example: one key item with a 2-character value and Line "hello"
            /// gives 4 + 12 + 24 + 398 + 4 + 30 = 472. FileOnDisc and Identifier add nothing.
            /// </summary>
            internal Int64 SetMemSize()
            {
                Int64 tmpSize = 4;//SizeofLengthField


                if (this.ProtKeyItems != null)
                {
                    for (int i = 0; i < this.ProtKeyItems.Count; i++)
                    {
                        tmpSize += 8 + 4;//ProtKeyItemLength-Fields

                        // A null value contributes only the 12 bytes counted above.
                        if (this.ProtKeyItems[i].Value != null)
                        {
                            tmpSize += 20 + (this.ProtKeyItems[i].Value.Length * 2);//number of value chars
                        }
                    }
                }

                tmpSize += 398;

                tmpSize += 4;//ItemType Enumeration

                if (this.Line != null)
                {
                    //All Protocollines have to get 4Byte for StringLength First
                    //and 20 Byte member overhead
                    //and 2 Byte for every char
                    tmpSize += 20 + this.Line.Length * 2;
                }

                if (this.Lines != null)
                {
                    for (Int64 i = 0; i < this.Lines.Count; i++)
                    {
                        // Null entries in Lines are skipped here and add nothing, whereas
                        // ProtocolItem's estimate reads their Length.
                        if (Lines[(int)i] != null)
                        {
                            tmpSize += 20 + this.Lines[(int)i].Length * 2;
                        }
                    }
                }

             
                this.ItemSize = tmpSize;

                return tmpSize;
            }
            #endregion

        }

        #endregion

        /// <summary>
        /// Message shape with enum-typed module and message types and a single sender message ID.
        /// It can copy itself or convert from ComIntMsg92, and ComIntMsg92 and ComIntMsg911 can be
        /// built from it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ComIntMsg
        {
            public MessagingTypes.ModulTypes SenderType;
            public Int32 SenderID;
            public Int32 SenderThread;
            public String SenderIP;
            public String SenderGUID;
            public string SenderIdent;
            public Int64 SenderMessageID;
            public Int64 OriginalMessageID;
            public DateTime SenderTime;

            public MessagingTypes.ModulTypes ReceiverType;
            public Int32 ReceiverID;
            public Int32 ReceiverThread;
            public String ReceiverGUID;
            public String ReceiverIP;

            public Int32[] SentOverService;

            public Int32 MessageNumber;
            public Int32 MaxMessageNumber;

            public MessagingTypes.MsgTypes MessageType;
            public String MessageText;
            public Byte[] MessageData;

            public Byte[] MD5Hash;

            /// <summary>
            /// Copy constructor with the same rules as the others: SentOverService is copied into a
            /// new array, the payload is copied or replaced by an empty array according to
            /// copyData, and MD5Hash is cleared.
            /// </summary>
            public ComIntMsg(MessagingTypes.ComIntMsg comMsg, bool copyData)
            {
                this.SenderType = comMsg.SenderType;
                this.SenderID = comMsg.SenderID;
                this.SenderThread = comMsg.SenderThread;
                this.SenderGUID = comMsg.SenderGUID;
                this.SenderIdent = comMsg.SenderIdent;
                this.SenderIP = comMsg.SenderIP;
                this.SenderMessageID = comMsg.SenderMessageID;
                this.OriginalMessageID = comMsg.OriginalMessageID;
                this.SenderTime = comMsg.SenderTime;

                this.ReceiverType = comMsg.ReceiverType;
                this.ReceiverID = comMsg.ReceiverID;
                this.ReceiverThread = comMsg.ReceiverThread;
                this.ReceiverGUID = comMsg.ReceiverGUID;
                this.ReceiverIP = comMsg.ReceiverIP;

                this.MessageNumber = comMsg.MessageNumber;
                this.MaxMessageNumber = comMsg.MaxMessageNumber;


                if (comMsg.SentOverService != null)
                {
                    this.SentOverService = new Int32[comMsg.SentOverService.Length];
                    Buffer.BlockCopy(comMsg.SentOverService, 0, this.SentOverService, 0, comMsg.SentOverService.Length * 4);
                }
                else
                {
                    this.SentOverService = null;
                }

                this.MessageType = comMsg.MessageType;
                this.MessageText = comMsg.MessageText;

                // copyData false, or a null source payload, leaves an empty array, so MessageData
                // is never null after this constructor.
                if (copyData && comMsg.MessageData != null)
                {
                    this.MessageData = new Byte[comMsg.MessageData.Length];
                    if (comMsg.MessageData.Length > 0)
                        Buffer.BlockCopy(comMsg.MessageData, 0, this.MessageData, 0, comMsg.MessageData.Length);
                }
                else
                {
                    this.MessageData = new Byte[0];
                }

                this.MD5Hash = null;
            }

            public ComIntMsg(MessagingTypes.ComIntMsg92 comMsg)
            {
                // Each integer is checked against its enum before the cast: a defined value is
                // kept, anything else falls back. SenderType 4100 becomes OESREMOTECONTROL, while
                // 999 becomes NONE.
                this.SenderType = MessagingTypes.ModulTypes.NONE;
                if (Enum.IsDefined(typeof(MessagingTypes.ModulTypes), comMsg.SenderType))
                {
                    this.SenderType = (MessagingTypes.ModulTypes)comMsg.SenderType;
                }
                this.SenderID = comMsg.SenderID;
                this.SenderThread = comMsg.SenderThread;
                this.SenderGUID = comMsg.SenderGUID;
                this.SenderIdent = comMsg.SenderIdent;
                this.SenderIP = comMsg.SenderIP;
                this.SenderMessageID = comMsg.SenderMessageID;
                this.OriginalMessageID = comMsg.OriginalMessageID;
                this.SenderTime = comMsg.SenderTime;

                this.ReceiverType = MessagingTypes.ModulTypes.NONE;
                if (Enum.IsDefined(typeof(MessagingTypes.ModulTypes), comMsg.ReceiverType))
                {
                    this.ReceiverType = (MessagingTypes.ModulTypes)comMsg.ReceiverType;
                }
                this.ReceiverID = comMsg.ReceiverID;
                this.ReceiverThread = comMsg.ReceiverThread;
                this.ReceiverGUID = comMsg.ReceiverGUID;
                this.ReceiverIP = comMsg.ReceiverIP;

                this.MessageNumber = comMsg.MessageNumber;
                this.MaxMessageNumber = comMsg.MaxMessageNumber;


                if (comMsg.SentOverService != null)
                {
                    this.SentOverService = new Int32[comMsg.SentOverService.Length];
                    Buffer.BlockCopy(comMsg.SentOverService, 0, this.SentOverService, 0, comMsg.SentOverService.Length * 4);
                }
                else
                {
                    this.SentOverService = null;
                }

                // MsgTypes has no member 0, so an undefined code such as
                // ComMessageTypes911.NEW_CLIENT_CONNECTED (30001) becomes (MsgTypes)0, which
                // matches no named value; the original code cannot be recovered.
                this.MessageType = (MessagingTypes.MsgTypes)0;
                if (Enum.IsDefined(typeof(MessagingTypes.MsgTypes), comMsg.MessageType))
                {
                    this.MessageType = (MessagingTypes.MsgTypes)comMsg.MessageType;
                }
                this.MessageText = comMsg.MessageText;
                // The payload array is shared with the source, not copied, and a null payload
                // stays null.
                this.MessageData = comMsg.MessageData;

                this.MD5Hash = null;
            }
        }

        /// <summary>
        /// Zero means success and each of 1 to 9 names one failure.
        /// </summary>
        public enum FileResultCode
        {
            /// <summary>NoError</summary>
            NoError = 0,
            /// <summary>File locked</summary>
            FileLocked = 1,
            /// <summary>Exception while moving old File</summary>
            ExceptionMovingOldFile = 2,
            /// <summary>Exception while writing File</summary>
            ExceptionWritingFile = 3,
            /// <summary>Filewrite timed out</summary>
            WriteTimedOut = 4,
            /// <summary>File already locked</summary>
            FileAlreadyLocked = 5,
            /// <summary>Block missing</summary>
            BlockMissing = 6,
            /// <summary>ErrornousFileName</summary>
            ErrornousFileName = 7,
            /// <summary>Exception while rename file</summary>
            ExceptionRenameFile = 8,
            /// <summary>File does not exist or not readable</summary>
            ErrorFileNotExist = 9
        }

        #endregion

		#region Common Communication Messages

        /// <summary>
        /// Result of a connection request: the grant decision and an int cycle value, packed
        /// without padding when marshaled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ConnectionResult
        {
            public MessagingTypes.ConnectionGrantResult GrantResult;
            public int LocalLogCycle;
        }

        /// <summary>
        /// Byte-sized and numbered from 1, so a zeroed ConnectionResult holds 0, which is none of
        /// OK, DENIED or NEWERVERSION.
        /// </summary>
        public enum ConnectionGrantResult : byte
        {
            OK = 0x1,
            DENIED = 0x2,
            NEWERVERSION = 0x3
        }

        #region Messages for Resource- & License-Service definitions

        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ComLicenseResult
        {
            public int LicenseResult;
            public Int32 FormSecurity;
            public double NowDateTime;
            /// <summary>
            /// ByValTStr with SizeConst 16384 makes the marshaled struct hold this string inline in
            /// a fixed buffer of 16384 characters; longer text is cut to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16384)]
            public string CryptedLicenses;
        }
        
        #endregion

        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ComAdditionalClientInformation
        {
            /// <summary>
            /// Marshaled inline as a fixed 32-character buffer; a longer name is cut to fit.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string UserName;
        }

        #region File infos

        /// <summary>
        /// All = 3 is Files | Directories (1 | 2), so a bitwise test with &amp; also works on All,
        /// even though the enum is not marked [Flags].
        /// </summary>
        public enum FolderContentType : byte
        {
            Files = 1,
            Directories = 2,
            All = 3
        }

        /// <summary>
        /// Content request whose ContentType is stored as a byte holding a FolderContentType value.
        /// Recursive defaults to false.
        /// </summary>
        [Serializable]
        public class FolderContentParam
        {
            public byte ContentType
            {
                get;
                set;
            }


            public bool Recursive;

            public FolderContentParam()
            {
                // Defaults to 3 (All), so a new parameter asks for both files and directories.
                ContentType = (byte)FolderContentType.All;
            }
        }

        /// <summary>
        /// Pairs a FileInfo with a relative path string. FI starts null and RelativPath starts
        /// empty; both setters accept any value, including null.
        /// </summary>
        [Serializable]
        public class FileInfoEx
        {
            private FileInfo fi;
            public FileInfo FI
            {
                get
                {
                    return fi;
                }
                set
                {
                    fi = value;
                }
            }
            private string relativPath = string.Empty;
            public string RelativPath
            {
                get
                {
                    return relativPath;
                }
                set
                {
                    relativPath = value;
                }
            }
        }

        #endregion

        #region File communication

		#region Struct ComFileResult

		[Serializable]
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct ComFileResult
		{
			/// <summary>
			/// A single Int32 code, packed without padding when marshaled.
			/// </summary>
			public Int32 ErrorCode;
		}
		#endregion

		#endregion

        #endregion

        #region Delegates and return codes

        public delegate void CallbackHandler();

        /// <summary>
        /// One receive handler per message shape (ComIntMsg, ComIntMsg911, ComIntMsg92); each gets
        /// the message by value, while its arrays stay shared with the sender's copy.
        /// </summary>
        public delegate void ReceiveMessageEventHandler(MessagingTypes.ComIntMsg comIntMsg);

        public delegate void ReceiveMessageEventHandler911(MessagingTypes.ComIntMsg911 comIntMsg);

        public delegate void ReceiveMessageEventHandler92(MessagingTypes.ComIntMsg92 comIntMsg);

        public delegate void TriggerReceiveMessagesDelegate();

        /// <summary>
        /// Long-based codes, all negative from -1 to -4, one per failure named.
        /// </summary>
        public enum SendMessageRets : long
        {
            TextToLong = -1,
            MessageQueueFull = -2,
            FileNotExists = -3,
            ErrorReadingFile = -4
        }

        #endregion
    }
}
