using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Pelretro.Controls
{
    partial class TextBoxWithVerticalCenter
    {
        private IContainer components = null;

        private TextBox textBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox.Location = new System.Drawing.Point(-1, 3);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(195, 13);
            this.textBox.TabIndex = 0;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox.Resize += new System.EventHandler(this.textBox_Resize);
            // 
            // TextBoxWithVerticalCenter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.textBox);
            this.Name = "TextBoxWithVerticalCenter";
            this.Size = new System.Drawing.Size(199, 30);
            this.FontChanged += new System.EventHandler(this.TextBoxWithVerticalCenter_FontChanged);
            this.SizeChanged += new System.EventHandler(this.TextBoxWithVerticalCenter_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TextBoxWithVerticalCenter_Paint);
            this.Resize += new System.EventHandler(this.TextBoxWithVerticalCenter_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
