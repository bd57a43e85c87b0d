using System;
using System.Collections.Generic;
using System.IO.MemoryMappedFiles;
using System.Linq;
using Pelretro.Messaging;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// The MemoryManager of one application: a pool of image memory blocks (each one a named
    /// MemoryMappedFile, created when it is first handed out) from which callers get blocks and to
    /// which they give them back. A request that the free blocks cannot serve waits until blocks
    /// are released; high priority requests are served first.
    /// </summary>
    public class ApplicationMemoryManager : MemoryManager, IDisposable
    {
        private static readonly ApplicationMemoryManager instance = new ApplicationMemoryManager();

        private readonly object poolLock = new object();
        private readonly List<ImageMemoryBlock> blocks = new List<ImageMemoryBlock>();
        private readonly Dictionary<string, MemoryMappedFile> maps = new Dictionary<string, MemoryMappedFile>();
        private readonly Dictionary<Guid, Guid> owners = new Dictionary<Guid, Guid>();
        private readonly List<MemoryRequest> pendingRequests = new List<MemoryRequest>();
        private MessagingTypes.ProtocolLevels logLevel;
        private bool initialized;

        public static ApplicationMemoryManager Instance
        {
            get { return instance; }
        }

        public string ApplicationName { get; private set; }

        /// <summary>
        /// Builds the pool: BlocksPerType black/white and BlocksPerType color blocks.
        /// </summary>
        public void Initialize(string ApplicationName, int BlocksPerType, IApplicationMemoryManagerHelper Helper, Resources.LoggingDelegate LoggingDelegate, MessagingTypes.ProtocolLevels LogLevel)
        {
            lock (poolLock)
            {
                if (initialized)
                {
                    releaseAll();
                }
                this.ApplicationName = ApplicationName;
                this.LoggingDelegate = LoggingDelegate;
                this.logLevel = LogLevel;
                foreach (ImageMemoryBlock.BlockTypes type in Enum.GetValues(typeof(ImageMemoryBlock.BlockTypes)))
                {
                    for (int i = 0; i < BlocksPerType; i++)
                    {
                        blocks.Add(ImageMemoryBlockFactory.Get(type, string.Format("{0}_{1}_{2}_{3}", ApplicationName, System.Diagnostics.Process.GetCurrentProcess().Id, type, i), false));
                    }
                }
                initialized = true;
            }
            log(MessagingTypes.ProtocolLevels.Debug, string.Format("MemoryManager {0}: {1} blocks per type", ApplicationName, BlocksPerType));
        }

        public override List<ImageMemoryBlock> GetMemory(Guid Caller, ImageMemoryBlock.BlockTypes BlockType, int NumBlocks, bool HighPriority = true)
        {
            MemoryRequest request;
            lock (poolLock)
            {
                if (blocks.Count(block => block.BlockType == BlockType) < NumBlocks)
                {
                    log(MessagingTypes.ProtocolLevels.Error, string.Format("MemoryManager: {0} blocks of {1} requested, the pool holds fewer", NumBlocks, BlockType));
                    return null;
                }
                var granted = take(Caller, BlockType, NumBlocks);
                if (granted != null)
                {
                    return granted;
                }
                request = new MemoryRequest { RequestCaller = Caller, HasHighPriority = HighPriority, RequestedNumBlocks = NumBlocks, RequestedBlockType = BlockType };
                if (HighPriority)
                {
                    pendingRequests.Insert(pendingRequests.Count(pending => pending.HasHighPriority), request);
                }
                else
                {
                    pendingRequests.Add(request);
                }
            }
            log(MessagingTypes.ProtocolLevels.Debug, string.Format("MemoryManager: {0} waits for {1} blocks of {2}", Caller, NumBlocks, BlockType));
            using (request)
            {
                request.Wait();
                return request.ReturningMemoryBlocks;
            }
        }

        public override void ReleaseMemory(Guid Owner)
        {
            lock (poolLock)
            {
                release(blocks.Where(block => block.IsUsed && owners.ContainsKey(block.BlockGuid) && owners[block.BlockGuid] == Owner).ToList());
            }
        }

        public override void ReleaseMemory(List<ImageMemoryBlock> MemoryBlocks)
        {
            if (MemoryBlocks == null)
            {
                return;
            }
            lock (poolLock)
            {
                release(blocks.Where(block => MemoryBlocks.Contains(block, new ImageMemoryBlockComparer())).ToList());
            }
        }

        public override void ReleaseMemory(List<ImageMemoryBlock> MemoryBlocks, Guid Owner)
        {
            if (MemoryBlocks == null)
            {
                return;
            }
            lock (poolLock)
            {
                release(blocks.Where(block => MemoryBlocks.Contains(block, new ImageMemoryBlockComparer()) && owners.ContainsKey(block.BlockGuid) && owners[block.BlockGuid] == Owner).ToList());
            }
        }

        /// <summary>
        /// Number of blocks of a type that are not handed out.
        /// </summary>
        public int FreeBlocks(ImageMemoryBlock.BlockTypes BlockType)
        {
            lock (poolLock)
            {
                return blocks.Count(block => block.BlockType == BlockType && !block.IsUsed);
            }
        }

        private List<ImageMemoryBlock> take(Guid Caller, ImageMemoryBlock.BlockTypes BlockType, int NumBlocks)
        {
            var free = blocks.Where(block => block.BlockType == BlockType && !block.IsUsed).Take(NumBlocks).ToList();
            if (free.Count < NumBlocks)
            {
                return null;
            }
            foreach (var block in free)
            {
                if (!maps.ContainsKey(block.MemoryMappedFileName))
                {
                    long size = BlockType == ImageMemoryBlock.BlockTypes.BWA6 ? Resources.MemoryManager.ImageMemoryBlockSizeBW : Resources.MemoryManager.ImageMemoryBlockSizeColor;
                    maps[block.MemoryMappedFileName] = MemoryMappedFile.CreateNew(block.MemoryMappedFileName, size);
                }
                block.IsUsed = true;
                owners[block.BlockGuid] = Caller;
            }
            return free;
        }

        private void release(List<ImageMemoryBlock> released)
        {
            foreach (var block in released)
            {
                block.IsUsed = false;
                owners.Remove(block.BlockGuid);
            }
            // serve waiting requests in their order while the pool can
            foreach (var request in pendingRequests.ToList())
            {
                var granted = take(request.RequestCaller, request.RequestedBlockType, request.RequestedNumBlocks);
                if (granted == null)
                {
                    request.ProcessTrys++;
                    continue;
                }
                pendingRequests.Remove(request);
                request.ReturningMemoryBlocks = granted;
                request.ManualWaitHandle.Set();
            }
        }

        private void releaseAll()
        {
            foreach (var request in pendingRequests)
            {
                request.ManualWaitHandle.Set();
            }
            pendingRequests.Clear();
            foreach (var map in maps.Values)
            {
                map.Dispose();
            }
            maps.Clear();
            owners.Clear();
            blocks.Clear();
            initialized = false;
        }

        private void log(MessagingTypes.ProtocolLevels Level, string Text)
        {
            if (LoggingDelegate != null && (int)Level <= (int)logLevel)
            {
                LoggingDelegate.Invoke(Level, Text);
            }
        }

        /// <summary>
        /// Gives the whole pool back and wakes waiting requests (they get no blocks).
        /// </summary>
        public void Dispose()
        {
            lock (poolLock)
            {
                releaseAll();
            }
        }
    }
}
