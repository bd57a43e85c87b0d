using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;

namespace Pelretro.ScanTools {

    [DebuggerDisplay("HighPriority = {HasHighPriority} RequestedBlockType = {RequestedBlockType} ")]
    public class MemoryRequest : IDisposable {

        public ManualResetEventSlim ManualWaitHandle = new ManualResetEventSlim(false);

        public Guid RequestCaller;
        public bool HasHighPriority;
        public int RequestedNumBlocks;
        public ImageMemoryBlock.BlockTypes RequestedBlockType;
        public List<ImageMemoryBlock> ReturningMemoryBlocks;

        public int ProcessTrys;

        #region IDisposable Support
        private bool disposedValue = false; // Dient zur Erkennung redundanter Aufrufe.

        public void Wait() {
            this.ManualWaitHandle.Wait();
        }

        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    using (this.ManualWaitHandle) { }

                }

                disposedValue = true;
            }
        }

        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        public void Dispose() {
            // Ändern Sie diesen Code nicht. Fügen Sie Bereinigungscode in Dispose(bool disposing) oben ein.
            Dispose(true);
        }
        #endregion
    }

}
