/*
 * A tree of ConfigFiles under a local folder, filled from a remote (server) folder or, with an
 * empty remote name, from the local folder itself. Files come from the remote folder by a local
 * copy, or through a MsgConnect when one is given (ConfigFile does the transfer); an existing local
 * copy is kept. Each subfolder is a subtree. SaveModified writes the changed files back to the
 * local folder and keeps the errors of the last save in LastErrors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pelretro.Messaging;
using Pelretro.ScanTools;
using static Pelretro.Messaging.MessagingTypes;

namespace Pelretro.Config
{
    public class ConfigFileTree : IDisposable
    {
        /// <summary>
        /// Files to append to a tree: those matching FileFilters in the subfolder Folder (relative
        /// to the tree's folders; "" is the tree's own folder).
        /// </summary>
        public class ConfigFolderDescription
        {
            public string Folder { get; set; } = string.Empty;
            public List<string> FileFilters { get; set; } = new List<string>();
        }

        private MsgConnect msgConnect;
        private bool loadOnDemand;
        private bool copyOnDemand;

        public string LocalTreeName { get; private set; }
        public string RemoteTreeName { get; private set; }
        public bool LoadError { get; private set; }
        public List<ConfigFile> ConfigFiles { get; private set; } = new List<ConfigFile>();
        public List<ConfigFileTree> ConfigFileSubTrees { get; private set; } = new List<ConfigFileTree>();
        public List<ConfigFileError> LastErrors { get; private set; } = new List<ConfigFileError>();

        private ConfigFileTree(MsgConnect MsgConnect, string LocalTreeName, string RemoteTreeName, bool LoadOnDemand, bool CopyOnDemand)
        {
            this.msgConnect = MsgConnect;
            this.LocalTreeName = LocalTreeName ?? string.Empty;
            this.RemoteTreeName = RemoteTreeName ?? string.Empty;
            this.loadOnDemand = LoadOnDemand;
            this.copyOnDemand = CopyOnDemand;
        }

        /// <summary>
        /// The files matching FileFilters (all files when none) of the remote folder, or of the
        /// local folder when RemoteTreeName is empty; Recursive takes the subfolders as subtrees.
        /// </summary>
        public ConfigFileTree(string LocalTreeName, string RemoteTreeName, bool LoadOnDemand, List<string> FileFilters, bool Recursive, bool CopyOnDemand)
            : this(null, LocalTreeName, RemoteTreeName, LoadOnDemand, CopyOnDemand)
        {
            string source = this.RemoteTreeName.Length == 0 ? this.LocalTreeName : this.RemoteTreeName;
            if (!Directory.Exists(source))
            {
                this.LoadError = true;
                return;
            }
            this.appendFolder(string.Empty, FileFilters, Recursive);
        }

        /// <summary>
        /// A module's system files as SystemXml lists them, through MsgConnect (RemoteTreeName
        /// names the system folder on the service's side, e.g. "%SYSTEM%\").
        /// </summary>
        public ConfigFileTree(MsgConnect MsgConnect, string LocalTreeName, string RemoteTreeName, ModulTypes ModuleType, int MajorVersion, string Ident, Pelretro.ScanTools.Resources.ConfigFileType ConfigFileType)
            : this(MsgConnect, LocalTreeName, RemoteTreeName, false, false)
        {
            this.appendSystemFiles(ModuleType, MajorVersion, Ident, ConfigFileType);
        }

        /// <summary>
        /// A module's system files as SystemXml lists them, copied from the server's system folder;
        /// server names become local names (Defaults.ini gives Local.Defaults.ini).
        /// </summary>
        public ConfigFileTree(string LocalTreeName, string RemoteTreeName, ModulTypes ModuleType, int MajorVersion, string Ident, Pelretro.ScanTools.Resources.ConfigFileType ConfigFileType)
            : this(null, LocalTreeName, RemoteTreeName, false, false)
        {
            if (!Directory.Exists(this.RemoteTreeName))
            {
                this.LoadError = true;
                return;
            }
            this.appendSystemFiles(ModuleType, MajorVersion, Ident, ConfigFileType);
        }

        /// <summary>
        /// The files matching FileFilters of the application folder ApplicationDir on the server,
        /// those of its Ident subfolder taking precedence, through MsgConnect.
        /// </summary>
        public ConfigFileTree(MsgConnect MsgConnect, string LocalTreeName, string RemoteTreeName, string ApplicationDir, string Ident, List<string> FileFilters)
            : this(MsgConnect, LocalTreeName, RemoteTreeName, false, false)
        {
            this.appendApplicationFiles(ApplicationDir, Ident, FileFilters);
        }

        /// <summary>
        /// The files matching FileFilters of the application folder ApplicationDir on the server,
        /// those of its Ident subfolder taking precedence, copied to the local folder.
        /// </summary>
        public ConfigFileTree(string LocalTreeName, string RemoteTreeName, string ApplicationDir, string Ident, List<string> FileFilters)
            : this(null, LocalTreeName, RemoteTreeName, false, false)
        {
            if (!Directory.Exists(this.RemoteTreeName))
            {
                this.LoadError = true;
                return;
            }
            this.appendApplicationFiles(ApplicationDir, Ident, FileFilters);
        }

        #region search
        /// <summary>
        /// The file of this tree or one of its subtrees with that name (or that full local path);
        /// null when there is none.
        /// </summary>
        public ConfigFile GetConfigFileByFilenameSubSearch(string Filename)
        {
            return this.GetConfigFileByFilename(Filename, true);
        }

        public ConfigFile GetConfigFileByFilename(string Filename, bool SearchSubTrees)
        {
            if (string.IsNullOrEmpty(Filename))
                return null;
            bool fullPath = Path.IsPathRooted(Filename);
            ConfigFile found = this.ConfigFiles.FirstOrDefault(cf => fullPath
                ? string.Equals(Path.GetFullPath(cf.LocalFileName), Path.GetFullPath(Filename), StringComparison.OrdinalIgnoreCase)
                : string.Equals(cf.FileName, Filename, StringComparison.OrdinalIgnoreCase));
            if (found == null && SearchSubTrees)
            {
                foreach (ConfigFileTree subTree in this.ConfigFileSubTrees)
                {
                    found = subTree.GetConfigFileByFilename(Filename, true);
                    if (found != null)
                        break;
                }
            }
            return found;
        }
        #endregion

        #region append
        public void AppendConfigFile(ConfigFile ConfigFile)
        {
            this.ConfigFiles.Add(ConfigFile);
        }

        public void AppendConfigFiles(ConfigFolderDescription ConfigFolder)
        {
            this.appendFolder(ConfigFolder.Folder ?? string.Empty, ConfigFolder.FileFilters, false);
        }

        private ConfigFileTree getSubTree(string RelativeFolder)
        {
            ConfigFileTree tree = this;
            foreach (string part in (RelativeFolder ?? string.Empty).Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                ConfigFileTree subTree = tree.ConfigFileSubTrees.FirstOrDefault(t =>
                    string.Equals(Path.GetFileName(t.LocalTreeName), part, StringComparison.OrdinalIgnoreCase));
                if (subTree == null)
                {
                    subTree = new ConfigFileTree(tree.msgConnect, Path.Combine(tree.LocalTreeName, part),
                        tree.RemoteTreeName.Length == 0 ? string.Empty : Path.Combine(tree.RemoteTreeName, part),
                        tree.loadOnDemand, tree.copyOnDemand);
                    tree.ConfigFileSubTrees.Add(subTree);
                }
                tree = subTree;
            }
            return tree;
        }

        /// <summary>
        /// Adds one file (remote name, local name) to the subtree of RelativeFolder, unless it is
        /// there already.
        /// </summary>
        private void appendFile(string RelativeFolder, string RemoteFilename, string LocalFilename)
        {
            ConfigFileTree tree = this.getSubTree(RelativeFolder);
            string local = Path.Combine(tree.LocalTreeName, LocalFilename);
            if (tree.GetConfigFileByFilename(local, false) != null)
                return;
            string remote = tree.RemoteTreeName.Length == 0 ? string.Empty : Path.Combine(tree.RemoteTreeName, RemoteFilename);
            ConfigFile configFile = new ConfigFile(this.msgConnect, local, remote, this.loadOnDemand, this.copyOnDemand);
            if (configFile.LoadError)
                this.LoadError = true;
            tree.ConfigFiles.Add(configFile);
        }

        /// <summary>
        /// The names matching Filter in the remote folder (the local one when there is no remote).
        /// Through MsgConnect a pattern is fetched as a whole and the names received are listed.
        /// </summary>
        private List<string> listFiles(ConfigFileTree Tree, string Filter)
        {
            bool pattern = Filter.IndexOfAny(new char[] { '*', '?' }) >= 0;
            if (this.msgConnect != null && Tree.RemoteTreeName.Length > 0)
            {
                if (!pattern)
                    return new List<string> { Filter };
                List<string> errors = new List<string>();
                Directory.CreateDirectory(Tree.LocalTreeName);
                List<string> received = this.msgConnect.GetFiles(Path.Combine(Tree.RemoteTreeName, Filter), Tree.LocalTreeName, ref errors);
                if (received == null || errors.Count != 0)
                {
                    this.LoadError = true;
                    return new List<string>();
                }
                return received.Select(Path.GetFileName).ToList();
            }
            string source = Tree.RemoteTreeName.Length == 0 ? Tree.LocalTreeName : Tree.RemoteTreeName;
            if (!Directory.Exists(source))
                return new List<string>();
            return Directory.GetFiles(source, Filter, SearchOption.TopDirectoryOnly).Select(Path.GetFileName).ToList();
        }

        private void appendFolder(string RelativeFolder, List<string> FileFilters, bool Recursive)
        {
            ConfigFileTree tree = this.getSubTree(RelativeFolder);
            List<string> filters = (FileFilters == null || FileFilters.Count == 0) ? new List<string> { "*" } : FileFilters;
            foreach (string filter in filters)
                foreach (string name in this.listFiles(tree, filter))
                    this.appendFile(RelativeFolder, name, name);

            if (Recursive && this.msgConnect == null)
            {
                string source = tree.RemoteTreeName.Length == 0 ? tree.LocalTreeName : tree.RemoteTreeName;
                foreach (string dir in Directory.GetDirectories(source))
                    this.appendFolder(Path.Combine(RelativeFolder, Path.GetFileName(dir)), FileFilters, true);
            }
        }

        private void appendApplicationFiles(string ApplicationDir, string Ident, List<string> FileFilters)
        {
            List<string> filters = (FileFilters == null || FileFilters.Count == 0) ? new List<string> { "*" } : FileFilters;
            ConfigFileTree identTree = new ConfigFileTree(this.msgConnect, this.LocalTreeName, Path.Combine(this.RemoteTreeName, ApplicationDir, Ident ?? string.Empty), false, false);
            ConfigFileTree appTree = new ConfigFileTree(this.msgConnect, this.LocalTreeName, Path.Combine(this.RemoteTreeName, ApplicationDir), false, false);
            foreach (string filter in filters)
            {
                // the ident's own files first, so that appendFile keeps them over the shared ones
                if (!string.IsNullOrEmpty(Ident))
                    foreach (string name in this.listFiles(identTree, filter))
                        this.appendFile(string.Empty, Path.Combine(ApplicationDir, Ident, name), name);
                foreach (string name in this.listFiles(appTree, filter))
                    this.appendFile(string.Empty, Path.Combine(ApplicationDir, name), name);
            }
        }

        private void appendSystemFiles(ModulTypes ModuleType, int MajorVersion, string Ident, Pelretro.ScanTools.Resources.ConfigFileType ConfigFileType)
        {
            SystemXml systemXml = new SystemXml();
            const string root = "R";
            List<string> excluded = new List<string>();
            this.excludedFolders(systemXml.Root.SystemFolder, root + "\\" + systemXml.Root.SystemFolder.DirectoryName, ModuleType, MajorVersion, excluded);

            foreach (FileDescription file in systemXml.GetAllFiles(root, ConfigFileType))
            {
                // FilePath is root\system\<folders>\ ; the tree's folder is the system folder
                string folder = file.FilePath.TrimEnd('\\');
                if (excluded.Any(x => folder.Equals(x, StringComparison.OrdinalIgnoreCase) || folder.StartsWith(x + "\\", StringComparison.OrdinalIgnoreCase)))
                    continue;
                string relative = folder.Substring(Math.Min(folder.Length, root.Length + 1 + systemXml.Root.SystemFolder.DirectoryName.Length)).Trim('\\');
                bool pattern = file.RemoteFilename.IndexOfAny(new char[] { '*', '?' }) >= 0 || relative.IndexOfAny(new char[] { '*', '?' }) >= 0;
                if (relative.IndexOfAny(new char[] { '*', '?' }) >= 0)
                    continue;
                ConfigFileTree tree = new ConfigFileTree(this.msgConnect, Path.Combine(this.LocalTreeName, relative), Path.Combine(this.RemoteTreeName, relative), false, false);
                if (!pattern)
                {
                    if (this.msgConnect != null || File.Exists(Path.Combine(tree.RemoteTreeName, file.RemoteFilename)))
                        this.appendFile(relative, file.RemoteFilename, file.LocalFileName);
                }
                else
                {
                    foreach (string name in this.listFiles(tree, file.RemoteFilename))
                        this.appendFile(relative, name, name);
                }
            }
        }

        /// <summary>
        /// Collects the folders whose module list names other modules than ModuleType (in
        /// MajorVersion, where a version is given).
        /// </summary>
        private void excludedFolders(DirectoryDescription Directory, string Path, ModulTypes ModuleType, int MajorVersion, List<string> Excluded)
        {
            if (Directory.Modules != null && Directory.Modules.Count > 0
                && !Directory.Modules.Any(m => m.ModuleType == ModuleType && (m.MajorVersion < 0 || m.MajorVersion == MajorVersion)))
            {
                Excluded.Add(Path);
                return;
            }
            foreach (DirectoryDescription sub in Directory.DirectoryContent.SubFolders)
                this.excludedFolders(sub, Path + "\\" + sub.DirectoryName, ModuleType, MajorVersion, Excluded);
        }
        #endregion

        #region change and save
        /// <summary>
        /// Marks the file (name or full local path) as changed on disk, so that it counts as to be
        /// copied back.
        /// </summary>
        public void MarkFileAsChanged(string Filename, bool ChangedByUser)
        {
            ConfigFile configFile = this.GetConfigFileByFilenameSubSearch(Filename);
            if (configFile == null)
                return;
            configFile.FileOnDiskChanged = true;
            configFile.ChangedByUser = ChangedByUser;
        }

        /// <summary>
        /// Writes every changed file of the tree and its subtrees; LastErrors holds the files that
        /// failed.
        /// </summary>
        public void SaveModified()
        {
            this.LastErrors.Clear();
            foreach (ConfigFile configFile in this.ConfigFiles)
            {
                if (!configFile.ContentChanged)
                    continue;
                configFile.SaveModified();
                List<ConfigFile.LastErrorsEnum> errors = configFile.GetLastErrors();
                if (errors.Count > 0)
                    this.LastErrors.Add(new ConfigFileError() { AffectedFile = configFile, Errors = errors });
            }
            foreach (ConfigFileTree subTree in this.ConfigFileSubTrees)
            {
                subTree.SaveModified();
                this.LastErrors.AddRange(subTree.LastErrors);
            }
        }
        #endregion

        public void Dispose()
        {
            foreach (ConfigFile configFile in this.ConfigFiles)
                configFile.Dispose();
            foreach (ConfigFileTree subTree in this.ConfigFileSubTrees)
                subTree.Dispose();
            this.ConfigFiles.Clear();
            this.ConfigFileSubTrees.Clear();
        }
    }
}
