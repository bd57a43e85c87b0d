/*
 * Encrypts and decrypts strings with the Windows Data Protection API at machine scope, with UTF-8
 * text on one side and Base64 ciphertext on the other. Both calls must use the same entropy array,
 * and any cryptographic failure is written to the console and returned as null.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Pelretro.PrintService.BusinessModel.Configuration
{
    public static class StringProtectionService
    {
        /// <summary>
        /// Passed as extra entropy to both Protect and Unprotect; changing it makes previously
        /// stored values fail to decrypt.
        /// </summary>
        private static byte[] s_aditionalEntropy = { 0x00, 0x00, 0x00, 0x00, 0x00 };

        public static string Protect(string Data)
        {
            // Encrypt the byte array containing the data.
            try
            {
                return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Data), s_aditionalEntropy, DataProtectionScope.LocalMachine));
            }
            catch (CryptographicException e)
            {
                Console.WriteLine("Data was not encrypted. An error occurred.");
                Console.WriteLine(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Only CryptographicException is caught, so input that is not valid Base64 throws
        /// FormatException to the caller.
        /// </summary>
        public static string Unprotect(string Base64String)
        {
            try
            {
                // Decrypt the byte array.
                var bytes = ProtectedData.Unprotect(Convert.FromBase64String(Base64String), s_aditionalEntropy, DataProtectionScope.LocalMachine);
                // Return the decrypted byte array.
                return Encoding.UTF8.GetString(bytes);

            }
            catch (CryptographicException e)
            {
                Console.WriteLine("Data was not decrypted. An error occurred.");
                Console.WriteLine(e.ToString());
                return null;
            }
        }
    }
}
