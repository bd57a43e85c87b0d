using System;
using System.Threading;
using System.Windows.Forms;

// Forms and fontconfig under Mono do not stand parallel test runs.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
// Mono's Application.Exit ends every later message loop of its domain: the test that exits the program runs last.
[assembly: Xunit.TestCollectionOrderer("Pelretro.Tests.ProgramExitLast", "Pelretro.Tests")]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Pelretro.Tests
{
    public class ProgramExitLast : Xunit.ITestCollectionOrderer
    {
        public const string Name = "ProgramExit";

        public System.Collections.Generic.IEnumerable<Xunit.Abstractions.ITestCollection> OrderTestCollections(System.Collections.Generic.IEnumerable<Xunit.Abstractions.ITestCollection> testCollections) =>
            System.Linq.Enumerable.OrderBy(testCollections, collection => collection.DisplayName == Name);
    }

    static class AssemblySetup
    {
        // Mono's WindowsFormsSynchronizationContext posts every continuation to one control, made on
        // the first thread that touches the type. In a program that is its UI thread; here the tests
        // open forms on several threads, so one thread of its own makes that control and keeps pumping.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void StartContinuationThread()
        {
            if (AppDomain.CurrentDomain.FriendlyName == PrintServiceTests.TrayJobsTests.ProgramDomain) return;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                new WindowsFormsSynchronizationContext();
                ready.Set();
                // (a loop of DoEvents: an Application.Exit elsewhere would end Application.Run)
                while (true)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }
    }
}
