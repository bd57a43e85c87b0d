using System.IO;
using System.Linq;
using Pelretro.Config;
using Xunit;

namespace Pelretro.Tests.Core001Tests
{
    public class IniConfigTests
    {
        const string Text = "# head\n[App]\nName = a=b \n; about flag\nFlag=1\nRatio=2.5\nList=x,y\n\n[Empty]\n";

        [Fact]
        public void Ini_RoundTrip_TypedValues_Comments_Crc()
        {
            IniConfig ini = new IniConfig();
            ini.LoadConfigFromString(Text);
            Assert.Equal("# head\n[App]\nName=a=b\n; about flag\nFlag=1\nRatio=2.5\nList=x,y\n\n[Empty]\n", ini.SaveConfigToString().Replace("\r\n", "\n"));
            Assert.Equal(new[] { "App", "Empty" }, ini.GetSections());
            Assert.Equal("a=b", ini.GetStringParamValue("app", "NAME"));
            Assert.Equal("", ini.GetStringParamValue("App", "missing"));
            Assert.True(ini.GetBooleanParamValue("App", "Flag", false));
            Assert.Equal(2.5, ini.GetDoubleParamValue("App", "Ratio", 0));
            Assert.Equal(new[] { "x", "y" }, ini.GetStringArrayParamValue("App", "List", null));
            Assert.Equal(7, ini.GetInt32ParamValue("App", "Name", 7));
            IniConfig.Line comment = ini.GetLines().Single(l => l.Comment && l.ParamName == "; about flag");
            Assert.Equal("App", comment.Section);

            string crc = ini.CRC;
            ini.SetParam(ini.CRCSectionName, ini.CRCSectionName, crc);
            Assert.Equal(crc, ini.CRC);
            ini.SetParam("App", "Flag", "0");
            Assert.NotEqual(crc, ini.CRC);

            IniConfig empty = new IniConfig();
            empty.LoadConfigFromString("");
            Assert.Empty(empty.GetSections());
            Assert.Equal("", empty.SaveConfigToString());
            Assert.Throws<FileNotFoundException>(() => empty.LoadConfig("/no/such/file.ini", true));
        }
    }
}
