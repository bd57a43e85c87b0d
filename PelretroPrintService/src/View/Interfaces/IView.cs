/*
 * Base contract for dialog views that are shown modally and can be refreshed.
 */
using System;
using System.Windows.Forms;

namespace Pelretro.PrintService.View.Interfaces
{
    public interface IView : IDisposable
    {
        DialogResult ShowDialog();

        /// <summary>
        /// Refreshes this view.
        /// </summary>
        void Refresh();
    }
}
