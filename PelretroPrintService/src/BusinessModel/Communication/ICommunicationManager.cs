/*
 * Declares the connection error kinds and the contract of the communication layer: starting and
 * stopping the server connection, sending the printer list, and events for connection state and
 * received print jobs.
 */
using Pelretro.PrintService.BusinessModel.Print;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using Pelretro.PrintService.BusinessModel.Configuration;
using Pelretro.PrintService.BusinessModel.Communication.Messages;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    /// <summary>
    /// Reported through HttpClient.ServerUnreachable: Unknown after the retry limit,
    /// ProxyAuthentificationError on a proxy 407, ServerVersionError when the server refuses the
    /// ping.
    /// </summary>
    public enum ConnectionErrorTypes
    {
        Unknown,
       ProxyAuthentificationError,
        ServerVersionError
    }
    public interface ICommunicationManager
    {
        event EventHandler<ConnectionChangedEventArgs> ConnectedChanged;
        event EventHandler ConnectionRefusedByServer;
        event EventHandler ConnectionAcceptedByServer;

        event EventHandler<PrintJobEventArgs> PrintJobEndReceived;
        event EventHandler<PrintJobEventArgs> PrintJobStartReceived;
        event EventHandler<PrintJobInformationReceivedEventsArgs> PrintJobInformationReceived;


        void SendPrinterList(List<string> Printers);
        void StartCommunication(Uri Uri, int MaxReconnectionTries, bool AnonymAccess, String Username, String Password, WebProxy Proxy);
        void StopCommunication();
    }
}
