/*
 * Outgoing unregister message laid out as MAC|2|exit code|text, with a null text sent as an empty
 * field.
 */
namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    public class UnregisterMessage : Message
    {
        public UnregisterMessage(int ExitCode, string Message)
        {
            this.MessageType = MessageTypes.Unregister;
            this.ExitCode = ExitCode;

            if (Message == null)
                this.Message = "";
            else
                this.Message = Message;

        }
        public string Message { get; private set; }


        public int ExitCode { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}", base.ToString(), ExitCode, Message);
        }
    }
}
