/*
 * Carries the new connection state for connection-change events: true means connected, false means
 * disconnected.
 */
using System;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public class ConnectionChangedEventArgs : EventArgs
    {

        public ConnectionChangedEventArgs(bool current)
        {
            Current = current;
        }

        /// <summary>
        /// Gets the current state
        /// </summary>
        public bool Current
        {
            get;
            private set;
        }
    }
}
