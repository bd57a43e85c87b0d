/*
 * A parent is itself a memory block user that also returns its children, so users can nest.
 */
using System.Collections.Generic;

namespace Pelretro.ScanTools
{
    public interface IMemoryBlockUserParent : IImageMemoryBlockUser
    {
        List<IImageMemoryBlockUser> GetChilds();
    }
}
