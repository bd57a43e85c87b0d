/*
 * Collects the fields of a server connection profile in six borderless text boxes, each with a
 * one-pixel underline panel, and binds their Text to a settings object passed in by the caller.
 * Validating handlers check the profile name, host, user name and port; a failing check puts an
 * error icon next to the field's label and cancels validation, so focus stays in that box. Enter
 * and Leave handlers recolor the underlines, finding the panel through a name derived from the
 * text box name. ResetBinding must run before SetBindingObject is called for a second object,
 * because binding the same Text property twice throws.
 */
using Pelretro.PrintService.View.Interfaces;
using Pelretro.PrintService.View.Panels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.PrintService.View
{
    public partial class CredentialsClientPanel : UserControl, ICredentialsPanel
    {
        /// <summary>
        /// Matches the DefaultValue attribute below; the setter does not run at construction, so
        /// the stacked designer layout stays as it is.
        /// </summary>
        private CredentialsPanelAlignments alignment = CredentialsPanelAlignments.Vertical;
        /// <summary>
        /// The six underline panels that setActivePanel resets to the idle color before it
        /// highlights one of them.
        /// </summary>
        List<Panel> BorderPanels = new List<Panel>();

        public CredentialsClientPanel()
        {
            InitializeComponent();

            // Find searches nested children because each border sits inside a field panel;
            // indexing [0] throws if a panel name no longer matches, and these names must follow
            // the pattern built by getBoarderNameFromTextBoxName.
            BorderPanels.Add(Controls.Find("pProfilenameBorder", true)[0] as Panel);
            BorderPanels.Add(Controls.Find("pUsernameBorder", true)[0] as Panel);
            BorderPanels.Add(Controls.Find("pPasswordBorder", true)[0] as Panel);
            BorderPanels.Add(Controls.Find("pHostBorder", true)[0] as Panel);
            BorderPanels.Add(Controls.Find("pPortBorder", true)[0] as Panel);
            BorderPanels.Add(Controls.Find("pClientBorder", true)[0] as Panel);


            // Replaces the designer captions at runtime with text from TCORE and TPRINTSERVICE.
            lUsername.Text = TCORE.username;
            lPassword.Text = TCORE.password;
            lHost.Text = TCORE.host;
            lPort.Text = TCORE.port;
            lClient.Text = TPRINTSERVICE.credentialsClientPanel_lClient_Text; ;
            cbSaveLoginData.Text = TCORE.saveRegistrationData;
        }

        /// <summary>
        /// Binds to the properties ServerIP, Port, UserName, Password, Name and Client of the
        /// object; calling this again without ResetBinding would add a second Text binding and
        /// throw.
        /// </summary>
        public void SetBindingObject(object BindingObject)
        {
            this.tbHost.DataBindings.Add("Text", BindingObject, "ServerIP");
            this.tbPort.DataBindings.Add("Text", BindingObject, "Port");
            this.tbUsername.DataBindings.Add("Text", BindingObject, "UserName");
            this.tbPassword.DataBindings.Add("Text", BindingObject, "Password");
            this.tbProfilename.DataBindings.Add("Text", BindingObject, "Name");
            this.tbClient.DataBindings.Add("Text", BindingObject, "Client");
            // Mono's Binding sets e.Cancel in its own Validating handler, to false as well: the
            // validators are attached again after it, so that their refusal stands as on .NET
            this.tbHost.Validating -= this.tbHost_Validating;
            this.tbHost.Validating += this.tbHost_Validating;
            this.tbPort.Validating -= this.tbPort_Validating;
            this.tbPort.Validating += this.tbPort_Validating;
            this.tbUsername.Validating -= this.tbUsername_Validating;
            this.tbUsername.Validating += this.tbUsername_Validating;
            this.tbProfilename.Validating -= this.tbProfilename_Validating;
            this.tbProfilename.Validating += this.tbProfilename_Validating;
        }

        /// <summary>
        /// Error markers are cleared first so that icons left from the previous object do not
        /// remain, then all bindings are removed (and stopped from writing to their old object) so a
        /// new object can be bound.
        /// </summary>
        public void ResetBinding()
        {
            this.errorProvider1.SetError(lUsername, "");
            this.errorProvider1.SetError(lPassword, "");
            this.errorProvider1.SetError(lProfilenameHeader, "");
            this.errorProvider1.SetError(lHost, "");
            this.errorProvider1.SetError(lPort, "");

            // Mono's Binding still writes the control's value into its old object on Validating
            // after it is removed, so a removed binding is first told never to update its object.
            foreach (Control control in new Control[] { tbHost, tbPort, tbUsername, tbPassword, tbProfilename, tbClient })
                foreach (Binding binding in control.DataBindings) binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            tbHost.DataBindings.Clear();
            tbPort.DataBindings.Clear();
            tbUsername.DataBindings.Clear();
            tbPassword.DataBindings.Clear();
            tbProfilename.DataBindings.Clear();
            tbClient.DataBindings.Clear();
        }

        /// <summary>
        /// Horizontal puts the server block 250 px wide on the left, lets the credentials fill the
        /// rest and sets the height to 171. Vertical docks both blocks to the top and sets the
        /// height to 281, the designer size.
        /// </summary>
        [DefaultValue(CredentialsPanelAlignments.Vertical)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CredentialsPanelAlignments Alignment
        {
            get { return alignment; }
            set
            {
                alignment = value;
                if (alignment == CredentialsPanelAlignments.Horizontal)
                {
                    // Without a parent only the value is stored; setting Horizontal again once the
                    // control is hosted applies the layout.
                    if (Parent != null)
                    {
                        pServerData.Dock = DockStyle.Left;
                        pServerData.Width = 250;
                        pUserNamePassword.Dock = DockStyle.Fill;
                        Height = 171;
                    }
                }
                else
                {
                    pServerData.Dock = DockStyle.Top;
                    pUserNamePassword.Dock = DockStyle.Top;
                    Height = 281;
                }
            }
        }

        /// <summary>
        /// An empty box, a non-numeric value or a number outside 0 to 65535 sets the error. For
        /// example, "8080" passes, while "abc" and "200000" fail and keep focus in the box.
        /// </summary>
        private void tbPort_Validating(object sender, CancelEventArgs e)
        {
            int port = 0;
            bool isWrong = false;

            if (!string.IsNullOrEmpty(tbPort.Text))
            {
                if (Int32.TryParse(tbPort.Text, out port))
                {
                    if (port < 0 || port > 65535)
                    {
                        isWrong = true;
                    }
                }
                else
                {
                    isWrong = true;
                }
            }
            else
            {
                isWrong = true;
            }

            if (isWrong)
            {
                // The icon goes to the right of the label, not of the text box.
                this.errorProvider1.SetIconAlignment(lPort, ErrorIconAlignment.MiddleRight);
                this.errorProvider1.SetError(lPort, "Kein gültiger Port");
                e.Cancel = true;
            }
            else
            {
                this.errorProvider1.SetError(lPort, "");
            }
        }

        /// <summary>
        /// Required-field check. IsNullOrEmpty lets a value of only spaces pass. Only the profile
        /// name, host, user name and port are wired to Validating handlers, so password and tenant
        /// may stay empty.
        /// </summary>
        private void tbUsername_Validating(object sender, CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(tbUsername.Text))
            {
                this.errorProvider1.SetError(lUsername, "");
            }
            else
            {
                this.errorProvider1.SetIconAlignment(lUsername, ErrorIconAlignment.MiddleRight);
                this.errorProvider1.SetError(lUsername, "Keine gültiger Username");
                e.Cancel = true;
            }
        }

        private void tbProfilename_Validating(object sender, CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(tbProfilename.Text))
            {
                this.errorProvider1.SetError(lProfilenameHeader, "");
            }
            else
            {
                this.errorProvider1.SetIconAlignment(lProfilenameHeader, ErrorIconAlignment.MiddleRight);
                this.errorProvider1.SetError(lProfilenameHeader, "Keine gültiger Profilname");
                e.Cancel = true;
            }
        }

        private void tbHost_Validating(object sender, CancelEventArgs e)
        {
            if (!string.IsNullOrEmpty(tbHost.Text))
            {
                this.errorProvider1.SetError(lHost, "");
            }
            else
            {
                this.errorProvider1.SetIconAlignment(lHost, ErrorIconAlignment.MiddleRight);
                this.errorProvider1.SetError(lHost, "Keine gültiger Host");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every Enter handler passes the sender's Name on. tbClient is wired to tbTenant_Enter and
        /// tbTenant_Leave.
        /// </summary>
        private void tbUsername_Enter(object sender, EventArgs e)
        {
            string name = ((TextBox)sender).Name;
            setActivePanel(name);
        }

        private void tbHost_Enter(object sender, EventArgs e)
        {
            string name = ((TextBox)sender).Name;
            setActivePanel(name);
        }

        private void tbPort_Enter(object sender, EventArgs e)
        {
            string name = ((TextBox)sender).Name; ;
            setActivePanel(name);
        }

        private void tbPassword_Enter(object sender, EventArgs e)
        {
            string name = ((TextBox)sender).Name;
            setActivePanel(name);
        }

        private void tbTenant_Enter(object sender, EventArgs e)
        {
            string name = ((TextBox)sender).Name;
            setActivePanel(name);
        }

        /// <summary>
        /// Sets all six underlines to dark gray, then turns the one that belongs to the named box
        /// red. An empty name only resets them, which the Leave handlers rely on.
        /// </summary>
        private void setActivePanel(string name)
        {
            foreach (Panel panel in BorderPanels)
            {
                panel.BackColor = Color.FromArgb(53, 60, 65);
            }

            string panelColorName = getBoarderNameFromTextBoxName(name);
            if (!string.IsNullOrEmpty(panelColorName))
            {
                // A name with no matching panel is skipped without an error.
                var X = Controls.Find(panelColorName, true);
                if (X.Length > 0)
                {
                    (X[0] as Panel).BackColor = Color.FromArgb(227, 0, 27);
                }
            }
        }

        private void tbProfilename_Enter(object sender, EventArgs e)
        {
            string name = ((TextBox)sender).Name;
            setActivePanel(name);
        }

        /// <summary>
        /// Drops the first two characters and wraps the rest, so "tbPort" becomes "pPortBorder".
        /// Names of two characters or fewer return an empty string, and nothing is highlighted.
        /// </summary>
        private string getBoarderNameFromTextBoxName(string textBoxName)
        {
            string panelColorName = string.Empty;
            if (!string.IsNullOrEmpty(textBoxName) && textBoxName.Length > 2)
            {
                panelColorName = string.Format("p{0}Border", textBoxName.Remove(0, 2));
            }

            return panelColorName;
        }

        /// <summary>
        /// Leaving any box returns all underlines to the idle color.
        /// </summary>
        private void tbProfilename_Leave(object sender, EventArgs e)
        {
            setActivePanel("");
        }

        private void tbHost_Leave(object sender, EventArgs e)
        {
            setActivePanel("");
        }

        private void tbPort_Leave(object sender, EventArgs e)
        {
            setActivePanel("");
        }

        private void tbUsername_Leave(object sender, EventArgs e)
        {
            setActivePanel("");
        }

        private void tbPassword_Leave(object sender, EventArgs e)
        {
            setActivePanel("");
        }

        private void tbTenant_Leave(object sender, EventArgs e)
        {
            setActivePanel("");
        }

        /// <summary>
        /// Alle eingegebenen Textfelder löschen
        /// </summary>
        public void ClearTextFields()
        {

            // Clears all six boxes, including the tenant; error icons that are already shown stay
            // visible.
            tbHost.Text = "";
            tbPort.Text = "";
            tbUsername.Text = "";
            tbPassword.Text = "";
            tbProfilename.Text = "";
            tbClient.Text = "";
        }

    }
}
