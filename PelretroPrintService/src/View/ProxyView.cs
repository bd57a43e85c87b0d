/*
 * Dialog for proxy settings. The constructor builds the controls, binds the ProxyPanel to the
 * caller's BindingSource, and maps the footer's OK and Cancel to DialogResult.
 */
using System;
using System.Windows.Forms;
using Pelretro.PrintService.View.Interfaces;
using Pelretro.PrintService.View.Panels;
using static Pelretro.Translation;

namespace Pelretro.PrintService.View 
{
	class ProxyView : BaseView, IProxyView
	{
		private FooterPanel footerPanel;
		private Label lProxyConfigHeadline;
		private Panel pText;
		private Label lProxyConfigText;
		private ProxyPanel ppProxy;
		BindingSource proxyBindingSource;

		public ProxyView(BindingSource proxyBindingSource)
		{
			this.InitializeComponent();
			this.proxyBindingSource = proxyBindingSource;
		    this.ppProxy.BindToObject(proxyBindingSource);
		    // These callbacks are assigned after InitializeComponent, which sets them to null.
		    // Assigning them earlier would be overwritten.
		    this.footerPanel.OnOk = () => { this.DialogResult = DialogResult.OK; };
		    this.footerPanel.OnCancel = () => { this.DialogResult = DialogResult.Cancel; };
		    this.lProxyConfigHeadline.Text = TPRINTSERVICE.lProxyConfigHeadline;
		    this.lProxyConfigText.Text = TPRINTSERVICE.lProxyConfigText;
		}

		public void SetDataBinding(BindingSource BindingSource)
		{
		}

		private void InitializeComponent()
		{
			this.footerPanel = new FooterPanel();
			this.lProxyConfigHeadline = new Label();
			this.pText = new Panel();
			this.lProxyConfigText = new Label();
			this.ppProxy = new ProxyPanel();
			this.pMainBackground.SuspendLayout();
			this.pBottom.SuspendLayout();
			this.pText.SuspendLayout();
			this.SuspendLayout();
			// 
			// pMainBackground
			// 
			this.pMainBackground.Controls.Add(this.ppProxy);
			this.pMainBackground.Controls.Add(this.pText);
			this.pMainBackground.Controls.Add(this.lProxyConfigHeadline);
			// 
			// pBottom
			// 
			this.pBottom.Controls.Add(this.footerPanel);
			// 
			// footerPanel
			// 
			this.footerPanel.Dock = DockStyle.Fill;
			this.footerPanel.Location = new System.Drawing.Point(0, 0);
			this.footerPanel.Name = "footerPanel";
			this.footerPanel.OnCancel = null;
			this.footerPanel.OnOk = null;
			this.footerPanel.Size = new System.Drawing.Size(512, 45);
			this.footerPanel.TabIndex = 0;
			this.footerPanel.Load += new EventHandler(this.footerPanel_Load);
			// 
			// lProxyConfigHeadline
			// 
			this.lProxyConfigHeadline.Dock = DockStyle.Top;
			this.lProxyConfigHeadline.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lProxyConfigHeadline.Location = new System.Drawing.Point(1, 1);
			this.lProxyConfigHeadline.Name = "lProxyConfigHeadline";
			this.lProxyConfigHeadline.Size = new System.Drawing.Size(510, 43);
			this.lProxyConfigHeadline.TabIndex = 8;
			this.lProxyConfigHeadline.Text = "Proxy-Konfiguration";
			this.lProxyConfigHeadline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pText
			// 
			this.pText.Controls.Add(this.lProxyConfigText);
			this.pText.Dock = DockStyle.Top;
			this.pText.Location = new System.Drawing.Point(1, 44);
			this.pText.Name = "pText";
			this.pText.Padding = new Padding(10, 0, 10, 0);
			this.pText.Size = new System.Drawing.Size(510, 45);
			this.pText.TabIndex = 9;
			// 
			// lProxyConfigText
			// 
			this.lProxyConfigText.Dock = DockStyle.Fill;
			this.lProxyConfigText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lProxyConfigText.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lProxyConfigText.Location = new System.Drawing.Point(10, 0);
			this.lProxyConfigText.Name = "lProxyConfigText";
			this.lProxyConfigText.Size = new System.Drawing.Size(490, 45);
			this.lProxyConfigText.TabIndex = 0;
			this.lProxyConfigText.Text = "Konfigurieren Sie hier - sofern erforderlich - einen Proxy-Server für den Zugriff auf den Praxikett-Designer";
			// 
			// ppProxy
			// 
			this.ppProxy.Location = new System.Drawing.Point(14, 95);
			this.ppProxy.Name = "ppProxy";
			this.ppProxy.Size = new System.Drawing.Size(270, 212);
			this.ppProxy.TabIndex = 18;
			// 
			// ProxyView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(512, 400);
			this.Name = "ProxyView";
			this.pMainBackground.ResumeLayout(false);
			this.pBottom.ResumeLayout(false);
			this.pText.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void cbAnonymAccess_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void footerPanel_Load(object sender, EventArgs e)
		{
		}
	}
}
