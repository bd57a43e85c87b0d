using System.IO;
using System.IO.Compression;

namespace Pelretro.PrintService.BusinessModel
{
    public static class Util
    {
        /// <summary>
        /// Zips a directory with its subdirectories into a new file in the temp folder and returns
        /// its path. Files held open by others (the log) are read shared.
        /// </summary>
        public static string CreateTempZip(string dir)
        {
            string zipPath = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) + ".zip");
            using (var zipStream = new FileStream(zipPath, FileMode.CreateNew))
            using (var archive = new ZipArchive(zipStream, ZipArchiveMode.Create))
            {
                if (Directory.Exists(dir))
                {
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    {
                        var entry = archive.CreateEntry(file.Substring(dir.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Replace('\\', '/'));
                        using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                        using (var target = entry.Open())
                        {
                            source.CopyTo(target);
                        }
                    }
                }
            }
            return zipPath;
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
