using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Xunit;

namespace Pelretro.Tests.Core001Tests
{
    public class FatalErrorTests
    {
        // A program that installs the handler, fails on its UI thread and clicks Quit on the fatal dialog.
        const string Program = @"
using System; using System.Linq; using System.Threading; using System.Windows.Forms;
static class FatalChild {
    static void Main() {
        Pelretro.WinFormsUnhandledExceptionHandler.GetInstance(true, ""PelretroFatalTest"", false, true);
        new Thread(() => {
            while (true) {
                Thread.Sleep(300);
                Form box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f is Pelretro.Dialogs.Base && f.Visible);
                if (box == null) continue;
                Console.WriteLine(string.Join("","", box.Controls.Find(""Quit"", true).Concat(box.Controls.Find(""Send"", true)).Select(c => c.Name)));
                box.BeginInvoke(new MethodInvoker(() => ((Button)box.Controls.Find(""Quit"", true)[0]).PerformClick()));
                return;
            }
        }) { IsBackground = true }.Start();
        Form main = new Form();
        main.Shown += (s, e) => { throw new InvalidOperationException(""boom in UI""); };
        Application.Run(main);
    }
}";

        [Fact]
        public void FatalError_WritesEventLog_ShowsDialog_QuitEndsProcess()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(bin, "FatalChild.exe");
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Windows.Forms.dll", Path.Combine(bin, "Pelretro.dll") }, exe) { GenerateExecutable = true }, Program);
            Assert.False(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<CompilerError>()));

            string eventLog = DialogTestSupport.TempFolder("eventlog");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = bin };
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + eventLog;
            using (Process child = Process.Start(start))
            {
                string output = child.StandardOutput.ReadToEnd();
                Assert.True(child.WaitForExit(60000));
                Assert.Equal(255, child.ExitCode); // Environment.Exit(-1)
                Assert.Contains("Quit", output);
            }
            Assert.Contains(Directory.GetFiles(eventLog, "*", SearchOption.AllDirectories), f => File.ReadAllText(f).Contains("boom in UI"));
        }
    }
}
