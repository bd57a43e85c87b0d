/*
 * Remoting contract: subscribers get MessageArrived events, and PublishMessage accepts a
 * ControlMessage.
 */
using System;

namespace Pelretro.ScanTools.Remoting.Common
{
    public interface IServerObject
    {
        event EventHandler<MessageArrivedEventArgs> MessageArrived;

        void PublishMessage(ControlMessage Message);
    }
}
