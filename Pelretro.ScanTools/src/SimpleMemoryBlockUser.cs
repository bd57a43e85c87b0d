/*
 * Holds a byte array either in fixed-size native memory blocks obtained from the shared
 * application memory manager under this instance's Guid, or as one swap file per block named from
 * that Guid and the block index. The Data setter releases any blocks held, picks a block type and
 * size, and splits the array into blocks in memory or, when no memory is granted, into files. The
 * getter reassembles the array from whichever form isLoaded marks as current. Deload writes the
 * blocks to files and releases them, Load requests blocks again and reads the files back, and
 * Dispose releases the blocks it holds and deletes the files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// Diese Klasse hier wird wahrscheinlich nicht mehr verwendet...
    /// </summary>
    [Obsolete("XY, 14.06.2016: Class not used anymore? Then delete...", true)]
    public class SimpleMemoryBlockUser : IDisposable, IDirectMemoryBlockUser, IImageMemoryBlockUser
    {
        /// <summary>
        /// Total byte count of the last array assigned to Data; it bounds every copy and decides
        /// how many blocks or files are touched.
        /// </summary>
        [DataMember]
        private int dataSize;
        [DataMember]
        private Guid guid;
        [DataMember]
        private bool isLoaded;
        [DataMember]
        private List<ImageMemoryBlock> memory;
        /// <summary>
        /// Size in bytes of one block, set in AllocateMemory; every block except possibly the last
        /// is copied in full.
        /// </summary>
        [DataMember]
        private int usedBlockSize;
        [DataMember]
        private ImageMemoryBlock.BlockTypes usedBlockType;
        /// <summary>
        /// Static, so Dispose calls on different instances run one after another.
        /// </summary>
        private static object disposeLock = new object();
        private bool disposed = false;
        private Object lockObject = new object();


        public SimpleMemoryBlockUser()
        {
            // The Guid is the owner key passed to the memory manager and the prefix of every swap
            // file, so it must stay fixed for the instance's lifetime.
            guid = Guid.NewGuid();
        }

        public int Length
        {
            get { return dataSize; }
        }

        public byte[] Data
        {
            get
            {
                lock (lockObject)
                {
                    byte[] data = new byte[dataSize];
                    if (isLoaded)
                    {
                        // Blocks are copied in order, with each block's data placed at its index
                        // times usedBlockSize.
                        int copySize = usedBlockSize;
                        int targetIndex=0;
                        for (int i = 0; i < memory.Count; i++)
                        {
                            ImageMemoryBlock memoryBlock = memory[i];
                            // Shortens the final copy: with dataSize 10000 and usedBlockSize 4096,
                            // blocks 0 and 1 copy 4096 bytes each and block 2 copies 10000 - 8192
                            // = 1808.
                            if (dataSize - i * usedBlockSize < usedBlockSize)
                                copySize = dataSize - i * usedBlockSize;
                            Marshal.Copy(memoryBlock.Address, data, targetIndex, copySize);
                            targetIndex += usedBlockSize;
                        }
                    }
                    else
                    {
                        int j = 1;
                        byte[] block = new byte[usedBlockSize];
                        while (j <= dataSize)
                        {
                            // The file index comes from the byte offset: with block size 4096 and
                            // dataSize 10000, j takes 1, 4097 and 8193, which gives files 0, 1 and
                            // 2.
                            int i = j / usedBlockSize;
                            using (BinaryReader reader = new BinaryReader(File.Open(getBlockFileName(i), FileMode.Open)))
                            {
                                reader.Read(block, 0, block.Length);
                                // Only the part of the block that lies inside dataSize is copied,
                                // so the last file adds 1808 bytes in the example above.
                                Buffer.BlockCopy(block, 0, data, i * usedBlockSize, Math.Min(block.Length, dataSize - i * usedBlockSize));
                            }
                            j += usedBlockSize;
                        }
                    }
                    return data;
                }
            }
            set
            {
                lock (lockObject)
                {
                    // Returns the blocks from an earlier assignment to the manager before new ones
                    // are requested for the new size.
                    if (memory != null)
                        freeAllOwnedMemory();
                    dataSize = value.Length;
                    // versuche, für das neue Schwenkbild Speicher zu bekommen
                    if (AllocateMemory(dataSize))
                    {
                        int j = 0;
                        while (j < dataSize)
                        {
                            int copySize = usedBlockSize;
                            if (dataSize - j < usedBlockSize)
                                copySize = dataSize - j;
                            // Integer division maps the offset to its block; j always advances by
                            // a whole block, so each block is filled once.
                            int memoryIndex = j / usedBlockSize;
                            Marshal.Copy(value, j, memory[memoryIndex].Address, copySize);
                            j += usedBlockSize;
                        }
                        // Marks the memory blocks, not the files, as the current copy for the
                        // getter, Deload and Dispose.
                        isLoaded = true;
                    }
                    else
                    {
                        // hole immer die Anzahl an Bilddaten ein, die nach der Basisgröße in eien Speicherblock passen und zapple diese in den richtigen Speicherblock
                        int j = 0;
                        while (j < dataSize)
                        {
                            int memoryIndex = j / usedBlockSize;
                            int copySize = usedBlockSize;
                            if (dataSize - j < usedBlockSize)
                                copySize = dataSize - j;
                            // usedBlockSize was still set by AllocateMemory even though no memory
                            // came back, so the files use the same split as the blocks would.
                            // FileMode.Create overwrites an older file with the same index.
                            using (BinaryWriter writer = new BinaryWriter(File.Open(getBlockFileName(memoryIndex), FileMode.Create)))
                            {
                                writer.Write(value, j, copySize);
                                j += usedBlockSize;
                            }
                        }
                        isLoaded = false;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the chosen block type and size in the fields before requesting memory, so both
        /// keep their values even when the request fails. memory ends up null on failure.
        /// </summary>
        private bool AllocateMemory(int dataSize)
        {
            ImageMemoryBlocksCalculator calculator = new ImageMemoryBlocksCalculator();
            int blockCount;
            usedBlockType = calculator.CalculateBestFittingBlockType(dataSize, out blockCount, out usedBlockSize);
            // fordere den Speicher an
            memory = ApplicationMemoryManager.Instance.GetMemory(guid, usedBlockType, blockCount, true);
            if (memory != null)
            {
                return true;
            }
            return false;
        }

        private string getBlockFileName(int x)
        {
            // Builds "<guid>_<index>.dat" inside the manager's swapping path;
            // deleteAllMemoryFilesOnDisk finds these files by the same Guid prefix.
            return String.Format(String.Format(@"{0}\{1}_{2}.dat", ApplicationMemoryManager.Instance.SwappingPath, guid, x));
        }

        public Guid GetGuid()
        {
            return guid;
        }


        public bool IsLoaded
        {
            get { return isLoaded; }
        }

        public void InitializeAfterDeserialization(List<ImageMemoryBlock> MemoryBlocks)
        {
        }

        /// <summary>
        /// Reads each block's file back into freshly requested blocks using the same
        /// offset-to-index stepping as the getter. isLoaded is set and true returned only when
        /// memory is granted; otherwise the data stays in the files and false is returned.
        /// </summary>
        public bool Load()
        {
            if (AllocateMemory(dataSize))
            {
                int i = 1;
                int copySize = usedBlockSize;
                byte[] block = new byte[usedBlockSize];
                while (i <= dataSize)
                {
                    int memoryIndex = i / usedBlockSize;
                    if (dataSize - memoryIndex * usedBlockSize < usedBlockSize)
                        copySize = dataSize - memoryIndex * usedBlockSize;
                    using (BinaryReader reader = new BinaryReader(File.Open(getBlockFileName(memoryIndex), FileMode.Open)))
                    {
                        reader.Read(block, 0, block.Length);
                        Marshal.Copy(block, 0, memory[memoryIndex].Address, copySize);
                    }
                    i += usedBlockSize;
                }
                isLoaded = true;
                return true;
            }
            return false;
        }

        public bool Deload()
        {
            // Data already on disk needs no writing.
            if (!isLoaded)
                return true;
            try
            {
                // Each block is copied into a 1024-byte buffer chunk by chunk, and each chunk is
                // written to that block's file until the offset reaches usedBlockSize.
                int writeSize = 1024;
                byte[] b = new byte[writeSize];
                for (int i = 0; i < memory.Count; i++)
                {
                    using (BinaryWriter writer = new BinaryWriter(File.Open(getBlockFileName(i), FileMode.Create)))
                    {
                        IntPtr address = memory[i].Address;
                        int j = 0;
                        while (j < usedBlockSize)
                        {
                            Marshal.Copy(address + j, b, 0, b.Length);
                            writer.Write(b);
                            j += writeSize;
                        }
                    }
                }
                // Blocks are released only after every file has been written, so a failure while
                // writing leaves the memory held and isLoaded still true.
                ApplicationMemoryManager.Instance.ReleaseMemory(memory, guid);
                memory = null;
                isLoaded = false;
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as an InvalidOperationException that carries the
                // original exception text.
                throw new InvalidOperationException(String.Format("Exception caught in Deload(): {0}", ex.ToString()));
            }
        }

        public List<ImageMemoryBlock> GetMemoryBlocks()
        {
            // Never returns null; after release, or when no memory was granted, the result is an
            // empty list.
            if (memory != null)
                return memory;
            return new List<ImageMemoryBlock>();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization because the disposing path has already given back the owned
            // blocks or files.
            GC.SuppressFinalize(this);
        }

        public bool Disposed
        {
            get { return disposed; }
        }

        protected virtual void Dispose(bool disposing)
        {
            lock (disposeLock)
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        // Releases the blocks when they are current and deletes any swap files
                        // written for this Guid.
                        if (isLoaded)
                            freeAllOwnedMemory();
                        if (Directory.Exists(ApplicationMemoryManager.Instance.SwappingPath))
                            deleteAllMemoryFilesOnDisk();
                    }
                    // Set even when disposing is false, so a second call does nothing.
                    disposed = true; // Instanz wird disposed lassen
                }
            }
        }

        private void freeAllOwnedMemory()
        {
            ApplicationMemoryManager.Instance.ReleaseMemory(memory, guid);
            // Cleared so GetMemoryBlocks reports no blocks and the Data setter does not release
            // them a second time.
            memory = null;
        }

        private void deleteAllMemoryFilesOnDisk()
        {
            // Matches every file in the top level of the swapping path whose name begins with this
            // Guid.
            var files = Directory.GetFiles(ApplicationMemoryManager.Instance.SwappingPath, String.Format("{0}*", guid), SearchOption.TopDirectoryOnly);
            foreach (string file in files)
            {
                try
                {
                    // Errors on one file are ignored so the remaining files are still tried.
                    File.Delete(file);
                }
                catch
                {
                }
            }
        }

        public void AddLogLine(string line)
        {
        }
    }
}
