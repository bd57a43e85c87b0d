/*
 * Long-poll request body; MessageType stays None, so it serializes as MAC|0|1.
 */
namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    public class LongPollingRequestContent : Message
    {
        public override string ToString()
        {
            return base.ToString() + "|" + "1";
        }
    }


}
