/*
 * Hosts a single radio button in an auto-sized, transparent flow panel so it can sit in a tool
 * strip. Text and Checked read and write the radio button directly. Its clicks surface as this
 * item's Click event, and a change of its checked state as ValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Pelretro.Controls
{
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
  public class ToolStripRadioButton : MyCustomToolStripControlHost
  {
    private RadioButton rbtn;

    [System.ComponentModel.Browsable(true)]
    public event EventHandler ValueChanged;

    #region Eigenschaften


    public override string Text
    {
      get { return rbtn.Text; }
      set { rbtn.Text = value; }
    }

    [System.ComponentModel.Browsable(true)]
    public bool Checked
    {
      get { return rbtn.Checked; }
      set { rbtn.Checked = value; }
    }
    #endregion

    FlowLayoutPanel flPanel;

    public ToolStripRadioButton()
      : base(new FlowLayoutPanel())
    {
      // The cast succeeds because the base constructor stores the panel given to it as Control.
      flPanel = (FlowLayoutPanel)this.Control;
      flPanel.AutoSize = true;

      rbtn = new RadioButton();
      rbtn.Dock = DockStyle.Left;
      rbtn.Font = new System.Drawing.Font("Segoe UI", 12F);
      rbtn.AutoSize = true;
      rbtn.Click += new EventHandler(rbtn_Click);
      rbtn.CheckedChanged += new EventHandler(CheckedChanged);
      flPanel.Controls.Add(rbtn);

      flPanel.BackColor = System.Drawing.Color.Transparent;
      flPanel.Controls.Add(rbtn);
    }

    private void rbtn_Click(object sender, EventArgs e)
    {
      // ToolStripItem.OnClick raises Click with this item as the sender, so handlers attached to
      // the item receive the radio button's clicks.
      OnClick(new EventArgs());
    }

    protected override void OnSubscribeControlEvents(Control control)
    {
      base.OnSubscribeControlEvents(control);
    }

    protected override void OnUnsubscribeControlEvents(Control control)
    {
      base.OnUnsubscribeControlEvents(control);
    }

    private void CheckedChanged(object sender, EventArgs e)
    {
      if (ValueChanged != null)
      {
        ValueChanged(this, new EventArgs());
      }
    }
  }
}
