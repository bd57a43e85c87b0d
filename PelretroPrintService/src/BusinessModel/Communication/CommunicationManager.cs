/*
 * Connects the print service to a server over an HTTP long-polling client, registers this machine
 * with it, and turns server messages into events about print jobs and connection state.
 * StartCommunication builds the client and wires the data pipe. Incoming bytes go to the message
 * protocol, which hands decoded messages to HandleMessage. Outgoing messages go through
 * _SendMessage to the protocol, which passes bytes back to the client to send. Each time the
 * client reports a connect, a register message with the stored credentials is sent, and the
 * server's ACK or NACK to it raises the accepted or refused event. StopCommunication unregisters
 * and releases the client.
 */
using Pelretro.PrintService.BusinessModel.Communication.Messages;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Pelretro.Messaging;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public class CommunicationManager : ICommunicationManager, IDisposable
    {
        /// <summary>
        /// Outgoing path, assigned in setupDataPipe. It stays null until a StartCommunication
        /// overload has run, so the Send methods must not be called before that.
        /// </summary>
        Action<Message> _SendMessage;
        HttpClient _httpClient;
        MessageProtocol _messageProtocol;

        Program.LoggingDelegate _loggingDelegate;

        List<PrintJobInformationMessage> _printJobInformations;
        private bool disposedValue;

        public event EventHandler<ConnectionChangedEventArgs> ConnectedChanged;
        public event EventHandler<ServerUnreachableEventArgs> ServerUnreachable;
        public event EventHandler ConnectionRefusedByServer;
        public event EventHandler ConnectionAcceptedByServer;

        public event EventHandler<PrintJobInformationReceivedEventsArgs> PrintJobInformationReceived;
        public event EventHandler<PrintJobEventArgs> PrintJobEndReceived;
        public event EventHandler<PrintJobEventArgs> PrintJobStartReceived;

        /// <summary>
        /// Credentials put into the register message sent on each connect. A non-empty _client
        /// selects which RegisterMessage form is used.
        /// </summary>
        string _username = "";
        string _password = "";
        string _client = "";

        public CommunicationManager(MessageProtocol MessageProtocol, Program.LoggingDelegate LoggingDelegate)
        {
            _messageProtocol = MessageProtocol;
            _loggingDelegate = LoggingDelegate;
        }

        /// <summary>
        /// Anonymous variant. With AnonymAccess true, the client gets false as its third argument
        /// and empty credentials are stored, so registration carries an empty username and
        /// password. The handlers are attached before Connect, which is what lets a connection
        /// event trigger registration.
        /// </summary>
        public void StartCommunication(System.Uri Uri, int MaxReconnectionTries, bool AnonymAccess, string Username, string Password, WebProxy Proxy)
        {
            _httpClient = new HttpClient(Uri, _loggingDelegate, !AnonymAccess);
            // The long-polling and ping bodies are fixed request objects rendered as text and
            // handed to the client as ASCII bytes.
            _httpClient.SetLongPollingRequestMessageContent(Encoding.ASCII.GetBytes(new LongPollingRequestContent().ToString()));
            _httpClient.SetPingRequestContent(Encoding.ASCII.GetBytes(new PingRequestContent().ToString()));
            setupDataPipe(_httpClient);
            _httpClient.SetProxy(Proxy);
            _httpClient.Connect(MaxReconnectionTries);
            _username = (AnonymAccess ? string.Empty : Username);
            _password = (AnonymAccess ? string.Empty : Password);

        }

        /// <summary>
        /// Client-specific variant. The third HttpClient argument is always true here, and a
        /// non-empty Client makes registration use the RegisterMessage overload that includes it.
        /// </summary>
        public void StartCommunication(System.Uri Uri, int MaxReconnectionTries, string Client, string Username, string Password, WebProxy Proxy)
        {
            //Anonymous always false
            _httpClient = new HttpClient(Uri, _loggingDelegate, true);
            _httpClient.SetLongPollingRequestMessageContent(Encoding.ASCII.GetBytes(new LongPollingRequestContent().ToString()));
            _httpClient.SetPingRequestContent(Encoding.ASCII.GetBytes(new PingRequestContent().ToString()));
            setupDataPipe(_httpClient);
            _httpClient.SetProxy(Proxy);
            _httpClient.Connect(MaxReconnectionTries);
            _client = Client;
            _username = Username;
            _password = Password;
        }

        /// <summary>
        /// Does nothing if communication was never started or was already stopped, because
        /// _httpClient is null then.
        /// </summary>
        public void StopCommunication()
        {
            if (_httpClient != null)
            {
                Log(MessagingTypes.ProtocolLevels.Noise, "CommunicationManager: StopCommunication called");

                //Inform the server that we are not available
                _SendMessage(new UnregisterMessage(1, "User"));

                // The unregister message must go out before this point, because _SendMessage drops
                // messages once _httpClient is null. The using block only disposes the client.
                using (_httpClient)
                {
                    //Just to dispose _httpClient
                }

                // Clearing the field makes later sends log-only no-ops and lets StopCommunication
                // be called again without effect.
                _httpClient = null;
                Log(MessagingTypes.ProtocolLevels.Noise, "CommunicationManager: StopCommunication OK");
            }
        }

        public void SendPrintSuccess(string Printername)
        {
            // Both print results are reported as responses in the PrintJobStart context: ACK on
            // success, and NACK with the error text on failure.
            _SendMessage(new AckNackResponseMessage(AckNackResponseMessage.ResponseTypes.ACK, MessageTypes.PrintJobStart, $"Print successful on printer {Printername} "));
        }

        public void SendPrintError(string Printername, string Message)
        {
            _SendMessage(new AckNackResponseMessage(AckNackResponseMessage.ResponseTypes.NACK, MessageTypes.PrintJobStart, $"Print not successful on printer {Printername}. Error: {Message} "));
        }
        public void SendPrinterList(List<string> Printers)
        {
            _SendMessage(new PrinterListMessage(Printers));
        }

        /// <summary>
        /// Wires both directions of the pipe. Incoming data runs from DataReceived to
        /// HandleIncomingMessageData to MessageAvailable to HandleMessage. Outgoing data runs from
        /// _SendMessage to the protocol's SendMessage to SendBytes to SendMessageAsync. The
        /// protocol callbacks are assigned rather than added, so each start replaces the previous
        /// ones.
        /// </summary>
        private void setupDataPipe(HttpClient httpClient)
        {
            httpClient.ConnectedChanged += HttpClient_ConnectedChanged;
            httpClient.ServerUnreachable += HttpClient_ServerUnreachable;
            httpClient.DataReceived = bytes =>
            {
                _messageProtocol.HandleIncomingMessageData(bytes);
            };

            _messageProtocol.MessageAvailable = message =>
            {
                Log(MessagingTypes.ProtocolLevels.Noise, "CommunicationManager: Received " + message.MessageType.ToString());
                HandleMessage(message);
            };

            // This checks the field, not the captured client, so after StopCommunication nulls it,
            // a message is only logged and never reaches the protocol.
            _SendMessage = message =>
            {
                Log(MessagingTypes.ProtocolLevels.Noise, "CommunicationManager: Send " + message.MessageType.ToString() + " called");
                if (_httpClient != null)
                {
                    _messageProtocol.SendMessage(message);
                }
            };

            // Captures the client passed in, so bytes go to the client that was current when this
            // pipe was built.
            _messageProtocol.SendBytes = bytes =>
            {
                if (httpClient != null)
                {
                    httpClient.SendMessageAsync(bytes);
                }
                else
                {
                    Log(MessagingTypes.ProtocolLevels.Error, "CommunicationManager: A message could not be transmitted. There was no connection available.");
                }
            };


        }

        /// <summary>
        /// Only responses in the Register context are acted on; responses in any other context are
        /// ignored.
        /// </summary>
        private void HandleAckNackResponse(AckNackResponseMessage message)
        {
            switch (message.ResponseContext)
            {
                case MessageTypes.Register:
                    if (message.ResponseType == AckNackResponseMessage.ResponseTypes.NACK)
                    {
                        Log(MessagingTypes.ProtocolLevels.Error, "Connection not accepted by server");
                        OnConnectionRefused();
                    }
                    else
                    {
                        Log(MessagingTypes.ProtocolLevels.Noise, "Connection accepted by server");
                        OnConnectionAccepted();
                    }
                    break;
            }
        }

        /// <summary>
        /// Every transition to connected sends registration again, so a reconnect re-registers. The
        /// public ConnectedChanged event is raised afterwards for both connects and disconnects.
        /// </summary>
        private void HttpClient_ConnectedChanged(object sender, ConnectionChangedEventArgs e)
        {
            Log(MessagingTypes.ProtocolLevels.Noise, "CommunicationManager: Connection status changed" +
                " to " + (e.Current ? "connected" : "disconnected"));
            if (e.Current)
            {
                // A non-empty _client adds the client to the message; otherwise only the machine
                // name, IPv4 address, username and password are sent. GetLocalIPAddress can throw
                // here.
                _SendMessage(!string.IsNullOrEmpty(_client) ? new RegisterMessage(Environment.MachineName, GetLocalIPAddress(), _client, _username, _password) : new RegisterMessage(Environment.MachineName, GetLocalIPAddress(), _username, _password));
            }
            

            OnConnectedChanged(e.Current);
        }

        private void HttpClient_ServerUnreachable(object sender, ServerUnreachableEventArgs e)
        {
            Log(MessagingTypes.ProtocolLevels.Error, "CommunicationManager: Connection to server not possible");
            OnServerUnreachable(e.Current);
        }


        /// <summary>
        /// Returns the first IPv4 address that DNS lists for this host's name and skips IPv6
        /// entries. For example, a list holding an IPv6 address followed by an IPv4 address yields
        /// the IPv4 one. Throws if the host has no IPv4 address.
        /// </summary>
        private string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            throw new Exception("Local IP Address Not Found!");
        }

        /// <summary>
        /// Dispatches by message type. Types the server must not send (Register, KeepAlive,
        /// Unregister, PrinterList) raise ProtocolViolationException, and None or undefined values
        /// raise InvalidOperationException. These exceptions escape to whatever invoked
        /// MessageAvailable.
        /// </summary>
        private void HandleMessage(Message Message)
        {
            switch (Message.MessageType)
            {
                case MessageTypes.Register:
                    throw new ProtocolViolationException("The server sended an unexpected message");

                case MessageTypes.KeepAlive:
                    throw new ProtocolViolationException("The server sended an unexpected message");

                case MessageTypes.InformationRequest:
                    HandleInformationRequest(Message as InformationRequest);
                    break;

                case MessageTypes.PrintJobInformation:
                    HandlePrintJobInformation(Message as PrintJobInformationMessage);
                    break;
                case MessageTypes.Unregister:
                    throw new ProtocolViolationException("The server sended an unexpected message");

                case MessageTypes.PrinterList:
                    throw new ProtocolViolationException("The server sended an unexpected message");

                case MessageTypes.AckNackResponse:
                    HandleAckNackResponse(Message as AckNackResponseMessage);
                    break;

                case MessageTypes.None:
                default:
                    throw new InvalidOperationException("Invalid MessageType");

                case MessageTypes.PrintJobStart:
                    HandlePrintJobStart(Message as PrintJobStartMessage);
                    break;

                case MessageTypes.PrintJobEnd:
                    HandlePrintJobEnd(Message as PrintJobEndMessage);
                    break;
            }
        }

        private void HandleInformationRequest(InformationRequest informationRequest)
        {
            switch (informationRequest.RequestType)
            {
                case InformationRequest.InformationRequestType.Printers:
                    break;
            }
        }

        /// <summary>
        /// Raises the start event first, then starts a new empty information list.
        /// </summary>
        private void HandlePrintJobStart(PrintJobStartMessage message)
        {
            OnPrintJobStartReceived(message.JobID);
            _printJobInformations = new List<PrintJobInformationMessage>();
        }
        private void HandlePrintJobInformation(PrintJobInformationMessage message)
        {
            // Each information message is forwarded at once as an event; nothing is collected here
            // before raising it.
            OnPrintJobInformationReceived(new PrintJobInformationReceivedEventsArgs(message.JobID, message.Printer, message.Data, message.Copies, message.Dpi));
        }

        private void HandlePrintJobEnd(PrintJobEndMessage message)
        {
            OnPrintJobEndReceived(message.JobID);
        }

        /// <summary>
        /// Logging is optional: with a null delegate, entries are dropped.
        /// </summary>
        private void Log(MessagingTypes.ProtocolLevels ProtocolLevel, string Text)
        {
            _loggingDelegate?.Invoke(ProtocolLevel, Text);
        }

        #region Events
        /// <summary>
        /// Each raiser uses ?.Invoke, so raising an event that has no subscribers does nothing.
        /// </summary>
        private void OnConnectedChanged(bool Connected)
        {
            ConnectedChanged?.Invoke(this, new ConnectionChangedEventArgs(Connected));
        }

        private void OnServerUnreachable(ConnectionErrorTypes ErrorType)
        {
            ServerUnreachable?.Invoke(this, new ServerUnreachableEventArgs(ErrorType));
        }

        private void OnConnectionRefused()
        {
            ConnectionRefusedByServer?.Invoke(this, EventArgs.Empty);
        }

        private void OnConnectionAccepted()
        {
            ConnectionAcceptedByServer?.Invoke(this, EventArgs.Empty);
        }

        private void OnPrintJobInformationReceived(PrintJobInformationReceivedEventsArgs EventArgs)
        {
            PrintJobInformationReceived?.Invoke(this, EventArgs);
        }

        private void OnPrintJobEndReceived(string JobID)
        {
            PrintJobEndReceived?.Invoke(this, new PrintJobEventArgs(JobID));
        }

        private void OnPrintJobStartReceived(string JobID)
        {
            PrintJobStartReceived?.Invoke(this, new PrintJobEventArgs(JobID));
        }
        #endregion
        #region IDisposable Support

        /// <summary>
        /// Disposes the current client once. A using block over a null field does nothing, so this
        /// does not throw before StartCommunication or after StopCommunication. Unlike
        /// StopCommunication, it sends no unregister message.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    using (_httpClient)
                    {
                        //Just to dispose _httpClient
                    }
                }

                // This is set even when disposing is false, so repeated calls do nothing.
                disposedValue = true;
            }
        }

        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        public void Dispose()
        {
            // Ändern Sie diesen Code nicht. Fügen Sie Bereinigungscode in Dispose(bool disposing) weiter oben ein.
            Dispose(true);
        }
        #endregion
    }
}
