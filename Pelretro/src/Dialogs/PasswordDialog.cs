/*
 * Borderless dialog that asks for a password, hashes the entered text with MD5 and compares the
 * lowercase hex digest with a stored one. A match sets DialogResult to OK, which closes a dialog
 * shown with ShowDialog; a mismatch shows the hint and keeps it open. Cancel returns Cancel. Both
 * constructors run initialize, which localizes the texts and then resizes the controls to the
 * measured caption width.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace Pelretro.Dialogs
{
    public partial class PasswordDialog : Form
    {
        /// <summary>
        /// Expected digest as lowercase hex. The comparison is exact and ordinal, so a digest
        /// passed in uppercase never matches.
        /// </summary>
        private string md5Password = "a39658c887cf6315803be6fad5ca1bfc";
        
        public PasswordDialog()
        {
            this.initialize();
        }

        public PasswordDialog(String Md5Password)
        {
            this.initialize();
            // Safe to assign after initialize, since only checkInput reads this field.
            md5Password = Md5Password;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(119, 119, 119), 2))
            {
                // With no window border, a 2-pixel frame is drawn just inside the client area.
                e.Graphics.DrawRectangle(pen, 1, 1, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2);
            }
        }

        /// <summary>
        /// Initialize the dialog
        /// </summary>
        private void initialize()
        {
            InitializeComponent();

            System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
            System.Drawing.Color color = ((System.Drawing.Color)converter.ConvertFromString("#E1E1E1"));
            this.BackColor = color;

            this.bnOk.Text = Localization.GetString("bnOk");         
            this.bnCancel.Text = Localization.GetString("bnCancel");
            this.lText.Text = Localization.GetString("pwEnter");
            this.lPasswordText.Text = Localization.GetString("pwCaption");
            this.lHint.Text = Localization.GetString("pwNotCorrect");
            System.Drawing.SizeF measuredSize;
            using (System.Drawing.Graphics g = this.lPasswordText.CreateGraphics())
            {
                measuredSize = g.MeasureString(this.lPasswordText.Text, this.lPasswordText.Font);
            }
            // Example: a caption measuring 70.4 pixels with margins of 3 on each side gives 70 + 3
            // + 3 = 76.
            this.lPasswordText.Width = (int)measuredSize.Width + this.lPasswordText.Margin.Left + this.lPasswordText.Margin.Right;
            // Both controls get the remaining width; for instance, 400 − 12 − 12 − 76 = 300, and
            // both are then shifted right of the caption.
            this.textPassword.Width = this.lText.Width = this.Size.Width - this.Padding.Left - this.Padding.Right - this.lPasswordText.Width;
            this.lText.Location = new System.Drawing.Point(this.Padding.Left + this.lPasswordText.Width, this.lText.Location.Y);
            this.textPassword.Location = new System.Drawing.Point(this.Padding.Left + this.lPasswordText.Width, this.textPassword.Location.Y);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.checkInput();
        }

        private void textPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same check as the OK button.
            if (e.KeyCode == Keys.Return)
            {
                this.checkInput();
            }
        }

        private void checkInput()
        {
            // Create a new Md5 hash.
            using (MD5 md5Hash = MD5.Create())
            {
                // Hash the input.
                string hash = GetMd5Hash(md5Hash, textPassword.Text);

                // Compare;
                if (hash.Equals(md5Password))
                {
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // The hint stays visible after a wrong attempt, and the typed text is not cleared.
                this.lHint.Visible = true;
            }
        }

        string GetMd5Hash(MD5 md5Hash, string input)
        {

            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // "x2" gives two lowercase hex digits per byte, so the 16 MD5 bytes become 32
                // characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        private void PasswordDialog_Load(object sender, EventArgs e)
        {
            // Focusing in Load sends typing straight to the password box.
            this.textPassword.Focus();
        }
    }
}
