using System.Windows.Forms;

namespace Pelretro.Dialogs
{
    /// <summary>
    /// Standard dialog priority levels.
    /// </summary>
    public enum DialogPriorities
    {
        /// <summary>
        /// Highest priority.
        /// </summary>
        Highest = 0,

        /// <summary>
        /// High priority.
        /// </summary>
        High = 1,

        /// <summary>
        /// Normal priority.
        /// </summary>
        Normal = 2,

        /// <summary>
        /// Above all others.
        /// </summary>
        Top = 3
    }

    public interface IWindowManager
    {
        System.Windows.Forms.DialogResult ShowDialog( Form Form, DialogPriorities Priority );
    }
}
