using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using Pelretro.PrintService.BusinessModel.Print;

namespace Pelretro.PrintService.BusinessModel.Configuration
{
    /// <summary>
    /// The program's configuration: login profiles (CredentialsProvider), proxy settings and
    /// configured printers (SettingsFileProvider) stored in AppDataDirectory, and the settings of
    /// the exe's App.config (appSettings).
    /// </summary>
    public class ConfigManager : IConfigProvider
    {
        private const string ProxySettingsName = "ProxySettings";
        private const string ConfiguredPrintersName = "ConfiguredPrinters";
        private const string CredentialsName = "Credentials";

        public List<string> ConfiguredPrinters { get; set; } = new List<string>();
        public List<Credentials> CredentialsList { get; set; } = new List<Credentials>();
        public ProxySettings ProxySettings { get; set; } = new ProxySettings();

        public string AppDataDirectory
        {
            get
            {
                string directory = setting("AppDataDirectory", "");
                if (string.IsNullOrEmpty(directory))
                {
                    directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Pelretro", "PrintService");
                }
                return directory;
            }
        }

        public string LogDirectory
        {
            get
            {
                string directory = setting("LogDirectory", "");
                return string.IsNullOrEmpty(directory) ? Path.Combine(AppDataDirectory, "Log") : directory;
            }
        }

        public int MaxReconnectionTries => int.Parse(setting("MaxReconnectionTries", "5"));
        public string DefaultCredentialsName => setting("DefaultCredentialsName", "Pelretro");
        public string DefaultCredentialsServerIp => setting("DefaultCredentialsServerIp", "127.0.0.1");
        public int DefaultCredentialsPort => int.Parse(setting("DefaultCredentialsPort", "8631"));
        public AppMode AppMode => (AppMode)Enum.Parse(typeof(AppMode), setting("AppMode", "PKD"), true);
        public PrintDataType AppPrintDataType => (PrintDataType)Enum.Parse(typeof(PrintDataType), setting("AppPrintDataType", "IMAGE"), true);

        public bool ConfigExists()
        {
            return File.Exists(Path.Combine(AppDataDirectory, CredentialsName));
        }

        public bool LoadConfig()
        {
            try
            {
                CredentialsList = new CredentialsProvider(AppDataDirectory).GetCredentials();
                ProxySettings = new SettingsFileProvider<ProxySettings>(AppDataDirectory, ProxySettingsName).Get() ?? new ProxySettings();
                ConfiguredPrinters = new SettingsFileProvider<List<string>>(AppDataDirectory, ConfiguredPrintersName).Get() ?? new List<string>();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SaveConfig()
        {
            bool credentialsSaved = new CredentialsProvider(AppDataDirectory).StoreCredentials(CredentialsList);
            bool proxySaved = new SettingsFileProvider<ProxySettings>(AppDataDirectory, ProxySettingsName).StoreSettings(ProxySettings);
            bool printersSaved = new SettingsFileProvider<List<string>>(AppDataDirectory, ConfiguredPrintersName).StoreSettings(ConfiguredPrinters);
            return credentialsSaved && proxySaved && printersSaved && ConfigExists();
        }

        public bool DeleteConfig()
        {
            try
            {
                foreach (string name in new[] { CredentialsName, ProxySettingsName, ConfiguredPrintersName })
                {
                    File.Delete(Path.Combine(AppDataDirectory, name));
                }
                return !ConfigExists();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Credentials GetActiveCredentials()
        {
            return CredentialsList.Find(credentials => credentials.IsActive);
        }

        public bool SetActiveCredentials(string Profilename)
        {
            if (!CredentialsList.Exists(credentials => credentials.Name == Profilename))
            {
                return false;
            }
            foreach (Credentials credentials in CredentialsList)
            {
                credentials.IsActive = credentials.Name == Profilename;
            }
            return true;
        }

        private static string setting(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            return value == null ? defaultValue : Environment.ExpandEnvironmentVariables(value);
        }
    }
}
