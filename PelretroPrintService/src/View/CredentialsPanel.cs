/*
 * Lets the user edit one connection profile (name, host, port, username, password, anonymous
 * sign-in) by binding the text boxes to an object the caller supplies, checking each field in its
 * Validating handler and colouring the one-pixel underline below the focused field. A caller binds
 * with SetBindingObject and must call ResetBinding before binding another object, because the
 * controls keep their bindings until cleared. Enter handlers pass the text box name to
 * setActivePanel, which maps it to the underline panel name and recolours it, while Leave handlers
 * and the anonymous checkbox reset all underlines. errorProvider1 is the shared state: each
 * validator sets or clears the message on its field's label.
 */
using FontAwesome.Sharp;
using Pelretro.PrintService.View.Interfaces;
using Pelretro.PrintService.View.Panels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pelretro.PrintService.View
{
    public partial class CredentialsPanel : UserControl, ICredentialsPanel
    {
        /// <summary>
        /// Underline panels recoloured by setActivePanel; filled once in the constructor and not
        /// changed afterwards.
        /// </summary>
        private List<Panel> BorderPanels = new List<Panel>();
        public CredentialsPanel()
        {
            this.InitializeComponent();

            // Find searches all nested children, and indexing [0] throws if a designer panel is
            // renamed; these names must also match what getBoarderNameFromTextBoxName builds from
            // the text box names.
            BorderPanels.Add(this.Controls.Find("pProfilenameBorder", true)[0] as Panel);
            BorderPanels.Add(this.Controls.Find("pUsernameBorder", true)[0] as Panel);
            BorderPanels.Add(this.Controls.Find("pPasswordBorder", true)[0] as Panel);
            BorderPanels.Add(this.Controls.Find("pHostBorder", true)[0] as Panel);
            BorderPanels.Add(this.Controls.Find("pPortBorder", true)[0] as Panel);

            // Captions come from TCORE and replace the designer texts; the profile name header
            // keeps its designer text.
            this.lUsername.Text = TCORE.username;
            this.lPassword.Text = TCORE.password;
            this.lHost.Text = TCORE.host;
            this.lPort.Text = TCORE.port;
            this.cbAnonymAccess.Text = TCORE.anonymAccess;
            this.cbSaveLoginData.Text = TCORE.saveRegistrationData;


        }

        /// <summary>
        /// Binds Text and Checked to the named properties of BindingObject, so each name must exist
        /// on that object. Calling this again without ResetBinding adds a second binding to the
        /// same control property, which WinForms rejects with an exception.
        /// </summary>
        public void SetBindingObject(Object BindingObject)
        {


            this.tbHost.DataBindings.Add("Text", BindingObject, "ServerIP");
            this.tbPort.DataBindings.Add("Text", BindingObject, "Port");
            this.tbUsername.DataBindings.Add("Text", BindingObject, "UserName");
            this.tbPassword.DataBindings.Add("Text", BindingObject, "Password");
            this.tbProfilename.DataBindings.Add("Text", BindingObject, "Name");
            this.cbAnonymAccess.DataBindings.Add("Checked", BindingObject, "AnonymAccess");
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
        /// Clears the error messages first so a newly bound profile does not show the previous
        /// one's errors, then removes every binding (stopping it from writing to its old object) so
        /// SetBindingObject can be called with another object.
        /// </summary>
        public void ResetBinding()
        {
            this.errorProvider1.SetError(this.lUsername, "");
            this.errorProvider1.SetError(this.lPassword, "");
            this.errorProvider1.SetError(this.lProfilenameHeader, "");
            this.errorProvider1.SetError(this.lHost, "");
            this.errorProvider1.SetError(this.lPort, "");
            // Mono's Binding still writes the control's value into its old object on Validating
            // after it is removed, so a removed binding is first told never to update its object.
            foreach (Control control in new Control[] { this.tbHost, this.tbPort, this.tbUsername, this.tbPassword, this.tbProfilename, this.cbAnonymAccess })
                foreach (Binding binding in control.DataBindings) binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            this.tbHost.DataBindings.Clear();
            this.tbPort.DataBindings.Clear();
            this.tbUsername.DataBindings.Clear();
            this.tbPassword.DataBindings.Clear();
            this.tbProfilename.DataBindings.Clear();
            this.cbAnonymAccess.DataBindings.Clear();
        }

        private CredentialsPanelAlignments alignment = CredentialsPanelAlignments.Vertical;
        /// <summary>
        /// Horizontal puts the server data on the left at a fixed 250 px width, lets the
        /// credentials fill the rest and sets the height to 131 px; Vertical stacks both and sets
        /// 281 px. The horizontal layout is applied only when the control already has a parent, so
        /// setting it earlier only stores the value.
        /// </summary>
        [System.ComponentModel.DefaultValue(CredentialsPanelAlignments.Vertical)]
        [System.ComponentModel.Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public CredentialsPanelAlignments Alignment
        {
            get { return this.alignment; }
            set
            {
                this.alignment = value;

                if (this.alignment == CredentialsPanelAlignments.Horizontal)
                {
                    if (this.Parent != null)
                    {
                        pServerData.Dock = DockStyle.Left;
                        pServerData.Width = 250;
                        pUserNamePassword.Dock = DockStyle.Fill;
                        this.Height = 131;
                    }
                }
                else
                {

                    pServerData.Dock = DockStyle.Top;
                    pUserNamePassword.Dock = DockStyle.Top;
                    this.Height = 281;
                }

            }
        }


        /// <summary>
        /// Accepts only text that parses as an Int32 from 0 to 65535: "8080" clears the error,
        /// "70000" parses but fails the range, and "80a" or an empty box fails. Setting e.Cancel
        /// keeps focus in the field until a valid port is typed.
        /// </summary>
        private void tbPort_Validating(object sender, CancelEventArgs e)
        {
            int Port = 0;
            bool cancel = false;
            if (!string.IsNullOrEmpty(tbPort.Text))
            {
                if (Int32.TryParse(tbPort.Text, out Port))
                {
                    if (Port < 0 || Port > 65535)
                        cancel = true;
                }
                else
                {
                    cancel = true;
                }

            }
            else
            {
                cancel = true;
            }

            if (cancel)
            {
                this.errorProvider1.SetIconAlignment(this.lPort, ErrorIconAlignment.MiddleRight);
                this.errorProvider1.SetError(lPort, "Kein gültiger Port");
                e.Cancel = true;
            }
            else
                this.errorProvider1.SetError(lPort, "");
        }

        /// <summary>
        /// An empty username is an error only without anonymous sign-in; when the box is checked,
        /// an empty field passes and the existing message is left alone, since ticking the checkbox
        /// already cleared it.
        /// </summary>
        private void tbUsername_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(tbUsername.Text))
            {
                if (!this.cbAnonymAccess.Checked)
                {
                    this.errorProvider1.SetIconAlignment(this.lUsername, ErrorIconAlignment.MiddleRight);
                    this.errorProvider1.SetError(lUsername, "Keine gültiger Username");
                    e.Cancel = true;
                }
            }
            else
                this.errorProvider1.SetError(lUsername, "");
        }

        /// <summary>
        /// Profile name and host only need to be non-empty; the error icon goes beside the label,
        /// not the text box.
        /// </summary>
        private void tbProfilename_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(tbProfilename.Text))
            {
                this.errorProvider1.SetIconAlignment(this.lProfilenameHeader, ErrorIconAlignment.MiddleRight);
                this.errorProvider1.SetError(lProfilenameHeader, "Keine gültiger Profilname");
                e.Cancel = true;
            }
            else
                this.errorProvider1.SetError(lProfilenameHeader, "");
        }

        /// <summary>
        /// Any non-empty host passes; no address or name format is checked.
        /// </summary>
        private void tbHost_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(tbHost.Text))
            {
                this.errorProvider1.SetIconAlignment(this.lHost, ErrorIconAlignment.MiddleRight);
                this.errorProvider1.SetError(lHost, "Keine gültiger Host");
                e.Cancel = true;
            }
            else
                this.errorProvider1.SetError(lHost, "");
        }

        /// <summary>
        /// Ticking the box clears the username and password errors and disables those fields so
        /// they cannot take focus and block it with their validation; unticking re-enables them
        /// without validating again.
        /// </summary>
        private void cbAnonymAccess_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = sender as CheckBox;

            if(cb.Checked)
            {
                this.errorProvider1.SetError(lUsername, "");
                this.errorProvider1.SetError(lPassword, "");

            }

            tbUsername.Enabled = !cb.Checked;
            tbPassword.Enabled = !cb.Checked;

            lUsername.Enabled = !cb.Checked;
            lPassword.Enabled = !cb.Checked;

            setActivePanel("");
        }

        /// <summary>
        /// Each Enter handler passes the sender's Name, so highlighting depends on the designer
        /// name keeping its two-character prefix.
        /// </summary>
        private void tbUsername_Enter(object sender, EventArgs e)
        {
            string Name = ((TextBox)sender).Name;
            setActivePanel(Name);
        }

        private void tbHost_Enter(object sender, EventArgs e)
        {
            string Name = ((TextBox)sender).Name;
            setActivePanel(Name);
        }

        private void tbPort_Enter(object sender, EventArgs e)
        {
            string Name = ((TextBox)sender).Name;
            setActivePanel(Name);
        }

        private void tbPassword_Enter(object sender, EventArgs e)
        {
            string Name = ((TextBox)sender).Name;
            setActivePanel(Name);
        }

        /// <summary>
        /// Paints every underline the inactive colour, then the one matching name the active
        /// colour; an empty name or one with no matching panel leaves all inactive, which is how
        /// the Leave handlers reset the highlight.
        /// </summary>
        private void setActivePanel(string name)
        {
            foreach (Panel panel in this.BorderPanels)
            {
                panel.BackColor = Color.FromArgb(53, 60, 65);
            }

            string PanelBorderNameName = this.getBoarderNameFromTextBoxName(name);

            if (!string.IsNullOrEmpty(PanelBorderNameName))
            {
                // Looks the panel up among all nested controls rather than in BorderPanels, so the
                // panel must exist but need not be in the list.
                var SearchControl = this.Controls.Find(PanelBorderNameName, true);

                if (SearchControl.Length > 0)
                {
                    Panel ActivePanel = (SearchControl[0] as Panel);
                    ActivePanel.BackColor = Color.FromArgb(227, 0, 27);
                }
            }

        }

        private void tbProfilename_Enter(object sender, EventArgs e)
        {
            string Name = ((TextBox)sender).Name;
            setActivePanel(Name);
        }

        /// <summary>
        /// Drops the first two characters and wraps the rest: "tbHost" becomes "pHostBorder". Null,
        /// empty or names of two characters or fewer return an empty string.
        /// </summary>
        private string getBoarderNameFromTextBoxName(string textBoxName)
        {
            string Result = string.Empty;
            if (!string.IsNullOrEmpty(textBoxName))
            {
                if (textBoxName.Length > 2)
                {
                    Result = string.Format("p{0}Border", textBoxName.Remove(0, 2));
                }
            }

            return Result;
        }

        /// <summary>
        /// Every Leave handler resets the highlight; the next Enter paints the newly focused field.
        /// </summary>
        private void tbProfilename_Leave(object sender, EventArgs e)
        {
            this.setActivePanel("");
        }

        private void tbHost_Leave(object sender, EventArgs e)
        {
            this.setActivePanel("");
        }

        private void tbPort_Leave(object sender, EventArgs e)
        {
            this.setActivePanel("");
        }

        private void tbUsername_Leave(object sender, EventArgs e)
        {
            this.setActivePanel("");
        }

        private void tbPassword_Leave(object sender, EventArgs e)
        {
            this.setActivePanel("");
        }


        //Aufräumen

        public void ClearTextFields()
        {
            // Empties all fields directly. Setting Checked to true raises
            // cbAnonymAccess_CheckedChanged only when it was false, which then disables the
            // credential fields and clears their errors.
            this.tbHost.Text = "";
            this.tbPort.Text = "";
            this.tbUsername.Text = "";
            this.tbPassword.Text = "";
            this.tbProfilename.Text = "";
            this.cbAnonymAccess.Checked = true;
        }


    }
}
