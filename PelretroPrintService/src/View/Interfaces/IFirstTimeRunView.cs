using System;
using System.Windows.Forms;

namespace Pelretro.PrintService.View.Interfaces
{
    public interface IFirstTimeRunView : IView, IDisposable
    {
        /// <summary>
        /// Sets the headline text.
        /// </summary>
        /// <param name="Text">The headline text</param>
        void SetHeadline(string Text);

        /// <summary>
        /// Sets the text under the headline.
        /// </summary>
        /// <param name="Text">The text.</param>
        void SetText(string Text);

        /// <summary>
        /// Sets the input panel.
        /// </summary>
        /// <param name="Control">Panel with user input.</param>
        void SetPanel(Control Control);

        /// <summary>
        /// Closes the view's dialog window.
        /// </summary>
        void Close();

        /// <summary>
        /// Sets the view busy.
        /// </summary>
        /// <param name="Busy">if set to <c>true</c> [busy].</param>
        void SetViewBusy(bool Busy);
    }
}
