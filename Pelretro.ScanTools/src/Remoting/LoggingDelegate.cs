/*
 * Delegate type for logging callbacks that take message text and a ProtocolLevels value.
 */
namespace Pelretro.ScanTools.Remoting
{
    public delegate void LoggingDelegate(string Message, Messaging.MessagingTypes.ProtocolLevels DebugLevel);
}
