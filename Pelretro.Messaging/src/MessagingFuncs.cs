using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.ServiceModel;

namespace Pelretro.Messaging
{
  #region MESSAGINGCLIENT SERVICE INTERFACE AND DATA CONTRACTS

  /// <summary>
  /// Responsevalues of messagingservice methods
  /// </summary>
  public class MessagingComResult
  {
    /// <summary>
    /// Method executed without errors
    /// </summary>
    public const int ComOK = 0;
    /// <summary>
    /// error occured while executing method
    /// </summary>
    public const int ComFailed = 1;
    /// <summary>
    /// While executing method an exception was raised.
    /// </summary>
    public const int ComException = 2;
  }

  /// <summary>
  /// Definition of constants needed in messagingservice and client
  /// </summary>
  public class MessagingConsts
  {
    public const int CloseClientMaxTries = 20;

    /// <summary>
    /// Waittimeout to wait for old process file events after a exception happen.
    /// </summary>
    public const int MaxEventWait = 2000;
    public const int MaxWaitSecsOwn = 120;
    public const int MaxWaitSecsRemove = 2;
    public const int MaxSendTries = 20;
    /// <summary>
    /// After the messagingservice raised an exception while sending a messengerprotocol entry client waits this time and tries it again.
    /// The same message item is sent later.
    /// </summary>
    public const int WaitOnClientException = 1000;
    public const int ServiceBufferSize = int.MaxValue;
    public const string LogSourceService = "MessagingClient";
    public const string LocalHost = "localhost";

    public const int DefaultPort = 52000;
    public const int DefaultLocalLogCycle = 7;
    /// <summary>
    /// Default Size of backup protocolfiles
    /// </summary>
    public const int DefaultMaxProtocolFileSize = 10;
    /// <summary>
    /// Default count of backup protocol files
    /// </summary>
    public const int DefaultMaxProtocolFileCount = 999;

    /// <summary>
    /// Maximum fileblock size for a filetransfer to the messagingservice.
    /// </summary>
    public const int MaxBlockLength = 4096;

    public const string GetBindingName = "Pelretro";
    public const string DefaultIgnoredIPs = "169.254";
    /// <summary>
    /// GUI : Protocol File switch backup, Data Aggregation : Protocol file backup remove files
    /// </summary>
    public const long MaxProtocolQueueSize = 1024 * 1024 * 256; //256MB
    public const long MinFreeDiscSpace = 1024L * 1024 * 1024 * 4; //4GB


    /// <summary>
    /// Storeage key of the datasink deliverd to dataaggregation over the messaging client
    /// Intended for setting in MessagingStartData.StartData
    /// </summary>
    public const string ToTransfer = "ToTransfer";
    public const string SerializedProtocolItems = "SerializedProtocolItems";

    public string GetUrl(string host, int port)
    {
      return String.Format("net.tcp://{0}:{1:d}/{2}MessagingService", host, port, GetBindingName);

    }
  }

  /// <summary>
  /// Various functions needed by messagingservice and client
  /// </summary>
  public class MessagingFuncs
  {
    #region OBJECT CONVERSION
    public Byte[] ToBytearray(Object obj)
    {
      Byte[] bytearray = new Byte[0];
      using (System.IO.MemoryStream memorystream = new System.IO.MemoryStream())
      {
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Serialize(memorystream, obj);
        bytearray = memorystream.ToArray();
      }
      return bytearray;
    }

    public Object FromBytearray(Byte[] data, System.Runtime.Serialization.SerializationBinder Binder = null)
    {
      using (System.IO.MemoryStream memorystream = new System.IO.MemoryStream(data))
      {
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        formatter.Binder = Binder;
        try
        {
          return formatter.Deserialize(memorystream);
        }
        catch
        { }
      }
      return (null);
    }
    #endregion

    #region MODULE SPECIFICATIONS

