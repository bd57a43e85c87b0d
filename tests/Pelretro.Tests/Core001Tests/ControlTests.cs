using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pelretro.Controls;
using Xunit;

namespace Pelretro.Tests.Core001Tests
{
    public class ControlTests
    {
        [Fact]
        public void Controls_DrawAndReact()
        {
            using (Form form = new Form { ShowInTaskbar = false })
            {
                MButton button = new MButton("Go", true) { Location = new Point(0, 0) };
                PathSelectionControl path = new PathSelectionControl { Location = new Point(0, 60), ValidateInput = true };
                TextBoxWithVerticalCenter box = new TextBoxWithVerticalCenter { Location = new Point(0, 100), Height = 40 };
                ToolStripRadioButton radio = new ToolStripRadioButton();
                ToolStripSpinButton spin = new ToolStripSpinButton();
                ToolStrip strip = new ToolStrip { Dock = DockStyle.Bottom };
                strip.Items.Add(radio);
                strip.Items.Add(spin);
                form.Controls.AddRange(new Control[] { button, path, box, strip });
                spin.Text = "Days";
                form.Show();

                using (Bitmap bitmap = new Bitmap(button.Width, button.Height))
                {
                    button.DrawToBitmap(bitmap, new Rectangle(Point.Empty, button.Size));
                    Assert.Equal(Pelretro.Resources.ScanTools.FrameColor.ToArgb(), bitmap.GetPixel(button.Width / 2, 0).ToArgb());
                }
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.Equal(Color.FromArgb(164, 164, 164), button.BackColor);

                int dialogRequests = 0;
                path.FileDialogButtonClicked += (s, e) => dialogRequests++;
                UiTestDriver.All(path).OfType<Button>().Single().PerformClick();
                Assert.Equal(1, dialogRequests);
                TextBox inner = UiTestDriver.All(path).OfType<TextBox>().Single();
                path.Path = Path.GetTempPath();
                Assert.Equal(Color.Black, inner.ForeColor);
                path.Path = "/no/such/folder/x";
                Assert.NotEqual(Color.Black, inner.ForeColor);

                object sender = null;
                box.TextChanged += (s, e) => sender = s;
                box.Text = "centered";
                TextBox boxInner = UiTestDriver.All(box).OfType<TextBox>().Single();
                Assert.Same(box, sender);
                Assert.Equal("centered", boxInner.Text);
                Assert.Equal((box.Height - boxInner.Height) / 2, boxInner.Top);

                int radioChanges = 0, spinChanges = 0;
                radio.ValueChanged += (s, e) => radioChanges++;
                spin.ValueChanged += (s, e) => spinChanges++;
                radio.Checked = true;
                spin.MinValue = 5;
                spin.MaxValue = 9;
                spin.Value = 7;
                spin.Checked = true;
                Assert.Equal(1, radioChanges);
                Assert.Equal(1, spinChanges);
                Assert.Equal(7, spin.Value);
                Assert.Throws<ArgumentOutOfRangeException>(() => spin.Value = 10);
                // the spinner stays in the strip's row, beside the radio button
                Assert.Equal(spin.Control.Controls.OfType<RadioButton>().Single().Top, spin.Control.Controls.OfType<NumericUpDown>().Single().Top);
            }
        }
    }
}
