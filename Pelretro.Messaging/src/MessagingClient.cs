/*
 * Wraps the messaging connection of one module. It stamps, hashes and queues outgoing messages,
 * passes incoming ones to the caller's handler, and routes support and debug protocol lines either
 * to the manager's remote log queues or to a local protocol writer. An instance has to go through
 * one of the InitClient overloads before use, because that call builds the local protocol writer,
 * the two client descriptions, the manager link and a one-shot flush timer. Outgoing data goes
 * through SendMessage, which splits large payloads into numbered parts, puts them on the manager's
 * send queue and signals its event. Log lines are buffered under locks in two lists and flushed on
 * block boundaries, when a buffer overflows, before single-line writes and on the timer. When a
 * remote log queue grows too large, items are written to disk, or the host gets a locally raised
 * stop request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pelretro.Messaging
{
    /// <summary>
    /// The fixed Guid attribute gives the class a stable identity for COM interop, so changing it
    /// changes the identity that COM clients see.
    /// </summary>
    [Guid("04166A39-4C74-4899-BF49-D1F11822F29A")]
    public class MessagingClient : IDisposable
    {
        /// <summary>
        /// Supplies ProtLevelShorts, the prefix put in front of every protocol line. It is indexed
        /// by the numeric ProtocolLevels value, so every level used in a log call needs an entry
        /// there.
        /// </summary>
        private Resources MediaRes = new Resources();
        /// <summary>
        /// Key items of the most recently started debug block. AddDebuggingLine reopens a block
        /// with these after a buffer overflow. Before the first StartDebuggingBlock call the list
        /// is empty, so an overflow then starts a block with no keys.
        /// </summary>
        private List<ProtocolHelper.ProtKeyItem> LastProtKeyItemsDebug = new List<ProtocolHelper.ProtKeyItem>();
        /// <summary>
        /// Buffered support-log lines, each already prefixed and timestamped. The list is also the
        /// lock object for its own access, and FlushLog empties it after every handoff.
        /// </summary>
        private List<string> liszLogLines = new List<string>();
        /// <summary>
        /// Buffered debug lines. AddDebuggingLine fills the list and FlushDebug drains it, both
        /// under a lock on the list itself.
        /// </summary>
        private List<string> liszDebugLines = new List<string>();

        /// <summary>
        /// Set by Dispose after the final flush. From then on FlushLog does nothing, and the
        /// support-log single-line and block methods return false.
        /// </summary>
        private Boolean bInClose = false;

        /// <summary>
        /// Marks clients that do no real messaging. No manager is created for them, the send
        /// methods return an empty list, and all protocol output goes to the local writer.
        /// </summary>
        private Boolean LocalClient = false;
        /// <summary>
        /// Passed on to MessagingManager.GetInstance. It is true only when the InitClient911
        /// overload with a serviceClient argument was used with true.
        /// </summary>
        private Boolean SelfClient = false;
        /// <summary>
        /// Send-queue threshold checked by SendMessage. A send is rejected with -2 only when the
        /// queue already holds more than this many entries.
        /// </summary>
        private Int32 MaxMessageListSize = 4096;

        private MessagingTypes.ModulTypes moduleType = MessagingTypes.ModulTypes.NONE;
        private MessagingTypes.ModulTypes mainModuleType = MessagingTypes.ModulTypes.NONE;

        private LocalProtocol localProt;
        private MessagingFuncs clComFuncs = new MessagingFuncs();
        private EventLogWriter eventLogwriter;

        /// <summary>
        /// Next client message ID. It starts at 1 in InitClientBase, and IncreaseID wraps it back
        /// to 1 before Int64.MaxValue. IDs handed out therefore stay positive and never collide
        /// with the negative error codes returned by the send methods.
        /// </summary>
        private Int64 lMessageID;
        /// <summary>
        /// Message-side description. It supplies the sender identity stamped onto every outgoing
        /// message, holds the receive queue, and carries the receive trigger delegate.
        /// </summary>
        private MessagingClientDescription911 clComClientDescriptionMsg;
        /// <summary>
        /// Protocol-side description. Every ProtocolItem911 built in this class is created from it,
        /// and Dispose deregisters it together with the message-side one.
        /// </summary>
        private MessagingClientDescription911 clComClientDescriptionPrt;

        /// <summary>
        /// Serializes draining of the receive queue and calls into the user handlers, so handlers
        /// for this client never run in parallel. Monitor locks are reentrant, which lets
        /// HandleReceiveMessages take the lock again while TriggerReceiveMsg already holds it on
        /// the same thread.
        /// </summary>
        private Object receiveMsgLock = new Object();
        /// <summary>
        /// Legacy handler. It receives messages converted back to the old ComIntMsg format, and
        /// only when no 911 handler is set.
        /// </summary>
        private MessagingTypes.ReceiveMessageEventHandler ReceiveMessage;
        /// <summary>
        /// Handler for the current message format. When both handlers are set, this one wins.
        /// </summary>
        private MessagingTypes.ReceiveMessageEventHandler911 ReceiveMessage911;
        private MessagingManager msgManager;

        /// <summary>
        /// When true, support lines go to the local protocol writer instead of the manager's queue.
        /// Local clients force it to true.
        /// </summary>
        private Boolean LogSupportLocal = false;
        /// <summary>
        /// Same switch for debug lines. The initial value matters only before initialisation,
        /// because InitClientBase always overwrites it.
        /// </summary>
        private Boolean LogDebugLocal = true;
        /// <summary>
        /// Default support-log folder on the drive root of the executing assembly. InitClientBase
        /// replaces it with the configured folder when one is given, and then turns it into a full
        /// path.
        /// </summary>
        private String LocalLogFolder = Path.GetPathRoot(Assembly.GetExecutingAssembly().Location) + @"Pelretro\Log.Local";
        /// <summary>
        /// This initial value is replaced in InitClientBase by LocalLogFolder plus "\ToTransfer".
        /// That folder's drive is checked for free space, and spilled protocol items are written
        /// below it.
        /// </summary>
        private String LocalTempLogFolder = Path.GetPathRoot(Assembly.GetExecutingAssembly().Location) + @"Pelretro\Log\ToTransfer";
        /// <summary>
        /// Support-log filter. A line whose level number is larger than this is skipped. The
        /// default is Errors until InitClient copies the configured level.
        /// </summary>
        private MessagingTypes.ProtocolLevels eLogLevel = MessagingTypes.ProtocolLevels.Errors;
        /// <summary>
        /// One-shot timer with AutoReset off. FlushLogs restarts it after each flush, so automatic
        /// flushes repeat at DefaultFlushTimer intervals without overlapping.
        /// </summary>
        private System.Timers.Timer autoFlushLogTimer;
        /// <summary>
        /// Debug-log filter. The value 0 turns debug logging off entirely: every debug method
        /// returns at once without buffering or writing.
        /// </summary>
        private MessagingTypes.ProtocolLevels eDebuggingLevel;
        /// <summary>
        /// 60 * 1000 milliseconds, which gives the 60-second auto-flush interval.
        /// </summary>
        private const int DefaultFlushTimer = 60 * 1000;
        /// <summary>
        /// Line count that, once exceeded, triggers a support flush or a debug block restart. The
        /// init struct can override it, but only with values of at least 100.
        /// </summary>
        private int MaxBlockLength = 4096;
        /// <summary>
        /// Makes repeated Dispose calls no-ops.
        /// </summary>
        private bool disposed = false;


        public delegate void LoggingDelegate(MessagingTypes.ProtocolLevels ProtocolLevel, String Text);
        /// <summary>
        /// Optional callback that receives every support line given to AddLogLine or
        /// WriteSingleLogLine. It is called before level filtering and before the length check, so
        /// it also sees lines the protocol drops.
        /// </summary>
        private LoggingDelegate AdditionaLogFunction;

        public MessagingClient()
        {
            // Only the event-log writer for internal errors is created here. InitClient must run
            // before any send or log call, because the descriptions, the local writer and the
            // manager are created there.
            eventLogwriter = new EventLogWriter("MessagingClient", true);
        }

        #region Init Client
        //Komfortfunktion für lokale Messaging Komponenten
        public Boolean InitClient(MessagingTypes.ComClientEx comClientStruct, MessagingTypes.ReceiveMessageEventHandler receiveMsg)
        {
            // Converts the legacy struct and sets up a non-local client that has only a legacy
            // handler.
            return InitClientBase(new MessagingTypes.ComClientEx911(comClientStruct), false, null, false, receiveMsg);
        }

        //Komfortfunktion für lokale Messaging Komponenten
        public Boolean InitClient(MessagingTypes.ComClientEx comClientStruct, Boolean localClient, MessagingTypes.ReceiveMessageEventHandler receiveMsg = null)
        {
            // Same conversion, but the caller chooses local mode. With a null handler, no receive
            // path is wired up.
            return InitClientBase(new MessagingTypes.ComClientEx911(comClientStruct), localClient, null, false, receiveMsg);
        }

        /// <summary>
        /// Client erstellen
        /// </summary>
        /// <param name="comClientStruct"></param>
        /// <param name="LocalClient">Berutzen bei MarkEr, MarkColl,...</param>
        /// <param name="receiveMsg"></param>
        /// <returns></returns>
        public Boolean InitClient911(MessagingTypes.ComClientEx911 comClientStruct, Boolean LocalClient, MessagingTypes.ReceiveMessageEventHandler911 receiveMsg)
        {
            // The caller's 911 struct is passed in directly, and the client never runs as the
            // service client through this overload.
            return InitClientBase(comClientStruct, LocalClient, receiveMsg, false);
        }

        /// <summary>
        /// Intern beim Starten von ImportService genutzt
        /// </summary>
        /// <param name="comClientStruct"></param>
        /// <param name="receiveMsg"></param>
        /// <param name="serviceClient"></param>
        /// <returns></returns>
        public Boolean InitClient911(MessagingTypes.ComClientEx911 comClientStruct, MessagingTypes.ReceiveMessageEventHandler911 receiveMsg, Boolean serviceClient)
        {
            // The only entry point that can set serviceClient. The struct is first wrapped in a
            // new ComClientEx911 built from it.
            return InitClientBase(new MessagingTypes.ComClientEx911(comClientStruct), false, receiveMsg, serviceClient);
        }

        /// <summary>
        /// Shared set-up: resolves the module types, log settings and folders, creates the local
        /// protocol writer and both descriptions, wires the receive path, obtains the manager for
        /// non-local clients and starts the flush timer. Any exception is written to the event log
        /// and reported as false. Steps completed before the exception stay in effect.
        /// </summary>
        private Boolean InitClientBase(MessagingTypes.ComClientEx911 comClientStructIntern, Boolean LocalClient, MessagingTypes.ReceiveMessageEventHandler911 receiveMsg911,
            Boolean serviceClient, MessagingTypes.ReceiveMessageEventHandler receiveMsg = null)
        {
            // Assigned before the try block, so the local flag holds even when set-up fails part
            // way.
            this.LocalClient = LocalClient;
            try
            {
                SelfClient = serviceClient;
                MaxMessageListSize = 4096; // default

                #region check main type and module type
                // Each type falls back to the other. With ModuleType NONE and MainModuleType 12,
                // both become 12; when both are NONE, both stay NONE.
                if (comClientStructIntern.ModuleType == (Int32)MessagingTypes.ModulTypes.NONE)
                    comClientStructIntern.ModuleType = comClientStructIntern.MainModuleType;
                if (comClientStructIntern.MainModuleType == (Int32)MessagingTypes.ModulTypes.NONE)
                    comClientStructIntern.MainModuleType = comClientStructIntern.ModuleType;
                // Only defined enum values reach the private fields, and an undefined number
                // becomes NONE there. The struct keeps the raw number, and that number is what
                // goes into the descriptions.
                if (Enum.IsDefined(typeof(MessagingTypes.ModulTypes), comClientStructIntern.MainModuleType))
                    mainModuleType = (MessagingTypes.ModulTypes)comClientStructIntern.MainModuleType;
                else
                    mainModuleType = MessagingTypes.ModulTypes.NONE;
                if (Enum.IsDefined(typeof(MessagingTypes.ModulTypes), comClientStructIntern.ModuleType))
                    moduleType = (MessagingTypes.ModulTypes)comClientStructIntern.ModuleType;
                else
                    moduleType = MessagingTypes.ModulTypes.NONE;
                #endregion

                //Alternativer "Supportlog"   
                if (comClientStructIntern.ProtocolQueueSize > 0)
                    if (comClientStructIntern.ProtocolQueueSize > 100)
                        comClientStructIntern.ProtocolQueueSize = 100;

                #region log levels

                eLogLevel = comClientStructIntern.LogLevelSupport;
                eDebuggingLevel = comClientStructIntern.LogLevelDebug;
                // Local clients always log both protocols locally and ignore the struct's flags.
                if (LocalClient)
                {
                    LogSupportLocal = true;
                    LogDebugLocal = true;
                }
                else
                {
                    LogSupportLocal = comClientStructIntern.LogSupportLocal;
                    LogDebugLocal = comClientStructIntern.LogDebugLocal;
                }
                // A null or empty folder keeps the default. GetFullPath makes a relative folder
                // absolute against the current directory. The resolved path is written back into
                // the struct so LocalProtocol and the descriptions use the same folder.
                if (comClientStructIntern.LocalLogFolder != null && comClientStructIntern.LocalLogFolder != "")
                    LocalLogFolder = comClientStructIntern.LocalLogFolder;
                LocalLogFolder = Path.GetFullPath(LocalLogFolder);
                comClientStructIntern.LocalLogFolder = LocalLogFolder;
                // The temp folder is always derived from the final log folder, so the initializer
                // value above never survives initialisation.
                LocalTempLogFolder = LocalLogFolder + "\\ToTransfer";
                // Values below 100 leave MaxBlockLength at its current value, which is 4096 by
                // default.
                if (comClientStructIntern.MaxBlockLength >= 100)
                    MaxBlockLength = comClientStructIntern.MaxBlockLength;

                #endregion
                //Alternative für lokale Protokolle schaffen
                localProt = new LocalProtocol(eventLogwriter, comClientStructIntern);

                //Benötigte Variablen setzen
                lMessageID = 1;
                #region get modulversion
                // A null version becomes an empty string before the descriptions are built from
                // the struct.
                if (comClientStructIntern.ModuleVersion == null)
                    comClientStructIntern.ModuleVersion = "";
                #endregion
                // Both descriptions come from the same struct and differ only in the second
                // constructor argument. Each one gets a fresh MessagingVersion as its
                // ServiceVersion.
                clComClientDescriptionMsg = new MessagingClientDescription911(comClientStructIntern, false);
                clComClientDescriptionMsg.ServiceVersion = new MessagingVersion();
                clComClientDescriptionPrt = new MessagingClientDescription911(comClientStructIntern, true);
                clComClientDescriptionPrt.ServiceVersion = new MessagingVersion();

                // The receive path exists only when a handler is given. The private event gets its
                // subscriber, and the message description's trigger delegate is set, so whatever
                // invokes that delegate drains the receive queue through TriggerReceiveMsg. Each
                // further initialisation with a handler adds another subscription.
                if (receiveMsg != null || receiveMsg911 != null)
                {
                    if (receiveMsg != null)
                        ReceiveMessage = receiveMsg;
                    if (receiveMsg911 != null)
                        ReceiveMessage911 = receiveMsg911;
                    HandleReceiveMessagesEvent += new MessagingTypes.RcvEventHandler(HandleReceiveMessages);
                    clComClientDescriptionMsg.TriggerReceiveMessages = new MessagingTypes.TriggerReceiveMessagesDelegate(TriggerReceiveMsg);
                }

                //Manager Instance, kann zuerst per new oder per getInstance() aufgerufen werden
                // Falls lokal wird kein neuer MesMan erzeugt, da kein echtes Messaging betrieben wird

                if (!LocalClient && msgManager == null)
                    msgManager = MessagingManager.GetInstance(comClientStructIntern, clComClientDescriptionMsg, clComClientDescriptionPrt, SelfClient);

                //Timer fuer AutoFlush
                autoFlushLogTimer = new System.Timers.Timer();
                autoFlushLogTimer.Elapsed += new ElapsedEventHandler(autoFlushLogTimer_Elapsed);
                autoFlushLogTimer.Interval = DefaultFlushTimer;
                autoFlushLogTimer.AutoReset = false;
                autoFlushLogTimer.Start();

                return true;
            }
            catch (Exception ex)
            {
                eventLogwriter.WriteError(String.Format("Exception initialize client: {0}", EM_Exception.GetFullMessage(ex)));
                return false;
            }
        }

        /// <summary>
        /// Called through the description's trigger delegate. Under the receive lock it dequeues
        /// until the queue is empty and raises the event synchronously for each message, so
        /// messages reach the handler in queue order on the calling thread.
        /// </summary>
        private void TriggerReceiveMsg()
        {
            lock (receiveMsgLock)
            {
                MessagingTypes.ComIntMsg911 msg;
                while (clComClientDescriptionMsg.ReceiveMsgQueue.TryDequeue(out msg))
                {
                    //Fire Event
                    HandleReceiveMessagesEvent(this, new MessagingTypes.HandleRcvEventArgs(msg));
                }
            }
        }

        /// <summary>
        /// Its subscriber is HandleReceiveMessages, added in InitClientBase. InformOutOfMemory also
        /// raises it directly to inject a message.
        /// </summary>
        private event MessagingTypes.RcvEventHandler HandleReceiveMessagesEvent;
        //Old receive handler
        private void HandleReceiveMessages(Object Sender, MessagingTypes.HandleRcvEventArgs EventArgs)
        {
            // Uses the 911 handler when set. Otherwise it converts the message to the legacy
            // format through ComIntMsg92 and calls the legacy handler. Handler exceptions are
            // logged and swallowed, so TriggerReceiveMsg keeps delivering the rest of the queue.
            lock (receiveMsgLock)
            {
                try
                {
                    if (ReceiveMessage911 != null)
                        ReceiveMessage911(EventArgs.ComIntMsg);
                    else if (ReceiveMessage != null)
                        ReceiveMessage(new MessagingTypes.ComIntMsg(new MessagingTypes.ComIntMsg92(EventArgs.ComIntMsg)));
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client receive message exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
        }

        #endregion
        #region destructor

        public void Dispose()
        {
            // There is no finalizer, so all cleanup happens only through this call.
            Dispose(true);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // The order matters. The timer is stopped first so that no new timer flush starts. The
            // final flush then runs while bInClose is still false, because FlushLog returns early
            // once it is set. The client is marked as closing, and only then deregistered. The
            // disposing argument is not used.
            if (!disposed)
            {
                // Timer teardown errors are swallowed so that the flush and deregistration still
                // run. Setting the timer to null also stops FlushLogs from restarting it.
                try
                {
                    autoFlushLogTimer.Stop();
                    autoFlushLogTimer.Dispose();
                    autoFlushLogTimer = null;
                }
                catch { }
                try
                {
                    FlushLogs();
                }
                catch { }
                bInClose = true;

                // The manager is disposed and released only when RemoveClients returns true.
                // Otherwise this client just drops out and the manager stays alive.
                if (msgManager != null && msgManager.RemoveClients(clComClientDescriptionMsg, clComClientDescriptionPrt))
                {
                    msgManager.Dispose();
                    msgManager = null;
                }

                disposed = true;
            }
        }
        #endregion

        #region send Messages

        /// <summary>
        /// Komfortfunktion, wird auf SendMessage(comIntMsg) geroutet
        /// </summary>
        /// <param name="comIntMsg"></param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendMessage(MessagingTypes.ComIntMsg911 comIntMsg)
        {
            // Returns one ID per queued message or part. The list is empty for local clients, [-1]
            // when the text exceeds 1048576 characters and [-2] when the send queue is over its
            // limit. Null data or data up to 131072 bytes is queued as one message. Larger data is
            // split into 131072-byte parts plus a remainder part, each with its own ID and MD5
            // hash.
            List<Int64> arrMessageIDs = new List<Int64>();
            if (LocalClient)
                return arrMessageIDs;


            // 1048576 is 1024 * 1024 characters. Text of exactly that length is still accepted.
            if (comIntMsg.MessageText.Length > 1048576)
            {
                arrMessageIDs.Add(-1);      //Message text is too large
                return arrMessageIDs;
            }
            Boolean bCanSend = false;
            // The queue is checked only once. A count of 4096 still passes and 4097 is rejected. A
            // split message enqueues all its parts even if that takes the queue past the limit.
            if (msgManager.SendMsgQueue.Count <= MaxMessageListSize)
                bCanSend = true;

            if (!bCanSend)
            {
                arrMessageIDs.Add(-2);      //Message queue is full
                return arrMessageIDs;
            }

            // This ID is reserved before stamping. The split path gives the same ID to part 0,
            // which is why the loop adds IDs to the list only from part 1 on.
            arrMessageIDs.Add(lMessageID);

            //Setze die Absender Informationen: Modultyp, ModulID, Thread und MessgeID
            comIntMsg.SenderMainType = clComClientDescriptionMsg.MainModuleType;
            comIntMsg.SenderModuleType = clComClientDescriptionMsg.ModuleType;
            comIntMsg.SenderID = clComClientDescriptionMsg.ModuleID;
            comIntMsg.SenderThread = clComClientDescriptionMsg.ModuleThreadID;
            comIntMsg.SenderIP = clComClientDescriptionMsg.ModuleIP;
            comIntMsg.SenderGUID = clComClientDescriptionMsg.MainModuleGUID;
            comIntMsg.SenderIdent = clComClientDescriptionMsg.MainModuleIdent;
            comIntMsg.SenderTime = DateTime.Now;
            comIntMsg.SenderClientMessageID = lMessageID;
            // Null data skips the size checks entirely. The message is hashed, gets the reserved
            // ID, and goes out as one message.
            if (comIntMsg.MessageData == null)
            {
                ComputeMD5(ref comIntMsg);
                IncreaseID(ref lMessageID);
                msgManager.SendMsgQueue.Enqueue(comIntMsg);
                //Send messages to queue
                msgManager.SendEventMsg.Set();
                return arrMessageIDs;
            }
            // Up to 131072 bytes the message goes out unsplit, and its MessageNumber and
            // MaxMessageNumber are left as the caller set them.
            if (comIntMsg.MessageData.Length <= 131072)
            {
                ComputeMD5(ref comIntMsg);
                IncreaseID(ref lMessageID);
                msgManager.SendMsgQueue.Enqueue(comIntMsg);
                //Send messages to queue
                msgManager.SendEventMsg.Set();
                return arrMessageIDs;
            }
            // MaxMessageNumber is the highest part index. For 300000 bytes: iNumMsg is 2 and iRest
            // is 37856, so MaxMessageNumber goes from 1 to 2. Parts 0 and 1 each carry 131072
            // bytes, part 2 carries 37856, and they get three consecutive IDs. For exactly 262144
            // bytes there are two parts and MaxMessageNumber stays 1.
            Int32 iNumMsg = comIntMsg.MessageData.Length / 131072;
            comIntMsg.MaxMessageNumber = iNumMsg - 1;

            Int32 iRest = comIntMsg.MessageData.Length % 131072;
            if (iRest > 0) comIntMsg.MaxMessageNumber++;

            for (int i = 0; i < iNumMsg; i++)
            {
                if (i > 0)
                    arrMessageIDs.Add(lMessageID);
                // Each part is built from the original, which already carries MaxMessageNumber,
                // and then gets its own buffer, number and ID. The MD5 is computed over the part's
                // own content. The original message is never hashed or queued on this path.
                MessagingTypes.ComIntMsg911 comIntMsgPart = new MessagingTypes.ComIntMsg911(comIntMsg, false);
                comIntMsgPart.MessageData = new Byte[131072];
                comIntMsgPart.SenderClientMessageID = lMessageID;
                comIntMsgPart.MessageNumber = i;
                Buffer.BlockCopy(comIntMsg.MessageData, i * 131072, comIntMsgPart.MessageData, 0, 131072);
                IncreaseID(ref lMessageID);
                ComputeMD5(ref comIntMsgPart);
                msgManager.SendMsgQueue.Enqueue(comIntMsgPart);
                //Send messages to queue
                msgManager.SendEventMsg.Set();
            }

            // The remainder part takes the next index after the full parts and carries only the
            // leftover bytes.
            if (iRest > 0)
            {
                arrMessageIDs.Add(lMessageID);
                MessagingTypes.ComIntMsg911 comIntMsgPart = new MessagingTypes.ComIntMsg911(comIntMsg, false);
                comIntMsgPart.MessageNumber = iNumMsg;
                comIntMsgPart.SenderClientMessageID = lMessageID;
                comIntMsgPart.MessageData = new Byte[iRest];
                Buffer.BlockCopy(comIntMsg.MessageData, iNumMsg * 131072, comIntMsgPart.MessageData, 0, iRest);
                IncreaseID(ref lMessageID);
                ComputeMD5(ref comIntMsgPart);
                msgManager.SendMsgQueue.Enqueue(comIntMsgPart);
                //Send messages to queue
                msgManager.SendEventMsg.Set();
            }
            return arrMessageIDs;
        }

        #region Old Interpreter 7 Send Functions
        //Alte Funktion, löst beim Client des Empfängers das DataReceived Event aus
        //Remoting
        public List<Int64> SendMessage(MessagingTypes.ComIntMsg comIntMsg)
        {
            // Converts a legacy message, using this client's main module type and the legacy
            // ReceiverType, then runs it through the full send path.
            return SendMessage(new MessagingTypes.ComIntMsg911(comIntMsg, clComClientDescriptionMsg.MainModuleType, (int)comIntMsg.ReceiverType));
        }

        #endregion

        /// <summary>
        /// Komfortfunktion für Sender/Received Messaging Client
        /// </summary>
        /// <param name="baseMsg"></param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendBaseMessage(MessagingTypes.BaseMsg baseMsg)
        {
            // BaseMsg.ModulType is used as both the main and the module receiver type.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.MessageText = baseMsg.Text;
            comIntMsg.ReceiverMainType = baseMsg.ModulType;
            comIntMsg.ReceiverModuleType = baseMsg.ModulType;
            comIntMsg.ReceiverID = baseMsg.ModulID;
            comIntMsg.ReceiverIP = baseMsg.ModulIP;
            comIntMsg.ReceiverThread = baseMsg.ModulThread;
            comIntMsg.ReceiverGUID = baseMsg.ModulGUID;
            comIntMsg.MessageData = baseMsg.Data;
            comIntMsg.MessageType = baseMsg.Type;
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Used only by messaging service for forwarding messages
        /// </summary>
        /// <param name="comIntMsg"></param>
        /// <returns></returns>
        public Int64 SendForwardMessage(MessagingTypes.ComIntMsg911 comIntMsg)
        {
            // Forwarded messages are queued exactly as given. There is no local-client check, no
            // size or queue limit, no sender stamping, no MD5 and no splitting. The local variable
            // keeps the ID reserved for this message while IncreaseID advances the field.
            Int64 lMessageID = this.lMessageID;
            IncreaseID(ref this.lMessageID);
            msgManager.SendMsgQueue.Enqueue(comIntMsg);
            //Send messages to queue
            msgManager.SendEventMsg.Set();
            return lMessageID;
        }

        /// <summary>
        /// Lizenzanfrage an den Lizenzdienst
        /// </summary>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> AskLicense()
        {
            // Data is an empty array rather than null, so the message passes the size check and
            // goes out unsplit.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)MessagingTypes.ModulTypes.LICENSESERVICE;
            comIntMsg.ReceiverModuleType = (int)MessagingTypes.ModulTypes.LICENSESERVICE;
            comIntMsg.ReceiverID = 1;       //Empfänger ist der Lizenzdienst
            comIntMsg.ReceiverThread = 0;
            comIntMsg.MessageType = 401;     //Anfrage Lizenzen
            comIntMsg.MessageText = "";
            comIntMsg.MessageData = new Byte[0];
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Lizenzinfoanfrage an den Lizenzdienst
        /// </summary>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> AskLicenseInfo()
        {
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)MessagingTypes.ModulTypes.LICENSESERVICE;
            comIntMsg.ReceiverModuleType = (int)MessagingTypes.ModulTypes.LICENSESERVICE;
            comIntMsg.ReceiverID = 1;       //Empfänger ist der Lizenzdienst
            comIntMsg.ReceiverThread = 0;
            comIntMsg.MessageType = 412;     //Lizenzinformationen
            comIntMsg.MessageText = "";
            comIntMsg.MessageData = new Byte[0];
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Lizenzinfoanfrage an den angegebenen Empfänger
        /// </summary>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> AskLicenseInfo(MessagingTypes.ModulTypes Receiver, Int32 ModuleTyp)
        {
            // The requested module type travels as decimal text, for example "42". The receiver is
            // whichever module type the caller names, at instance 1.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)Receiver;
            comIntMsg.ReceiverModuleType = (int)Receiver;
            comIntMsg.ReceiverID = 1;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.MessageType = 414;     //Lizenzinformationen
            comIntMsg.MessageText = ModuleTyp.ToString();
            comIntMsg.MessageData = new Byte[0];
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Liste der verbundenen Clients vom Messaging Service holen
        /// </summary>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> AskConnections()
        {
            // Only the request is queued here. The returned list holds the send IDs, not the
            // connections.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE;
            comIntMsg.ReceiverModuleType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE;
            comIntMsg.ReceiverID = 0;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.MessageType = 350;     //Anfrage aller verbundenen Clients
            comIntMsg.MessageText = "";
            comIntMsg.MessageData = new Byte[0];
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Prozesssteuerung mit Text an den Empänger senden
        /// </summary>
        /// <param name="TextMessage"></param>
        /// <param name="Receiver"></param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendProcessMessage(MessagingTypes.ModulTypes Receiver, String TextMessage)
        {
            // Plain text for every instance of the receiver type, with an empty data array.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)Receiver;
            comIntMsg.ReceiverModuleType = (int)Receiver;
            comIntMsg.ReceiverID = 0;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.MessageType = 102;     //Textnachricht ohne Antwort
            comIntMsg.MessageText = TextMessage;
            comIntMsg.MessageData = new Byte[0];
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Prozesssteuerung mit Bytearray
        /// </summary>
        /// <param name="processControls"></param>
        /// <param name="Receiver"></param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendProcessControl(List<MessagingTypes.ProcessControl> processControls, MessagingTypes.ModulTypes Receiver, Int32 ID = -1)
        {
            // The optional ID goes straight into ReceiverID, so the default sends -1.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)Receiver;
            comIntMsg.ReceiverModuleType = (int)Receiver;
            comIntMsg.ReceiverID = ID;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.MessageType = 103;     //Prozesssteuerung
            List<String> arrProcCmd = new List<String>();
            // The text form lists each control as type^module^id, using numeric enum values,
            // joined by "|". Controls (2,30,1) and (1,30,0) give "2^30^1|1^30^0". The data carries
            // the full list serialized, so a receiver can read either form.
            foreach (MessagingTypes.ProcessControl item in processControls)
            {
                arrProcCmd.Add(String.Format("{0}^{1}^{2}", (int)item.ControlType, (int)item.ModuleType, item.ModuleID));
            }
            comIntMsg.MessageText = String.Join("|", arrProcCmd);
            comIntMsg.MessageData = clComFuncs.ToBytearray(processControls);
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Send text message, 
        /// </summary>
        /// <param name="textMsg">Text message</param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendTextMessage(MessagingTypes.TextMsg textMsg)
        {
            // Uses an empty byte array, not null, as the data.
            return SendTextMessage(textMsg, new byte[0]);
        }

        /// <summary>
        /// Send text message with additional information, like errorcode or warn/error info
        /// </summary>
        /// <param name="textMsg"></param>
        /// <param name="addInfo"></param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendTextMessage(MessagingTypes.TextMsg textMsg, MessagingTypes.AdditionalMessageInfo additionalMessageInfo)
        {
            // The additional info is serialized by its own ToBytearray and sent as the message
            // data.
            return SendTextMessage(textMsg, additionalMessageInfo.ToBytearray());
        }

        /// <summary>
        /// Send text message
        /// </summary>
        /// <param name="textMsg"></param>
        /// <param name="msgData"></param>
        /// <returns></returns>
        public List<Int64> SendTextMessage(MessagingTypes.TextMsg textMsg, byte[] msgData)
        {
            // TextMsg.ModulType fills both receiver type fields. The caller's data array is sent
            // unchanged and split if it exceeds 131072 bytes.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = textMsg.ModulType;
            comIntMsg.ReceiverModuleType = textMsg.ModulType;
            comIntMsg.ReceiverID = textMsg.ModulID;
            comIntMsg.ReceiverIP = textMsg.ModulIP;
            comIntMsg.ReceiverGUID = textMsg.ModulGUID;
            comIntMsg.ReceiverThread = textMsg.ModulThread;
            comIntMsg.MessageType = textMsg.Type;
            comIntMsg.MessageText = textMsg.Text;
            comIntMsg.MessageData = msgData;
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Requests the content of a folder for a specific path and pattern
        /// </summary>
        /// <param name="FolderAndPattern">Folder and pattern, use standard special character like * for File specification</param>
        /// <param name="ContentType">What should be sent. Subfolder, Files or both</param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> GetFolderContent(String FolderAndPattern, MessagingTypes.FolderContentType ContentType)
        {
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE;
            comIntMsg.ReceiverModuleType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE;
            comIntMsg.ReceiverID = 0;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.ReceiverIP = "";
            comIntMsg.MessageType = 307;      //get folder content
            comIntMsg.MessageText = FolderAndPattern;
            // The data is a single byte holding ContentType. The cast to Byte keeps only the low
            // eight bits of the enum value.
            comIntMsg.MessageData = new Byte[1] { (Byte)ContentType };
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Erweiterte "Datei listen" funktion
        /// </summary>
        /// <param name="FolderAndPattern"></param>
        /// <param name="ContentType"></param>
        /// <param name="Recursive"></param>
        /// <returns></returns>
        public List<Int64> GetFolderContent(String FolderAndPattern, MessagingTypes.FolderContentType ContentType, bool Recursive)
        {
            // Same message type 307 as the two-argument overload. Here the data is a serialized
            // FolderContentParam instead of a single byte, so the two overloads differ only in the
            // data layout.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE;
            comIntMsg.ReceiverModuleType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE;
            comIntMsg.ReceiverID = 0;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.ReceiverIP = "";
            comIntMsg.MessageType = 307;      //get folder content
            comIntMsg.MessageText = FolderAndPattern;
            MessagingTypes.FolderContentParam p = new MessagingTypes.FolderContentParam();
            p.ContentType = (Byte)ContentType;
            p.Recursive = Recursive;
            comIntMsg.MessageData = clComFuncs.ToBytearray(p);
            return SendMessage(comIntMsg);
        }


        public List<Int64> GetFiles(MessagingTypes.ComGetFileParamter getFileParameter, String pattern)
        {
            // Type 301 with the pattern as text. The parameter struct is turned into bytes by
            // ConvertStructToByteArray.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911()
            {
                ReceiverMainType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE,
                ReceiverModuleType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE,
                ReceiverID = 0,
                ReceiverThread = 0,
                ReceiverIP = "",
                MessageType = 301,
                MessageText = pattern,
                MessageData = clComFuncs.ConvertStructToByteArray(getFileParameter)
            };
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Rename a File
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Dest"></param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> RenameFile(String SourcePath, String DestPath)
        {
            // Both paths travel in the text as "source|dest", for example "a.txt|b.txt". Null data
            // selects SendMessage's unsplit null-data path.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE;
            comIntMsg.ReceiverModuleType = (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE;
            comIntMsg.ReceiverID = 0;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.ReceiverIP = "";
            comIntMsg.MessageType = 304;      //rename a file
            comIntMsg.MessageText = String.Format("{0}|{1}", SourcePath, DestPath);
            comIntMsg.MessageData = null;
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Datei in einem Memorystream senden
        /// </summary>
        /// <param name="destination">destination folder and file name</param>
        /// <param name="source">Source memory stream</param>
        /// <param name="ReceiverType">Receiver Client type</param>
        /// <param name="ReceiverID">Receiver Client id, 0 is all instances</param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendFile(String destination, MemoryStream source, MessagingTypes.ModulTypes ReceiverType, Int32 ReceiverID)
        {
            // The local check comes before the stream is touched, so for local clients the stream
            // keeps its position and stays open.
            if (LocalClient)
                return new List<long>();

            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)ReceiverType;
            comIntMsg.ReceiverModuleType = (int)ReceiverType;
            comIntMsg.ReceiverID = ReceiverID;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.ReceiverIP = "";
            comIntMsg.MessageType = 302;      //Sending file
            comIntMsg.MessageText = destination;
            comIntMsg.MessageData = null;
            try
            {
                // The stream is rewound so that it is read in full regardless of its current
                // position. Disposing the BinaryReader also closes the caller's MemoryStream, so
                // the stream cannot be used after this call. Any read error returns [-4].
                source.Seek(0, SeekOrigin.Begin);
                using (BinaryReader br = new BinaryReader(source))
                {
                    comIntMsg.MessageData = br.ReadBytes((int)source.Length);
                    br.Close();
                }
            }
            catch
            {
                comIntMsg.MessageData = null;
                return new List<Int64>() { -4 };
            }
            // Payloads over 131072 bytes are split into parts by SendMessage.
            return SendMessage(comIntMsg);
        }

        /// <summary>
        /// Datei von einem Pfad senden
        /// </summary>
        /// <param name="destinationName"></param>
        /// <param name="fileName"></param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendFile(String destinationName, String fileName)
        {
            // Sends to the messaging service with ReceiverID 0.
            return SendFile(destinationName, fileName, MessagingTypes.ModulTypes.MESSAGINGSERVICE, 0);
        }

        /// <summary>
        /// Datei von einem Pfad senden
        /// </summary>
        /// <param name="destination">destination folder and file name</param>
        /// <param name="fileName">full path to the file</param>
        /// <param name="ReceiverType">Receiver Client type</param>
        /// <param name="ReceiverID">Receiver Client id, 0 is all instances of a client type </param>
        /// <returns>Gibt die IDs der versendeten Nachricht(en) zurück</returns>
        public List<Int64> SendFile(String destination, String fileName, MessagingTypes.ModulTypes ReceiverType, Int32 ReceiverID)
        {
            // Returns [] for local clients, [-3] when the file does not exist and [-4] on any open
            // or read error. Otherwise the whole file is loaded into memory and sent through
            // SendMessage.
            if (LocalClient)
                return new List<long>();
            if (!File.Exists(fileName))
                return new List<Int64>() { -3 };

            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.ReceiverMainType = (int)ReceiverType;
            comIntMsg.ReceiverModuleType = (int)ReceiverType;
            comIntMsg.ReceiverID = ReceiverID;
            comIntMsg.ReceiverThread = 0;
            comIntMsg.ReceiverIP = "";
            comIntMsg.MessageType = 302;      //Sending file
            comIntMsg.MessageText = destination;
            comIntMsg.MessageData = null;
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // The length comes from a separate FileInfo rather than the open stream.
                        // The file is opened read-only.
                        long numBytes = new FileInfo(fileName).Length;
                        comIntMsg.MessageData = br.ReadBytes((int)numBytes);
                        br.Close();
                    }
                    fs.Close();
                }
            }
            catch
            {
                comIntMsg.MessageData = null;
                return new List<Int64>() { -4 };
            }
            return SendMessage(comIntMsg);
        }
        #endregion
        #region support functions
        public Boolean IsProcessModule(MessagingTypes.ModulTypes ModuleType)
        {
            // Thin pass-through to the shared helper, which makes the decision.
            return clComFuncs.IsProcessModule(ModuleType);
        }

        public Byte[] ToBytearray(Object obj)
        {
            return clComFuncs.ToBytearray(obj);
        }

        public String GetShortModulType(MessagingTypes.ModulTypes ModuleType)
        {
            // Maps a module type to a three-letter code. The mapping is not reversible: KAD, ALL
            // and ARI are each produced by two types. KOPF, HTTPDLL, EXPINI and any value not
            // listed all give "".
            String sRet = "";
            switch (ModuleType)
            {
                #region Process Modules
                //Old Interpreter Modules
                case MessagingTypes.ModulTypes.NONE: sRet = "NON"; break;
                case MessagingTypes.ModulTypes.SCANTRAY: sRet = "SCT"; break;
                case MessagingTypes.ModulTypes.SCAN: sRet = "SCN"; break;
                case MessagingTypes.ModulTypes.INTERPRETER: sRet = "OCR"; break;
                case MessagingTypes.ModulTypes.VERIFY: sRet = "VFY"; break;
                case MessagingTypes.ModulTypes.SERVER: sRet = "MLI"; break;
                case MessagingTypes.ModulTypes.WIZARD: sRet = "WIZ"; break;
                case MessagingTypes.ModulTypes.BELEGGENERATOR: sRet = "BLG"; break;
                case MessagingTypes.ModulTypes.ARCHIMEDIS: sRet = "ARM"; break;
                case MessagingTypes.ModulTypes.TIFFIMPORTER: sRet = "ARI"; break;
                case MessagingTypes.ModulTypes.TXTIMPORTER: sRet = "TXI"; break;
                case MessagingTypes.ModulTypes.TIFFVIEWER: sRet = "TIV"; break;
                case MessagingTypes.ModulTypes.TCPIPCON: sRet = "TCP"; break;
                case MessagingTypes.ModulTypes.PRINTCOLLECT: sRet = "PRC"; break;
                case MessagingTypes.ModulTypes.EXPORTSERVER: sRet = "SRV"; break;
                case MessagingTypes.ModulTypes.MESSAGINGSERVICE: sRet = "MES"; break;
                case MessagingTypes.ModulTypes.DBMOVE: sRet = "DBM"; break;
                case MessagingTypes.ModulTypes.ADMINTOOL: sRet = "ADM"; break;
                case MessagingTypes.ModulTypes.FILESYSTEMWATCHER: sRet = "FSW"; break;
                case MessagingTypes.ModulTypes.ELATDECRYPTSERVICE: sRet = "EDS"; break;
                // Labelprofi Dienste und UI Module
                case MessagingTypes.ModulTypes.LABELPROFI: sRet = "LPP"; break;
                case MessagingTypes.ModulTypes.LABELPROFICONFIGURATOR: sRet = "LPC"; break;
                case MessagingTypes.ModulTypes.LABELPROFIDATA: sRet = "LPD"; break;
                case MessagingTypes.ModulTypes.LABELPROFIMULTIUSER: sRet = "LPM"; break;
                // Armilla Dienste und UI Module
                case MessagingTypes.ModulTypes.ARMILLAPRINT: sRet = "APR"; break;
                case MessagingTypes.ModulTypes.ARMILLAPRINTCONFIGURATOR: sRet = "APC"; break;
                case MessagingTypes.ModulTypes.ARMILLAPRINTDATA: sRet = "APD"; break;
                case MessagingTypes.ModulTypes.ARMILLAPRINTMULTIUSER: sRet = "APM"; break;
                // Sample testreader Person samples
                case MessagingTypes.ModulTypes.SAMPLEREGISTER: sRet = "TBR"; break;
                case MessagingTypes.ModulTypes.FORMVERSIONMANAGER: sRet = "FVM"; break;
                case MessagingTypes.ModulTypes.STACKMONITOR: sRet = "STM"; break;
                case MessagingTypes.ModulTypes.APPLICATIONREMOTECONTROL: sRet = "ARC"; break;
                //New Messaging Service Client Modules
                case MessagingTypes.ModulTypes.DATACENTERSERVICES: sRet = "DCS"; break;
                case MessagingTypes.ModulTypes.DATACENTERCLIENT: sRet = "DCC"; break;
                case MessagingTypes.ModulTypes.DATACENTERASSEMBLER: sRet = "DCA"; break;
                case MessagingTypes.ModulTypes.OESREMOTECONTROL: sRet = "OER"; break;
                case MessagingTypes.ModulTypes.ORDERENTRYSERVICE: sRet = "OES"; break;
                case MessagingTypes.ModulTypes.QUALITYSAFEGUARDIANSERVICE: sRet = "CSS"; break;
                case MessagingTypes.ModulTypes.IMPORTSERVICE: sRet = "IPS"; break;
                case MessagingTypes.ModulTypes.LDTIMPORTDLL: sRet = "LDI"; break;
                case MessagingTypes.ModulTypes.HL7IMPORTDLL: sRet = "HLI"; break;
                case MessagingTypes.ModulTypes.ASTMIMPORTDLL: sRet = "AMI"; break;
                case MessagingTypes.ModulTypes.HCTSIMPORTDLL: sRet = "HCT"; break;
                case MessagingTypes.ModulTypes.IXSERVIMPORTDLL: sRet = "IXS"; break;
                case MessagingTypes.ModulTypes.LABORDERIMPORTDLL: sRet = "LOI"; break;
                case MessagingTypes.ModulTypes.STARNETIMPORTDLL: sRet = "SNI"; break;
                case MessagingTypes.ModulTypes.CSVIMPORTDLL: sRet = "CVI"; break;
                case MessagingTypes.ModulTypes.SORTPROIMPORT: sRet = "SPI"; break;
                case MessagingTypes.ModulTypes.LDT3IMPORT: sRet = "L3I"; break;
                case MessagingTypes.ModulTypes.DIMUSIMPORT: sRet = "DMS"; break;
                case MessagingTypes.ModulTypes.LABACCESSIMPORT: sRet = "LCI"; break;
                case MessagingTypes.ModulTypes.SARSTEDTIMPORT: sRet = "STS"; break;
                case MessagingTypes.ModulTypes.HOUSEKEEPERSERVICE: sRet = "HKS"; break;
                case MessagingTypes.ModulTypes.EXPORTSERVICE: sRet = "EPS"; break;
                case MessagingTypes.ModulTypes.ORDERMANAGERSERVICE: sRet = "OMS"; break;
                case MessagingTypes.ModulTypes.ARCHIMEDISIMPORTSERVICE: sRet = "ARI"; break;
                case MessagingTypes.ModulTypes.ORDERTREATMENTSERVICE: sRet = "OTS"; break;
                case MessagingTypes.ModulTypes.DATACENTERCLEANUP: sRet = "DCL"; break;
                case MessagingTypes.ModulTypes.LICENSESERVICE: sRet = "LIC"; break;
                case MessagingTypes.ModulTypes.UPDATESERVICE: sRet = "UPS"; break;
                case MessagingTypes.ModulTypes.BGCONVERTERSERVICE: sRet = "BGC"; break;
                case MessagingTypes.ModulTypes.PRINTSERVICE: sRet = "PRS"; break;
                case MessagingTypes.ModulTypes.FORMDESIGNERSERVICE: sRet = "FDS"; break;
                case MessagingTypes.ModulTypes.APPLICATIONSTARTERSERVICE: sRet = "ASS"; break;
                //Wizard (Formdesigner) Module
                case MessagingTypes.ModulTypes.WIZARD_FORMMANAGER: sRet = "WFO"; break;
                case MessagingTypes.ModulTypes.WIZARD_ADREMACONFIGURATOR: sRet = "WAD"; break;
                case MessagingTypes.ModulTypes.WIZARD_DBMANAGER: sRet = "WDB"; break;
                case MessagingTypes.ModulTypes.WIZARD_RULESCONFIGURATOR: sRet = "WCH"; break;
                case MessagingTypes.ModulTypes.WIZARD_FILEMANAGER: sRet = "WFI"; break;
                case MessagingTypes.ModulTypes.WIZARD_BARCODECONFIGURATOR: sRet = "WBA"; break;
                case MessagingTypes.ModulTypes.WIZARD_EDITOR: sRet = "WED"; break;
                case MessagingTypes.ModulTypes.WIZARD_CONVERTER: sRet = "WCO"; break;
                case MessagingTypes.ModulTypes.WIZARD_TESTTOOLS: sRet = "WTE"; break;
                case MessagingTypes.ModulTypes.WIZARD_OLRCONFIGURATOR: sRet = "WOL"; break;
                // Listen
                case MessagingTypes.ModulTypes.LISTENER: sRet = "LIS"; break;
                // Test Modules
                case MessagingTypes.ModulTypes.TESTER: sRet = "TES"; break;
                case MessagingTypes.ModulTypes.MANAGER: sRet = "MGR"; break;
                case MessagingTypes.ModulTypes.WORKER: sRet = "WRK"; break;
                // Alle sonstige Module (Labelprofi, LabCtl)
                case MessagingTypes.ModulTypes.BACKGROUNDWORKER: sRet = "BWK"; break;
                case MessagingTypes.ModulTypes.ALL_UI_MODULS: sRet = "ALL"; break;
                case MessagingTypes.ModulTypes.BARCODE: sRet = "BAR"; break;
                #endregion
                #region Protocol
                case MessagingTypes.ModulTypes.RULEBASE: sRet = "CHK"; break;
                case MessagingTypes.ModulTypes.REQUEST: sRet = "ASK"; break;
                case MessagingTypes.ModulTypes.LG: sRet = "LGD"; break;
                case MessagingTypes.ModulTypes.SPEZIAL: sRet = "ICR"; break;
                case MessagingTypes.ModulTypes.MARK: sRet = "MAR"; break;
                case MessagingTypes.ModulTypes.ADREMA: sRet = "ADR"; break;
                // No code is assigned here, so sRet stays "".
                case MessagingTypes.ModulTypes.KOPF: break;
                case MessagingTypes.ModulTypes.INSERT: sRet = "INS"; break;
                case MessagingTypes.ModulTypes.MODULO11: sRet = "M11"; break;
                case MessagingTypes.ModulTypes.IMAGEINFO: sRet = "IMI"; break;
                case MessagingTypes.ModulTypes.DIALOG: sRet = "DIA"; break;
                case MessagingTypes.ModulTypes.KVK: sRet = "KVK"; break;
                case MessagingTypes.ModulTypes.KADMOSM: sRet = "KAD"; break;
                case MessagingTypes.ModulTypes.KADMOSDLL: sRet = "KAD"; break;
                case MessagingTypes.ModulTypes.CORNER: sRet = "COR"; break;
                case MessagingTypes.ModulTypes.ELATDLL: sRet = "ELA"; break;
                case MessagingTypes.ModulTypes.WEBSERVICEDLL: sRet = "WSE"; break;
                case MessagingTypes.ModulTypes.FREEMARKSDLL: sRet = "FRE"; break;
                case MessagingTypes.ModulTypes.OLRDLL: sRet = "OLR"; break;
                case MessagingTypes.ModulTypes.XMLFORMSDLL: sRet = "XMF"; break;
                case MessagingTypes.ModulTypes.HTTPDLL: break;
                case MessagingTypes.ModulTypes.AUFTRAG: sRet = "AUF"; break;
                case MessagingTypes.ModulTypes.LDTEXPORT: sRet = "LDT"; break;
                case MessagingTypes.ModulTypes.LDT3EXPORT: sRet = "LD3"; break;
                case MessagingTypes.ModulTypes.LDS: sRet = "LDS"; break;
                case MessagingTypes.ModulTypes.QS: sRet = "QSF"; break;
                case MessagingTypes.ModulTypes.HL7EXPORT: sRet = "HL7"; break;
                case MessagingTypes.ModulTypes.EXPINI: break;
                case MessagingTypes.ModulTypes.ANADOK: sRet = "DOK"; break;
                case MessagingTypes.ModulTypes.DUCK: sRet = "DUC"; break;
                case MessagingTypes.ModulTypes.ALLEXPORT: sRet = "AEX"; break;
                case MessagingTypes.ModulTypes.CSV: sRet = "CSV"; break;
                case MessagingTypes.ModulTypes.ASTM: sRet = "AST"; break;
                case MessagingTypes.ModulTypes.XML: sRet = "XML"; break;
                case MessagingTypes.ModulTypes.ALL: sRet = "ALL"; break;
                case MessagingTypes.ModulTypes.DBEXPORT: sRet = "DBE"; break;
                case MessagingTypes.ModulTypes.SERIALEXPORT: sRet = "SER"; break;
                #endregion
                #region Image reading support DLL's
                case MessagingTypes.ModulTypes.SELFSIZE: sRet = "SEL"; break;
                case MessagingTypes.ModulTypes.COLORTOBW: sRet = "CBW"; break;
                case MessagingTypes.ModulTypes.RECBARCODE: sRet = "REC"; break;
                case MessagingTypes.ModulTypes.PDFIMG: sRet = "PDF"; break;
                #endregion
                default: sRet = ""; break;
            }
            return sRet;
        }

        public String GetNameFromType(MessagingTypes.ModulTypes ModuleType)
        {
            // Returns the enum member name. An undefined value comes back as its number in text
            // form.
            return ModuleType.ToString();
        }

        public Object FromBytearray(Byte[] data)
        {
            // No type list is passed on this path, unlike the overload below.
            return clComFuncs.FromBytearray(data);
        }

        /// <summary>
        /// Converts received message data that may hold only the given types
        /// </summary>
        public Object FromBytearray(Byte[] data, params Type[] AllowedTypes)
        {
            // Every type in the serialized graph must be listed, primitive or string. A closed
            // generic such as List<string> is checked as its own type and must be listed
            // explicitly.
            return clComFuncs.FromBytearray(data, new MessageDataBinder(AllowedTypes));
        }

        /// <summary>
        /// Wandelt ein Bytearray in das Objekt mit dem Datentype des Param2 um
        /// </summary>
        /// <param name="byteArray">Byte Array</param>
        /// <param name="objType">DataType of the object to convert to</param>
        /// <returns>Converted</returns>
        public Object ConvertByteArrayToObject(Byte[] byteArray, Type objType)
        {
            // Returns null on failure and records the exception in the event log, so callers must
            // check for null.
            Object obj = null;
            try
            {
                obj = clComFuncs.ConvertByteArrayToStruct(byteArray, objType);
            }
            catch (Exception e)
            {
                eventLogwriter.WriteError(String.Format("Messaging client convert data exception:\n{0}", EM_Exception.GetFullMessage(e)));
            }

            return obj;
        }

        public MessagingTypes.ComClientNode[] ConvertDataToNodes(Byte[] MessageData)
        {
            // Null data, a disallowed type or any other failure returns an empty array. Callers
            // cannot tell an empty node list from unreadable data.
            try
            {
                using (MemoryStream ms = new MemoryStream(MessageData))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // Only the node type and its array type are allowed, besides primitives and
                    // strings.
                    bf.Binder = new MessageDataBinder(new[] { typeof(MessagingTypes.ComClientNode), typeof(MessagingTypes.ComClientNode[]) });
                    return (MessagingTypes.ComClientNode[])bf.Deserialize(ms);
                }
            }
            catch
            {
                return new MessagingTypes.ComClientNode[0];
            }
        }

        /// <summary>
        /// restricts deserialization of received message data to the given types and primitive data
        /// </summary>
        private sealed class MessageDataBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// The exact types allowed in a payload, in addition to primitives and string.
            /// </summary>
            private Type[] allowedTypes;

            public MessageDataBinder(Type[] AllowedTypes)
            {
                allowedTypes = AllowedTypes;
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The name is resolved without throwing, so an unresolvable type comes back as
                // null and is rejected below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);

                // Contains compares types for equality, so a listed base type does not admit
                // derived types. A rejection throws and aborts the whole deserialization.
                if (type != null && (allowedTypes.Contains(type) || type.IsPrimitive || type == typeof(string)))
                    return type;

                throw new System.Runtime.Serialization.SerializationException(string.Format("type not allowed: {0}", typeName));
            }
        }

        public Int64 QueueLengthProtSupport
        {
            get
            {
                // This and the two counts below need a manager, which local clients do not have.
                return msgManager.SendSupportLogQueue.Count;
            }
        }

        public Int64 QueueLengthProtDebug
        {
            get
            {
                return msgManager.SendDebugLogQueue.Count;
            }
        }

        public Int64 QueueLengthMsg
        {
            get
            {
                return msgManager.SendMsgQueue.Count;
            }
        }
        #endregion
        #region log communication
        public MessagingTypes.ProtocolLevels GetProtocolLevel(Int32 DebugLevel)
        {
            // Enum.GetValues returns the values in sorted order, and Distinct drops alias members.
            // A number below the smallest level gives Exceptions and one above the largest gives
            // Internals. Otherwise the element at position DebugLevel is returned, which is the
            // level numbered DebugLevel when the values run 0, 1, 2 and on without gaps.
            MessagingTypes.ProtocolLevels[] lArr = ((MessagingTypes.ProtocolLevels[])Enum.GetValues(typeof(MessagingTypes.ProtocolLevels))).Distinct().ToArray();
            MessagingTypes.ProtocolLevels last = lArr.LastOrDefault();
            MessagingTypes.ProtocolLevels first = lArr.FirstOrDefault();
            if (DebugLevel < (Int32)first)
                return MessagingTypes.ProtocolLevels.Exceptions;
            if ((Int32)last < DebugLevel)
                return MessagingTypes.ProtocolLevels.Internals;
            return (MessagingTypes.ProtocolLevels)lArr.GetValue(DebugLevel);
        }

        public void SetAdditionalLogFunction(LoggingDelegate Delegate)
        {
            // Replaces any earlier callback. Passing null turns the extra log off.
            AdditionaLogFunction = Delegate;
        }

        public void FlushLogs()
        {
            // Debug lines are flushed only while debugging is on, then support lines. Restarting
            // the one-shot timer here keeps the automatic cycle going. After Dispose the timer is
            // null and is not restarted.
            if ((Int32)eDebuggingLevel != 0)
                FlushDebug();
            FlushLog();
            if (autoFlushLogTimer != null)
                autoFlushLogTimer.Start();
        }

        #region Support log (diag.exe)

        /// <summary>
        /// Schreibt eine Zeile ins Support Protokoll
        /// </summary>
        /// <param name="line">Protokolltext</param>
        /// <returns>false bei fehlerhaftem Protokolltext, ansonsten true</returns>
        public Boolean WriteSingleLogLineErrors(String line)
        {
            // Errors level, the most restrictive of the three convenience levels used in this
            // class.
            return WriteSingleLogLine(MessagingTypes.ProtocolLevels.Errors, line);
        }

        /// <summary>
        /// Schreibt eine Zeile ins Support Protokoll
        /// </summary>
        /// <param name="line">Protokolltext</param>
        /// <returns>false bei fehlerhaftem Protokolltext, ansonsten true</returns>
        public Boolean WriteSingleLogLineImportants(String line)
        {
            return WriteSingleLogLine(MessagingTypes.ProtocolLevels.Importants, line);
        }

        /// <summary>
        /// Schreibt eine Zeile ins Support Protokoll
        /// </summary>
        /// <param name="line">Protokolltext</param>
        /// <returns>false bei fehlerhaftem Protokolltext, ansonsten true</returns>
        public Boolean WriteSingleLogLineAll(String line)
        {
            // "All" maps to the Informations level.
            return WriteSingleLogLine(MessagingTypes.ProtocolLevels.Informations, line);
        }

        /// <summary>
        /// Schreibt eine Zeile ins Support Protokoll
        /// </summary>
        /// <param name="line">Protokolltext</param>
        /// <param name="DebugLevel">Protokolllevel</param>
        /// <returns>false bei fehlerhaftem Protokolltext, ansonsten true</returns>
        public Boolean WriteSingleLogLine(MessagingTypes.ProtocolLevels DebugLevel, String line)
        {
            // Returns false once Dispose has started. A filtered line still returns true, and
            // false also means the text exceeded 1048576 characters.
            if (bInClose)
                return false;
            WriteToAdditionalLog(DebugLevel, line);
            // Buffered lines are flushed before the filter so they land in the protocol ahead of
            // this line.
            FlushLog();
            // A line whose level number exceeds eLogLevel is skipped but still reported as
            // written.
            if ((Int32)DebugLevel > (Int32)eLogLevel)
                return true;
            if (line.Length > 1048576)
                return false;

            DateTime dt = DateTime.Now;
            // Goes to the manager's support queue when remote logging applies, otherwise straight
            // to the local writer. Errors on either path are logged and swallowed, so the result
            // stays true.
            if (LogRemote)
            {
                try
                {
                    MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt,
                        MessagingTypes.ProtocolItemTypes.WriteSingleProtocolLine, MediaRes.ProtLevelShorts[(int)DebugLevel] + line, dt, MessagingTypes.ProtocolTypes.Logging);
                    AddProtListSupport(msgPrt);
                }
                catch (CommunicationObjectFaultedException e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client type {0} WriteSingleLogLine communicationfaultedexception:\n{1}",
                        clComClientDescriptionPrt.ModuleType, EM_Exception.GetFullMessage(e)));
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client type {0} WriteSingleLogLine exception:\n{1}",
                        clComClientDescriptionPrt.ModuleType, EM_Exception.GetFullMessage(e)));
                }
            }
            else
            {
                try
                {
                    localProt.WriteSingleProtocolLine(MediaRes.ProtLevelShorts[(int)DebugLevel] + line, dt, MessagingTypes.ProtocolTypes.Logging);
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client type {0} local WriteSingleLogLine exception:\n{1}",
                        clComClientDescriptionPrt.ModuleType, EM_Exception.GetFullMessage(e)));
                }
            }
            return true;

        }

        /// <summary>
        /// Zeile ins Support-Protokoll schreiben
        /// </summary>
        /// <param name="line">Text</param>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean AddLogLineErrors(String line)
        {
            return AddLogLine(MessagingTypes.ProtocolLevels.Errors, line);
        }

        /// <summary>
        /// Zeile ins Support-Protokoll schreiben
        /// </summary>
        /// <param name="line">Text</param>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean AddLogLineImportants(String line)
        {
            return AddLogLine(MessagingTypes.ProtocolLevels.Importants, line);
        }

        /// <summary>
        /// Zeile ins Support-Protokoll schreiben
        /// </summary>
        /// <param name="line">Text</param>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean AddLogLineAll(String line)
        {
            return AddLogLine(MessagingTypes.ProtocolLevels.Informations, line);
        }

        /// <summary>
        /// Zeile ins Support Protokoll schreiben
        /// </summary>
        /// <param name="DebugLevel">protocol level</param>
        /// <param name="line">text to write</param>
        /// <returns>true everytimes or an exception</returns>
        public Boolean AddLogLine(MessagingTypes.ProtocolLevels DebugLevel, String line)
        {
            // Buffers the line instead of writing it. There is no closing check, so lines added
            // after Dispose stay in the buffer because FlushLog returns early.
            WriteToAdditionalLog(DebugLevel, line);
            if ((Int32)DebugLevel > (Int32)eLogLevel)
                return true;
            if (line.Length > 1048576)
                return false;

            lock (liszLogLines)
            {
                // The timestamp is taken when the line is added, not when it is flushed.
                liszLogLines.Add(FormatProtLine(MediaRes.ProtLevelShorts[(int)DebugLevel] + line, DateTime.Now));
                #region Logzeilen an den Service
                // The flush happens when the count exceeds MaxBlockLength, not when it reaches it:
                // with the default 4096, the 4097th line triggers it. FlushLog locks the same list
                // again, which works because Monitor is reentrant.
                if (liszLogLines.Count > MaxBlockLength)
                {
                    FlushLog();
                }
                #endregion
            }
            return true;

        }
        /// <summary>
        /// Startet einen Protokollblock im Support Log
        /// </summary>
        /// <param name="block">Block</param>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean StartLogBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems)
        {
            // Returns false while closing. Pending buffered lines are flushed first, so they
            // appear before the block start instead of inside the new block.
            if (bInClose)
                return false;
            FlushLog();
            DateTime dt = DateTime.Now;
            if (LogRemote)
            {
                try
                {
                    MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt, MessagingTypes.ProtocolItemTypes.StartProtocolBlock,
                        ProtKeyItems, dt, MessagingTypes.ProtocolTypes.Logging);
                    AddProtListSupport(msgPrt);
                }
                catch (CommunicationObjectFaultedException e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client StartLogBlock communicationfaultedexception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client StartLogBlock exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
            else
            {
                try
                {
                    localProt.StartProtocolBlock(ProtKeyItems, dt, MessagingTypes.ProtocolTypes.Logging);
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client local StartLogBlock exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
            return true;
        }

        /// <summary>
        /// Beendet einen Protokollblock im Support Log
        /// </summary>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean CloseLogBlock()
        {
            // Pending lines are flushed into the current block before its close marker is written.
            if (bInClose)
                return false;
            FlushLog();
            DateTime dt = DateTime.Now;
            if (LogRemote)
            {
                try
                {
                    MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt, MessagingTypes.ProtocolItemTypes.CloseProtocolBlock,
                        dt, MessagingTypes.ProtocolTypes.Logging);
                    AddProtListSupport(msgPrt);
                }
                catch (CommunicationObjectFaultedException e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client type {0} CloseLogBlock communicationfaultedexception:\n{1}",
                        clComClientDescriptionPrt.ModuleType, EM_Exception.GetFullMessage(e)));
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client type {0} CloseLogBlock exception:\n{1}",
                        clComClientDescriptionPrt.ModuleType, EM_Exception.GetFullMessage(e)));
                }
            }
            else
            {
                try
                {
                    localProt.CloseProtocolBlock(dt, MessagingTypes.ProtocolTypes.Logging);
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client type {0} local CloseLogBlock exception:\n{1}",
                        clComClientDescriptionPrt.ModuleType, EM_Exception.GetFullMessage(e)));
                }
            }
            return true;
        }

        #endregion

        #region Debug Log (Interpreter)
        /// <summary>
        /// Zeile im Debug Protokoll schreiben
        /// </summary>
        /// <param name="line">Text</param>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean AddDebuggingLineErrors(String line)
        {
            return AddDebuggingLine(MessagingTypes.ProtocolLevels.Errors, line);
        }

        /// <summary>
        /// Zeile im Debug Protokoll schreiben
        /// </summary>
        /// <param name="line">Text</param>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean AddDebuggingLineImportants(String line)
        {
            return AddDebuggingLine(MessagingTypes.ProtocolLevels.Importants, line);
        }

        /// <summary>
        /// Zeile im Debug Protokoll schreiben
        /// </summary>
        /// <param name="line">Text</param>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean AddDebuggingLineAll(String line)
        {
            return AddDebuggingLine(MessagingTypes.ProtocolLevels.Informations, line);
        }

        /// <summary>
        /// Zeile im Debug Protokoll schreiben
        /// </summary>
        /// <param name="DebugLevel">Debug level</param>
        /// <param name="line">text to write</param>
        /// <returns>true erverytimes or an exception</returns>
        public Boolean AddDebuggingLine(MessagingTypes.ProtocolLevels DebugLevel, String line)
        {
            // With debugging off (level 0) every debug method returns true at once. Debug lines
            // are never passed to the additional log callback.
            if ((Int32)eDebuggingLevel == 0)
                return true;
            if ((Int32)DebugLevel > (Int32)eDebuggingLevel)
                return true;
            if (line.Length > 1048576)
                return false;

            // The overflow is detected inside the lock but handled after the lock is released.
            // CloseDebuggingBlock flushes the buffer, then StartDebuggingBlock reopens with the
            // last key items. A long block thus becomes a series of blocks with the same keys,
            // each holding at most MaxBlockLength + 1 buffered lines.
            Boolean restartBlock = false;
            lock (liszDebugLines)
            {
                liszDebugLines.Add(FormatProtLine(MediaRes.ProtLevelShorts[(int)DebugLevel] + line, DateTime.Now));
                #region Logzeilen an den Service
                if (liszDebugLines.Count > MaxBlockLength)
                {
                    restartBlock = true;
                }
                #endregion
            }
            if (restartBlock)
            {
                CloseDebuggingBlock();
                StartDebuggingBlock(LastProtKeyItemsDebug);
            }
            return true;
        }

        /// <summary>
        /// Schreibt eine Zeile ins Debug Protokoll
        /// </summary>
        /// <param name="line">Protokolltext</param>
        /// <returns>false bei fehlerhaftem Protokolltext, ansonsten true</returns>
        public Boolean WriteSingleDebuggingLineErrors(String line)
        {
            return WriteSingleDebuggingLine(MessagingTypes.ProtocolLevels.Errors, line);
        }

        /// <summary>
        /// Schreibt eine Zeile ins Debug Protokoll
        /// </summary>
        /// <param name="line">Protokolltext</param>
        /// <returns>false bei fehlerhaftem Protokolltext, ansonsten true</returns>
        public Boolean WriteSingleDebuggingLineImportants(String line)
        {
            return WriteSingleDebuggingLine(MessagingTypes.ProtocolLevels.Importants, line);
        }

        /// <summary>
        /// Schreibt eine Zeile ins Debug Protokoll
        /// </summary>
        /// <param name="line">Protokolltext</param>
        /// <returns>false bei fehlerhaftem Protokolltext, ansonsten true</returns>
        public Boolean WriteSingleDebuggingLineAll(String line)
        {
            return WriteSingleDebuggingLine(MessagingTypes.ProtocolLevels.Informations, line);
        }

        /// <summary>
        /// Schreibt eine Zeile ins Debug Protokoll
        /// </summary>
        /// <param name="line">Protokolltext</param>
        /// <param name="DebugLevel">Protokolllevel</param>
        /// <returns>false bei fehlerhaftem Protokolltext, ansonsten true</returns>
        public Boolean WriteSingleDebuggingLine(MessagingTypes.ProtocolLevels DebugLevel, String line)
        {
            // The buffer is flushed even when this line is then filtered out, so earlier buffered
            // lines always precede it.
            if ((Int32)eDebuggingLevel == 0)
                return true;
            FlushDebug();
            if ((Int32)DebugLevel > (Int32)eDebuggingLevel)
                return true;
            if (line.Length > 1048576)
                return false;

            DateTime dt = DateTime.Now;
            // Uses the debug queue when remote debugging applies, otherwise the local writer.
            // Errors are logged and the method still returns true.
            if (DebugRemote)
            {
                try
                {
                    MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt,
                        MessagingTypes.ProtocolItemTypes.WriteSingleProtocolLine, MediaRes.ProtLevelShorts[(int)DebugLevel] + line, dt, MessagingTypes.ProtocolTypes.Debugging);
                    AddProtListDebug(msgPrt);
                }
                catch (CommunicationObjectFaultedException e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client WriteSingleDebuggingLine communicationfaultedexception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client WriteSingleDebuggingLine exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
            else
            {
                try
                {
                    localProt.WriteSingleProtocolLine(MediaRes.ProtLevelShorts[(int)DebugLevel] + line, dt, MessagingTypes.ProtocolTypes.Debugging);
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client local WriteSingleDebuggingLine exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
            return true;

        }

        /// <summary>
        /// Startet einen Protokollblock im Debug Protokoll
        /// </summary>
        /// <param name="block">Block</param>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean StartDebuggingBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems)
        {
            // The key items are remembered in both modes so that AddDebuggingLine can restart the
            // block after an overflow.
            if ((Int32)eDebuggingLevel == 0)
                return true;
            LastProtKeyItemsDebug = ProtKeyItems;
            FlushDebug();
            DateTime dt = DateTime.Now;
            if (DebugRemote)
            {
                try
                {
                    MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt, MessagingTypes.ProtocolItemTypes.StartProtocolBlock,
                        ProtKeyItems, dt, MessagingTypes.ProtocolTypes.Debugging);
                    AddProtListDebug(msgPrt);
                }
                catch (CommunicationObjectFaultedException e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client StartDebuggingBlock communicationfaultedexception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client StartDebuggingBlock exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
            else
            {
                try
                {
                    localProt.StartProtocolBlock(ProtKeyItems, dt, MessagingTypes.ProtocolTypes.Debugging);
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client local StartDebuggingBlock exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
            return true;
        }

        /// <summary>
        /// Beendet einen Protokollblock im Debug Protokoll
        /// </summary>
        /// <returns>Immer true bzw. eine Exception</returns>
        public Boolean CloseDebuggingBlock()
        {
            if ((Int32)eDebuggingLevel == 0)
                return true;
            // Pending debug lines are flushed into the current block before it closes.
            FlushDebug();
            DateTime dt = DateTime.Now;
            if (DebugRemote)
            {
                try
                {
                    MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt, MessagingTypes.ProtocolItemTypes.CloseProtocolBlock,
                        dt, MessagingTypes.ProtocolTypes.Debugging);
                    AddProtListDebug(msgPrt);
                }
                catch (CommunicationObjectFaultedException e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client CloseDebuggingBlock communicationfaultedexception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client CloseDebuggingBlock exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
            else
            {
                try
                {
                    localProt.CloseProtocolBlock(dt, MessagingTypes.ProtocolTypes.Debugging);
                }
                catch (Exception e)
                {
                    eventLogwriter.WriteError(String.Format("Messaging client local CloseDebuggingBlock exception:\n{0}", EM_Exception.GetFullMessage(e)));
                }
            }
            return true;
        }

        #endregion
        public Int32 LocalLogCycle
        {
            // Reads straight from the manager, so it needs a non-local client.
            get { return msgManager.LocalLogCycle; }
        }

        public Boolean IsConnected
        {
            // Always false for local clients, which have no manager.
            get { return msgManager != null && msgManager.IsConnected; }
        }

        public Thread MainThread
        {
            // Reads straight from the manager, so it needs a non-local client.
            get { return msgManager.MainThread; }
        }


        public String LogFile
        {
            get
            {
                // Only local clients report the local support-log path. Others get "".
                if (LocalClient)
                    return localProt.GetLogFilePath(MessagingTypes.ProtocolTypes.Logging);
                return "";
            }
        }

        public MessagingTypes.ProtocolLevels LogLevel
        {
            get { return eLogLevel; }
            // Affects only lines logged afterwards. Lines already buffered are flushed regardless
            // of the new level.
            set { eLogLevel = value; }
        }

        public MessagingTypes.ProtocolLevels DebuggingLevel
        {
            get { return eDebuggingLevel; }
            set { }
        }
        #region support functions

        private void autoFlushLogTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread, concurrently with logging calls on other threads. The list
            // locks keep the buffers consistent.
            FlushLogs();
        }

        private void ComputeMD5(ref MessagingTypes.ComIntMsg911 comIntMsg)
        {
            try
            {
                // The hash is computed by the helper with 0 as second argument. On failure the
                // error is logged and the message is queued with whatever MD5Hash it already
                // carried.
                Byte[] arr = clComFuncs.ComputeMD5Hash(comIntMsg, 0);
                comIntMsg.MD5Hash = arr;
            }
            catch (Exception e)
            {
                eventLogwriter.WriteError(String.Format("Messaging client compute MD5 exception:\n{0}", EM_Exception.GetFullMessage(e)));
            }
        }

        private Boolean LogRemote
        {
            // Remote support logging needs a manager, a non-local client, and local support
            // logging turned off.
            get { return msgManager != null && !LogSupportLocal && !LocalClient; }
        }

        private void FlushLog()
        {
            // Does nothing once closing has started, so lines still buffered at that point are
            // never written.
            if (bInClose)
                return;

            lock (liszLogLines)
            {
                if (liszLogLines.Count > 0)
                {
                    if (LogRemote)
                    {
                        try
                        {
                            // Remote path: all buffered lines travel as one AddProtocolLines item.
                            // A FlushLog item follows in the finally block, even when queuing the
                            // lines failed.
                            MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt,
                                MessagingTypes.ProtocolItemTypes.AddProtocolLines, liszLogLines, DateTime.Now, MessagingTypes.ProtocolTypes.Logging);
                            AddProtListSupport(msgPrt);
                        }
                        catch (CommunicationObjectFaultedException e)
                        {
                            eventLogwriter.WriteError(String.Format("Messaging client FlushLog communicationfaultedexception:\n{0}", EM_Exception.GetFullMessage(e)));
                        }
                        catch (Exception e)
                        {
                            eventLogwriter.WriteError(String.Format("Messaging client FlushLog exception:\n{0}", EM_Exception.GetFullMessage(e)));
                        }
                        finally
                        {
                            try
                            {
                                MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt,
                                    MessagingTypes.ProtocolItemTypes.FlushLog, MessagingTypes.ProtocolTypes.Logging);
                                AddProtListSupport(msgPrt);
                            }
                            catch (Exception e)
                            {
                                eventLogwriter.WriteError(String.Format("Messaging client remote FlushLog exception:\n{0}", EM_Exception.GetFullMessage(e)));
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // Local path: the same two steps go to the local writer, with the
                            // flush also in a finally block.
                            localProt.AddProtocolLines(liszLogLines, DateTime.Now, MessagingTypes.ProtocolTypes.Logging);
                        }
                        catch (Exception e)
                        {
                            eventLogwriter.WriteError(String.Format("Messaging client FlushLog exception:\n{0}", EM_Exception.GetFullMessage(e)));
                        }
                        finally
                        {
                            try
                            {
                                localProt.FlushLog(MessagingTypes.ProtocolTypes.Logging);
                            }
                            catch (Exception e)
                            {
                                eventLogwriter.WriteError(String.Format("Messaging client local FlushLog exception:\n{0}", EM_Exception.GetFullMessage(e)));
                            }
                        }
                    }
                    // The buffer is cleared even when the handoff failed, so failed lines are
                    // dropped rather than retried.
                    liszLogLines.Clear();
                }
            }
        }

        private void WriteToAdditionalLog(MessagingTypes.ProtocolLevels ProtocolLevel, String Text)
        {
            // Prefixes the text with the level short and the current time. With an English culture
            // the result looks like "14:03:07.045 * " plus the prefixed text; ToLongTimeString
            // follows the current culture.
            if (AdditionaLogFunction != null)
            {
                String ProtText = MediaRes.ProtLevelShorts[(Int32)ProtocolLevel] + Text;
                AdditionaLogFunction((MessagingTypes.ProtocolLevels)ProtocolLevel, string.Format("{0}.{1:D3} * {2}", DateTime.Now.ToLongTimeString(), DateTime.Now.Millisecond, ProtText));
            }
        }

        private Boolean AddProtListSupport(MessagingTypes.ProtocolItem911 msgPrt)
        {
            // Once the support queue holds more than 256 MiB, the item is spilled to disk if the
            // temp drive has room. Otherwise the host gets a stop request. In both cases the item
            // is still queued and the method returns true.
            if (CheckNeedSerialize(msgManager.SupportLogQueueSize))
            {
                if (CheckDiscMem())
                    SerializePrtItem(msgPrt);
                else
                    InformOutOfMemory();
            }
            // The size is measured after any spill, so a spilled item's emptied Line and Lines are
            // what get counted. Interlocked keeps the shared counter consistent under concurrent
            // adds.
            long memSize = msgPrt.SetMemSize();
            Interlocked.Add(ref msgManager.SupportLogQueueSize, memSize);
            msgManager.SendSupportLogQueue.Enqueue(msgPrt);
            // Wakes the manager's log sender thread for the newly queued item.
            msgManager.SendEventLog.Set();
            return true;
        }

        private Boolean DebugRemote
        {
            // Remote debug logging needs a manager, a non-local client, and local debug logging
            // turned off.
            get { return msgManager != null && !LogDebugLocal && !LocalClient; }
        }

        private void FlushDebug()
        {
            if ((Int32)eDebuggingLevel == 0)
                return;

            // The lock has no braces and covers the following if statement, which holds the whole
            // flush.
            lock (liszDebugLines)
            if (liszDebugLines.Count > 0)
            {
                // Falls back to the local writer only when both remote queue calls throw, because
                // AddProtListDebug returns true whenever it returns at all.
                Boolean bLocalFlush = true;
                if (DebugRemote)
                {
                    try
                    {
                        MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt,
                            MessagingTypes.ProtocolItemTypes.AddProtocolLines, liszDebugLines, DateTime.Now, MessagingTypes.ProtocolTypes.Debugging);
                        if (AddProtListDebug(msgPrt))
                        {
                            bLocalFlush = false;
                        }
                    }
                    catch (CommunicationObjectFaultedException e)
                    {
                        eventLogwriter.WriteError(String.Format("Messaging client FlushDebug communicationfaultedexception:\n{0}", EM_Exception.GetFullMessage(e)));
                    }
                    catch (Exception e)
                    {
                        eventLogwriter.WriteError(String.Format("Messaging client FlushDebug exception:\n{0}", EM_Exception.GetFullMessage(e)));
                    }
                    finally
                    {
                        try
                        {
                            MessagingTypes.ProtocolItem911 msgPrt = new MessagingTypes.ProtocolItem911(clComClientDescriptionPrt,
                                MessagingTypes.ProtocolItemTypes.FlushLog, MessagingTypes.ProtocolTypes.Debugging);
                            if (AddProtListDebug(msgPrt))
                            {
                                bLocalFlush = false;
                            }
                        }
                        catch (Exception e)
                        {
                            eventLogwriter.WriteError(String.Format("Messaging client local FlushDebug exception:\n{0}", EM_Exception.GetFullMessage(e)));
                        }
                    }
                }
                if (bLocalFlush)
                {
                    try
                    {
                        localProt.AddProtocolLines(liszDebugLines, DateTime.Now, MessagingTypes.ProtocolTypes.Debugging);
                    }
                    catch (Exception e)
                    {
                        eventLogwriter.WriteError(String.Format("Messaging client local FlushDebug exception:\n{0}", EM_Exception.GetFullMessage(e)));
                    }
                    finally
                    {
                        try
                        {
                            localProt.FlushLog(MessagingTypes.ProtocolTypes.Debugging);
                        }
                        catch (Exception e)
                        {
                            eventLogwriter.WriteError(String.Format("Messaging client local FlushDebug exception:\n{0}", EM_Exception.GetFullMessage(e)));
                        }
                    }
                }
                // The buffer is cleared whichever path was taken and whether or not it succeeded.
                liszDebugLines.Clear();
            }
        }

        private Boolean AddProtListDebug(MessagingTypes.ProtocolItem911 msgPrt)
        {
            // Same spill rule as the support queue, checked against the debug queue's byte
            // counter. Here the item is queued before its size is added to the counter.
            if (CheckNeedSerialize(msgManager.DebugLogQueueSize))
            {
                if (CheckDiscMem())
                    SerializePrtItem(msgPrt);
                else
                    InformOutOfMemory();
            }
            msgManager.SendDebugLogQueue.Enqueue(msgPrt);
            long memSize = msgPrt.SetMemSize();
            Interlocked.Add(ref msgManager.DebugLogQueueSize, memSize);
            msgManager.SendEventLog.Set();
            return true;
        }

        private long GetFreeDriveSpace(string driveName)
        {
            // Compares against DriveInfo.Name in the "C:\" form that Path.GetPathRoot gives for
            // local paths, ignoring case. Returns -1 when no drive matches, as for a UNC root.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                if (string.Compare(drive.Name, driveName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return drive.AvailableFreeSpace;
                }
            }
            return -1;
        }

        private long GetTotalDriveSpace(string driveName)
        {
            // Same drive match as above, returning the total size, or -1 when no drive matches.
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                if (string.Compare(drive.Name, driveName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return drive.TotalSize;
                }
            }
            return -1;
        }

        private void InformOutOfMemory()
        {
            // Builds a process-control message (type 103) addressed to this client's own identity,
            // holding one Stop control for its main module type and module ID. The message is
            // raised on the receive event directly instead of being queued, so the host's handler
            // sees a stop request even while the queues are backed up. It uses up one message ID.
            MessagingTypes.ComIntMsg911 comIntMsg = new MessagingTypes.ComIntMsg911();
            comIntMsg.SenderMainType = clComClientDescriptionMsg.MainModuleType;
            comIntMsg.SenderModuleType = clComClientDescriptionMsg.ModuleType;
            comIntMsg.SenderID = clComClientDescriptionMsg.ModuleID;
            comIntMsg.SenderThread = clComClientDescriptionMsg.ModuleThreadID;
            comIntMsg.SenderIP = clComClientDescriptionMsg.ModuleIP;
            comIntMsg.SenderGUID = clComClientDescriptionMsg.MainModuleGUID;
            comIntMsg.SenderIdent = clComClientDescriptionMsg.MainModuleIdent;
            comIntMsg.SenderTime = DateTime.Now;
            comIntMsg.SenderClientMessageID = lMessageID;
            comIntMsg.ReceiverGUID = clComClientDescriptionMsg.MainModuleGUID;
            comIntMsg.ReceiverID = clComClientDescriptionMsg.ModuleID;
            comIntMsg.ReceiverMainType = clComClientDescriptionMsg.MainModuleType;
            comIntMsg.ReceiverThread = clComClientDescriptionMsg.ModuleThreadID;
            comIntMsg.MessageType = 103;

            List<MessagingTypes.ProcessControl> controlArray = new List<MessagingTypes.ProcessControl>();
            String txt = TCORE.MsgMessagingOutOfMemory;
            controlArray.Add(new MessagingTypes.ProcessControl(MessagingTypes.ProcessControlType.Stop, (MessagingTypes.ModulTypes)clComClientDescriptionMsg.MainModuleType, clComClientDescriptionMsg.ModuleID, txt, null));
            comIntMsg.MessageText = txt;
            comIntMsg.MessageData = clComFuncs.ToBytearray(controlArray);
            IncreaseID(ref lMessageID);
            //Fire Event
            HandleReceiveMessagesEvent(this, new MessagingTypes.HandleRcvEventArgs(comIntMsg));
        }

        /// <summary>
        /// Check Disc Space on temporary directory that is that is used for serializing log items.
        /// < 4Gb or < 10% avail
        /// </summary>
        /// <returns></returns>
        private bool CheckDiscMem()
        {
            // Both values are -1 when the drive is not found, which fails the 4 GiB check. Space
            // is enough only with at least 4 GiB free and at least 10 percent of the drive free. A
            // 500 GiB drive with 40 GiB free (8 percent) fails; a 100 GiB drive with 12 GiB free
            // passes.
            long totalSpace = GetTotalDriveSpace(Path.GetPathRoot(LocalTempLogFolder));
            long freeSpace = GetFreeDriveSpace(Path.GetPathRoot(LocalTempLogFolder));
            // The long cast comes first because 4 * 1024 * 1024 * 1024 does not fit in Int32.
            if (freeSpace < (long)4 * 1024 * 1024 * 1024)
                return false;
            if ((double)freeSpace / (double)totalSpace * 100 < 10)
                return false;
            return true;
        }

        private bool CheckNeedSerialize(Int64 QueueSize)
        {
            // The messaging service itself never spills log items.
            if (clComClientDescriptionMsg.MainModuleType == (int)MessagingTypes.ModulTypes.MESSAGINGSERVICE)
                return false;
            // 256 MiB is 268435456 bytes. Only a queue strictly above that triggers spilling.
            if (QueueSize > (Int64)1024 * 1024 * 256)
                return true;
            return false;
        }

        private void SerializePrtItem(MessagingTypes.ProtocolItem911 prtItem)
        {
            try
            {
                // Each item gets its own file, named by a new GUID, under a
                // SerializedProtocolItems folder in the temp log folder. The folder is created on
                // demand.
                String FileName = Path.Combine(LocalTempLogFolder, "SerializedProtocolItems");
                Directory.CreateDirectory(FileName);
                FileName = Path.Combine(FileName, string.Format("{0}", Guid.NewGuid().ToString()));

                // Append mode on a fresh GUID name always creates a new file.
                using (FileStream fs = new FileStream(FileName, FileMode.Append))
                {
                    BinaryFormatter bFormatter = new BinaryFormatter();
                    bFormatter.Serialize(fs, prtItem);
                    //Delete line an line list to minimize remote memory use of the client which is contans max one item
                    prtItem.Line = String.Empty;
                    prtItem.Lines = new List<string>();
                    prtItem.FileOnDisc = FileName;
                }
            }
            catch (Exception e)
            {
                // On failure the item's content is replaced by a single "Content erased" line and
                // the original text is lost. The item is still queued by the caller.
                prtItem.Line = "Content erased";
                prtItem.Lines = new List<string> { prtItem.Line };
                eventLogwriter.WriteError(String.Format("Exception serializing protocol item: {0}", EM_Exception.GetFullMessage(e)));
            }
        }



        #region Hilfsfunktionen
        private void IncreaseID(ref Int64 ID)
        {
            // Wraps to 1 on reaching Int64.MaxValue, so the counter never yields MaxValue, zero or
            // a negative value.
            ID++;
            if (ID == Int64.MaxValue) ID = 1;
        }

        /// <summary>
        /// Format Zeilen addieren
        /// </summary>
        /// <param name="Line">Zeile</param>
        /// <param name="dT">Zeitstempel</param>
        /// <returns>Formatierter Text der Zeile</returns>
        private String FormatProtLine(String line, DateTime dT)
        {
            // Produces the long time, a three-digit millisecond and the line, such as
            // "14:03:07.045 " plus the line. The time part depends on the current culture.
            String sTemp = String.Format("{0}.{1:D3} {2}", dT.ToLongTimeString(), dT.Millisecond, line);
            return sTemp;
        }
        #endregion


        #endregion
        #endregion
    }
}
