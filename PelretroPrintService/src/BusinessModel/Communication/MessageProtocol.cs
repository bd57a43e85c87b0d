/*
 * Frames outgoing messages as ASCII text and tracks which of them the server has not yet
 * acknowledged. SendMessage records the message, serializes it with ToString and passes the bytes
 * to SendBytes. HandleIncomingMessageData turns received bytes into a Message with MessageFactory,
 * clears the matching pending entry for acknowledgements, and hands every message to
 * MessageAvailable. Both delegates must be assigned before use, and UnvalidatedMessages is shared
 * by the two paths and locked in each.
 */
using Pelretro.PrintService.BusinessModel.Communication.Messages;
using System;
using System.Collections.Generic;
using System.Text;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public class MessageProtocol
    {
        /// <summary>
        /// Pending outgoing message together with the local time it was queued.
        /// </summary>
        internal class MessageQueueEntry
        {

            internal DateTime Time { get; private set; }

            internal Message Message { get; private set; }

            internal MessageQueueEntry(Message Message)
            {

                this.Time = DateTime.Now;
                this.Message = Message;
            }



        }

        /// <summary>
        /// SendBytes carries serialized messages out; MessageAvailable receives every parsed
        /// incoming message, acknowledgements included.
        /// </summary>
        public Action<byte[]> SendBytes;
        public Action<Message> MessageAvailable;

        private List<MessageQueueEntry> UnvalidatedMessages = new List<MessageQueueEntry>();

        private Program.LoggingDelegate loggingDelegate;

        private MessageFactory messageFactory;
        /// <summary>
        /// Starts as an ACK for Register, so it is not null before the first message arrives; it is
        /// updated only after MessageAvailable returns.
        /// </summary>
        private Message LastReceivedMessage = new AckNackResponseMessage(AckNackResponseMessage.ResponseTypes.ACK, MessageTypes.Register, "");

        public MessageProtocol(Program.LoggingDelegate LoggingDelegate)
        {
            this.loggingDelegate = LoggingDelegate;
            messageFactory = new MessageFactory(LoggingDelegate);
        }

        /// <summary>
        /// The entry is queued before sending, so an acknowledgement arriving during SendBytes
        /// still finds it. Characters outside ASCII are sent as '?'.
        /// </summary>
        public void SendMessage(Message message)
        {
            lock (UnvalidatedMessages)
            {
                UnvalidatedMessages.Add(new MessageQueueEntry(message));
            }

            byte[] data = null;


            var output = message.ToString();



            data = Encoding.ASCII.GetBytes(output);


            SendBytes(data);

        }

        /// <summary>
        /// Null or empty input is logged and throws ArgumentException; exceptions from parsing or
        /// from the MessageAvailable handler also propagate, and LastReceivedMessage then keeps its
        /// old value.
        /// </summary>
        public void HandleIncomingMessageData(byte[] MessageData)
        {
            if (MessageData == null || MessageData.Length == 0)
            {
                string error = "MessageProtocol: The MessageData - structure was not in correct format. (Empty message)";
                Log(Messaging.MessagingTypes.ProtocolLevels.Error, error);

                throw new ArgumentException(error);
            }

            var message = messageFactory.GetMessage(MessageData);

            // Ack Nack Response messages have to be handeled not within the server
            if (message.MessageType == MessageTypes.AckNackResponse)
                handleAckNackResponse(message as AckNackResponseMessage);


            MessageAvailable(message);
            LastReceivedMessage = message;

        }



        private void Log(Messaging.MessagingTypes.ProtocolLevels Level, string Text)
        {
            if (loggingDelegate != null)
                loggingDelegate(Level, Text);
        }


        /// <summary>
        /// Removes the oldest pending entry whose type equals the acknowledged context, so two
        /// messages of the same type are matched in send order; ACK and NACK are treated alike. An
        /// acknowledgement with no pending match is only logged.
        /// </summary>
        private void handleAckNackResponse(AckNackResponseMessage Response)
        {
            lock (UnvalidatedMessages)
            {
                MessageQueueEntry entry = UnvalidatedMessages.Find(x => x.Message.MessageType == Response.ResponseContext);
                if (entry != null)
                    UnvalidatedMessages.Remove(entry);
                else
                    Log(Messaging.MessagingTypes.ProtocolLevels.Warning, "MessageProtocol: The server respond to a non sended message.");
            }

        }


        private bool IsProtocolCompliant(MessageTypes LastReceivedMessage, MessageTypes CurrentMessage)
        {
            if (LastReceivedMessage == MessageTypes.PrintJobStart)
            {
                return CurrentMessage == MessageTypes.PrintJobInformation || CurrentMessage == MessageTypes.PrintJobEnd;

            }
            else if (LastReceivedMessage == MessageTypes.PrintJobInformation)
            {
                return CurrentMessage == MessageTypes.PrintJobEnd || LastReceivedMessage == MessageTypes.PrintJobInformation;



            }
            else
            {
                return true;

            }

        }
    }
}
