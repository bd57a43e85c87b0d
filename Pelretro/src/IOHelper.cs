/*
 * Wraps file system calls for deleting, moving, renaming, copying and inspecting files and
 * folders. The delete, move and rename methods share one retry scheme: up to MAXTRIES attempts, an
 * IOHelperMessage event after each failed attempt, a call to MessageHandler.DoEvents between
 * attempts, and a wrapping exception that carries the last error after the final attempt. SafeCopy
 * and SafeCreateDirectory add the Archive attribute to what they write, and
 * GetFilesAndDirectoriesWithoutArchiveAttribute collects entries that lack it. The remaining
 * methods compare files, versions and encodings and reshape paths; no state is kept between calls
 * apart from the event subscribers.
 */
namespace Pelretro
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public class IOHelper
    {
        /// <summary>
        /// This is the total number of attempts, not the number of extra retries: tries 1 and 2
        /// report and wait, and try 3 reports and throws.
        /// </summary>
        private const int MAXTRIES = 3;

        /// <summary>
        /// Passed to MessageHandler.DoEvents between attempts, so three failing attempts include
        /// two such calls.
        /// </summary>
        private const int WAITMILLISECONDS = 20;

        public class IOHelperMessageEventArgs : EventArgs
        {
            public IOHelperMessageEventArgs(string message)
            {
                Message = message;
            }

            public string Message { get; private set; }
        }

        /// <summary>
        /// The field-targeted attribute keeps the event's backing delegate out of binary
        /// serialization of an IOHelper, so subscribers are not serialized with it.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<IOHelperMessageEventArgs> IOHelperMessage;

        protected virtual void OnIOHelperMessage(IOHelperMessageEventArgs e)
        {
            // Copying the delegate into a local first means a handler removed between the null
            // check and the call cannot leave a null to invoke.
            EventHandler<IOHelperMessageEventArgs> eh = this.IOHelperMessage;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        public void SafeDeleteFile(string filename)
        {
            // A missing file is a silent no-op. SafeMoveFile relies on this when OverWrite clears
            // a target that may not exist.
            if (!File.Exists(filename))
            {
                return;
            }

            int i = 1;
            while (true)
            {
                try
                {
                    FileAttributes attr = File.GetAttributes(filename);
                    // File.Delete refuses read-only files, so the flags are cleared first. Setting
                    // Normal drops every other attribute as well, which has no effect because the
                    // file is removed next.
                    if (attr.HasFlag(FileAttributes.System) || attr.HasFlag(FileAttributes.ReadOnly))
                        File.SetAttributes(filename, FileAttributes.Normal);

                    File.Delete(filename);
                    break;
                }
                catch (Exception ex)
                {
                    // Raised once for each failed attempt, including the last, before the method
                    // decides whether to throw.
                    OnIOHelperMessage(new IOHelperMessageEventArgs(string.Format("  SafeDeleteFile: try #{0} failed.", i)));
                    if (i == MAXTRIES)
                    {
                        // The failure's exception becomes InnerException; the exceptions from
                        // earlier attempts are not kept.
                        throw new Exception(string.Format("SafeDelete(filename=\"{0}\" failed.", filename), ex);
                    }
                    MessageHandler.DoEvents(WAITMILLISECONDS);
                }
                i++;
            }
        }

        public void SafeRenameDirectory(string OldName, string NewName)
        {
            int i = 1;

            // This existence check runs once, before any attempt. It throws without retrying or
            // raising IOHelperMessage, and it also rejects a file that has the target name.
            if (Directory.Exists(NewName) || File.Exists(NewName))
            {
                throw new Exception(string.Format("Directory.Move(OldName=\"{0}\", NewName=\"{1}\") failed - DESTINATION DIRECTORY ALREADY EXISTS", OldName, NewName));
            }

            while (true)
            {
                try
                {
                    Directory.Move(OldName, NewName);
                    break;
                }
                catch (Exception ex)
                {
                    OnIOHelperMessage(new IOHelperMessageEventArgs(string.Format("  TryDirectoryRename: try #{0} failed.", i)));
                    if (i == MAXTRIES)
                    {
                        throw new Exception(string.Format("Directory.Move(oldName=\"{0}\", newName= \"{1}\") failed.", OldName, NewName), ex);
                    }
                    MessageHandler.DoEvents(WAITMILLISECONDS);
                }
                i++;
            }
        }

        public void SafeMoveFile(string Source, string Target, bool OverWrite = false)
        {
            // With OverWrite the target goes through the retrying SafeDeleteFile, so a read-only
            // target is cleared and removed before the move. Without it, an existing file aborts
            // the call at once with no retry.
            if (OverWrite)
            {
                this.SafeDeleteFile(Target);
            }
            else
            {
                if (File.Exists(Target))
                {
                    throw new Exception(string.Format("SafeMoveFile.Move(Source=\"{0}\", Target=\"{1}\") failed - DESTINATION FILE ALREADY EXISTS", Source, Target));
                }
            }

            int i = 1;
            while (true)
            {
                try
                {
                    File.Move(Source, Target);
                    break;
                }
                catch (Exception ex)
                {
                    OnIOHelperMessage(new IOHelperMessageEventArgs(string.Format("  TryDirectoryRename: try #{0} failed.", i)));
                    if (i == MAXTRIES)
                    {
                        throw new Exception(string.Format("SafeMoveFile(Source=\"{0}\", Target= \"{1}\") failed.", Source, Target), ex);
                    }
                    MessageHandler.DoEvents(WAITMILLISECONDS);
                }
                i++;
            }
        }

        public void SafeRenameFile(string OldName, string NewName)
        {
            // A rename is a move that never overwrites, so it throws when NewName already exists
            // as a file.
            this.SafeMoveFile(OldName, NewName, false);
        }

        public void SafeDeleteDir(string directory)
        {
            // Works depth-first: files are deleted, then each subfolder recursively, so the final
            // Directory.Delete, which is called without its recursive flag, meets an empty folder.
            // A missing folder is a no-op.
            if (Directory.Exists(directory))
            {
                foreach (string file in Directory.GetFiles(directory))
                    SafeDeleteFile(file);

                foreach (string dir in Directory.GetDirectories(directory))
                    SafeDeleteDir(dir);

                deleteDirectory(directory);
            }
        }

        /// <summary>
        /// Applies the shared retry scheme to a single-folder delete, which expects the folder to
        /// be empty already.
        /// </summary>
        private void deleteDirectory(string directory)
        {
            int i = 1;
            while (true)
            {
                try
                {
                    Directory.Delete(directory);
                    break;
                }
                catch (Exception ex)
                {
                    OnIOHelperMessage(new IOHelperMessageEventArgs(string.Format("  SafeDeleteDir: try #{0} failed.", i)));
                    if (i == MAXTRIES)
                    {
                        throw new Exception(string.Format("SafeDeleteDir(directory=\"{0}\" failed.", directory), ex);
                    }
                    MessageHandler.DoEvents(WAITMILLISECONDS);
                }
                i++;
            }
        }

        public void SafeCopy(string source, string dest)
        {
            // Create target dir
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            // File.Copy with overwrite fails on a read-only destination, so the destination's
            // attributes are reset before copying.
            if (File.Exists(dest))
            {
                // Make sure to clear potential ReadOnly flags
                File.SetAttributes(dest, FileAttributes.Normal);
            }
            File.Copy(source, dest, true);
            // The copy carries the source's attributes; Archive is then added so the result always
            // has it set.
            FileAttributes attributes = File.GetAttributes(dest);
            File.SetAttributes(dest, attributes | FileAttributes.Archive);
        }

        public void SafeCreateDirectory(string directory)
        {
            // Create target dir
            Directory.CreateDirectory(directory);
            // File.GetAttributes and File.SetAttributes accept folder paths too. For an existing
            // folder, CreateDirectory does nothing, so the call only adds Archive.
            FileAttributes attributes = File.GetAttributes(directory);
            File.SetAttributes(directory, attributes | FileAttributes.Archive);
        }

        public void SetAttribute(string fileOrDirectory, FileAttributes attributesToSet)
        {
            FileAttributes attributes = File.GetAttributes(fileOrDirectory);
            File.SetAttributes(fileOrDirectory, attributes | attributesToSet);
        }

        public void RemoveAttribute(string fileOrDirectory, FileAttributes attributesToRemove)
        {
            FileAttributes attributes = File.GetAttributes(fileOrDirectory);
            // Clears only the given flags: removing ReadOnly from ReadOnly|Archive leaves Archive.
            File.SetAttributes(fileOrDirectory, attributes & ~(attributesToRemove));
        }

        public void RemoveAttributesRecursive(string directory, FileAttributes attributesToRemove)
        {
            // Only the contents are changed; the attributes of the folder passed in stay as they
            // are. Each subfolder is stripped before the method descends into it.
            if (Directory.Exists(directory))
            {
                foreach (string file in Directory.GetFiles(directory))
                    RemoveAttribute(file, attributesToRemove);
                foreach (string dir in Directory.GetDirectories(directory))
                {
                    RemoveAttribute(dir, attributesToRemove);
                    RemoveAttributesRecursive(dir, attributesToRemove);
                }
            }
        }

        /// <returns>true, wenn result nicht "klein" genug</returns>
        public bool GetFilesAndDirectoriesWithoutArchiveAttribute(string directory, List<string> result)
        {
            // The result is true when the folder holds at least one file or subfolder, and false
            // when it is empty or missing. Found entries are appended to result, which may already
            // hold items.
            bool notoptimal = false;
            if (Directory.Exists(directory))
            {
                foreach (string file in Directory.GetFiles(directory))
                {
                    notoptimal = true;
                    if ((File.GetAttributes(file) & FileAttributes.Archive) == 0)
                        result.Add(file);
                }
                foreach (string dir in Directory.GetDirectories(directory))
                {
                    notoptimal = true;
                    bool b = GetFilesAndDirectoriesWithoutArchiveAttribute(dir, result);
                    FileAttributes a = File.GetAttributes(dir);
                    // A subfolder is listed only when it is empty and lacks Archive; a non-empty
                    // subfolder is represented by its own entries instead. Example: folder A holds
                    // file f and an empty folder B, neither with Archive; result gains f and then
                    // B, and the call returns true.
                    if (!b && (a & FileAttributes.Archive) == 0)
                        result.Add(dir);
                }
            }
            return notoptimal;
        }

        public bool FileLengthEqual(string file1, string file2)
        {
            FileInfo f1 = new FileInfo(file1);
            FileInfo f2 = new FileInfo(file2);
            // FileInfo.Length throws FileNotFoundException when either file is missing.
            return f1.Length == f2.Length;
        }

        public bool FileContentsEqual(string file1, string file2)
        {
            byte[] arr1 = new byte[4096];
            byte[] arr2 = new byte[4096];

            using (FileStream fs1 = new FileStream(file1, FileMode.Open, FileAccess.Read))
            using (FileStream fs2 = new FileStream(file2, FileMode.Open, FileAccess.Read))
            {
                while (true)
                {
                    int rb1 = fs1.Read(arr1, 0, arr1.Length);
                    int rb2 = fs2.Read(arr2, 0, arr2.Length);
                    // SequenceEqual compares whole buffers, including bytes past the counts just
                    // read. Those tails come from earlier blocks that already matched, or are
                    // still zero, so they are equal whenever rb1 equals rb2.
                    if (rb1 != rb2 || !arr1.SequenceEqual(arr2))
                    {
                        return false;
                    }
                    // A short read ends the loop. Two equal 5000-byte files read 4096 and 4096,
                    // then 904 and 904, and the method returns true; at exactly 8192 bytes, a
                    // third read of 0 and 0 ends it.
                    if (rb1 < arr1.Length)
                    {
                        break;
                    }
                }
            }
            return true;
        }

        public string ForceDirectoryPath(string path)
        {
            // Null or empty input maps to the current folder, .\ with its separator.
            if (string.IsNullOrEmpty(path))
                return @".\";

            int len = path.Length;
            // Only a trailing DirectorySeparatorChar counts: C:\a becomes C:\a\, while C:\a\ is
            // returned unchanged.
            if (len > 0 && path[len - 1] == Path.DirectorySeparatorChar)
                return path;

            return path + Path.DirectorySeparatorChar;
        }

        public string StripSeparatorFromDirectoryPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return ".";

            int len = path.Length;
            // Removes at most one separator: C:\a\ becomes C:\a, and C:\ becomes C:.
            if (len > 0 && path[len - 1] == Path.DirectorySeparatorChar)
                return path.Substring(0, len - 1);

            return path;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="path1"></param>
        /// <param name="path2"></param>
        /// <returns>"..\..\..\path2", wenn von path1 betrachtet path2 in "path1\..\..\..\path2" liegt, auf selber Ebene bzw.das selbe bedeutet.</returns>
        public string PathDifference(string path1, string path2)
        {
            // p ends at the first differing position, compared without regard to case. d holds the
            // last backslash inside the matched prefix, so path2.Substring(d + 1) starts at the
            // first segment the paths do not share.
            int p = 0;
            int d = -1;
            for (; p < path1.Length && p < path2.Length; p++)
            {
                if (char.ToLowerInvariant(path1[p]) != char.ToLowerInvariant(path2[p]))
                    break;
                if (path1[p] == '\\')
                    d = p;
            }
            // If the paths share no leading character, for example on different drives, path2 is
            // returned unchanged.
            if (p == 0)
                return path2;
            if (p == path1.Length && p == path2.Length)
                return @".\";
            StringBuilder result = new StringBuilder();
            // Every backslash in path1's unmatched tail adds one level up, so path1's last segment
            // counts only when '\' follows it. Example: path1 C:\a\b\ and path2 C:\a\c\x.txt stop
            // at p = 5 with d = 4; the tail b\ gives ..\, and the result is ..\c\x.txt.
            for (; p < path1.Length; p++)
                if (path1[p] == '\\')
                    result.Append(@"..\");
            // Reached when path1 lies inside path2 and path2 ends at the shared separator.
            // Example: path1 C:\a\b and path2 C:\a\ leave no ..\ and d = 4 = path2.Length - 1.
            if (result.Length == 0 && path2.Length - 1 == d)
                return @".\";
            return result.ToString() + path2.Substring(d + 1);
        }

        public int CompareVersions(string vers1, string vers2)
        {
            try
            {
                Version v1 = new Version(vers1);
                Version v2 = new Version(vers2);
                // Any text that Version cannot parse, such as null, abc or a single number like 7,
                // lands in the catch and yields -2. Callers that test only the sign also read -2
                // as less than zero.
                int i = v1.CompareTo(v2);
                if (i > 0)
                    return 1;
                if (i < 0)
                    return -1;
                return 0;
            }
            catch
            {
                return -2;
            }
        }

        public bool IsApplicationVersion(Version ApplicationVersion, string FileName)
        {
            if (!File.Exists(FileName))
                return false;

            FileVersionInfo serverver = FileVersionInfo.GetVersionInfo(FileName);
            if (ApplicationVersion.Major == serverver.FileMajorPart && ApplicationVersion.Minor == serverver.FileMinorPart)
                return true;

            return false;
        }

        public Encoding GetFileEncoding(string File)
        {
            // Exceptions are put on the outside of the method for outer handling

            if (string.IsNullOrEmpty(File))
            {
                throw new System.ArgumentNullException(File);
            }
            if (!System.IO.File.Exists(File))
            {
                throw new System.ArgumentException("File does not exist", "File");
            }

            Stream fileStream = null;
            try
            {
                // The whole file is read into memory. The file is closed before detection starts,
                // and the detector gets a seekable stream it can read to the end.
                fileStream = new MemoryStream(System.IO.File.ReadAllBytes(File));
                using (fileStream)
                {
                    return GetFileEncodingFromFileStream(fileStream);
                }
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }
            }
        }

        public Encoding GetFileEncodingFromFileStream(Stream FileStream)
        {
            if (FileStream == null)
            {
                throw new ArgumentNullException("FileStream");
            }

            // Default encoding is ANSI
            Encoding enc = System.Text.Encoding.Default;

            byte[] bom = new byte[5];
            // Only the first five bytes are inspected; a shorter stream leaves the remaining slots
            // at zero. The rewind right after leaves the stream at its start for isUtf8withoutBOM.
            FileStream.Read(bom, 0, 5);
            FileStream.Seek(0, SeekOrigin.Begin);

            // Analyze the BOM
            if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
            {
                enc = System.Text.Encoding.UTF8; //utf-8 with BOM
            }
            else if (bom[0] == 0xff && bom[1] == 0xfe)
            {
                enc = System.Text.Encoding.Unicode; //utf-16le
            }
            else if (bom[0] == 0x0 && bom[1] == 0x0 && bom[2] == 0xfe && bom[3] == 0xff)
            {
                enc = new UTF32Encoding(true, true); //utf-32be
            }
            else if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76)
            {
                enc = System.Text.Encoding.UTF7;
            }
            else if (bom[0] == 0xFE && bom[1] == 0xFF)
            {
                enc = System.Text.Encoding.GetEncoding(1201); // Unicode BE
            }
            else if (bom[0] == 0xFF && bom[1] == 0xFE)
            {
                enc = System.Text.Encoding.GetEncoding(1200); // Unicode UCS-2 Little-Endian
            }
            else if (isUtf8withoutBOM(FileStream))
            {
                enc = new UTF8Encoding(false); // Without BOM
            }

            // isUtf8withoutBOM reads to the end, so the stream is rewound again and handed back at
            // position 0.
            FileStream.Seek(0, SeekOrigin.Begin);

            //For the special char no detect, such as Ã (230), ± (177)
            //Actually they are exist in some of the GB2312 code page.
            //So I skip them.

            return enc;
        }

        private bool isUtf8withoutBOM(System.IO.Stream fileStream)
        {
            // Decodes with the ANSI code page and without byte order mark detection. The final
            // true keeps the caller's stream open for the rewind that follows.
            using (StreamReader reader = new StreamReader(fileStream, Encoding.Default, false, 1024, true))
            {
                string s = "";
                s = reader.ReadToEnd();
                // The result rests only on whether the ANSI-decoded text contains Ã or ±; an ANSI
                // file that really holds either character is also reported as UTF-8.
                if (s.Contains("Ã") || s.Contains("±"))
                {
                    return true;
                }

                return false;
            }
        }

        public void FindFiles(string Path, List<string> Files, string Pattern, SearchOption Option)
        {
            // A folder that denies access ends its own search silently. If GetFiles throws,
            // nothing from that folder is added; if GetDirectories throws, its files are kept but
            // its subfolders are skipped. Each subfolder runs its own try, so sibling folders
            // continue, and other exceptions propagate.
            try
            {
                // Matches are appended to Files, which may already hold entries. Pattern filters
                // files only; when Option is AllDirectories, every subfolder is searched.
                Directory.GetFiles(Path, Pattern).ToList()
                          .ForEach(s => Files.Add(s));

                if (Option == SearchOption.AllDirectories)
                {
                    Directory.GetDirectories(Path).ToList()
                      .ForEach(s => FindFiles(s, Files, Pattern, Option));
                }
            }
            catch (UnauthorizedAccessException) { }
        }
    }
}
