/*
 * Shows support contact details. Their captions and values are read from localized strings when
 * the control loads. A click on the web link opens its address through the default handler.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;

namespace Pelretro.Controls
{
    partial class SupportInfoPanel : UserControl
    {
        public SupportInfoPanel()
        {
            InitializeComponent();


            // The link covers the first 16 characters and carries the address as its data, which
            // the click handler passes to Process.Start.
            l_internet.Links.Add(0, 16, @"www.firm.example");
            l_internet.TabStop = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            l_support_header.Text = Localization.GetString("headLineSupport");
            l_caption_phonenumber.Text = Localization.GetString("phoneNumberCaption");
            l_caption_faxnumber.Text = Localization.GetString("faxNumberCaption");
            l_caption_email.Text = Localization.GetString("mailAddressCaption");
            l_caption_internet.Text = Localization.GetString("webAddressCaption");

            l_phonenumber.Text = Localization.GetString("phoneNumber");
            l_faxnumber.Text = Localization.GetString("faxNumber");
            l_mail.Text = Localization.GetString("linkMail");

            l_internet.Text = Localization.GetString("linkWeb");

            base.OnLoad(e);
        }

        public event EventHandler OnMailSend;

        private void l_email_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Forwards the click only when subscribers are attached; with none, the click does
            // nothing.
            if (OnMailSend != null)
            {
                OnMailSend(sender, e);
            }
        }

        private void l_internet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData is the string passed in the constructor. Process.Start hands it to the
            // shell to open.
            Process.Start(e.Link.LinkData.ToString());
        }
    }
}
