using System;
using System.Collections.Generic;
using Pelretro.ScanTools.Remoting.Common;

namespace Pelretro.ScanTools.Remoting
{
    [Serializable]
    public class ControlMessage
    {
        /// <summary>
        /// The type of control message being sent. This determines how the remote object interprets messages.
        /// </summary>
        public ControlMessageTypes MessageType { get; set; }
        /// <summary>
        /// Access to the session information for ease of use with clients.
        /// </summary>
        public List<SessionInfo> SessionInfo { get; set; }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public ControlMessage()
            : this(ControlMessageTypes.None)
        { }

        /// <summary>
        /// The constructor that specifies the type of message being sent.
        /// </summary>
        /// <param name="MessageType">One of the defined message types contained in the ControlMessage base class.</param>
        public ControlMessage(ControlMessageTypes MessageType)
        {
            this.MessageType = MessageType;
            SessionInfo = new List<SessionInfo>();
        }
    }
    /// <summary>
    /// The container for sesson information.
    /// </summary>
    [Serializable]
    public class SessionStateEventArgs : EventArgs
    {
        /// <summary>
        /// The session id.
        /// </summary>
        public int SessionId { get; set; }
        /// <summary>
        /// The session's name.
        /// </summary>
        public string Session { get; set; }
        /// <summary>
        /// The session's state.
        /// </summary>
        public SessionStates SessionState { get; set; }
        /// <summary>
        /// The error code being reported.
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// The error message being reported.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The constructor for a session info container.
        /// </summary>
        /// <param name="SessionId"></param>
        /// <param name="Session"></param>
        /// <param name="SessionState"></param>
        public SessionStateEventArgs(int SessionId, string Session, SessionStates SessionState)
        {
            this.SessionId = SessionId;
            this.Session = Session;
            this.SessionState = SessionState;
        }
    }
    [Serializable]
    public class SessionInfo
    {
        /// <summary>
        /// The session id.
        /// </summary>
        public int SessionId { get; set; }
        /// <summary>
        /// The name of the session.
        /// </summary>
        public string Session { get; set; }
        /// <summary>
        /// The session state of the session.
        /// </summary>
        public SessionStates SessionState { get; set; }
        /// <summary>
        /// The last known error code.
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// The last known error message.
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// The control session parameter.
        /// </summary>
        public SessionParam SessionParameter { get; set; }
        /// <summary>
        /// Any subscriber session parameter.
        /// </summary>
        public List<SessionParam> AdditionalSessionParameter { get; set; }

        /// <summary>
        /// The constructor for the SessionInfo class.
        /// </summary>
        /// <param name="SessionId">The session id.</param>
        /// <param name="Session">The name of the session.</param>
        /// <param name="SessionState">The session state of the session.</param>
        public SessionInfo(int SessionId, string Session, SessionStates SessionState)
        {
            this.SessionId = SessionId;
            this.Session = Session;
            this.SessionState = SessionState;
            ErrorCode = 0;
            ErrorMessage = String.Empty;
            SessionParameter = new SessionParam();
            AdditionalSessionParameter = new List<SessionParam>();
        }
    }
}
