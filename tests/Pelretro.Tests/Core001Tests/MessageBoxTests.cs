using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Pelretro.Dialogs;
using Xunit;

namespace Pelretro.Tests.Core001Tests
{
    public class MessageBoxTests
    {
        [Fact]
        public void MessageBox_PrintSaveSend_ThenOK()
        {
            string folder = DialogTestSupport.TempFolder("msgbox");
            string txt = Path.Combine(folder, "report.txt");
            string outbox = Path.Combine(folder, "outbox");
            Environment.SetEnvironmentVariable("SENDMAIL_OUTBOX", outbox);
            // Send is offered when SendMail.exe is in the current folder and a mail client is registered.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Clients\Mail", "", "SendMail");
            string oldDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            int pdfs = DialogTestSupport.PdfCount();
            try
            {
                var driver = new UiTestDriver()
                    .Then(f => f is Base, f => UiTestDriver.Click(f, "Print"))
                    .Then("Print", "OK")
                    .Then(f => f is Base, f => UiTestDriver.Click(f, "Save"))
                    .Then(f => f.Text == "Save As", f => DialogTestSupport.SaveAs(f, txt))
                    .Then(f => f is Base && File.Exists(txt), f => UiTestDriver.Click(f, "Send"))
                    .Then(f => f is Base, f => UiTestDriver.Click(f, "OK"));
                driver.Start();
                DialogResult result = Pelretro.Dialogs.MessageBox.ShowDialog(
                    Base.MessageBoxButtons.OK | Base.MessageBoxButtons.Print | Base.MessageBoxButtons.Save | Base.MessageBoxButtons.Send,
                    Base.MessageBoxButtons.OK, "Report {1}", "Caption", "first line\nsecond \\ {line}");

                Assert.Null(driver.Error);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(new[] { "Report {1}", "first line", "second \\ {line}" }, File.ReadAllLines(txt));
                Assert.True(DialogTestSupport.WaitFor(() => Directory.Exists(outbox) && Directory.GetFiles(outbox, "*.rtf", SearchOption.AllDirectories).Any()), "no mail in " + outbox);
                string mail = File.ReadAllText(Directory.GetFiles(outbox, "mail.txt", SearchOption.AllDirectories).Single());
                Assert.Contains("Subject: Report {1}", mail);
                Assert.Contains("second \\ {line}", mail);
                Assert.True(DialogTestSupport.WaitFor(() => DialogTestSupport.PdfCount() > pdfs), "no PDF in " + DialogTestSupport.PdfFolder);
            }
            finally
            {
                Environment.CurrentDirectory = oldDir;
            }
        }

        [Fact]
        public void MessageBox_MailOff_OnlySendButton_Opens()
        {
            string oldDir = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Base.MailEnabled = false;
            try
            {
                using (Base view = new Base(Base.MessageBoxButtons.Send, Base.MessageBoxButtons.Send))
                    Assert.False(view.Buttons.Single().Enabled);
            }
            finally
            {
                Base.MailEnabled = true;
                Environment.CurrentDirectory = oldDir;
            }
        }
    }
}
