/*
 * Holds a scan tool module's configuration: a base configuration, settings and printer file trees
 * stored per ident, and a system file tree. The system tree either mirrors a server system folder
 * or is served through a messaging connection. Callers run InitializeConfAndSettings first, which
 * builds BaseConfig, the ident, the folder paths and the exclusion list. InitializeBase then
 * clears the local system folder except for excluded entries, loads the system tree and validates
 * Products.ini, and InitializeSystem can append more folders. Most failures go to the optional
 * DevelopMessage and SupportMessage delegates and to LastError instead of being thrown, and Save
 * writes modified system and settings files back.
 */
using System;
using Pelretro.Config;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Pelretro.Messaging;
using static Pelretro.Messaging.MessagingTypes;
using static Pelretro.ScanTools.Resources;
using static Pelretro.Translation;

namespace Pelretro.ScanTools
{
    /// <summary>
    /// State is filled in stages. The folder properties and the file trees stay null until the
    /// matching Initialize method has run.
    /// </summary>
    public class ModuleConfig : IConfigFileOperator, IDisposable
    {
        private CoreLib cl = new CoreLib(null);
        /// <summary>
        /// Used only to build AppIdent from the base configuration's ident definition, and only
        /// when SetAppIdent has not already supplied one.
        /// </summary>
        private Pelretro.CoreLib coreLibPelretro = new Pelretro.CoreLib();
        public ConfigFileTree SettingsFiles { get; private set; }
        public ApplicationSettingsIni ApplicationSettings { get; private set; }
        public ConfigFileTree PrinterFiles { get; private set; }
        public ConfigFileTree SystemFiles { get; private set; }
        public DefaultsIni DefaultsIni { get; private set; }
        public ProductsIni ProductsIni { get; private set; }
        public BaseConfig BaseConfig { get; private set; }
        /// <summary>
        /// Filled from the comma-separated SettingsFilesChanged value of the application settings.
        /// RemoveLocalSystemFolderContent receives this same list object and appends file names to
        /// it. Save replaces it with an empty list.
        /// </summary>
        public List<string> CopyExclusionFiles { get; set; }
        /// <summary>
        /// These pass-through properties read BaseConfig directly. Reading them before
        /// InitializeConfAndSettings has created BaseConfig throws a NullReferenceException.
        /// </summary>
        public string TempFolder { get => this.BaseConfig.TempFolder; set => this.BaseConfig.TempFolder = value; }
        public string ServerSystemFolder { get => this.BaseConfig.ServerSystemFolder; set => this.BaseConfig.ServerSystemFolder = value; }
        public String ApplicationName { get => BaseConfig.ApplicationName; }
        public String ApplicationFolder { get => BaseConfig.ApplicationFolder; }
        public String Version { get => EM_genericNullSafe.NullSafe(this.BaseConfig, (b) => { return b.Version; }); }
        public String BaseConfigFileName { get => this.BaseConfig.ConfigFileName; }
        public String LocalSystemFolder { get => this.localSystemFolder; }
        public String SettingsFolder { get => this.settingsFolder; }
        public String PrinterFolder { get => this.printerFolder; }
        /// <summary>
        /// Once non-empty it is not recomputed during initialization, so SetAppIdent only takes
        /// effect when called before InitializeConfAndSettings.
        /// </summary>
        public String AppIdent { get; private set; }
        public String Host { get => BaseConfig.Host; }
        public Int32 Port { get => BaseConfig.Port; }
        public Int32 PortLicense { get => BaseConfig.PortLicense; }
        public Int32 MaxWaitSeconds { get => BaseConfig.MaxWaitSeconds; }
        public Int32 MaxTries { get => BaseConfig.MaxTries; }
        public Int32 AppId { get => this.BaseConfig.AppId; }
        /// <summary>
        /// Each Save appends the LastErrors of the system and settings trees. Nothing in this class
        /// clears the list, so entries accumulate over repeated saves.
        /// </summary>
        public List<ConfigFileError> ConfigFileLastErrors = new List<ConfigFileError>();

