using System;
using System.Windows.Forms;

namespace Pelretro.PrintService.View.Interfaces
{
    public interface IProxyView : IView, IDisposable
    {
        /// <summary>
        /// Data binding with BindingSource. It must contain a list of credentials
        /// </summary>
        /// <param name="BindingSource">The binding source object with a list of credentials</param>
        void SetDataBinding(BindingSource BindingSource);
    }
}