    readonly List<MessagingTypes.ModulTypes> uiModules =
      new List<MessagingTypes.ModulTypes>
      {
          MessagingTypes.ModulTypes.SCAN,
          MessagingTypes.ModulTypes.VERIFY,
          MessagingTypes.ModulTypes.LABELPROFI,
          MessagingTypes.ModulTypes.ARMILLAPRINT
      };

    public bool IsUIModule(MessagingTypes.ModulTypes ModuleType)
    {
      return uiModules.Contains(ModuleType);
    }

    public bool IsUIModule(int ModuleType)
    {
      if (System.Enum.IsDefined(typeof(MessagingTypes.ModulTypes), ModuleType))
      {
        MessagingTypes.ModulTypes mt = (MessagingTypes.ModulTypes)ModuleType;
        return uiModules.Contains(mt);
      }
      return (false);

    }

    readonly List<MessagingTypes.ModulTypes> processModules =
      new List<MessagingTypes.ModulTypes>
      {
          MessagingTypes.ModulTypes.SCAN,
          MessagingTypes.ModulTypes.INTERPRETER,
          MessagingTypes.ModulTypes.VERIFY,
          MessagingTypes.ModulTypes.SERVER,
          MessagingTypes.ModulTypes.WIZARD,
          MessagingTypes.ModulTypes.BELEGGENERATOR,
          MessagingTypes.ModulTypes.ARCHIMEDIS,
          MessagingTypes.ModulTypes.TIFFIMPORTER,
          MessagingTypes.ModulTypes.TXTIMPORTER,
          MessagingTypes.ModulTypes.EXPORTSERVER,
          MessagingTypes.ModulTypes.LABELPROFI,
          MessagingTypes.ModulTypes.ARMILLAPRINT,
          MessagingTypes.ModulTypes.SAMPLEREGISTER,
          MessagingTypes.ModulTypes.STACKMONITOR,
          //LIMSLink
          MessagingTypes.ModulTypes.DATACENTERASSEMBLER,
          MessagingTypes.ModulTypes.ORDERENTRYSERVICE,
          MessagingTypes.ModulTypes.QUALITYSAFEGUARDIANSERVICE,
          MessagingTypes.ModulTypes.EXPORTSERVICE,
          MessagingTypes.ModulTypes.IMPORTSERVICE,
          MessagingTypes.ModulTypes.ORDERMANAGERSERVICE,
          MessagingTypes.ModulTypes.ORDERTREATMENTSERVICE,
          MessagingTypes.ModulTypes.ARCHIMEDISIMPORTSERVICE
      };

    public bool IsProcessModule(MessagingTypes.ModulTypes ModuleType)
    {
      return processModules.Contains(ModuleType);
    }

    readonly List<MessagingTypes.ModulTypes> processStateReceiveModules =
      new List<MessagingTypes.ModulTypes>
      {
          MessagingTypes.ModulTypes.DATACENTERASSEMBLER,
          MessagingTypes.ModulTypes.APPLICATIONSTARTERSERVICE,
          MessagingTypes.ModulTypes.APPLICATIONREMOTECONTROL
      };

    public bool IsProcessStateReceiveModule(int ModuleType)
    {
      if (System.Enum.IsDefined(typeof(MessagingTypes.ModulTypes), ModuleType))
      {
        MessagingTypes.ModulTypes mt = (MessagingTypes.ModulTypes)ModuleType;
        return processStateReceiveModules.Contains(mt);
      }
      return (false);
    }

    public bool IsProcessStateReceiveModule(MessagingTypes.ModulTypes ModuleType)
    {
      return processStateReceiveModules.Contains(ModuleType);
    }


    public static string GetModuleName(int Module)
    {
      if (System.Enum.IsDefined(typeof(MessagingTypes.ModulTypes), Module))
        return (Enum.GetName(typeof(MessagingTypes.ModulTypes), Module));
      else
        return ("UNKNOWN_" + Module.ToString());

    }