        public void SetAppIdent(String AppIdent)
        {
            this.AppIdent = AppIdent;
        }
        /// <summary>
        /// Combines ApplicationName with the major part of a version. An explicit
        /// ServerSystemFolderVersion wins over BaseConfig's Version. Example: ApplicationName
        /// "ScanApp" and version "9.2.1" give "ScanApp9". If the split fails, the suffix stays
        /// empty and only the name is returned.
        /// </summary>
        public String ServerSystemApplicationDir
        {
            get
            {
                String s = string.Empty;
                if (!String.IsNullOrEmpty(ServerSystemFolderVersion))
                {
                    try
                    {
                        s = ServerSystemFolderVersion.Split(new char[] { '.' })[0];
                    }
                    catch (Exception ex) { }
                }
                else
                {
                    try
                    {
                        s = Version.Split(new char[] { '.' })[0];
                    }
                    catch (Exception ex) { }
                }
                return ApplicationName + s;
            }
        }
        public Boolean MsgServiceForSystemfolder { get => this.msgServiceForSystemfolder; }
        /// <summary>
        /// Write-once: the setter stores a value only while the field is still null, so later
        /// assignments are ignored. InitializeBase checks this value together with
        /// msgServiceForSystemfolder to choose how the system tree is loaded.
        /// </summary>
        public MsgConnect MsgConnect {
            get=>this.msgConnect;
            set  {
                if (this.msgConnect == null)
                {
                    this.msgConnect = value;
                }
            } 
        }
        /// <summary>
        /// Optional sinks for diagnostic text. All calls in this class go through
        /// DevelopMessageSafe and SupportMessageSafe, so leaving a delegate null simply drops its
        /// messages.
        /// </summary>
        public delegate void DevelopMessageDeletgate(String msg, ProtocolLevels protocolLevel = ProtocolLevels.Level2, Boolean forceTransmit = false);
        public DevelopMessageDeletgate DevelopMessage;
        public delegate void SupportMessageDelegate(String msg, ProtocolLevels protocolLevel = ProtocolLevels.Level2, Boolean forceTransmit = false);
        public SupportMessageDelegate SupportMessage;
        private MsgConnect msgConnect;
        /// <summary>
        /// When true, InitializeBase leaves the local system folder untouched. It is set only by
        /// the Boolean constructor.
        /// </summary>
        private Boolean isWrapper;
        private Boolean msgServiceForSystemfolder;

        public enum LastErrorCode
        {
            NONE,
            SETTINGSFOLDERERROR,
            SYSTEMFOLDERERROR,
            EXCEPTIONCONFANDSETTINGS,
            SYSTEMFILESERROR,
            PRODUCTSINIERROR,
            ADDSYSTEMFILESERROR
        }
        /// <summary>
        /// Holds the most recent failure cause. No code here sets it back to NONE, so it keeps its
        /// value even after a later call succeeds.
        /// </summary>
        private LastErrorCode lastErrorCode = LastErrorCode.NONE;
        /// <summary>
        /// Ensures CopyExclusionFiles is never null, even when InitializeBase runs before the
        /// settings have supplied a list.
        /// </summary>
        public ModuleConfig()
        {
            this.CopyExclusionFiles = new List<string>();
        }
        public ModuleConfig(String ModuleName)
            : this()
        {
            // Passed on to the BaseConfig constructor in InitializeConfAndSettings. The other
            // constructors leave it as an empty string.
            this.moduleName = ModuleName;
        }
        public ModuleConfig(Boolean IsWrapper) : this()
        {
            this.isWrapper = IsWrapper;
        }
        public LastErrorCode LastError { get => this.lastErrorCode; }

        public string ServerSystemFolderVersion { get => this.serverSystemFolderVersion; set => this.serverSystemFolderVersion = value; }

        private void MarkSystemsFilesAsFileChanged(String Filename)
        {
            SystemFiles.MarkFileAsChanged(Filename, false);
        }

        private void SetConfigsModified(List<string> TestFiles)
        {
            // Skips empty names. It builds each path as LocalSystemFolder plus a backslash plus
            // the name, so SystemFiles and the local folder must already be set.
            foreach (string Filename in TestFiles)
            {
                if (Filename != "") { MarkSystemsFilesAsFileChanged(this.LocalSystemFolder + "\\" + Filename); }
            }
        }

