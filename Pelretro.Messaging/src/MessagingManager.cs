/*
 * Keeps one process-wide client of a WCF messaging service and shares it among every local module
 * registered through GetInstance. Two worker threads each own a duplex NetTcp channel. One
 * forwards queued ComIntMsg911 messages, and the other forwards debug and support protocol items.
 * Both reconnect on failure, rotate over the host's IPv4 addresses and send KeepAlive after two
 * idle seconds. Messages that the service calls back with are localized where needed and handed to
 * the receive queues of the matching local clients. Protocol items that cannot be sent are spooled
 * to files and queued again on reconnect, and Dispose stops both threads and clears the singleton.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using System.Resources;
using System.Threading;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using System.Linq;

namespace Pelretro.Messaging
{
    /// <summary>
    /// Also acts as the duplex callback object: ConnectService wraps this instance in the
    /// InstanceContext, so the service's SendClientMessage* and KeepAlive calls run here on WCF
    /// threads while the two workers run on their own threads. State they share is guarded by
    /// syncRoot or kept in volatile fields and concurrent queues.
    /// </summary>
    internal sealed class MessagingManager : IMessagingServiceCallback, IDisposable
    {
        /// <summary>
        /// Type and description of the first registered Msg client, set once in GetInstance and
        /// used only to identify this client in event log messages.
        /// </summary>
        volatile string mainModuleDesc = "";
        volatile int mainModuleType;
        /// <summary>
        /// Process-wide singleton, created under syncRoot by GetInstance and reset to null at the
        /// end of closeMessagingClient, so a later GetInstance builds a fresh manager with fresh
        /// threads.
        /// </summary>
        private static volatile MessagingManager instance = null;
        /// <summary>
        /// Guards instance creation, both client lists, the client-list flags and every read or
        /// write of the spool files; the workers take it only briefly to copy a client list.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Static, so event log writes from every thread are serialized through EventLogWriteError.
        /// </summary>
        private static object eventLogWriterlock = new Object();
        private EventLogWriter eventLogwriter;
        /// <summary>
        /// The constructor always overwrites the Port and HostName defaults; IgnoreIPList keeps its
        /// default only when the caller passes a null or empty list, and it is handed with HostName
        /// to IPSupport.GetIPAndMask in ConnectService.
        /// </summary>
        private int Port = 52000;
        private string HostName = "localhost";
        private string[] IgnoreIPList = "169.254".Split(',');
        private MessagingConstsClient clComConsts;
        private MessagingFuncs clComFuncs = new MessagingFuncs();
        private MessagingVersion clComVersion;
        private IPSupport clIPSupport;
        /// <summary>
        /// Captured in the constructor as the thread that first called GetInstance; TranslateMsg
        /// copies its UI culture to the thread doing the lookups.
        /// </summary>
        volatile Thread mainThread;
        /// <summary>
        /// bInClose is set once closing starts and makes the workers, keep-alive and log cleanup
        /// stop sending or stop early; selfClient skips the Msg channel's goodbye calls in
        /// closeMessagingClient.
        /// </summary>
        bool bInClose, selfClient;
        /// <summary>
        /// Days to keep local log files; starts at 7 and is replaced by the value the service
        /// returns on a successful Connect911.
        /// </summary>
        volatile int iLocalLogCycle = 7;
        /// <summary>
        /// The ToTransfer folder and the two spool file paths inside it, all built in GetInstance
        /// from the first caller's LocalLogFolder.
        /// </summary>
        volatile string locallProtocolTransfer = "";
        volatile string localProtocolSupport = "";
        volatile string localProtocolDebug = "";
        /// <summary>
        /// Sequence number stamped on each outgoing message; it is read and written only in
        /// ThreadWorkerMsg.
        /// </summary>
        long iManagerMessageID = 1;

        /// <summary>
        /// State of the Msg channel. The Prt block below mirrors it for protocol items.
        /// </summary>
        IMessagingService ifChannelMsg;
        Thread thMessagingThreadMsg;
        volatile bool bIsConnectedMsg;
        AutoResetEvent clSendEventMsg;
        volatile bool bRunThreadMsg;
        /// <summary>
        /// Set whenever comClientsMsg changes or the channel connects; the worker clears it under
        /// syncRoot after copying the list and then sends that copy with SendLocalClientList.
        /// </summary>
        bool clientListModifiedMsg;
        /// <summary>
        /// The first entry is the identity used by Connect911; entries are added by GetInstance and
        /// removed by RemoveClients.
        /// </summary>
        List<MessagingClientDescription911> comClientsMsg = new List<MessagingClientDescription911>();
        ConcurrentQueue<MessagingTypes.ComIntMsg911> sendMsgQueue = new ConcurrentQueue<MessagingTypes.ComIntMsg911>();

        IMessagingService ifChannelPrt;
        Thread thMessagingThreadPrt;
        volatile bool bIsConnectedPrt;
        AutoResetEvent clSendEventPrt;
        volatile bool bRunThreadPrt;
        bool clientListModifiedPrt;
        List<MessagingClientDescription911> comClientsPrt = new List<MessagingClientDescription911>();
        /// <summary>
        /// Protocol items wait in two queues; on each pass the Prt worker drains the debug queue
        /// before the support queue.
        /// </summary>
        ConcurrentQueue<MessagingTypes.ProtocolItem911> sendSupportLogQueue = new ConcurrentQueue<MessagingTypes.ProtocolItem911>();
        ConcurrentQueue<MessagingTypes.ProtocolItem911> sendDebugLogQueue = new ConcurrentQueue<MessagingTypes.ProtocolItem911>();
        /// <summary>
        /// Running totals of ItemSize for items in the matching queues. The worker subtracts on
        /// dequeue and ResendProtocol adds reloaded items, both through Interlocked. Both totals
        /// are set to 0 whenever a queue is spooled to disk or flushed on close.
        /// </summary>
        public long SupportLogQueueSize;
        public long DebugLogQueueSize;
        /// <summary>
        /// Keeps SetConnectedPrt's reload of the spool files from overlapping the Prt worker's
        /// spooling of the queues.
        /// </summary>
        private object lockserialize = new object();

        /// <summary>
        /// Reads only the connection settings from the struct; client lists, log paths and threads
        /// are set up afterwards by GetInstance.
        /// </summary>
        private MessagingManager(MessagingTypes.ComClientEx911 comClientStructIntern)
        {
            eventLogwriter = new EventLogWriter("MessagingClient", true);
            Port = comClientStructIntern.Port;
            HostName = comClientStructIntern.Host;
            if (comClientStructIntern.IgnoreIPList != null && comClientStructIntern.IgnoreIPList.Length != 0)
            {
                IgnoreIPList = comClientStructIntern.IgnoreIPList;
            }
            clComConsts = new MessagingConstsClient();
            clComVersion = new MessagingVersion();
            clIPSupport = new IPSupport();
            mainThread = System.Threading.Thread.CurrentThread;
        }

        /// <summary>
        /// Returns the shared manager and registers the caller's two client descriptions on it.
        /// Only the first call's struct supplies host, port, ignore list and log paths; the struct
        /// of later calls is ignored. Both list flags are raised in either case, so each connected
        /// worker sends the updated client list on its next pass.
        /// </summary>
        public static MessagingManager GetInstance(MessagingTypes.ComClientEx911 comClientStructIntern, MessagingClientDescription911 ComClientDescriptionMsg,
            MessagingClientDescription911 ComClientDescriptionPrt, bool SelfClient)
        {
            lock (syncRoot)
            {
                if (instance == null)
                {
                    instance = new MessagingManager(comClientStructIntern);
                    instance.comClientsMsg.Add(ComClientDescriptionMsg);
                    instance.comClientsPrt.Add(ComClientDescriptionPrt);
                    instance.mainModuleType = ComClientDescriptionMsg.MainModuleType;
                    instance.mainModuleDesc = ComClientDescriptionMsg.GetDescriptionString();
                    // With LocalLogFolder "D:\Log", MainModuleIdent "M1" and a module name "Ui",
                    // the spool files become D:\Log\ToTransfer\M1_Ui_Support and
                    // D:\Log\ToTransfer\M1_Ui_Debug.
                    instance.locallProtocolTransfer = Path.Combine(comClientStructIntern.LocalLogFolder, "ToTransfer");
                    instance.localProtocolSupport = Path.Combine(comClientStructIntern.LocalLogFolder,
                        "ToTransfer", string.Format("{0}_{1}_Support", comClientStructIntern.MainModuleIdent, MessagingFuncs.GetModuleName(comClientStructIntern.ModuleType)));
                    instance.localProtocolDebug = Path.Combine(comClientStructIntern.LocalLogFolder,
                        "ToTransfer", string.Format("{0}_{1}_Debug", comClientStructIntern.MainModuleIdent, MessagingFuncs.GetModuleName(comClientStructIntern.ModuleType)));
                    instance.selfClient = SelfClient;
                    // The workers start while syncRoot is still held, so their first copy of a
                    // client list waits until this registration is complete.
                    instance.Start();
                }
                else
                {
                    // A client joining an existing manager is told at once, through its own
                    // receive queue, whether or not the channel is connected. Its trigger runs on
                    // a BackgroundWorker thread, so GetInstance does not wait for the client's
                    // handler.
                    instance.comClientsMsg.Add(ComClientDescriptionMsg);
                    instance.comClientsPrt.Add(ComClientDescriptionPrt);
                    MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
                    comIntMsg.MessageType = MessagingTypes.ComMessageTypes911.NEW_CLIENT_CONNECTED;
                    ComClientDescriptionMsg.ReceiveMsgQueue.Enqueue(comIntMsg);
                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                    bw.DoWork += (o, args) =>
                    {
                        ComClientDescriptionMsg.TriggerReceiveMessages();
                    };
                    bw.RunWorkerAsync();
                }
                instance.clientListModifiedMsg = true;
                instance.clientListModifiedPrt = true;
            }

            return instance;
        }

        /// <summary>
        /// Each run flag is set before its thread starts, and each event exists before the thread
        /// can wait on it; a thread started with its flag still false would leave its loop at once.
        /// </summary>
        private void Start()
        {
            thMessagingThreadMsg = new System.Threading.Thread(new ParameterizedThreadStart(ThreadWorkerMsg));
            clSendEventMsg = new AutoResetEvent(false);
            bRunThreadMsg = true;
            thMessagingThreadMsg.Start(null);

            thMessagingThreadPrt = new System.Threading.Thread(new ParameterizedThreadStart(ThreadWorkerPrt));
            clSendEventPrt = new AutoResetEvent(false);
            bRunThreadPrt = true;
            thMessagingThreadPrt.Start(null);
        }

        /// <summary>
        /// Removes every entry equal to the given description on all five identifying fields. It
        /// walks backwards so that RemoveAt does not shift entries not yet visited. Any removal
        /// raises both list flags, so both channels resend their lists even if only one list
        /// changed.
        /// </summary>
        void RemoveFromLists(List<MessagingClientDescription911> comClients, MessagingClientDescription911 ComClientDescription)
        {
            for (int i = comClients.Count - 1; i >= 0; i--)
            {
                if (comClients[i].MainModuleType == ComClientDescription.MainModuleType &&
                 comClients[i].ModuleType == ComClientDescription.ModuleType &&
                 comClients[i].ModuleID == ComClientDescription.ModuleID &&
                 comClients[i].ModuleThreadID == ComClientDescription.ModuleThreadID &&
                 comClients[i].MainModuleGUID == ComClientDescription.MainModuleGUID)
                {
                    comClients.RemoveAt(i);
                    clientListModifiedMsg = true;
                    clientListModifiedPrt = true;
                }
            }
        }

        /// <summary>
        /// Returns true only when neither channel has a registered client left; it does not close
        /// anything itself.
        /// </summary>
        internal bool RemoveClients(MessagingClientDescription911 ComClientDescriptionMsg, MessagingClientDescription911 ComClientDescriptionPrt)
        {
            lock (syncRoot)
            {
                RemoveFromLists(comClientsMsg, ComClientDescriptionMsg);
                RemoveFromLists(comClientsPrt, ComClientDescriptionPrt);

                if (comClientsMsg.Count == 0 && comClientsPrt.Count == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Loads a spool file back into a queue. The file holds BinaryFormatter objects written
        /// back to back, so it deserializes until the stream position reaches the end, adds each
        /// item's ItemSize to the size counter and enqueues the item. An exception is only logged
        /// and skips the delete below.
        /// </summary>
        void ResendProtocol(ConcurrentQueue<MessagingTypes.ProtocolItem911> queue, string file, ref long queuesize)
        {
            lock (syncRoot)
            {
                try
                {
                    if (File.Exists(file))
                    {
                        using (System.IO.FileStream fs = new FileStream(file, FileMode.Open))
                        {
                            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            while ((fs.Position != fs.Length))
                            {
                                MessagingTypes.ProtocolItem911 ResendPrt = (MessagingTypes.ProtocolItem911)bf.Deserialize(fs);
                                Interlocked.Add(ref queuesize, ResendPrt.ItemSize);
                                queue.Enqueue(ResendPrt);
                            }
                        }
                        // Deleted after every item is queued, so a later reconnect does not read
                        // the same items again.
                        File.Delete(file);
                    }
                }
                catch (Exception ex)
                {
                    EventLogWriteError(string.Format("Exception resend protocol: {0}", EM_Exception.GetFullMessage(ex)));
                }
            }
        }

        /// <summary>
        /// Prefixes "Resend " to the item's Line and to each entry of Lines, skipping text that
        /// already starts with it, so an item spooled several times gets the prefix once. An empty
        /// Line and an empty Lines list are left unchanged; for example, Lines ["a", "Resend b"]
        /// becomes ["Resend a", "Resend b"].
        /// </summary>
        void AddResendToItem(MessagingTypes.ProtocolItem911 item)
        {
            if (item.Line != null && item.Line != string.Empty && !item.Line.StartsWith("Resend "))
            {
                item.Line = "Resend " + item.Line;
            }
            if (item.Lines != null && item.Lines.Count > 0)
            {
                for (int i = 0; i < item.Lines.Count; i++)
                {
                    if (!item.Lines[i].StartsWith("Resend "))
                    {
                        item.Lines[i] = "Resend " + item.Lines[i];
                    }
                }
            }
        }

        /// <summary>
        /// Moves an item's text into its own file under folder\SerializedProtocolItems, named with
        /// a new GUID. It then empties Line and Lines and records the path in FileOnDisc. The spool
        /// file then holds only the item's other fields and that path, and ReloadPrtContent
        /// restores the text before sending.
        /// </summary>
        void SerializePrtItem(MessagingTypes.ProtocolItem911 prtItem, string folder)
        {
            try
            {
                string file = Path.Combine(folder, "SerializedProtocolItems");
                // CreateDirectory does nothing when the folder already exists, so it can run on
                // every call.
                Directory.CreateDirectory(file);
                file = Path.Combine(file, string.Format("{0}", System.Guid.NewGuid().ToString()));
                using (System.IO.FileStream fs = new FileStream(file, FileMode.Append))
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bf.Serialize(fs, prtItem);
                    prtItem.Line = string.Empty;
                    prtItem.Lines = new List<string>();
                    prtItem.FileOnDisc = file;
                }
            }
            catch (Exception ex)
            {
                // On a failed write the text is lost: a placeholder line takes its place, and
                // FileOnDisc is left as it was.
                prtItem.Line = "Content erased";
                prtItem.Lines = new List<string>() { prtItem.Line };
                eventLogwriter.WriteError(string.Format("Exception serializing protocol item: {0}", EM_Exception.GetFullMessage(ex)));
            }
        }

        /// <summary>
        /// Appends every item now in the queue to the spool file in one stream; the Prt worker uses
        /// it while disconnected. Items added while this runs are also written, because the loop
        /// checks Count on each pass.
        /// </summary>
        void SerializeProtocol(ConcurrentQueue<MessagingTypes.ProtocolItem911> queue, string file)
        {
            lock (syncRoot)
            {
                try
                {
                    if (queue.Count > 0)
                    {
                        string folder = Path.GetDirectoryName(file);
                        Directory.CreateDirectory(folder);
                        using (System.IO.FileStream fs = new FileStream(file, FileMode.Append))
                        {
                            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            while (queue.Count > 0)
                            {
                                MessagingTypes.ProtocolItem911 prtItem;
                                if (queue.TryDequeue(out prtItem))
                                {
                                    // Items reloaded by ResendProtocol still carry their
                                    // FileOnDisc, so their existing text file is kept instead of
                                    // being written again.
                                    if (prtItem.FileOnDisc == null)
                                    {
                                        SerializePrtItem(prtItem, folder);
                                    }
                                    AddResendToItem(prtItem);
                                    bf.Serialize(fs, prtItem);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventLogWriteError(string.Format("Exception serializing protocol: {0}", EM_Exception.GetFullMessage(ex)));
                }
            }
        }

        /// <summary>
        /// Spools one item whose send failed or was skipped during close. Its text goes to a new
        /// GUID file in the spool file's folder, and the item is then appended to the spool file
        /// itself. A new text file is written even for an item that already had one.
        /// </summary>
        private void SerializeProtocolItem(MessagingTypes.ProtocolItem911 item, string file)
        {
            lock (syncRoot)
            {
                try
                {
                    SerializePrtItem(item, Path.GetDirectoryName(file));
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    using (System.IO.FileStream fs = new FileStream(file, FileMode.Append))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        AddResendToItem(item);
                        bf.Serialize(fs, item);
                    }
                }
                catch (Exception ex)
                {
                    EventLogWriteError(string.Format("Exception serializing protocol item: {0}", EM_Exception.GetFullMessage(ex)));
                }
            }
        }

        /// <summary>
        /// Sends every queued item straight over ifChannelPrt during close, reloading offloaded
        /// text first. The first send that throws ends the loop through the catch, leaving the
        /// remaining items in the queue.
        /// </summary>
        void SendPendingProtocol(ConcurrentQueue<MessagingTypes.ProtocolItem911> queue, string file)
        {
            lock (syncRoot)
            {
                try
                {
                    while (queue.Count > 0)
                    {
                        if (queue.TryDequeue(out MessagingTypes.ProtocolItem911 prtItem))
                        {
                            if (prtItem.FileOnDisc != null)
                            {
                                ReloadPrtContent(prtItem);
                            }
                            SendProtocolItem(prtItem);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventLogWriteError(string.Format("Exception sendPendingProtocol: {0}", EM_Exception.GetFullMessage(ex)));
                }
            }
        }

        /// <summary>
        /// Restores Line and Lines from the item's text file and then deletes that file in every
        /// case. Both fields are cleared first, so a missing file leaves them null rather than
        /// holding the empty values set at offload time. A read failure sets a placeholder line
        /// instead.
        /// </summary>
        void ReloadPrtContent(MessagingTypes.ProtocolItem911 prtItem)
        {
            prtItem.Line = null;
            prtItem.Lines = null;
            try
            {
                if (File.Exists(prtItem.FileOnDisc))
                {
                    using (System.IO.FileStream fs = new FileStream(prtItem.FileOnDisc, FileMode.Open))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        MessagingTypes.ProtocolItem911 loaded = (MessagingTypes.ProtocolItem911)bf.Deserialize(fs);
                        prtItem.Line = loaded.Line;
                        prtItem.Lines = loaded.Lines;
                    }
                }
            }
            catch (Exception ex)
            {
                prtItem.Line = "Content could not be restored";
                prtItem.Lines = new List<string>() { prtItem.Line };
                EventLogWriteError(string.Format("Exception load protocol item: {0}", EM_Exception.GetFullMessage(ex)));
            }
            finally
            {
                try
                {
                    File.Delete(prtItem.FileOnDisc);
                }
                catch (Exception ex)
                {
                    EventLogWriteError(string.Format("Exception delete protocol item file: {0}", EM_Exception.GetFullMessage(ex)));
                }
            }
        }

        /// <summary>
        /// Shuts down the Msg channel and then the Prt channel, all under syncRoot. The connection
        /// states are captured before the SetConnected calls because those calls change them, and
        /// the captured values decide whether to wait for each thread and whether to send the
        /// goodbye calls. SetConnectedMsg(false) also delivers CLIENT_DISCONNECTED to the local
        /// clients.
        /// </summary>
        void closeMessagingClient()
        {
            lock (syncRoot)
            {
                try
                {
                    bInClose = true;
                    bool wasConnectedMsg = bIsConnectedMsg;
                    bool wasConnectedPrt = bIsConnectedPrt;
                    SetConnectedMsg(false);
                    SetConnectedPrt(false);
                    bRunThreadMsg = false;
                    // Wakes the worker from its 2-second wait so it sees the cleared run flag at
                    // once.
                    clSendEventMsg.Set();
                    // Waits up to 20 × 100 ms = 2 s for the worker to finish its current pass, but
                    // only if the channel was connected; otherwise a live worker is aborted at
                    // once.
                    int i = 20;
                    while (thMessagingThreadMsg.IsAlive && i > 0 && wasConnectedMsg)
                    {
                        System.Threading.Thread.Sleep(100);
                        i--;
                    }
                    if (thMessagingThreadMsg.IsAlive)
                    {
                        // Thread.Abort raises ThreadAbortException inside the worker to end it.
                        thMessagingThreadMsg.Abort();
                    }
                    // Announces an empty local client list and disconnects, unless this manager is
                    // a self client. A CommunicationObjectFaultedException is ignored here, and
                    // other errors are logged.
                    if (wasConnectedMsg && ifChannelMsg != null)
                    {
                        if (!selfClient)
                        {
                            try
                            {
                                ifChannelMsg.SendLocalClientList(new List<MessagingClientDescription911>());
                            }
                            catch (CommunicationObjectFaultedException)
                            {
                            }
                            catch (Exception ex)
                            {
                                EventLogWriteError(string.Format("Messaging client SendLocalClientList exception:\n{0}", EM_Exception.GetFullMessage(ex)));
                            }
                            try
                            {
                                ifChannelMsg.Disconnect911();
                            }
                            catch (CommunicationObjectFaultedException)
                            {
                            }
                            catch (Exception ex)
                            {
                                EventLogWriteError(string.Format("Messaging client Disconnect exception:\n{0}", EM_Exception.GetFullMessage(ex)));
                            }
                        }
                    }

                    bRunThreadPrt = false;
                    clSendEventPrt.Set();
                    int i2 = 20;
                    while (thMessagingThreadPrt.IsAlive && i2 > 0 && wasConnectedPrt)
                    {
                        System.Threading.Thread.Sleep(100);
                        i2--;
                    }
                    if (thMessagingThreadPrt.IsAlive)
                    {
                        thMessagingThreadPrt.Abort();
                    }
                    // Unlike messages, pending protocol items are sent directly on this thread
                    // before disconnecting, debug items first, and the size counters are reset
                    // afterwards.
                    if (wasConnectedPrt && ifChannelPrt != null)
                    {
                        SendPendingProtocol(sendDebugLogQueue, localProtocolDebug);
                        DebugLogQueueSize = 0;
                        SendPendingProtocol(sendSupportLogQueue, localProtocolSupport);
                        SupportLogQueueSize = 0;

                        try
                        {
                            ifChannelPrt.SendLocalClientList(new List<MessagingClientDescription911>());
                        }
                        catch (CommunicationObjectFaultedException)
                        {
                        }
                        catch (Exception ex)
                        {
                            EventLogWriteError(string.Format("Messaging client SendLocalClientList exception:\n{0}", EM_Exception.GetFullMessage(ex)));
                        }
                        try
                        {
                            ifChannelPrt.Disconnect911();
                        }
                        catch (CommunicationObjectFaultedException)
                        {
                        }
                        catch (Exception ex)
                        {
                            EventLogWriteError(string.Format("Messaging client Disconnect exception:\n{0}", EM_Exception.GetFullMessage(ex)));
                        }
                    }
                }
                catch (Exception ex)
                {
                    EventLogWriteError(string.Format("Messaging client CloseClientCom exception:\n{0}", EM_Exception.GetFullMessage(ex)));
                }
                // Cleared even after an exception, so the next GetInstance creates a new manager.
                instance = null;
            }
        }

        /// <summary>
        /// Calls Dispose; the Obsolete attribute points callers to it.
        /// </summary>
        [System.Obsolete("use Dispose method")]
        public void CloseClientCom()
        {
            Dispose();
        }

        /// <summary>
        /// Producers enqueue here. The Msg worker drains the queue while connected and discards its
        /// contents while disconnected, so messages queued during an outage are lost.
        /// </summary>
        public ConcurrentQueue<MessagingTypes.ComIntMsg911> SendMsgQueue
        {
            get { return sendMsgQueue; }
        }
        /// <summary>
        /// Unlike SendMsgQueue, items left in the protocol queues while disconnected are spooled to
        /// disk and queued again after reconnecting.
        /// </summary>
        public ConcurrentQueue<MessagingTypes.ProtocolItem911> SendSupportLogQueue
        {
            get { return sendSupportLogQueue; }
        }
        public ConcurrentQueue<MessagingTypes.ProtocolItem911> SendDebugLogQueue
        {
            get { return sendDebugLogQueue; }
        }

        /// <summary>
        /// Reflects only the Msg channel; the protocol channel's state is not exposed.
        /// </summary>
        public bool IsConnected
        {
            get { return bIsConnectedMsg; }
        }

        /// <summary>
        /// Days of local logs to keep, as last granted by the service; RemoveOldLogs reads it.
        /// </summary>
        public int LocalLogCycle
        {
            get { return iLocalLogCycle; }
        }
        public Thread MainThread
        {
            get { return mainThread; }
        }

        /// <summary>
        /// Setting this wakes the Msg worker at once; without it, new messages wait for the
        /// worker's 2-second timeout.
        /// </summary>
        public AutoResetEvent SendEventMsg
        {
            get { return clSendEventMsg; }
        }
        /// <summary>
        /// Does the same for the Prt worker and the two protocol queues.
        /// </summary>
        public AutoResetEvent SendEventLog
        {
            get { return clSendEventPrt; }
        }

        /// <summary>
        /// Decides whether one local client receives a message by checking four fields in turn,
        /// each passing on an exact match or a wildcard. Module type passes on an exact match, on
        /// -1, or when the UI or ProcessState group holds the client's type; a client that is
        /// itself MessagingService or Ping accepts any type. Then the ID must match or ReceiverID
        /// must be at most 0, and the IP must match or be empty or null. Last, the thread must
        /// match, or the client thread is 0, or ReceiverThread is below 0.
        /// </summary>
        bool TestReceiver(MessagingClientDescription911 msgClDes, MessagingTypes.ComIntMsg911 comIntMsg)
        {
            bool bReturnValue = false;
            if (msgClDes.ModuleType == comIntMsg.ReceiverModuleType ||
            comIntMsg.ReceiverModuleType == -1 ||
            (comIntMsg.ReceiverModuleType == (int)MessagingTypes.ModuleTypes.UI_Modules && clComFuncs.IsUIModule(msgClDes.ModuleType)) ||
            (comIntMsg.ReceiverModuleType == (int)MessagingTypes.ModuleTypes.ProcessState_Modules && clComFuncs.IsProcessStateReceiveModule(msgClDes.ModuleType)) ||
            (msgClDes.ModuleType == (int)MessagingTypes.ModuleTypes.MessagingService || msgClDes.ModuleType == (int)MessagingTypes.ModuleTypes.Ping))
            {
                // For example, a message with ReceiverModuleType -1, ReceiverID 0, ReceiverIP null
                // and ReceiverThread -1 reaches every client.
                if (msgClDes.ModuleID == comIntMsg.ReceiverID || comIntMsg.ReceiverID <= 0)
                {
                    if (msgClDes.ModuleIP == comIntMsg.ReceiverIP ||
                    comIntMsg.ReceiverIP == "" ||
                    comIntMsg.ReceiverIP == null)
                    {
                        if (msgClDes.ModuleThreadID == comIntMsg.ReceiverThread ||
                        msgClDes.ModuleThreadID == 0 ||
                        comIntMsg.ReceiverThread < 0)
                        {
                            bReturnValue = true;
                        }
                    }
                }
            }

            // Connection-state messages skip every address check, so every client with a handler
            // gets them.
            if ((comIntMsg.MessageType == MessagingTypes.ComMessageTypes911.NEW_CLIENT_CONNECTED) ||
            (comIntMsg.MessageType == MessagingTypes.ComMessageTypes911.CLIENT_DISCONNECTED))
            {
                bReturnValue = true;
            }
            return bReturnValue;
        }

        /// <summary>
        /// Passes a message to every registered Msg client that TestReceiver accepts and that has a
        /// TriggerReceiveMessages handler. The same message object is enqueued for all of them, and
        /// each handler runs on its own BackgroundWorker, so the caller does not wait for it. A
        /// failure for one client is logged, and the loop goes on to the next.
        /// </summary>
        void AddMessageToQueues(MessagingTypes.ComIntMsg911 comIntMsg)
        {
            lock (syncRoot)
            {
                List<MessagingClientDescription911> newList = null;
                if (comClientsMsg != null)
                {
                    newList = new List<MessagingClientDescription911>(comClientsMsg);
                }

                if (newList != null)
                {
                    foreach (var msgClDes in newList)
                    {
                        try
                        {
                            if (TestReceiver(msgClDes, comIntMsg))
                            {
                                if (msgClDes.TriggerReceiveMessages != null)
                                {
                                    msgClDes.ReceiveMsgQueue.Enqueue(comIntMsg);
                                    System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                                    bw.DoWork += (o, args) =>
                                    {
                                        msgClDes.TriggerReceiveMessages();
                                    };
                                    bw.RunWorkerAsync();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            EventLogWriteError(string.Format("Messaging client SendClientMessage911 caused exception:\n{0}", EM_Exception.GetFullMessage(ex)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called by the service through the duplex callback, and also locally by SetConnectedMsg
        /// and HandleConnection. AutoDisposeParameters = false tells WCF not to dispose the
        /// parameter when the call returns, since the message object outlives the call in the
        /// clients' queues.
        /// </summary>
        [OperationBehavior(AutoDisposeParameters = false)]
        public void SendClientMessage911(MessagingTypes.ComIntMsg911 comIntMsg)
        {
            MessagingTypes.ComIntMsg911 comIntMsgTranslate = TranslateMsg(comIntMsg);
            AddMessageToQueues(comIntMsgTranslate);
        }

        /// <summary>
        /// Converts the ComIntMsg92 format to ComIntMsg911, passing the sender and receiver types
        /// explicitly, and then takes the same translate-and-deliver path.
        /// </summary>
        [OperationBehavior(AutoDisposeParameters = false)]
        public void SendClientMessage92(MessagingTypes.ComIntMsg92 comIntMsg)
        {
            MessagingTypes.ComIntMsg911 comIntMsg911 = new MessagingTypes.ComIntMsg911(comIntMsg, comIntMsg.SenderType, comIntMsg.ReceiverType);
            MessagingTypes.ComIntMsg911 comIntMsgTranslate = TranslateMsg(comIntMsg911);
            AddMessageToQueues(comIntMsgTranslate);
        }

        /// <summary>
        /// Does the same for ComIntMsg, whose enum sender and receiver types are cast to int.
        /// </summary>
        [OperationBehavior(AutoDisposeParameters = false)]
        public void SendClientMessage(MessagingTypes.ComIntMsg comIntMsg)
        {
            MessagingTypes.ComIntMsg911 comIntMsg911 = new MessagingTypes.ComIntMsg911(comIntMsg, (int)comIntMsg.SenderType, (int)comIntMsg.ReceiverType);
            MessagingTypes.ComIntMsg911 comIntMsgTranslate = TranslateMsg(comIntMsg911);
            AddMessageToQueues(comIntMsgTranslate);
        }

        /// <summary>
        /// The service's keep-alive call needs no action; returning is the whole reply.
        /// </summary>
        [OperationBehavior(AutoDisposeParameters = false)]
        public void KeepAlive()
        {

        }

        /// <summary>
        /// Stores the retention granted on connect. For a protocol client it also starts
        /// RemoveOldLogs on a BackgroundWorker, so the connecting worker does not wait for file
        /// deletion.
        /// </summary>
        void SetLocalLogCycle(int Cycle, bool ForProtocol)
        {
            iLocalLogCycle = Cycle;
            if (ForProtocol)
            {
                System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                bw.DoWork += (o, args) =>
                {
                    RemoveOldLogs();
                };
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Deletes files in ToTransfer and in ToTransfer\SerializedProtocolItems whose creation
        /// time is more than iLocalLogCycle days old. It then deletes dated yyyy_MM_dd subfolders
        /// under the support and debug paths, wherever a directory exists at those paths. Every
        /// error is swallowed, and a close in progress stops the folder loops early.
        /// </summary>
        void RemoveOldLogs()
        {
            try
            {
                if (Directory.Exists(locallProtocolTransfer))
                {
                    string[] files = Directory.GetFiles(locallProtocolTransfer, "*.*");
                    foreach (string file in files)
                    {
                        FileInfo info = new FileInfo(file);
                        if (info.CreationTime < DateTime.Now.AddDays(-iLocalLogCycle))
                        {
                            info.Delete();
                        }
                    }
                    string serFolderDeb = Path.Combine(locallProtocolTransfer, "SerializedProtocolItems");
                    if (Directory.Exists(serFolderDeb))
                    {
                        files = Directory.GetFiles(serFolderDeb, "*.*");
                        foreach (string file in files)
                        {
                            FileInfo info = new FileInfo(file);
                            if (info.CreationTime < DateTime.Now.AddDays(-iLocalLogCycle))
                            {
                                info.Delete();
                            }
                        }
                    }
                }
                List<string> folders = new List<string>();
                if (!string.IsNullOrEmpty(localProtocolSupport))
                {
                    folders.Add(localProtocolSupport);
                }
                if (!string.IsNullOrEmpty(localProtocolDebug))
                {
                    folders.Add(localProtocolDebug);
                }
                for (int i = 0; i < folders.Count; i++)
                {
                    if (Directory.Exists(folders[i]))
                    {
                        string[] subdirs = Directory.GetDirectories(folders[i], "????_??_??");
                        // Checks one date at a time, from iLocalLogCycle + 1 days back up to 1499
                        // days back. With a cycle of 7, k runs from 1 to 1492 and the dates are 8
                        // to 1499 days ago. A folder is deleted only if GetDirectories returned
                        // exactly that path.
                        for (int k = 1; k < 1500 - iLocalLogCycle; k++)
                        {
                            DateTime dt = DateTime.Now - new TimeSpan(k + iLocalLogCycle, 0, 0, 0);
                            string foldername = string.Format("{0:D4}_{1:D2}_{2:D2}", dt.Year, dt.Month, dt.Day);
                            string subdir = Path.Combine(folders[i], foldername);

                            if (subdirs.Contains(subdir) && Directory.Exists(subdir))
                            {
                                bool bGotDeleted = true;
                                int iTimes = 0;
                                // Makes up to 10 delete attempts 100 ms apart and stops as soon as
                                // the folder no longer exists or closing starts; a delete
                                // exception just leads to the next attempt.
                                while (iTimes < 10 && !bInClose)
                                {
                                    iTimes++;
                                    try
                                    {
                                        Directory.Delete(subdir, true);
                                    }
                                    catch { }
                                    if (!Directory.Exists(subdir))
                                    {
                                        bGotDeleted = false;
                                    }
                                    if (!bGotDeleted)
                                    {
                                        break;
                                    }
                                    if (!bInClose)
                                    {
                                        System.Threading.Thread.Sleep(100);
                                    }
                                }
                            }
                            if (bInClose)
                            {
                                break;
                            }
                        }
                    }
                    if (bInClose)
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only a real change of state notifies the local clients. Going to connected sends
        /// NEW_CLIENT_CONNECTED and raises the list flag so the service receives the client list;
        /// going to disconnected sends CLIENT_DISCONNECTED. The message passes through
        /// SendClientMessage911, so every client with a handler receives it. Setting the same value
        /// again does nothing.
        /// </summary>
        void SetConnectedMsg(bool connect)
        {
            bool wasConnected = bIsConnectedMsg;
            bIsConnectedMsg = connect;
            if (wasConnected != bIsConnectedMsg)
            {
                MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
                comIntMsg.MessageData = new byte[0];
                if (bIsConnectedMsg)
                {
                    clientListModifiedMsg = true;
                    comIntMsg.MessageType = MessagingTypes.ComMessageTypes911.NEW_CLIENT_CONNECTED;
                }
                else
                {
                    comIntMsg.MessageType = MessagingTypes.ComMessageTypes911.CLIENT_DISCONNECTED;
                }
                SendClientMessage911(comIntMsg);
            }
        }

        /// <summary>
        /// Reacts only to the change to connected. It queues again everything spooled to disk while
        /// disconnected, debug items first, and then wakes the Prt worker to send it. Going to
        /// disconnected only clears the flag; the worker spools the queues on its next pass.
        /// </summary>
        void SetConnectedPrt(bool connect)
        {
            bool wasConnected = bIsConnectedPrt;
            bIsConnectedPrt = connect;
            if (wasConnected != bIsConnectedPrt && bIsConnectedPrt)
            {
                clientListModifiedPrt = true;
                lock (lockserialize)
                {
                    ResendProtocol(sendDebugLogQueue, localProtocolDebug, ref DebugLogQueueSize);
                    ResendProtocol(sendSupportLogQueue, localProtocolSupport, ref SupportLogQueueSize);
                }
                clSendEventPrt.Set();
            }
        }

        /// <summary>
        /// Builds a new duplex channel for one connection attempt; the callback context wraps this
        /// manager, so service calls reach its callback methods. The target host rotates over the
        /// IPv4 addresses found for HostName, falling back to HostName itself when none are found.
        /// </summary>
        void ConnectService(ref IMessagingService channel, ref int iMaxHosts, ref int iActualHostNum)
        {
            // Create a context for the callback object.
            InstanceContext context = new InstanceContext(this);

            IMessagingService iChannel;

            // Create a binding that supports reliability features.
            NetTcpBinding binding = new NetTcpBinding();
            binding.Name = "Pelretro";
            // No message or transport security and no credentials. Message size, buffer size and
            // reader quotas are set to int.MaxValue, so large messages and arrays are not rejected
            // by size limits.
            binding.Security.Message.ClientCredentialType = MessageCredentialType.None;
            binding.Security.Mode = SecurityMode.None;
            binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.None;
            binding.ReliableSession.Ordered = true;
            binding.TransactionFlow = false;
            binding.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            binding.SendTimeout = clComConsts.ClientSendTimeOut;
            binding.ReceiveTimeout = clComConsts.ClientReceiveTimeOut;
            binding.CloseTimeout = clComConsts.ClientCloseTimeOut;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;

            string[] HostNames = null;
            IPSupport.IPAndMask[] ipAndMasks = clIPSupport.GetIPAndMask(HostName, IgnoreIPList);
            List<string> ipv4s = new List<string>();
            if (ipAndMasks.Length != 0)
            {
                for (int i = 0; i < ipAndMasks.Length; i++)
                {
                    if (ipAndMasks[i].IPType == IPSupport.EIPType.IPv4)
                    {
                        ipv4s.Add(ipAndMasks[i].IP);
                    }
                }
            }
            if (ipv4s.Count == 0)
            {
                HostNames = new string[1];
                HostNames[0] = HostName;
                iMaxHosts = 1;
            }
            else
            {
                HostNames = new string[ipv4s.Count];
                for (int i = 0; i < ipv4s.Count; i++)
                {
                    HostNames[i] = ipv4s[i];
                }
                iMaxHosts = ipv4s.Count;
            }
            // iActualHostNum picks the host and then advances modulo the count; with two addresses
            // a and b, attempts use a, b, a, b. The count is recomputed on each attempt, so the
            // modulo keeps the index in range if the address list shrinks.
            string Url = clComConsts.ComConsts.GetUrl(HostNames[iActualHostNum % iMaxHosts], Port);
            iActualHostNum++;
            iActualHostNum = iActualHostNum % iMaxHosts;
            EndpointAddress address = new EndpointAddress(Url);

            // Create the channel factory and the channel.
            DuplexChannelFactory<IMessagingService> channelFactory = new DuplexChannelFactory<IMessagingService>(context, binding, address);
            iChannel = channelFactory.CreateChannel();
            channel = iChannel;
        }

        /// <summary>
        /// Maps an item to the service call for its ProtocolItemType; FlushLog and any type not
        /// listed both call FlushLog911. Exceptions reach the caller, which either marks the
        /// channel disconnected and spools the item, or stops flushing.
        /// </summary>
        void SendProtocolItem(MessagingTypes.ProtocolItem911 PrtSend)
        {
            switch (PrtSend.ProtocolItemType)
            {
                case MessagingTypes.ProtocolItemTypes.StartProtocolBlock:
                    ifChannelPrt.StartProtocolBlock911(PrtSend.Identifier, PrtSend.ProtKeyItems, PrtSend.DT, PrtSend.Type);
                    break;
                case MessagingTypes.ProtocolItemTypes.AddProtocolLines:
                    ifChannelPrt.AddProtocolLines911(PrtSend.Identifier, PrtSend.Lines, PrtSend.DT, PrtSend.Type);
                    break;
                case MessagingTypes.ProtocolItemTypes.CloseProtocolBlock:
                    ifChannelPrt.CloseProtocolBlock911(PrtSend.Identifier, PrtSend.DT, PrtSend.Type);
                    break;
                case MessagingTypes.ProtocolItemTypes.WriteSingleProtocolLine:
                    ifChannelPrt.WriteSingleProtocolLine911(PrtSend.Identifier, PrtSend.Line, PrtSend.DT, PrtSend.Type);
                    break;
                case MessagingTypes.ProtocolItemTypes.FlushLog:
                default:
                    ifChannelPrt.FlushLog911(PrtSend.Identifier, PrtSend.Type);
                    break;
            }
        }

        /// <summary>
        /// Makes one connection attempt for either channel, using the first registered description
        /// as the identity. It returns false, which stops the calling worker for good, when there
        /// is no client or when the service answers DENIED, NEWERVERSION or
        /// ActionNotSupportedException. Any other failure returns true after logging and a 1-second
        /// pause, so the worker tries again; a non-OK grant not listed also returns true without
        /// connecting.
        /// </summary>
        bool HandleConnection(ref IMessagingService channel, ref int iMaxHosts, ref int iActualHostNum, List<MessagingClientDescription911> comClients, bool bRunThread, Action<bool> SetConnected)
        {
            try
            {
                ConnectService(ref channel, ref iMaxHosts, ref iActualHostNum);

                // Open the connection.
                try
                {
                    // With an empty list there is no identity to connect with, so the worker
                    // stops.
                    if (comClients.Count > 0)
                    {
                        MessagingTypes.ConnectionResult cnRes = channel.Connect911(comClients[0]);

                        if (bRunThread)
                        {
                            if (cnRes.GrantResult == MessagingTypes.ConnectionGrantResult.OK)
                            {
                                SetLocalLogCycle(cnRes.LocalLogCycle, comClients[0].ForProtocol);
                                // SetConnected is SetConnectedMsg or SetConnectedPrt, as passed in
                                // by the worker.
                                SetConnected(true);
                            }
                            else
                            {
                                if (cnRes.GrantResult == MessagingTypes.ConnectionGrantResult.DENIED ||
                                cnRes.GrantResult == MessagingTypes.ConnectionGrantResult.NEWERVERSION)
                                {
                                    // Local clients learn of the refusal through a
                                    // CONNECTION_DENIED message whose first data byte holds the
                                    // grant result and whose text describes it.
                                    MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
                                    comIntMsg.MessageType = MessagingTypes.ComMessageTypes911.CONNECTION_DENIED;
                                    comIntMsg.MessageData = new byte[1];//To be backwards compatible. From 9.22.4 replaced by MessageResource
                                    comIntMsg.MessageData[0] = (byte)cnRes.GrantResult;//To be backwards compatible. From 9.22.4 replaced by MessageResource
                                    string err;
                                    if (cnRes.GrantResult == MessagingTypes.ConnectionGrantResult.NEWERVERSION)
                                    {
                                        err = "Module version higher than Messagingservice version";
                                        comIntMsg.MessageText = err;
                                    }
                                    else
                                    {
                                        err = "Client with same ID and type already connected";
                                        comIntMsg.MessageText = "Client with same ID and type already connected";
                                    }
                                    EventLogWriteError(string.Format("Messaging client connection refused:\n{0}", err));

                                    if (!bInClose)
                                    {
                                        SendClientMessage911(comIntMsg);
                                    }

                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (FaultException<ExceptionDetail> fex)
                {
                    if (bRunThread)
                    {
                        EventLogWriteError(string.Format("Messaging client type {0} Connect faultexception:\n outer: {1}\n inner: {2}", mainModuleType, EM_Exception.GetFullMessage(fex), fex.Detail.Message));
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (CommunicationObjectFaultedException cofex)
                {
                    if (bRunThread)
                    {
                        EventLogWriteError(string.Format("Messaging client type {0} Connect communicationfaultedexception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(cofex), mainModuleDesc));
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                catch (ActionNotSupportedException aex)
                {
                    // A service that lacks the called operation is treated like NEWERVERSION: the
                    // same refusal message is delivered and the worker stops.
                    if (bRunThread)
                    {
                        EventLogWriteError(string.Format("Messaging client type {0} Connect exception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(aex), mainModuleDesc));

                        MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
                        comIntMsg.MessageType = MessagingTypes.ComMessageTypes911.CONNECTION_DENIED;
                        comIntMsg.MessageData = new byte[1];//To be backwards compatible. From 9.22.4 replaced by MessageResource
                        comIntMsg.MessageData[0] = (byte)MessagingTypes.ConnectionGrantResult.NEWERVERSION;//To be backwards compatible. From 9.22.4 replaced by MessageResource
                        string err;
                        err = "Module version higher than Messagingservice version";
                        comIntMsg.MessageText = err;
                        EventLogWriteError(string.Format("Messaging client connection refused:\n{0}", err));

                        if (!bInClose)
                        {
                            SendClientMessage911(comIntMsg);
                        }

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    if (bRunThread)
                    {
                        EventLogWriteError(string.Format("Messaging client type {0} Connect exception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(ex), mainModuleDesc));
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                if (bRunThread)
                {
                    EventLogWriteError(string.Format("Messaging client type {0} workerthread connection exception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(ex), mainModuleDesc));
                    System.Threading.Thread.Sleep(1000);
                }
            }
            return true;
        }

        /// <summary>
        /// Runs after a worker has waited 2 s without a signal. A failed KeepAlive marks the
        /// channel disconnected, so the next loop pass reconnects; a
        /// CommunicationObjectFaultedException is not logged.
        /// </summary>
        void HandleKeepAlive(IMessagingService ifChannel, List<MessagingClientDescription911> comClients, Action<bool> setConnected)
        {
            try
            {
                if (!bInClose)
                {
                    ifChannel.KeepAlive();
                }
            }
            catch (CommunicationObjectFaultedException)
            {
                setConnected(false);
            }
            catch (Exception ex)
            {
                setConnected(false);
                EventLogWriteError(string.Format("Messaging client type {0} workerthread send exception on KeepAlive:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(ex), mainModuleDesc));
            }
        }

        /// <summary>
        /// Runs the Msg channel's loop: connect when needed, send the client list if it changed,
        /// then drain sendMsgQueue. It then waits up to 2 s for SendEventMsg and sends KeepAlive on
        /// timeout. The loop ends when closeMessagingClient clears bRunThreadMsg or
        /// HandleConnection returns false. The host rotation state lives in locals, so it restarts
        /// with the thread.
        /// </summary>
        void ThreadWorkerMsg(object nothing)
        {
            int iMaxHosts = 1;
            int iActualHostNum = 0;

            while (bRunThreadMsg)
            {
                if (!bIsConnectedMsg && !bInClose)
                {
                    // HandleConnection's result becomes the run flag, so a refused connection ends
                    // this loop after the current pass.
                    bRunThreadMsg = HandleConnection(ref ifChannelMsg, ref iMaxHosts, ref iActualHostNum, comClientsMsg, bRunThreadMsg, SetConnectedMsg);
                }
                if (bIsConnectedMsg)
                {
                    // workerThread can't die, if exception appears IsConnected=false is set!
                    List<MessagingClientDescription911> newList = null;
                    lock (syncRoot)
                    {
                        if (clientListModifiedMsg)
                        {
                            newList = new List<MessagingClientDescription911>(comClientsMsg);
                            clientListModifiedMsg = false;
                        }
                    }
                    try
                    {
                        if (newList != null)
                        {
                            ifChannelMsg.SendLocalClientList(newList);
                        }
                    }
                    catch (CommunicationObjectFaultedException)
                    {
                        SetConnectedMsg(false);
                    }
                    catch (ThreadAbortException)
                    {
                        SetConnectedMsg(false);
                    }
                    catch (Exception ex)
                    {
                        SetConnectedMsg(false);
                        EventLogWriteError(string.Format("Messaging client type {0} workerthread send exception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(ex), mainModuleDesc));
                    }
                    // Any send failure marks the channel disconnected, which ends this loop; the
                    // message that failed is not retried.
                    while (bRunThreadMsg && sendMsgQueue.Count > 0 && bIsConnectedMsg)
                    {
                        if (sendMsgQueue.TryDequeue(out MessagingTypes.ComIntMsg911 comIntMsg))
                        {
                            try
                            {
                                if (!bInClose)
                                {
                                    // IDs run 1, 2, … and wrap back to 1 when the counter reaches
                                    // long.MaxValue, so long.MaxValue itself is never stamped.
                                    comIntMsg.SenderManagerMessageID = iManagerMessageID;
                                    iManagerMessageID += 1;
                                    if (iManagerMessageID == long.MaxValue)
                                    {
                                        iManagerMessageID = 1;
                                    }
                                    ifChannelMsg.SendMessage911(comIntMsg);
                                }
                            }
                            catch (CommunicationObjectFaultedException)
                            {
                                SetConnectedMsg(false);
                            }
                            catch (Exception ex)
                            {
                                SetConnectedMsg(false);
                                EventLogWriteError(string.Format("Messaging client type {0} workerthread send exception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(ex), mainModuleDesc));
                            }
                        }
                    }
                }
                else
                {
                    while (sendMsgQueue.TryDequeue(out MessagingTypes.ComIntMsg911 comIntMsg)) ;
                }
                // The wait ends early when a producer or closeMessagingClient sets the event.
                if (bRunThreadMsg)
                {
                    if (!clSendEventMsg.WaitOne(2000))
                    {
                        HandleKeepAlive(ifChannelMsg, comClientsMsg, SetConnectedMsg);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the protocol channel's loop, shaped like ThreadWorkerMsg except that nothing queued
        /// is dropped. While connected it sends debug items and then support items, spooling any
        /// item whose send fails or is skipped during close. While disconnected it spools both
        /// queues to their files on each pass.
        /// </summary>
        void ThreadWorkerPrt(object nothing)
        {
            int iMaxHosts = 1;
            int iActualHostNum = 0;

            while (bRunThreadPrt)
            {
                if (!bIsConnectedPrt && !bInClose)
                {
                    bRunThreadPrt = HandleConnection(ref ifChannelPrt, ref iMaxHosts, ref iActualHostNum, comClientsPrt, bRunThreadPrt, SetConnectedPrt);
                }

                if (bIsConnectedPrt)
                {
                    // workerThread can't die, if exception appears IsConnected=false is set!
                    List<MessagingClientDescription911> newList = null;
                    lock (syncRoot)
                    {
                        if (clientListModifiedPrt)
                        {
                            newList = new List<MessagingClientDescription911>(comClientsPrt);
                            clientListModifiedPrt = false;
                        }
                    }
                    try
                    {
                        if (newList != null)
                        {
                            ifChannelPrt.SendLocalClientList(newList);
                        }
                    }
                    catch (CommunicationObjectFaultedException)
                    {
                        SetConnectedPrt(false);
                    }
                    catch (Exception ex)
                    {
                        SetConnectedPrt(false);
                        EventLogWriteError(string.Format("Messaging client type {0} workerthread protocol debug exception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(ex), mainModuleDesc));
                    }
                    while (bRunThreadPrt && sendDebugLogQueue.Count > 0 && bIsConnectedPrt)
                    {
                        if (sendDebugLogQueue.TryDequeue(out MessagingTypes.ProtocolItem911 sendDebugLogItem))
                        {
                            // The size counter drops as soon as the item leaves the queue, whether
                            // or not the send then succeeds.
                            Interlocked.Add(ref DebugLogQueueSize, -sendDebugLogItem.ItemSize);
                            if (sendDebugLogItem.FileOnDisc != null)
                            {
                                ReloadPrtContent(sendDebugLogItem);
                            }

                            bool sendOk = false;
                            try
                            {
                                if (!bInClose)
                                {
                                    SendProtocolItem(sendDebugLogItem);
                                    sendOk = true;
                                }
                            }
                            catch (CommunicationObjectFaultedException)
                            {
                                SetConnectedPrt(false);
                            }
                            catch (Exception ex)
                            {
                                SetConnectedPrt(false);
                                EventLogWriteError(string.Format("Messaging client type {0} workerthread protocol debug exception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(ex), mainModuleDesc));
                            }
                            // A failed send has also marked the channel disconnected, so this loop
                            // ends and the next pass spools the rest of the queues.
                            if (!sendOk)
                            {
                                SerializeProtocolItem(sendDebugLogItem, localProtocolDebug);
                            }
                        }
                    }
                    // Support items start only after the debug loop has found its queue empty.
                    while (bRunThreadPrt && sendSupportLogQueue.Count > 0 && bIsConnectedPrt)
                    {
                        if (sendSupportLogQueue.TryDequeue(out MessagingTypes.ProtocolItem911 sendSupportLogItem))
                        {
                            Interlocked.Add(ref SupportLogQueueSize, -sendSupportLogItem.ItemSize);
                            if (sendSupportLogItem.FileOnDisc != null)
                            {
                                ReloadPrtContent(sendSupportLogItem);
                            }

                            bool sendOk = false;
                            try
                            {
                                if (!bInClose)
                                {
                                    SendProtocolItem(sendSupportLogItem);
                                    sendOk = true;
                                }
                            }
                            catch (CommunicationObjectFaultedException)
                            {
                                SetConnectedPrt(false);
                            }
                            catch (Exception ex)
                            {
                                SetConnectedPrt(false);
                                EventLogWriteError(string.Format("Messaging client type {0} workerthread protocol support exception:\n{1}\n\nClient is:\n{2}", mainModuleType, EM_Exception.GetFullMessage(ex), mainModuleDesc));
                            }
                            if (!sendOk)
                            {
                                SerializeProtocolItem(sendSupportLogItem, localProtocolSupport);
                            }
                        }
                    }
                }
                else
                {
                    // Runs under lockserialize and repeats on every pass while disconnected,
                    // appending whatever has arrived since the last pass; the size counters are
                    // then set to 0.
                    lock (lockserialize)
                    {
                        SerializeProtocol(sendDebugLogQueue, localProtocolDebug);
                        DebugLogQueueSize = 0;
                        SerializeProtocol(sendSupportLogQueue, localProtocolSupport);
                        SupportLogQueueSize = 0;
                    }
                }
                if (bRunThreadPrt)
                {
                    if (!clSendEventPrt.WaitOne(2000))
                    {
                        HandleKeepAlive(ifChannelPrt, comClientsPrt, SetConnectedPrt);
                    }
                }
            }
        }


        /// <summary>
        /// Forces a collection of every generation.
        /// </summary>
        void CheckGC(object state)
        {
            GC.Collect(System.GC.MaxGeneration);
        }

        void EventLogWriteError(string message)
        {
            lock (eventLogWriterlock)
            {
                eventLogwriter.WriteError(message);
            }
        }

        /// <summary>
        /// Checks whether the current Windows identity is in the built-in Administrators role; any
        /// exception counts as not an administrator.
        /// </summary>
        private bool IsUserAdministrator()
        {
            try
            {
                var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
                return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Changes only STOP_FORCE, STOP_FORCE_EX, STOP_SERVICE and RESTART_SERVICE; other types
        /// pass through untouched. For those types, MessageData is decoded as AdditionalMessageInfo
        /// and its resource keys are looked up in Localization to build MessageText, and the raw
        /// data is cleared once text is built. Any exception is swallowed, and the message is
        /// returned as it stands at that point.
        /// </summary>
        private MessagingTypes.ComIntMsg911 TranslateMsg(MessagingTypes.ComIntMsg911 comIntMsg)
        {
                switch (comIntMsg.MessageType)
                {
                    case MessagingTypes.ComMessageTypes911.STOP_FORCE:
                    case MessagingTypes.ComMessageTypes911.STOP_FORCE_EX:
                    case MessagingTypes.ComMessageTypes911.STOP_SERVICE:
                    case MessagingTypes.ComMessageTypes911.RESTART_SERVICE:

                        if (comIntMsg.MessageData != null && comIntMsg.MessageData.Length > 0)
                        {
                            try
                            {
                                bool first = false;
                                MessagingTypes.AdditionalMessageInfo ami = new MessagingTypes.AdditionalMessageInfo(comIntMsg.MessageData);

                                // Copies the main thread's UI culture to the current thread before
                                // the lookups; the change stays on this thread afterwards.
                                System.Threading.Thread.CurrentThread.CurrentUICulture = mainThread.CurrentUICulture;
                                if (!string.IsNullOrEmpty(ami.MessageResource))
                                {
                                    string value = Localization.GetString(ami.MessageResource);
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        if (ami.Params != null)
                                        {
                                            // Params fill the resource's format placeholders; a
                                            // resource with more placeholders than params makes
                                            // string.Format throw, and the catch keeps the text
                                            // built so far.
                                            value = string.Format(value, ami.Params.ToArray());
                                        }
                                        comIntMsg.MessageText = value;
                                        first = true;
                                        comIntMsg.MessageData = new byte[0];
                                    }
                                }
                                // Entries are joined with CRLF. For example, if the top resource
                                // gives "A", entry 1 gives "B", and entry 2's resource has no
                                // value but OriginalText "C", the text becomes "A\r\nB\r\nC".
                                // Entries with an empty resource key are skipped. first becomes
                                // true only when a resource resolves, so with AddText false each
                                // unresolved entry before the first resolved one replaces
                                // MessageText instead of being appended.
                                if (ami.MessageResourcesAndParams != null && ami.MessageResourcesAndParams.Count > 0)
                                {
                                    for (int i = 0; i < ami.MessageResourcesAndParams.Count; i++)
                                    {
                                        if (!string.IsNullOrEmpty(ami.MessageResourcesAndParams[i].MessageResource))
                                        {
                                            string value = Localization.GetString(ami.MessageResourcesAndParams[i].MessageResource);
                                            if (!string.IsNullOrEmpty(value))
                                            {
                                                if (ami.MessageResourcesAndParams[i].Params != null)
                                                {
                                                    value = string.Format(value, ami.MessageResourcesAndParams[i].Params.ToArray());
                                                }
                                                if (first || ami.AddText)
                                                {
                                                    comIntMsg.MessageText += "\r\n" + value;
                                                }
                                                else
                                                {
                                                    comIntMsg.MessageText = value;
                                                }
                                                first = true;
                                            }
                                            else
                                                if (first || ami.AddText)
                                            {
                                                comIntMsg.MessageText += "\r\n" + ami.MessageResourcesAndParams[i].OriginalText;
                                            }
                                            else
                                            {
                                                comIntMsg.MessageText = ami.MessageResourcesAndParams[i].OriginalText;
                                            }
                                            comIntMsg.MessageData = new byte[0];
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                        break;
                }
            return comIntMsg;
        }

        /// <summary>
        /// Returns null when the conversion throws; the error is logged rather than passed on.
        /// </summary>
        public byte[] ConvertObjectToByteArray(object inStruct)
        {
            byte[] Result = null;
            try
            {
                Result = clComFuncs.ConvertStructToByteArray(inStruct);
            }
            catch (Exception ex)
            {
                EventLogWriteError(string.Format("Messaging client convert object exception:\n{0}", EM_Exception.GetFullMessage(ex)));
            }
            return Result;
        }

        #region IDisposable Members

        /// <summary>
        /// Runs closeMessagingClient once; the disposed flag makes later calls do nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        private bool disposed = false;

        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    closeMessagingClient();
                }
                disposed = true;
            }
        }


        #endregion
    }

}
