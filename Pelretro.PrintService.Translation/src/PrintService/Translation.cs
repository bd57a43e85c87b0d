/*
 * Defines the supported UI languages and a helper that reads localized strings and writes
 * satellite resource assemblies to disk. Each Language instance adds itself to a shared static
 * list as the static fields initialize. ExtractSatellites walks that list, skips the integrated
 * language, and writes each language's embedded bytes into a subfolder named after its sign, next
 * to the executing assembly. Paths that could not be written, and the exception messages, are kept
 * in two static strings. GetFatalError later turns those strings into a message, or reports that
 * extraction never ran.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Globalization;
using System.Threading;
using Pelretro;

namespace Pelretro.PrintService
{
    public class Translation
    {
        /// <summary>
        /// The debugger shows the enum-derived name such as German, unquoted.
        /// </summary>
        [System.Diagnostics.DebuggerDisplayAttribute("{this.displayName,nq}")]
        public class Language
        {
            /// <summary>
            /// The member names become displayName, and their positions 0, 1 and 2 are stored as
            /// ordinalNumber.
            /// </summary>
            public enum LanguageEnum
            {
                English,
                German,
                French
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private int ordinalNumber;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string sign;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string displayName;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string translatedDisplayName;

            public string Sign { get { return sign; } }
            public string DisplayName { get { return displayName; } }
            public string TranslatedDisplayName { get { return translatedDisplayName; } }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static List<Language> knownLanguages = new List<Language>();

            /// <summary>
            /// Each construction appends itself, so KnownLanguages holds English, German and French
            /// in that order.
            /// </summary>
            public static Language English = new Language(LanguageEnum.English, "en", "English");
            public static Language German = new Language(LanguageEnum.German, "de", "Deutsch");
            public static Language French = new Language(LanguageEnum.French, "fr", "Français");
            /// <summary>
            /// Default and Integrated refer to existing instances rather than new ones, so the list
            /// still has three entries. ExtractSatellites compares against Integrated by reference.
            /// </summary>
            public static Language Default = English;
            public static Language Integrated = German;
            public static List<Language> KnownLanguages { get { return knownLanguages; } }

            /// <summary>
            /// The constructor is private, so the static fields above are the only instances.
            /// </summary>
            private Language(LanguageEnum languageEnum, string sign, string translatedDisplayName)
            {
                ordinalNumber = (int)languageEnum;
                this.sign = sign;
                this.displayName = languageEnum.ToString();
                this.translatedDisplayName = translatedDisplayName;
                knownLanguages.Add(this);
            }
        }
    }

    public class Localization
    {
        private Localization instance = new Localization();
        private Localization() { }
        /// <summary>
        /// A new ResourceManager is built on each call. The lookup ignores case, uses the current
        /// thread's UI culture and returns null when the name is absent.
        /// </summary>
        public static string GetString(string ResourceName)
        {

            ResourceManager resMan = new ResourceManager(string.Format("{0}.TPRINTSERVICE", typeof(TPRINTSERVICE).Namespace), Assembly.GetExecutingAssembly());
            resMan.IgnoreCase = true;

            return resMan.GetString(ResourceName, Thread.CurrentThread.CurrentUICulture);
        }
        private static string stillNeedingUpdate = null;
        private static string exceptions = null;

        public static void ExtractSatellites()
        {
            // Empty rather than null tells GetFatalError that extraction has run.
            stillNeedingUpdate = string.Empty;
            exceptions = string.Empty;
            System.Globalization.CultureInfo oldCulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // This makes the SatelliteAssemblies lookup below read neutral resources, whatever
                // the caller's culture.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                string executableLocation = myAssembly.Location;
                // For example, PrintService.exe gives PrintService.resources.dll.
                string resourceFileName = Path.GetFileNameWithoutExtension(executableLocation) + ".resources.dll";

                foreach (Translation.Language language in Translation.Language.KnownLanguages)
                {
                    // no need to extract the integrated assembly
                    if (language == Translation.Language.Integrated)
                        continue;

                    string langSignature = language.Sign;
                    // The embedded blob is keyed by the language sign, for example fr.
                    byte[] resourcesStream = (byte[])SatelliteAssemblies.ResourceManager.GetObject(langSignature);

                    // For example, the exe folder plus fr, which is the culture subfolder .NET
                    // probes for satellite assemblies.
                    string outputDirectory = Path.Combine(Path.GetDirectoryName(executableLocation), langSignature);
                    string outputFilename = Path.Combine(outputDirectory, resourceFileName);

                    // if exception occured on create directory or delete file, force overwriting (don't catch the exception further)
                    bool forceOverwrite = true;
                    try
                    {
                        // create output directory
                        Directory.CreateDirectory(outputDirectory);

                        // delete file if already exists
                        if (File.Exists(outputFilename))
                            File.Delete(outputFilename);

                        // create file with content
                        File.WriteAllBytes(outputFilename, resourcesStream);
                        // This is reached only when the write completed. Any throw above leaves
                        // the flag true.
                        forceOverwrite = false;
                    }
                    catch (Exception ex)
                    {
                        // Joining onto an empty string starts the text with a newline.
                        exceptions = string.Join(Environment.NewLine, exceptions, ex.Message);
                        // folder or file couldn't removed or be created.
                        // do following check and write to the log if something may needs to updated
                        try
                        {

                            FileInfo resFileInfo = new FileInfo(outputFilename);
                            // Comparing sizes first avoids reading a file that cannot match. A
                            // missing file makes Length throw, which lands in the inner catch with
                            // the flag still true.
                            if (resFileInfo.Length == resourcesStream.Length)
                            {
                                byte[] file1Bytes = File.ReadAllBytes(outputFilename);
                                bool isEqual = resourcesStream.SequenceEqual(file1Bytes);
                                // An existing file identical to the blob is treated as up to date,
                                // even though it could not be replaced.
                                forceOverwrite = !isEqual;
                            }
                        }
                        catch (Exception ex2)
                        {
                            exceptions = string.Join(Environment.NewLine, exceptions, ex2.Message);
                        }
                    }
                    // Only the catch path can leave the flag true, so every listed path also has a
                    // message in exceptions.
                    if (forceOverwrite)
                        stillNeedingUpdate = stillNeedingUpdate + outputFilename + Environment.NewLine;
                }
            }
            finally
            {
                // The caller's culture is restored even when an exception escapes the loop.
                Thread.CurrentThread.CurrentUICulture = oldCulture;
            }

        }

        public static string GetFatalError()
        {
            // Null means ExtractSatellites was never called, since it always resets this to empty.
            if (stillNeedingUpdate == null)
                return "CheckSatellites() called without calling Pelretro.Translation.ExtractSatellites().";
            else if (stillNeedingUpdate.Length > 0)
            {

                string ret = "Following resource files require an update:" + Environment.NewLine + stillNeedingUpdate + Environment.NewLine + "update on these files failed (files in use, read-only or missing rights).";
                // Once extraction has run, this is non-empty whenever any path is listed.
                if (exceptions != null)
                    ret += Environment.NewLine + Environment.NewLine + "Exceptions occured:" + Environment.NewLine + exceptions;
                return ret;
            }
            // Null signals that no file needs attention.
            return null;
        }

    }
}