        /// <summary>
        /// Deletes everything under the local system folder except the given entries and the
        /// folders that contain them. An entry with a dot is a file name or file search pattern; an
        /// entry without a dot is a directory name pattern. The list passed in is extended in place
        /// with the names of the kept files. Returns false if any file or directory could not be
        /// deleted after its retries. A missing folder counts as success.
        /// </summary>
        private bool RemoveLocalSystemFolderContent(List<string> ExclusionFilesAndFolders)
        {
            bool b = true;
            string sSysDirname = Path.GetFileName(LocalSystemFolder);

            if (!Directory.Exists(LocalSystemFolder)) return b;

            List<string> ExclusionDirectory = new List<string>();
            // Walks backwards from the original count so entries appended during the loop are not
            // visited again.
            for (int i = ExclusionFilesAndFolders.Count - 1; i >= 0; i--)
            {
                var excluded = ExclusionFilesAndFolders[i];
                if (excluded.IndexOf(".") == -1)
                {
                    // An entry equal to the system folder's own name keeps everything. Its
                    // top-level file names are added, and the pattern becomes *.* so every
                    // subdirectory matches and is kept as well.
                    if (excluded.Equals(sSysDirname, StringComparison.OrdinalIgnoreCase))
                    {
                        excluded = "*.*";
                        ExclusionFilesAndFolders.AddRange(Directory.GetFiles(localSystemFolder, "*.*", SearchOption.TopDirectoryOnly)
                            .Select(filePath => Path.GetFileName(filePath))
                            .ToList()
                            );
                    }
                    // Each matching directory and all its subdirectories are kept. The names of
                    // all files below it are added, so the file pass spares them.
                    foreach (string path in Directory.GetDirectories(localSystemFolder, excluded, SearchOption.AllDirectories))
                    {
                        if (Directory.Exists(path))
                        {
                            ExclusionDirectory.Add(path);
                            ExclusionDirectory.AddRange(Directory.GetDirectories(path, "*", SearchOption.AllDirectories));
                            ExclusionFilesAndFolders.AddRange(Directory.GetFiles(path, "*.*", SearchOption.AllDirectories)
                                .Select(filePath => Path.GetFileName(filePath))
                                .ToList()
                                );
                        }
                    }
                }
            }

            // For every file that matches an entry, each ancestor directory up to and including
            // the root is kept, so the directory pass never removes a folder still holding a kept
            // file. Example: root\a\b\x.ini adds root\a\b, root\a and then root, where the loop
            // stops.
            foreach (var excluded in ExclusionFilesAndFolders)
            {
                foreach (string s in Directory.GetFiles(localSystemFolder, excluded, SearchOption.AllDirectories))
                {
                    var parent = s;
                    while (!String.Equals(parent, localSystemFolder))
                    {
                        parent = Path.GetDirectoryName(parent);
                        ExclusionDirectory.Add(parent);
                    }
                }
            }

            //Files
            foreach (string filename in Directory.GetFiles(LocalSystemFolder, "*.*", SearchOption.AllDirectories))
            {
                // Files are compared with the list by exact file name, ignoring case. A kept name
                // therefore protects a file of that name in every subfolder.
                if (ExclusionFilesAndFolders.FindIndex((x) =>
                {
                    return x.Equals(Path.GetFileName(filename), StringComparison.OrdinalIgnoreCase);
                }) == -1)
                {
                    Boolean b1 = false;
                    // Tries up to 20 times with 200 ms pauses, about 4 seconds per file, so a
                    // briefly locked file can still be removed. System and ReadOnly attributes are
                    // cleared first because File.Delete fails on read-only files.
                    for (Int32 k = 0; k < 20; k++)
                    {
                        try
                        {
                            FileAttributes atribs = File.GetAttributes(filename);
                            if (atribs.HasFlag(FileAttributes.System) || atribs.HasFlag(FileAttributes.ReadOnly))
                            {
                                File.SetAttributes(filename, FileAttributes.Normal);
                            }
                            File.Delete(filename);
                            b1 = true;
                        }
                        catch
                        {
                            System.Threading.Thread.Sleep(200);
                            continue;
                        }
                        break;
                    }
                    // The failure is reported and recorded, but the loop goes on with the
                    // remaining files.
                    if (!b1)
                    {
                        SupportMessageSafe("ERROR: delete file " + filename + " failed!", ProtocolLevels.Level2, false);
                        b = false;
                    }
                }
            }

            // Dirs/Folders
            foreach (String DeleteDir in Directory.GetDirectories(LocalSystemFolder, "*", SearchOption.AllDirectories))
            {
                // Existence is checked again because a recursive delete of a parent has already
                // removed the children listed here. Kept directories are compared by full path,
                // ignoring case.
                if (Directory.Exists(DeleteDir) && ExclusionDirectory.FindIndex((x) =>
                {
                    return x.Equals(DeleteDir, StringComparison.OrdinalIgnoreCase);
                }) == -1)
                {
                    Boolean bForceDel = false;
                    // Uses the same 20-try, 200 ms retry as the file pass. A directory that still
                    // fails makes the method return false without sending a message.
                    for (Int32 i = 0; i < 20; i++)
                    {
                        try
                        {
                            Directory.Delete(DeleteDir, true);
                            bForceDel = true;
                        }
                        catch
                        {
                            System.Threading.Thread.Sleep(200);
                            continue;
                        }
                        break;
                    }
                    if (!bForceDel) b = false;
                }
            }
            return b;
        }

        private void DevelopMessageSafe(String msg, ProtocolLevels protocolLevel = ProtocolLevels.Level2, Boolean forceTransmit = false)
        {
            if (this.DevelopMessage != null) this.DevelopMessage(msg, protocolLevel, forceTransmit);
        }

        private void SupportMessageSafe(String msg, ProtocolLevels protocolLevel = ProtocolLevels.Level2, Boolean forceTransmit = false)
        {
            if (this.SupportMessage != null) this.SupportMessage(msg, protocolLevel, forceTransmit);
        }

        #region protocollogic

        /// <summary>
        ///  loads the base configuration, the settings and printer files
        ///  and prepares the local system folder
        /// </summary>
        /// <param name="FileFilters"></param>
        /// <returns></returns>
        public bool InitializeConfAndSettings(List<string> FileFilters)
        {
            return this.InitializeConfAndSettings(FileFilters, (string)null, false);
        }

        public bool InitializeConfAndSettings(List<string> FileFilters, String ServerSystemFolderVersion)
        {
            return this.InitializeConfAndSettings(FileFilters, ServerSystemFolderVersion, false);
        }

