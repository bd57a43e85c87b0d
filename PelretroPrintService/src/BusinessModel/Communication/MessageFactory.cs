/*
 * Turns raw message bytes into typed message objects. GetMessage finds the type in the second
 * '|'-separated field, and getMessageType checks it against MessageTypes. The type's name then
 * selects a class in the Messages namespace, whose static factory method builds the object through
 * reflection. Bad framing or a bad type field throws ProtocolViolationException, while failures
 * inside the factory are logged and yield null.
 */
using Pelretro.Messaging;
using Pelretro.PrintService.BusinessModel.Communication.Messages;
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public class MessageFactory
    {
        Program.LoggingDelegate _loggingDelegate;

        public MessageFactory(Program.LoggingDelegate LoggingDelegate)
        {
            _loggingDelegate = LoggingDelegate;
        }

        /// <summary>
        /// Scans byte by byte and counts '|' bytes; the field between the first and second '|' is
        /// the type. For example, in the bytes of "A|5|rest", the first '|' at index 1 sets
        /// segmentStart to 2, and the second '|' at index 3 gives the segment "5". Input with fewer
        /// than two separators runs off the end and throws.
        /// </summary>
        public Message GetMessage(byte[] MessageData)
        {
            var messageType = MessageTypes.None;
            int mark = 0;
            int segmentStart = 0;
            int segmentEnd = 0;

            while (true)
            {
                if (segmentEnd >= MessageData.Length)
                {
                    string Msg = "The MessageData-structure was not in correct format. (MessageType segment not found)";
                    Log(MessagingTypes.ProtocolLevels.Fatal, Msg);
                    throw new ProtocolViolationException(Msg);
                }

                if (Convert.ToChar(MessageData[segmentEnd]).Equals('|'))
                {
                    if (mark == 1)
                    {
                        messageType = getMessageType(MessageData, segmentStart, segmentEnd);
                        break;
                    }

                    segmentStart = segmentEnd + 1;
                    mark++;
                }

                segmentEnd++;
            }

            // The InformationRequest class has no "Message" suffix. Every other type maps to its
            // name plus "Message", so PrintJobStart maps to PrintJobStartMessage.
            string messageTypeName = messageType == MessageTypes.InformationRequest ? nameof(InformationRequest) : messageType.ToString() + "Message";
            var messageObjectType = Type.GetType("Pelretro.PrintService.BusinessModel.Communication.Messages." + messageTypeName);
 

            Message Message = null;
            try
            {
                // PrintJobInformation is built from the undecoded bytes through Create. All other
                // types are ASCII-decoded first and built through CreateFromString.
                if (messageType == MessageTypes.PrintJobInformation)
                {
                    Message = messageObjectType.GetMethod("Create", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { MessageData }) as Message;
                }
                else
                {
                    Message = messageObjectType.GetMethod("CreateFromString", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { Encoding.ASCII.GetString(MessageData) }) as Message;
                }
            }
            catch (Exception anEx)
            {
                // Any failure here, including a class name that Type.GetType cannot resolve, is
                // logged and leaves Message null, so callers must handle a null result.
                Log(MessagingTypes.ProtocolLevels.Fatal, "Exception while creating Message from bytes. Data was not valid?:" + anEx.Message);
            }

            return Message;
        }

        private void Log(MessagingTypes.ProtocolLevels Level, string Text)
        {
            _loggingDelegate?.Invoke(Level, Text);
        }


        /// <summary>
        /// Parses the segment as decimal text into a byte. Non-numeric, empty or over-255 text
        /// fails TryParse and leaves 0, which the first check rejects. A parsed value must also
        /// equal a defined MessageTypes value.
        /// </summary>
        private MessageTypes getMessageType(byte[] messageData, int segmentStart, int segmentEnd)
        {
            byte[] messageTypeBytes = new byte[segmentEnd - segmentStart];
            Array.Copy(messageData, segmentStart, messageTypeBytes, 0, messageTypeBytes.Length);

            byte messageTypeAsByte = 0;
            byte.TryParse(Encoding.ASCII.GetString(messageTypeBytes), out messageTypeAsByte);

            if (messageTypeAsByte < 1)
            {
                string Msg = "The MessageData-structure was not in correct format. (Invalid MessageType, no byte-value)";
                Log(MessagingTypes.ProtocolLevels.Fatal, Msg);
                throw new ProtocolViolationException(Msg);
            }

            if (!Enum.GetValues(typeof(MessageTypes)).Cast<int>().Any(x => x == messageTypeAsByte))
            {
                string Msg = "The MessageData-structure was not in correct format. (Invalid MessageType, value was not defined)";
                Log(MessagingTypes.ProtocolLevels.Fatal, Msg);
                throw new ProtocolViolationException(Msg);
            }

            return (MessageTypes)messageTypeAsByte;
        }

    }
}
