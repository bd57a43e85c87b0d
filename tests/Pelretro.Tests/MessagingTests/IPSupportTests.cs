using System.Linq;
using System.Net;
using Pelretro.Messaging;
using Xunit;

namespace Pelretro.Tests.MessagingTests
{
    public class IPSupportTests
    {
        [Fact]
        public void PicksAnAddressOfThisMachine()
        {
            string host = Dns.GetHostName();
            var found = new IPSupport().GetIPAndMask(host, new[] { "169.254" });
            Assert.NotEmpty(found);
            var own = Dns.GetHostAddresses(host).Select(a => a.ToString()).ToList();
            Assert.All(found, ip => Assert.Contains(ip.IP, own));
            Assert.Contains(found, ip => ip.IPType == IPSupport.EIPType.IPv4);
        }
    }
}
