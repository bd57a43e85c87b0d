/*
 * Encrypts and decrypts byte arrays with Rijndael keys unlocked per license version, and reports
 * which versions are unlocked. CreateKeysAndVectors must run first. It turns a string of
 * three-digit decimal codes into bytes, decrypts them with the Rijndael instance built in the
 * constructor, and splits the text on '|' into a license version followed by version/key/IV
 * triples. EncryptArray and DecryptArray look up the triple whose version matches
 * case-insensitively and build a new Rijndael per call. Their packed format is a zero-filled
 * 64-byte text header "Version=...|text", one pad-count byte, then ciphertext.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Pelretro.Messaging
{
    public class LicenseManagement : IDisposable
    {
        /// <summary>
        /// License version from the first '|' field of the decoded license text; null until
        /// CreateKeysAndVectors runs.
        /// </summary>
        private string szLicVersion;
        /// <summary>
        /// Version names in the same order as straLicenseKeysVectors; stays empty until a license
        /// is loaded, so GetMaxLicenseVersion then returns "".
        /// </summary>
        private string[] slLicenseVersions = new string[0];
        /// <summary>
        /// IV and key slices are filled from baKeyAndVectorTable by MakeLicenseVectorAndKey; the
        /// 830 pair configures clRijndael.
        /// </summary>
        private byte[] baRijndaelIV830 = new byte[16];
        private byte[] baRijndaelKey830 = new byte[32];
        private byte[] baRijndaelIV831 = new byte[16];
        private byte[] baRijndaelKey831 = new byte[32];
        /// <summary>
        /// Used only by DecryptLics to decode the license string; released and set to null in
        /// Dispose.
        /// </summary>
        private Rijndael clRijndael;

        /// <summary>
        /// One entry per unlocked version, searched linearly, so the first entry with a matching
        /// version wins.
        /// </summary>
        private STRLicenseKeysVectors[] straLicenseKeysVectors = new STRLicenseKeysVectors[0];

        /// <summary>
        /// Source table for the fixed key and IV slices, read at offsets 528, 736, 1088 and 1312.
        /// </summary>
        private byte[] baKeyAndVectorTable = new byte[1568];

        /// <summary>
        /// MakeLicenseVectorAndKey runs first so the arrays assigned as Key and IV already hold the
        /// table bytes.
        /// </summary>
        public LicenseManagement()
        {
            MakeLicenseVectorAndKey();
            clRijndael = Rijndael.Create();
            // Sizes are set before Key and IV so they match the lengths: 32 bytes give 256 bits
            // and 16 bytes give 128 bits; with no padding, DecryptLics input must fill whole
            // 16-byte blocks.
            clRijndael.KeySize = baRijndaelKey830.Length * 8;
            clRijndael.BlockSize = baRijndaelIV830.Length * 8;
            clRijndael.Key = baRijndaelKey830;
            clRijndael.IV = baRijndaelIV830;
            clRijndael.Padding = PaddingMode.None;
        }

        /// <summary>
        /// Diese Routine verschlüsselt den übergebenen Bytearray mit der entsprechenden
        /// Version-Nummer.
        /// </summary>
        /// <param name="InArray">Bytearray, der verschlüsselt werden soll</param>
        /// <param name="Version">Version, die für die Verschlüsselung verwendet werden soll (ist 
        /// der Parameter "Version" leer, wird der zuletzt gelesene Verschlüsselungsschlüssel verwendet)/param>
        /// <param name="Text">Sonstiger Text (bei der Verschlüsselung wird der erfasste Text in einen String konvertiert)</param>
        /// <returns>Verschlüsselter Bytearray</returns>
        public byte[] EncryptArray(byte[] InArray, string Version, string Text)
        {
            byte ByteCount;
            byte[] OutArray, Save;
            string szCommand;
            byte[] WriteArray;
            int i;                  //lfd. Nummer (Byte)

            // Counts the pad bytes needed to reach a multiple of 16. For example, length 20 gives
            // 20 % 16 = 4, so 12 pad bytes; length 32 gives 16, which is reset to 0, and so does
            // an empty input.
            ByteCount = Convert.ToByte(16 - InArray.Length % 16);

            // kein Füllen wenn teilbar
            if (ByteCount == 16)
            {
                ByteCount = 0;
            }

            OutArray = new byte[InArray.Length + ByteCount];

            // Array zur Menge 16 / 32 / 48 / 64 etc. erhöhen        
            Array.Copy(InArray, OutArray, InArray.Length);

            // Pads from the end backwards with byte 32, the space character code.
            for (i = 0; i < ByteCount; i++)
            {
                OutArray[OutArray.Length - 1 - i] = 32;
            }

            // Version ermitteln, um festzustellen, ob die gewünschte
            // Lizenzversion freigeschalten ist
            Save = new byte[0];
            // A version with no matching entry leaves Save empty, so the result is the 65-byte
            // header alone.
            for (i = 0; i < straLicenseKeysVectors.Length; i++)
            {
                if (Version.ToUpper() == straLicenseKeysVectors[i].sVersion.ToUpper())
                {
                    // Key size and block size come from the entry's arrays, which
                    // CreateKeysAndVectors always parses to 32 and 16 bytes.
                    Rijndael rijndael2 = Rijndael.Create();
                    rijndael2.KeySize = straLicenseKeysVectors[i].aKey.Length * 8;
                    rijndael2.BlockSize = straLicenseKeysVectors[i].aInitVector.Length * 8;
                    rijndael2.Key = straLicenseKeysVectors[i].aKey;
                    rijndael2.IV = straLicenseKeysVectors[i].aInitVector;
                    rijndael2.Padding = PaddingMode.None;

                    Save = Encrypt(OutArray, rijndael2);
                    break;
                }
            }

            // For example, Version "1.0" and Text "abc" give the 15-character "Version=1.0|abc".
            szCommand = "Version=" + Version + "|" + Text;

            // The header is 65 bytes: text in bytes 0 to 62, byte 63 always zero because at most
            // 63 characters are written, and the pad count at byte 64.
            WriteArray = new byte[65 + Save.Length];
            Array.Clear(WriteArray, 0, WriteArray.Length);

            for (i = 0; i < Math.Min(63, szCommand.Length); i++)
            {
                // Convert.ToByte throws OverflowException for characters above code 255;
                // characters past the 63rd are dropped.
                WriteArray[i] = Convert.ToByte(szCommand[i]);
            }

            // Stored so DecryptArray can trim the same number of bytes after decrypting.
            WriteArray[64] = ByteCount;
            Array.Copy(Save, 0, WriteArray, 65, Save.Length);
            return WriteArray;
        }

        /// <summary>
        /// Diese Routine entschlüsselt den übergebenen Bytearray, ermittelt den verwendeten
        /// Schlüssel und den erfassten Text.
        /// </summary>
        /// <param name="InArray">Bytearray zum Entschlüsseln</param>
        /// <param name="Version">Bei diesem Parameter wird die ggf. im InArray enthaltene 
        /// Versionsnummer initialisiert (Parameter wird außerdem dafür verwendet, den für 
        /// den Verschlüsselungsschlüssel gültigen Vektor und den Verschlüsselungsschlüssel zu finden)</param>
        /// <param name="Text">Bei diesem Patameter wird ein ggf. erfasster Zusatztext (in Stringform) 
        /// wiedergegeben.</param>
        /// <returns>Entschlüsselter Bytearray</returns>
        public byte[] DecryptArray(byte[] InArray, out string Version, out string Text)
        {
            Text = "";
            Version = "";
            byte ByteCount = 0;
            byte[] Save = new byte[0];
            byte[] NewArray;
            string[] Info;

            // Only inputs longer than 66 bytes are parsed as header plus ciphertext; shorter
            // non-empty input is returned as a copy with empty Version and Text, and empty input
            // returns an empty array.
            if (InArray.Length > 66)
            {
                int i = 0;
                string szCommand = "";
                // Reads at most 64 header bytes as characters, stopping at the first zero byte.
                while (i < 64 && InArray[i] != 0 && i < InArray.Length)
                {
                    szCommand = szCommand + ((char)InArray[i]).ToString();
                    i++;
                }

                Info = szCommand.Split('|');
                if (Info != null)
                {
                    // The prefix test ignores case; Version comes back upper-cased with "VERSION="
                    // removed, e.g. "Version=1.0a" becomes "1.0A".
                    Version = Info[0];
                    if (Version.ToUpper().StartsWith("VERSION="))
                    {
                        Version = Version.ToUpper().Replace("VERSION=", "");
                        if (Info.Length > 1)
                        {
                            // Only the second '|' segment is returned, so text that itself held
                            // '|' is cut at its first '|'.
                            Text = Info[1];
                        }

                        if (InArray.Length > 64)
                        {
                            // Always reached here because the input is longer than 66 bytes.
                            ByteCount = InArray[64];
                        }

                        // If no entry matches, Save stays empty, yet Version and Text keep the
                        // parsed header values.
                        for (i = 0; i < straLicenseKeysVectors.Length; i++)
                        {
                            if (Version.ToUpper() == straLicenseKeysVectors[i].sVersion.ToUpper())
                            {
                                // The ciphertext is everything after the 65-byte header.
                                NewArray = new byte[InArray.Length - 65];
                                Array.Copy(InArray, 65, NewArray, 0, InArray.Length - 65);

                                Rijndael rijndael2 = Rijndael.Create();
                                rijndael2.KeySize = straLicenseKeysVectors[i].aKey.Length * 8;
                                rijndael2.BlockSize = straLicenseKeysVectors[i].aInitVector.Length * 8;
                                rijndael2.Key = straLicenseKeysVectors[i].aKey;
                                rijndael2.IV = straLicenseKeysVectors[i].aInitVector;
                                rijndael2.Padding = PaddingMode.None;

                                Save = Decrypt(NewArray, rijndael2);
                                // Drops the pad bytes added by EncryptArray; e.g. 32 decrypted
                                // bytes with pad count 12 become 20.
                                Array.Resize(ref Save, Save.Length - ByteCount);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // A header without the "Version=" prefix means the input is treated as
                        // plain data and returned unchanged.
                        Array.Resize(ref Save, InArray.Length);
                        Array.Copy(InArray, 0, Save, 0, InArray.Length);
                        Version = "";
                        Text = "";
                    }
                }
            }
            else if (InArray.Length > 0)
            {
                Array.Resize(ref Save, InArray.Length);
                Array.Copy(InArray, 0, Save, 0, InArray.Length);
                Version = "";
                Text = "";
            }

            return Save;
        }

        /// <summary>
        /// Diese Routine behandelt alle in einem String enthaltenen Lizenz-Versions-Nummern
        /// und ermittelt den höchsten Wert.
        /// </summary>       
        /// <returns>Höchste Nummer der enthaltenen Lizenzversion</returns>
        public string GetMaxLicenseVersion()
        {
            // Returns "" when no version is loaded or when every version compares equal to
            // 0.0.0.0.
            string szMaxLic = "";
            int[] VerMax = new int[4];
            string[] Ver;
            bool dummy;
            int i;

            for (int j = 0; j < slLicenseVersions.Length; j++)
            {
                dummy = false;
                int[] VerSep = new int[4];
                // Each version splits on '.' into at most four integer parts; missing parts stay 0
                // and extra parts are ignored, and Convert.ToInt32 throws FormatException on a
                // non-numeric part.
                Ver = slLicenseVersions[j].Split('.');
                for (i = 0; i < Math.Min(4, Ver.Length); i++)
                {
                    VerSep[i] = Convert.ToInt32(Ver[i]);
                }

                // Compares part by part from the left. For example, "2.1" as [2,1,0,0] beats
                // "2.0.5" as [2,0,5,0] at the second part.
                if (VerSep[0] > VerMax[0])
                {
                    dummy = true;
                }
                else if (VerSep[0] == VerMax[0])
                {
                    if (VerSep[1] > VerMax[1])
                    {
                        dummy = true;
                    }
                    else if (VerSep[1] == VerMax[1])
                    {
                        if (VerSep[2] > VerMax[2])
                        {
                            dummy = true;
                        }
                        else if (VerSep[2] == VerMax[2])
                        {
                            if (VerSep[3] > VerMax[3])
                            {
                                dummy = true;
                            }
                        }
                    }
                }

                // Only a strictly greater version replaces the maximum, so among equal versions
                // the earliest string is kept.
                if (dummy)
                {
                    for (i = 0; i < VerMax.Length; i++)
                    {
                        VerMax[i] = VerSep[i];
                    }

                    szMaxLic = slLicenseVersions[j];
                }
            }

            return szMaxLic;
        }

        /// <summary>
        /// Diese Routine übergibt die Versionsnummer der aktuellen Lizenz
        /// </summary>
        public string GetLicVersion()
        {
            return szLicVersion;
        }

        /// <summary>
        /// Diese Routine übergibt eine Array für die freigeschalteten Lizenzversionen
        /// </summary>
        public string[] GetLicenseVersions()
        {
            // Returns the internal array itself, so a caller changing its elements changes this
            // object's list.
            return slLicenseVersions;
        }

        #region Methoden für die Entschlüsselung der Lizenzdateien
        /// <summary>
        /// Decoded bytes map one-to-one to characters before splitting on '|'.
        /// </summary>
        public void CreateKeysAndVectors(string Crypted)
        {
            byte[] Decoded = DecryptLics(Crypted);
            string szDecoded = "";
            for (int i = 0; i < Decoded.Length; i++)
            {
                szDecoded = szDecoded + ((char)Decoded[i]).ToString();
            }

            string[] sPart = szDecoded.Split('|');

            szLicVersion = sPart[0];

            // With a single part, only szLicVersion changes and any previously loaded entries
            // stay.
            if (sPart.Length > 1)
            {
                // Entry count is (parts - 1) / 3, so an incomplete trailing triple is ignored;
                // e.g. 8 parts give 2 entries.
                straLicenseKeysVectors = new STRLicenseKeysVectors[(sPart.Length - 1) / 3];
                slLicenseVersions = new string[(sPart.Length - 1) / 3];
                for (int i = 0; i < (sPart.Length - 1) / 3; i++)
                {
                    straLicenseKeysVectors[i].sVersion = sPart[i * 3 + 1];
                    straLicenseKeysVectors[i].sKey = sPart[i * 3 + 2];
                    straLicenseKeysVectors[i].sInitVector = sPart[i * 3 + 3];
                    // The key hex is parsed into 32 bytes and the IV hex into 16 bytes; shorter
                    // hex leaves trailing zero bytes.
                    straLicenseKeysVectors[i].aKey = HexStringToByteArray(sPart[i * 3 + 2], 32);
                    straLicenseKeysVectors[i].aInitVector = HexStringToByteArray(sPart[i * 3 + 3], 16);

                    slLicenseVersions[i] = sPart[i * 3 + 1];
                }
            }
        }

        /// <summary>
        /// Diese Routine entschlüsselt die Lizenzdatei
        /// </summary>
        /// <param name="enc">Bytearray, das entschlüsselt werden soll</param>
        /// <param name="rijndael">Rijndael-Schlüssel, der für die Entschlüsselung verwendet 
        /// werden soll</param>
        /// <returns>Entschlüsselter Bytearray</returns>
        private byte[] Decrypt(byte[] enc, Rijndael rijndael)
        {
            // CryptoStream is closed before ToArray so the final block is flushed into the memory
            // stream.
            using (var memoryStream = new MemoryStream())
            {
                var cryptoStream = new CryptoStream(memoryStream, rijndael.CreateDecryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(enc, 0, enc.Length);
                cryptoStream.Close();
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Diese Routine verschlüsselt die Lizenzdatei
        /// </summary>
        /// <param name="dec">Bytearray, das verschlüsselt werden soll</param>
        /// <param name="rijndael">Rijndael-Schlüssel, der für die Verschlüsselung verwendet 
        /// werden soll</param>
        /// <returns>Verschlüsselter Bytearray</returns>
        private byte[] Encrypt(byte[] dec, Rijndael rijndael)
        {
            // Same flow as Decrypt; closing the CryptoStream writes the last block before the
            // memory stream is read.
            using (var memoryStream = new MemoryStream())
            {
                var cryptoStream = new CryptoStream(memoryStream, rijndael.CreateEncryptor(), CryptoStreamMode.Write);
                cryptoStream.Write(dec, 0, dec.Length);
                cryptoStream.Close();
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Diese Routine entschlüsselt die Lizenzdatei
        /// </summary>
        /// <param name="sIn">String, der entschlüsselt werden soll</param>
        /// <returns>Entschlüsselter Bytearray</returns>
        private byte[] DecryptLics(string sIn)
        {
            // Each three characters are one decimal byte value, e.g. "072101" gives 72 and 101;
            // leftover characters beyond a multiple of three are ignored, and values above 255
            // throw OverflowException.
            byte[] baEnc = new byte[sIn.Length / 3];
            int iPos = 0;
            string sSingle = "";
            for (int i = 0; i < sIn.Length / 3; i++)
            {
                sSingle = sSingle + sIn[iPos] + sIn[iPos + 1] + sIn[iPos + 2];
                baEnc[i] = Convert.ToByte(sSingle);
                sSingle = "";
                iPos = iPos + 3;
            }

            // Decoded with clRijndael, so this fails with a NullReferenceException after Dispose.
            return Decrypt(baEnc, clRijndael);
        }

        /// <summary>
        /// Diese Routine wandelt eine hexadezimale Zeichenfolge in einen Bytearray
        /// </summary>
        /// <param name="szIn">Hexadezimale Zeichenfolge, die konvertiert werden soll</param>
        /// <param name="iLen">Längeneinstellung des Bytearrays</param>
        /// <returns>Konvertierter Bytearray</returns>
        private byte[] HexStringToByteArray(string szIn, int iLen)
        {
            // Two hex characters per byte, up to iLen bytes. For example, "0aFF" with iLen 4 gives
            // 0x0A, 0xFF, 0, 0; an odd final character is ignored.
            byte[] baBytes = new byte[iLen];
            string sSingle = "";
            for (int i = 0; i < Math.Min(baBytes.Length, szIn.Length / 2); i++)
            {
                sSingle = sSingle + szIn[2 * i] + szIn[2 * i + 1];
                baBytes[i] = byte.Parse(sSingle, System.Globalization.NumberStyles.HexNumber);
                sSingle = "";
            }

            return baBytes;
        }

        /// <summary>
        /// Diese Routine zerlegt die Lizenzdatei und initialisiert die Vektoren und 
        /// den Schlüssel für die Entschlüsselung
        /// </summary>
        private void MakeLicenseVectorAndKey()
        {
            // Copies fixed-offset slices of the table into the four key and IV arrays; only the
            // constructor calls it.
            for (int i = 0; i < baRijndaelIV830.Length; i++)
            {
                baRijndaelIV830[i] = baKeyAndVectorTable[i + 1088];
            }

            for (int i = 0; i < baRijndaelKey830.Length; i++)
            {
                baRijndaelKey830[i] = baKeyAndVectorTable[i + 528];
            }

            for (int i = 0; i < baRijndaelIV831.Length; i++)
            {
                baRijndaelIV831[i] = baKeyAndVectorTable[i + 1312];
            }

            for (int i = 0; i < baRijndaelKey831.Length; i++)
            {
                baRijndaelKey831[i] = baKeyAndVectorTable[i + 736];
            }
        }

        #endregion Methoden für die Entschlüsselung der Lizenzdateien

        /// <summary>
        /// Keeps the hex strings next to the parsed bytes; encryption reads only aKey, aInitVector
        /// and sVersion.
        /// </summary>
        private struct STRLicenseKeysVectors
        {
            public string sKey;
            public byte[] aKey;
            public string sInitVector;
            public byte[] aInitVector;
            public string sVersion;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing; the using block disposes clRijndael
        /// only when disposing is true, but the reference is cleared either way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    using (clRijndael)
                    {
                        // nothing doing here
                    }
                }

                clRijndael = null;
                disposed = true;
            }
        }

        /// <summary>
        /// Set once by Dispose(bool) and never reset.
        /// </summary>
        private bool disposed = false;

        #endregion IDisposable Members
    }
}
