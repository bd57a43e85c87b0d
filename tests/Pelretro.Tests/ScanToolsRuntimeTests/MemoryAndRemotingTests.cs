using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using Pelretro.Messaging;
using Pelretro.ScanTools;
using Pelretro.ScanTools.Remoting;
using Pelretro.ScanTools.Remoting.Common;
using Xunit;

namespace Pelretro.Tests.ScanToolsRuntimeTests
{
    public class MemoryAndRemotingTests
    {
        [Fact]
        public void MemoryManagerHandsOutAndTakesBackBlocksAndRefusesMoreThanThePool()
        {
            var manager = ApplicationMemoryManager.Instance;
            manager.Initialize("PelretroTest", 4, null, (level, text) => true, MessagingTypes.ProtocolLevels.Debug);
            Guid owner = Guid.NewGuid();

            // 1300 x 964 is one block a page: two colour pages, three b/w pages
            var color = manager.GetMemory(owner, Pelretro.ScanTools.Resources.UnmanagedMIBitmapColorMode.Color24Bit, 964, 1300, 2);
            var blackWhite = manager.GetMemory(owner, Pelretro.ScanTools.Resources.UnmanagedMIBitmapColorMode.BlackWhite8Bit, 964, 1300, 3);
            Assert.Equal(2, color.Count);
            Assert.Equal(3, blackWhite.Count);
            Assert.Equal(2, manager.FreeBlocks(ImageMemoryBlock.BlockTypes.ColorA6));
            Assert.Equal(1, manager.FreeBlocks(ImageMemoryBlock.BlockTypes.BWA6));

            manager.ReleaseMemory(owner);
            Assert.Equal(4, manager.FreeBlocks(ImageMemoryBlock.BlockTypes.ColorA6));
            Assert.Equal(4, manager.FreeBlocks(ImageMemoryBlock.BlockTypes.BWA6));

            // 2 x 1 blocks a page, 3 pages: 6 blocks, more than the pool holds
            Assert.Null(manager.GetMemory(owner, Pelretro.ScanTools.Resources.UnmanagedMIBitmapColorMode.Color24Bit, 964, 2600, 3));
        }

        [Fact]
        public void ABlockUserInSwapFilesReadsBackItsLastByteAndDoesNotLoadWithoutMemory()
        {
            var manager = ApplicationMemoryManager.Instance;
            // one block a type: the two b/w blocks the data needs are not granted, so it goes to swap files
            manager.Initialize("PelretroTest", 1, null, (level, text) => true, MessagingTypes.ProtocolLevels.Debug);
            System.IO.Directory.CreateDirectory(manager.SwappingPath);
            // (the class is obsolete as an error, so only reflection reaches it)
            Type type = typeof(ApplicationMemoryManager).Assembly.GetType("Pelretro.ScanTools.SimpleMemoryBlockUser");
            var data = type.GetProperty("Data");
            using (var user = (IDisposable)Activator.CreateInstance(type))
            {
                byte[] bytes = new byte[1300 * 964 + 1];
                bytes[bytes.Length - 1] = 7;
                data.SetValue(user, bytes);
                Assert.Equal(7, ((byte[])data.GetValue(user))[bytes.Length - 1]);
                Assert.False((bool)type.GetMethod("Load").Invoke(user, null));
                Assert.Equal(7, ((byte[])data.GetValue(user))[bytes.Length - 1]);
            }
        }

        [Fact]
        public void RemotingServerDeliversAPublishedMessageToEverySubscriber()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var log = new List<string>();
            var server = new RemotingServer(port, (message, level) => log.Add(message));
            server.Start("PelretroTestServer");
            var clientChannel = new TcpChannel(new Hashtable { { "name", "PelretroTestClient" }, { "port", 0 } },
                new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full });
            ChannelServices.RegisterChannel(clientChannel, false);
            try
            {
                var remote = (IServerObject)Activator.GetObject(typeof(IServerObject), $"tcp://127.0.0.1:{port}/PelretroTestServer");
                var received = new List<ControlMessage>();
                var proxies = new[] { new EventProxy(), new EventProxy() };
                foreach (var proxy in proxies)
                {
                    proxy.MessageArrived += (sender, e) => { lock (received) received.Add(e.Message); };
                    remote.MessageArrived += proxy.LocallyHandleMessageArrived;
                }

                var start = new ControlMessage(ControlMessageTypes.StartSession);
                start.SessionInfo.Add(new SessionInfo(1, "Scan", SessionStates.Starting) { SessionParameter = new SessionParam("Scan 1", "scan.ini", new ParamList()) });
                remote.PublishMessage(start);

                Assert.Equal(2, received.Count);
                Assert.All(received, message => Assert.Equal("Scan 1", message.SessionInfo[0].SessionParameter.Caption));
                Assert.Equal(ControlMessageTypes.StartSession, received[0].MessageType);
            }
            finally
            {
                ChannelServices.UnregisterChannel(clientChannel);
                server.Stop();
            }
            Assert.Contains(log, line => line.Contains($"registered at port {port}"));
        }
    }
}
