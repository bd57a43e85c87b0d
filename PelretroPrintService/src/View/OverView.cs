/*
 * Shows the about dialog with three areas: product name and version on the left, support contact
 * links on the right, and a notice with an EULA link at the bottom. The constructor builds the
 * designer controls, stores the presenter, recolors the controls, and then fills every text from
 * the TCORE translations. Link clicks are forwarded to the presenter, and the close button only
 * sets DialogResult.
 */
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;
using static Pelretro.Translation;

namespace Pelretro.PrintService.View
{
    public partial class OverView : BaseView, IView
    {
        #region Fields
        MainPresenter presenter;
        #endregion

        #region Constructors
        public OverView(MainPresenter Presenter)
        {
            this.InitializeComponent();
            // This must be assigned before localizeLeftPanel runs, because that method calls
            // presenter.GetVersion().
            this.presenter = Presenter;

	      // These colors and texts are set after InitializeComponent, so they replace the values
	      // the designer assigned.
	      this.bnClose.BackColor = Color.FromArgb(227, 0, 27);
	      this.bnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(185, 0, 21);
	      this.bnClose.Text = TCORE.bnClose;
	      this.llInternetContent.LinkColor = Color.FromArgb(227, 0, 27);
	      this.llMailContent.LinkColor = Color.FromArgb(227, 0, 27);
	      this.Text = TCORE.about;
	      this.lAttention.ForeColor = Color.FromArgb(53, 60, 65);
	      this.lOver.ForeColor = Color.FromArgb(53, 60, 65);
	      this.lOverText.ForeColor = Color.FromArgb(53, 60, 65);
	      this.lOverTextDetails.ForeColor = Color.FromArgb(53, 60, 65);
	      this.lSupport.ForeColor = Color.FromArgb(53, 60, 65);
	      this.lSupportText.ForeColor = Color.FromArgb(53, 60, 65);
	      this.pBackground.BackColor = Color.FromArgb(236, 237, 238);
			
	      localizeRightPanel();
	      localizeLeftPanel();
	      localizeDownerPanel();
        }

        private void localizeDownerPanel()
        {
			lAttention.Text = TCORE.attention;
	      lAttentionText.Text = TCORE.eulaShort;
	      llEula.Text = TCORE.captionEULA;

			using (Graphics g = lAttentionText.CreateGraphics())
			{
				// The text is measured at the label width minus its horizontal padding, so the
				// height fits the translated text when it wraps. For example, width 508 minus 12
				// and 12 gives a wrap width of 484. The label is docked Top with a fixed height of
				// 76, so longer text would otherwise be cut off.
				SizeF textSize = g.MeasureString(lAttentionText.Text, lAttentionText.Font, lAttentionText.Width - lAttentionText.Padding.Left - lAttentionText.Padding.Right);
				lAttentionText.Height = (int)textSize.Height;
			}
			
      }

      private void localizeLeftPanel()
		{
			lOver.Text = TCORE.aboutCaption;
			lOverText.Text = "Pelretro PrintService";
			// The version comes from the presenter at construction time and is not refreshed
			// later.
			lOverTextDetails.Text = "Version " + presenter.GetVersion();
		}

      private void localizeRightPanel()
      {
	      lSupport.Text = TCORE.captionSupport;
	      lSupportText.Text = TCORE.supportText;
			lMailCaption.Text = TCORE.mailAddressCaption;
	      // The displayed link text is what the click handler passes on, so the presenter receives
	      // the translated address, not the designer text.
	      llMailContent.Text = TCORE.linkMail;
			lInternetCaption.Text = TCORE.webAddressCaption;
	      llInternetContent.Text = TCORE.linkWeb;
		}
      #endregion


      #region Methods
		private void bnClose_Click(object sender, EventArgs e)
        {
			// When the form is shown with ShowDialog, setting DialogResult closes it and returns
			// OK to the caller.
			this.DialogResult = DialogResult.OK;
        }

      private void pMainRight_Paint(object sender, PaintEventArgs e)
      {
          
      }

      private void llEula_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			presenter.HandleOverviewEulaLinkClicked();
      }

      private void llMailContent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var linkLabel = (LinkLabel) sender;
			// The sender's current Text is passed on, which is the value set in
			// localizeRightPanel.
			presenter.HandleMailLinkClicked(linkLabel.Text);
		}

		private void llInternetContent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var linkLabel = (LinkLabel) sender;
			presenter.HandleInternetLinkClicked(linkLabel.Text);
		}
	    #endregion
    }
}
