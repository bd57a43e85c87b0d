/*
 * Hosts a radio button and a number spinner side by side in an auto-sized flow panel, so both can
 * sit in a tool strip. Text and Checked forward to the radio button. Value, MinValue and MaxValue
 * forward to the spinner and cast its decimal values to int. A click on the radio button is raised
 * again as this item's own Click, and a change of its checked state as ValueChanged.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Pelretro.Controls
{
  [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.All)]
  public class ToolStripSpinButton : MyCustomToolStripControlHost
  {
    private RadioButton rbtn;
    NumericUpDown sbDays;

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
    [System.ComponentModel.Browsable(true)]
    public int Value
    {
      get { return (int)sbDays.Value; }
      // NumericUpDown throws ArgumentOutOfRangeException for a value outside Minimum to Maximum,
      // so set the range before the value.
      set { sbDays.Value = value; }
    }
    [System.ComponentModel.Browsable(true)]
    public int MinValue
    {
      get { return (int)sbDays.Minimum; }
      // Raising Minimum above Maximum moves Maximum up with it. The spinner's default range is 0
      // to 100.
      set { sbDays.Minimum = value; }
    }
    [System.ComponentModel.Browsable(true)]
    public int MaxValue
    {
      get { return (int)sbDays.Maximum; }
      set { sbDays.Maximum = value; }
    }
    #endregion

    FlowLayoutPanel flPanel;

    public ToolStripSpinButton()
      : base(new FlowLayoutPanel())
    {
      // The base constructor keeps the panel passed to it as Control, so this cast always
      // succeeds.
      flPanel = (FlowLayoutPanel)this.Control;
      flPanel.AutoSize = true;
      flPanel.WrapContents = false;

      rbtn = new RadioButton();
      rbtn.Dock = DockStyle.Left;
      rbtn.Font = new System.Drawing.Font("Segoe UI", 12F);
      rbtn.AutoSize = true;
      rbtn.Click += new EventHandler(rbtn_Click);
      rbtn.CheckedChanged += new EventHandler(CheckedChanged);
      flPanel.Controls.Add(rbtn);

      sbDays = new NumericUpDown();
      sbDays.Font = new System.Drawing.Font("Segoe UI", 12F);
      sbDays.Width = 60;
      sbDays.ValueChanged += new EventHandler(sbDays_ValueChanged);
      flPanel.BackColor = System.Drawing.Color.Transparent;
      flPanel.Controls.Add(sbDays);
    }

    private void sbDays_ValueChanged(object sender, EventArgs e)
    {
    }

    private void rbtn_Click(object sender, EventArgs e)
    {
      // OnClick raises this item's Click event, so its handlers see the inner click with the item
      // as the sender.
      OnClick(new EventArgs());
    }

    protected override void OnSubscribeControlEvents(Control control)
    {
      base.OnSubscribeControlEvents(control);
    }

    protected override void OnUnsubscribeControlEvents(Control control)
    {
      base.OnUnsubscribeControlEvents(control);

      rbtn.CheckedChanged -= new EventHandler(CheckedChanged);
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
