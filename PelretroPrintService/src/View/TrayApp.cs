/*
 * Runs the service as a notification-area icon with a context menu, backed by a form that is never
 * shown. Menu clicks are forwarded to MainPresenter, and the presenter pushes state back through
 * SetState, the balloon messages, SetContextMenu and SetActiveProfile. Those setters may arrive
 * from other threads, so each reposts itself with BeginInvoke, returns at once and does its work
 * on the form's thread. SetContextMenu rebuilds the whole menu from a profile list and a
 * connection flag and releases the old menu once it is no longer in use; SetActiveProfile then
 * checks the matching profile item with change events suppressed.
 */
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace Pelretro.PrintService.View
{
    public class TrayApp : Form, ITrayView
    {
        /// <summary>
        /// Receives every menu action; the handlers below only forward to it and hold no state of
        /// their own.
        /// </summary>
        public MainPresenter MainPresenter { get; }

        private NotifyIcon trayIcon;
        public TrayApp(MainPresenter Presenter)
        {
            this.MainPresenter = Presenter;
            // Starts with a generic application icon and tooltip; SetState replaces both later.
            trayIcon = new NotifyIcon();
            trayIcon.Text = "Pelretro PrintService";

            trayIcon.Icon = new Icon(SystemIcons.Application, 40, 40);

            trayIcon.BalloonTipClicked += TrayIcon_BalloonTipClicked;

            // The ContextMenu property sets the menu that
            // will appear when the systray icon is right clicked.
            trayIcon.ContextMenuStrip = CreateMenu(new List<string>(),false);

            // The Visible property sets the systray
            // icon visibility. We want this to be
            // visible when the program first starts.
            trayIcon.Visible = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // On program start, we want the application
            // to be completely invisible. To do this,
            // set the visibility to false and then
            // make our call to the base form load
            // event so things can get initialized.
            Visible = false;
            ShowInTaskbar = false;
            base.OnLoad(e);
        }
        
        // The Exit method is the handler for the application
        // exit event on the popup menu.
        private void OnExit(object sender, EventArgs e)
        {
            MainPresenter.OnExit();

        }

        /// <summary>
        /// Each handler here is attached to one menu item in CreateMenu and passes the click
        /// straight to the presenter.
        /// </summary>
        private void OnConfiguration(object sender, EventArgs e)
        {
            MainPresenter.OnConfigurationRequested();
        }

        private void OnCredentials(object sender, EventArgs e)
        {
            MainPresenter.HandleCredentialsViewRequested();
        }

        private void OnProxy(object sender, EventArgs e)
        {
            MainPresenter.HandleProxyViewRequested();
        }

        private void OnStatus(object sender, EventArgs e)
        {
            MainPresenter.HandleStateViewRequested();
        }

        private void OnOver(object sender, EventArgs e)
        {
            MainPresenter.HandleOverViewRequested();
        }

        private void OnDisconnect(object sender, EventArgs e)
        {
            MainPresenter.HandleTrayViewDisconnectClicked();
        }

        private void OnConnect(object sender, EventArgs e)
        {
            MainPresenter.HandleTrayViewConnectClicked();
        }
        
        private void OnReportABug(object sender, EventArgs e)
        {
            MainPresenter.HandleReportABugClicked();
        }

        // Clean up any resources being used.
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // Release the icon resource.
                trayIcon.Dispose();
            }

            base.Dispose(isDisposing);
        }

        // The connection's events call these from other threads; Mono's tray icon only takes
        // changes and clicks on the thread that created it.
        public void SetState(Icon Icon, string Text)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke does not wait, so a caller on another thread is never blocked by the
                // UI thread; the queued call comes back here with InvokeRequired false.
                this.BeginInvoke(new MethodInvoker(() => SetState(Icon, Text)));
                return;
            }
            this.trayIcon.Icon = Icon;
            this.trayIcon.Text = Text;
        }

        public void ShowErrorMessage(string Title, string Text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => ShowErrorMessage(Title, Text)));
                return;
            }
            this.trayIcon.BalloonTipIcon = ToolTipIcon.Error;
            this.trayIcon.BalloonTipText = Text;
            this.trayIcon.BalloonTipTitle = Title;
            // 500 is the requested display time in milliseconds. Each message call overwrites the
            // same icon, text and title properties, so only the latest balloon's content remains.
            this.trayIcon.ShowBalloonTip(500);
        }

        private void TrayIcon_BalloonTipClicked(object sender, EventArgs e)
        {
        }

        public void ShowInfoMessage(string Title, string Text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => ShowInfoMessage(Title, Text)));
                return;
            }
            this.trayIcon.BalloonTipIcon = ToolTipIcon.Info;
            this.trayIcon.BalloonTipText = Text;
            this.trayIcon.BalloonTipTitle = Title;
            this.trayIcon.ShowBalloonTip(500);
        }

        public void SetContextMenu(List<string> Profiles, bool Connected)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => SetContextMenu(Profiles, Connected)));
                return;
            }
            // The old menu is kept so it can be released after the new one is attached. Swapping
            // first means the icon never points at a disposed menu.
            ContextMenuStrip oldMenu = this.trayIcon.ContextMenuStrip;
            this.trayIcon.ContextMenuStrip = CreateMenu(Profiles, Connected);
            if (oldMenu != null)
            {
                // an open menu, or one whose item's click led here (Mono closes it before the click),
                // goes once it is closed and the click has been handled
                MethodInvoker release = () =>
                {
                    // When the form has a handle, disposal is queued behind the current message so
                    // that the click handler that led here can finish first; without a handle it
                    // happens at once.
                    if (this.IsHandleCreated)
                        this.BeginInvoke(new MethodInvoker(oldMenu.Dispose));
                    else
                        oldMenu.Dispose();
                };
                // A menu that is still open is released from its Closed event; a closed one is
                // released right away.
                if (oldMenu.Visible)
                    oldMenu.Closed += (sender, e) => release();
                else
                    release();
            }
        }

        private ContextMenuStrip CreateMenu(List<string> Profiles, bool Connected)
        {
            // Items in order: a bold header label, one radio item per profile, then connect or
            // disconnect, the printer, login and proxy settings, state and about, bug report and
            // exit, with groups split by separators. Passing "-" to Items.Add creates a separator.
            ContextMenuStrip trayMenu = new ContextMenuStrip();
            
            ToolStripLabel profilel = new ToolStripLabel(TCORE.profiles);
            profilel.Font = new Font(profilel.Font, FontStyle.Bold);
            trayMenu.Items.Add(profilel);
            
            // Each item's Name is the profile string itself, and SetActiveProfile finds the item
            // by it, ignoring case. An empty list leaves the header directly above the first
            // separator. Items start unchecked until SetActiveProfile marks one.
            foreach (var profile in Profiles)
            {
                ToolStripRadioButtonMenuItem item = new ToolStripRadioButtonMenuItem();
                item.CheckOnClick = true;
                item.Text = profile;
                item.Name = profile;
                item.CheckedChanged += MItem_CheckedChanged;
                trayMenu.Items.Add(item);
            }
            
            trayMenu.Items.Add("-");

            // Add menu items...
            if (Connected)
            {
                // Only the action matching the current state is offered: Disconnect while
                // connected and Connect otherwise, each wired to its own presenter call.
                FontAwesome.Sharp.IconMenuItem itemdisc = new FontAwesome.Sharp.IconMenuItem { Icon = FontAwesome.Sharp.IconChar.SignOut, Text = TCORE.disconnect };
                itemdisc.Click += new EventHandler(OnDisconnect);
                trayMenu.Items.Add(itemdisc);
            }
            else
            {
                FontAwesome.Sharp.IconMenuItem itemconn = new FontAwesome.Sharp.IconMenuItem { Icon = FontAwesome.Sharp.IconChar.SignIn, Text = TCORE.connect };
                itemconn.Click += new EventHandler(OnConnect);
                trayMenu.Items.Add(itemconn);
            }

            trayMenu.Items.Add("-");

            FontAwesome.Sharp.IconMenuItem itemconf = new FontAwesome.Sharp.IconMenuItem { Icon= FontAwesome.Sharp.IconChar.Print, Text=TCORE.configurationPrinter };

            itemconf.Click += new EventHandler(OnConfiguration);
            trayMenu.Items.Add(itemconf);
            
            FontAwesome.Sharp.IconMenuItem itemlog = new FontAwesome.Sharp.IconMenuItem { Icon = FontAwesome.Sharp.IconChar.AddressBook, Text = TCORE.configurationLogin  };
            itemlog.Click += new EventHandler(OnCredentials);
            trayMenu.Items.Add(itemlog);

            FontAwesome.Sharp.IconMenuItem itemproxy = new FontAwesome.Sharp.IconMenuItem { Icon = FontAwesome.Sharp.IconChar.Server, Text = TPRINTSERVICE.trayMenu_btProxy_Text };
            itemproxy.Click += new EventHandler(OnProxy);
            trayMenu.Items.Add(itemproxy);


            trayMenu.Items.Add("-");
            // These overloads take the text, no image and a click handler in one call.
            trayMenu.Items.Add(TCORE.txtState, null, OnStatus);
            trayMenu.Items.Add(TCORE.aboutCaption, null, OnOver);



            trayMenu.Items.Add("-");
            FontAwesome.Sharp.IconMenuItem reportBugMenu = new FontAwesome.Sharp.IconMenuItem { Icon = FontAwesome.Sharp.IconChar.Bug, Text = TPRINTSERVICE.trayMenu_btReportABug_Text };
            
            reportBugMenu.Click += new EventHandler(OnReportABug);
            trayMenu.Items.Add(reportBugMenu);

            trayMenu.Items.Add("-");
            trayMenu.Items.Add(TCORE.exit, null, OnExit);

            return trayMenu;
        }

        /// <summary>
        /// Gate for MItem_CheckedChanged. It starts false and is set true only at the end of
        /// SetActiveProfile, so profile clicks are forwarded only after that method has run once,
        /// and never for the check it sets itself.
        /// </summary>
        private bool fireCheckChanged;
        private void MItem_CheckedChanged(object sender, EventArgs e)
        {
            if (fireCheckChanged)
            {
                // The handler is attached only to ToolStripRadioButtonMenuItem instances in
                // CreateMenu, so this cast yields a non-null item.
                ToolStripRadioButtonMenuItem t = sender as ToolStripRadioButtonMenuItem;
                // Only a change to checked is forwarded; an item becoming unchecked does not call
                // the presenter.
                if (t.Checked)
                {
                    string profile = t.Name;
                    MainPresenter.HandleProfileClicked(profile);
                }
            }
        }

        public void SetActiveProfile(string Profilename)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => SetActiveProfile(Profilename)));
                return;
            }
            // Walks the current menu only. A menu built later by SetContextMenu starts unchecked
            // and needs this call again. A name with no match changes nothing, and duplicate names
            // are all checked.
            foreach (var item in trayIcon.ContextMenuStrip.Items)
            {
                ToolStripRadioButtonMenuItem t = item as ToolStripRadioButtonMenuItem;
                if (t != null)
                {
                    if (String.Equals(t.Name, Profilename, StringComparison.OrdinalIgnoreCase))
                    {
                        // The flag is cleared around the assignment so that this programmatic
                        // check does not loop back into HandleProfileClicked. It is set true
                        // afterward to let user clicks through.
                        fireCheckChanged = false;
                        t.Checked = true;
                        fireCheckChanged = true;
                    }

                }
            }
        }
    }
}
