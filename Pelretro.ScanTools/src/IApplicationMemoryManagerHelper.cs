/*
 * Interface exposing a single EventHandler event and no other members.
 */
using System;

namespace Pelretro.ScanTools
{
    public interface IApplicationMemoryManagerHelper
    {
        event EventHandler LowOnMemoryHandled;      
    }
}
