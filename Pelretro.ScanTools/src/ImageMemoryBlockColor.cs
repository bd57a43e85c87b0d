using System;

namespace Pelretro.ScanTools {
    /// <summary>
    /// An ImageMemoryBlockColor is the implementation for a block the MemoryManager
    /// can deliver to a calling instance. This is a Color A6 block.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    public class ImageMemoryBlockColor : ImageMemoryBlock {

        public ImageMemoryBlockColor(string sMMF, bool IsUsed) : base(sMMF, IsUsed) {
            blockType = BlockTypes.ColorA6;
        }
    }

}
