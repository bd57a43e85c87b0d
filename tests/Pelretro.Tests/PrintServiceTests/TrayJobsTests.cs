// The tray program's jobs, through the presenters and views as Program joins them, against the stand-in.
using System;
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
    public class FirstRunWizardTests
    {
        [Fact]
        public void FirstRunWizardTestsTheConnectionAndSavesTheConfigAndReportsRefusedCredentials() => TrayJobsTests.InProgramDomain(WizardSteps);

        private static void WizardSteps() => TrayJobsTests.FailuresAsText(() =>
        {
            TrayJobsTests.FirstRunWizardTestsTheConnectionAndSavesTheConfig();
            TrayJobsTests.RefusedCredentialsAreReportedByTheWizardsConnectionTest();
        });
    }

    [Collection(ProgramExitLast.Name)]
    public class TrayJobsTests
    {
        // The PrintService's tests run in a domain of their own, as in a program of its own: Mono
        // keeps the state of its forms (the open forms, the one caret, the thread that runs
        // continuations) per domain.
        internal const string ProgramDomain = "PrintService";

        internal static void InProgramDomain(CrossAppDomainDelegate steps) => AppDomain.CreateDomain(ProgramDomain, null, AppDomain.CurrentDomain.SetupInformation).DoCallBack(steps);

        // (under Mono xunit's assertion exceptions do not cross domains)
        internal static void FailuresAsText(System.Action steps)
        {
            try
            {
                steps();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }

        // The jobs run as steps of one program run, in the order a user takes them, and Exit comes last.
        [Fact]
        public void TrayJobsInOneProgramRun() => InProgramDomain(InOneProgramRun);

        private static void InOneProgramRun() => FailuresAsText(JobsInOneProgramRun);

        private static void JobsInOneProgramRun()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            using (var second = new PrintServiceTestSession("--anonymous"))
            {
                Environment_UseDataOf(session);
                var config = session.SaveConfig();
                config.CredentialsList.Add(new Credentials { Name = "other", ServerIP = "127.0.0.1", Port = session.Port, AnonymAccess = true });
                config.SaveConfig();
                session.StartProgram();
                Until(() => session.ServerLog.Contains("printer list of") && trayText(session).StartsWith(TCORE.connected));
                AJobFromTheServerIsPrintedOnTheQueueAndAcknowledged(session);
                PrinterConfigurationSavesTheChosenPrintersAndResendsTheList(session);
                DisconnectAndConnectFromTheMenu(session);
                ProxySettingsAreSavedAndReconnect(session);
                LoginProfilesAreCanceledChosenAndRemoved(session);
                EditingTheActiveProfilesPortReconnects(session, second);
                AddedProfileKeepsItsOwnValues(session, second);
                AboutViewShowsTheVersionAndOpensTheEula(session);
                StateViewShowsTheSessionLogAndItsErrorsLive(session, second);
            }
        }

        internal static void FirstRunWizardTestsTheConnectionAndSavesTheConfig()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            {
                var config = new ConfigManager();
                Assert.False(config.ConfigExists());
                var wizardThread = new System.Threading.Thread(() => { var wizard = new FirstRunPresenter(); wizard.Initialize(config); wizard.Run(); });
                wizardThread.SetApartmentState(System.Threading.ApartmentState.STA);
                wizardThread.IsBackground = true;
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

        internal static void RefusedCredentialsAreReportedByTheWizardsConnectionTest()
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
                Assert.Equal(new[] { "PDF" }, Saved().ConfiguredPrinters);
            }
        }

        private static int Registrations(PrintServiceTestSession server) => server.ServerLog.Split('\n').Count(line => line.Contains("register of") && !line.Contains("unregister"));

        private static int Unregistrations(PrintServiceTestSession server) => server.ServerLog.Split('\n').Count(line => line.Contains("unregister of"));

        private static ConfigManager Saved()
        {
            // (the presenter may be writing it just now)
            ConfigManager saved = null;
            Until(() => (saved = new ConfigManager()).LoadConfig());
            return saved;
        }

        // a job dropped into the stand-in's inbox: cups-pdf writes it into $HOME/PDF, the server gets the ACK
        private static void AJobFromTheServerIsPrintedOnTheQueueAndAcknowledged(PrintServiceTestSession session)
        {
            string pdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            int before = Directory.Exists(pdfFolder) ? Directory.GetFiles(pdfFolder, "*.pdf").Length : 0;
            string picture = Path.Combine(session.DataDirectory, "job.png"), job = Path.Combine(session.DataDirectory, "inbox", "j1");
            using (var bitmap = new System.Drawing.Bitmap(60, 40)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            File.WriteAllText(job + ".tmp", "file=" + picture + "\nprinter=PDF\n");
            File.Move(job + ".tmp", job + ".job");
            Until(() => session.ServerLog.Contains("PRINT RESULT from"));
            Assert.Matches("PRINT RESULT from [^:]*: ACK Print successful on printer PDF", session.ServerLog);
            Until(() => Directory.Exists(pdfFolder) && Directory.GetFiles(pdfFolder, "*.pdf").Length > before);
        }

        private static void DisconnectAndConnectFromTheMenu(PrintServiceTestSession session)
        {
            int registrations = Registrations(session), unregistrations = Unregistrations(session);
            session.OnUi(() => session.Presenter.HandleTrayViewDisconnectClicked());
            Assert.Equal(unregistrations + 1, Unregistrations(session));
            Until(() => trayText(session).StartsWith(TCORE.disconnected));
            session.OnUi(() => session.Presenter.HandleTrayViewConnectClicked());
            Until(() => Registrations(session) == registrations + 1 && trayText(session).StartsWith(TCORE.connected));
        }

        private static void ProxySettingsAreSavedAndReconnect(PrintServiceTestSession session)
        {
            int registrations = Registrations(session);
            session.OnUi(() => session.Presenter.HandleProxyViewRequested());
            var view = WaitForForm<ProxyView>();
            view.Invoke(new System.Action(() =>
            {
                Find<RadioButton>(view, "rbManual").Checked = true;
                Find<CheckBox>(view, "cbUseCredentials").Checked = true;
                Find<TextBox>(view, "tbAdress").Text = "127.0.0.1";
                Find<TextBox>(view, "tbPort").Text = "9";
                Find<TextBox>(view, "tbUsername").Text = "proxyuser";
                Find<TextBox>(view, "tbPassword").Text = "proxypass";
                view.ValidateChildren();
            }));
            Click(view, "bnOk");
            // OK reconnects with the proxy (Mono bypasses a proxy for the loopback stand-in)
            Until(() => Registrations(session) == registrations + 1);
            var proxy = Saved().ProxySettings;
            Assert.True(proxy.IsManual && proxy.UseCredentials);
            Assert.Equal(new object[] { "127.0.0.1", 9, "proxyuser", "proxypass" }, new object[] { proxy.ProxyAdress, proxy.ProxyPort, proxy.ProxyUsername, proxy.ProxyPassword });
        }

        // the presenter forgets a screen once it has handled its result
        private static void UntilHandled(PrintServiceTestSession session, string viewField) => Until(() => typeof(MainPresenter).GetField(viewField, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(session.Presenter) == null);

        private static CredentialsView OpenLoginProfiles(PrintServiceTestSession session)
        {
            UntilHandled(session, "credentialsView");
            session.OnUi(() => session.Presenter.HandleCredentialsViewRequested());
            return WaitForForm<CredentialsView>();
        }

        private static void EnterProfile(CredentialsView view, string name, int port) => view.Invoke(new System.Action(() =>
        {
            Find<TextBox>(view, "tbProfilename").Text = name;
            Find<TextBox>(view, "tbHost").Text = "127.0.0.1";
            Find<TextBox>(view, "tbPort").Text = port.ToString();
            view.ValidateChildren();
        }));

        private static void LoginProfilesAreCanceledChosenAndRemoved(PrintServiceTestSession session)
        {
            var view = OpenLoginProfiles(session);
            Click(view, "bnAdd");
            EnterProfile(view, "canceled", session.Port);
            Click(view, "bnDiscard");
            UntilHandled(session, "credentialsView");
            Assert.Equal(new[] { "test", "other" }, Saved().CredentialsList.Select(credentials => credentials.Name));

            // the tray menu's profile entry switches the active profile and reconnects
            int registrations = Registrations(session);
            session.OnUi(() => session.Presenter.HandleProfileClicked("other"));
            Until(() => Registrations(session) == registrations + 1);
            Assert.Equal("other", Saved().GetActiveCredentials().Name);
            session.OnUi(() => session.Presenter.HandleProfileClicked("test"));

            view = OpenLoginProfiles(session);
            view.Invoke(new System.Action(() => { Find<DataGridView>(view, "dgvMain").ClearSelection(); Find<DataGridView>(view, "dgvMain").Rows[1].Selected = true; }));
            Click(view, "bnRemove");
            Click(view, "bnAccept");
            Until(() => Saved().CredentialsList.Count == 1);
            Assert.Equal("test", Saved().GetActiveCredentials().Name);
        }

        private static void EditingTheActiveProfilesPortReconnects(PrintServiceTestSession session, PrintServiceTestSession second)
        {
            var view = OpenLoginProfiles(session);
            EnterProfile(view, "test", second.Port);
            Click(view, "bnAccept");
            Until(() => second.ServerLog.Contains("register of") && trayText(session).StartsWith(TCORE.connected));
            Assert.Equal(second.Port, Saved().GetActiveCredentials().Port);
        }

        private static void AddedProfileKeepsItsOwnValues(PrintServiceTestSession session, PrintServiceTestSession second)
        {
            var view = OpenLoginProfiles(session);
            Click(view, "bnAdd");
            // left empty, the new profile is refused: the screen stays open
            Click(view, "bnAccept");
            System.Threading.Thread.Sleep(1000);
            Assert.True(view.Visible);
            EnterProfile(view, "added", session.Port);
            Click(view, "bnAccept");
            Until(() => Saved().CredentialsList.Count == 2);
            Assert.Equal(new[] { "test:" + second.Port, "added:" + session.Port }, Saved().CredentialsList.Select(credentials => credentials.Name + ":" + credentials.Port));
        }

        private static void AboutViewShowsTheVersionAndOpensTheEula(PrintServiceTestSession session)
        {
            session.OnUi(() => session.Presenter.HandleOverViewRequested());
            var view = WaitForForm<OverView>();
            string version = null;
            view.Invoke(new System.Action(() => version = Find<Label>(view, "lOverTextDetails").Text));
            Assert.Equal("Version " + session.Presenter.GetVersion(), version);
            // the EULA dialog is modal: the click must not wait for it
            view.BeginInvoke(new System.Action(() => typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(Find<LinkLabel>(view, "llEula"), new object[] { new LinkLabelLinkClickedEventArgs(null) })));
            var eula = WaitForForm<EULA>();
            eula.Invoke(new System.Action(() => eula.Close()));
            Click(view, "bnClose");
        }

        private static void StateViewShowsTheSessionLogAndItsErrorsLive(PrintServiceTestSession session, PrintServiceTestSession connected)
        {
            session.OnUi(() => session.Presenter.HandleStateViewRequested());
            var view = WaitForForm<StateView>();
            string all = null, errors = null;
            view.Invoke(new System.Action(() => all = Find<RichTextBox>(view, "rtbLogAll").Text));
            Assert.Contains("start application with options", all);
            connected.StopServer();
            Until(() => { view.Invoke(new System.Action(() => errors = Find<RichTextBox>(view, "rtbLogError").Text)); return errors.Contains("HttpClient"); });
            Assert.DoesNotContain("Connect to", errors);
            Click(view, "bnClose");
            UntilHandled(session, "stateView");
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

