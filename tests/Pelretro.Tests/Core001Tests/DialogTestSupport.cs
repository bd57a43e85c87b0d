using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Pelretro.Tests.Core001Tests
{
    static class DialogTestSupport
    {
        /// <summary>
        /// cups-pdf writes each job to $HOME/PDF (the PDF queue of the toolchain note).
        /// </summary>
        public static readonly string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        public static int PdfCount()
        {
            return Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf").Length : 0;
        }

        public static bool WaitFor(Func<bool> condition, int timeoutMs = 30000)
        {
            for (int waited = 0; waited < timeoutMs; waited += 250)
            {
                if (condition()) return true;
                Thread.Sleep(250);
            }
            return condition();
        }

        /// <summary>
        /// Types a full path into Mono's save dialog and confirms it.
        /// </summary>
        public static void SaveAs(Form dialog, string path)
        {
            UiTestDriver.All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            UiTestDriver.Click(dialog, "Save");
        }

        public static string TempFolder(string name)
        {
            string folder = Path.Combine(Path.GetTempPath(), "pelretro-tests", name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
