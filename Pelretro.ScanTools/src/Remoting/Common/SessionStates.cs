/*
 * Nine session states; NonExist is first, so a default SessionStates value is NonExist.
 */
namespace Pelretro.ScanTools.Remoting.Common
{
    public enum SessionStates
    {
        NonExist,
        NoLicense,
        Starting,
        Started,
        Stopping,
        Stopped,
        Busy,
        Idle,
        Failure
    }
}
