/*
 * Carries the connection error type reported when the server cannot be reached, exposed read-only
 * through Current.
 */
using System;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public class ServerUnreachableEventArgs : EventArgs
    {

        public ServerUnreachableEventArgs(ConnectionErrorTypes current)
        {
            Current = current;
        }

        /// <summary>
        /// Gets the current state
        /// </summary>
        public ConnectionErrorTypes Current
        {
            get;
            private set;
        }
    }
}
