/*
 * Incoming notice that a print job starts, identified by its job id.
 */
using System;
using System.Net;

namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    public class PrintJobStartMessage : Message
    {
        public PrintJobStartMessage()
        {
            MessageType = MessageTypes.PrintJobStart;
        }





        /// <summary>
        /// Takes the job id from the third '|'-separated field; fewer than three fields throw
        /// ProtocolViolationException, and later fields are ignored.
        /// </summary>
        public static PrintJobStartMessage CreateFromString(string String)
        {
            PrintJobStartMessage message = new PrintJobStartMessage();


            var parameters = String.Split(new[] { "|" }, StringSplitOptions.None);

            if (parameters.Length < 3)
            {
                throw new ProtocolViolationException("PrintJobStartMessage was not in correct format.");
            }
            message.JobID = parameters[2];
            return message;
        }

        public string JobID { get; private set; }
    }
}
