/*
 * Holds one const client identifier string, compiled into every caller as a literal.
 */
namespace Pelretro.ScanTools.Remoting
{
    public struct KnownClients
    {
        //ServciceRemoteControl
        public const string ServiceRemoteControlClient = "ServciceRemoteControl.RemotingClient";
    }
}
