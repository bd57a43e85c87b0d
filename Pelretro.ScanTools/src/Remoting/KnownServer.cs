/*
 * Holds one const server identifier string, compiled into every caller as a literal.
 */
namespace Pelretro.ScanTools.Remoting
{
    public struct KnownServer
    {
        //ServciceRemoteControl
        public const string ServiceRemoteControlServer = "ServciceRemoteControl.RemotingServer";
    }
}
