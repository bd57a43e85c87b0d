// Stand-in for the FontAwesome.Sharp package, which is not served here: only the members the
// PrintService's tray menu (006 View/TrayApp.cs) uses. The menu item keeps the icon it is given
// and draws no glyph (there is no icon font); it shows as a plain ToolStripMenuItem.
using System.Windows.Forms;

namespace FontAwesome.Sharp
{
    public enum IconChar
    {
        SignOut,
        SignIn,
        Print,
        AddressBook,
        Server,
        Bug
    }

    public class IconMenuItem : ToolStripMenuItem
    {
        public IconChar Icon { get; set; }
    }
}
