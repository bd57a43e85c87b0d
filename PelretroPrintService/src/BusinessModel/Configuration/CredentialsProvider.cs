/*
 * Saves and loads the list of server connection credentials as a binary-serialized file named
 * Credentials in the configured directory. Passwords pass through StringProtectionService.Protect
 * on the way in and Unprotect on the way out, and the other fields are copied unchanged. Both
 * methods build new entries field by field, so the caller's objects are never modified.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Pelretro.PrintService.BusinessModel.Configuration
{
    public class CredentialsProvider
    {
        string baseApplicationConfigDirectory;

        public CredentialsProvider(string BaseApplicationConfigDirectory)
        {
            this.baseApplicationConfigDirectory = BaseApplicationConfigDirectory;
        }

        /// <summary>
        /// Get Path where Windows-Service searches for configfile
        /// </summary>
        private string CredentialsFilePath
        {
            // Creates the base directory on every access if it is missing, so both saving and
            // loading can assume it exists.
            get
            {
                string BaseFolder = baseApplicationConfigDirectory;
                if (!Directory.Exists(BaseFolder))
                {
                    Directory.CreateDirectory(BaseFolder);
                }
                string settingName = "Credentials";
                string filePath = Path.Combine(BaseFolder, settingName);
                return filePath;
            }
        }

        /// <summary>
        /// Replaces the whole file with the given list, without merging. Returns false if creating
        /// or writing the file fails. Encryption runs before the try, so errors from it reach the
        /// caller instead.
        /// </summary>
        public bool StoreCredentials(List<Credentials> Credentials)
        {
            var uncryptedList = new List<Credentials>();
            

            foreach (Credentials Credential in Credentials)
            {
                var row = new Credentials();
                row.Name = Credential.Name;
                row.IsActive = Credential.IsActive;
                row.ServerIP = Credential.ServerIP;
                row.Port = Credential.Port;
                row.UserName = Credential.UserName;
                row.AnonymAccess = Credential.AnonymAccess;
                // Empty or null passwords are stored as empty text without encryption. If Protect
                // hits a cryptographic error it returns null, and that null is what gets stored.
                row.Password = "";
                row.Client = Credential.Client;
                if (!string.IsNullOrEmpty(Credential.Password))
                {
                    row.Password = StringProtectionService.Protect(Credential.Password);
                }
                uncryptedList.Add(row);

                
            }
            FileStream fs = null;
            try
            {
                //Open the file for writing to it.
                fs = File.Create(CredentialsFilePath);

                var formatter = new BinaryFormatter();
                formatter.Serialize(fs, uncryptedList);
                
                
            }
            catch
            {
                return false;
            }

            finally
            {
                // The stream is closed on both the success and the false return.
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return true;
        }


        /// <summary>
        /// Returns an empty list when no file exists. Read and deserialization errors are not
        /// caught and reach the caller.
        /// </summary>
        public List<Credentials> GetCredentials()
        {
            var uncryptedList = new List<Credentials>();

            if (File.Exists(CredentialsFilePath))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                using (FileStream readStream = File.OpenRead(CredentialsFilePath))
                {
                    var deserialized = (List<Credentials>)binaryFormatter.Deserialize(readStream);

                    uncryptedList = new List<Credentials>();
                    foreach(Credentials Credential in deserialized)
                    {
                        var row = new Credentials();
                        row.Name = Credential.Name;
                        row.IsActive = Credential.IsActive;
                        row.ServerIP = Credential.ServerIP;
                        row.Port = Credential.Port;
                        row.UserName = Credential.UserName;
                        row.AnonymAccess = Credential.AnonymAccess;
                        row.Client = Credential.Client;
                        row.Password = "";
                        if (!string.IsNullOrEmpty(Credential.Password))
                        {
                            // A password that fails to decrypt comes back as null instead of
                            // throwing.
                            row.Password = StringProtectionService.Unprotect(Credential.Password);
                        }
                        uncryptedList.Add(row);
                    }
                }
            }
            return uncryptedList;
        }

    }
}