        /// <summary>
        /// A null version makes ServerSystemApplicationDir fall back to BaseConfig's Version.
        /// </summary>
        public bool InitializeConfAndSettings(List<string> FileFilters, bool MsgServiceForSystemfolder)
        {
            return this.InitializeConfAndSettings(FileFilters, (string)null, MsgServiceForSystemfolder);
        }

        /// <summary>
        /// Must run before InitializeBase, which relies on BaseConfig, AppIdent, LocalSystemFolder,
        /// CopyExclusionFiles and the message-service flag set here. Steps stop at the first failed
        /// folder check. Any exception is turned into a false result with EXCEPTIONCONFANDSETTINGS
        /// instead of propagating.
        /// </summary>
        public bool InitializeConfAndSettings(List<string> FileFilters, String ServerSystemFolderVersion, Boolean MsgServiceForSystemfolder)
        {
            msgServiceForSystemfolder = MsgServiceForSystemfolder;
            this.serverSystemFolderVersion = ServerSystemFolderVersion;
            DevelopMessageSafe("initializeConfAndSettings start");
            bool success = true;
            try
            {
                // Base
                this.BaseConfig = new BaseConfig(this.moduleName, MsgServiceForSystemfolder);
                // An ident set earlier through SetAppIdent is kept. Otherwise it is derived from
                // the base configuration's ident definition, application name and id.
                if (string.IsNullOrEmpty(this.AppIdent))
                {
                    this.AppIdent = coreLibPelretro.GetConfigIdent(this.BaseConfig.AppIdent, string.Empty, this.BaseConfig.ApplicationName, this.BaseConfig.AppId);
                }
                this.DevelopMessageSafe("Ident is set to: " + this.AppIdent);

                // Example: ApplicationFolder C:\App and AppIdent "5" give C:\App\settings\5 and
                // C:\App\printer\5.
                this.settingsFolder = Path.Combine(this.ApplicationFolder, "settings", this.AppIdent);
                this.printerFolder = Path.Combine(this.ApplicationFolder, "printer", this.AppIdent);

                // Check Folders
                if (!this.CheckSettingsFolder())
                {
                    this.DevelopMessageSafe("Error check settings folder");
                    this.lastErrorCode = LastErrorCode.SETTINGSFOLDERERROR;
                    success = false;
                }
                if (success)
                {
                    // load files
                    this.SettingsFiles = new ConfigFileTree(this.SettingsFolder, string.Empty, false, FileFilters, false, false);
                    // The printer tree is built like the settings tree except for its fifth
                    // argument.
                    this.PrinterFiles = new ConfigFileTree(this.PrinterFolder, string.Empty, false, FileFilters, true, false);
                    // With the message service the system tree is not read from the server folder
                    // here. In both cases InitializeBase later replaces SystemFiles.
                    if (!MsgServiceForSystemfolder)
                    {
                        this.SystemFiles = new ConfigFileTree(this.ServerSystemFolder, string.Empty, false, FileFilters, false, false);
                    }
                    // The doubled braces are literal, so ApplicationName "ScanApp" yields the file
                    // name {ScanApp.System}.ini.
                    this.ApplicationSettings = new ApplicationSettingsIni(this.SettingsFiles, string.Format("{{{0}.System}}.ini", (object)this.ApplicationName));

                    // For a newly created settings file, the language comes from the installed UI
                    // culture's two-letter code, matched against Language.KnownLanguages. Without
                    // a match Language.Default stays, and if several match the last one wins.
                    if (this.ApplicationSettings.IsNew)
                    {
                        CultureInfo cultureInfo = CultureInfo.InstalledUICulture;

                        Language language = Language.Default;
                        foreach (Language l in Language.KnownLanguages)
                        {
                            if (string.Equals(l.Sign, cultureInfo.TwoLetterISOLanguageName))
                            {
                                language = l;
                            }
                        }
                        this.ApplicationSettings.Application.Language = language;
                    }

                    this.ApplicationSettings.Save();
                    // Empty entries are dropped, so "a.ini,,b.ini" yields two exclusions.
                    this.CopyExclusionFiles = this.ApplicationSettings.Application.SettingsFilesChanged.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();

                    // Example: GUID g and AppIdent "5" give ApplicationFolder\g_5\system. Each
                    // ident therefore gets its own local system copy.
                    this.localSystemFolder = Path.Combine(this.ApplicationFolder, this.ApplicationSettings.Application.GUID + "_" + this.AppIdent, "system");

                    if (!this.CheckLocalSystemFolder())
                    {
                        this.DevelopMessageSafe("Error check local sytem folder");
                        this.lastErrorCode = LastErrorCode.SYSTEMFOLDERERROR;
                        success = false;
                    }
                }
            }
            catch (Exception ex)
            {
                this.SupportMessageSafe(string.Format("initializeConfAndSettings exception: {0}", (object)EM_Exception.GetFullMessage(ex)));
                this.lastErrorCode = LastErrorCode.EXCEPTIONCONFANDSETTINGS;
                success = false;
            }
            DevelopMessageSafe("initializeConfAndSettings success");
            return success;
        }

