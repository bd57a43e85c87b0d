using System.Drawing;
using System.Windows.Forms;

namespace Pelretro.PrintService.View.Panels
{
    /// <summary>
    /// Proxy choice (none, the system's, manual) and the manual proxy's address, port and
    /// credentials, bound to a ProxySettings.
    /// </summary>
    public class ProxyPanel : UserControl
    {
        private RadioButton rbNone;
        private RadioButton rbSystem;
        private RadioButton rbManual;
        private TextBox tbAdress;
        private TextBox tbPort;
        private CheckBox cbUseCredentials;
        private TextBox tbUsername;
        private TextBox tbPassword;

        public ProxyPanel()
        {
            this.rbNone = new RadioButton { Name = "rbNone", Text = "No proxy", Location = new Point(0, 0), Width = 260 };
            this.rbSystem = new RadioButton { Name = "rbSystem", Text = "System proxy", Location = new Point(0, 24), Width = 260 };
            this.rbManual = new RadioButton { Name = "rbManual", Text = "Manual proxy", Location = new Point(0, 48), Width = 260 };
            this.tbAdress = new TextBox { Name = "tbAdress", Location = new Point(90, 74), Width = 170 };
            this.tbPort = new TextBox { Name = "tbPort", Location = new Point(90, 100), Width = 70 };
            this.cbUseCredentials = new CheckBox { Name = "cbUseCredentials", Text = "Use credentials", Location = new Point(18, 126), Width = 240 };
            this.tbUsername = new TextBox { Name = "tbUsername", Location = new Point(90, 152), Width = 170 };
            this.tbPassword = new TextBox { Name = "tbPassword", Location = new Point(90, 178), Width = 170, UseSystemPasswordChar = true };
            this.Controls.AddRange(new Control[]
            {
                rbNone, rbSystem, rbManual,
                new Label { Text = TCORE.host, Location = new Point(18, 77), Width = 70 }, tbAdress,
                new Label { Text = TCORE.port, Location = new Point(18, 103), Width = 70 }, tbPort,
                cbUseCredentials,
                new Label { Text = TCORE.username, Location = new Point(18, 155), Width = 70 }, tbUsername,
                new Label { Text = TCORE.password, Location = new Point(18, 181), Width = 70 }, tbPassword
            });
            this.rbManual.CheckedChanged += (sender, e) => enableManual();
            this.cbUseCredentials.CheckedChanged += (sender, e) => enableManual();
            this.Size = new Size(270, 212);
        }

        public void BindToObject(BindingSource BindingSource)
        {
            this.rbNone.DataBindings.Add("Checked", BindingSource, "IsNone", false, DataSourceUpdateMode.OnPropertyChanged);
            this.rbSystem.DataBindings.Add("Checked", BindingSource, "IsSystem", false, DataSourceUpdateMode.OnPropertyChanged);
            this.rbManual.DataBindings.Add("Checked", BindingSource, "IsManual", false, DataSourceUpdateMode.OnPropertyChanged);
            this.tbAdress.DataBindings.Add("Text", BindingSource, "ProxyAdress");
            this.tbPort.DataBindings.Add("Text", BindingSource, "ProxyPort");
            this.cbUseCredentials.DataBindings.Add("Checked", BindingSource, "UseCredentials", false, DataSourceUpdateMode.OnPropertyChanged);
            this.tbUsername.DataBindings.Add("Text", BindingSource, "ProxyUsername");
            this.tbPassword.DataBindings.Add("Text", BindingSource, "ProxyPassword");
            enableManual();
        }

        private void enableManual()
        {
            tbAdress.Enabled = tbPort.Enabled = cbUseCredentials.Enabled = rbManual.Checked;
            tbUsername.Enabled = tbPassword.Enabled = rbManual.Checked && cbUseCredentials.Checked;
        }
    }
}
