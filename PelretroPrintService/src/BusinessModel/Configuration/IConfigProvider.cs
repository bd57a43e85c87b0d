/*
 * Declares the configuration contract: known printers, credential profiles with one active
 * profile, proxy settings, read-only defaults and paths, and calls to load, save, check for or
 * delete the stored configuration.
 */
using Pelretro.PrintService.BusinessModel.Print;
using System.Collections.Generic;

namespace Pelretro.PrintService.BusinessModel.Configuration
{
    public interface IConfigProvider
    {
        List<string> ConfiguredPrinters { get; set; }
        List<Credentials> CredentialsList { get; set; }

        Credentials GetActiveCredentials();
        bool SetActiveCredentials(string Profilename);

        ProxySettings ProxySettings { get; set; }

        bool SaveConfig();
        bool LoadConfig();

        /// <summary>
        /// The members from here on have no setters, so callers of this interface can only read
        /// them.
        /// </summary>
        string LogDirectory { get; }
        int MaxReconnectionTries { get; }
        string DefaultCredentialsName { get; }
        string DefaultCredentialsServerIp { get; }
        int DefaultCredentialsPort { get; }
        AppMode AppMode { get; }
        PrintDataType AppPrintDataType { get; }
        bool ConfigExists();
        bool DeleteConfig();

        string AppDataDirectory { get; }
    }
}