        public bool InitializeBase(List<string> FileFilters)
        {
            // Defaults the module type to ScanTool for callers that pass file filters.
            return this.InitializeBase(FileFilters, ModulTypes.ScanTool);
        }
        public bool InitializeBase(ModulTypes ModuleType, String ServerSystemFolderVersion)
        {
            // Set before loading so ServerSystemApplicationDir uses this version instead of
            // BaseConfig's.
            this.ServerSystemFolderVersion = ServerSystemFolderVersion;
            return this.InitializeBase(ModuleType);
        }
        public bool InitializeBase(ModulTypes ModuleType)
        {
            return this.InitializeBase((List<string>)null, ModuleType);
        }

        /// <summary>
        /// Clears the local system folder, builds SystemFiles in one of four ways and then checks
        /// Products.ini. With null FileFilters the tree is built from module type, major version
        /// and ident; otherwise from ServerSystemApplicationDir and the filters. Every failure path
        /// sets LastError.
        /// </summary>
        private bool InitializeBase(List<string> FileFilters, ModulTypes ModuleType)
        {
            this.DevelopMessageSafe("InitializeBase start");
            bool success = true;

            // Unless this is a wrapper, stale local copies are removed first, keeping only
            // CopyExclusionFiles and their folders.
            if (!this.isWrapper)
            {
                success = this.RemoveLocalSystemFolderContent(this.CopyExclusionFiles);
            }

            if (success)
            {
                if (null == FileFilters)
                {
                    // The major version is the text before the first dot: "9.2" gives 9 and "10"
                    // gives 10. Int32.Parse throws on a non-numeric major, and this method does
                    // not catch it.
                    int versionSeparatorIndex = this.Version.IndexOf(".");
                    int versionMajor = 0;
                    if (versionSeparatorIndex > -1)
                    {
                        versionMajor = Int32.Parse(this.Version.Substring(0, versionSeparatorIndex));
                    }
                    else
                    {
                        versionMajor = Int32.Parse(this.Version);
                    }
                    // The message-service tree needs both a MsgConnect and the message-service
                    // flag. The server-folder tree needs neither. Any mixed combination fails
                    // without building a tree.
                    if ((null != this.msgConnect) && this.msgServiceForSystemfolder)
                    {
                        this.SystemFiles = new ConfigFileTree(this.msgConnect, this.LocalSystemFolder, "%SYSTEM%\\", ModuleType, versionMajor, this.AppIdent, ConfigFileType.All);
                    }
                    else if ((null == this.msgConnect) && !this.msgServiceForSystemfolder)
                    {
                        this.SystemFiles = new ConfigFileTree(this.LocalSystemFolder, this.ServerSystemFolder, ModuleType, versionMajor, this.AppIdent, ConfigFileType.All);
                    }
                    else
                    {
                        success = false;
                    }
                }
                else
                {
                    if ((null != this.msgConnect) && this.msgServiceForSystemfolder)
                    {
                        this.SystemFiles = new ConfigFileTree(this.msgConnect, this.LocalSystemFolder, "%SYSTEM%\\", this.ServerSystemApplicationDir, this.AppIdent, FileFilters);
                    }
                    else if ((null == this.msgConnect) && !this.msgServiceForSystemfolder)
                    {
                        this.SystemFiles = new ConfigFileTree(this.LocalSystemFolder, this.ServerSystemFolder, this.ServerSystemApplicationDir, this.AppIdent, FileFilters);
                    }
                    else
                    {
                        success = false;
                    }
                }

                // The && short-circuits, so LoadError is not read when no tree was built, and
                // SystemFiles may then be null.
                success = success && !this.SystemFiles.LoadError;
                if (!success) this.lastErrorCode = LastErrorCode.SYSTEMFILESERROR;
            }

            if (success)
            {
                // Both files are read from the system tree under their "Local." names.
                this.DefaultsIni = new DefaultsIni(this.SystemFiles, "Local.Defaults.ini");
                this.ProductsIni = new ProductsIni(this.SystemFiles, "Local.Products.ini");

                System.Version ProductVersion;
                // If parsing fails, ProductVersion stays null. System.Version's < operator treats
                // null as lower than any version, so an unparsable version counts as too old.
                System.Version.TryParse(this.ProductsIni.System_Version, out ProductVersion);

                if (!this.ProductsIni.IsValidCRC)
                {
                    string msg = "Error CRC in Products.ini, file unauthorized modified!";
                    this.SupportMessageSafe(msg);
                    this.DevelopMessageSafe(msg);
                    this.lastErrorCode = LastErrorCode.PRODUCTSINIERROR;
                    success = false;
                }
                else if (ProductVersion < new System.Version(9, 0, 1, 1))
                {
                    string msg = "Error in Products.ini, Version is too old";
                    this.SupportMessageSafe(msg);
                    this.DevelopMessageSafe(msg);
                    this.lastErrorCode = LastErrorCode.PRODUCTSINIERROR;
                    success = false;
                }
            }
            else
            {
                this.lastErrorCode = LastErrorCode.SYSTEMFILESERROR;
            }
            this.DevelopMessageSafe("InitializeBase success");
            return success;
        }

