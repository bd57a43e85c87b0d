using System.Threading;
using System.Windows.Forms;

// Forms and fontconfig under Mono do not stand parallel test runs.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Pelretro.Tests
{
    static class AssemblySetup
    {
        // Mono's WindowsFormsSynchronizationContext posts every continuation to one control, made on
        // the first thread that touches the type. In a program that is its UI thread; here the tests
        // open forms on several threads, so one thread of its own makes that control and keeps pumping.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void StartContinuationThread()
        {
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                new WindowsFormsSynchronizationContext();
                ready.Set();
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
