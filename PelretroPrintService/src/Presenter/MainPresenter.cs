/*
 * Runs a tray-resident print service: it reads command-line switches, routes logging through a
 * messaging client, builds the tray view and a printer manager, then connects with the active
 * credentials and runs the WinForms message loop until OnExit. Server events come in through
 * handlers wired in connect: job information is queued on the printer manager, a job end starts
 * queue processing on a worker task, and print results go back to the server through two
 * callbacks. Connection state lives in viewModel and isConnected and is mirrored to the tray icon,
 * the context menu and an optional state window. Each dialog opens on a task-pool thread, and its
 * field is set back to null when it closes, so a dialog is not opened twice while its field is
 * set. connect and stopCommunication swap the communication manager under connectionLock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using Pelretro.Messaging;
using static Pelretro.Messaging.MessagingTypes;
using Pelretro.PrintService.BusinessModel;
using Pelretro.PrintService.BusinessModel.Communication;
using Pelretro.PrintService.BusinessModel.Configuration;
using Pelretro.PrintService.BusinessModel.Log;
using Pelretro.PrintService.BusinessModel.Print;
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View;
using Pelretro.PrintService.View.Interfaces;
using Pelretro.ScanTools;
using Pelretro.PrintService.Properties;

namespace Pelretro.PrintService.Presenter
{
    using Resources = Pelretro.PrintService.Properties.Resources;

    /// <summary>
    /// Holds the one communication manager, the printer manager and the config provider, and
    /// answers requests from the tray and dialog views through its internal Handle and On methods.
    /// </summary>
    public class MainPresenter : IDisposable
    {
        #region Fields

        private const string applicationName = "Pelretro PrintService";
        private ViewModel viewModel = new ViewModel();
        /// <summary>
        /// Passed to every GetAvailablePrinterNames call; the /ALLPRINTER switch sets it to false.
        /// </summary>
        private bool onlyPhysical = true;
        /// <summary>
        /// The /NOSSL switch sets this to false; connect ANDs it with the non-anonymous check to
        /// choose the secure URI.
        /// </summary>
        private bool sslAllowed = true;
        /// <summary>
        /// Set by ConnectedChanged and cleared by stopCommunication; OnConfigurationRequested sends
        /// the new printer list only while it is true.
        /// </summary>
        private bool isConnected = false;
        private MessagingClient msgClient = new MessagingClient();
        /// <summary>
        /// Each view field is non-null only while its dialog is open; the Handle methods test it to
        /// decide whether a dialog may open.
        /// </summary>
        private IView configView;
        private ITrayView trayView;
        private ICredentialsView credentialsView;
        private IView aboutView;
        private IStateView stateView;
        private IProxyView proxyView;
        /// <summary>
        /// Guards creating and tearing down communicationManager, so a connect and a disconnect do
        /// not interleave.
        /// </summary>
        private object connectionLock = new object();
        private CommunicationManager communicationManager;
        private PrinterManager printerManager;
        private IConfigProvider configManager;
        /// <summary>
        /// A copy taken in connect, so later edits to the configured list do not change what the
        /// next connect compares against.
        /// </summary>
        private Credentials activeCredentials;
        private BindingSource credentialsBindingSource = new BindingSource();
        private BindingSource printerBindingSource = new BindingSource();
        private BindingSource proxyBindingSource = new BindingSource();

        #endregion

        #region Constructors

        public MainPresenter()
        {
            ApplicationMemoryManager.Instance.Initialize("Pelretro_PrintService", 20, null, null, ProtocolLevels.Debug);

            #region starting arguments

            // The first argument is the executable path; it matches no case and falls to default.
            foreach (var item in Environment.GetCommandLineArgs())
            {
                // Upper-casing makes the switches case-insensitive, so "/nossl" matches "/NOSSL".
                switch (item.ToUpper())
                {
                    case "/ALLPRINTER":
                        onlyPhysical = false;
                        break;
                    case "/NOSSL":
                        sslAllowed = false;
                        break;
                    default:
                        break;
                }
            }

            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// Optional; when it is not called before Run, Run creates a ConfigManager itself.
        /// </summary>
        public void Initialize(IConfigProvider ConfigProvider)
        {
            configManager = ConfigProvider;
        }

        public void Run()
        {
            if (configManager == null)
            {
                configManager = new ConfigManager();
            }

            // Must come before any Log call, because Log writes through msgClient.
            msgClient.InitClient(GetComClientStruct(0, ModulTypes.PRINTSERVICE, configManager.LogDirectory), true);
            msgClient.LogLevel = ProtocolLevels.Debug;
            // Mirrors each log line into the state window while it is open: errors and warnings go
            // to the error pane as well as the full log, and other levels go to the full log only.
            // Exceptions from the view are caught and dropped, so writing the log line carries on.
            msgClient.SetAdditionalLogFunction((level, text) =>
            {
                if (stateView != null)
                {
                    try
                    {
                        if (level == ProtocolLevels.Error || level == ProtocolLevels.Warning)
                        {
                            stateView.AddErrorLogLine(text, Color.Black);
                        }
                        stateView.AddLogLine(text, Color.Black);
                    }
                    catch (Exception)
                    {
                    }
                }

                return;
            });

            Log(ProtocolLevels.Info, "--------------------------------------------------------------------------------");
            Log(ProtocolLevels.Info, string.Format("start application with options ALLPRINTERS={0}, NOSSL={1}", (onlyPhysical ? "NO" : "YES"), (sslAllowed ? "NO" : "YES")));
            // The tray view must exist before changeStatus and updateTrayViewsKontextMenu run,
            // since both call trayView.
            trayView = new TrayApp(this);
            // Starts in the disconnected state; only ConnectionAccepted switches it to Normal.
            changeStatus(ProgramStates.ConnectionError, "");
            updateTrayViewsKontextMenu(configManager.CredentialsList, isConnected);
            printerManager = new PrinterManager(configManager.ConfiguredPrinters, configManager, Log);
            printerManager.GetAvailablePrinterNames(onlyPhysical);
            Log(ProtocolLevels.Info, "printermanager uses configured printers");
            foreach (string printer in configManager.ConfiguredPrinters)
            {
                Log(ProtocolLevels.Extended, string.Format("\t{0}", printer));
            }
            Log(ProtocolLevels.Info, "printermanager returned available printers of configured printers");
            foreach (IPrinter printer in printerManager.Printers)
            {
                // Find returns null when no configured name matches, and IsNullOrEmpty treats that
                // as not configured, so only printers that are both available and configured are
                // logged. Example: configured "HP1" and "Label", available "hp1" and "PDF" logs
                // only "hp1".
                if (!string.IsNullOrEmpty(configManager.ConfiguredPrinters.Find(P => P.Equals(printer.Name, StringComparison.OrdinalIgnoreCase))))
                {
                    Log(ProtocolLevels.Extended, string.Format("\t{0}", printer.Name));
                }
            }
            Log(ProtocolLevels.Info, "--------------------------------------------------------------------------------");
            // Both callbacks read communicationManager when they are invoked, so results go to
            // whichever connection is current at that time.
            printerManager.OnPrintError = (printername, message) =>
            {
                communicationManager.SendPrintError(printername, message);
            };
            printerManager.OnPrintSuccessful = printername =>
            {
                communicationManager.SendPrintSuccess(printername);
            };
            // With no active credentials, connect only clears activeCredentials and stops
            // communication.
            connect(configManager.GetActiveCredentials(), false);
            // Blocks on the tray form's message loop until Application.Exit is called in OnExit.
            Application.Run(trayView as Form);
        }

        internal string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private void updateStateView()
        {
            if (stateView != null)
            {
                // The state text is shown green when the program status is Normal and red
                // otherwise.
                stateView.SetState(viewModel.ProgramStateViewModel.ConnectionState, viewModel.ProgramStateViewModel.ProgramStatus == ProgramStates.Normal ? Color.Green : Color.FromArgb(227, 0, 27));
                var credentials = configManager.GetActiveCredentials();
                stateView.SetActiveProfile(credentials != null ? credentials.Name : TCORE.none);
            }
        }

        /// <summary>
        /// Only moduleType and logFolder are taken from the caller; the process id comes from the
        /// current process and the remaining values are fixed.
        /// </summary>
        private ComClientEx GetComClientStruct(int instanceId, ModulTypes moduleType, string logFolder, string addIdent = null)
        {
            return new ComClientEx(
                "",
                0,
                moduleType,
                0,
                Process.GetCurrentProcess().Id,
                ProtocolLevels.Warning,
                false,
                ProtocolLevels.Debug,
                false,
                "",
                0,
                "",
                "",
                ModulTypes.DummyServer,
                4096,
                null)
            {
                LocalLogFolder = logFolder
            };
        }

        /// <summary>
        /// Maps the state to a tray icon and a base text, then appends any message in parentheses.
        /// Example: ConnectionError with "X" gives the disconnected text followed by " (X)". A
        /// state without a case here, such as Error, leaves the icon null and the text empty.
        /// </summary>
        private void changeStatus(ProgramStates state, string message)
        {
            Icon icon = null;
            string error = "";

            switch (state)
            {
                case ProgramStates.Normal:
                    icon = Icon.FromHandle(Resources.standard.GetHicon());
                    error = TCORE.connected;
                    break;
                case ProgramStates.ConnectionError:
                    icon = Icon.FromHandle(Resources.error.GetHicon());
                    error = TCORE.disconnected;
                    break;
                case ProgramStates.PrinterError:
                    icon = Icon.FromHandle(Resources.error.GetHicon());
                    error = TCORE.error;
                    break;
            }
            if (!string.IsNullOrEmpty(message))
            {
                error = error + " (" + message + ")";
            }
            // viewModel must be set before updateStateView, because that method reads the state
            // text and status from it.
            trayView.SetState(icon, error);
            viewModel.ProgramStateViewModel.ConnectionState = error;
            viewModel.ProgramStateViewModel.ProgramStatus = state;
            updateStateView();
        }

        public delegate void LogCallback(ProtocolLevels DebugLevel, string Message);

        private void Log(ProtocolLevels ProtocolLevel, string Text)
        {
            msgClient.WriteSingleLogLine(ProtocolLevel, Text);
        }

        /// <summary>
        /// Runs on a task-pool thread: it rebuilds the printer rows from the currently available
        /// printers and shows the dialog modally on that thread.
        /// </summary>
        private async Task<DialogResult> showConfigViewAsync()
        {
            DialogResult result = await Task<DialogResult>.Factory.StartNew(() =>
            {
                try
                {
                    //fill viewModel and printer listbox
                    viewModel.PrinterSelectionViewModel.Clear();
                    foreach (string printer in printerManager.GetAvailablePrinterNames(onlyPhysical))
                    {
                        // Compares names case-insensitively, so a configured "hp1" marks an
                        // available "HP1" as active.
                        bool isConfigured = configManager.ConfiguredPrinters.Find(x => string.Equals(printer, x, StringComparison.OrdinalIgnoreCase)) != null;
                        viewModel.PrinterSelectionViewModel.Add(new ViewModel.PrinterConfigItem
                        {
                            IsActive = isConfigured,
                            Name = printer
                        });
                    }

                    printerBindingSource = new BindingSource(viewModel, "PrinterSelectionViewModel");
                }
                catch (Exception ex)
                {
                    // After an error the dialog still opens, using whatever printerBindingSource
                    // held before.
                    MessageBox.Show(ex.Message);
                }
                //show dialog
                configView = new ConfigurationView(printerBindingSource);
                return configView.ShowDialog();
            });
            return result;
        }

        private async Task<DialogResult> showStateViewAsync()
        {
            var analyser = new LogAnalyser();
            // Both log blocks are read before the window opens; later lines reach it through the
            // additional log function set up in Run.
            var content = await analyser.FindActualLogBlockAsync(msgClient.LogFile);
            var errorContent = await analyser.FindErrorsActualLogBlockAsync(msgClient.LogFile);
            var result = await Task<DialogResult>.Factory.StartNew(() =>
            {
                // Assigning stateView here is what makes the additional log function start writing
                // into the window.
                stateView = new StateView(this, content, errorContent);
                // Fills in the state and active profile before the window is shown.
                updateStateView();
                return stateView.ShowDialog();
            });
            return result;
        }

        private async void showOverViewAsync()
        {
            await Task.Factory.StartNew(() =>
            {
                aboutView = new OverView(this);
                return aboutView.ShowDialog();
            });
            // Clearing the field after the dialog closes lets HandleOverViewRequested open it
            // again.
            aboutView = null;
        }


        /// <summary>
        /// Does nothing when no manager exists, so the status and menu are left as they are in that
        /// case.
        /// </summary>
        private void stopCommunication()
        {
            lock (connectionLock)
            {
                if (communicationManager != null)
                {
                    if (activeCredentials != null)
                    {
                        Log(ProtocolLevels.Debug, "Disconnect from " + activeCredentials.ServerIP);
                    }
                    // ### Subscription Client
                    communicationManager.ConnectedChanged -= CommunicationManager_ConnectedChanged;
                    communicationManager.ServerUnreachable -= CommunicationManager_ServerUnreachable;
                    communicationManager.ConnectionAcceptedByServer -= CommunicationManager_ConnectionAccepted;
                    communicationManager.ConnectionRefusedByServer -= CommunicationManager_ConnectionRefused;

                    communicationManager.PrintJobInformationReceived -= CommunicationManager_PrintJobInformationReceived;
                    communicationManager.PrintJobStartReceived -= CommunicationManager_PrintJobStartReceived;
                    communicationManager.PrintJobEndReceived -= CommunicationManager_PrintJobEndReceived;

                    // Shows a transient disconnecting message, then the final disconnected state
                    // after the stop completes.
                    changeStatus(ProgramStates.Normal, TPRINTSERVICE.disconnectingCurrentConnection);
                    communicationManager.StopCommunication();
                    communicationManager = null;
                    isConnected = false;
                    var credentials = configManager.GetActiveCredentials();
                    if (credentials != null)
                    {
                        trayView.SetActiveProfile(credentials.Name);
                    }
                    changeStatus(ProgramStates.ConnectionError, "");
                    updateTrayViewsKontextMenu(configManager.CredentialsList, isConnected);
                }
            }
        }

        /// <summary>
        /// A null value disconnects. The same credentials without reconnect keep the current
        /// connection. Otherwise the old connection is stopped and a new manager is built and
        /// started.
        /// </summary>
        private void connect(Credentials newCredentials, bool reconnect = false)
        {
            if (newCredentials == null)
            {
                activeCredentials = null;
                stopCommunication();
                return;
            }

            // Credentials.Equals decides whether the profile changed; reconnect=true skips this
            // check to force a new connection.
            if (!reconnect && activeCredentials != null && activeCredentials.Equals(newCredentials))
            {
                return;
            }
            // Called before taking the lock; stopCommunication takes the same lock itself, and the
            // lock is re-entrant on one thread.
            stopCommunication();

            lock (connectionLock)
            {
                activeCredentials = newCredentials.Copy();

                communicationManager = new CommunicationManager(
                    new MessageProtocol(new Program.LoggingDelegate(msgClient.WriteSingleLogLine)),
                    new Program.LoggingDelegate(msgClient.WriteSingleLogLine));

                // ### Subscription Client
                communicationManager.ConnectedChanged += CommunicationManager_ConnectedChanged;
                communicationManager.ServerUnreachable += CommunicationManager_ServerUnreachable;
                communicationManager.ConnectionAcceptedByServer += CommunicationManager_ConnectionAccepted;
                communicationManager.ConnectionRefusedByServer += CommunicationManager_ConnectionRefused;

                communicationManager.PrintJobInformationReceived += CommunicationManager_PrintJobInformationReceived;
                communicationManager.PrintJobStartReceived += CommunicationManager_PrintJobStartReceived;
                communicationManager.PrintJobEndReceived += CommunicationManager_PrintJobEndReceived;

                changeStatus(ProgramStates.ConnectionError, TPRINTSERVICE.connectingTo + activeCredentials.Name);
                Log(ProtocolLevels.Debug, "Connect to " + activeCredentials.ServerIP);
                // The secure URI is used only when access is not anonymous and /NOSSL was not
                // given. Example: AnonymAccess false and sslAllowed true gives true.
                var uri = BusinessModel.Communication.UriProvider.Get(activeCredentials.ServerIP, activeCredentials.Port, !activeCredentials.AnonymAccess && sslAllowed);
                var webProxy = ProxyFactory.Get(configManager.ProxySettings, uri);
                // FONTIO mode passes the client value of the credentials; other modes pass the
                // anonymous-access flag in its place.
                if (configManager.AppMode == AppMode.FONTIO)
                {
                    communicationManager.StartCommunication(uri, configManager.MaxReconnectionTries, activeCredentials.Client, activeCredentials.UserName, activeCredentials.Password, webProxy);
                }
                else
                {
                    communicationManager.StartCommunication(uri, configManager.MaxReconnectionTries, activeCredentials.AnonymAccess, activeCredentials.UserName, activeCredentials.Password, webProxy);
                }
            }
        }

        /// <summary>
        /// Queue processing runs on a task so that the event handler returns at once.
        /// </summary>
        private void CommunicationManager_PrintJobEndReceived(object sender, PrintJobEventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                printerManager.StartProcessQueue(e.Current);
            });
        }

        private void CommunicationManager_PrintJobStartReceived(object sender, PrintJobEventArgs e)
        {
        }

        /// <summary>
        /// Only queues the job; printing starts when the matching job end arrives.
        /// </summary>
        private void CommunicationManager_PrintJobInformationReceived(object sender, PrintJobInformationReceivedEventsArgs e)
        {
            //queue job
            printerManager.AddJobToQueue(e.JobID, e.PrinterName, e.Data, e.Copies, e.Dpi);
        }

        private void CommunicationManager_PrinterRequestReceived(object sender, EventArgs e)
        {
            if (communicationManager != null)
            {
                communicationManager.SendPrinterList(configManager.ConfiguredPrinters);
            }
        }

        private void CommunicationManager_ConnectedChanged(object sender, ConnectionChangedEventArgs connected)
        {
            // Updates isConnected and refreshes the tray menu for both values; only a lost
            // connection also shows an error balloon and sets the error state.
            isConnected = connected.Current;
            if (!connected.Current)
            {
                trayView.ShowErrorMessage(applicationName, TCORE.errConnectionToServerBroken);
                changeStatus(ProgramStates.ConnectionError, TCORE.errConnectionToServerBroken);
            }
            updateTrayViewsKontextMenu(configManager.CredentialsList, isConnected);
        }

        private void CommunicationManager_ServerUnreachable(object sender, ServerUnreachableEventArgs e)
        {
            // Any error type other than ServerVersionError takes the first branch. Communication
            // is stopped after either message.
            switch (e.Current)
            {
                case ConnectionErrorTypes.ProxyAuthentificationError:
                default:
                    Log(ProtocolLevels.Warning, "ProxyAuthentificationError! Proxy requires authentification.");
                    trayView.ShowErrorMessage(applicationName, TCORE.errServerNotReachable);
                    changeStatus(ProgramStates.ConnectionError, TCORE.errServerNotReachable);
                    break;
                case ConnectionErrorTypes.ServerVersionError:
                    Log(ProtocolLevels.Warning, "ServerVersionError! Client requires an other version.");
                    trayView.ShowErrorMessage(applicationName, TPRINTSERVICE.errServerWrongVersion);
                    changeStatus(ProgramStates.ConnectionError, TPRINTSERVICE.errServerWrongVersion);
                    break;
            }
            communicationManager.StopCommunication();
        }

        private void CommunicationManager_ConnectionRefused(object sender, EventArgs e)
        {
            // stopping reports the end of the connection; the refusal is what stays shown
            communicationManager.StopCommunication();
            changeStatus(ProgramStates.ConnectionError, TCORE.connectionRefusedByServer);
            trayView.ShowErrorMessage(applicationName, TCORE.connectionRefusedByServer);
        }

        /// <summary>
        /// Switches to Normal with the profile name and sends the configured printers, so the
        /// server learns them on each accepted connection.
        /// </summary>
        private void CommunicationManager_ConnectionAccepted(object sender, EventArgs e)
        {
            trayView.ShowInfoMessage(applicationName, TCORE.connectionToServerInitialized);
            changeStatus(ProgramStates.Normal, activeCredentials.Name);
            //send printerlist
            communicationManager.SendPrinterList(configManager.ConfiguredPrinters);
        }

        /// <summary>
        /// Rebuilds the menu from the profile names and marks the active one, or none with an empty
        /// name.
        /// </summary>
        private void updateTrayViewsKontextMenu(List<Credentials> credentialsList, bool connected)
        {
            var credentialsItems = credentialsList.Select(credentials => credentials.Name).ToList();
            trayView.SetContextMenu(credentialsItems, connected);
            var activeCredentials = configManager.GetActiveCredentials();
            trayView.SetActiveProfile(activeCredentials != null ? activeCredentials.Name : "");
        }


        #region ### IDisposable Support ###

        private bool disposedValue = false; // Dient zur Erkennung redundanter Aufrufe.

        /// <summary>
        /// An empty using block disposes its object on exit and does nothing for null, so views
        /// that are not open are skipped.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    stopCommunication();
                    using (aboutView as IView) { };
                    using (configView as IView) { };
                    using (credentialsView as ICredentialsView) { };
                    using (proxyView as IProxyView) { };
                    using (printerBindingSource) { };
                    using (proxyBindingSource) { };
                    using (credentialsBindingSource) { };
                    using (communicationManager as CommunicationManager) { };
                    using (msgClient as MessagingClient) { };
                }

                // Set even when disposing is false, so repeated calls do nothing.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Ändern Sie diesen Code nicht. Fügen Sie Bereinigungscode in Dispose(bool disposing) weiter oben ein.
            Dispose(true);
        }
        #endregion

        #region Controller threads


        #region Handle Events

        /// <summary>
        /// Reloading the config discards unsaved edits in the list before rebinding the view.
        /// </summary>
        internal void HandleCredentialViewCanceled()
        {
            configManager.LoadConfig();
            credentialsView.SetDataBinding(new BindingSource(configManager, "CredentialsList"));
        }

        internal void AddNewCredentials()
        {
            // New profiles are anonymous unless the app runs in FONTIO mode.
            configManager.CredentialsList.Add(new Credentials { AnonymAccess = configManager.AppMode != AppMode.FONTIO });
            // The first profile added to an empty list becomes active automatically.
            if (configManager.CredentialsList.Count == 1)
            {
                configManager.CredentialsList[0].IsActive = true;
            }
            credentialsView.SetDataBinding(new BindingSource(configManager, "CredentialsList"));
            credentialsView.EnableInputPanel(true);
        }

        internal void RemoveCredentials(object Sender, int Index)
        {
            // List RemoveAt throws ArgumentOutOfRangeException for an Index outside the list.
            configManager.CredentialsList.RemoveAt(Index);
            if (configManager.CredentialsList.Count <= 0)
            {
                // With no profiles left, the input panel is disabled, since there is nothing to
                // edit.
                credentialsView.EnableInputPanel(false);
            }
            credentialsView.SetDataBinding(new BindingSource(configManager, "CredentialsList"));
        }

        internal void HandleOverviewEulaLinkClicked()
        {
            var eulaWindow = new Pelretro.Dialogs.EULA();
            eulaWindow.ShowDialog();
        }

        internal void HandleMailLinkClicked(string Adress)
        {
            try
            {
                // The shell opens the default mail handler for the mailto address; failures are
                // reported in a message box.
                Process.Start("mailto:" + Adress);
            }
            catch (Exception ex)
            {
                MessageBox.Show(TCORE.errErrorSendingEmail + "\n" + ex.Message);
            }
        }

        internal void HandleInternetLinkClicked(string Adress)
        {
            try
            {
                // The address is passed to the shell as is; failures are reported in a message
                // box.
                Process.Start(Adress);
            }
            catch (Exception ex)
            {
                MessageBox.Show(TCORE.errErrorOpeningWebsite + " \n" + ex.Message);
            }
        }

        /// <summary>
        /// On OK the proxy settings are saved and the current profile is reconnected with
        /// reconnect=true, because the credentials are unchanged and a normal connect would skip.
        /// With no active profile, connect only stops communication.
        /// </summary>
        internal async void HandleProxyViewRequested()
        {
            if (proxyView == null)
            {
                var result = await showProxyViewAsync();
                if (result == DialogResult.OK)
                {
                    configManager.SaveConfig();
                    connect(activeCredentials, true);
                }
                proxyView = null;
            }
        }

        private async Task<DialogResult> showProxyViewAsync()
        {
            DialogResult result = await Task<DialogResult>.Factory.StartNew(() =>
            {
                try
                {
                    // Binds the proxy dialog directly to the ProxySettings object in the config.
                    proxyBindingSource = new BindingSource(configManager, "ProxySettings");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

                proxyView = new ProxyView(proxyBindingSource);
                return proxyView.ShowDialog();
            });
            return result;
        }

        internal void OnExit()
        {
            // Disposes the memory manager before the views close.
            ApplicationMemoryManager.Instance.Dispose();
            // each screen runs on a thread of its own: it closes there before the message loops end
            foreach (Form view in Application.OpenForms.OfType<BaseView>().ToArray()) view.Invoke(new Action(view.Close));
            // Ends the message loop started by Application.Run in Run.
            Application.Exit();
        }

        /// <summary>
        /// On OK the active rows become the configured printers, which are saved, handed to the
        /// printer manager and sent to the server when connected.
        /// </summary>
        internal async void OnConfigurationRequested()
        {
            // open configuration
            if (configView == null)
            {
                DialogResult result = await showConfigViewAsync();
                if (result == DialogResult.OK)
                {
                    Log(ProtocolLevels.Extended, "reconfigured printer");
                    try
                    {
                        // Example: rows A (active) and B (inactive) give the list ["A"].
                        configManager.ConfiguredPrinters = viewModel.PrinterSelectionViewModel.Where<ViewModel.PrinterConfigItem>(printerConfigItem => printerConfigItem.IsActive).Select(printerConfigItem => printerConfigItem.Name).ToList();
                        configManager.SaveConfig();
                        printerManager.SetConfiguredPrinters(configManager.ConfiguredPrinters);
                        foreach (string printer in configManager.ConfiguredPrinters)
                        {
                            Log(ProtocolLevels.Extended, string.Format("\tadd {0} to configured printer", printer));
                        }

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                    // With no live connection, the list is sent by ConnectionAccepted the next
                    // time a connection is accepted.
                    if (communicationManager != null && isConnected)
                    {
                        communicationManager.SendPrinterList(configManager.ConfiguredPrinters);
                    }
                }
                configView = null;
            }
        }

        internal void HandleOverViewRequested()
        {
            if (aboutView == null)
            {
                showOverViewAsync();
            }

        }

        /// <summary>
        /// stateView is cleared after the window closes, which stops log lines being mirrored into
        /// it.
        /// </summary>
        internal async void HandleStateViewRequested()
        {
            if (stateView == null)
            {
                await showStateViewAsync();
                stateView = null;
            }
        }

        /// <summary>
        /// On OK the config is saved, the menu is rebuilt and the active profile is connected;
        /// connect skips when that profile equals the current one.
        /// </summary>
        internal async void HandleCredentialsViewRequested()
        {
            if (credentialsView == null)
            {
                var result = await showCredentialsViewAsync();
                if (result == DialogResult.OK)
                {
                    configManager.SaveConfig();
                    updateTrayViewsKontextMenu(configManager.CredentialsList, isConnected);
                    Credentials credentials = configManager.GetActiveCredentials();
                    connect(credentials, false);
                }
                credentialsView = null;
            }
        }

        private async Task<DialogResult> showCredentialsViewAsync()
        {
            DialogResult result = await Task<DialogResult>.Factory.StartNew(() =>
            {
                try
                {
                    credentialsBindingSource = new BindingSource(configManager, "CredentialsList");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                // FONTIO mode uses the client credentials view; other modes use the plain one.
                if (configManager.AppMode == AppMode.FONTIO)
                {
                    credentialsView = new CredentialsClientView(this, credentialsBindingSource);
                }
                else
                {
                    credentialsView = new CredentialsView(this, credentialsBindingSource);
                }

                // The input panel is enabled only when the list has at least one profile.
                credentialsView.EnableInputPanel(credentialsBindingSource.Count > 0);
                return credentialsView.ShowDialog();
            });
            return result;
        }

        /// <summary>
        /// Sets and saves the clicked profile, refreshes an open credentials window, then connects;
        /// clicking the profile that is already active keeps the current connection.
        /// </summary>
        internal void HandleProfileClicked(string profilename)
        {
            Log(ProtocolLevels.Debug, "TrayView profile clicked (" + profilename + ")");
            configManager.SetActiveCredentials(profilename);
            configManager.SaveConfig();
            if (credentialsView != null)
            {
                credentialsView.Refresh();
            }
            connect(configManager.GetActiveCredentials(), false);
        }

        internal void HandleTrayViewDisconnectClicked()
        {
            Log(ProtocolLevels.Debug, "TrayView disconnect clicked");
            stopCommunication();
            // stopCommunication rebuilds the menu only when a manager existed, so this call
            // refreshes it when there was nothing to stop.
            updateTrayViewsKontextMenu(configManager.CredentialsList, isConnected);
        }

        internal void HandleTrayViewConnectClicked()
        {
            // reconnect=true forces a fresh connection even when the active profile has not
            // changed.
            connect(configManager.GetActiveCredentials(), true);
        }

        internal void HandleReportABugClicked()
        {
            MAPI mapi = new MAPI();

            // Zips the app data directory into a temporary file that is attached to the mail and
            // deleted afterwards.
            var temppath = BusinessModel.Util.CreateTempZip(configManager.AppDataDirectory);

            mapi.AddAttachment(temppath);
            mapi.AddRecipientTo("support@vendor.example");
            // the texts are URL-encoded; the mail shows them as plain text
            mapi.SendMailPopup(Uri.UnescapeDataString(TPRINTSERVICE.trayMenu_btReportABug_Email_Subject), Uri.UnescapeDataString(TPRINTSERVICE.trayMenu_btReportABug_Email_Body));

            BusinessModel.Util.DeleteFile(temppath);
        }

        #endregion

        #endregion

        #region Enumerations

        /// <summary>
        /// Normal is shown green in the state window and every other value red; changeStatus maps
        /// Normal, ConnectionError and PrinterError to icons.
        /// </summary>
        public enum ProgramStates
        {
            Normal,
            ConnectionError,
            PrinterError,
            Error

        }

        #endregion
    }
        #endregion
}
