using System.Collections.Generic;
using System.Drawing;

namespace Pelretro.PrintService.View.Interfaces
{
    public interface ITrayView
    {
        /// <summary>
        /// Sets the state icon and text.
        /// </summary>
        /// <param name="Icon">The icon.</param>
        /// <param name="Text">The text.</param>
        void SetState(Icon Icon, string Text);

        /// <summary>
        /// Method to show an error message as Windows Notification Bubble
        /// </summary>
        /// <param name="Title">The title text.</param>
        /// <param name="Text">The text to be displayed.</param>
        void ShowErrorMessage(string Title, string Text);

        /// <summary>
        /// Method to show an info message as Windows Notification Bubble
        /// </summary>
        /// <param name="Title">The title text.</param>
        /// <param name="Text">The text to be displayed.</param>
        void ShowInfoMessage(string Title, string Text);

        /// <summary>
        /// Sets the context menu of the tray with a list of available profiles.
        /// </summary>
        /// <param name="Profiles">The list of profiles.</param>
        /// <param name="Connected">Sets the value, if the status of selected profile is connected.</param>
        void SetContextMenu(List<string> Profiles, bool Connected);

        void SetActiveProfile(string Profilename);
    }
}