    public static string GetMessageName(int Message)
    {
      if (System.Enum.IsDefined(typeof(MessagingTypes.MsgTypes), Message))
        return (Enum.GetName(typeof(MessagingTypes.MsgTypes), Message));
      else
        return ("UNKNOWN_" + Message.ToString());

    }

    #endregion

    public Object ConvertByteArrayToStruct(Byte[] byteArray, Type objType)
    {
      System.Runtime.InteropServices.GCHandle h = System.Runtime.InteropServices.GCHandle.Alloc(byteArray,
                                                  System.Runtime.InteropServices.GCHandleType.Pinned);
      Object newobj = System.Runtime.InteropServices.Marshal.PtrToStructure(h.AddrOfPinnedObject(), objType);
      h.Free();
      return newobj;
    }

    public Byte[] ConvertStructToByteArray(Object inObject)
    {
      Byte[] bytearray = null;
      int objsize = System.Runtime.InteropServices.Marshal.SizeOf(inObject);
      IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(objsize);
      bytearray = new byte[objsize];
      System.Runtime.InteropServices.Marshal.StructureToPtr(inObject, ptr, true);
      System.Runtime.InteropServices.Marshal.Copy(ptr, bytearray, 0, objsize);
      System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
      return bytearray;
    }

    private Byte[] IntArrayToByteArray(Int32[] inArray)
    {
      Byte[] bytearray = new Byte[sizeof(Int32) * inArray.Length];
      for (int i = 0; i < inArray.Length; i++)
      {
        int k = sizeof(Int32) * i;
        bytearray[k] = (Byte)(inArray[i] & 255);
        bytearray[k + 1] = (Byte)((inArray[i] >> 8) & 255);
        bytearray[k + 2] = (Byte)((inArray[i] >> 16) & 255);
        bytearray[k + 3] = (Byte)((inArray[i] >> 24) & 255);
      }
      return bytearray;
    }

    private Byte[] StringToByteArray(String str)
    {
      return System.Text.Encoding.UTF8.GetBytes(str);
    }

    public Byte[] ComputeMD5Hash(MessagingTypes.ComIntMsg911 comIntMsg, int type)
    {
      if (type < 0)
        type = 0;
      if (type > 2)
        type = 0;

      Byte[][] chArray;
      chArray = new Byte[18][];
      chArray[0] = ConvertStructToByteArray(comIntMsg.SenderID);
      chArray[1] = ConvertStructToByteArray(comIntMsg.SenderThread);
      if (comIntMsg.SenderIP != null)
        chArray[2] = StringToByteArray(comIntMsg.SenderIP);
      else
        chArray[2] = new Byte[0];
      chArray[3] = ConvertStructToByteArray(comIntMsg.SenderClientMessageID);
      chArray[4] = ConvertStructToByteArray(comIntMsg.OriginalClientMessageID);

      Byte[] ba = ConvertStructToByteArray(comIntMsg.SenderTime.ToBinary());
      chArray[5] = ba;


      chArray[6] = ConvertStructToByteArray(comIntMsg.ReceiverModuleType);
      chArray[7] = ConvertStructToByteArray(comIntMsg.ReceiverID);
      chArray[8] = ConvertStructToByteArray(comIntMsg.ReceiverThread);
      if (comIntMsg.ReceiverIP != null)
        chArray[9] = StringToByteArray(comIntMsg.ReceiverIP);
      else
        chArray[9] = new Byte[0];
      if (comIntMsg.SentOverService != null)
        chArray[10] = IntArrayToByteArray(comIntMsg.SentOverService);
      else
        chArray[10] = new Byte[0];
      chArray[11] = ConvertStructToByteArray(comIntMsg.MessageNumber);
      chArray[12] = ConvertStructToByteArray(comIntMsg.MaxMessageNumber);
      if (type == 0)
      {
        chArray[13] = ConvertStructToByteArray(comIntMsg.MessageType);
      }
      else
      {
        chArray[13] = StringToByteArray(GetMessageName(comIntMsg.MessageType));
      }
      if (comIntMsg.ReceiverGUID != null)
        chArray[14] = StringToByteArray(comIntMsg.ReceiverGUID);
      else
        chArray[14] = new Byte[0];
      if (comIntMsg.SenderGUID != null)
        chArray[15] = StringToByteArray(comIntMsg.SenderGUID);
      else
        chArray[15] = new Byte[0];
      if (comIntMsg.MessageText != null)
        chArray[16] = StringToByteArray(comIntMsg.MessageText);
      else
        chArray[16] = new Byte[0];
      if (comIntMsg.SenderIdent != null)
        chArray[17] = StringToByteArray(comIntMsg.SenderIdent);
      else
        chArray[17] = new Byte[0];

      int length = 0;
      for (int k = 0; k < 15; k++)
        length += chArray[k].Length;
      if (comIntMsg.MessageData != null)
        length += comIntMsg.MessageData.Length;
      Byte[] inArray = new Byte[length];
      int dstOffset = 0;
      for (int k = 0; k < 15; k++)
      {
        Buffer.BlockCopy(chArray[k], 0, inArray, dstOffset, chArray[k].Length);
        dstOffset += chArray[k].Length;
      }
      if (comIntMsg.MessageData != null)
        Buffer.BlockCopy(comIntMsg.MessageData, 0, inArray, dstOffset, comIntMsg.MessageData.Length);



      return System.Security.Cryptography.MD5.Create().ComputeHash(inArray);
    }

  }

