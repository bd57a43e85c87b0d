/*
 * Shows one first-run wizard step: a headline, a text block and a swappable content area above
 * accept and skip buttons. The presenter fills the step with SetHeadline, SetText and SetPanel,
 * and toggles SetViewBusy around its own work. Accept clicks go to the presenter, while skip or
 * the header's close set DialogResult to Abort, which ends a modal ShowDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View.Interfaces;

namespace Pelretro.PrintService.View
{
    public partial class FirstTimeRunView : BaseView, IFirstTimeRunView
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so accept clicks need the
        /// presenter constructor.
        /// </summary>
        private FirstRunPresenter presenter;

        public FirstTimeRunView()
        {
            this.InitializeComponent();
        }

        public FirstTimeRunView(FirstRunPresenter Presenter) : this()
        {
            lHeadline.ForeColor = Color.FromArgb(53, 60, 65);
            this.presenter = Presenter;
            bnAccept.BackColor = Color.FromArgb(227, 0, 27);
            bnAccept.FlatAppearance.MouseOverBackColor = Color.FromArgb(185, 0, 21);

            bnDiscard.Text = TCORE.bnSkip;

            headerPanel.OnClose = () => this.DialogResult = DialogResult.Abort;
        }

        private void bnAccept_Click(object sender, EventArgs e)
        {
            this.presenter.HandleAcceptClicked(); 
        }

        private void bnDiscard_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Abort;
        }

        public void SetHeadline(string Text)
        {
            this.lHeadline.Text = Text; 
        }

        public void SetText(string Text)
        {
            this.lText.Text = Text;
            using (var graphics = pText.CreateGraphics())
            {
                // Measures with wrapping at the label width, so pText grows or shrinks to fit the
                // text and the docked-fill pMain takes the remaining height.
                var size = graphics.MeasureString(Text, this.lText.Font, this.lText.Width);
                pText.Height = (int)size.Height;
            }
        }

        public void SetPanel(Control Control)
        {
            // Clearing first keeps exactly one content control in the step.
            this.pMain.Controls.Clear();
            pMain.Controls.Add(Control);
            Control.Dock = DockStyle.Fill; 
        }

        public void SetViewBusy(Boolean Busy)
        {
            if (Busy)
            {
                pMain.Enabled = false;
                bnAccept.Enabled = false;
                bnDiscard.Enabled = false;
                bnAccept.Text = "Prüfung ...";
                bnAccept.BackColor = Color.DarkGray;
            }
            else
            {
                pMain.Enabled = true;
                bnAccept.Enabled = true;
                bnDiscard.Enabled = true;

                bnAccept.Text = "Weiter";
                // Same red as set in the constructor, so the normal look comes back after a busy
                // phase.
                bnAccept.BackColor = Color.FromArgb(227, 0, 27); 
            }
        }
    }
}
