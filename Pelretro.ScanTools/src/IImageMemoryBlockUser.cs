/*
 * Contract for any type that reports its ImageMemoryBlock instances as a List.
 */
using System.Collections.Generic;

namespace Pelretro.ScanTools
{
    public interface IImageMemoryBlockUser
    {
        List<ImageMemoryBlock> GetMemoryBlocks();
    }
}
