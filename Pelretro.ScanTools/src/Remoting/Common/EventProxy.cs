/*
 * Relays remoted MessageArrived notifications: LocallyHandleMessageArrived re-raises each incoming
 * message to local subscribers with the proxy as sender, and the lease settings keep the proxy
 * alive indefinitely.
 */
using System;
using System.Runtime.Remoting.Lifetime;

namespace Pelretro.ScanTools.Remoting.Common
{
    public class EventProxy : MarshalByRefObject
    {
        #region Events
        public EventHandler<MessageArrivedEventArgs> MessageArrived;
        #endregion
        #region Constructor

        public EventProxy()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            lease.InitialLeaseTime = TimeSpan.Zero;
        }
        #endregion
        #region InitializeLifetimeService

        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();
            // A zero initial lease time makes the lease never expire, so remoting does not
            // disconnect the proxy while it is idle.
            lease.InitialLeaseTime = TimeSpan.Zero;
            return lease;
        }
        #endregion
        #region HandleMessageArrived

        public void LocallyHandleMessageArrived(object sender, MessageArrivedEventArgs e)
        {
            if (MessageArrived != null)
            {
                // Fresh arguments are built around the same message; with no subscribers the
                // message is silently dropped.
                MessageArrived(this, new MessageArrivedEventArgs(e.Message));
            }
        }
        #endregion
    }
}