  public class MessagingText
  {
    /// <summary>
    /// Configuration section system used
    /// </summary>
    public const string IniSectionSystem = "System";
    public const string IniSectionSystem_SystemFolder = "SystemFolder";
    public const string IniSectionSystem_TempFolder = "TempFolder";
    public const string IniSectionSystem_DataFolder = "DataFolder";
    public const string IniSectionSystem_UpdateFolder = "UpdateFolder";
    public const string IniSectionSystem_ImportFolder = "ImportFolder";
    public const string IniSectionSystem_LicenseFile = "LicenseFile";

    /// <summary>
    /// Configuration section logfile used
    /// </summary>
    public const string IniSectionLogfile = "LogFile";
    /// <summary>
    /// Configuration section messaging used.
    /// Settings within this section are mainly needed by the messagingserver on startup.
    /// </summary>
    public const string IniSectionMessaging = "Messaging";
    /// <summary>
    /// Configuration entry port used.
    /// Setting used by messagingserver does specify the port on which the messagingservice listens for incoming messages.
    /// </summary>
    public const string IniSectionMessaging_Port = "Port";
    /// <summary>
    /// Configuration entry host used.
    /// Setting used by messagingserver to determine bind address of service.
    /// Setting used by client to determine the endpoint used to communicate with the messagingservice.
    /// </summary>
    public const string IniSectionMessaging_Host = "Host";
    /// <summary>
    /// Configuration entry id used
    /// Setting used by messagingclient to determine if client is designed for GUI usage
    /// </summary>
    public const string IniSectionMessaging_ID = "ID";
    /// <summary>
    /// Configuration entry debuglevel used.
    /// Setting used by messagingserver determine the debuglevel for messagingservice.
    /// Setting used by client to determine the debuglevel for the client.
    /// </summary>
    public const string IniSectionMessaging_Debuglevel = "Debuglevel";
    /// <summary>
    /// Configuration entry IgnoreIPs used
    /// Setting used by messagingserver to ignore incoming connections with specified start IP 
    /// </summary>
    public const string IniSectionMessaging_IgnoreIPs = "IgnoreIPs";
    /// <summary>
    /// Configuration entry MaxProtocolFileSize used
    /// Setting used by messagingserver to determine maximum size of a messenger Protocol file
    /// </summary>
    public const string IniSectionMessaging_MaxProtocolFileSize = "MaxProtocolFileSize";
    /// <summary>
    /// Configuration entry MaxProtocolFileCount
    /// Setting used by messagingserver to determine the count of backup protocol files on message queue overflow
    /// </summary>
    public const string IniSectionMessaging_MaxProtocolFileCount = "MaxProtocolFileCount";
    /// <summary>
    /// Configuration entry protocolfolder used.
    /// Setting used by messagingserver to determine where to write files containing copy of all exchanged messages.
    /// The messagingserver needs write permission to this folder.
    /// </summary>
    public const string IniSectionLogfile_ProtocolFolder = "ProtocolFolder";
    /// <summary>
    /// Configuration entry logcycle used
    /// Setting used by messagingserver to determine the number of days messenger protokoll files are keept
    /// </summary>
    public const string IniSectionLogfile_Logcycle = "Logcycle";
    /// <summary>
    /// Configuration entry locallogcycle used
    /// Setting used by messagingclient to determine the number of days local diagnostic files are keept
    /// </summary>
    public const string IniSectionLogfile_LocalLogcycle = "LocalLogcycle";

