/*
 * Menu item that acts as a radio button: clicking checks it, and checking it unchecks one other
 * checked item of the same type under the same parent.
 */
using System;
using System.Windows.Forms;

namespace Pelretro.PrintService.View
{
    public class ToolStripRadioButtonMenuItem : ToolStripMenuItem
    {
        public ToolStripRadioButtonMenuItem ()
        {
            this.CheckOnClick = true;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged (e);

            if (this.Checked && this.Parent != null)
                foreach (object ob in this.Parent.Items)
                    if (ob is ToolStripRadioButtonMenuItem && ob != this)
                        if (((ToolStripRadioButtonMenuItem)ob).Checked)
                        {
                            ((ToolStripRadioButtonMenuItem)ob).Checked = false;
                            return;
                        }
        }

        /// <summary>
        /// Skipping base.OnClick while already checked stops CheckOnClick from toggling the item
        /// off again, so clicking the current choice does nothing.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.Checked == false)
                base.OnClick (e);
        }
    }
}
