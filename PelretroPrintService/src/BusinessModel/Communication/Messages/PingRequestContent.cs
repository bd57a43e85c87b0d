/*
 * Ping body sent while disconnected, MAC|0|0|2, carrying CommunicationVersion for the server's
 * version check.
 */
namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    public class PingRequestContent : Message
    {
        public const int CommunicationVersion = 2;
        public override string ToString()
        {
            return base.ToString() + "|" + "0" + "|" + CommunicationVersion.ToString();
        }
    }


}
