using Pelretro.Messaging;
using System.ServiceModel;

namespace Pelretro.Messaging
{
    /// <summary>
    /// definition of service callback contract for messaging
    /// </summary>
    [DeliveryRequirements(RequireOrderedDelivery = true)]
    public interface IMessagingServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void SendClientMessage911(MessagingTypes.ComIntMsg911 comMsg);

        [OperationContract(IsOneWay = true)]
        void SendClientMessage92(MessagingTypes.ComIntMsg92 comMsg);

        [OperationContract(IsOneWay = true)]
        void SendClientMessage(MessagingTypes.ComIntMsg comMsg);

        /// <summary>
        /// supporter to keep alive the connection (ping client)
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void KeepAlive();
    }
}
