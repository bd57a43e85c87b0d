/*
 * Treats two image memory blocks as equal when their block GUIDs match, so hashed collections
 * group blocks by that GUID alone.
 */
using System.Collections.Generic;

namespace Pelretro.ScanTools {
    public class ImageMemoryBlockComparer : IEqualityComparer<ImageMemoryBlock> {

        public bool Equals(ImageMemoryBlock b1, ImageMemoryBlock b2) {
            if (b1.BlockGuid == b2.BlockGuid) {
                return true;
            }
            return false;
        }

        public int GetHashCode(ImageMemoryBlock bx) {
            return bx.BlockGuid.GetHashCode();
        }
    }

}