    #region INI Sections
    public const string IniSectionVersion = "Version";
    public const string IniSectionVersion_Module = "Module";
    public const string IniSectionVersion_Major = "Major";
    public const string IniSectionVersion_Minor = "Minor";
    public const string IniSectionVersion_Revision = "Revision";
    public const string IniSectionVersion_Build = "Build";
    public const string IniSectionVersion_TimeStamp = "TimeStamp";
    public const string IniSectionVersion_ID = "ID";
    public const string IniSectionVersion_ConfigVersion = "ConfigVersion";

    public const string IniSectionForms = "Forms";
    public const string IniSectionForms_Customer = "Customer";
    public const string IniSectionForms_TimeActual = "TimeActual";
    public const string IniSectionForms_TimeServiceStart = "TimeServiceStart";
    public const string IniSectionForms_TimeServiceEnd = "TimeServiceEnd";
    public const string IniSectionForms_Count = "Count";
    public const string IniSubSectionForms_Form = "Form";
    public const string IniSubSectionForms_Form_Count = "Count";
    public const string IniSubSectionForms_Form_FormID = "FormID";
    public const string IniSubSectionForms_Form_ActualCount = "ActualCount";
    public const string IniSubSectionForms_Form_MaxCount = "MaxCount";
    public const string IniSubSectionForms_Form_Edition = "Edition";
    public const string RegKeyTimeKeyActual = "TimeKeyActual";

    public const string ErrorTextToLong = "ERROR original text to long";
    public const string ErrorModuleVersionHigher = "Module version higher than Messagingservice version";
    public const string ErrorSameClientID = "Client with same ID and type already connected";
    public const string ErrorWriteFileTimeOut = "Error writing file timed out";
    public const string ErrorWriteFileLocked = "Error, file locked by other process";
    public const string ErrorMoveFileException = "Exception moving old file";
    public const string ErrorRenameFileException = "Exception renaming file";
    public const string ErrorFileNotExists = "Error file does not exist";
    public const string ErrorSaveFileException = "Exception saving file";
    public const string ErrorCreateFolderException = "Exception creating folder";
    public const string ErrorWriteFileBlockMissing = "Error writing file, block is missing";
    public const string ErrorWriteFileIncorrectName = "Error writing file, path or filename is incorrect";
    public const string ErrorAccessFileException = "Messaging service accessing files exception";
    public const string ErrorReadFileException = "Messaging service reading file exception";
    public const string ErrorSendFileLowMemory = "Messaging service send files to less memory";
    public const string ErrorSendMessage = "Messaging service error sending message";
    public const string ErrorInChecksum = "Messaging service checksum error";


    public const string LicenseGranted = "granted";
    public const string LicenseDenied = "denied";


    #endregion
  }

  #endregion
}
