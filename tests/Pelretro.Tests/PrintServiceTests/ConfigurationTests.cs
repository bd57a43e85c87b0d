// A damaged configuration is reported by LoadConfig, so Program.Main offers to delete it;
// SaveConfig reports login profiles it could not write; a system proxy setting that has no proxy for the server.
using System;
using System.IO;
using Pelretro.PrintService.BusinessModel.Communication;
using Pelretro.PrintService.BusinessModel.Configuration;
using Xunit;

namespace Pelretro.Tests.PrintServiceTests
{
    public class ConfigurationTests
    {
        // runs a test on a saved configuration of one profile, in a data folder of its own
        private static void withSavedConfig(Action<ConfigManager> test)
        {
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string folder = Path.Combine(Path.GetTempPath(), "ps-config-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            try
            {
                var config = new ConfigManager();
                config.CredentialsList.Add(new Credentials { Name = "test", IsActive = true, ServerIP = "127.0.0.1", Port = 8631, AnonymAccess = true });
                Assert.True(config.SaveConfig());
                test(config);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                try { Directory.Delete(folder, true); } catch { }
            }
        }

        [Fact]
        public void DamagedConfigurationFailsToLoadAndIsDeleted()
        {
            withSavedConfig(config =>
            {
                Assert.True(new ConfigManager().LoadConfig());

                foreach (string file in Directory.GetFiles(config.AppDataDirectory))
                    File.WriteAllBytes(file, new byte[] { 1, 2, 3, 0xFF });
                var damaged = new ConfigManager();
                Assert.True(damaged.ConfigExists());
                Assert.False(damaged.LoadConfig());
                Assert.True(damaged.DeleteConfig());
                Assert.False(damaged.ConfigExists());
            });
        }

        [Fact]
        public void SaveConfigReportsLoginProfilesThatCouldNotBeWritten()
        {
            withSavedConfig(config =>
            {
                config.CredentialsList.Add(new Credentials { Name = "other", ServerIP = "127.0.0.1", Port = 8632, AnonymAccess = true });
                // the profiles file is being read meanwhile: it cannot be written
                using (File.OpenRead(Path.Combine(config.AppDataDirectory, "Credentials")))
                    Assert.False(config.SaveConfig());
            });
        }

        // "System" with no proxy for the server (none set, or the server bypassed) connects directly
        [Fact]
        public void SystemProxyWithoutAProxyForTheServerIsNoProxy()
        {
            Assert.Null(ProxyFactory.Get(new ProxySettings { ProxyType = ProxySettings.ProxyTypes.System }, new Uri("http://127.0.0.1:8631/")));
        }
    }
}
