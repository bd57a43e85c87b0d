/*
 * Enumerates the kinds of control message, with zero as None, the enum's default.
 */
using Pelretro.ScanTools.Remoting.Common;

namespace Pelretro.ScanTools.Remoting
{
    public enum ControlMessageTypes
    {
        None = 0,
        /// <summary>
        /// Members count up from 1, so SendParameter is 7, and reordering them changes these
        /// values.
        /// </summary>
        OpenConnection,
        CloseConnection,
        SendSessions,
        StartSession,
        StopSession,
        SendStatus,
        SendParameter
    }



}
