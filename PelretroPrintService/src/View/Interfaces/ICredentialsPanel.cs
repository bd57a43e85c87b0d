using Pelretro.PrintService.View.Panels;
using System.Windows.Forms;

namespace Pelretro.PrintService.View.Interfaces
{
    public interface ICredentialsPanel
    {
        /// <summary>
        /// Sets the binding object as new data source for the data bindings
        /// </summary>
        /// <param name="BindingObject">The new data source object with the new values for the bindings</param>
        void SetBindingObject(object BindingObject);

        /// <summary>
        /// Resets the old data bindings and subscribes to the new object
        /// </summary>
        void ResetBinding();

        /// <summary>
        /// Get or sets the alignment of the panel
        /// </summary>
        CredentialsPanelAlignments Alignment { get; set; }
    }
}
