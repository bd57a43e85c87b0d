using System;
using System.Collections.Generic;
using System.IO;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// File helpers of the ScanTools (besides Pelretro.CoreLib of the core part).
    /// </summary>
    public partial class CoreLib
    {
        private object owner;

        /// <summary>
        /// A character the OCR read (From) and the one it is corrected to (To).
        /// </summary>
        public struct CorrectionStructure
        {
            public char From;
            public char To;

            public CorrectionStructure(char From, char To)
            {
                this.From = From;
                this.To = To;
            }
        }

        public CoreLib(object Owner)
        {
            this.owner = Owner;
        }

        /// <summary>
        /// All files below Directory (itself and every subfolder) that match SearchPattern; none
        /// when the folder does not exist.
        /// </summary>
        public List<string> DirSearch(string Directory, string SearchPattern)
        {
            List<string> files = new List<string>();
            if (System.IO.Directory.Exists(Directory))
                files.AddRange(System.IO.Directory.GetFiles(Directory, SearchPattern, SearchOption.AllDirectories));
            return files;
        }

        /// <summary>
        /// True when SourceFile was written later than TargetFile, or TargetFile does not exist.
        /// </summary>
        public bool CheckNewerFile(string TargetFile, string SourceFile)
        {
            if (!File.Exists(TargetFile))
                return true;
            return File.GetLastWriteTimeUtc(SourceFile) > File.GetLastWriteTimeUtc(TargetFile);
        }

        /// <summary>
        /// Copies SourceFile to TargetFile, creating the target's folder; a read-only target is
        /// made writable first when it is to be overwritten.
        /// </summary>
        public void CopyFile(string SourceFile, string TargetFile, bool Overwrite)
        {
            string targetDir = Path.GetDirectoryName(TargetFile);
            if (!string.IsNullOrEmpty(targetDir) && !System.IO.Directory.Exists(targetDir))
                System.IO.Directory.CreateDirectory(targetDir);
            if (Overwrite && File.Exists(TargetFile))
                File.SetAttributes(TargetFile, FileAttributes.Normal);
            File.Copy(SourceFile, TargetFile, Overwrite);
        }
    }
}
