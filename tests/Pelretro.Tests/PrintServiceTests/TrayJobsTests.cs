// Issue 5's jobs, through the presenters and views as Program joins them, against the stand-in.
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pelretro.Dialogs;
using Pelretro.PrintService.BusinessModel.Configuration;
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View;
using Xunit;
using static Pelretro.Tests.PrintServiceTests.PrintServiceTestSession;

namespace Pelretro.Tests.PrintServiceTests
{
    public class TrayJobsTests
    {
        [Fact]
        public void FirstRunWizardTestsTheConnectionAndSavesTheConfig()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            {
                var config = new ConfigManager();
                Assert.False(config.ConfigExists());
                var wizardThread = new System.Threading.Thread(() => { var wizard = new FirstRunPresenter(); wizard.Initialize(config); wizard.Run(); });
                wizardThread.SetApartmentState(System.Threading.ApartmentState.STA);
                wizardThread.Start();
                var view = WaitForForm<FirstTimeRunView>();
                Click(view, "bnAccept");
                Until(() => view.Controls.Find("tbPort", true).Length > 0);
                view.Invoke(new System.Action(() => Find<TextBox>(view, "tbPort").Text = session.Port.ToString()));
                Click(view, "bnAccept");
                Until(() => view.Controls.Find("dgvPrinters", true).Length > 0);
                Assert.Contains("register of", session.ServerLog);
                view.Invoke(new System.Action(() =>
                {
                    foreach (DataGridViewRow row in Find<DataGridView>(view, "dgvPrinters").Rows)
                        ((ViewModel.PrinterConfigItem)row.DataBoundItem).IsActive = (string)row.Cells["Name"].Value == "PDF";
                }));
                Click(view, "bnAccept");
                Assert.True(wizardThread.Join(10000));

                var saved = new ConfigManager();
                Assert.True(saved.LoadConfig());
                Assert.Equal(session.Port, saved.GetActiveCredentials().Port);
                Assert.Equal(new[] { "PDF" }, saved.ConfiguredPrinters);
            }
        }

        [Fact]
        public void ConnectsWithTheActiveProfileAndFollowsItsChangedPort()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            using (var second = new PrintServiceTestSession("--anonymous"))
            {
                Environment_UseDataOf(session);
                session.SaveConfig();
                session.StartProgram();
                Until(() => session.ServerLog.Contains("printer list of") && trayText(session).StartsWith(TCORE.connected));

                // editing the active profile in the login screen changes the object the presenter connected with
                session.OnUi(() =>
                {
                    var field = typeof(MainPresenter).GetField("configManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    ((IConfigProvider)field.GetValue(session.Presenter)).GetActiveCredentials().Port = second.Port;
                    session.Presenter.HandleProfileClicked("test");
                });
                Until(() => second.ServerLog.Contains("register of"));

                session.OnUi(() => session.Presenter.HandleTrayViewDisconnectClicked());
                Until(() => second.ServerLog.Contains("unregister of") && trayText(session).StartsWith(TCORE.disconnected));
            }
        }

        [Fact]
        public void RefusedCredentialsShowConnectionRefused()
        {
            using (var session = new PrintServiceTestSession())
            {
                session.SaveConfig();
                session.StartProgram();
                Until(() => trayText(session).Contains(TCORE.connectionRefusedByServer));
                Assert.Contains("refused", session.ServerLog);
            }
        }

        [Fact]
        public void PrinterConfigurationSavesTheChosenPrintersAndResendsTheList()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            {
                var config = session.SaveConfig();
                config.ConfiguredPrinters.Clear();
                config.SaveConfig();
                session.StartProgram();
                Until(() => session.ServerLog.Contains("printer list of"));
                session.OnUi(() => session.Presenter.OnConfigurationRequested());
                var view = WaitForForm<ConfigurationView>();
                view.Invoke(new System.Action(() =>
                {
                    foreach (DataGridViewRow row in Find<DataGridView>(view, "dgvPrinters").Rows)
                        ((ViewModel.PrinterConfigItem)row.DataBoundItem).IsActive = (string)row.Cells["Name"].Value == "PDF";
                }));
                Click(view, "bnOk");
                Until(() => session.ServerLog.Contains("printer list of") && session.ServerLog.TrimEnd().Split('\n').Any(line => line.Contains("printer list of") && line.TrimEnd().EndsWith(": PDF")));
                var saved = new ConfigManager();
                Assert.True(saved.LoadConfig());
                Assert.Equal(new[] { "PDF" }, saved.ConfiguredPrinters);
            }
        }

        [Fact]
        public void ProxySettingsAreSavedAndReconnect()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            {
                session.SaveConfig();
                session.StartProgram();
                Until(() => session.ServerLog.Contains("printer list of"));
                session.OnUi(() => session.Presenter.HandleProxyViewRequested());
                var view = WaitForForm<ProxyView>();
                view.Invoke(new System.Action(() =>
                {
                    Find<RadioButton>(view, "rbManual").Checked = true;
                    Find<TextBox>(view, "tbAdress").Text = "127.0.0.1";
                    Find<TextBox>(view, "tbPort").Text = "9";
                    view.ValidateChildren();
                }));
                Click(view, "bnOk");
                Until(() => { var saved = new ConfigManager(); return saved.LoadConfig() && saved.ProxySettings.IsManual && saved.ProxySettings.ProxyPort == 9; });
                // OK reconnects with the proxy (Mono bypasses a proxy for the loopback stand-in)
                Until(() => session.ServerLog.Split('\n').Count(line => line.Contains("register of") && !line.Contains("unregister")) == 2);
            }
        }

        [Fact]
        public void StateViewShowsTheSessionLogAndItsErrorsLive()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            {
                session.SaveConfig();
                session.StartProgram();
                Until(() => session.ServerLog.Contains("printer list of"));
                session.OnUi(() => session.Presenter.HandleStateViewRequested());
                var view = WaitForForm<StateView>();
                string all = null, errors = null;
                view.Invoke(new System.Action(() => all = Find<RichTextBox>(view, "rtbLogAll").Text));
                Assert.Contains("start application with options", all);
                session.StopServer();
                Until(() => { view.Invoke(new System.Action(() => errors = Find<RichTextBox>(view, "rtbLogError").Text)); return errors.Contains("HttpClient"); });
                Assert.DoesNotContain("Connect to", errors);
                Click(view, "bnClose");
            }
        }

        [Fact]
        public void AboutViewShowsTheVersionAndOpensTheEula()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            {
                session.SaveConfig();
                session.StartProgram();
                Until(() => session.ServerLog.Contains("printer list of"));
                session.OnUi(() => session.Presenter.HandleOverViewRequested());
                var view = WaitForForm<OverView>();
                string version = null;
                view.Invoke(new System.Action(() => version = Find<Label>(view, "lOverTextDetails").Text));
                // the EULA dialog is modal: the click must not wait for it
                view.BeginInvoke(new System.Action(() =>
                {
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(Find<LinkLabel>(view, "llEula"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
                }));
                Assert.Equal("Version " + session.Presenter.GetVersion(), version);
                var eula = WaitForForm<EULA>();
                eula.Invoke(new System.Action(() => eula.Close()));
                Click(view, "bnClose");
            }
        }

        private static void Environment_UseDataOf(PrintServiceTestSession session) => System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", session.DataDirectory);

        private static string trayText(PrintServiceTestSession session)
        {
            string text = null;
            session.OnUi(() => text = ((NotifyIcon)typeof(TrayApp).GetField("trayIcon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(session.Tray)).Text);
            return text;
        }
    }
}
