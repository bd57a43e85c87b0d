using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Pelretro.Config;
using Pelretro.Core;
using Xunit;

namespace Pelretro.Tests.Core001Tests
{
    public class CoreHelperTests
    {
        [Fact]
        public void UserTranslationProvider_AnswersFromIni_AndLocalizesControlsAndMenus()
        {
            IniConfig general = new IniConfig();
            general.LoadConfigFromString("[ENGLISH]\nl7Label='Translated label'\nl7Menu=File\nl7Open=Open file\n");
            IniConfig app = new IniConfig();
            app.LoadConfigFromString("[ENGLISH]\nl7Label=App label\n");
            UserTranslationProvider provider = new UserTranslationProvider();
            provider.SetTranslationUserIni(general, true);
            provider.AddAppTranslationUserIni("L7App", app);
            Localization.AddTranslationProvider(provider);
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

            Assert.Equal("Translated label", Localization.GetString("l7Label"));
            Assert.Equal("App label", Localization.GetString("L7App", "l7Label"));
            Assert.Equal("File", Localization.GetString("L7App", "l7Menu"));
            using (Form form = new Form { Name = "l7Form" })
            using (MenuStrip menu = new MenuStrip())
            {
                Label label = new Label { Name = "l7Label" };
                form.Controls.Add(label);
                ToolStripMenuItem file = new ToolStripMenuItem { Name = "l7Menu" };
                file.DropDownItems.Add(new ToolStripMenuItem { Name = "l7Open" });
                menu.Items.Add(file);
                menu.Items.Add(new ToolStripSeparator());
                provider.LocalizeControls("L7App", form);
                provider.LocalizeMenuItems("L7App", menu);
                Assert.Equal("App label", label.Text);
                Assert.Equal("File", file.Text);
                Assert.Equal("Open file", file.DropDownItems[0].Text);
            }
        }

        [Fact]
        public void CoreLib_ConfigIdent_UriScheme_AssemblyVersions()
        {
            CoreLib lib = new CoreLib();
            Assert.Equal("Scan-" + Dns.GetHostName(), lib.GetConfigIdent("%APP_NAME%-%HOSTNAME%", "SCAN", "Scan", 4));
            Assert.Equal("id4-" + Environment.GetEnvironmentVariable("HOME"), lib.GetConfigIdent("id%SCAN_ID%-%HOME%", "SCAN", "Scan", 4));
            Assert.Equal(Pelretro.Resources.UriScheme.https, lib.GetUriScheme("https://host/x"));
            Assert.Equal(Pelretro.Resources.UriScheme.file, lib.GetUriScheme("file:///tmp/x"));
            Assert.Equal(Pelretro.Resources.UriScheme.unknown, lib.GetUriScheme("/tmp/x"));

            Version actual = typeof(CoreLib).Assembly.GetName().Version;
            var wanted = new List<CoreLib.VersionInfo> { new CoreLib.VersionInfo("Pelretro", new Version(actual.Major, actual.Minor, actual.Build, actual.Revision + 1), "Pelretro.dll") };
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
            Assert.Equal(actual, lib.CheckAssemblyVersions(dir, wanted, CoreLib.VersionMatchCondition.Equal).Single().CurrentVersion);
            Assert.Equal(actual, lib.CheckAssemblyVersions(dir, wanted, CoreLib.VersionMatchCondition.Greater).Single().CurrentVersion);
        }

        [Fact]
        public void IOHelper_SafeFileOperations_EncodingAndVersions()
        {
            IOHelper io = new IOHelper();
            string root = DialogTestSupport.TempFolder("io");
            string a = Path.Combine(root, "a.txt"), b = Path.Combine(root, "sub", "deeper", "b.txt");
            File.WriteAllText(a, "äöü", new UTF8Encoding(true));
            io.SafeCopy(a, b);
            Assert.True(io.FileContentsEqual(a, b));
            File.SetAttributes(b, FileAttributes.ReadOnly);
            io.SafeMoveFile(a, b, true);
            Assert.False(File.Exists(a));
            Assert.Throws<Exception>(() => io.SafeRenameFile(b, b));
            File.WriteAllText(a, "x", Encoding.Unicode);
            Assert.Equal(Encoding.Unicode, io.GetFileEncoding(a));
            Assert.Equal(Encoding.UTF8, io.GetFileEncoding(b));
            File.WriteAllText(a, "x", new UTF32Encoding(true, true));
            Assert.Equal(new byte[] { 0, 0, 0xfe, 0xff }, io.GetFileEncoding(a).GetPreamble());
            List<string> found = new List<string>();
            io.FindFiles(root, found, "*.txt", SearchOption.AllDirectories);
            Assert.Equal(new[] { a, b }, found.OrderBy(f => f.Length));
            Assert.Equal(1, io.CompareVersions("1.10.0", "1.9.9"));
            Assert.Equal(-2, io.CompareVersions("1.x", "1.0"));
            io.SafeDeleteDir(root);
            Assert.False(Directory.Exists(root));
        }

        [Fact]
        public void SendMail_SendsWithAttachmentOverSmtp()
        {
            string attachment = Path.Combine(DialogTestSupport.TempFolder("smtp"), "report.txt");
            File.WriteAllText(attachment, "attached text");
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task<string> server = Task.Run(() => SmtpSink(listener));
            using (SendMail mail = new SendMail("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, "", "", ""))
            {
                mail.MailFrom = "app@test.example";
                mail.MailTo = new List<string> { "support@test.example", "" };
                string error = null;
                Assert.True(mail.Send("Fatal report", "body text", new List<string> { attachment }, ref error), error);
            }
            string data = server.Result;
            listener.Stop();
            Assert.Contains("RCPT TO:<support@test.example>", data);
            Assert.Contains("Subject: Fatal report", data);
            Assert.Contains("report.txt", data);
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("attached text")), data);
        }

        /// <summary>
        /// A one-mail SMTP server: answers every command and returns the whole conversation.
        /// </summary>
        static string SmtpSink(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                StringBuilder log = new StringBuilder();
                writer.WriteLine("220 test SMTP");
                bool inData = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    log.AppendLine(line);
                    if (inData)
                    {
                        if (line == ".") { inData = false; writer.WriteLine("250 queued"); }
                    }
                    else if (line.StartsWith("DATA")) { inData = true; writer.WriteLine("354 go on"); }
                    else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 ok");
                }
                return log.ToString();
            }
        }

        class Item
        {
            public readonly string Name; public readonly int Number;
            public Item(string name, int number) { Name = name; Number = number; }
        }

        [Fact]
        public void MultithreadingBindingList_FromSeveralThreads_AndFastActivator()
        {
            MultithreadingBindingList<Item> list = new MultithreadingBindingList<Item>();
            int changes = 0;
            list.ListChanged += (s, e) => { Assert.Same(list, s); changes++; };
            Parallel.For(0, 8, t =>
            {
                for (int i = 0; i < 500; i++)
                    list.Add(new Item("t" + t, i));
            });
            Assert.Equal(4000, list.Count);
            Assert.Equal(4000, changes);
            Assert.Equal(8, list.ToList().Select(item => item.Name).Distinct().Count());
            Item made = (Item)FastActivator<string, int>.CreateInstance(false, typeof(Item), "t", 1);
            Assert.Equal("t", made.Name);
            Assert.Equal(1, made.Number);
            Assert.Throws<MissingMethodException>(() => FastActivator<int>.CreateInstance(false, typeof(Item), 1));
        }
    }
}