        /// <summary>
        /// Appends each folder description to the already loaded system tree. It fails with
        /// ADDSYSTEMFILESERROR when InitializeBase has not produced SystemFiles.
        /// </summary>
        public bool InitializeSystem(List<ConfigFileTree.ConfigFolderDescription> ConfigFolders)
        {
            this.DevelopMessageSafe("InitializeSystem start");
            bool success = true;

            if (null != this.SystemFiles)
            {
                foreach (ConfigFileTree.ConfigFolderDescription configFolderDescription in ConfigFolders)
                {
                    this.SystemFiles.AppendConfigFiles(configFolderDescription);
                }
            }
            else
            {
                this.lastErrorCode = LastErrorCode.ADDSYSTEMFILESERROR;
                success = false;
            }

            this.DevelopMessageSafe("InitializeSystem success");
            return success;
        }

        /// <summary>
        /// saves modified ini files only
        /// </summary>
        public void Save()
        {
            // Requires SystemFiles, ApplicationSettings and SettingsFiles to be loaded. Each
            // tree's LastErrors are collected right after that tree has saved.
            this.SystemFiles.SaveModified();
            this.ConfigFileLastErrors.AddRange(this.SystemFiles.LastErrors);
            // After this, a later InitializeBase on the same instance keeps nothing in the local
            // system folder unless the instance is a wrapper.
            this.CopyExclusionFiles = new List<string>();

            this.ApplicationSettings.SaveToConfigFile();
            this.SettingsFiles.SaveModified();
            this.ConfigFileLastErrors.AddRange(this.SettingsFiles.LastErrors);
        }

        /// <summary>
        /// returns the changed ini files of the system folder
        /// </summary>
        public List<ConfigFile> GetChangedConfigFiles()
        {
            // Looks only at files directly in SystemFiles; subtrees are ignored.
            // GetChangedConfigFilesRecursive covers the whole tree.
            List<ConfigFile> cfil = new List<ConfigFile>();
            foreach (ConfigFile cf in this.SystemFiles.ConfigFiles)
            {
                if (cf.FileOnDiskChanged)
                {
                    cfil.Add(cf);
                }
            }
            return cfil;
        }

        public List<ConfigFile> GetChangedConfigFilesRecursive()
        {
            List<ConfigFile> cfil = new List<ConfigFile>();
            this.GetChangedFilesRecursive(this.SystemFiles, cfil);
            return cfil;
        }

        /// <summary>
        /// Subtrees are visited before the tree's own files, so deeper files come first in the
        /// result list.
        /// </summary>
        private void GetChangedFilesRecursive(ConfigFileTree FileTree, List<ConfigFile> changedFiles)
        {
            foreach (ConfigFileTree cft in FileTree.ConfigFileSubTrees)
            {
                GetChangedFilesRecursive(cft, changedFiles);
            }
            foreach (ConfigFile cf in FileTree.ConfigFiles)
            {
                if (cf.FileOnDiskChanged)
                {
                    changedFiles.Add(cf);
                }
            }
        }
        /// <summary>
        /// Appends to the caller's list every file whose local and remote copies differ. MsgConnect
        /// is passed only in message-service mode, otherwise null, and TempFolder is always passed.
        /// Recursive controls whether subtrees are visited first.
        /// </summary>
        public void GetFilesDiffersLokalFromRemote(ConfigFileTree FileTree, List<ConfigFile> ChangedFiles, Boolean Recursive)
        {
            if (Recursive)
            {
                foreach (ConfigFileTree cft in FileTree.ConfigFileSubTrees)
                {
                    GetFilesDiffersLokalFromRemote(cft, ChangedFiles, Recursive);
                }
            }
            foreach (ConfigFile cf in FileTree.ConfigFiles)
            {
                if (!cf.RemoteAndLocalEqual(this.MsgServiceForSystemfolder ? this.MsgConnect : null, this.TempFolder))
                {
                    ChangedFiles.Add(cf);
                }
            }
        }

        /// <summary>
        /// returns a copy of the list of configfile errors
        /// </summary>
        /// <returns></returns>
        public List<ConfigFileError> GetConfigFileOperationErrors()
        {
            // ToList creates a new list, so callers can change it freely, but the ConfigFileError
            // objects in it are shared.
            List<ConfigFileError> cfe = this.ConfigFileLastErrors.ToList();
            return cfe;
        }

