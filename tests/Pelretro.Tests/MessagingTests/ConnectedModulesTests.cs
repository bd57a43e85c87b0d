using System;
using System.Runtime.Serialization;
using Pelretro.Messaging;
using Xunit;
using static Pelretro.Messaging.MessagingTypes;

namespace Pelretro.Tests.MessagingTests
{
    public class ConnectedModulesTests
    {
        [Serializable]
        public class OtherData
        {
            public static int Restored;
            [OnDeserialized] void Count(StreamingContext context) => Restored++;
        }

        [Fact]
        public void ConnectedModulesAreReadBackAndNoOtherTypeIsBuilt()
        {
            var client = new MessagingClient();
            var node = new ComClientNode(3, 1, "10.0.0.1", 7, "guid", "ident", "alice");
            node.AddNode(new ComClientNode(4, 2, "10.0.0.2", 8, "guid", "ident", "bob"));

            ComClientNode[] nodes = client.ConvertDataToNodes(client.ToBytearray(new[] { node }));
            Assert.Equal("alice", nodes[0].ModuleUser);
            Assert.Equal("bob", nodes[0].SubNodes[0].ModuleUser);

            Assert.Empty(client.ConvertDataToNodes(client.ToBytearray(new OtherData())));
            Assert.Equal(0, OtherData.Restored);
        }
    }
}
