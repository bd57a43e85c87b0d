/*
 * Sizes image memory requests in blocks of 1300 by 964 units: one method counts the tiles an image
 * needs per page, the other picks the block type whose size leaves the smallest remainder for a
 * given data size.
 */
using System;

namespace Pelretro.ScanTools {
public class ImageMemoryBlocksCalculator {

        public int CalculateNecessaryBlocks(ImageMemoryBlock.BlockTypes blockType, int Height, int Width, int Pages = 1) {

            // Rounds each dimension up to whole tiles: a Width of 2600 gives 2, 2601 gives 3.
            int x = ((double)Width / (double)1300 > Width / 1300) ? (Width / 1300) + 1 : (Width / 1300);
            int y = ((double)Height / (double)964 > Height / 964) ? (Height / 964) + 1 : (Height / 964);

            // For example, 1400 by 1000 over 2 pages gives 2 * 2 * 2 = 8 blocks.
            return x * y * Pages;
        }

        public ImageMemoryBlock.BlockTypes CalculateBestFittingBlockType(int DataSize, out int BlocksCount, out int UsedBlockSize) {

            ImageMemoryBlock.BlockTypes blockType = ImageMemoryBlock.BlockTypes.BWA6;
            int blocksCount = 0;
            int usedBlockSize = 0;
            int lastRemain = int.MaxValue;


            foreach (ImageMemoryBlock.BlockTypes type in Enum.GetValues(typeof(ImageMemoryBlock.BlockTypes))) {
                int regardedBlockSize = 0;
                switch (type) {
                    case ImageMemoryBlock.BlockTypes.BWA6:
                        regardedBlockSize = 1300 * 964;
                        break;
                    case ImageMemoryBlock.BlockTypes.ColorA6:
                        regardedBlockSize = 1300 * 964 * 3;
                        break;
                }

                if (regardedBlockSize == 0) { continue; }


                int result = DataSize / regardedBlockSize;
                int remain = DataSize % regardedBlockSize;

                // Strict less-than keeps the earlier enum value on ties, so BWA6 wins when both
                // remainders are equal; a DataSize of 3 * 1300 * 964 leaves 0 for both and returns
                // BWA6 with 3 blocks.
                if (remain < lastRemain) {
                    lastRemain = remain;
                    blockType = type;
                    blocksCount = (remain == 0) ? result : result + 1;
                    usedBlockSize = regardedBlockSize;
                }
            }

            BlocksCount = blocksCount;
            UsedBlockSize = usedBlockSize;

            return blockType;
        }
    }
}
