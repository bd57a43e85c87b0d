using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Pelretro.PrintService.BusinessModel.Communication;
using Pelretro.PrintService.BusinessModel.Configuration;
using Pelretro.PrintService.BusinessModel.Print;
using Pelretro.PrintService.View;
using Pelretro.PrintService.View.Interfaces;

namespace Pelretro.PrintService.Presenter
{
    /// <summary>
    /// First-run wizard: start page, connection page (login profile with a connection test) and
    /// printer page. Accept on the last page saves the configuration; Skip or close leaves
    /// without one.
    /// </summary>
    public class FirstRunPresenter
    {
        private enum Pages
        {
            Start,
            Connection,
            Printers
        }

        private IConfigProvider configProvider;
        private IFirstTimeRunView view;
        private Pages page;
        private Credentials credentials;
        private UserControl credentialsPanel;
        private ViewModel viewModel = new ViewModel();
        private bool onlyPhysical = true;
        private bool sslAllowed = true;

        public void Initialize(IConfigProvider ConfigProvider)
        {
            configProvider = ConfigProvider;
            foreach (var item in Environment.GetCommandLineArgs())
            {
                switch (item.ToUpper())
                {
                    case "/ALLPRINTER":
                        onlyPhysical = false;
                        break;
                    case "/NOSSL":
                        sslAllowed = false;
                        break;
                }
            }
        }

        public void Run()
        {
            using (view = new FirstTimeRunView(this))
            {
                showPage(Pages.Start);
                view.ShowDialog();
            }
            view = null;
        }

        public async void HandleAcceptClicked()
        {
            switch (page)
            {
                case Pages.Start:
                    showPage(Pages.Connection);
                    break;
                case Pages.Connection:
                    if (!credentialsPanel.ValidateChildren())
                    {
                        return;
                    }
                    view.SetViewBusy(true);
                    string error = await Task.Run(() => TestConnection(credentials));
                    view.SetViewBusy(false);
                    if (error != null)
                    {
                        MessageBox.Show(error, TPRINTSERVICE.wizConnectionCaption);
                        return;
                    }
                    showPage(Pages.Printers);
                    break;
                case Pages.Printers:
                    configProvider.CredentialsList = new List<Credentials> { credentials };
                    configProvider.ConfiguredPrinters = viewModel.PrinterSelectionViewModel.Where(item => item.IsActive).Select(item => item.Name).ToList();
                    configProvider.SaveConfig();
                    ((Form)view).DialogResult = DialogResult.OK;
                    break;
            }
        }

        private void showPage(Pages Page)
        {
            page = Page;
            switch (Page)
            {
                case Pages.Start:
                    view.SetHeadline(TPRINTSERVICE.wizStartCaption);
                    view.SetText(TPRINTSERVICE.wizStartText);
                    view.SetPanel(new Panel());
                    break;
                case Pages.Connection:
                    credentials = new Credentials
                    {
                        Name = configProvider.DefaultCredentialsName,
                        ServerIP = configProvider.DefaultCredentialsServerIp,
                        Port = configProvider.DefaultCredentialsPort,
                        AnonymAccess = configProvider.AppMode != AppMode.FONTIO,
                        IsActive = true
                    };
                    ICredentialsPanel panel;
                    if (configProvider.AppMode == AppMode.FONTIO)
                    {
                        panel = new CredentialsClientPanel();
                    }
                    else
                    {
                        panel = new CredentialsPanel();
                    }
                    panel.SetBindingObject(credentials);
                    credentialsPanel = (UserControl)panel;
                    view.SetHeadline(TPRINTSERVICE.wizConnectionCaption);
                    view.SetText(TPRINTSERVICE.wizConnectionText);
                    view.SetPanel(credentialsPanel);
                    break;
                case Pages.Printers:
                    viewModel.PrinterSelectionViewModel.Clear();
                    foreach (string printer in new PrinterManager(new List<string>(), configProvider, null).GetAvailablePrinterNames(onlyPhysical))
                    {
                        viewModel.PrinterSelectionViewModel.Add(new ViewModel.PrinterConfigItem { IsActive = false, Name = printer });
                    }
                    var printerListPanel = new PrinterListPanel();
                    printerListPanel.SetBinding(new BindingSource(viewModel, "PrinterSelectionViewModel"));
                    view.SetHeadline(TPRINTSERVICE.wizPrinterCaption);
                    view.SetText(TPRINTSERVICE.wizPrinterText);
                    view.SetPanel(printerListPanel);
                    break;
            }
        }

        /// <summary>
        /// Connects with the profile as MainPresenter does and waits for the server's answer to
        /// the Register; returns null when it accepted, else the wizard's error text.
        /// </summary>
        internal string TestConnection(Credentials Credentials)
        {
            string error = TPRINTSERVICE.wizConnectionTestServerNotAvailable;
            using (var answered = new ManualResetEventSlim(false))
            using (var communicationManager = new CommunicationManager(new MessageProtocol(null), null))
            {
                communicationManager.ConnectionAcceptedByServer += (sender, e) => { error = null; answered.Set(); };
                communicationManager.ConnectionRefusedByServer += (sender, e) => { error = TPRINTSERVICE.wizConnectionTestAuthentificationError; answered.Set(); };
                communicationManager.ServerUnreachable += (sender, e) =>
                {
                    switch (e.Current)
                    {
                        case ConnectionErrorTypes.ProxyAuthentificationError:
                            error = TPRINTSERVICE.wizConnectionTestProxyAuthentification;
                            break;
                        case ConnectionErrorTypes.ServerVersionError:
                            error = TPRINTSERVICE.wizConnectionTestServerVersionError;
                            break;
                        default:
                            error = TPRINTSERVICE.wizConnectionTestServerNotAvailable;
                            break;
                    }
                    answered.Set();
                };
                var uri = UriProvider.Get(Credentials.ServerIP, Credentials.Port, !Credentials.AnonymAccess && sslAllowed);
                var webProxy = ProxyFactory.Get(configProvider.ProxySettings, uri);
                if (configProvider.AppMode == AppMode.FONTIO)
                {
                    communicationManager.StartCommunication(uri, configProvider.MaxReconnectionTries, Credentials.Client, Credentials.UserName, Credentials.Password, webProxy);
                }
                else
                {
                    communicationManager.StartCommunication(uri, configProvider.MaxReconnectionTries, Credentials.AnonymAccess, Credentials.UserName, Credentials.Password, webProxy);
                }
                // a ping waits up to 10 s, then 3 s until the next one
                answered.Wait(TimeSpan.FromSeconds(15 * (configProvider.MaxReconnectionTries + 1)));
                communicationManager.StopCommunication();
            }
            return error;
        }
    }
}
