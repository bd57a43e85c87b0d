/*
 * Incoming notice that a print job has ended, identified by its job id.
 */
using System;
using System.Net;

namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    public class PrintJobEndMessage : Message
    {
        public PrintJobEndMessage()
        {
            MessageType = MessageTypes.PrintJobEnd;
        }





        /// <summary>
        /// Takes the job id from the third '|'-separated field; fewer than three fields throw
        /// ProtocolViolationException, and later fields are ignored.
        /// </summary>
        public static PrintJobEndMessage CreateFromString(string String)
        {
            PrintJobEndMessage message = new PrintJobEndMessage();


            var parameters = String.Split(new[] { "|" }, StringSplitOptions.None);


            if (parameters.Length < 3)
            {
                throw new ProtocolViolationException("PrintJobEndMessage was not in correct format.");
            }

            message.JobID = parameters[2];

            return message;
        }

        public string JobID { get; private set; }
    }
}
