/*
 * Makes a docked label act as a flat button: label clicks are raised as the control's own Click,
 * pressing swaps in the feedback back colour until release, and the label's paint handler draws
 * multi-line or shortened text, a check image and a border.
 */
using System;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using static Pelretro.Translation;

namespace Pelretro.ScanTools.Controls
{
	[DefaultEvent("Click")]
	public partial class ActionButton : UserControl
	{
		/// <summary>
		/// Copying the label's designer colour lets MouseUp restore it before ActionButtonBackColor
		/// is ever set.
		/// </summary>
		public ActionButton()
		{
			InitializeComponent();
			AutoEllipseText = false;
			TextAlign = ContentAlignment.MiddleCenter;
			Padding = new Padding(10, 5, 10, 5);
			actionButtonBackColor = bnAction.BackColor;
		}

		private void bnAction_Click(object sender, EventArgs e)
		{
			OnClick(e);
		}
		#region Visuel
		private void bnAction_MouseDown(object sender, MouseEventArgs e) { bnAction.BackColor = actionButtonFeedBackColor; }

		private void bnAction_MouseUp(object sender, MouseEventArgs e) 
		{
			bnAction.BackColor = ActionButtonBackColor;
		}

		private void ActionButton_KeyPress(object sender, KeyPressEventArgs e)
        {
		}

		private void bnAction_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
			e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
			// The Text setter leaves the label's text empty for multi-line or shortened text, so
			// it is drawn here.
			if (Text.Contains('\n'))
			{
				bnAction.TextAlign = ContentAlignment.TopLeft;
				string[] tabString = Text.Replace("\r\n", "\n").Split('\n');

				// Each line's height is the measured block height over the line count; two
				// 20-pixel lines in a 60-pixel label give top = (60 - 20 - 20) / 2 = 10.
				float fontHeight = e.Graphics.MeasureString(Text, Font).Height / tabString.Length;
				float top = (bnAction.Height - fontHeight - (tabString.Length-1)*fontHeight) / 2;
				using (Brush rb = new SolidBrush(actionButtonForeColor))
				{
					for (int i = 0; i < tabString.Length; i++)
					{
						if (AutoEllipseText)
							tabString[i] = CoreLib.AutoEllipseString(tabString[i], bnAction.Width, Font);
						e.Graphics.DrawString(tabString[i], Font, rb, (bnAction.Width - e.Graphics.MeasureString(tabString[i], Font).Width) / 2, top + (fontHeight * i));
					}
				}
			}
			else
			{
				// Otherwise the label gets the text back and draws it itself.
				bnAction.TextAlign = TextAlign;
				if (AutoEllipseText)
				{
					string strText = CoreLib.AutoEllipseString(Text, bnAction.Width, Font);
					float FontHeight = e.Graphics.MeasureString(Text, Font).Height;
					float top = (bnAction.Height - FontHeight) / 2;
					using (Brush rb = new SolidBrush(actionButtonForeColor))
					{
						e.Graphics.DrawString(strText, Font, rb, (bnAction.Width - e.Graphics.MeasureString(strText, Font).Width) / 2, top);
					}
				}
				else
					SetText(Text);
			}

			if (Checked)
				e.Graphics.DrawImageUnscaled(ImageResources.baseCheckBox, new Point(bnAction.Width - ImageResources.baseCheckBox.Width - 1, 1));

			// A default button's border takes the second PelretroPen entry's width; otherwise a
			// one-pixel pen from the first.
			if (defaultButton)
			{
				using (Pen pen = new Pen(Pelretro.ScanTools.Resources.PelretroPen[1].Brush, Pelretro.ScanTools.Resources.PelretroPen[1].Width))
					e.Graphics.DrawRectangle(pen, 1, 1, bnAction.Width - pen.Width, bnAction.Height - pen.Width); 
			}
			else
				using (Pen pen = new Pen(Pelretro.ScanTools.Resources.PelretroPen[0].Brush))
					e.Graphics.DrawRectangle(pen, 0, 0, bnAction.Width - pen.Width, bnAction.Height - pen.Width);
		}
		#endregion
	}
}
