/*
 * Connects one client to the messaging service through a MessagingClient and turns the service's
 * asynchronous replies into blocking calls. Each request method resets its own state, creates a
 * fresh SemaphoreSlim(0, 1), sends the request and waits up to TimeOut seconds.
 * handleReceivedMessages runs when a reply arrives: it stores the result in a field, releases the
 * matching semaphore and then raises RcvEvent, which forwards the message to HandleMessagesExtern.
 * License replies set the license fields and are polled by WaitForLicense. File downloads arrive
 * as numbered parts that SaveReceivedFile checks for order and appends to a locked local file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Security.Cryptography;

namespace Pelretro.Messaging
{
    /// <summary>
    /// General class for connecting from any client of Pelretro to Messaging
    /// </summary>
    public class MsgConnect : IDisposable
    {
        /// <summary>
        /// Result of the last license request; LicenseState starts as Unavailable and stays so
        /// until a license reply sets Granted or Denied.
        /// </summary>
        public enum LicenseStates
        {
            Granted = 0,
            Denied = 1,
            Unavailable = 2
        }

        /// <summary>
        /// Holds the five values parsed from a module license reply; the parameterless constructor
        /// leaves every number at zero and is what a failed or unanswered request returns.
        /// </summary>
        public class ModuleLicInfos
        {
            public MessagingTypes.ModulTypes ModuleType { get; private set; }
            public int MaxCount { get; private set; }
            public int MaxCapacity { get; private set; }
            public int ConnectedModules { get; private set; }
            public int ActualCapacity { get; private set; }

            public ModuleLicInfos() { }

            public ModuleLicInfos(MessagingTypes.ModulTypes ModuleType, 
                                  int MaxCount, 
                                  int MaxCapacity,
                                  int ConnectedModules,
                                  int ActualCapacity)
            {
                this.ModuleType = ModuleType;
                this.MaxCount = MaxCount;
                this.MaxCapacity = MaxCapacity;
                this.ConnectedModules = ConnectedModules;
                this.ActualCapacity = ActualCapacity;
            }
        }


        /// <summary>
        /// Set by the license reply handler; together with licenseOK it separates "not yet
        /// answered" from "denied".
        /// </summary>
        public bool LicenseAsked = false;
        /// <summary>
        /// True from AskLicense until the license reply arrives; WaitForLicense polls it.
        /// </summary>
        public bool IsLicenseAsking = false;
        public LicenseStates LicenseState = LicenseStates.Unavailable;
        /// <summary>
        /// Seconds to wait for replies and connection; kept at 60 unless the constructor gets a
        /// positive value.
        /// </summary>
        private int timeOut = 60;
		/// <summary>
		/// When false, WaitConnect, WaitForLicense and AskLicense return false at once without
		/// waiting.
		/// </summary>
		private bool connectToService = true;
        protected MessagingClient comClient;
        public delegate void HandleReceivedMessagesDelegate(MessagingTypes.ComIntMsg comIntMsg);
        /// <summary>
        /// Optional callback that receives every incoming message, converted to ComIntMsg, after
        /// the built-in handling has run.
        /// </summary>
        public HandleReceivedMessagesDelegate HandleMessagesExtern;
        private LicenseManagement licenseManager = null;
        private bool licenseOK = false;
        private MessagingTypes.ComClientEx clientDescription;
        /// <summary>
        /// Replaced, not only filled, by the connection reply, so readers must fetch the field
        /// again after waiting.
        /// </summary>
        private List<MessagingTypes.ComClientNode> connectedModules = new List<MessagingTypes.ComClientNode>();
        private string askedFolder = "";
        private List<MessagingTypes.FileInfoEx> folderContent = new List<MessagingTypes.FileInfoEx>();
        private List<string> askFolderContentErrorList = new List<string>();
        private List<string> askRenameErrorList = new List<string>();
        private List<string> sendFileErrorList = new List<string>();
        /// <summary>
        /// A retry count, not seconds: each failed write attempt sleeps one second, so a write
        /// gives up after five attempts.
        /// </summary>
        private int saveFileTimeOut = 5;
        /// <summary>
        /// Time of the last received file part; GetFiles measures its time-out window from this
        /// value.
        /// </summary>
        private DateTime askFilesTime = DateTime.MinValue;
        /// <summary>
        /// True while a file transfer is still expected; the last part or an empty-result message
        /// sets it to false.
        /// </summary>
        private bool askingFiles = true;
        private string askFilesSavePath = "";
        private List<string> askFilesList = new List<string>();
        /// <summary>
        /// askLastFileName, askLastFilePart and askLastFileNum track the last accepted part; empty
        /// and int.MinValue mean no file has started yet.
        /// </summary>
        private string askLastFileName = String.Empty;
        private int askLastFilePart = int.MinValue;
        private int askLastFileNum = int.MinValue;
        private FileStream askLockedFile = null;
        private BinaryWriter askLockedWriter = null;
        private bool askFilesError = false;
        private List<string> askFilesErrorList = new List<string>();
        private event MessagingTypes.RcvEventHandler RcvEvent;
        /// <summary>
        /// Each semaphore starts at 0 with maximum 1, so a Wait blocks until the reply handler
        /// releases it once or the time-out expires.
        /// </summary>
        private SemaphoreSlim semaphoreConnectedModules = new SemaphoreSlim(0, 1);
        private SemaphoreSlim semaphoreModuleLicenseInfo = new SemaphoreSlim(0, 1);
        private SemaphoreSlim semaphoreFolderContent = new SemaphoreSlim(0, 1);
        private SemaphoreSlim semaphoreRenameFile = new SemaphoreSlim(0, 1);
        private SemaphoreSlim semaphoreSendFile = new SemaphoreSlim(0, 1);
        private SemaphoreSlim semaphoreGetFiles = new SemaphoreSlim(0, 1);
        private bool disposed = false;

        public MessagingClient MsgClient
        {
            get { return comClient; }
            private set { comClient = value; }
        }

        public bool LicenseOK
        {
            get { return licenseOK; }
            private set { licenseOK = value; }
        }

        /// <summary>
        /// If LicenseOK is true, then the license was asked and a valid license exists.
        /// </summary>
        public bool LicenseGranted
        {
            // True only after a license reply has arrived and granted the license; licenseOK alone
            // is false before any reply too, but cannot tell the two cases apart from a denial.
            get { return licenseOK && LicenseAsked; }
            private set { licenseOK = value; }
        }

        /// <summary>
        /// Maximum time in seconds to wait for answer from service if you make a request
        /// </summary>
        public int TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; }
        }

        /// <summary>
        /// Via license manager getting access to license informations
        /// </summary>
        public LicenseManagement LicenseManager
        {
            get { return licenseManager; }
            set { licenseManager = value; }
        }

        /// <summary>
        /// Is FormSecurity activ and form rights must be checked.
        /// </summary>
        public bool FormSecurity { get; private set; }

        public bool Connected
        {
            // False both before open has created a client and after Dispose has set it to null.
            get { return MsgClient != null && MsgClient.IsConnected; }
        }

        /// <summary>
        /// A list of modules connected to messaging via types
        /// </summary>
        public List<MessagingTypes.ComClientNode> ConnectedModules
        {
            get { return connectedModules; }
            private set { connectedModules = value; }
        }

        /// <summary>
        /// Content returned by GetFolderContent
        /// </summary>
        public List<MessagingTypes.FileInfoEx> FolderContent
        {
            get { return folderContent; }
        }

        public int LocalLogCycle
        {
            get
            {
                // Falls back to 7 when no client exists; otherwise the client's value is returned.
                int localLogCycle = 7;
                if (MsgClient != null)
                {
                    localLogCycle = MsgClient.LocalLogCycle;
                }
                return localLogCycle;
            }
        }

        public ModuleLicInfos ModuleLicInfo { get; private set; }

        /// <summary>
        /// Always connects to the service, with the given wait time.
        /// </summary>
        public MsgConnect(MessagingTypes.ComClientEx ClientDescription, int MaxWaitsecs)
            : this(ClientDescription, MaxWaitsecs, true)
        { }

        /// <summary>
        /// Uses a 10-second wait time.
        /// </summary>
        public MsgConnect(MessagingTypes.ComClientEx ClientDescription, bool ConnectToService)
            : this(ClientDescription, 10, ConnectToService)
        { }

        public MsgConnect(MessagingTypes.ComClientEx ClientDescription, int MaxWaitsecs, bool ConnectToService)
        {
			connectToService = ConnectToService;
            // Zero or negative values keep the default of 60 seconds.
            if (MaxWaitsecs > 0) TimeOut = MaxWaitsecs;
            clientDescription = ClientDescription;
            // Fills in a default single-entry ignore list only when the caller gave none, so an
            // explicit list, even an empty one, is kept.
            if (clientDescription.IgnoreIPList == null)
                clientDescription.IgnoreIPList = "169.254".Split(',');
            // RcvEvent must be subscribed before open, because handleReceivedMessages invokes it
            // on every message and would fail on a null event.
            this.RcvEvent += new MessagingTypes.RcvEventHandler(HandleReceivedMessagesSynced);
            // The result is not checked here; callers use WaitConnect or Connected to learn
            // whether the connection is up.
            open(ConnectToService);

        }

        protected bool open(bool ConnectToService)
        {            
            // A new client is created on every call and replaces any previous one in comClient.
            comClient = new MessagingClient();
            // Passes the inverse of ConnectToService and registers handleReceivedMessages as the
            // receive callback for every incoming message.
            comClient.InitClient911(new MessagingTypes.ComClientEx911(clientDescription), !ConnectToService, new MessagingTypes.ReceiveMessageEventHandler911(handleReceivedMessages));
            bool ret = comClient.IsConnected;
            return ret;
        }

        /// <summary>
        /// Blocks max. TimeOut for connecting to messaging
        /// </summary>
        /// <returns></returns>
        public bool WaitConnect()
        {
           if (!connectToService) return false;
            // Polls in 100 ms steps, so TimeOut * 10 loops equal TimeOut seconds; for example
            // TimeOut 60 gives 600 polls. DoEvents keeps messages being handled while waiting.
            int iWaitLoops = TimeOut * 10;
            while (!comClient.IsConnected && iWaitLoops > 0)
            {
                MessageHandler.DoEvents(100);
                iWaitLoops--;
            }
            return comClient.IsConnected;
        }


        /// <summary>
        /// Blocks maximum for TimeOut in Messaging for License
        /// </summary>
        /// <returns>LicenseOk</returns>
        public bool WaitForLicense()
        {
            if (!connectToService) return false;
            // The license wait gets its own budget after WaitConnect has used up to TimeOut
            // seconds, so the whole call can take about twice TimeOut.
            int iWaitLoops = TimeOut * 10;

            // AskLicense is only sent once connected; if the connection never comes, the loop is
            // skipped and licenseOK keeps its old value.
            if (WaitConnect())
            {
                // 1. ask the license
                AskLicense();
                // 2. wait for callback
                while (IsLicenseAsking && iWaitLoops > 0)
                {
                    MessageHandler.DoEvents(100);
                    iWaitLoops--;
                }
            }
            // A license reply that granted the license still counts as failure if the connection
            // was lost meanwhile.
            return (licenseOK && comClient.IsConnected);
        }

        /// <summary>
        /// Asks messaging for license
        /// </summary>
        /// <returns></returns>
        public bool AskLicense()
        {
            if (!connectToService) return false;
            if (comClient == null) return false;
            if (MsgClient.IsConnected)
            {
                // Set before sending so WaitForLicense sees the request as pending; the license
                // reply handler clears it.
                IsLicenseAsking = true;
                try
                {
                    // The request is only sent here; the result arrives later through
                    // handleReceivedMessages, and a failing send is ignored.
                    MsgClient.AskLicense();
                }
                catch
                {
                }
            }
            // Returns true while no reply has come yet or when the license is granted; it is false
            // only after a reply has denied the license.
            return (LicenseAsked == false || licenseOK);
        }

        public List<MessagingTypes.ComClientNode> AskConnectedModules()
        {
            if (!MsgClient.IsConnected) return null;
            if (comClient == null) return null;
            connectedModules.Clear();  // must be cleared because the wait until message comes cannot ensure that the list is empty
            connectedModules = new List<MessagingTypes.ComClientNode>();  // must create again so the thread is recognized

            // Disposing the previous semaphore means a late Release from an earlier request cannot
            // satisfy this wait.
            using (semaphoreConnectedModules) { }  // do not use an old ready semaphore
            semaphoreConnectedModules = new SemaphoreSlim(0, 1);
            // The reply is handled by the 503 case of handleReceivedMessages, which fills
            // connectedModules and releases the semaphore.
            MsgClient.AskConnections();
            // ask specific semaphore with specific time-out
            semaphoreConnectedModules.Wait(TimeOut * 1000);

            // Reads the field after waiting because the reply handler replaces the list; on
            // time-out the empty list created above is returned.
            return connectedModules;
        }

        public ModuleLicInfos AskModuleLicenseInfo(MessagingTypes.ModulTypes Type)
        {
            if (!MsgClient.IsConnected) return null;
            if (comClient == null) return null;
            // Reset to an all-zero object first, so a time-out returns zeros instead of the
            // previous answer.
            ModuleLicInfo = new ModuleLicInfos();
            using (semaphoreModuleLicenseInfo) { }
            semaphoreModuleLicenseInfo = new SemaphoreSlim(0, 1);
            // The request goes to the license service with the asked module type as an integer;
            // the 415 case parses the reply into ModuleLicInfo.
            MsgClient.AskLicenseInfo(MessagingTypes.ModulTypes.LICENSESERVICE, (int)Type);
            semaphoreModuleLicenseInfo.Wait(TimeOut * 1000);
            return ModuleLicInfo;
        }

        /// <summary>
        /// Gets a list of files in a directory on Messaging.
        /// </summary>
        /// <param name="Path">Directory or one single file on messaging</param>
        /// <param name="ContentType">What to ask: Treetype, with filter FILES or ALL</param>
        /// <param name="Recursive">Whether or not </param>
        /// <param name="ErrorList">Errors occurred asking for the folder content (permission denied, time out ...)</param>
        /// <returns>List of FileInfoEx objects in the folder</returns>
        public List<MessagingTypes.FileInfoEx> GetFolderContent(
            string Path, 
            MessagingTypes.FolderContentType ContentType,
            bool Recursive,
            ref List<string> ErrorList)
        {
            if (!MsgClient.IsConnected) return null;
            if (comClient == null) return null;
            // A new empty list is assigned so that, if no reply arrives within TimeOut, this empty
            // list is returned with an empty error list.
            folderContent = new List<MessagingTypes.FileInfoEx>();
            askedFolder = Path;
            using (semaphoreFolderContent) { }  // do not use an old ready semaphore
            semaphoreFolderContent = new SemaphoreSlim(0, 1);
            // Errors of a previous call are dropped; the 308 reply handler replaces this list when
            // the reply carries error text.
            askFolderContentErrorList = new List<string>();
            MsgClient.GetFolderContent(Path, ContentType, Recursive);
            // ask specific semaphore with specific time-out
            semaphoreFolderContent.Wait(TimeOut * 1000);
            // The caller gets a copy, so later replies changing askFolderContentErrorList do not
            // change it.
            ErrorList = new List<string>(askFolderContentErrorList);
            return folderContent;
        }
        public List<MessagingTypes.FileInfoEx> GetFolderContent(
            string Path,
            MessagingTypes.FolderContentType ContentType,
            ref List<string> ErrorList)
        {
            // Non-recursive form of the folder query.
            return GetFolderContent(Path, ContentType, false, ref ErrorList);
        }

        /// <summary>
        /// Sets all receiving content back to default values
        /// </summary>
        private void ResetGetFileHandling()
        {
            // Used both before and after a download so no stream from an earlier or failed
            // transfer stays open and the part-order check starts from the empty state.
            askFilesTime = DateTime.MinValue;
            askingFiles = true;
            askFilesSavePath = "";
            askFilesList = new List<string>();
            // Closing the stream here releases the lock taken with FileShare.None on a file that
            // was only partly written.
            if (askLockedFile != null) askLockedFile.Dispose();
            askLockedFile = null;
            if (askLockedWriter != null) askLockedWriter.Dispose();
            askLockedWriter = null;
            askLastFileName = String.Empty;
            askLastFilePart = int.MinValue;
            askLastFileNum = int.MinValue;
            askFilesError = false;
            askFilesErrorList = new List<string>();
        }

        /// <summary>
        /// Gets all files in a folder from messaging.
        /// </summary>
        /// <param name="SourcePath">On messaging</param>
        /// <param name="DestPath">On local computer</param>
        /// <param name="ErrorList">errors occured rendering the messaging, like permission denied, time out, disk full</param>
        /// <returns>List of imported files</returns>
        public List<string> GetFiles(string SourcePath, string DestPath, ref List<string> ErrorList)
        {
            // A null list is replaced so the Clear in the success branch below cannot fail.
            if (ErrorList == null) ErrorList = new List<string>();
            if (!MsgClient.IsConnected) return null;
            if (comClient == null) return null;
            using (semaphoreGetFiles) { }  // do not use an old ready semaphore
            semaphoreGetFiles = new SemaphoreSlim(0, 1);
            ResetGetFileHandling();
            // Requests the files without subfolder handling; the parts then arrive as 303 messages
            // handled by SaveReceivedFile.
            MessagingTypes.ComGetFileParamter getParam = new MessagingTypes.ComGetFileParamter(MessagingTypes.GetFileSubfolderType.None);
            askFilesSavePath = DestPath;
            MsgClient.GetFiles(getParam, SourcePath);
            // Starts the time window; SaveReceivedFile moves askFilesTime forward with every part,
            // so the window is measured from the last received part.
            askFilesTime = DateTime.Now;
            // Loops until the transfer finishes, an error is flagged or no part has arrived for
            // max(60, TimeOut) seconds. For example, with TimeOut 10 each Wait lasts up to 10
            // seconds, and the loop gives up 60 seconds after the last part.
            while ((askingFiles) &&
                   ((askFilesTime + new TimeSpan(0, 0, Math.Max(60, TimeOut)) >= DateTime.Now)) &&
                   (!askFilesError))
            {
                // ask specific semaphore with specific time-out
                semaphoreGetFiles.Wait(TimeOut * 1000);
            }
            List<string> ret = new List<string>();
            // Any recorded message, even from a retry that later succeeded, is handed to the
            // caller; otherwise the caller's list is emptied.
            if (askFilesError || askFilesErrorList.Count > 0)
            {
                ErrorList = new List<string>(askFilesErrorList);
            }
            else
            {
                ErrorList.Clear();
            }
            // Files are returned only for a complete, error-free transfer; a time-out or an error
            // gives an empty list, never null.
            if (!askingFiles && !askFilesError)
            {
                ret = new List<string>(askFilesList);
            }
            // Reset again so the open file stream and the collected names do not remain after the
            // call.
            ResetGetFileHandling();
            return ret;
        }

        /// <summary>
        /// Renames a file into messaging
        /// </summary>
        /// <param name="SourcePath">Sourcefile in Messaging</param>
        /// <param name="DestPath">Dest filename or dir in Messaging</param>
        /// <param name="ErrorList">Errors occured during renaming (File or directory doesn't exist ...)</param>
        /// <returns></returns>
        public bool RenameFile(string SourcePath, string DestPath, ref List<string> ErrorList)
        {
            if (!MsgClient.IsConnected) return false;
            if (comClient == null) return false;
            using (semaphoreRenameFile) { }  // do not use an old ready semaphore
            semaphoreRenameFile = new SemaphoreSlim(0, 1);
            askRenameErrorList = new List<string>();
            // The 306 reply handler stores any error text and releases the semaphore.
            MsgClient.RenameFile(SourcePath, DestPath);
            // ask specific semaphore with specific time-out
            bool reachedTimeout = semaphoreRenameFile.Wait(TimeOut * 1000);
            ErrorList = new List<string>(askRenameErrorList);
            // Fails on time-out or when the reply carried any error text.
            if (!reachedTimeout || ErrorList.Count > 0) return false;
            return true;
        }

        /// <summary>
        /// Sends a file to messaging
        /// </summary>
        /// <param name="SourcePath">file on client extern</param>
        /// <param name="DestPath">filename or dir on messaging</param>
        /// <param name="ErrorList"></param>
        /// <returns></returns>
        public bool SendFile(string SourcePath, string DestPath, ref List<string> ErrorList)
        {
            if (!MsgClient.IsConnected) return false;
            if (comClient == null) return false;
            using (semaphoreSendFile) { }
            semaphoreSendFile = new SemaphoreSlim(0, 1);
            sendFileErrorList = new List<string>();
            // The service's SendFile takes the destination first and the local source second, the
            // reverse of this method's parameters.
            MsgClient.SendFile(DestPath, SourcePath);
            bool reachedTimeout = semaphoreSendFile.Wait(TimeOut * 1000);
            ErrorList = new List<string>(sendFileErrorList);
            // As with RenameFile, a time-out or any error text from the 305 reply makes the result
            // false.
            if (!reachedTimeout || ErrorList.Count > 0) return false;
            return true;
        }

        /// <summary>
        /// Converts the content of a COMIntMsg to a module lic info object.
        /// tab delimited to be cast properly:
        /// MessagingTypes.ModulTypes
        /// maximal count of these module types
        /// total capacity all types can produce together
        /// connected modules with this type
        /// capacity till now
        /// </summary>
        /// <param name="MessageText"></param>
        /// <returns></returns>
        private ModuleLicInfos ConvertToModuleLicInfo(String MessageText)
        {
            // Expects exactly five tab-separated integers; for example "3\t10\t500\t2\t120" yields
            // module type value 3, MaxCount 10, MaxCapacity 500, ConnectedModules 2 and
            // ActualCapacity 120.
            string[] text = MessageText.Split('\t');
            if (text.Length == 5)
            {
                int[] zahl = new int[5];
                bool errOccured = false;
                for (int i = 0; i < 5; i++)
                {
                    // One unparsable field is enough to reject the whole reply, but the loop still
                    // parses the rest.
                    if (!int.TryParse(text[i], out zahl[i])) errOccured = true;
                }
                if (!errOccured)
                {
                    MessagingTypes.ModulTypes type = MessagingTypes.ModulTypes.NONE;
                    // The first field is already known to be integer text, which Enum.TryParse
                    // reads as the enum's numeric value.
                    errOccured = !Enum.TryParse<MessagingTypes.ModulTypes>(text[0], out type);
                    if (!errOccured)
                    {
                        return new ModuleLicInfos(type, zahl[1], zahl[2], zahl[3], zahl[4]);
                    }
                }
            }
            // Wrong field count or bad numbers give an all-zero object instead of an exception.
            return new ModuleLicInfos();
        }

        private void handleReceivedMessages(MessagingTypes.ComIntMsg911 comIntMsg)
        {
            // Dispatches on the message type, stores the result for the waiting request method and
            // releases its semaphore. After the switch, every message, including unhandled types,
            // is passed on through RcvEvent.
            switch (comIntMsg.MessageType)
            {
                case 402:
                    MessagingTypes.ComLicenseResult licRes =
                        (MessagingTypes.ComLicenseResult)MsgClient.ConvertByteArrayToObject(comIntMsg.MessageData, typeof(MessagingTypes.ComLicenseResult));
                    // Only a result of 1 grants the license; every other value is treated as
                    // denied.
                    licenseOK = (licRes.LicenseResult == 1);
                    if (licenseOK)
                    {
                        if (licenseManager != null) licenseManager.Dispose();
                        // The previous license manager is disposed and replaced, so repeated
                        // grants do not leave old key material around.
                        licenseManager = new LicenseManagement();
                        licenseManager.CreateKeysAndVectors(licRes.CryptedLicenses);
                        LicenseState = LicenseStates.Granted;
                    }
                    else
                        LicenseState = LicenseStates.Denied;
                    // Updated on every license reply, whether granted or denied.
                    FormSecurity = (licRes.FormSecurity == 1);
                    LicenseAsked = true;
                    // Cleared last so WaitForLicense stops polling only after all license fields
                    // are set.
                    IsLicenseAsking = false;
                    break;
                case 503:
                    connectedModules.Clear();  // must be cleared because the wait until message comes cannot ensure that the list is empty
                    connectedModules = new List<MessagingTypes.ComClientNode>();  // must create again so the thread is recognized
                    // The reply data is converted by the client into nodes; AskConnectedModules
                    // reads this new list after its wait ends.
                    connectedModules.AddRange(comClient.ConvertDataToNodes(comIntMsg.MessageData));
                    try
                    {
                        // The count check keeps the semaphore within its maximum of 1 on duplicate
                        // replies, and the catch swallows a failed release, such as one on a
                        // semaphore that has already been disposed.
                        if (semaphoreConnectedModules.CurrentCount < 1) semaphoreConnectedModules.Release();
                    }
                    catch  // was set many times, no action needed if already set
                    { }
                    break;

                case 415:
                    // On a malformed reply this stores an all-zero object and still releases the
                    // waiting caller.
                    ModuleLicInfo = ConvertToModuleLicInfo(comIntMsg.MessageText);
                    try
                    {
                        if (semaphoreModuleLicenseInfo.CurrentCount < 1) semaphoreModuleLicenseInfo.Release();
                    }
                    catch  // was set many times, no action needed if already set
                    { }
                    break;

                case 303:
                    // File parts do not release a semaphore here; SaveReceivedFile releases
                    // semaphoreGetFiles itself when the last file is complete or no files are
                    // sent.
                    SaveReceivedFile(comIntMsg);
                    break;

                case 308:
                    // The reply data is turned back into a list of FileInfoEx using the listed
                    // types.
                    folderContent = (List<MessagingTypes.FileInfoEx>)comClient.FromBytearray(comIntMsg.MessageData,
                        typeof(List<MessagingTypes.FileInfoEx>), typeof(MessagingTypes.FileInfoEx[]), typeof(MessagingTypes.FileInfoEx), typeof(FileInfo));
                    askedFolder = "";
                    // A non-empty message text becomes the only error entry; an empty text keeps
                    // the empty list set by GetFolderContent.
                    if (comIntMsg.MessageText != string.Empty) askFolderContentErrorList = new List<string>() { comIntMsg.MessageText };
                    try
                    {
                        if (semaphoreFolderContent.CurrentCount < 1) semaphoreFolderContent.Release();
                    }
                    catch  // was set many times, no action needed if already set
                    { }
                    break;

                case 306:
                    // The message text carries the rename error, if any; empty means success.
                    if (comIntMsg.MessageText != string.Empty) askRenameErrorList = new List<string>() { comIntMsg.MessageText };
                    try
                    {
                        if (semaphoreRenameFile.CurrentCount < 1) semaphoreRenameFile.Release();
                    }
                    catch  // was set many times, no action needed if already set
                    { }
                    break;

                case 305:
                    // Same rule as for rename: non-empty text is the single error for SendFile.
                    if (comIntMsg.MessageText != string.Empty) sendFileErrorList = new List<string>() { comIntMsg.MessageText };
                    try
                    {
                        if (semaphoreSendFile.CurrentCount < 1) semaphoreSendFile.Release();
                    }
                    catch  // was set many times, no action needed if already set
                    { }
                    break;
            }
            // every type raises an event user of library can use
            RcvEvent.Invoke(this, new MessagingTypes.HandleRcvEventArgs(comIntMsg));
        }

        /// <summary>
        /// Handles received messages if GetAnswer was used and HanldeMessagesExtern is set.
        /// At present time executed in receive thread of MessagingClient!
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="EventArgs"></param>
        private void HandleReceivedMessagesSynced(object Sender, MessagingTypes.HandleRcvEventArgs EventArgs)
        {
            // Without an external handler the event has no effect.
            if (HandleMessagesExtern != null)
            {
                // Converts the received message into the ComIntMsg form expected by the external
                // delegate.
                MessagingTypes.ComIntMsg comInt = new MessagingTypes.ComIntMsg(new MessagingTypes.ComIntMsg92(EventArgs.ComIntMsg));
                // Copies the main thread's UI culture to the thread running the handler, so
                // culture-dependent text in the external handler matches the main thread.
                Thread.CurrentThread.CurrentUICulture = MsgClient.MainThread.CurrentUICulture;
                HandleMessagesExtern.Invoke(comInt);
            }
        }

        /// <summary>
        /// Saves a file received from Messaging
        /// </summary>
        /// <param name="comMsg"></param>
        private void SaveReceivedFile(MessagingTypes.ComIntMsg911 comMsg)
        {
            // Once a transfer has failed, further parts are not written; each of them only adds
            // another "Errors occured" entry below.
            if (!askFilesError)
            {
                askFilesTime = DateTime.Now;
                // The text is split on '|': file number, highest file number, source name, and
                // optionally creation, access and write times. Part numbers come from
                // MessageNumber and MaxMessageNumber.
                string[] text = comMsg.MessageText.Split('|');
                int fileNumber = Convert.ToInt32(text[0]);
                int maxFileNumber = Convert.ToInt32(text[1]);
                // Only the file name of the remote path is kept, so every file lands directly in
                // the destination folder.
                String fileName = Path.Combine(askFilesSavePath, Path.GetFileName(text[2]));
                int actPart = comMsg.MessageNumber;
                int maxParts = comMsg.MaxMessageNumber;
                // All four counters at zero mean the service found no files; this ends the wait in
                // GetFiles at once with an error.
                if (fileNumber == 0 && maxFileNumber == 0 && actPart == 0 && maxParts == 0)
                {
                    askFilesError = true;
                    askFilesErrorList.Add(String.Format("No files received for {0}", text[2]));
                    askLastFileName = String.Empty;
                    askLastFileNum = int.MinValue;
                    askingFiles = false;
                    semaphoreGetFiles.Release();
                    return;
                }
                // Order check: the first part must be file 1 part 0, a following part must repeat
                // the file number and name with the next part number, and a new file must have the
                // next file number and start at part 0. For example, for two files with two parts
                // each, the accepted order is (1,0), (1,1), (2,0), (2,1); any other sequence flags
                // an error.
                if ((fileNumber == 1) && (askLastFileNum == int.MinValue) && (askLastFileName == String.Empty) && (actPart == 0))
                {
                    askLastFileNum = fileNumber;
                    askLastFileName = fileName;
                    askLastFilePart = actPart;
                }
                else if ((fileNumber == 1) && (askLastFileNum == fileNumber) && (askLastFileName == fileName) && (askLastFilePart + 1 == actPart))
                {
                    askLastFilePart = actPart;
                }
                else if ((fileNumber != 1) && (askLastFileNum + 1 == fileNumber) && (actPart == 0))
                {
                    askLastFileNum = fileNumber;
                    askLastFileName = fileName;
                    askLastFilePart = actPart;
                }
                else if ((fileNumber != 1) && (askLastFileNum == fileNumber) && (askLastFileName == fileName) && (askLastFilePart + 1 == actPart))
                {
                    askLastFilePart = actPart;
                }
                else
                {
                    askFilesError = true;
                    askFilesErrorList.Add(String.Format("Got wrong file message: filename {0}, number {1}, part {2}", fileName, fileNumber, actPart));
                }

                if (!askFilesError)
                {
                    // Part 0 creates the file; later parts are appended to the stream kept open
                    // from part 0.
                    if (actPart == 0)
                    {
                        // Up to saveFileTimeOut attempts, each failure waiting one second and
                        // adding its exception text to the error list.
                        int iTry = 0;
                        bool wasOK = false;
                        while (!wasOK && (iTry < saveFileTimeOut))
                        {
                            try
                            {
                                // create the folder of file itself
                                if (!Directory.Exists(askFilesSavePath)) Directory.CreateDirectory(askFilesSavePath);
                                // Deleting first makes sure an older, longer file does not keep
                                // trailing bytes.
                                if (File.Exists(fileName)) File.Delete(fileName);
                                // FileShare.None keeps the file locked until its last part is
                                // written or the transfer is reset.
                                askLockedFile = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
                                askLockedWriter = new BinaryWriter(askLockedFile);
                                // The stream is new, so seeking to the end keeps position 0; the
                                // same seek is what places later parts after the data already
                                // written.
                                askLockedWriter.BaseStream.Seek(0, SeekOrigin.End);
                                askLockedWriter.Write(comMsg.MessageData, 0, comMsg.MessageData.Length);
                                wasOK = true;
                            }
                            catch (Exception exc)
                            {
                                iTry++;
                                askFilesErrorList.Add(String.Format("Exception start writing file {0}: {1}", fileName, exc.GetFullMessage()));
                                // A half-opened stream or writer is disposed before the next
                                // attempt so it does not keep the file locked.
                                if (askLockedFile != null) askLockedFile.Dispose();
                                askLockedFile = null;
                                if (askLockedWriter != null) askLockedWriter.Dispose();
                                askLockedWriter = null;
                                Thread.Sleep(1000);
                            }
                        }
                        if (!wasOK) askFilesError = true;
                    }
                    else
                    {
                        int iTry = 0;
                        bool wasOK = false;
                        while (!wasOK && (iTry < saveFileTimeOut))
                        {
                            try
                            {
                                askLockedWriter.BaseStream.Seek(0, SeekOrigin.End);
                                askLockedWriter.Write(comMsg.MessageData, 0, comMsg.MessageData.Length);
                                // Part number is recorded again here after the write succeeded.
                                askLastFilePart = actPart;
                                wasOK = true;
                            }
                            catch (Exception exc)
                            {
                                iTry++;
                                askFilesErrorList.Add(String.Format("Exception write part of file {0}: {1}", fileName, exc.GetFullMessage()));
                                Thread.Sleep(1000);
                            }
                        }
                        if (!wasOK) askFilesError = true;
                    }

                    // maxParts is compared with the zero-based part number, so it is the index of
                    // the last part: a file with maxParts 2 is complete after parts 0, 1 and 2.
                    if (!askFilesError && maxParts == actPart)
                    {
                        askLockedWriter.Close();
                        askLockedFile.Close();
                        if (askLockedFile != null) askLockedFile.Dispose();
                        askLockedFile = null;
                        if (askLockedWriter != null) askLockedWriter.Dispose();
                        askLockedWriter = null;
                        // The file is listed as received only once all its parts are written and
                        // the stream is closed.
                        askFilesList.Add(fileName);
                        // Resetting the part number makes the next file's part 0 pass the order
                        // check.
                        askLastFilePart = int.MinValue;
                        // Times are applied only when all three are present, after the stream is
                        // closed, and are read as round-trip strings and set as UTC.
                        if (text.Length >= 6)
                        {
                            DateTime date = DateTime.Parse(text[3], null, System.Globalization.DateTimeStyles.RoundtripKind);
                            File.SetCreationTimeUtc(fileName, date);
                            date = DateTime.Parse(text[4], null, System.Globalization.DateTimeStyles.RoundtripKind);
                            File.SetLastAccessTimeUtc(fileName, date);
                            date = DateTime.Parse(text[5], null, System.Globalization.DateTimeStyles.RoundtripKind);
                            File.SetLastWriteTimeUtc(fileName, date);
                        }
                        // The last part of the last file ends the transfer and wakes GetFiles.
                        if (maxFileNumber == fileNumber)
                        {
                            // last file
                            askLastFileName = String.Empty;
                            askLastFileNum = int.MinValue;
                            askingFiles = false;
                            semaphoreGetFiles.Release();
                        }
                    }
                }
                else
                {
                    askFilesError = true;
                }
            }
            // A general marker is added after every message processed while an error is set, in
            // addition to the specific messages.
            if (askFilesError)
            {
                askFilesErrorList.Add("Errors occured");
            }
        }

        /// <summary>
        /// Sends log data if not ready possibel too. This is normally periodically done by LogMgr of this assembly. 
        /// Can be called in the dispose of some class.
        /// </summary>
        public virtual void FlushLogs()
        {
            // Sends whatever log lines are still queued in the client; nothing happens when no
            // client exists.
            if (comClient != null) comClient.FlushLogs();
        }

        /// <summary>
        /// Debugging lines are written right away when forceTransmit is set, otherwise queued;
        /// after Dispose the call is ignored.
        /// </summary>
        public virtual void Develop(string message, MessagingTypes.ProtocolLevels protocolLevel = MessagingTypes.ProtocolLevels.Informations, bool forceTransmit = false)
        {
            if (!disposed)
            {
                if (forceTransmit)
                    MsgClient.WriteSingleDebuggingLine(protocolLevel, message);
                else
                    MsgClient.AddDebuggingLine(protocolLevel, message);
            }
        }
        /// <summary>
        /// Same pattern as Develop, but for log lines.
        /// </summary>
        public virtual void Support(string message, MessagingTypes.ProtocolLevels protocolLevel = MessagingTypes.ProtocolLevels.Informations, bool forceTransmit = false)
        {
            if (!disposed)
            {
                if (forceTransmit)
                    MsgClient.WriteSingleLogLine(protocolLevel, message);
                else
                    MsgClient.AddLogLine(protocolLevel, message);
            }
        }

        /// <summary>
        /// Method to signalize a block start for protocol entries.
        /// </summary>
        /// <returns>If it is the first level block, list of informations sets for protocol entry</returns>
        public bool StartProtocolBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems = null)
        {
            // A null list becomes an empty one, so the block is started without key items.
            if (ProtKeyItems == null) ProtKeyItems = new List<ProtocolHelper.ProtKeyItem>();
            // Because of &&, the debugging block is started only if starting the log block
            // returned true.
            return comClient.StartLogBlock(ProtKeyItems) && comClient.StartDebuggingBlock(ProtKeyItems);
        }
        /// <summary>
        /// Wraps the string as a single key item with key 700.
        /// </summary>
        public bool StartProtocolBlock(String internalKeyString)
        {
            List<ProtocolHelper.ProtKeyItem> ProtKeyItems = new List<ProtocolHelper.ProtKeyItem>()
            { new ProtocolHelper.ProtKeyItem(700, internalKeyString) };
            return StartProtocolBlock(ProtKeyItems);
        }
        public bool StartProtocolBlock(int scannerId, int stack, int stackPosition, List<string> orderBarcodeList)
        {
            List<ProtocolHelper.ProtKeyItem> ProtKeyItems = new List<ProtocolHelper.ProtKeyItem>();
            // Each value is stored as text under its own numeric key.
            ProtKeyItems.Add(new ProtocolHelper.ProtKeyItem(900, scannerId.ToString()));
            ProtKeyItems.Add(new ProtocolHelper.ProtKeyItem(500, stack.ToString()));
            ProtKeyItems.Add(new ProtocolHelper.ProtKeyItem(510, stackPosition.ToString()));
            if (orderBarcodeList != null)
            {
                // Barcodes are joined with ", ", so ["A1", "B2"] gives "A1, B2"; an empty list
                // gives an empty string and no item is added.
                String orderBarcodes = String.Join(", ", orderBarcodeList);
                if (!String.IsNullOrEmpty(orderBarcodes))
                    ProtKeyItems.Add(new ProtocolHelper.ProtKeyItem(310, orderBarcodes));
            }
            return StartProtocolBlock(ProtKeyItems);
        }
        public bool EndProtocolBlock()
        {
            // As with starting, the debugging block is closed only if closing the log block
            // returned true.
            return comClient.CloseLogBlock() && comClient.CloseDebuggingBlock();
        }
        #region IDisposable Members

        /// <summary>
        /// Repeated calls do nothing after the first, because of the disposed flag.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                try
                {
                    // Queued log lines are sent before the client is disposed; a failure here does
                    // not stop disposal.
                    FlushLogs();
                }
                catch { }
                // Managed objects are disposed only on the explicit Dispose path; the fields below
                // are cleared in both cases.
                if (disposing)
                {
                    if (licenseManager != null) licenseManager.Dispose();
                    if (semaphoreConnectedModules != null) semaphoreConnectedModules.Dispose();
                    if (semaphoreModuleLicenseInfo != null) semaphoreModuleLicenseInfo.Dispose();
                    if (semaphoreFolderContent != null) semaphoreFolderContent.Dispose();
                    if (semaphoreGetFiles != null) semaphoreGetFiles.Dispose();
                    if (semaphoreRenameFile != null) semaphoreRenameFile.Dispose();
                    if (semaphoreSendFile != null) semaphoreSendFile.Dispose();
                    if (comClient != null) comClient.Dispose();
                }
                licenseManager = null;
                comClient = null;
                // From now on Develop and Support ignore calls and Dispose does nothing again.
                disposed = true;
            }
        }

        #endregion
    }

}
