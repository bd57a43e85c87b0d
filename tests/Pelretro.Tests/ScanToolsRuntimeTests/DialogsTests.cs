using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Pelretro.ScanTools;
using Pelretro.ScanTools.Collections;
using Pelretro.ScanTools.Dialogs;
using Xunit;

namespace Pelretro.Tests.ScanToolsRuntimeTests
{
    public class DialogsTests
    {
        private class TestDialog : Base
        {
            public TestDialog() : base(DialogButtons.OKCancel) { }
            public void ClickOK() => InvokeOnClick(actionOK, EventArgs.Empty);
        }

        private enum Priorities { High, Low }

        private class Job : PrioritizeableElement { }

        [Fact]
        public void BaseClosesWithOKAndSplashShows()
        {
            using (var dialog = new TestDialog())
            {
                dialog.Shown += (sender, e) => dialog.ClickOK();
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }

            Splash.Product = "Pelretro Example";
            Splash.ShowSplash();
            Form splash = null;
            for (int i = 0; i < 50 && splash == null; i++)
            {
                Thread.Sleep(100);
                foreach (Form form in Application.OpenForms)
                    if (form is SplashView) splash = form;
            }
            Assert.NotNull(splash);
            Splash.HideSplash();
        }

        [Fact]
        public void QueueServesTheHighestPriorityFirstAndKeepFolderListsTheDefinedFolders()
        {
            var queue = new PrioritizedThreadSafeQueue<Job>(Priorities.High);
            queue.AddIfNotExists(new Job { Priority = (int)Priorities.Low, Id = (IntPtr)1 });
            queue.AddIfNotExists(new Job { Priority = (int)Priorities.High, Id = (IntPtr)2 });
            queue.AddIfNotExists(new Job { Priority = (int)Priorities.High, Id = (IntPtr)2 });
            Assert.Equal((IntPtr)2, queue.GetNext().Id);
            Assert.Equal((IntPtr)1, queue.GetNext().Id);
            Assert.Null(queue.GetNext());

            string ini = "[KeepFolder]\r\nCount=3\r\n1.FolderName=C:\\Scan\\Keep\r\n3.FolderName=D:\\Archive\r\n";
            var appStart = new AppStartIni(new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(ini))));
            Assert.Equal(new[] { "C:\\Scan\\Keep", "D:\\Archive" }, appStart.KeepFolder.KeepFolderList);
        }
    }
}
