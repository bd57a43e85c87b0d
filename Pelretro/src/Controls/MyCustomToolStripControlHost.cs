/*
 * Makes ToolStripControlHost creatable with no argument, which hosts an empty Control, or around a
 * given control.
 */
using System.Windows.Forms;

namespace Pelretro.Controls
{
  public class MyCustomToolStripControlHost : ToolStripControlHost
  {
    public MyCustomToolStripControlHost()
      : base(new Control())
    {

    }

    public MyCustomToolStripControlHost(Control c)
      : base(c)
    {

    }
  }
}
