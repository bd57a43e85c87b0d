using System;

namespace Pelretro.ScanTools {
    /// <summary>
    /// An ImageMemoryBlockBW is the implementation for a block the MemoryManager
    /// can deliver to a calling instance. This is a BW A6 block.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    public class ImageMemoryBlockBW : ImageMemoryBlock {

        public ImageMemoryBlockBW(string sMMF, bool IsUsed) : base(sMMF, IsUsed) {
            blockType = BlockTypes.BWA6;
        }
    }

}
