using System;
using System.Linq;
using System.IO.MemoryMappedFiles;

namespace Pelretro.ScanTools {
    /// <summary>
    /// An ImageMemoryBlock is the abstract base for a block the MemoryManager
    /// can deliver to a calling instance. This might be a BW A6 block or a Color A6 Block.
    /// More images can fit in one memory block.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract()]
    [System.Diagnostics.DebuggerDisplay("IsUsed = {IsUsed} Type = {BlockType}")]
    public abstract class ImageMemoryBlock {

        /// <summary>
        /// Each ImageMemoryBlock has its own MemoryMappedFile (MMF). This is member stores the unique name.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        string memoryMappedFileName;
        /// <summary>
        /// The Address or Intptr to the allocated MemoryMappedFile.
        /// </summary>
        IntPtr address = IntPtr.Zero;
        /// <summary>
        /// Each Memoryblock gets assigned a GUID of its requestor. This gives the MemoryManager the ability to release all blocks from one caller.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        Guid blockGuid;
        /// <summary>
        /// Multiple images can be saved in one image memory block. This enum types are availiable
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        protected BlockTypes blockType;
        /// <summary>
        /// This flag marks if the ImageMemoryBlock is allready used by a caller.
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public bool IsUsed;

        /// <summary>
        /// Enum for the diffrence BW / Color Blocks
        /// </summary>
        public enum BlockTypes { BWA6, ColorA6 }

        /// <summary>
        /// The Address or Intptr to the allocated MemoryMappedFile.
        /// </summary>
        public IntPtr Address {
            get { return address; }
            set { address = value; }
        }

        /// <summary>
        /// Base ctor
        /// </summary>
        /// <param name="MemoryMappedFileName">The file name of the MemoryMappedFile</param>
        /// <param name="isUsed">If this block is used by a caller</param>
        public ImageMemoryBlock(string MemoryMappedFileName, bool isUsed) {
            memoryMappedFileName = MemoryMappedFileName;
            IsUsed = isUsed;
            blockGuid = Guid.NewGuid();
        }
        /// <summary>
        /// The BlockType of this ImageMemoryBlock
        /// </summary>
        public BlockTypes BlockType {
            get { return blockType; }
            protected set { blockType = value; }
        }

        /// <summary>
        /// The Guid of this Blcok
        /// </summary>
        public Guid BlockGuid { get { return blockGuid; } }

        /// <summary>
        /// The MMF Name of the allocated memory
        /// </summary>
        public string MemoryMappedFileName { get { return memoryMappedFileName; } }

    }

}
