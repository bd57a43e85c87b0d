/*
 * Event data carrying one ControlMessage, whose value is fixed by the constructor.
 */
using System;

namespace Pelretro.ScanTools.Remoting
{
	[Serializable]
	public class MessageArrivedEventArgs : EventArgs
	{
		public MessageArrivedEventArgs(ControlMessage Message)
		{
			this.Message = Message;
		}

		public ControlMessage Message { get; private set; }
	}
}
