using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Pelretro.ScanTools.Remoting.Common;
using System.Collections;
using Pelretro;
using Pelretro.Messaging;

namespace Pelretro.ScanTools.Remoting
{
    /// <summary>
    /// A messaging server that supports remote network access for multiple clients.
    /// </summary>
    public class RemotingServer : MarshalByRefObject, IServerObject, IDisposable
    {
        #region Events
        /// <summary>
        /// The event is used to communicate with consumer sessions.
        /// </summary>
        public event EventHandler<MessageArrivedEventArgs> MessageArrived;
        #endregion

        #region Methods
        /// <summary>
        /// The Publish method notifies all client subscribers that a session status change occurred in one of the
        /// notifier messaging applications.
        /// </summary>
        /// <param name="Message">The message containing information about the session status.</param>
        public void PublishMessage(ControlMessage Message)
        {
            // notify all listeners of the event
            SafeInvokeMessageArrived(Message);
        }
        #endregion

        #region InitializeLifetimeService
        /// <summary>
        /// InitializeLifetimeService is used to configure the lifetime policy of the remote messaging server instance.
        /// A live time of zero tells the policy that no sponsor is required and it will not try to contact the client
        /// to determine whether it needs to keep the session alive (Sponsor).
        /// </summary>
        /// <returns>An infinite live time so sessions will always be connected to the client.</returns>
        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            lease.InitialLeaseTime = TimeSpan.Zero;
            return lease;
        }
        #endregion
        #region Constructor

        public RemotingServer(int Port, LoggingDelegate MessagingCallback)
        {
            port = Port;
            messaging = MessagingCallback;
        }
        #endregion
        #region Remote Server

        CoreLib coreLibPelretro = new CoreLib();
        #endregion
        #region StartServer

        public void Start(string RemotingServerName)
        {
            string methodName = "RemotingServer.StartServer";

            // return if existing reference is still in memory
            if (serverActive)
            {
                return;
            }

            Hashtable ht = new Hashtable();
            ht.Add("port", port);
            ht.Add("name", RemotingServerName);
            ht.Add("timeout", 0);

            serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;

            try
            {
                tcpChannel = new
                    TcpServerChannel(ht, serverProvider);

                try
                {
                    ChannelServices.RegisterChannel(tcpChannel, false);
                }
                catch
                {
                    tcpChannel.StopListening(null);
                    tcpChannel = null;
                    throw;
                }
                internalRef =
                    RemotingServices.Marshal(this, ht["name"].ToString());
                serverActive = true;

                messaging(String.Format("[{0}] - {1}", methodName, String.Format("{0} registered at port {1}", RemotingServerName, port)),
                    MessagingTypes.ProtocolLevels.detail);
            }
            catch (RemotingException ree)
            {
                messaging(String.Format("[{0}] - {1}", methodName, EM_Exception.GetFullMessage(ree)), MessagingTypes.ProtocolLevels.error);
            }
            catch (Exception exc)
            {
                messaging(String.Format("[{0}] - {1}", methodName, EM_Exception.GetFullMessage(exc)), MessagingTypes.ProtocolLevels.error);
            }
        }
        #endregion
        #region StopServer

        public void Stop()
        {
            string methodName = "RemotingServer.Stop";

            if (!serverActive)
            {
                messaging(String.Format("[{0}] - {1}", methodName, "messaging server not active, not unregistering"), MessagingTypes.ProtocolLevels.event1);
                return;
            }

            messaging(String.Format("[{0}] - {1}", methodName, "unregistering internal messaging server"),
                MessagingTypes.ProtocolLevels.event2);

            RemotingServices.Disconnect(this);
            try
            {
                ChannelServices.UnregisterChannel(tcpChannel);
                tcpChannel = null;
                messaging(String.Format("[{0}] - {1}", methodName, "channel unregistered"), MessagingTypes.ProtocolLevels.event2);
            }
            catch (Exception exc)
            {
                messaging(String.Format("[{0}] - {1}", methodName, EM_Exception.GetFullMessage(exc)), MessagingTypes.ProtocolLevels.error);
            }
            finally
            {
                serverActive = false;
            }
        }
        #endregion
        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (tcpChannel != null)
                    {
                        ChannelServices.UnregisterChannel(tcpChannel);
                    }
                }
            }
            disposedValue = true;
        }
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion

        #region Safe Invoke MessageArrived

        /// <summary>
        /// The SafeInvokeMessageArrived method is called within the notifier service.
        /// It calls all subscriber object's event methods.
        /// </summary>
        /// <param name="Message"></param>
        private void SafeInvokeMessageArrived(ControlMessage Message)
        {
            string methodName = "SafeInvokeMessageArrived";

            if (!serverActive)
            {
                // do nothing if service not active
                return;
            }

            // do nothing if event code not found
            EventHandler<MessageArrivedEventArgs> subscribers = MessageArrived;
            if (subscribers == null)
            {
                return;
            }

            // do nothing if session event parameters not found
            if (Message == null)
            {
                return;
            }

            EventHandler<MessageArrivedEventArgs> eventHandler = null;

            Delegate[] delegates = subscribers.GetInvocationList();

            if (delegates.Length == 0)
            {
                messaging(String.Format("[{0}] - {1}", methodName, "no message delegates found"), MessagingTypes.ProtocolLevels.event1);
                return;
            }

            foreach (Delegate d in delegates)
            {
                try
                {
                    // invoke the delegate
                    eventHandler = (EventHandler<MessageArrivedEventArgs>)d;
                    if (eventHandler == null)
                    {
                        messaging(String.Format("[{0}] - {1}", methodName, "listener does not exist"), MessagingTypes.ProtocolLevels.error);
                        continue;
                    }
                    eventHandler(this, new MessageArrivedEventArgs(Message));
                    messaging(String.Format("[{0}] - {1}", methodName,
                        String.Format("message processed {0} by {1}", Message.MessageType, eventHandler.Target)),
                        MessagingTypes.ProtocolLevels.detailMessage);
                }
                catch (Exception exc)
                {
                    // error during message delivery, remvoe delegate, process other delegates
                    MessageArrived -= eventHandler;
                    String debugMessage = String.Format("[{0}] - {1}", methodName, exc.Message);
                    messaging(debugMessage, MessagingTypes.ProtocolLevels.error);
                }
            }
        }
        #endregion

        #region Declarations
        private LoggingDelegate messaging = null;
        private int port = 0;
        TcpServerChannel tcpChannel;
        BinaryServerFormatterSinkProvider serverProvider = null;
        bool serverActive = false;
        private ObjRef internalRef = null;
        private bool disposedValue = false;
        #endregion
    }
}
