/*
 * Extends IImageMemoryBlockUser with a Guid, setup from memory blocks after deserialization,
 * bool-returning Load and Deload, and an IsLoaded flag.
 */
using System;
using System.Collections.Generic;

namespace Pelretro.ScanTools
{
    public unsafe interface IDirectMemoryBlockUser : IImageMemoryBlockUser
    {
        Guid GetGuid();
        void InitializeAfterDeserialization(List<ImageMemoryBlock> MemoryBlocks);
        bool Load();
        bool Deload();
        bool IsLoaded { get; }
    }
}
