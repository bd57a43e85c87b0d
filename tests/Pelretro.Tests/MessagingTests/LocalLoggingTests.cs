using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pelretro.Messaging;
using Pelretro.Messaging.ProtocolHelper;
using Xunit;
using static Pelretro.Messaging.MessagingTypes;

namespace Pelretro.Tests.MessagingTests
{
    public class LocalLoggingTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "pelretro-log-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(folder, true); } catch { }
        }

        // As the PrintService starts its client: local, with its log folder and levels.
        MessagingClient StartClient(string logFolder, ProtocolLevels logLevel)
        {
            var client = new MessagingClient();
            var settings = new ComClientEx("", 0, ModulTypes.PRINTSERVICE, 0, 1, ProtocolLevels.Warning, false, ProtocolLevels.Debug, false, "", 0, "", "", ModulTypes.DummyServer, 4096, null)
            {
                LocalLogFolder = logFolder
            };
            Assert.True(client.InitClient(settings, true));
            client.LogLevel = logLevel;
            return client;
        }

        static string ReadAll(IEnumerable<string> files) =>
            string.Join("\n", files.Select(f => { using (var r = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return r.ReadToEnd(); }));

        [Fact]
        public void LinesAtOrUnderTheLevelReachTheDayFolder()
        {
            var mirrored = new List<string>();
            string logFile;
            using (var client = StartClient(folder, ProtocolLevels.Info))
            {
                client.SetAdditionalLogFunction((level, text) => mirrored.Add(text));
                client.WriteSingleLogLine(ProtocolLevels.Fatal, "fatal line");
                client.WriteSingleLogLine(ProtocolLevels.ERROR, "error line");
                client.WriteSingleLogLine(ProtocolLevels.Level2, "level2 line");
                client.WriteSingleLogLine(ProtocolLevels.Extended, "extended line");
                client.WriteSingleLogLine(ProtocolLevels.Noise, "noise line");
                client.StartLogBlock(new List<ProtKeyItem> { new ProtKeyItem(500, "7") });
                client.AddLogLine(ProtocolLevels.Info, "buffered line");
                client.CloseLogBlock();
                client.AddLogLine(ProtocolLevels.Warning, "line left in the buffer");
                client.AddDebuggingLine(ProtocolLevels.Debug, "debug line");
                logFile = client.LogFile;
            }

            string day = DateTime.Today.ToString("yyyy_MM_dd");
            Assert.StartsWith(Path.Combine(folder, day), logFile.Replace('\\', '/'));
            string[] logs = Directory.GetFiles(folder, "*.log", SearchOption.AllDirectories);
            string text = ReadAll(logs);
            Assert.Contains("[EXC] fatal line", text);
            Assert.Contains("[ERR] error line", text);
            Assert.Contains("[IMP] level2 line", text);
            Assert.Contains("[INF] extended line", text);
            Assert.DoesNotContain("noise line", text);
            Assert.Contains("new block, Stack: 7", text);
            Assert.Contains("[INF] buffered line", text);
            Assert.Contains("end block", text);
            Assert.Contains("[IMP] line left in the buffer", text);
            Assert.Contains(mirrored, l => l.EndsWith("[INT] noise line"));

            string[] debug = Directory.GetFiles(folder, "*.dev", SearchOption.AllDirectories);
            Assert.Contains(debug, f => f.Replace('\\', '/').Contains("/Develop/"));
            Assert.Contains("[INT] debug line", ReadAll(debug));
        }

        [Fact]
        public void RelativeLogFolderIsMadeAbsolute()
        {
            string old = Environment.CurrentDirectory;
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            try
            {
                using (var client = StartClient("relative", ProtocolLevels.Info))
                    client.WriteSingleLogLine(ProtocolLevels.Error, "relative line");
            }
            finally
            {
                Environment.CurrentDirectory = old;
            }
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(folder, "relative"), "*.log", SearchOption.AllDirectories));
        }

        [Fact]
        public void DayFoldersOlderThanTheCycleGoAtMidnight()
        {
            string recent = Path.Combine(folder, DateTime.Today.AddDays(-3).ToString("yyyy_MM_dd"));
            string old = Path.Combine(folder, DateTime.Today.AddDays(-10).ToString("yyyy_MM_dd"));
            Directory.CreateDirectory(recent);
            Directory.CreateDirectory(old);
            using (var client = StartClient(folder, ProtocolLevels.Info))
            {
                // the midnight timer's check, on the day after the client started
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                object protocol = typeof(MessagingClient).GetField("localProt", flags).GetValue(client);
                typeof(LocalProtocol).GetField("ActualDate", flags).SetValue(protocol, DateTime.Now.AddDays(-1));
                typeof(LocalProtocol).GetMethod("CheckMidnight", flags).Invoke(protocol, new object[] { null });
            }
            Assert.True(Directory.Exists(recent));
            Assert.False(Directory.Exists(old));
        }

        [Fact]
        public void ProtocolLevelFromNumberIgnoresTheOtherNames()
        {
            using (var client = StartClient(folder, ProtocolLevels.Info))
            {
                Assert.Equal(ProtocolLevels.Exceptions, client.GetProtocolLevel(-3));
                Assert.Equal(ProtocolLevels.Importants, client.GetProtocolLevel(2));
                Assert.Equal(ProtocolLevels.Internals, client.GetProtocolLevel(4));
                Assert.Equal(ProtocolLevels.Internals, client.GetProtocolLevel(99));
            }
        }
    }
}
