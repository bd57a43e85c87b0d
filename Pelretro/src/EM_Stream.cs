/*
 * Copies one stream into another in 4096-byte chunks until the source's Read returns zero, then
 * optionally forces a full garbage collection.
 */
using System;
using System.IO;

namespace Pelretro {
    public static class EM_Stream {
        public static void CopyStream(this Stream stream, Stream output, bool CollectGarbage = false) {
            var buffer = new byte[4096];

            while (true) {
                var read = stream.Read(buffer, 0, buffer.Length);
                if (read == 0) {
                    break;
                }

                output.Write(buffer, 0, read);
            }
            buffer = null;
            if(CollectGarbage) { 
                GC.Collect();
            }
        }
    }
}
