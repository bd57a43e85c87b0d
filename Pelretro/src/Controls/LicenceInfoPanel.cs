/*
 * Shows a product name as a heading with a link under it that opens a supplied form modally. The
 * constructor fills both label texts and wires the click handler, so the form it receives is the
 * one every later click opens.
 */
using System.Windows.Forms;

namespace Pelretro.Controls
{
    internal partial class LicenceInfoPanel : UserControl
    {
        private Form licenceView;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="LicenceView"></param>
        /// <param name="ProductName"></param>
        public LicenceInfoPanel(Form LicenceView, string ProductName)
        {
            InitializeComponent();
            lblproduct.Text = ProductName;
            lblLicence.Text = TCORE.linkLicense;
            licenceView = LicenceView;
            // The form is made topmost once, here, so each later ShowDialog from the link keeps it
            // above other windows.
            licenceView.TopMost = true;
            lblLicence.LinkClicked += new LinkLabelLinkClickedEventHandler(lblLicence_LinkClicked);
        }
        /// <summary>
        /// Licence- Link clicked- event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblLicence_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            licenceView.ShowDialog();
        }
    }
}
