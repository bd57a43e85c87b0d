using System;
using System.IO.MemoryMappedFiles;
using System.IO;
using System.Collections.Generic;
using Resources = Pelretro.ScanTools.Resources;
using System.Reflection;
using Pelretro.Messaging;

namespace Pelretro.ScanTools {
    /// <summary>
    /// In this abstract base class all basic functions of the MemoryManager are accessible.
    /// These are mostly request and release functions and functions to create the intptr for a block.
    /// Some functions are virtual, so they an be overriden - specific funtions e.g. for the wpf gui
    /// </summary>
    public abstract class MemoryManager {

        /// <summary>
        /// This is the calculator instance the MemmoryManger uses to determine the necessary blocks
        /// for a request.
        /// </summary>
        protected ImageMemoryBlocksCalculator calculator;
        protected bool creationOfIntPtrWillResultInException;

        public MemoryManager() {
            calculator = new ImageMemoryBlocksCalculator();
        }

        /// <summary>
        /// This abstract method is for the MemoryManager GUI or Messaging Implementations
        /// so they can implement behaviour specifics for the honor boards.
        /// </summary>
        public abstract List<ImageMemoryBlock> GetMemory(Guid Caller, ImageMemoryBlock.BlockTypes BlockType, int NumBlocks, bool HighPriority = true);
        /// <summary>
        /// This abstract method is for the MemoryManager GUI or Messaging Implementations
        /// so they can implement behaviour specifics for the honor boards.
        /// </summary>
        public abstract void ReleaseMemory(Guid Owner);
        /// <summary>
        /// This abstract method is for the MemoryManager GUI or Messaging Implementations
        /// so they can implement behaviour specifics for the honor boards.
        /// </summary>
        public abstract void ReleaseMemory(List<ImageMemoryBlock> MemoryBlocks);
        /// <summary>
        /// This abstract method is for the MemoryManager GUI or Messaging Implementations
        /// so they can implement behaviour specifics for the honor boards.
        /// </summary>
        public abstract void ReleaseMemory(List<ImageMemoryBlock> MemoryBlocks, Guid Owner);

        protected Resources.LoggingDelegate LoggingDelegate { get; set; }

        public List<ImageMemoryBlock> GetMemory(Guid Caller, Resources.UnmanagedMIBitmapColorMode ColorMode, int Height, int Width, int Pages, bool HighPriority = true, Single Factor = 1) {

            ImageMemoryBlock.BlockTypes blockType = ImageMemoryBlock.BlockTypes.BWA6;

            switch (ColorMode) {
                case Resources.UnmanagedMIBitmapColorMode.BlackWhite8Bit:
                    blockType = ImageMemoryBlock.BlockTypes.BWA6;
                    break;
                case Resources.UnmanagedMIBitmapColorMode.Color24Bit:
                    blockType = ImageMemoryBlock.BlockTypes.ColorA6;
                    break;
            }

            int numberblocks = calculator.CalculateNecessaryBlocks(blockType, Height, Width, Pages);
            return GetMemory(Caller, blockType, numberblocks, HighPriority);
        }

        /// <summary>
        /// This function generates the in memory pointers from the returned memoryblocks.
        /// This should be called by the users of the memorymangager in their anchestor class,
        /// as the definition of the interface is in a seperate assembly. (!!)
        /// </summary>
        public void CreateIntPtrForMemoryBlocks(IImageMemoryBlockUser User) {
            if (!CreateIntPtrForMemoryBlocks(User.GetMemoryBlocks(), false)) {
                throw new InvalidOperationException("Could not create the pointer for one or more memory blocks.");
            }
        }

        public bool CreateIntPtrForMemoryBlocks(List<ImageMemoryBlock> MemBlocks, bool CreateNew = false) {

            foreach (ImageMemoryBlock blk in MemBlocks) {
                if (!CreateIntPtrForMemoryBlock(blk)) {
                    return false;
                }
            }

            return true;
        }

        public bool CreateIntPtrForMemoryBlocks(List<ImageMemoryBlock> MemBlocks, Guid guid, bool CreateNew = false) {

            foreach (ImageMemoryBlock blk in MemBlocks) {
                if (!CreateIntPtrForMemoryBlock(blk)) {
                    return false;
                }
            }

            return true;
        }

        public bool CreateIntPtrForMemoryBlock(ImageMemoryBlock MemBlock) {
            if (MemBlock.Address == IntPtr.Zero) {
                using (MemoryMappedFile map = MemoryMappedFile.OpenExisting(MemBlock.MemoryMappedFileName)) {

                    IntPtr iPtr = GetIntPtrOfMMF(map);
                    if (iPtr != new IntPtr(-1)) {
                        MemBlock.Address = iPtr;
                    }
                    else { return false; }
                }
            }
            return true;
        }

        private unsafe IntPtr GetIntPtrOfMMF(MemoryMappedFile mmf) {

            if (creationOfIntPtrWillResultInException) {
                return new IntPtr(-1);
            }


            try {
                using (MemoryMappedViewAccessor acc = mmf.CreateViewAccessor(0, 0)) {

                    byte* ptr = (byte*)0;
                    acc.SafeMemoryMappedViewHandle.AcquirePointer(ref ptr);

                    return new IntPtr(ptr);
                }
            }
            catch (Exception ex) {
                if (LoggingDelegate != null) {
                    LoggingDelegate.Invoke(MessagingTypes.ProtocolLevels.Data, EM_Exception.GetFullMessage(ex));
                }
                creationOfIntPtrWillResultInException = true;
                return new IntPtr(-1);
            }
        }

        public String SwappingPath {
            get {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.Combine(Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path)), "MemoryManager");
            }
        }


    }

}
