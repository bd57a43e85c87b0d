/*
 * Declares the WCF contract through which a client connects, exchanges messages and sends log
 * protocol data to the service, with replies coming back over IMessagingServiceCallback. Sessions
 * are required, so every call from one client belongs to one session, and a Disconnect variant
 * ends it. Ordered delivery is required as well, so a series of one-way protocol calls (a block
 * start, its lines and its close) arrives in the order it was sent.
 */
using Pelretro.Messaging;
using System.Collections.Generic;
using System.ServiceModel;

namespace Pelretro.Messaging
{
    /// <summary>
    /// definition of service contract for messaging
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMessagingServiceCallback))]
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    public interface IMessagingService
    {
        [OperationContract]
        MessagingTypes.ConnectionResult Connect911(MessagingClientDescription911 client);

        [OperationContract]
        MessagingTypes.ConnectionResult Connect92(MessagingClientDescription92 client);

        /// <summary>
        /// Each Connect variant takes its own client description type and returns a
        /// ConnectionResult; all three are two-way, so the caller waits for that result.
        /// </summary>
        [OperationContract]
        MessagingTypes.ConnectionResult Connect(MessagingClientDescription client);

        /// <summary>
        /// Terminating and two-way: the client waits for the service to finish this call before the
        /// session closes, unlike the one-way Disconnect below.
        /// </summary>
        [OperationContract(IsTerminating = true, IsOneWay = false)]
        void Disconnect911();

        [OperationContract(IsTerminating = true, IsOneWay = false)]
        void Disconnect92();

        /// <summary>
        /// One-way and terminating, so the session ends without the client waiting for any reply.
        /// </summary>
        [OperationContract(IsTerminating = true, IsOneWay = true)]
        void Disconnect();

        /// <summary>
        /// One-way: the call returns without a reply, so errors raised while the service handles it
        /// are not reported back to the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendMessage911(MessagingTypes.ComIntMsg911 comMsg);

        [OperationContract(IsOneWay = true)]
        void SendMessage92(MessagingTypes.ComIntMsg92 comMsg);

        /// <summary>
        /// The only send operation that is two-way, so the caller gets a bool result back.
        /// </summary>
        [OperationContract]
        bool SendLocalClientList(List<MessagingClientDescription911> comClients);

        [OperationContract(IsOneWay = true)]
        void SendMessage(MessagingTypes.ComIntMsg comMsg);

        // -----------------------
        [OperationContract(IsOneWay = true)]
        void StartProtocolBlock(List<ProtocolHelper.ProtKeyItem> ProtKeyItems, System.DateTime dT, MessagingTypes.ProtocolTypes type);

        [OperationContract(IsOneWay = true)]
        void AddProtocolLines(List<string> lines, System.DateTime dT, MessagingTypes.ProtocolTypes type);

        [OperationContract(IsOneWay = true)]
        void WriteSingleProtocolLine(string line, System.DateTime dT, MessagingTypes.ProtocolTypes type);

        [OperationContract(IsOneWay = true)]
        void FlushLog(MessagingTypes.ProtocolTypes type);

        [OperationContract(IsOneWay = true)]
        void CloseProtocolBlock(System.DateTime dT, MessagingTypes.ProtocolTypes type);
                
        /// <summary>
        /// The 911 protocol operations repeat the five calls above, each with an extra leading
        /// ProtocolIdentifier argument.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void StartProtocolBlock911(MessagingTypes.ProtocolIdentifier identifier, 
            List<ProtocolHelper.ProtKeyItem> ProtKeyItems, System.DateTime dT, MessagingTypes.ProtocolTypes type);

        [OperationContract(IsOneWay = true)]
        void AddProtocolLines911(MessagingTypes.ProtocolIdentifier identifier, List<string> lines, 
            System.DateTime dT, MessagingTypes.ProtocolTypes type);

        [OperationContract(IsOneWay = true)]
        void WriteSingleProtocolLine911(MessagingTypes.ProtocolIdentifier identifier,
            string line, System.DateTime dT, MessagingTypes.ProtocolTypes type);

        [OperationContract(IsOneWay = true)]
        void FlushLog911(MessagingTypes.ProtocolIdentifier identifier, MessagingTypes.ProtocolTypes type);

        [OperationContract(IsOneWay = true)]
        void CloseProtocolBlock911(MessagingTypes.ProtocolIdentifier identifier, System.DateTime dT, MessagingTypes.ProtocolTypes type);
        // -----------------------

        /// <summary>
        /// to keep alive the connection (without inconvenient callback)
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void KeepAlive();
    }
}
