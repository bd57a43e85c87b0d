using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Pelretro.Controls;
using Pelretro.Dialogs;
using Pelretro.ViewController;
using Xunit;

namespace Pelretro.Tests.Core001Tests
{
    public class DialogTests
    {
        [Fact]
        public void Eula_ShowsTcoreEula_AndPrints()
        {
            int pdfs = DialogTestSupport.PdfCount();
            string shown = null;
            var driver = new UiTestDriver()
                .Then(f => f is EULA, f => { shown = UiTestDriver.All(f).OfType<RichTextBoxEx>().Single().Text; UiTestDriver.Click(f, "bnPrint"); })
                .Then("Print", "OK")
                .Then(f => f is EULA, f => UiTestDriver.Click(f, "bnOK"));
            driver.Start();
            using (EULA eula = new EULA())
                Assert.Equal(DialogResult.OK, eula.ShowDialog());

            Assert.Null(driver.Error);
            using (RichTextBox expected = new RichTextBox { Rtf = TCORE.EULA })
                Assert.Equal(expected.Text, shown);
            Assert.True(shown.Length > 100);
            Assert.True(DialogTestSupport.WaitFor(() => DialogTestSupport.PdfCount() > pdfs), "no PDF in " + DialogTestSupport.PdfFolder);
        }

        [Fact]
        public void About_LicenceLinkOpensEula()
        {
            bool eulaSeen = false;
            var driver = new UiTestDriver()
                .Then(f => f is Base, f =>
                {
                    LinkLabel link = UiTestDriver.All(f).OfType<LinkLabel>().Single(l => l.Name == "lblLicence");
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                })
                .Then(f => f is EULA, f => { eulaSeen = true; UiTestDriver.Click(f, "bnOK"); })
                .Then(f => f is Base, f => UiTestDriver.Click(f, "OK"));
            driver.Start();
            using (Base view = new Base(Base.MessageBoxButtons.OK, Base.MessageBoxButtons.OK))
            using (new AboutViewController(view, "Product X", "Version 1.2"))
            {
                Assert.Equal(DialogResult.OK, view.ShowDialog());
                Assert.Equal(TCORE.about, view.DialogTitle);
                Assert.Contains(UiTestDriver.All(view).OfType<Label>(), l => l.Text == "Product X");
            }
            Assert.Null(driver.Error);
            Assert.True(eulaSeen);
        }

        [Theory]
        [InlineData("OK", 7)]
        [InlineData("Cancel", 0)]
        public void RunProgram_RunsChosenProgramOnOKOnly_ReturnsExitCode(string button, int exitCode)
        {
            string script = Path.Combine(DialogTestSupport.TempFolder("run"), "prog.sh");
            File.WriteAllText(script, "#!/bin/sh\nexit $1\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            TableLayoutPanel support = null;
            var driver = new UiTestDriver().Then(f => f is Base, f =>
            {
                support = UiTestDriver.All(f).OfType<TableLayoutPanel>().Single(t => t.Parent.Name == "p_supportinfo");
                // each caption stands before its value
                Assert.All(support.Controls.Cast<Control>(), c => Assert.Equal(c.Name.StartsWith("l_caption_"), support.GetPositionFromControl(c).Column % 2 == 0));
                UiTestDriver.All(f).OfType<PathSelectionControl>().Single().Path = script;
                UiTestDriver.Click(f, button);
            });
            driver.Start();
            RunProgramViewController controller;
            using (Base view = new Base(Base.MessageBoxButtons.OK | Base.MessageBoxButtons.Cancel, Base.MessageBoxButtons.OK))
            {
                controller = new RunProgramViewController(view, "Run", "Run it", "", "prog", Path.GetTempPath(), true, "7");
                view.ShowDialog();
            }
            Assert.Null(driver.Error);
            Assert.NotNull(support);
            Assert.Equal(script, controller.ProgramPath);
            Assert.Equal(exitCode, controller.ExitCode);
            Assert.Equal(3, controller.RunSelectedProgram("3"));
        }

        [Fact]
        public void Password_AcceptsOnlyTheRightPassword()
        {
            string md5;
            using (MD5 hash = MD5.Create())
                md5 = string.Concat(hash.ComputeHash(Encoding.UTF8.GetBytes("s3cret")).Select(b => b.ToString("x2")));
            bool hintAfterWrong = false;
            var driver = new UiTestDriver()
                .Then(f => f is PasswordDialog, f => { Type(f, "wrong"); UiTestDriver.Click(f, "bnOk"); })
                .Then(f => f is PasswordDialog, f => { hintAfterWrong = f.Visible && UiTestDriver.All(f).Single(c => c.Name == "lHint").Visible; Type(f, "s3cret"); UiTestDriver.Click(f, "bnOk"); });
            driver.Start();
            using (PasswordDialog dialog = new PasswordDialog(md5))
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            Assert.Null(driver.Error);
            Assert.True(hintAfterWrong);
        }

        static void Type(Form f, string text)
        {
            UiTestDriver.All(f).OfType<TextBox>().Single(t => t.Name == "textPassword").Text = text;
        }
    }
}
