/*
 * Incoming server request for information, with the requested kind in its third '|'-separated
 * field.
 */
using System;
using System.Net;

namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    [Serializable]
    public class InformationRequest : Message
    {
        #region nested types
		public enum InformationRequestType
        {
            None,
            Printers,
            State
        }
		#endregion

        public InformationRequest()
        {
            MessageType = MessageTypes.InformationRequest;
        }





        /// <summary>
        /// Needs at least three fields; the third is parsed by name or number, e.g. "Printers" or
        /// "1", and anything else throws ProtocolViolationException, as do fewer fields. Fields
        /// after the third are ignored.
        /// </summary>
        public static InformationRequest CreateFromString(string String)
        {
            InformationRequest message = new InformationRequest();


            var parameters = String.Split(new[] { "|" }, StringSplitOptions.None);

            if (parameters.Length < 3)
            {
                throw new ProtocolViolationException("InformationRequest was not in correct format.");
            }

            InformationRequestType requestType = InformationRequestType.None;
            if(Enum.TryParse<InformationRequestType>(parameters[2], out requestType))
                message.RequestType = requestType;
            else
            {
                throw new ProtocolViolationException("An unknown request was send by the server");
            }

            return message;
        }
        public InformationRequestType RequestType { get; private set; }

    }
}
