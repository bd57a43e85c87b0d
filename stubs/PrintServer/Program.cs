// Stand-in for the print server, which is not in the repo.
// A small HTTP server on 127.0.0.1 that speaks what the PrintService client (006's CommunicationManager,
// HttpClient, MessageProtocol, MessageFactory and Messages/) expects: pings, long polls and messages as
// '|'-separated ASCII text posted to one endpoint. It accepts the Register of the user and password it was
// started with (or anonymous ones when started with --anonymous), logs every request, hands out the print
// jobs dropped into its inbox folder and logs the ACK/NACK print results that come back. See README.md.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace PrintServerStandIn
{
    internal static class Program
    {
        const string ProtocolVersion = "2";
        const string ServerField = "S";

        static string logFile;
        static string inbox;
        static string user;
        static string password;
        static bool anonymous;
        static int keepAliveSeconds = 20;

        static readonly object logLock = new object();
        static readonly object queueLock = new object();
        static readonly List<string> outgoing = new List<string>();
        static readonly HashSet<string> registered = new HashSet<string>();
        static readonly Dictionary<string, int> lastPoll = new Dictionary<string, int>();
        static int lastJobId;

        static int Main(string[] args)
        {
            int port = 0;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--anonymous": anonymous = true; continue;
                    case "--port": int.TryParse(value, out port); break;
                    case "--log": logFile = value; break;
                    case "--inbox": inbox = value; break;
                    case "--user": user = value; break;
                    case "--password": password = value; break;
                    case "--keepalive": int.TryParse(value, out keepAliveSeconds); break;
                    default: port = 0; break;
                }
                i++;
            }
            if (port <= 0 || logFile == null || inbox == null || keepAliveSeconds <= 0 || anonymous == (user != null))
            {
                Console.Error.WriteLine("usage: PrintServerStandIn.exe --port N --log FILE --inbox DIR (--user NAME --password PASS | --anonymous) [--keepalive SECONDS]");
                return 2;
            }
            password = password ?? "";
            Directory.CreateDirectory(inbox);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Log("listening on http://127.0.0.1:" + port + "/, " + (anonymous ? "anonymous access" : "user " + user) + ", inbox " + Path.GetFullPath(inbox));

            new Thread(WatchInbox) { IsBackground = true }.Start();
            while (true)
            {
                var context = listener.GetContext();
                new Thread(() => Handle(context)) { IsBackground = true }.Start();
            }
        }

        static void Handle(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.ASCII))
                body = reader.ReadToEnd();
            Log("request from " + context.Request.RemoteEndPoint + ": " + context.Request.HttpMethod + " " + context.Request.RawUrl + " " + Masked(body));

            string reply = context.Request.HttpMethod == "POST" ? Answer(body) : null;
            try
            {
                if (reply == null)
                {
                    context.Response.StatusCode = 400;
                    context.Response.Close();
                    Log("reply: 400 Bad Request");
                    return;
                }
                byte[] data = Encoding.ASCII.GetBytes(reply);
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
                Log("reply: " + reply);
            }
            catch (Exception e)
            {
                Log("reply failed (" + e.Message + "): " + reply);
                if (reply != null && reply.Length > 1 && IsLongPoll(body))
                {
                    lock (queueLock)
                    {
                        outgoing.Insert(0, reply);
                        Monitor.PulseAll(queueLock);
                    }
                }
            }
        }

        static bool IsLongPoll(string body)
        {
            var fields = body.Split('|');
            return fields.Length >= 3 && fields[1] == "0" && fields[2] == "1";
        }

        static string Answer(string body)
        {
            var fields = body.Split('|');
            if (fields.Length < 3)
                return null;
            string mac = fields[0];

            switch (fields[1])
            {
                case "0":
                    if (fields[2] == "0")
                        return fields.Length > 3 && fields[3] == ProtocolVersion ? "1" : "0";
                    if (fields[2] == "1")
                        return WaitForMessage(mac);
                    return null;

                case "1":
                    var register = body.Split(new[] { '|' }, 7);
                    if (register.Length < 7)
                        return AckNack("1", "NACK", "Register was not in correct format");
                    bool accepted = anonymous
                        ? register[5] == "" && register[6] == ""
                        : register[5] == user && register[6] == password;
                    lock (queueLock)
                    {
                        if (accepted)
                            registered.Add(mac);
                        else
                            registered.Remove(mac);
                        Monitor.PulseAll(queueLock);
                    }
                    Log("register of " + mac + " (host " + register[2] + ", client '" + register[4] + "', user '" + register[5] + "'): " + (accepted ? "accepted" : "refused"));
                    return accepted ? AckNack("1", "ACK", "Registered") : AckNack("1", "NACK", "Wrong user or password");

                case "2":
                    lock (queueLock)
                        registered.Remove(mac);
                    Log("unregister of " + mac);
                    return AckNack("2", "ACK", "Unregistered");

                case "5":
                    Log("printer list of " + mac + ": " + string.Join(", ", fields, 2, fields.Length - 2));
                    return AckNack("5", "ACK", "Printer list received");

                case "7":
                    Log("PRINT RESULT from " + mac + ": " + string.Join(" ", fields, 3, fields.Length - 3));
                    return AckNack("7", "ACK", "Print result received");

                default:
                    return AckNack(fields[1], "NACK", "Unexpected message");
            }
        }

        static string AckNack(string context, string response, string text)
        {
            return ServerField + "|7|" + context + "|" + response + "|" + text;
        }

        // Holds a long poll until a message is queued for a registered client or the keep-alive time passes.
        // A client polls one at a time: a newer poll of the same client releases an older one, whose
        // connection the client has given up (after a reconnect), so that no message goes to it.
        static string WaitForMessage(string mac)
        {
            DateTime until = DateTime.UtcNow.AddSeconds(keepAliveSeconds);
            lock (queueLock)
            {
                int poll;
                lastPoll.TryGetValue(mac, out poll);
                lastPoll[mac] = ++poll;
                Monitor.PulseAll(queueLock);
                while (true)
                {
                    if (lastPoll[mac] != poll)
                        return "1";
                    if (registered.Contains(mac) && outgoing.Count > 0)
                    {
                        string message = outgoing[0];
                        outgoing.RemoveAt(0);
                        return message;
                    }
                    TimeSpan left = until - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                        return "1";
                    Monitor.Wait(queueLock, left);
                }
            }
        }

        static void WatchInbox()
        {
            while (true)
            {
                foreach (var jobFile in Directory.GetFiles(inbox, "*.job"))
                {
                    string done = jobFile + ".done";
                    try
                    {
                        QueueJob(jobFile);
                    }
                    catch (Exception e)
                    {
                        Log("job file " + jobFile + " not queued: " + e.Message);
                        done = jobFile + ".bad";
                    }
                    File.Delete(done);
                    File.Move(jobFile, done);
                }
                Thread.Sleep(1000);
            }
        }

        // A job file holds lines key=value: file (an image or a PDF), printer, copies (default 1), dpi (default 300).
        static void QueueJob(string jobFile)
        {
            var job = new Dictionary<string, string> { { "copies", "1" }, { "dpi", "300" } };
            foreach (var line in File.ReadAllLines(jobFile))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                    job[line.Substring(0, equals).Trim().ToLowerInvariant()] = line.Substring(equals + 1).Trim();
            }
            if (!job.ContainsKey("file") || !job.ContainsKey("printer"))
                throw new InvalidDataException("file= and printer= are needed");

            byte[] bytes = File.ReadAllBytes(job["file"]);
            int height = 0, width = 0;
            try
            {
                using (var image = Image.FromStream(new MemoryStream(bytes)))
                {
                    height = image.Height;
                    width = image.Width;
                }
            }
            catch (Exception)
            {
                // not an image (a PDF or anything else): height and width stay 0
            }

            var data = new StringBuilder("[");
            for (int i = 0; i < bytes.Length; i++)
            {
                if (i > 0)
                    data.Append(", ");
                data.Append((sbyte)bytes[i]);
            }
            data.Append(']');

            string jobId = Interlocked.Increment(ref lastJobId).ToString();
            Log("job " + jobId + " queued from " + jobFile + ": file " + job["file"] + " (" + bytes.Length + " bytes, " + height + "x" + width + "), printer " + job["printer"] + ", copies " + job["copies"] + ", dpi " + job["dpi"]);
            lock (queueLock)
            {
                outgoing.Add(ServerField + "|8|" + jobId);
                outgoing.Add(ServerField + "|9|" + jobId + "|" + job["printer"] + "|" + job["copies"] + "|" + job["dpi"] + "|" + height + "|" + width + "|" + data);
                outgoing.Add(ServerField + "|16|" + jobId);
                Monitor.PulseAll(queueLock);
            }
        }

        // The password of a Register is not written to the log.
        static string Masked(string body)
        {
            var fields = body.Split(new[] { '|' }, 7);
            if (fields.Length == 7 && fields[1] == "1" && fields[6] != "")
                return string.Join("|", fields, 0, 6) + "|***";
            return body;
        }

        static void Log(string text)
        {
            if (text.Length > 400)
                text = text.Substring(0, 300) + "... (" + text.Length + " chars)";
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text;
            lock (logLock)
            {
                Console.WriteLine(line);
                File.AppendAllText(logFile, line + Environment.NewLine);
            }
        }
    }
}
