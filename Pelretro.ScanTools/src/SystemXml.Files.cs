/*
 * Collects file descriptions from the folder tree under Root.SystemFolder, filtered by config file
 * type, giving each copy a full path built from a caller-supplied base directory. GetAllFiles
 * normalizes that base, then getFiles walks the tree depth-first, appending to one shared list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;
using static Pelretro.ScanTools.Resources;

namespace Pelretro.ScanTools
{
    #region SystemXml
    public partial class SystemXml : ISerializeXml<Object>
    {
        #region ISerialize
        public void InitializeAfterDeserialize(object initParam)
        {
        }
        #endregion

        public List<FileDescription> GetAllFiles(string SystemDirectory, ConfigFileType ConfigFileType)
        {
            List<FileDescription> files = new List<FileDescription>();

            // Example: "C:\Game\System\" becomes "C:\Game\System", then "C:\Game", because
            // getFiles appends the root folder's own name again.
            if (SystemDirectory.Length > 0)
            {
                if (SystemDirectory.EndsWith(@"\"))
                    SystemDirectory = SystemDirectory.Remove(SystemDirectory.Length - 1, 1);
                if (SystemDirectory.EndsWith(@"\system", StringComparison.OrdinalIgnoreCase))
                    SystemDirectory = SystemDirectory.Remove(SystemDirectory.Length - 7, 7);
            }

            getFiles(ref files, Root.SystemFolder, ConfigFileType, SystemDirectory);

            return files;
        }

        private void getFiles(ref List<FileDescription> files, DirectoryDescription directoryDescription, ConfigFileType ConfigFileType, string filePath)
        {
            foreach (FileDescription s in directoryDescription.DirectoryContent.Files)
            {
                // ConfigFileType.All matches every file regardless of its type.
                if (ConfigFileType == ConfigFileType.All || s.FileType == ConfigFileType)
                {
                    // Sets the path on a new FileDescription built from s, so s keeps its own
                    // FilePath.
                    FileDescription cfl = new FileDescription(s);
                    cfl.FilePath = filePath + @"\" + directoryDescription.DirectoryName + @"\";
                    files.Add(cfl);
                }
            }
            foreach (DirectoryDescription dir in directoryDescription.DirectoryContent.SubFolders)
            {
                getFiles(ref files, dir, ConfigFileType, filePath + @"\" + directoryDescription.DirectoryName);
            }
        }
    }
    #endregion
}
