/*
 * Contract met by HttpClient: connect with a retry limit, send messages, set a proxy, and report
 * connection state and received data through events and DataReceived.
 */
using System;
using System.Net;
using System.Threading.Tasks;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public interface IHttpClient
    {

        event EventHandler<ConnectionChangedEventArgs> ConnectedChanged;
        event EventHandler<ServerUnreachableEventArgs> ServerUnreachable;



        Action<byte[]> DataReceived { get; set; }


        void Connect(int MaxReconnectionTries);

        void Dispose();
        Task SendMessageAsync(byte[] Data);
        void SetProxy(WebProxy Proxy);


        int MaxConnectingRetries { get; set; }

        bool IsConnected { get; }

        bool UseProxy { get; set; }
    }
}
