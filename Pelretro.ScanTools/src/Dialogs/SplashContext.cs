/*
 * Three splash contexts; Unknown is first, so default(SplashContext) is Unknown.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Pelretro.ScanTools.Dialogs
{
    public enum SplashContext {Unknown, ApplicationStartup, ApplicationShutdown }
}
