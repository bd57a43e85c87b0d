/*
 * Shows the service's connection state, active profile and two logs, one for errors and one for
 * everything, in a dialog whose controls InitializeComponent lays out. The constructor fills each
 * log with its initial content or a placeholder, and a flag records whether real content is
 * present; the first added line then clears the placeholder. Every public setter can be called
 * from any thread: it re-invokes itself on the UI thread with a blocking Invoke and touches
 * controls only there. The close button sets DialogResult, which ends the modal ShowDialog.
 */
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View.Interfaces;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Pelretro.PrintService.View
{
    public partial class StateView : BaseView, IStateView
    {
        private MainPresenter presenter;
        /// <summary>
        /// True once rtbLogAll holds real log text rather than a placeholder; AddLogLine clears the
        /// box only while this is false.
        /// </summary>
        private bool stdLogHasContent = false;
        private bool errLogHasContent = false;

        public StateView(MainPresenter Presenter, string InitialLogContent, string InitialErrorLogContent)
        {
            InitializeComponent();
            this.presenter = Presenter;
            // Replaces the designer's red with explicit colors for the normal and mouse-over
            // states.
            this.bnClose.BackColor = Color.FromArgb(227, 000, 027);
            this.bnClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(185, 0, 21);
            this.bnClose.Text = TCORE.bnClose;
            // An empty or null initial log leaves the flag false, so the first appended line
            // replaces the placeholder instead of following it.
            if (string.IsNullOrEmpty(InitialErrorLogContent))
            {
                InitialErrorLogContent = "Es liegen keine Fehler vor";
            }
            else
            {
                errLogHasContent = true;
            }
            if (string.IsNullOrEmpty(InitialLogContent))
            {
                InitialLogContent = "Es liegen kein Daten vor";
            }else{
                stdLogHasContent = true;
            }
            this.lActiveProfile.ForeColor = Color.FromArgb(53, 60, 65);
            this.lActiveProfileContent.ForeColor = Color.FromArgb(53, 60, 65);
            this.lStateCaption.ForeColor = Color.FromArgb(53, 60, 65);
            rtbLogAll.Text = InitialLogContent;
            rtbLogError.Text = InitialErrorLogContent;
        }
        
        public override void Refresh()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate {
                    Refresh();
                });
            }
            else
            {
                base.Refresh();
            }
        }

        /// <summary>
        /// Matches the (string, Color) signature of SetState, AddLogLine and AddErrorLogLine, so
        /// each can pass itself to Invoke and run again on the UI thread.
        /// </summary>
        private delegate void SetColoredLineDelegate(string text, Color color);

        public void SetState(string Status, Color Color)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until the label has been updated on the UI
                // thread.
                this.Invoke(new SetColoredLineDelegate(SetState),Status, Color);
            }
            else
            {
                this.lStateText.ForeColor = Color;
                this.lStateText.Text = Status;
            }
        }

        public void SetActiveProfile(string Profilename)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate {
                    SetActiveProfile(Profilename);
                });
            }
            else
            {
                this.lActiveProfileContent.Text = Profilename;
            }
        }

        public void AddLogLine(string Text, Color Color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetColoredLineDelegate(AddLogLine), Text, Color);
            } else
            {
                if (!stdLogHasContent)
                {
                    this.rtbLogAll.Text = "";
                    stdLogHasContent = true;
                }

                // The separator is added before the new text, not after it. Trace: after the
                // placeholder is cleared the box is empty and does not end in a newline, so line A
                // yields newline+A, and line B then yields newline+A+newline+B.
                if (!rtbLogAll.Text.EndsWith("\n"))
                {
                    rtbLogAll.AppendText("\n");
                }

                this.rtbLogAll.AppendText(Text);
            }
        }

        public void AddErrorLogLine(string Text, Color Color)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetColoredLineDelegate(AddErrorLogLine), Text, Color);
            }
            else
            {
                if (!errLogHasContent)
                {
                    this.rtbLogError.Text = "";
                    errLogHasContent = true;
                }

                // Same separator rule as AddLogLine, applied to the error box.
                if (!rtbLogError.Text.EndsWith("\n"))
                {
                    rtbLogError.AppendText("\n");
                }

                this.rtbLogError.AppendText(Text);
            }
        }

        private void bnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it and makes ShowDialog return
            // OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Explicit IView implementation that forwards to Form.ShowDialog, so callers going through
        /// the interface get the modal behavior.
        /// </summary>
        DialogResult IView.ShowDialog()
        {
            return ShowDialog();
        }
    }
}
