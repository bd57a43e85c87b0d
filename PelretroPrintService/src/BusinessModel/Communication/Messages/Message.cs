/*
 * Base of all protocol messages, whose text form starts with the sender's MAC address and the
 * numeric message type, separated by '|'.
 */
using Pelretro.Extension;

namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
   
    /// <summary>
    /// These numbers are written on the wire by Message.ToString, so changing one changes the
    /// protocol.
    /// </summary>
    public enum MessageTypes
    {
        None = 0,

        Register = 1,
        Unregister = 2,
        KeepAlive = 3,
        InformationRequest = 4,
        PrinterList = 5,
        AckNackResponse = 7,
        PrintJobStart = 8,
        PrintJobInformation = 9,
        PrintJobEnd = 16

    }
    public abstract class Message
    {
        public MessageTypes MessageType { get; protected set; }

        public override string ToString()
        {
            return string.Format("{0}|{1}", MACAdress, ((byte)MessageType).ToString());
        }

        public string MACAdress { get; set; } = MACAdressProvider.GetMACAdress();
    }
}
