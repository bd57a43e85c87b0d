using System;
using System.Windows.Forms;

namespace Pelretro.PrintService.View.Interfaces
{
    public interface ICredentialsView : IView, IDisposable
    {
        /// <summary>
        /// Data binding with BindingSource. It must contain a list of credentials
        /// </summary>
        /// <param name="BindingSource">The binding source object with a list of credentials</param>
        void SetDataBinding(BindingSource BindingSource);

        /// <summary>
        /// Used to enable or disable the complete credentials input panel
        /// </summary>
        /// <param name="Enabled">True to enable, false to disable</param>
        void EnableInputPanel(bool Enabled);
    }
}