        /// <summary>
        /// finds the path of a directory identified by its name in the local system folder
        /// the found path is absolute
        /// </summary>
        /// <param name="dir"></param>
        /// <returns>directorypath</returns>
        public String FindPathOfLocalDirectory(String dir)
        {
            // dir is a search pattern, so wildcards match too. One hit returns its absolute path,
            // no hit returns an empty string, and several hits throw IOException. GetDirectories
            // throws if LocalSystemFolder does not exist.
            String[] dirs = Directory.GetDirectories(this.LocalSystemFolder, dir, SearchOption.AllDirectories);
            if (null != dirs && 1 == dirs.Length)
            {
                return dirs[0];
            }
            else if (null == dirs || 0 == dirs.Length)
            {
                return string.Empty; // evtl not found, sometime local sytem data are not installed
            }
            else
            {
                throw new IOException("The path of file " + dir + " could not be determined (there are more than one files with this name in local system-folder");
            }
        }

        /// <summary>
        /// not in \system directory, local application dir combine only
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public String GetApplicationPath(String filename)
        {
            // Path.Combine returns filename unchanged when it is already rooted.
            return Path.Combine(this.ApplicationFolder, filename);
        }
        /// <summary>
        /// not in \system-server but local
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public String GetLocalSystemPath(String filename)
        {
            return Path.Combine(this.LocalSystemFolder, filename);
        }
        /// <summary>
        /// finds the path of a file identified by its filename in the local system folder
        /// the found path is absolute
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>file path</returns>
        public String FindPathOfLocalFile(String filename)
        {
            // Same lookup as FindPathOfLocalDirectory, but for files matching the pattern anywhere
            // below LocalSystemFolder.
            String[] paths = Directory.GetFiles(this.LocalSystemFolder, filename, SearchOption.AllDirectories);
            if (null != paths && 1 == paths.Length)
            {
                return paths[0];
            }
            else if (null == paths || 0 == paths.Length)
            {
                return string.Empty; // evtl not found, sometime local sytem data are not installed

            }
            else
            {
                throw new IOException("The path of file " + filename + " could not be determined (there are more than one files with this name in local system-folder");
            }
        }
        #endregion

        #region internal logic
        /// <summary>
        /// Replaces one kind of placeholder per pass and calls itself again while any % remains.
        /// %APP_ID% and %APP_NAME% are replaced at every occurrence. Otherwise the first %NAME%
        /// pair is replaced by that environment variable, and an unset variable removes the text.
        /// Example: "%USERNAME%_%APP_ID%" with AppId 5 becomes "%USERNAME%_5", then the user name
        /// plus "_5".
        /// </summary>
        [Obsolete("now in Pelretro.Corelib")]
        private String getConfigIdent(String IdentDef)
        {
            String Ident = IdentDef;
            if (Ident.Contains("%APP_ID%"))
            {
                Ident = Ident.Replace("%APP_ID%", this.AppId.ToString());
            }
            else if (Ident.Contains("%APP_NAME%"))
            {
                Ident = Ident.Replace("%APP_NAME%", this.ApplicationName);
            }
            else if (Ident.Contains("%"))
            {
                Int32 pos1 = Ident.IndexOf("%");
                Int32 pos2 = Ident.IndexOf("%", pos1 + 1);
                if (pos1 < pos2)
                {
                    String result = Ident.Substring(pos1 + 1, pos2 - pos1 - 1);
                    Ident = Ident.Replace(Ident.Substring(pos1, pos2 - pos1 + 1), Environment.GetEnvironmentVariable(result));
                }
            }
            if (Ident.Contains("%"))
            {
                Ident = this.getConfigIdent(Ident);
            }
            return Ident;
        }

        /// <summary>
        /// Creates the settings folder when missing. Any exception is reported and turned into
        /// false.
        /// </summary>
        private Boolean CheckSettingsFolder()
        {
            try
            {
                if (!Directory.Exists(this.SettingsFolder))
                {
                    Directory.CreateDirectory(this.SettingsFolder);
                }
            }
            catch (Exception ex)
            {
                this.SupportMessageSafe(string.Format("Accessing settings folder exception: {0}", (object)EM_Exception.GetFullMessage(ex)));
                return false;
            }
            return true;
        }

