// What the PrintService tests share: a data folder of their own (XDG_CONFIG_HOME, where Mono puts
// the application data folder), the print-server stand-in on a free port, and the program's
// presenter on a UI thread as Program.Main runs it.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Pelretro.PrintService.BusinessModel.Configuration;
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View;

namespace Pelretro.Tests.PrintServiceTests
{
    internal sealed class PrintServiceTestSession : IDisposable
    {
        public readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "ps-test-" + Guid.NewGuid().ToString("N"));
        public int Port;
        public MainPresenter Presenter;
        private Process server;
        private Thread uiThread;

        public PrintServiceTestSession(string serverLogin = "--user alice --password secret")
        {
            Directory.CreateDirectory(DataDirectory);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataDirectory);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("mono", string.Format("PrintServerStandIn.exe --port {0} --log \"{1}/server.log\" --inbox \"{1}/inbox\" --keepalive 2 {2}", Port, DataDirectory, serverLogin)) { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
            Until(() => ServerLog.Contains("listening"));
        }

        public string ServerLog
        {
            get
            {
                string path = Path.Combine(DataDirectory, "server.log");
                if (!File.Exists(path)) return "";
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var reader = new StreamReader(stream)) return reader.ReadToEnd();
            }
        }

        /// <summary>Saves a configuration with one anonymous profile for the stand-in and the CUPS queue PDF.</summary>
        public ConfigManager SaveConfig()
        {
            var config = new ConfigManager();
            config.CredentialsList.Add(new Credentials { Name = "test", IsActive = true, ServerIP = "127.0.0.1", Port = Port, AnonymAccess = true });
            config.ConfiguredPrinters.Add("PDF");
            config.SaveConfig();
            return config;
        }

        /// <summary>Runs the presenter with the saved configuration until OnExit.</summary>
        public void StartProgram()
        {
            var config = new ConfigManager();
            Assert(config.LoadConfig(), "configuration loads");
            uiThread = new Thread(() =>
            {
                Presenter = new MainPresenter();
                Presenter.Initialize(config);
                Presenter.Run();
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true; // a program left running must not keep the test host alive
            uiThread.Start();
            // Mono shows the form that OnLoad hides; its repaints, sent from the dialogs' threads,
            // draw Mono's one shared caret while a closing dialog frees it (a crash in XDrawLine).
            // (OnLoad recreates the handle: Invoke is refused until the new one exists)
            Until(() =>
            {
                try
                {
                    OnUi(() => Tray.Hide());
                    return true;
                }
                catch (Exception e) when (e is NullReferenceException || e is InvalidOperationException)
                {
                    return false;
                }
            });
        }

        public TrayApp Tray => Presenter == null ? null : (TrayApp)typeof(MainPresenter).GetField("trayView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Presenter);

        public void OnUi(Action action) => Tray.Invoke(action);

        public static T WaitForForm<T>() where T : Form
        {
            T form = null;
            Until(() =>
            {
                try
                {
                    return (form = Application.OpenForms.OfType<T>().LastOrDefault(open => !open.IsDisposed && open.IsHandleCreated && open.Visible)) != null;
                }
                catch (InvalidOperationException)
                {
                    return false; // (the UI threads changed the list meanwhile)
                }
            });
            return form;
        }

        public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true)[0];

        // as a mouse click: the button takes the focus first (a text box's caret goes before the form closes)
        public static void Click(Form form, string buttonName) => form.Invoke(new Action(() =>
        {
            var button = Find<Button>(form, buttonName);
            button.Focus();
            button.PerformClick();
        }));

        public static void Until(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met in time");
                Thread.Sleep(100);
            }
        }

        private static void Assert(bool condition, string what)
        {
            if (!condition) throw new InvalidOperationException(what);
        }

        public void StopServer()
        {
            if (!server.HasExited) server.Kill();
        }

        public void Dispose()
        {
            if (uiThread != null && Tray != null)
            {
                // as the tray menu's Disconnect and Exit
                OnUi(() => { Presenter.HandleTrayViewDisconnectClicked(); Presenter.OnExit(); });
                uiThread.Join(10000);
            }
            StopServer();
            server.Dispose();
        }
    }
}
