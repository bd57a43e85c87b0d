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
    [Collection(ProgramExitLast.Name)]
    public class TrayJobsTests
    {
        // Mono's Application.Exit ends every later message loop of the process: the jobs run as
        // steps of one program run, in the order a user takes them, and Exit comes last.
        [Fact]
        public void TrayJobsInOneProgramRun()
        {
            FirstRunWizardTestsTheConnectionAndSavesTheConfig();
            RefusedCredentialsAreReportedByTheWizardsConnectionTest();
            using (var session = new PrintServiceTestSession("--anonymous"))
            using (var second = new PrintServiceTestSession("--anonymous"))
            {
                Environment_UseDataOf(session);
                session.SaveConfig();
                session.StartProgram();
                Until(() => session.ServerLog.Contains("printer list of") && trayText(session).StartsWith(TCORE.connected));
                PrinterConfigurationSavesTheChosenPrintersAndResendsTheList(session);
            }
        }

        private static void FirstRunWizardTestsTheConnectionAndSavesTheConfig()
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

        private static void RefusedCredentialsAreReportedByTheWizardsConnectionTest()
        {
            using (var session = new PrintServiceTestSession())
            {
                var wizard = new FirstRunPresenter();
                wizard.Initialize(new ConfigManager());
                Assert.Equal(TPRINTSERVICE.wizConnectionTestAuthentificationError, wizard.TestConnection(new Credentials { ServerIP = "127.0.0.1", Port = session.Port, AnonymAccess = true }));
                Assert.Contains("refused", session.ServerLog);
            }
        }

        private static void PrinterConfigurationSavesTheChosenPrintersAndResendsTheList(PrintServiceTestSession session)
        {
            {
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

        private static void Environment_UseDataOf(PrintServiceTestSession session) => System.Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", session.DataDirectory);

        private static string trayText(PrintServiceTestSession session)
        {
            string text = null;
            session.OnUi(() => text = ((NotifyIcon)typeof(TrayApp).GetField("trayIcon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(session.Tray)).Text);
            return text;
        }
    }
}
