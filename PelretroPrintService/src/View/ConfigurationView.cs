/*
 * Settings dialog that shows the printer list, bound to a BindingSource supplied by the caller,
 * and closes with OK or Cancel through the footer panel's two callbacks.
 */
using Pelretro.PrintService.Presenter;
using Pelretro.PrintService.View.Interfaces;
using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.PrintService.View
{
    public class ConfigurationView : BaseView, Interfaces.IView
    {
        public ConfigurationView(BindingSource BindingSource)
        {
            InitializeComponent();;
            pMain.BackColor = Color.FromArgb(236, 237, 238);

            // Setting DialogResult on a form shown with ShowDialog closes it, and ShowDialog then
            // returns that value. InitializeComponent left both callbacks null, so they must be
            // assigned after it runs.
            this.footerPanel.OnOk = () =>
            {
                this.DialogResult = DialogResult.OK;
            };
            this.footerPanel.OnCancel = () =>
            {
                DialogResult = DialogResult.Cancel;
            };

            // The BindingSource is only passed on to the printer list panel. This form keeps no
            // reference to it.
            printerListPanel.SetBinding(BindingSource);
        }

        protected override void Dispose(bool disposing)
        {
                if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationView));
            this.pMain = new System.Windows.Forms.Panel();
            this.printerListPanel = new Pelretro.PrintService.View.PrinterListPanel();
            this.footerPanel = new Pelretro.PrintService.View.Panels.FooterPanel();
            this.pBottom.SuspendLayout();
            this.pMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottom
            // 
            this.pBottom.Controls.Add(this.footerPanel);
            // 
            // pMain
            // 
            this.pMain.Controls.Add(this.printerListPanel);
            this.pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMain.Location = new System.Drawing.Point(0, 40);
            this.pMain.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pMain.Name = "pMain";
            this.pMain.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.pMain.Size = new System.Drawing.Size(512, 315);
            this.pMain.TabIndex = 13;
            // 
            // printerListPanel
            // 
            this.printerListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printerListPanel.Location = new System.Drawing.Point(2, 0);
            this.printerListPanel.Name = "printerListPanel";
            this.printerListPanel.Size = new System.Drawing.Size(508, 315);
            this.printerListPanel.TabIndex = 0;
            // 
            // footerPanel
            // 
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerPanel.Location = new System.Drawing.Point(0, 0);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.OnCancel = null;
            this.footerPanel.OnOk = null;
            this.footerPanel.Size = new System.Drawing.Size(512, 45);
            this.footerPanel.TabIndex = 0;
            // 
            // ConfigurationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.Controls.Add(this.pMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConfigurationView";
            this.Text = "PrintService";
            this.Controls.SetChildIndex(this.pBottom, 0);
            this.Controls.SetChildIndex(this.pMainBackground, 0);
            this.Controls.SetChildIndex(this.pMain, 0);
            this.pBottom.ResumeLayout(false);
            this.pMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Explicit IView member that returns the modal result of Form.ShowDialog.
        /// </summary>
        DialogResult IView.ShowDialog()
        {
            return this.ShowDialog();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pMain;
        private PrinterListPanel printerListPanel;
        private Panels.FooterPanel footerPanel;
    }
}
