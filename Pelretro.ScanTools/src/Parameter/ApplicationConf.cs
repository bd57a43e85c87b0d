using System;
using System.IO;

namespace Pelretro.ScanTools.Parameter
{
    /// <summary>
    /// The keys of &lt;Application&gt;.conf. With the message service for the system folder the
    /// SystemFolder stays empty (the service names it).
    /// </summary>
    public class ApplicationConf
    {
        /// <summary>
        /// The temp folder used when the .conf names none; never empty, since BaseConfig sets it
        /// through a setter that checks it again.
        /// </summary>
        public static string DefaultTempDirectory = Path.Combine(Path.GetTempPath(), "Pelretro");

        public ParamList ParamList { get; private set; }

        public ApplicationConf(bool MsgServiceForSystemfolder)
        {
            ParamList = new ParamList()
            {
                new ParamDef("Application", "Version", string.Empty, false, ParamDef.ParamTypes.String, null),
                new ParamDef("Application", "ID", 0, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("System", "SystemFolder", string.Empty, false, ParamDef.ParamTypes.Folder, null),
                new ParamDef("System", "TempFolder", DefaultTempDirectory, false, ParamDef.ParamTypes.Folder, null),
                new ParamDef("System", "CfgIdent", "%APP_NAME%", false, ParamDef.ParamTypes.String, null),
                new ParamDef("Messaging", "Host", Pelretro.Messaging.MessagingConsts.LocalHost, false, ParamDef.ParamTypes.String, null),
                new ParamDef("Messaging", "Port", Pelretro.Messaging.MessagingConsts.DefaultPort, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("Messaging", "Port.License", Pelretro.Messaging.MessagingConsts.DefaultPort + 1, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("Messaging", "MaxWaitSecs", 30, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("Messaging", "MaxTries", 3, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("LogFile", "DebugLevel", 0, false, ParamDef.ParamTypes.Int32, null),
                new ParamDef("LogFile", "SupportLog.Local.Enable", true, false, ParamDef.ParamTypes.Boolean, null),
                new ParamDef("LogFile", "DevelopLog.Enable", false, false, ParamDef.ParamTypes.Boolean, null),
                new ParamDef("LogFile", "DevelopLog.Remote.Enable", false, false, ParamDef.ParamTypes.Boolean, null),
                new ParamDef("LogFile", "LocalLogFolder", string.Empty, false, ParamDef.ParamTypes.Folder, null),
            };
        }
    }
}
