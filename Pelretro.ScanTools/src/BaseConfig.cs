/*
 * Builds the program's configuration at start-up. It takes an application name, folder and version
 * from the entry assembly, or from the running process when there is none, and loads an
 * ApplicationConf for that folder and name. The constructor then stamps the version, makes sure
 * the temp folder exists, checks the server system folder unless told not to, saves, and derives
 * AppIdent. Afterwards the properties read straight through to sections of that ApplicationConf,
 * and the two folder setters re-run their checks on every assignment.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace Pelretro.ScanTools
{
    public class BaseConfig
    {
        /// <summary>
        /// Used only at the end of the constructor to derive AppIdent.
        /// </summary>
        readonly Pelretro.CoreLib coreLibPelretro = new Pelretro.CoreLib();
        /// <summary>
        /// When true, the server system folder check is skipped both in the constructor and in the
        /// ServerSystemFolder setter.
        /// </summary>
        readonly bool msgServiceForSystemfolder;
        public ApplicationConf ApplicationConf { get; private set; }

        public bool MsgServiceForSystemfolder { get => msgServiceForSystemfolder; }
        public BaseConfig() : this(false)
        {
        }
        public BaseConfig(bool MsgServiceForSystemfolder)
        {
            string VersionString = "";
            this.msgServiceForSystemfolder = MsgServiceForSystemfolder;

            var executingAssembly = Assembly.GetEntryAssembly();

            // GetEntryAssembly can return null, in which case the running process supplies the
            // name, folder and version instead.
            if (executingAssembly == null)
            {
                string strProcess = Process.GetCurrentProcess().ProcessName;

                // Only the text after the last dot is kept, so a process named
                // Pelretro.ScanTools.Viewer yields Viewer, while a name without dots is used
                // whole.
                if (strProcess.LastIndexOf('.') != -1)
                {
                    ApplicationName = strProcess.Substring(strProcess.LastIndexOf('.') + 1);
                }
                else
                {
                    ApplicationName = strProcess;
                }
                ApplicationFolder = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                VersionString = Process.GetCurrentProcess().MainModule.FileVersionInfo.FileVersion;
            }
            else
            {
                AssemblyName name = executingAssembly.GetName();
                
                // Same last-dot rule as for the process name, applied to the assembly's simple
                // name.
                if (name.Name.LastIndexOf('.') != -1)
                {
                    ApplicationName = name.Name.Substring(name.Name.LastIndexOf('.') + 1);
                }else
                {
                    ApplicationName = name.Name;
                }
                ApplicationFolder = System.IO.Path.GetDirectoryName(executingAssembly.Location);
                VersionString = name.Version.ToString();
            }
            // ApplicationConf must exist before the checks below, because TempFolder and
            // ServerSystemFolder read and write through it.
            this.ApplicationConf = new ApplicationConf(ApplicationFolder, ApplicationName, MsgServiceForSystemfolder);
            this.ConfigFileName = this.ApplicationConf.Filename;
            // The running version replaces whatever version the loaded configuration held. Save
            // then persists it together with any folder defaults filled in by the checks, whose
            // results are ignored here.
            this.ApplicationConf.Application.Version = VersionString;
            CheckTempFolder();
            if (!MsgServiceForSystemfolder)
            {
                CheckServerSystemFolder();
            }
            this.ApplicationConf.Save();

            // Computed last because it reads CfgIdent and AppId from the configuration. The module
            // constructors append to it afterwards.
            AppIdent = coreLibPelretro.GetConfigIdent(CfgIdent, string.Empty, ApplicationName, AppId);
        }

        public BaseConfig(string ModuleName) : this(false)
        {
            // A non-empty module name turns an identity X into X_ModuleName, while an empty name
            // leaves it unchanged.
            if (ModuleName.Length > 0) AppIdent = AppIdent + "_" + ModuleName;
        }

        public BaseConfig(string ModuleName, bool MsgServiceForSystemfolder) : this(MsgServiceForSystemfolder)
        {
            if (ModuleName.Length > 0) AppIdent = AppIdent + "_" + ModuleName;
        }

        public string ConfigFileName { get; private set; }
        public string ApplicationName { get; private set; }
        public string ApplicationFolder { get; private set; }
        public string AppIdent { get; private set; }

        /// <summary>
        /// Falls back to the default temp directory when none is configured and creates the folder
        /// if it is missing. Any exception yields false. The fallback assignment goes through the
        /// TempFolder setter, which calls this method again with the new value.
        /// </summary>
        public bool CheckTempFolder()
        {
            try
            {
                if (string.IsNullOrEmpty(TempFolder))
                {
                    TempFolder = Parameter.ApplicationConf.DefaultTempDirectory;
                }

                if (!Directory.Exists(TempFolder))
                {
                    Directory.CreateDirectory(TempFolder);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Unlike the temp check, an empty log folder gets no default and simply returns false.
        /// Otherwise a missing folder is created.
        /// </summary>
        public bool CheckLocalLogFolder()
        {
            try
            {
                if (string.IsNullOrEmpty(LocalLogFolder))
                {
                    return false;
                }

                if (!Directory.Exists(LocalLogFolder))
                {
                    Directory.CreateDirectory(LocalLogFolder);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Fills in C:\Pelretro\system when no folder is configured but never creates it, so a
        /// missing directory returns false. The assignment passes through the setter, which repeats
        /// this check unless MsgServiceForSystemfolder is set.
        /// </summary>
        public bool CheckServerSystemFolder()
        {
            try
            {
                if (string.IsNullOrEmpty(ServerSystemFolder))
                {
                    ServerSystemFolder = string.Format("{0}\\{1}", "C:\\Pelretro", "system");
                }

                if (!Directory.Exists(ServerSystemFolder))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        public int AppId { get => this.ApplicationConf.Application.AppId; }

        public string Version
        {
            get => this.ApplicationConf.Application.Version;
            set => this.ApplicationConf.Application.Version = value;
        }

        public string TempFolder
        {
            get => this.ApplicationConf.PelretroSystem.TempFolder;
            // Each assignment immediately runs CheckTempFolder, so setting a new path also creates
            // that directory. The check's result is discarded.
            set
            {
                this.ApplicationConf.PelretroSystem.TempFolder = value;
                CheckTempFolder();
            }
        }
        public string ServerSystemFolder
        {
            get => this.ApplicationConf.PelretroSystem.SytemFolder;
            set
            {
                this.ApplicationConf.PelretroSystem.SytemFolder = value;
                if (!MsgServiceForSystemfolder)
                {
                    CheckServerSystemFolder();
                }
            }
        }
        public string CfgIdent { get => this.ApplicationConf.PelretroSystem.CfgIdent; }

        /// <summary>
        /// These remaining properties are read-only views of the messaging and log-file sections of
        /// ApplicationConf.
        /// </summary>
        public string Host { get => this.ApplicationConf.Messaging.Host; }
        public int Port { get => this.ApplicationConf.Messaging.Port; }
        public int PortLicense { get => this.ApplicationConf.Messaging.PortLicense; }
        public int MaxWaitSeconds { get => this.ApplicationConf.Messaging.MaxWaitSeconds; }
        public int MaxTries { get => this.ApplicationConf.Messaging.MaxTries; }
        public int DebugLevel { get => this.ApplicationConf.LogFile.DebugLevel; }
        public string LocalLogFolder { get => this.ApplicationConf.LogFile.LocalLogFolder; }
        public bool SupportLocalLogEnabled { get => this.ApplicationConf.LogFile.SupportLogLocalEnabled; }
        public bool DevelopLogEnabled { get => this.ApplicationConf.LogFile.DevelopLogEnabled; }
        public bool DevelopRemoteLogEnabled { get => this.ApplicationConf.LogFile.DevelopLogRemoteEnabled; }
    }
}
