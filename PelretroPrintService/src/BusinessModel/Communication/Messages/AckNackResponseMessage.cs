/*
 * Acknowledgement message laid out as MAC|7|context|type|text: it names the message type being
 * answered, whether the answer is ACK or NACK, and an optional text. CreateFromString parses the
 * server's form and ToString produces the same layout.
 */
using System;
using System.Net;

namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    public class AckNackResponseMessage : Message
    {
        public enum ResponseTypes
        {
            None,
            ACK,
            NACK
        }

        public AckNackResponseMessage(ResponseTypes ResponseType, MessageTypes ResponseContext, string Text)
        {
            this.MessageType = MessageTypes.AckNackResponse;
            this.ResponseType = ResponseType;
            this.ResponseContext = ResponseContext;
            this.Message = Text;
        }

        /// <summary>
        /// Used by CreateFromString, which fills the properties itself.
        /// </summary>
        private AckNackResponseMessage()
        {
            this.MessageType = MessageTypes.AckNackResponse;
        }
        public ResponseTypes ResponseType { get; private set; }
        public MessageTypes ResponseContext { get; private set; }
        public string Message { get; private set; }

        /// <summary>
        /// Needs at least four '|'-separated fields. Field 2 goes through Enum.TryParse, which
        /// accepts a name or a number, so "8" gives PrintJobStart; field 3 must name None, ACK or
        /// NACK exactly or be a number. A failure in either throws ProtocolViolationException. Only
        /// field 4 becomes the text, so later '|' parts are dropped, and without it Message stays
        /// null.
        /// </summary>
        public static AckNackResponseMessage CreateFromString(string String)
        {
            AckNackResponseMessage message = new AckNackResponseMessage();


            var parameters = String.Split(new[] { "|" }, StringSplitOptions.None);

            if (parameters.Length < 4)
            {
                throw new ProtocolViolationException("AckNackResponse was not in correct format.");
            }
            MessageTypes type = MessageTypes.None;
            if (Enum.TryParse<MessageTypes>(parameters[2], out type))
            {
                message.ResponseContext = type;
            }
            else
            {
                throw new ProtocolViolationException("");
            }



            ResponseTypes responseType = ResponseTypes.None;
            if (Enum.TryParse<ResponseTypes>(parameters[3], out responseType))
            {
                message.ResponseType = responseType;
            }
            else
            {
                throw new ProtocolViolationException("");
            }

            if (parameters.Length > 4)
                message.Message = parameters[4];
            
            

            return message;
        }


        /// <summary>
        /// The context is written as its number and the response type as its name, e.g. an ACK for
        /// Register gives MAC|7|1|ACK| followed by the text; the parser above reads both forms.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}|{1}|{2}|{3}", base.ToString(), (byte)this.ResponseContext, ResponseType.ToString(), Message); ;
        }
    }
}
