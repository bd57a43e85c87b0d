using System;
using System.Drawing;

namespace Pelretro.PrintService.View.Interfaces
{
    public interface IStateView : IView, IDisposable
    {
        /// <summary>
        /// Sets the logline for the log textbox.
        /// </summary>
        /// <param name="Text">The logline.</param>
        /// <param name="Color">The color.</param>
        void AddLogLine(string Text, Color Color);

        /// <summary>
        /// Adds the error log line.
        /// </summary>
        /// <param name="Text">The text.</param>
        /// <param name="Color">The color.</param>
        void AddErrorLogLine(string Text, Color Color);
        /// <summary>
        /// Method to set the state control color and the connection state text
        /// </summary>
        /// <param name="Status">The state text string.</param>
        /// <param name="Color">The color of the control.</param>
        void SetState(string Status, Color Color);

        /// <summary>
        /// Sets the profilename string.
        /// </summary>
        /// <param name="Profilename">The profile name</param>
        void SetActiveProfile(string Profilename);
    }
}
