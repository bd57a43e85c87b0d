using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pelretro.PrintService.BusinessModel.Configuration
{
    /// <summary>
    /// Class which provides the same Path to our proxy-settings-File and stores the settings;
    /// </summary>
    /// <typeparam name="T">Type of settings</typeparam>
    public class SettingsFileProvider<T>
    {
        string baseApplicationConfigDirectory;
        string settingsName = "";

        public SettingsFileProvider(string BaseApplicationConfigDirectory, string SettingsName)
        {
            this.baseApplicationConfigDirectory = BaseApplicationConfigDirectory;
            this.settingsName = SettingsName;
        }

        /// <summary>
        /// Get Path where Windows-Service searches for configfile
        /// </summary>
        private string ProxySettingsFilePath
        {
            get
            {
                string BaseFolder = baseApplicationConfigDirectory;
                if (!Directory.Exists(BaseFolder))
                {
                    Directory.CreateDirectory(BaseFolder);
                }
                string filePath = Path.Combine(BaseFolder, settingsName);
                return filePath;
            }
        }

        /// <summary>
        /// Returns the stored proxy settings
        /// </summary>
        /// <returns><see cref="ProxySettings"/> with proxy settings</returns>
        public T Get()
        {
            T settings;
            settings = default(T);

            if (File.Exists(ProxySettingsFilePath))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                using (FileStream readStream = File.OpenRead(ProxySettingsFilePath))
                {
                    settings = (T)binaryFormatter.Deserialize(readStream);
                }
            }

            return settings;
        }

        /// <summary>
        /// Store the given proxy settings
        /// </summary>
        /// <param name="Settings">ProxySettings to store</param>
        /// <returns>true if the proxy settings could be stored, false otherwise</returns>
        public bool StoreSettings(T Settings)
        {
            bool saveSucceded = false;
            FileStream fs = null;
            try
            {
                //Open the file for writing to it.
                fs = File.Create(this.ProxySettingsFilePath);

                var formatter = new BinaryFormatter();
                formatter.Serialize(fs, Settings);
                saveSucceded = true;
            }
            catch
            {
            }

            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return saveSucceded;
        }
    }
}
