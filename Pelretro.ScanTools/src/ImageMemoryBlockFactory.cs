/*
 * Builds a BW or Color image memory block for a block type; the one-argument overload passes a
 * null MMF name and marks the block unused.
 */
namespace Pelretro.ScanTools {
    public static class ImageMemoryBlockFactory {

        public static ImageMemoryBlock Get(ImageMemoryBlock.BlockTypes BlockType) {
            return Get(BlockType, null, false);
        }

        public static ImageMemoryBlock Get(ImageMemoryBlock.BlockTypes BlockType, string sMMF, bool IsUsed) {

            switch (BlockType) {
                case ImageMemoryBlock.BlockTypes.BWA6:
                    return new ImageMemoryBlockBW(sMMF, IsUsed);
                case ImageMemoryBlock.BlockTypes.ColorA6:
                    return new ImageMemoryBlockColor(sMMF, IsUsed);
            }
            // Reached only for a value outside both enum members.
            return null;
        }
    }

}