        private Boolean CheckLocalSystemFolder()
        {
            try
            {
                if (!Directory.Exists(this.LocalSystemFolder))
                {
                    Directory.CreateDirectory(this.LocalSystemFolder);
                    // Checked again after creation so a folder that still does not appear is
                    // reported as an error rather than assumed.
                    if (!Directory.Exists(this.LocalSystemFolder))
                    {
                        this.SupportMessageSafe("ERROR: Local system folder does not exists");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                this.SupportMessageSafe("Accessing local system folder failed with exception: " + EM_Exception.GetFullMessage(ex));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies top-level files of the local system folder back to the server system folder.
        /// Subfolders are not searched. With OnlyModified, only files whose ConfigFile in
        /// SystemFiles reports FileOnDiskChanged are copied. Returns false if the folder check
        /// fails, the listing throws, or any single copy fails.
        /// </summary>
        private Boolean SaveSystemFiles(List<String> ExclusionFiles, Boolean OnlyModified)
        {
            this.DevelopMessageSafe("SaveSystemFiles start");
            bool success = true;
            if (!this.CheckLocalSystemFolder())
            {
                success = false;
            }
            List<String> exclusionFiles = ExclusionFiles ?? new List<string>();
            if (success)
            {
                try
                {
                    foreach (string item in Directory.GetFiles(this.localSystemFolder, "*.*"))
                    {
                        // Names are lowercased before the lookup, so exclusion entries only match
                        // when they are lowercase too. Files starting with "local." are never
                        // copied back.
                        if (!exclusionFiles.Contains(Path.GetFileName(item).ToLower()) && !Path.GetFileName(item).ToLower().StartsWith("local."))
                        {
                            bool changed = false;
                            ConfigFile cf = this.SystemFiles.GetConfigFileByFilename(item, false);
                            if ((null != cf) && cf.FileOnDiskChanged)
                            {
                                changed = true;
                            }
                            // The non-short-circuit | gives the same result as || here, since both
                            // operands are plain Booleans.
                            if (!OnlyModified | changed)
                            {
                                // The subfolder is BaseConfig's AppIdent, not the resolved
                                // AppIdent property. &= keeps processing the remaining files after
                                // a failure.
                                success &= this.saveSystemFile(item, this.BaseConfig.AppIdent);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.SupportMessageSafe(string.Format("copy system files exception: {0}", (object)EM_Exception.GetFullMessage(ex)));
                    success = false;
                }
            }
            this.DevelopMessageSafe("SaveSystemFiles done");
            return success;
        }
        /// <summary>
        /// The target is always the ident subfolder
        /// ServerSystemFolder\ServerSystemApplicationDir\IDSubfolder\filename. The shared file one
        /// level up is only used for comparison when no ident copy exists yet. With neither file
        /// present, the copy always happens.
        /// </summary>
        private bool saveSystemFile(string sourceFilename, string IDSubfolder)
        {
            bool success = true;
            try
            {
                string filename = Path.GetFileName(sourceFilename);
                string tmpTargetFilename = Path.Combine(this.ServerSystemFolder, this.ServerSystemApplicationDir, filename);
                string targetFilename = Path.Combine(this.ServerSystemFolder, this.ServerSystemApplicationDir, IDSubfolder, filename);
                String copyToFile = String.Empty;
                bool folderfileexists = File.Exists(tmpTargetFilename);
                if (File.Exists(targetFilename))
                {
                    if (this.cl.CheckNewerFile(targetFilename, sourceFilename))
                    {
                        copyToFile = targetFilename;
                    }
                }
                else if (folderfileexists)
                {
                    if (this.cl.CheckNewerFile(tmpTargetFilename, sourceFilename))
                    {
                        copyToFile = targetFilename;
                    }
                }
                else
                {
                    copyToFile = targetFilename;
                }

                // The ident subfolder is created even when no copy follows, so it exists after the
                // first call.
                if (!Directory.Exists(Path.Combine(this.ServerSystemFolder, this.ServerSystemApplicationDir, IDSubfolder)))
                {
                    Directory.CreateDirectory(Path.Combine(this.ServerSystemFolder, this.ServerSystemApplicationDir, IDSubfolder));
                }
                if (copyToFile != string.Empty)
                {
                    this.DevelopMessageSafe(string.Format("copy file from {0} back to {1}", (object)sourceFilename, (object)copyToFile));
                    this.cl.CopyFile(sourceFilename, copyToFile, true);
                }
                else
                {
                    this.DevelopMessageSafe(string.Format("copy file {0} back to system not necessary", (object)sourceFilename));
                }
            }
            catch (Exception ex)
            {
                this.SupportMessageSafe(string.Format("copy file back to system exception: {0}", (object)EM_Exception.GetFullMessage(ex)));
                success = false;
            }
            return success;
        }
        #endregion


        /// <summary>
        /// The three folder fields are set only in InitializeConfAndSettings and stay null before
        /// it.
        /// </summary>
        private String localSystemFolder;
        private String settingsFolder;
        private String printerFolder;
        private String moduleName = "";

        private string serverSystemFolderVersion;
        #region " IDisposable Support "
        private bool disposedValue;

        /// <summary>
        /// A using statement on a null resource skips Dispose, so members never created are ignored
        /// safely.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    using (this.SettingsFiles) { }
                    using (this.ApplicationSettings) { }
                    using (this.PrinterFiles) { }
                    using (this.SystemFiles) { }
                    using (this.DefaultsIni) { }
                    using (this.ProductsIni) { }
                }
            }
            // Set outside the check, so every call after the first does nothing.
            this.disposedValue = true;
        }

        public void Dispose()
        {
            // Always disposes the managed members.
            this.Dispose(true);
        }
        #endregion
    }

    /// <summary>
    /// holding a list of ConfigFiles which testing produce leed to an error
    /// </summary>
    public class ConfigFileError
    {
        /// <summary>
        /// The file whose check produced the errors listed in Errors.
        /// </summary>
        public ConfigFile AffectedFile { get; set; }
        public List<ConfigFile.LastErrorsEnum> Errors { get; set; }

        public ConfigFileError()
        {

        }
    }
}
