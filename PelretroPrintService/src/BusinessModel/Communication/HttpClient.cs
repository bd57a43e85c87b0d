/*
 * Keeps a long-polling HTTP connection to one server URI. A background loop posts the ping content
 * until the server answers, then keeps posting the long-polling content and hands each reply
 * longer than one byte to DataReceived. Every request goes through makeRequest, which registers it
 * in _openWebRequests under _requestsLock so Dispose can abort it, and returns the response body
 * or null. IsConnected is set from the replies and raises ConnectedChanged on each change, and
 * ServerUnreachable is raised when the loop gives up. SendMessageAsync posts outgoing messages
 * separately, only while connected, and feeds their replies through the same DataReceived path;
 * the ping and long-polling contents, and any proxy, are set before Connect starts the loop.
 */
using static Pelretro.Messaging.MessagingTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    /// <summary>
    /// Client for HTTP communication.
    /// </summary>
    /// <remarks>
    /// This class is intended to be used on the user side and will send post requests to a given url.
    /// </remarks>
    public class HttpClient : IDisposable, IHttpClient
    {
        #region events
        /// <summary>
        /// Raised from the IsConnected setter on each change, on the background task that changed
        /// it.
        /// </summary>
        public event EventHandler<ConnectionChangedEventArgs> ConnectedChanged;
        public event EventHandler<ServerUnreachableEventArgs> ServerUnreachable;
        #endregion


        /// <summary>
        /// Receive-loop and send tasks that Dispose waits for; guarded by _requestsLock.
        /// </summary>
        private List<Task> _tasks = new List<Task>();
        /// <summary>
        /// Requests still waiting for their response, so Dispose can abort them; guarded by
        /// _requestsLock.
        /// </summary>
        private List<WebRequest> _openWebRequests = new List<WebRequest>();

        /// <summary>
        /// Request bodies for long polls and pings, assigned through the two setters below.
        /// </summary>
        private byte[] _longPollingRequestContent;
        private byte[] _pingRequestContent;

        private WebProxy _webProxy;
        private object _requestsLock = new object();
        private bool _isConnected;
        private Uri _uri;
        /// <summary>
        /// Cancelled in Dispose; the receive loop checks its token so it can return without raising
        /// ServerUnreachable.
        /// </summary>
        private CancellationTokenSource _tokenSource = new CancellationTokenSource();
        private CancellationToken _ct;
        private ManualResetEventSlim _connectedEvent = new ManualResetEventSlim(false);
        private Program.LoggingDelegate _loggingDelegate;
        /// <summary>
        /// Set in Dispose after the first wait; ends the receive loop and the send retry loops at
        /// their next check.
        /// </summary>
        private bool _stop;

        /// <summary>
        /// Consecutive failed receive passes allowed before ServerUnreachable is raised; Connect
        /// overwrites the default of 3.
        /// </summary>
        public int MaxConnectingRetries { get; set; }

        #region constructor

        public HttpClient(Uri Uri, Program.LoggingDelegate LoggingDelegate, bool UseSSL)
        {
            _loggingDelegate = LoggingDelegate;
            _ct = _tokenSource.Token;
            _uri = Uri;
            _isConnected = false;
            MaxConnectingRetries = 3;
        }

        #endregion

        #region private methods


        protected void Log(ProtocolLevels ProtocolLevel, string Text)
        {
            _loggingDelegate?.Invoke(ProtocolLevel, Text);
        }

        private void OnConnectedChanged(bool connected)
        {
            ConnectedChanged?.Invoke(this, new ConnectionChangedEventArgs(connected));
        }
        private void OnServerUnreachable(ConnectionErrorTypes ErrorType)
        {
            ServerUnreachable?.Invoke(this, new ServerUnreachableEventArgs(ErrorType));
        }

        /// <summary>
        /// Posts data as one HTTP/1.1 keep-alive request and returns the whole response body, or
        /// null when the response step fails with a WebException that is not turned into another
        /// exception. Failures while creating the request, opening the connection or writing the
        /// body are not caught here and reach the caller. With throwTimeoutException a timeout
        /// becomes TimeoutException; an HTTP 407 becomes ProxyAuthentificationException; other
        /// protocol errors return null without a log entry, and remaining web errors are logged and
        /// return null.
        /// </summary>
        byte[] makeRequest(byte[] data, int timeout, bool throwTimeoutException)
        {
            Stream dataStream = null;
            WebResponse response = null;
            byte[] readData = null;

            WebRequest request = WebRequest.Create(_uri);
            // Set the Method property of the request to POST.
            request.Method = "POST";
            ((HttpWebRequest)request).ProtocolVersion = System.Net.HttpVersion.Version11;
            ((HttpWebRequest)request).KeepAlive = true;


            // Both the flag and an instance are needed; SetProxy keeps them in step, but UseProxy
            // can also be set on its own.
            if (UseProxy && _webProxy != null)
            {
                request.Proxy = _webProxy;
                request.PreAuthenticate = false;
            }

            // ContentLength must match the bytes written below; a null data array throws here,
            // before anything is sent.
            request.ContentLength = data.Length;


            // Timeout is in milliseconds; the long-polling loop passes -1, which waits without
            // limit.
            request.Timeout = timeout;

            // Get the request stream.
            using (dataStream = request.GetRequestStream())
            {
                // Write the data to the request stream.
                dataStream.Write(data, 0, data.Length);
            }

            // The request is registered only after its body is written, so Abort in Dispose
            // reaches it while it waits for the response; the finally block removes it again in
            // every case.
            lock (_requestsLock)
            {
                _openWebRequests.Add(request);
            }

            try
            {
                // Get the response.
                using (response = request.GetResponse())
                {
                    if (response != null)
                    {

                        readData = ReadFully(response.GetResponseStream());// Get the stream containing content returned by the server.

                        // ContentLength is -1 when the server declares no length, so this warning
                        // fires only for a declared length that was not fully read.
                        if (readData.Length < response.ContentLength)
                        {
                            Log(ProtocolLevels.Warning, "DATA LOSS - The length of the received data is smaller than contentlength in header");
                        }


                    }
                }
            }
            catch (System.Net.WebException e)
            {
                // Disposing e.Response releases the error response; using accepts it being null.
                using (e.Response)
                {
                    if (throwTimeoutException && e.Status == System.Net.WebExceptionStatus.Timeout)
                    {
                        throw new TimeoutException();
                    }
                    else
                    {
                        // Protocol errors carry an HTTP status; only 407 is raised to the caller,
                        // and any other status leaves readData null.
                        if ((e.Status == System.Net.WebExceptionStatus.ProtocolError))
                        {
                            if (GetHttpStatusCode(e) == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
                            {
                                throw new ProxyAuthentificationException();
                            }
                        }
                        else
                            Log(ProtocolLevels.Error, e.Message);


                    }
                }
            }
            finally
            {
                lock (_requestsLock)
                {
                    _openWebRequests.Remove(request);
                }
            }

            return readData;
        }

        /// <summary>
        /// Copies the stream to its end in 4096-byte chunks, so a body without a declared length is
        /// still read whole; an empty body gives an empty array, which the receive loop treats as a
        /// closed connection.
        /// </summary>
        private byte[] ReadFully(Stream input)
        {
            byte[] buffer = new byte[4096];
            int read;
            using (var ms = new MemoryStream())
            {
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Returns 0, the default HttpStatusCode, when the exception carries no HTTP response, so
        /// the 407 check then fails.
        /// </summary>
        private System.Net.HttpStatusCode GetHttpStatusCode(System.Net.WebException we)
        {
            System.Net.HttpWebResponse response = we.Response as System.Net.HttpWebResponse;

            if (response == null)
                return default(System.Net.HttpStatusCode);

            return response.StatusCode;
        }


        /// <summary>
        /// Starts the receive loop as a long-running task. While disconnected it sends the ping
        /// content with a 10 s timeout; while connected it sends the long-polling content with no
        /// timeout and repeats it after a TimeoutException. A null or empty reply marks the
        /// connection closed, a single byte is the server's accept or refuse answer, and anything
        /// longer is data for DataReceived. Example with the default limit of 3: three failed pings
        /// in a row, three seconds apart, raise ServerUnreachable with Unknown and end the loop.
        /// </summary>
        private void startRead()
        {
            Task readTask = Task.Factory.StartNew(async () =>
            {
                await Task.Delay(500);
                int connectRetries = 0;

                // stay in loop until cancel event has been called
                while (!_stop)
                {
                    // Incremented on every pass and reset only by a non-empty reply, so it counts
                    // consecutive failed passes, including closed long polls while connected.
                    connectRetries++;
                    try
                    {
                        byte[] data = null;

                        if (!IsConnected)
                        {
                            data = makeRequest(_pingRequestContent, 10000, false);
                        }
                        else
                        {
                            // The long poll is repeated only after a timeout; a null result
                            // without a timeout leaves this loop and is handled below as a closed
                            // connection.
                            bool retriedRequest = false;

                            do
                            {
                                try
                                {
                                    // if the connection was closed on webservr side, we will get an exception
                                    // If the MaxiumConnections has been reached, the timeout-exception will be thrown
                                    // retry in this case without disconnect (because we are still connected)
                                    data = makeRequest(_longPollingRequestContent, -1, true);
                                    retriedRequest = false;
                                }
                                catch (TimeoutException)
                                {
                                    retriedRequest = true;
                                }
                            } while (!_stop && data == null && retriedRequest);
                        }


                        // No Data indicates a closed connection
                        if (data == null || data.Length == 0)
                        {
                            // Marks the client disconnected; this pass then ends with a
                            // three-second wait and the next pass pings again.
                            Log(ProtocolLevels.Warning, "HttpClient: Connection closed");
                            IsConnected = false;
                        }
                        else if (data.Length == 1)
                        {
                            // A one-byte reply is the server's answer to the ping: the ASCII
                            // character '1' accepts, any other byte means a version mismatch and
                            // ends the loop for good.
                            const char ConnectionAcceptedByServer = '1';

                            if (Convert.ToChar(data[0]) != ConnectionAcceptedByServer)
                            {
                                connectRetries = MaxConnectingRetries + 1; // this disables retries
                                Log(ProtocolLevels.Warning, "HttpClient: server refuses the connection due to version mismatch");
                                IsConnected = false;
                                OnServerUnreachable(ConnectionErrorTypes.ServerVersionError);
                                break;
                            }

                            // Accepted: the next pass switches to long polling and the retry count
                            // starts over.
                            IsConnected = true;
                            connectRetries = 0;

                        }
                        else
                        {
                            // A reply longer than one byte also proves the connection, so data can
                            // arrive and mark the client connected in one step.
                            IsConnected = true;
                            connectRetries = 0;
                            onDataReceived(data);
                        }


                    }
                    catch (ObjectDisposedException)
                    {
                        // silent shutdown by closing application

                    }
                    catch (ProxyAuthentificationException)
                    {
                        // A 407 from the proxy ends the loop at once, without counting retries.
                        OnServerUnreachable(ConnectionErrorTypes.ProxyAuthentificationError);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure, including one from GetRequestStream or an unset
                        // request content, marks the client disconnected and counts as a failed
                        // pass.
                        IsConnected = false;
                        Log(ProtocolLevels.Error, "HttpClient: Exception while establishing connection to server. \n" + ex.Message);
                    }


                    // workaround to fix closing issue - exit this thread before we get an exception on closing
                    if (_ct.IsCancellationRequested)
                        return;

                    // Reached after the cancellation check, so a stop from Dispose never gets
                    // here. While disconnected the pass then waits three seconds; while connected
                    // the next long poll goes out at once.
                    if (connectRetries >= MaxConnectingRetries)
                    {
                        OnServerUnreachable(ConnectionErrorTypes.Unknown);
                        return;
                    }

                    // if there was no answer, wait a few seconds (and retry)
                    if (!_isConnected)
                        await Task.Delay(TimeSpan.FromSeconds(3)).ConfigureAwait(false);




                }


            }, TaskCreationOptions.LongRunning);

            // The loop task stays in _tasks so Dispose waits for it.
            lock (_requestsLock)
            {
                _tasks.Add(readTask);
            }
        }

        /// <summary>
        /// Exceptions from the DataReceived handler are logged and swallowed, so a failing handler
        /// neither ends the receive loop nor marks the connection down.
        /// </summary>
        private void onDataReceived(byte[] data)
        {
            try
            {
                if (this.DataReceived != null)
                {
                    this.DataReceived(data);
                }
            }
            catch (Exception e)
            {
                Log(ProtocolLevels.Error, "HttpClient: Exception in OnDataReceived: " + e.Message);
            }

        }




        #endregion

        #region public methods

        /// <summary>
        /// Receives each reply body longer than one byte from the receive loop and each non-empty
        /// reply to SendMessageAsync, on those background tasks.
        /// </summary>
        public Action<byte[]> DataReceived { get; set; }

        /// <summary>
        /// Sets the retry limit used by the loop and starts it; returns at once, with connection
        /// state reported through ConnectedChanged and ServerUnreachable.
        /// </summary>
        public void Connect(int MaxReconnectionTries)
        {
            MaxConnectingRetries = MaxReconnectionTries;
            startRead();
        }

        /// <summary>
        /// A null proxy turns proxy use off; makeRequest reads both values on every request, so the
        /// change applies from the next request.
        /// </summary>
        public void SetProxy(WebProxy Proxy)
        {
            UseProxy = Proxy != null;
            _webProxy = Proxy;
        }


        /// <summary>
        /// Body of each long poll; set before Connect, as makeRequest reads its length.
        /// </summary>
        public void SetLongPollingRequestMessageContent(byte[] data)
        {
            _longPollingRequestContent = data;
        }
        /// <summary>
        /// Body of each ping sent while disconnected; set before Connect, as makeRequest reads its
        /// length.
        /// </summary>
        public void SetPingRequestContent(byte[] data)
        {
            _pingRequestContent = data;
        }


        /// <summary>
        /// Posts Data on a background task: each attempt is made only while IsConnected, with a 10
        /// s timeout, and a null or empty reply counts as not delivered. Between attempts it waits
        /// one second, and the counter allows up to four attempts before the abort is logged. The
        /// first non-empty reply is passed to DataReceived.
        /// </summary>
        public Task SendMessageAsync(byte[] Data)
        {
            var task = Task.Factory.StartNew(async () =>
            {
                bool written = false;
                int retries = 0;
                while (!written && !_stop && retries <= 3)
                {
                    retries++;
                    if (IsConnected)
                    {
                        try
                        {
                            byte[] response = makeRequest(Data, 10000, false);
                            if (response != null && response.Length > 0)
                            {
                                IsConnected = true;
                                written = true;
                            }

                            if (written)
                                onDataReceived(response);
                        }
                        catch (ObjectDisposedException)
                        {
                            // silent shutdown by closing application
                        }
                        catch (Exception ex)
                        {
                            Log(ProtocolLevels.Error, "HttpClient: Exception while write to stream. \n" + ex.Message);
                        }
                    }

                    if (!written && !_stop)
                        await Task.Delay(TimeSpan.FromSeconds(1));
                }

                if (!written && !_stop)
                {

                    Log(Messaging.MessagingTypes.ProtocolLevels.Error, "HttpClient: Exception while write to stream. Message could not been transmitted within 3 tries. Sending aborted");
                }


            });

            // Tracked so Dispose waits for sends already handed over; the continuation below
            // removes the task once it completes.
            lock (_requestsLock)
            {
                _tasks.Add(task);
            }
            task.ContinueWith(t => { lock (_requestsLock) { _tasks.Remove(t); } });

            return task;
        }


        /// <summary>
        /// Thrown by makeRequest for an HTTP 407; the receive loop reacts by raising
        /// ServerUnreachable with ProxyAuthentificationError.
        /// </summary>
        [Serializable]
        public class ProxyAuthentificationException : Exception
        {
            public ProxyAuthentificationException() { }
        }

        #endregion

        #region IDisposable Support


        private bool disposedValue = false;

        /// <summary>
        /// Shuts down in stages: wait up to 10 s for tracked tasks other than the current one, set
        /// _stop and mark disconnected, abort every open request, cancel the token, wait up to 1.5
        /// s more, then dispose the event and token source. Runs once, and any exception inside is
        /// swallowed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        // messages already handed over (a disconnect's Unregister) go out before the stop;
                        // a stop from a reply's handler does not wait for its own send
                        Task[] pendingTasks;
                        lock (_requestsLock)
                        {
                            pendingTasks = _tasks.Where(task => task.Id != Task.CurrentId).ToArray();
                        }
                        Task.WaitAll(pendingTasks, 10000);
                        // Set only after the first wait, so sends already running can still finish
                        // their retry loops.
                        _stop = true;
                        // Raises ConnectedChanged(false) if the client was connected.
                        IsConnected = false;

                        lock (_requestsLock)
                        {
                            // Aborted requests fail with a WebException that makeRequest logs and
                            // turns into null, so a long poll without timeout returns.
                            foreach (var request in _openWebRequests)
                            {
                                try
                                {
                                    request.Abort();
                                }
                                catch
                                {
                                    // must fail (this runs asynch)
                                }
                            }
                        }

                        // Lets the receive loop return at its cancellation check instead of
                        // raising ServerUnreachable.
                        _tokenSource.Cancel(false);
                        _connectedEvent.Set();

                        lock (_requestsLock)
                        {
                            pendingTasks = _tasks.ToArray();
                        }
                        // After the stop flag and the aborts, tracked tasks get 1.5 s more; if
                        // they do not all finish, only a log entry and a second Cancel call
                        // follow.
                        if (!Task.WaitAll(pendingTasks, 1500))
                        {
                            Log(ProtocolLevels.Debug, "HttpClient: Disconnect: Not all tasks could been finished. Abort them ...");
                            _tokenSource.Cancel(true);
                        }



                        try
                        {
                            Log(ProtocolLevels.Debug, "HttpClient: Disconnect from server");
                        }
                        catch { }

                        // Empty using blocks dispose the event and the token source, which are not
                        // used after this point.
                        using (_connectedEvent) { }

                        using (_tokenSource) { }


                    }
                    catch
                    {
                       
                    }

                }



                disposedValue = true;
            }
        }




        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
        /// <summary>
        /// The setter raises ConnectedChanged only when the value actually changes.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            private set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    OnConnectedChanged(_isConnected);
                }
            }
        }
        /// <summary>
        /// Read by makeRequest together with the proxy instance; SetProxy sets it from whether a
        /// proxy was given.
        /// </summary>
        public bool UseProxy { get; set; }
    }
}
