using System;

namespace Pelretro.Messaging
{
	/// <summary>
	/// Summary description for MessagingConstsClient.
	/// </summary>
	internal class MessagingConstsClient
	{
		/// <summary>
		/// Export of all consts
		/// </summary>
		public MessagingConsts ComConsts;
		/// <summary>
		/// Max list size for client 256
		/// </summary>
		public const int MaxMessageListSizeExt = 256;
		/// <summary>
		///Max list size for self clients 4096
		/// </summary>
		public const int MaxMessageListSizeSelf = 4096;
		/// <summary>
		/// Wait for 10 then send them to the other side
		/// </summary>
		public const int MaxWaitOnListSizeSecs = 10;
		/// <summary>
		/// Timer for Garbage collection
		/// </summary>
		public const int GCTimerms = 10000;
		/// <summary>
		/// Initializes Client Consts
		/// </summary>
		public MessagingConstsClient()
		{
			ComConsts = new MessagingConsts();
		}

		/// <summary>
		/// Never shut down from client side
		/// </summary>
		public TimeSpan ClientInactivityTimeOut{get{ return TimeSpan.MaxValue; }}
		/// <summary>
		/// No max sending timeout
		/// </summary>
		public TimeSpan ClientSendTimeOut{get{ return TimeSpan.MaxValue; }}
		/// <summary>
		/// no max sending 
		/// </summary>
		public TimeSpan SelfClientSendTimeOut{get{ return TimeSpan.MaxValue; } }
		/// <summary>
		/// no max receive time
		/// </summary>
		public TimeSpan ClientReceiveTimeOut{get{ return TimeSpan.MaxValue; }}
		/// <summary>
		/// No connection closing
		/// </summary>
		public TimeSpan ClientCloseTimeOut{get{ return TimeSpan.MaxValue; }}
		/// <summary>
		/// No inactivity timeout for self clients
		/// </summary>
		public TimeSpan SelfClientInactivityTimeOut { get { return TimeSpan.MaxValue; } }
	}
}
